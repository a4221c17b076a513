// Does the Unity player's part: builds the scene, runs a frame for each line of input and prints it.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	// The scene as an inspector would hold it; prefabs stay out of the scene.
	public static void BuildScene () {
		PlayerLoop.scene.Clear ();
		Application.isPlaying = true;
		var projectile = Prefab ("Projectile");
		projectile.AddComponent<Rigidbody> ();
		projectile.AddComponent<Collider> ();
		projectile.AddComponent<ProjectileCollision> ();
		var enemy = Prefab ("Enemy");
		enemy.AddComponent<Collider> ();
		enemy.AddComponent<SimpleMovement> ();

		var boat = new GameObject ("Boat").AddComponent<RockingBoat> ();
		boat.strength = new Vector3 (10, 0, 6);
		boat.speed = new Vector3 (0.5f, 0, 0.4f);
		var camera = new GameObject ("Camera");
		camera.transform.position = new Vector3 (0, 2, 0);
		camera.AddComponent<MouseLook> ();
		camera.AddComponent<GunControls> ().projectile = projectile;
		camera.AddComponent<GunStuff> ().reticule = new Texture { name = "reticule" };
		new GameObject ("Keys").AddComponent<GlobalKeyHandler> ();
		var spawner = new GameObject ("Spawner");
		spawner.transform.position = new Vector3 (0, 0, 30);
		spawner.AddComponent<TestSpawn> ().prefab = enemy;
		var goal = new GameObject ("Goal").transform;
		goal.parent = spawner.transform;
		goal.localPosition = new Vector3 (0, 0, 2);
	}

	static GameObject Prefab (string name) {
		var prefab = new GameObject (name);
		PlayerLoop.scene.Remove (prefab);
		return prefab;
	}

	// A line holds Name=value pairs separated by commas, e.g. "Mouse X=5,Fire1=1".
	public static void Frame (string line) {
		Input.held.Clear ();
		foreach (var pair in line.Split (',', StringSplitOptions.RemoveEmptyEntries)) {
			var nameValue = pair.Split ('=');
			Input.held[nameValue[0]] = float.Parse (nameValue[1]);
		}
		PlayerLoop.Frame ();
	}

	public static void Main () {
		BuildScene ();
		string line;
		for (int n = 1; Application.isPlaying && (line = Console.ReadLine ()) != null; n++) {
			Frame (line);
			Console.WriteLine (n + " " + string.Join ("; ", PlayerLoop.scene.Select (g =>
				$"{g.name} {g.transform.position} {g.transform.rotation.eulerAngles}")));
		}
	}
}
