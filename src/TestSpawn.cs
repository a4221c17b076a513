using UnityEngine;

public class TestSpawn : MonoBehaviour {

	public GameObject prefab;
	public int numEnemies = 5;
	public float delay = 5.0f; //seconds

	
	private float nextSpawn;
	
	private Transform goal;
	
	// Use this for initialization
	void Start () {
		nextSpawn = delay;
		// Goal must be a child named Goal, or spawned enemies get a null goal.
		goal = transform.Find ("Goal");
	}

	void SpawnEnemy(){
		if (prefab) {
			GameObject newOne = (GameObject)Instantiate (prefab);
			// Enemies land within ±4 units on x and z around the spawner.
			newOne.transform.position = gameObject.transform.position + new Vector3(Random.value * 8 - 4, 0, Random.value * 8 - 4);
			SimpleMovement mover = newOne.GetComponent<SimpleMovement>();
			mover.goal = goal;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//only count down while enemies are left to spawn
		if (numEnemies > 0) {
			nextSpawn -= Time.deltaTime;
		
			// The first enemy comes delay seconds after the count becomes positive, then one every
			// delay seconds.
			if (nextSpawn < 0){
				SpawnEnemy ();
				nextSpawn = delay;
				numEnemies--;
			}
		}
	}
}
