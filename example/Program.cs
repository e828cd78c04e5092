// Does Unity's part for Ralrorio on the engine stand-in: builds the level, then plays one frame for each
// line of standard input, holding the keys that the line names, and prints what the frame shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	public static Player123 player;

	// Scenes are not written: every build index gets this one level.
	public static void Build (int index) {
		// The index is ignored, so every build gives this level. Each call sets player anew, so
		// Main and the tests always read the current build's player.
		new GameObject ().AddComponent<CountDown> ();
		GameObject music = new GameObject ();
		music.AddComponent<AudioSource> ();
		music.AddComponent<AudioScript> ();
		// Only the player gets a Rigidbody2D, so only pairs with the player are checked for
		// overlap. The other three sit 3 units right, up and left of it.
		GameObject body = Place (0, 0);
		body.AddComponent<Rigidbody2D> ();
		body.AddComponent<Animator> ();
		player = body.AddComponent<Player123> ();
		Place (3, 0).AddComponent<SlimeScript> ();
		Place (0, 3).AddComponent<SatanusPapa> ();
		Place (-3, 0).AddComponent<Jablko> ();
	}

	static GameObject Place (float x, float y) {
		GameObject thing = new GameObject ();
		thing.transform.position = new Vector3 (x, y, 0);
		thing.AddComponent<Collider2D> ();
		return thing;
	}

	static void Main () {
		Engine.Reset (Build);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Each line names the held keys, split on spaces; an empty line is a frame with
			// nothing held.
			Input.held = new HashSet<string> (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			Engine.PlayFrame ();
			Transform t = player.transform;
			int music = UnityEngine.Object.FindObjectsOfType<AudioSource> ().Count (a => a.isPlaying);
			Console.WriteLine ($"level {SceneManager.GetActiveScene ().buildIndex} player ({t.position.x:0.00}, {t.position.y:0.00}) turned {t.rotation.angle} scale {t.localScale.x} music {music} | " + string.Join (" | ", GUI.labels));
		}
	}
}
