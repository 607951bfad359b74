/*
 * Shows the level-clear overlay when zombieCollection contains no active CapsuleCollider. Its
 * buttons replay the scene, load scene 0, or load scene 8 and persist the "level6cleared"
 * preference.
 */
using UnityEngine;

[System.Serializable]
public class playerfire5 : MonoBehaviour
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
					// levelclear is drawn every GUI call while the level stays clear, so it must
					// be assigned or nothing appears.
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
						Application.LoadLevel(8);
						PlayerPrefs.SetString("level6cleared","true");
						// Save writes the flag to storage at once instead of waiting for the
						// application to quit.
						PlayerPrefs.Save();
					}
			}
	}
	
	void Main ()
	{

	}
}
