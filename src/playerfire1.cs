/*
 * Shows a level-clear panel once zombieCollection holds no active CapsuleCollider in itself or its
 * children. The panel offers buttons to replay this scene, load scene 0, or load scene 4 and save
 * "level2cleared".
 */
using UnityEngine;

[System.Serializable]
public class playerfire1 : MonoBehaviour
{
		public GameObject zombieCollection;
		
		public GUISkin skins;
		
		/// <summary>
		/// Read once when the component is created; button x and y use these, while the sizes read
		/// Screen on every call.
		/// </summary>
		private float SW = Screen.width;
		
		private float SH = Screen.height;
		
		
		public Texture levelclear;
		
		
		
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	void OnGUI()
	{
		// load next levels
			if(zombieCollection.GetComponentsInChildren(typeof(CapsuleCollider)).Length == 0)
			{
					GUI.DrawTexture(new Rect(Screen.width *0.2f,Screen.height * 0.1f,Screen.width *0.6f,Screen.height*0.74f),levelclear);
					
					// The buttons use customStyles 6, 7 and 8, so the skin needs at least nine
					// custom styles.
					if(GUI.Button(new Rect(SW * 0.42f,SH* 0.2f,Screen.width * 0.15f,Screen.height * 0.2f),string.Empty,skins.customStyles[6]))
					{
						Application.LoadLevel(Application.loadedLevel);
					}
					if(GUI.Button(new Rect(SW * 0.42f,SH* 0.4f,Screen.width * 0.15f,Screen.height * 0.2f),string.Empty,skins.customStyles[7]))
					{
						Application.LoadLevel(0);
					}
				
					if(GUI.Button(new Rect(SW * 0.42f,SH* 0.6f,Screen.width * 0.15f,Screen.height * 0.2f),string.Empty,skins.customStyles[8]))
					{
						Application.LoadLevel(4);
						PlayerPrefs.SetString("level2cleared","true");
						PlayerPrefs.Save();
					}
			}
			
			
	}
	
	void Main ()
	{

	}
}
