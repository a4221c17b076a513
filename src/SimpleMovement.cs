using UnityEngine;

public class SimpleMovement : MonoBehaviour {
	public float speed = 5;
	public Transform goal;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 toGo = goal.position - transform.position;
		Quaternion lookRotation = Quaternion.LookRotation(toGo);
		transform.rotation = lookRotation;
		// The step is capped at the remaining distance so the enemy never passes the goal.
		transform.Translate(Vector3.forward * Mathf.Min(Time.deltaTime*speed, toGo.magnitude));
	
		//seems janky if exactly same position unless we use linear blend with some speed
		// or this may just work better anyways
		if (Mathf.Abs(Vector3.Distance (transform.position, goal.position)) < 0.1) {
			// Getting within 0.1 units of the goal removes the enemy.
			Destroy(gameObject);
		}
	}
}
