/*
 * The tests drive the game through Program.Frame with the same comma-separated input lines the
 * console player reads, then inspect the static PlayerLoop.scene or the console text that a frame
 * writes. Timings are counted in frames of 0.02 s. Each test builds a new scene first, so objects
 * made by one test never reach the next.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is static: these run one at a time, each from a new scene.
public class GameTests {
	public GameTests () => Program.BuildScene ();

	/// <summary>
	/// Everything written during these frames is captured, including drawn textures and Debug.Log
	/// lines.
	/// </summary>
	static string Run (int frames, string line = "") {
		var output = new StringWriter ();
		Console.SetOut (output);
		for (int i = 0; i < frames; i++) Program.Frame (line);
		return output.ToString ();
	}

	/// <summary>
	/// Gives null when no object has that name.
	/// </summary>
	static GameObject Find (string name) => PlayerLoop.scene.Find (g => g.name == name);

	[Fact]
	public void WavesComeEveryDelayAroundTheSpawner () {
		var spawner = Find ("Spawner").GetComponent<TestSpawn> ();
		Run (250);
		Assert.Null (Find ("Enemy(Clone)"));
		Run (1);
		// Frame 251 is the first spawn, at 5.02 s.
		var enemy = Find ("Enemy(Clone)").transform.position;
		Assert.InRange (enemy.x, -4, 4);
		Assert.InRange (enemy.z, 26, 34);
		Assert.Equal (4, spawner.numEnemies);
		Run (250);
		Assert.Equal (4, spawner.numEnemies);
		Run (1);
		Assert.Equal (3, spawner.numEnemies);
		Run (1000);
		Assert.Equal (0, spawner.numEnemies);
	}

	[Fact]
	public void EnemiesWalkToTheGoalAndLeave () {
		Run (251);
		var enemy = Find ("Enemy(Clone)").transform;
		enemy.position = new Vector3 (3, 0, 28);
		Run (1);
		// The goal is the spawner's (0,0,30) plus (0,0,2). From (3,0,28) that is 5 units away, so
		// 4.9 means 0.1 per frame, or 5 units a second.
		Assert.Equal (4.9f, Vector3.Distance (enemy.position, new Vector3 (0, 0, 32)), 3);
		// After 47 more frames about 0.2 units are left, and the enemy is gone within 3 more.
		Run (47);
		Assert.NotNull (Find ("Enemy(Clone)"));
		Run (3);
		Assert.Null (Find ("Enemy(Clone)"));
	}

	[Fact]
	public void FireShootsAlongTheCameraThenWaitsFireDelay () {
		Run (1, "Mouse X=10,Fire1=1");
		var body = Find ("Projectile(Clone)").GetComponent<Rigidbody> ();
		// Yaw of 10° gives x/z equal to tan 10°; gravity only changes y.
		Assert.Equal (MathF.Tan (10 * MathF.PI / 180), body.velocity.x / body.velocity.z, 3);
		Assert.Equal (20, body.velocity.magnitude, 1);
		Run (100, "Fire1=1");
		Assert.Null (Find ("Projectile(Clone)"));
		Run (1, "Fire1=1");
		Assert.NotNull (Find ("Projectile(Clone)"));
		var camera = Find ("Camera");
		camera.GetComponent<GunControls> ().fireDelay = 0;
		// These idle frames let the earlier shot leave the scene, so the count covers only the two
		// shots fired with no delay.
		Run (101);
		Run (1, "Fire1=1");
		camera.transform.position = new Vector3 (0, 9, 0);
		Run (1, "Fire1=1");
		Assert.Equal (2, PlayerLoop.scene.FindAll (g => g.name == "Projectile(Clone)").Count);
	}

	[Fact]
	public void AShotThatReachesAnEnemyRemovesBoth () {
		Run (251);
		var enemy = Find ("Enemy(Clone)");
		enemy.transform.position = new Vector3 (0, 0, 27);
		// The two start 0.5 apart, inside the stub's 1-unit hit distance.
		Find ("Camera").transform.position = new Vector3 (0, 0, 26.5f);
		Assert.Contains ("Bang!", Run (1, "Fire1=1"));
		Assert.False (enemy);
		Assert.Null (Find ("Projectile(Clone)"));
	}

	[Fact]
	public void MouseTurnsTheCameraWithinItsLimits () {
		var camera = Find ("Camera").transform;
		string[] moves = { "Mouse X=30,Mouse Y=30", "Mouse X=-40,Mouse Y=40", "Mouse X=-40,Mouse Y=-100", "Mouse Y=-30" };
		// Yaw stops at ±25° and pitch at ±60°. For example, 25 − 40 gives 345, and −30 − 40 stops
		// at −60, shown as 300.
		float[] pitch = { 330, 300, 40, 60 }, yaw = { 25, 345, 335, 335 };
		for (int i = 0; i < moves.Length; i++) {
			Run (1, moves[i]);
			Assert.Equal (pitch[i], camera.rotation.eulerAngles.x, 2);
			Assert.Equal (yaw[i], camera.rotation.eulerAngles.y, 2);
		}
	}

	[Fact]
	public void TheBoatRocksToHalfItsStrength () {
		var boat = Find ("Boat").transform;
		Run (150);
		float low = 0, high = 0;
		for (int i = 0; i < 250; i++) {
			Run (1);
			float pitch = boat.rotation.eulerAngles.x;
			// eulerAngles gives 0 to 360, so angles past 180 fold to negative.
			if (pitch > 180) pitch -= 360;
			low = MathF.Min (low, pitch);
			high = MathF.Max (high, pitch);
		}
		// Half of strength.x, which is 10.
		Assert.InRange (high, 5, 5.2f);
		Assert.InRange (low, -5.2f, -5);
	}

	[Fact]
	public void RCallsAWaveAndCancelQuits () {
		Run (1, "R=1");
		Assert.Equal (10, Find ("Spawner").GetComponent<TestSpawn> ().numEnemies);
		var output = new StringWriter ();
		Console.SetOut (output);
		// Frame 1 reads the empty line and frame 2 reads Cancel. Output for frame 3 must not
		// appear, so a third frame must not run.
		Console.SetIn (new StringReader ("\nCancel=1\n\n"));
		Program.Main ();
		// Boat comes first because the prefabs are kept out of the scene.
		Assert.Contains ("\n2 Boat", output.ToString ());
		Assert.DoesNotContain ("\n3 Boat", output.ToString ());
	}

	[Fact]
	public void TheReticuleIsDrawnAtTheCentre () {
		// A 16-wide square centred on 800 by 600: 400 − 8 = 392 and 300 − 8 = 292.
		Assert.Contains ("reticule (x:392, y:292, width:16, height:16)", Run (1));
	}
}
