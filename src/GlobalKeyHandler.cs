using UnityEngine;

public class GlobalKeyHandler : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		if (Input.GetAxis("Cancel") > 0){
			Application.Quit();
		}
		// GetKey is true on every held frame, so holding R keeps resetting the count to 10.
		if (Input.GetKey(KeyCode.R)) {
			//poll for the spawn script
			TestSpawn spawner = FindObjectOfType<TestSpawn>();
			//queue another wave of enemies
			spawner.numEnemies = 10;
		}
	}
}
