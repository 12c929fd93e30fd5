// The host's part: builds the scenes by name, with blank placeholder art and the fields that the
// inspector would set, and carries out the player's commands. The tests use it too.
using System;
using System.Globalization;
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// Every solid piece is made this way: a tagged object whose Collider box of full size is
	/// centred on position, so a size of 12 reaches 6 to each side.
	/// </summary>
	static GameObject Box (string name, string tag, Vector3 position, Vector3 size) {
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.position = position;
		g.AddComponent<Collider>().size = size;
		return g;
	}

	/// <summary>
	/// Keys at times 0, 1 and 2 carry from, to and from again, so the curve goes out to 'to' and
	/// comes back; Curve(-1, 1) sweeps from -1 up to 1 and back to -1 over two seconds of
	/// Time.time.
	/// </summary>
	static AnimationCurve Curve (float from, float to) {
		return new AnimationCurve(new Keyframe(0, from), new Keyframe(1, to), new Keyframe(2, from));
	}

	/// <summary>
	/// Both the game and the menu build this; Status finds it by the music tag and reports its
	/// AudioSource as muted or on.
	/// </summary>
	static void Music () {
		GameObject music = new GameObject("music") { tag = "music" };
		music.AddComponent<AudioSource>();
		music.AddComponent<bg_sound>();
	}

	/// <summary>Application.LoadLevel and Host.Load call this with game, info or MainMenu.</summary>
	public static void Build (string name) {
		// Every scene gets a camera tagged MainCamera, which Camera.main looks up; the components
		// added here are woken only after Build returns, because Load sets loading around the
		// call.
		GameObject view = new GameObject("Main Camera") { tag = "MainCamera" };
		view.AddComponent<Camera>();
		if (name == "game") {
			Game(view);
		} else if (name == "info") {
			view.AddComponent<camera>();
			GameObject anim = new GameObject("animation");
			anim.AddComponent<Renderer>();
			anim.AddComponent<sprite_sheet>();
			anim.AddComponent<character_movement>().pos = Curve(0, 0.3f);
			info screen = new GameObject("info").AddComponent<info>();
			screen.info_UI = new Texture2D(800, 1280);
			screen.email_btn = new Texture2D(500, 120);
			screen.back_btn = screen.back_btn_over = new Texture2D(100, 100);
			// Prefab takes the object out of the scene, so only copies made from animation_script
			// run; those copies are named animation(Clone).
			screen.animation_script = Host.Prefab(anim);
			GameObject full = new GameObject("background");
			// The scaling script reaches the GUITexture on its own object through t.
			full.AddComponent<GUITextureScaling_cannon>().t = full.AddComponent<GUITexture>();
		} else {
			// Any name other than game or info builds the menu; Run lets only the three known
			// names through.
			view.AddComponent<camera>();
			view.AddComponent<MoreGames>().google = new Texture2D(140, 60);
			Music();
		}
	}

	static void Game (GameObject view) {
		// The floor's top face is at y 0 (-0.25 plus half of 0.5), and the floor spans x -6 to 6
		// and z 11.5 to 13.5.
		Box("floor", "ground", new Vector3(0, -0.25f, 12.5f), new Vector3(12, 0.5f, 2));
		// Centred at y 0.5 with size 1, the player's bottom rests on that face, and z 12.15538
		// lies inside the floor's depth.
		GameObject player = Box("Player", "Player", new Vector3(0, 0.5f, 12.15538f), new Vector3(1, 1, 1));
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		Playermovement move = player.AddComponent<Playermovement>();
		// Setting parent keeps the world position, so car_object stays at the origin, a local
		// offset of (0, -0.5, -12.15538) from the player, and moves with the player from there.
		move.car_object = new GameObject("car_object");
		move.car_object.transform.parent = player.transform;
		// Each clip gets a name so that a test can read AudioSource.played.name to tell which
		// sound was played last.
		move.jump = new AudioClip { name = "jump" };
		move.falldown = new AudioClip { name = "falldown" };
		move.spring_audio = new AudioClip { name = "spring" };
		move.ice_block = new AudioClip { name = "ice" };
		move.spcace_ship = new AudioClip { name = "ship" };
		player.AddComponent<springeffect>().springcurv = new AnimationCurve(new Keyframe(0, 0.6f), new Keyframe(0.5f, 1));

		view.AddComponent<camera_gameplay>();
		view.AddComponent<AudioSource>();
		view.AddComponent<GameGUI>();
		GameControl control = view.AddComponent<GameControl>();
		// The game control plays the same clip object as the player's falldown.
		control.falldown = move.falldown;
		Vector3 slab = new Vector3(1.2f, 0.3f, 1);
		for (int i = 0; i < 3; i++) {
			// Each template is built at the origin and taken out of the scene by Prefab, so only
			// its clones, named with (Clone), are live and counted by Status.
			control.platformPrefab[i] = Host.Prefab(Box("platform" + i, "ground", Vector3.zero, slab)).transform;
			control.springPrefab[i] = Host.Prefab(Box("spring" + i, "spring", Vector3.zero, slab)).transform;
			GameObject ghost = Box("ghost" + i, "ghost", Vector3.zero, new Vector3(1.5f, 1.5f, 6));
			// The physics step checks only pairs where at least one box is a trigger, so without
			// this a ghost would raise no OnTriggerEnter.
			ghost.GetComponent<Collider>().isTrigger = true;
			ghost.AddComponent<AudioSource>();
			ghost.AddComponent<ghost_moment>().pos = Curve(-1, 1);
			control.ghost[i] = Host.Prefab(ghost);
		}
		// The ice has no collider of its own; its two pieces, tagged brake, sit at x -0.5 and 0.5,
		// and with gravity off on all three bodies the physics step leaves their velocity
		// unchanged.
		GameObject ice = new GameObject("ice") { tag = "ice" };
		ice.AddComponent<Rigidbody>().useGravity = false;
		ice.AddComponent<broken_pref>();
		for (int i = 0; i < 2; i++) {
			GameObject piece = Box("piece", "brake", new Vector3(i - 0.5f, 0, 0), new Vector3(1, 0.5f, 1));
			piece.AddComponent<Rigidbody>().useGravity = false;
			piece.transform.parent = ice.transform;
		}
		control.brake_stone[0] = Host.Prefab(ice);
		GameObject car = Box("car", "car", Vector3.zero, slab);
		car.AddComponent<rotateThis>();
		control.fly_car[0] = Host.Prefab(car);

		Music();
		// Clone copies public fields as they are, so g of the prefab tile, and of every clone made
		// from it, points at the prefab itself.
		GameObject tile = Host.Prefab(new GameObject("background"));
		tile.AddComponent<bg_generation>().g = tile;
		// The live background at z 30 spawns from the same prefab.
		GameObject background = new GameObject("background");
		background.transform.position = new Vector3(0, 0, 30);
		background.AddComponent<bg_generation>().g = tile;
		new GameObject("snow").AddComponent<snowparticals_pos>().transform.position = new Vector3(0.652606f, 0, 21.76429f);
		for (int side = -1; side <= 1; side += 2) {
			// Two tall trigger walls at x -6.6 and 6.6, 0.4 thick so their inner faces are at 6.4
			// either side, reaching 50000 up and down and covering z 0 to 20, which includes the
			// floor's depth.
			GameObject edge = Box("edge", "Untagged", new Vector3(side * 6.6f, 0, 10), new Vector3(0.4f, 100000, 20));
			edge.GetComponent<Collider>().isTrigger = true;
			edge.AddComponent<EdgeTrigger>();
		}
		new GameObject("burst").AddComponent<destroyThisTimed>();
	}

	/// <summary>
	/// Only live objects with the tag whose names end in (Clone) count, so the floor, also tagged
	/// ground, is left out.
	/// </summary>
	static int Count (string tag) {
		return Array.FindAll(GameObject.FindGameObjectsWithTag(tag), g => g.name.EndsWith("(Clone)")).Length;
	}

	public static string Status () {
		GameObject player = GameObject.FindGameObjectWithTag("Player"), music = GameObject.FindGameObjectWithTag("music");
		// Numbers use the invariant culture; a dash stands for a missing player or music object,
		// and the high score reads 0 until one is stored.
		return string.Format(CultureInfo.InvariantCulture,
			"time {0:F2} score {1} high {2} state {3} timeScale {4} player {5} velocity {6} platforms {7} springs {8} ghosts {9} ice {10} cars {11} music {12}",
			Time.time, GameGUI.score, PlayerPrefs.GetInt("highscore"), GameControl.gameState, Time.timeScale,
			player == null ? "-" : player.transform.position.ToString(),
			player == null ? "-" : player.GetComponent<Rigidbody>().velocity.ToString(),
			Count("ground"), Count("spring"), Count("ghost"), Count("ice"), Count("car"),
			music == null ? "-" : music.GetComponent<AudioSource>().mute ? "muted" : "on");
	}

	/// <summary>One command of the player's; false when it is unknown or malformed. Input takes effect in one frame.</summary>
	public static bool Run (string line) {
		// Runs of spaces give no empty words; Program never passes a blank line.
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		int n = 0;
		// number and whole hold only for exactly two words whose second parses, so "run 5 x" is
		// rejected.
		bool number = w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
		bool whole = w.Length == 2 && int.TryParse(w[1], out n);
		switch (w[0]) {
		case "tilt":
			if (!number) return false;
			// The tilt stays in Input.acceleration for every later frame until another tilt
			// command replaces it.
			Input.acceleration = new Vector3(x, 0, 0);
			break;
		case "back":
			// The key counts as pressed for one frame only; Frame clears it after OnGUI.
			Host.Press(KeyCode.Escape);
			break;
		case "yes":
		case "no":
			// Pressing only raises the alert's callback and runs no frame; "yes" is button 0, the
			// positive one, and nothing happens when no alert shows.
			EtceteraAndroid.press(w[0] == "yes" ? 0 : 1);
			return true;
		case "tap":
			// A tap needs both coordinates, in screen pixels from the top left.
			if (w.Length != 3 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
				|| !float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return false;
			Host.Tap(x, y);
			break;
		case "run":
			if (!whole) return false;
			// Runs n frames, stopping as soon as a script quits; a count of 0 or below runs none.
			for (int i = 0; i < n && !Host.quit; i++) Host.Frame();
			return true;
		case "sound":
			if (!whole) return false;
			PlayerPrefs.SetInt("sound_vol", n);
			break;
		case "scene":
			// Only the three names that Build knows are accepted; the load happens at once, with
			// no frame run.
			if (w.Length != 2 || Array.IndexOf(new[] { "game", "info", "MainMenu" }, w[1]) < 0) return false;
			Host.Load(w[1]);
			return true;
		default:
			return false;
		}
		// Commands that break out of the switch run exactly one frame, so their input is seen, and
		// keys and taps are cleared again.
		Host.Frame();
		return true;
	}
}
