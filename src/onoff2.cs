/*
 * Hides the soldiers and player for 20 seconds, then shows them and hides apachi and
 * staaticsoldiers; all four references must be assigned.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class onoff2 : MonoBehaviour
{
	
	
	public GameObject myplayer;
	
	public GameObject staaticsoldiers;
	
	public GameObject soldiers;
	public GameObject apachi;
	
	IEnumerator Start ()
	{
		soldiers.SetActive(false);
		myplayer.SetActive(false);
		// This counts scaled game time, so a paused timeScale delays the switch.
		yield return new WaitForSeconds(20);
		soldiers.SetActive(true);
		myplayer.SetActive(true);
		apachi.SetActive(false);
		staaticsoldiers.SetActive(false);
		
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void Main ()
	{
	
	}
}
