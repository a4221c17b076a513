using UnityEngine;

public class RockingBoat : MonoBehaviour {
	public Vector3 strength;
	public Vector3 speed;
	/// <summary>
	/// Components are expected to be 1 or -1; a zero stops rocking on that axis.
	/// </summary>
	public Vector3 direction = new Vector3(1, 1, 1); //1,1,1


	// Use this for initialization
	void Start () {
		Vector3 eulerInit = transform.rotation.eulerAngles;

		//random inital rotational state
		eulerInit.x = Random.value * strength.x;
		eulerInit.z = Random.value * strength.z;

		Quaternion init = transform.rotation;
		init.eulerAngles = eulerInit;
		transform.rotation = init;


	}
	
	/// <summary>
	/// Angles arrive from eulerAngles in 0..360, so values over 180 are shifted negative (350
	/// becomes -10) before testing against the ±strength/2 bounds.
	/// </summary>
	void RockTheBoat(ref float direction, ref float angle, float speed, float strength, float deltaTime){
		//check full rotation
		if (angle > 180.0f) {
			angle -= 360.0f; //force mod 360 so that we ease from 0 but swerve to the angle 
		}

		// Angle moves strength*speed degrees per second, so one full swing of strength degrees
		// takes 1/speed seconds.
		angle += direction * strength * deltaTime * speed;

		//change directions once past half the strength
		if (direction > 0.0f && angle > strength/2.0f) {
			// Direction flips only after the bound is crossed, so a swing can overshoot by one
			// frame's step.
			direction = -1;
		} else if (direction < 0.0f && angle < -strength/2.0f) {
			direction = 1;
		}
	}
	// Update is called once per frame
	void Update () {
		Vector3 euler = transform.rotation.eulerAngles;

		RockTheBoat (ref direction.x, ref euler.x, speed.x, strength.x, Time.deltaTime);
		RockTheBoat (ref direction.z, ref euler.z, speed.z, strength.z, Time.deltaTime);

		Quaternion rot = transform.rotation;
		rot.eulerAngles = euler;
		transform.rotation = rot;
	}
}
