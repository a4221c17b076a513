using UnityEngine;

public class MouseLook : MonoBehaviour {

	public float maxX = 60.0f; //degrees
	public float maxY = 25.0f; //degrees

	// Use this for initialization
	void Start () {
		// Locking the cursor keeps mouse deltas coming without leaving the window.
		Cursor.lockState = CursorLockMode.Locked;
	}
	
	// Update is called once per frame
	void Update () {
		//get smooth camera movement
		//only works if the y rotation angle given is absolute 0 or absolute 180, so ignoring up/down rotation
		//unfortunate, it is noticable sometimes when looking behind the player.
		Vector3 rotationTotal = transform.rotation.eulerAngles;

		//vertical displacement rotation (up/down)
		rotationTotal.x -= Input.GetAxisRaw ("Mouse Y");

		// eulerAngles wraps below zero to near 360, so pitch is clamped from both sides; maxX 60
		// allows 300..360 and 0..60.
		if (rotationTotal.x > 180.0f && rotationTotal.x < 360.0f-maxX) {
			rotationTotal.x = 360.0f-maxX;
		} else if (rotationTotal.x < 180.0f && rotationTotal.x > maxX) {
			rotationTotal.x = maxX;
		}

		//horizontal displacement rotation (left/right)
		rotationTotal.y += Input.GetAxisRaw ("Mouse X");
		
		// Yaw is clamped the same way, to within maxY of 0.
		if (rotationTotal.y > 180.0f && rotationTotal.y < 360.0f-maxY) {
			rotationTotal.y = 360.0f-maxY;
		} else if (rotationTotal.y < 180.0f && rotationTotal.y > maxY) {
			rotationTotal.y = maxY;
		}
		
		transform.rotation = Quaternion.Euler (rotationTotal);
	}
}
