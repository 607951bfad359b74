using UnityEngine;

/// <summary>
/// Camera look: turns the camera by the mouse axes at the player's rotation speed. waypoint
/// switches it off while it turns the player.
/// </summary>
[System.Serializable]
public class MouseLock : MonoBehaviour
{
	void Update ()
	{
		float k = PlayerRotation.rotationSpeed * Time.deltaTime;
		transform.Rotate(-Input.GetAxis("Mouse Y") * k, Input.GetAxis("Mouse X") * k, 0);
	}
}
