/*
 * Turns this object toward a series of waypoint positions after each checkpoint clear that
 * CharacterEnemyAI reports. OnGUI consumes that flag, shows a next-level banner, and, if the
 * camera's euler angles differ from the current entry, disables MouseLock and sets isRotate.
 * LateUpdate then slerps toward wayPointRotation[wayPointNumber-1]. After four seconds, wait()
 * plays the numbered animation, re-enables MouseLock, stops rotating and advances the index.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class waypoint : MonoBehaviour
{
	private int wayPointNumber=1;
	public PlayerRotation SPlayerRotation;
		
	// waypoints
	public Vector3[] wayPointRotation;

	private Texture texNextLevel;

	public GUISkin guiSkin;
	
	public bool isClear; 

	public bool isRotate;
	[System.NonSerialized]
	public static bool isNextPointActive;

	void Start ()
	{
		texNextLevel = Resources.Load("texNextLevel",typeof(Texture))as Texture;
	}
	
	
	void LateUpdate () 
	{
		if(isRotate)
		{
			// wayPointNumber starts at 1, so wayPointRotation[wayPointNumber-1] is the current
			// target, and the array must hold at least wayPointNumber entries.
			Vector3 decDirection = wayPointRotation[wayPointNumber-1];  
			decDirection -= transform.position;
			Quaternion rotation = Quaternion.LookRotation(decDirection,Vector3.up);
			// Each frame it covers deltaTime*2 of the remaining angle, about 3% at 60 fps, easing
			// in rather than snapping.
			transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2);
		}
	}
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
	
		if(CharacterEnemyAI.isCheckPointsClear)
		{
			
			isClear = true; 
			PlayerRotation.isSnipper = false;
			// Resetting the flag at once makes this block run once per clear instead of on every
			// GUI event.
			CharacterEnemyAI.isCheckPointsClear = false;
			isNextPointActive = true;
					
				if(Camera.main.transform.eulerAngles != wayPointRotation[wayPointNumber-1])
				{
					(GameObject.Find("Main Camera").GetComponent(typeof(MouseLock))as MouseLock).enabled = false;
					isRotate = true;
				}
				StartCoroutine(wait());
				if(PlayerRotation.isPause)
					animation.Stop();
		}
		if(isClear)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.37f, Screen.height * 0.02f, Screen.height*0.583f, Screen.height * 0.096f),texNextLevel);
			// isClear stays true until clearWait finishes six seconds later, so the banner shows
			// for about that long.
			StartCoroutine(clearWait());
		}
	}
	
	public IEnumerator wait()
	{
		yield return new WaitForSeconds(4.0f);
		// Clip names follow the number: the first clear plays "Waypoint1", then wayPointNumber
		// moves to the next point.
		animation.Play("Waypoint"+wayPointNumber);
		(GameObject.Find("Main Camera").GetComponent(typeof(MouseLock))as MouseLock).enabled = true;
		isRotate = false;
		// Advancing only after the delay keeps LateUpdate aiming at the same point for the whole
		// four-second turn.
		wayPointNumber++;
	}
	
	public IEnumerator clearWait()
	{
		yield return new WaitForSeconds(6.0f);
		isClear = false;	
	}
	
	void Main(){
		guiSkin.customStyles [0].fontSize = (int)(Screen.height * 0.035f);
	}

}
