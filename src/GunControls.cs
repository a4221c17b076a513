using UnityEngine;

public class GunControls : MonoBehaviour {

	public GameObject projectile;
	public float fireDelay = 2.0f; //seconds
	public float power = 1000;

	/// <summary>
	/// A negative start lets the first shot fire at once.
	/// </summary>
	private float nextFire = -1.0f;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		// The timer counts just past zero; firing needs it negative, so shots are at least
		// fireDelay seconds apart.
		if (nextFire >= 0.0f) {
			nextFire -= Time.deltaTime;
		}

		//if it has a firable object, input Fire1, and time since last fire has elapsed
		if(projectile && Input.GetAxis("Fire1") > 0 && nextFire < 0.0f) {
			//instantiate projectile
			GameObject shot = (GameObject)Instantiate (projectile);

			//set transform
			shot.transform.rotation = transform.rotation;
			shot.transform.position = transform.position;

			//get rigidbody
			Rigidbody body = shot.GetComponent <Rigidbody>();

			// A projectile without a Rigidbody stays where it spawned.
			if (body) {
				//use rigid body now that it has one.
				body.AddForce(shot.transform.forward * power);
			}

			//set nextFire
			nextFire = fireDelay;
		}
	}
}
