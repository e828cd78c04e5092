using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the scripts hold static state.
public class Jobs {
	public Jobs () {
		Player123.level = 1;
		Player123.smiercpr = 0;
		SlimeScript.spowolnienie = SatanusPapa.kurwaripinpis = Jablko.jabluszko = false;
		Engine.Reset (Program.Build);
	}

	static void Play (int frames, params string[] keys) {
		for (int i = 0; i < frames; i++) {
			// Giving the same keys every frame still lets GetKeyDown fire on the first frame only,
			// because PlayFrame copies held into last at its end.
			Input.held = new HashSet<string> (keys);
			Engine.PlayFrame ();
		}
	}

	static Transform Player { get { return Program.player.transform; } }

	static float Step () {
		float x = Player.position.x;
		Play (1, "right");
		return Player.position.x - x;
	}

	static void AssertRestarted (int level) {
		Player123 before = Program.player;
		Play (1);
		Assert.Equal (level, SceneManager.GetActiveScene ().buildIndex);
		// A load reruns Program.Build, which replaces Program.player, so a different instance
		// shows the level was rebuilt.
		Assert.NotSame (before, Program.player);
	}

	[Fact]
	public void Moving () {
		Play (3, "left");
		Assert.Equal (-0.6f, Player.position.x, 3);
		Assert.Equal (270f, Player.rotation.angle);
		Assert.Equal (1f, Player.localScale.x);
		Assert.True (Program.player.GetComponent<Animator> ().GetFloat ("Speed") > 0);
		Play (1, "up", "right");
		Assert.Equal (130f, Player.rotation.angle);
		Assert.Equal (-1f, Player.localScale.x);
	}

	[Fact]
	public void Slime () {
		Play (12, "right");
		Assert.Equal (0.2f / 30, Step (), 4);
		Play (280, "right");
		Assert.Equal (0.2f, Step (), 4);
	}

	[Fact]
	public void Satan () {
		Play (12, "up");
		AssertRestarted (0);
		Assert.Equal (2, Player123.smiercpr);
		Play (1, "space");
		AssertRestarted (0);
	}

	[Fact]
	public void Apple () {
		Play (12, "left");
		AssertRestarted (1);
		Assert.Equal (2, Player123.level);
		Play (1, "return");
		AssertRestarted (2);
	}

	[Fact]
	public void Clock () {
		Play (500);
		Assert.Equal (new[] { "Time's, up!", "Koniec!" }, GUI.labels);
		AssertRestarted (0);
	}

	[Fact]
	public void CountDownLabel () {
		Play (1);
		Assert.Equal ("Time Remaining: 9.98", GUI.labels[0]);
	}

	[Fact]
	public void Music () {
		Play (1, "space");
		Play (1);
		Assert.Equal (new[] { true, false }, Object.FindObjectsOfType<AudioSource> ().Select (a => a.isPlaying));
	}
}
