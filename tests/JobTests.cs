/*
 * Drives the example's scenes with the player's own commands, then checks positions, game state,
 * sounds and printed output, one job of the game's scripts per test. Load builds a scene, Run
 * feeds commands and hands back what they printed, and the helpers inherited from Play read or
 * place objects between commands. Score, game state, time scale, Time.time and PlayerPrefs are
 * static and outlive a load, so each test loads its scene first and sets any stored value it
 * compares against.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job, through the example's scenes.</summary>
public class JobTests : Play {

	[Fact]
	public void A_run_starts_with_rows_from_0_to_25 () {
		Load("game");
		float[] rows = Rows(), springs = Spawned("spring").Select(g => g.transform.position.y).ToArray();
		// Once the band's spring is used, a row that draws it gets nothing, so gaps stay whole only until then.
		for (int i = 1; i < rows.Length && !springs.Contains(rows[i - 1]); i++) Assert.InRange(rows[i] - rows[i - 1], 2, 3.5f);
		// The first row is at height 0 and the last ends up between 14 and 25.
		Assert.Equal(0, rows[0]);
		Assert.InRange(rows.Last(), 14, 25);
		// Every spawned platform stays within x -5.75 to 5.75, inside the edge walls at 6.6, and
		// on the floor's depth of 12.5.
		Assert.All(Spawned("ground"), g => Assert.InRange(g.transform.position.x, -5.75f, 5.75f));
		Assert.All(Spawned("ground"), g => Assert.Equal(12.5f, g.transform.position.z));
		Assert.Equal(GameState.playing, GameControl.gameState);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void Climbing_removes_the_rows_below_and_spawns_on () {
		Load("game");
		Run("run 7");
		// At a launch speed of about 620, the bounce tested below, each 0.02 s step lifts the
		// player about 12.4, so after seven frames the lowest remaining row is above 20.
		Assert.True(Rows()[0] > 20);
		Assert.True(Rows().Last() > player.transform.position.y + 10);
	}

	[Fact]
	public void Falling_below_the_view_ends_the_run_and_keeps_the_high_score () {
		// Cleared first because PlayerPrefs is static and an earlier test may have stored a higher
		// score.
		PlayerPrefs.SetInt("highscore", 0);
		Load("game");
		Run("run 4");
		float top = view.position.y;
		int score = GameGUI.score;
		Assert.InRange(top, 1, player.transform.position.y);
		Assert.InRange(score, 30, player.transform.position.y);
		// The player is put at x 6.5, beyond the floor's half width of 6, and 11 below the view.
		Put(6.5f, top - 11, -1);
		Run("run 1");
		Assert.Equal(top, view.position.y);
		Assert.Equal(GameState.gameover, GameControl.gameState);
		Assert.Equal(0, Time.timeScale);
		// The game-over time comes from real time, which the host advances every frame even while
		// timeScale is 0.
		Assert.Equal(Time.realtimeSinceStartup, GameGUI.time_for_gameover);
		Assert.Equal("falldown", view.GetComponent<AudioSource>().played.name);
		Assert.Equal(score, PlayerPrefs.GetInt("highscore"));

		// The second run lasts two frames instead of four and scores less, so the stored high
		// score must keep the first run's value.
		Load("game");
		Run("run 2");
		Put(6.5f, view.position.y - 11, -1);
		Run("run 1");
		Assert.Equal(GameState.gameover, GameControl.gameState);
		Assert.Equal(score, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void Tilt_steers_the_player () {
		Load("game");
		Run("tilt 1");
		Assert.Equal(0.5f, player.transform.position.x, 3);
		// One frame of tilt 1 moves x by 0.5, and z ends 2 below the 12.15538 that the scene
		// starts the player at.
		Assert.Equal(10.15538f, player.transform.position.z);
	}

	[Fact]
	public void The_ground_bounces_the_player () {
		Load("game");
		Run("run 1");
		// The bounce sets vertical speed 620 before the physics step, which then takes one step of
		// gravity, 9.81 × 0.02, off it, leaving 619.8038.
		Assert.Equal(620 - 9.81f * 0.02f, body.velocity.y, 3);
		Assert.Equal("jump", player.GetComponent<AudioSource>().played.name);
	}

	[Fact]
	public void Back_pauses_behind_the_exit_alert () {
		Load("game");
		// The stub alert prints its buttons as [Yes] [No]; while it shows, timeScale 0 stops game
		// time, so five frames leave the player where it was.
		Assert.Contains("[Yes] [No]", Run("back"));
		float y = player.transform.position.y;
		Run("run 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(y, player.transform.position.y);
		// "no" runs no frame of its own, so one frame is run to see the player move again.
		Run("no", "run 1");
		Assert.Equal(1, Time.timeScale);
		Assert.NotEqual(y, player.transform.position.y);
		Assert.False(Host.quit);
		Run("back", "yes");
		Assert.True(Host.quit);
	}

	[Fact]
	public void Sound_vol_mutes_and_unmutes_every_sound () {
		Load("game");
		AudioSource[] sounds = Sounds();
		Run("sound 1");
		Assert.All(sounds, s => Assert.False(s.mute));
		Run("sound 0");
		Assert.All(sounds, s => Assert.True(s.mute));
		// sounds[0] is still live after the menu loads, and the new setting reaches it there too.
		Run("scene MainMenu", "sound 1");
		Assert.True(sounds[0].gameObject.activeInHierarchy);
		Assert.False(sounds[0].mute);
	}

	[Fact]
	public void Info_screen_mails_goes_back_and_shows_the_animation () {
		Load("info");
		Run("run 2");
		Assert.Single(Named("animation(Clone)"));
		// The mail composer only prints what it would send, so the tap at 400, 1060 is judged by
		// Run's output.
		Assert.Contains("mail to feedback@games.example", Run("tap 400 1060"));
		Run("tap 50 50");
		// The back button loads the menu, whose camera carries MoreGames; LoadLevel waits for the
		// end of the tap's frame.
		Assert.NotNull(view.GetComponent<MoreGames>());
	}

	[Fact]
	public void More_games_opens_the_store_page () {
		Load("MainMenu");
		// GUI.Button maps each button's rect through GUI.matrix, which the host resets to identity
		// before every OnGUI.
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Run("tap 70 30"));
	}

	[Fact]
	public void A_background_tile_spawns_the_next_once_and_goes_when_far () {
		Load("game");
		GameObject first = Named("background")[0];
		Run("run 5");
		// Exactly one clone after five frames: the live tile spawns its successor only once.
		GameObject next = Assert.Single(Named("background(Clone)"));
		Assert.Equal(190.8942f, next.transform.position.y, 3);
		Put(6.5f, 1100, 0);
		view.position = new Vector3(0, 1100, 0);
		Run("run 1");
		// A destroyed object reports activeInHierarchy false, so this checks that the first tile
		// was destroyed while the next was kept.
		Assert.False(first.activeInHierarchy);
		Assert.True(next.activeInHierarchy);
	}

	[Fact]
	public void Snow_follows_the_view_upward_only () {
		Load("game");
		Transform snow = Named("snow")[0].transform;
		Run("run 4");
		float y = snow.position.y;
		Assert.InRange(y, 0.1f, view.position.y);
		Assert.Equal(new Vector3(0.652606f, y, 21.76429f), snow.position);
		// Placed 50 above the view, the snow must not come down toward it in the next frame.
		snow.position = new Vector3(0.652606f, view.position.y + 50, 21.76429f);
		y = snow.position.y;
		Run("run 1");
		Assert.Equal(y, snow.position.y);
	}

	[Fact]
	public void Decorations_animate_spin_and_go () {
		Load("info");
		Run("run 1");
		GameObject anim = Named("animation(Clone)")[0];
		Material material = anim.GetComponent<Renderer>().material;
		// The sheet has 24 frames, each 1/24 wide, stepping ten times a second; at Time.time 2.5,
		// (int)25 % 24 = 1 gives an offset of 1/24.
		Assert.Equal((int)(Time.time * 10) % 24 / 24f, material.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(new Vector2(1 / 24f, 1), material.GetTextureScale("_MainTex"));
		Assert.Equal(anim.GetComponent<character_movement>().pos.Evaluate(Time.time) + 1.59f, anim.transform.position.y, 4);

		Load("game");
		Park();
		GameObject car = Place(control.fly_car[0], 0, 30), burst = Named("burst")[0];
		Run("run 90");
		// The car turns 1.8 degrees about x per 0.02 s frame, so 90 frames give 162.
		Assert.Equal(90 * 1.8f, car.transform.eulerAngles.x, 1);
		Assert.True(burst.activeInHierarchy);
		GameObject ghost = Place(control.ghost[0], 0, 5);
		Run("run 20");
		// The burst, made at load, is still there after 90 frames (1.8 s) and gone 20 frames later
		// (2.2 s).
		Assert.False(burst.activeInHierarchy);
		Assert.InRange(Offset(ghost), -4.5f, 5.3f);
		// A later ghost picks its own offset and leaves the earlier one's.
		float offset = Offset(ghost);
		GameObject later = Place(control.ghost[1], 0, 5);
		Run("run 1");
		Assert.Equal(offset, Offset(ghost), 4);
		Assert.NotEqual(0, Offset(later), 5);
		ghost.transform.position = new Vector3(0, view.position.y - 10, 12.5f);
		Run("run 1");
		Assert.False(ghost.activeInHierarchy);
	}

	/// <summary>
	/// The ghost's x minus its curve at the current time, that is, the sideways offset that its
	/// Curve(-1, 1) swing moves around.
	/// </summary>
	static float Offset (GameObject ghost) {
		return ghost.transform.position.x - ghost.GetComponent<ghost_moment>().pos.Evaluate(Time.time);
	}

	[Fact]
	public void Cameras_set_their_orthographic_views () {
		Load("game");
		Run("run 1");
		// By Ortho, m00 = 2 / (right - left), m11 = 2 / (top - bottom) and m22 = -2 / (far -
		// near), so the game view is 12.4 wide and 20 high with a depth of 999, and the info view
		// below is 6.2 by 10.
		Assert.Equal(2 / 12.4f, Camera.main.projectionMatrix.m00, 5);
		Assert.Equal(0.1f, Camera.main.projectionMatrix.m11, 5);
		Assert.Equal(-2 / 999f, Camera.main.projectionMatrix.m22, 5);
		Load("info");
		Run("run 1");
		Assert.Equal(2 / 6.2f, Camera.main.projectionMatrix.m00, 5);
		Assert.Equal(0.2f, Camera.main.projectionMatrix.m11, 5);
	}

	[Fact]
	public void The_gui_texture_covers_the_screen () {
		Load("info");
		Screen.width = 400;
		Screen.height = 640;
		Run("run 1");
		// After one frame at 400 by 640, the inset covers exactly that screen.
		Assert.Equal(new Rect(0, 0, 400, 640), Named("background")[0].GetComponent<GUITexture>().pixelInset);
	}

	[Fact]
	public void An_edge_logs_what_enters_it () {
		Load("game");
		Park();
		// Debug.Log prints to standard output, which Run hands back, so the edge's message shows
		// in the returned text.
		Assert.Contains("OnTriggerEnter..", Run("run 1"));
	}
}
