/*
 * Shows a level-clear panel once zombieCollection has no active CapsuleCollider left among itself
 * and its children. The panel offers replay, scene 0, or scene 5 with the "level3cleared"
 * preference saved.
 */
using UnityEngine;

[System.Serializable]
public class playerfire2 : MonoBehaviour
{
		public GameObject zombieCollection;
		
		public GUISkin skins;
		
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
					// On a 1920x1080 screen the panel spans x 384 to 1536 and y 108 to about 907.
					GUI.DrawTexture(new Rect(Screen.width *0.2f,Screen.height * 0.1f,Screen.width *0.6f,Screen.height*0.74f),levelclear);
					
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
						Application.LoadLevel(5);
						PlayerPrefs.SetString("level3cleared","true");
						PlayerPrefs.Save();
					}
			}
	}
	
	void Main ()
	{

	}
}
