/*
 * Shows a level-clear overlay when no active CapsuleCollider remains under zombieCollection. Its
 * buttons replay the scene, load scene 0, or load scene 6 after recording "level4cleared".
 */
using UnityEngine;

[System.Serializable]
public class playerfire3 : MonoBehaviour
{
		public GameObject zombieCollection;
		
		public GUISkin skins;
		
		public Texture levelclear;
		
		/// <summary>
		/// SW and SH are captured when the component is created, so later resolution changes move
		/// only the sizes, not the button origins.
		/// </summary>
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
					
					// At 1920x1080 each button is 288 by 216 at x 806.4, stacked at y 216, 432 and
					// 648, so the three touch without gaps.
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
						Application.LoadLevel(6);
						PlayerPrefs.SetString("level4cleared","true");
						PlayerPrefs.Save();
					}
			}
	}
	
	void Main ()
	{

	}
}
