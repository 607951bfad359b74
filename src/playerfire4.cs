/*
 * Shows a level-clear overlay when zombieCollection has no active CapsuleCollider left in its
 * hierarchy. The overlay offers replay, scene 0, or scene 7 with "level5cleared" stored in
 * PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class playerfire4 : MonoBehaviour
{
		public GameObject zombieCollection;
		
		public GUISkin skins;
		
		public Texture levelclear;
		
		private float SW = Screen.width;
		
		private float SH = Screen.height;
		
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
					
					if(GUI.Button(new Rect(SW * 0.42f,SH* 0.2f,Screen.width * 0.15f,Screen.height * 0.2f),string.Empty,skins.customStyles[6]))
					{
						// Reloading the current scene index restarts this level from its initial
						// state.
						Application.LoadLevel(Application.loadedLevel);
					}
					if(GUI.Button(new Rect(SW * 0.42f,SH* 0.4f,Screen.width * 0.15f,Screen.height * 0.2f),string.Empty,skins.customStyles[7]))
					{
						Application.LoadLevel(0);
					}
				
					if(GUI.Button(new Rect(SW * 0.42f,SH* 0.6f,Screen.width * 0.15f,Screen.height * 0.2f),string.Empty,skins.customStyles[8]))
					{
						Application.LoadLevel(7);
						PlayerPrefs.SetString("level5cleared","true");
						PlayerPrefs.Save();
					}
			}
	}
	
	void Main ()
	{

	}
}
