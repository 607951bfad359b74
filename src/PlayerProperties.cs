using UnityEngine;

/// <summary>
/// The player's health and weapons, on the player rig. 1000 is full health, the value that the
/// health bar and the Health pickup treat as full.
/// </summary>
[System.Serializable]
public class PlayerProperties : MonoBehaviour
{
	public float playerHealth;
	
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;
	
	public void loadPlayerProperties()
	{
		playerHealth = 1000;
	}
}
