using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes and drives them with its commands, as the host does.</summary>
public abstract class Play {
	protected static GameObject player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	protected static Rigidbody body { get { return player.GetComponent<Rigidbody>(); } }
	protected static Transform view { get { return Camera.main.transform; } }
	protected static GameControl control { get { return view.GetComponent<GameControl>(); } }

	/// <summary>The game scene must set timeScale itself, so it starts from 0 here.</summary>
	protected static void Load (string scene) {
		Host.build = Scenes.Build;
		Host.quit = false;
		Time.timeScale = scene == "game" ? 0 : 1;
		Screen.width = 800;
		Screen.height = 1280;
		Input.acceleration = Vector3.zero;
		PlayerPrefs.SetInt("sound_vol", 0);
		Host.Load(scene);
	}

	/// <summary>Runs the example's commands; returns what they printed.</summary>
	protected static string Run (params string[] commands) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			foreach (string command in commands) Assert.True(Scenes.Run(command), command);
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static void Put (float x, float y, float rise) {
		player.transform.position = new Vector3(x, y, 12.15538f);
		body.velocity = new Vector3(0, rise, 0);
	}

	/// <summary>Holds the player still beside the rows, so that nothing spawns and no run ends.</summary>
	protected static void Park () {
		Put(6.5f, 0.5f, 0);
		body.useGravity = false;
	}

	protected static GameObject Place (UnityEngine.Object prefab, float x, float y) {
		UnityEngine.Object copy = UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 12.5f), Quaternion.identity);
		return copy as GameObject ?? ((Component)copy).gameObject;
	}

	protected static GameObject[] Spawned (string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Where(g => g.name.EndsWith("(Clone)")).ToArray();
	}

	protected static GameObject[] Named (string name) {
		return GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == name).ToArray();
	}

	/// <summary>The music, the game sounds, the player's and a ghost's.</summary>
	protected static AudioSource[] Sounds () {
		return new[] { GameObject.FindGameObjectWithTag("music"), view.gameObject, player, Place(control.ghost[0], 0, 200) }
			.Select(g => g.GetComponent<AudioSource>()).ToArray();
	}

	/// <summary>Platforms and springs, the rows.</summary>
	protected static float[] Rows () {
		return Spawned("ground").Concat(Spawned("spring")).Select(g => g.transform.position.y).OrderBy(y => y).ToArray();
	}
}
