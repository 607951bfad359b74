/*
 * Raises the shared static flag isgame, which this class never clears, when an object tagged
 * "cube" enters this object's trigger collider.
 */
using UnityEngine;
using System;


[System.Serializable]
public class gameovr : MonoBehaviour
{
	
	
	[NonSerialized]
	public static bool  isgame =false;
	

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "cube")
		{
			print("entered");
			isgame = true;
			
		}
		
	}

	
	void Main ()
	{
	
	}
}
