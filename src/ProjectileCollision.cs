using UnityEngine;

public class ProjectileCollision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Projectiles fallen below y = -1 are removed.
		if (transform.position.y < -1.0f) {
			Destroy (gameObject);
		}
	
	}

	//collision with enemies, other things
	void OnCollisionEnter(Collision collision){
		Debug.Log ("Bang!");
		Destroy (gameObject);
		// Any object hit is destroyed along with the projectile, not only enemies.
		Destroy (collision.gameObject);
	}
}
