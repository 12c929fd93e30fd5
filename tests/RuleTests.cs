/*
 * Tests the game scene's rules through the Play helpers. Each test loads a scene, places prefabs
 * or the player, steps the game with commands, then checks velocities, positions, clone names,
 * sounds, mute flags or printed output. Climb compares spawned clones before and after a step, so
 * successive Climb calls in one test build on the rows and band left by the previous call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, related cases grouped.</summary>
public class RuleTests : Play {

	static IEnumerable<GameObject> Spawns () {
		// Every clone under the five spawn tags; Climb compares two of these snapshots.
		return new[] { "ground", "spring", "ghost", "ice", "car" }.SelectMany(Spawned);
	}

	/// <summary>Puts the player above the rows with the score in a band, and checks what the next rows bring.</summary>
	static void Climb (int score, char band, int ghosts, int cars, int ice) {
		// Taken before stepping, so only objects made in this step are counted.
		HashSet<GameObject> before = new HashSet<GameObject>(Spawns());
		GameGUI.score = score;
		// Two units above the highest row, so the step spawns new rows higher up.
		Put(6.5f, Rows().Last() + 2, 0);
		Run("run 1");
		GameObject[] spawned = Spawns().Where(g => !before.Contains(g)).ToArray();
		GameObject[] rows = spawned.Where(g => g.tag == "ground" || g.tag == "spring").ToArray();
		Assert.True(rows.Length > 5);
		// The last eight characters of a clone name are the band digit plus "(Clone)", e.g.
		// "spring0(Clone)" ends in "0(Clone)".
		Assert.All(rows, g => Assert.Equal(band + "(Clone)", g.name.Substring(g.name.Length - 8)));
		Assert.Equal(ghosts, spawned.Count(g => g.tag == "ghost"));
		Assert.Equal(cars, spawned.Count(g => g.tag == "car"));
		Assert.Equal(ice, spawned.Count(g => g.tag == "ice"));
	}

	[Fact]
	public void Score_bands_choose_the_prefabs_and_place_ghosts_cars_and_ice () {
		Load("game");
		// Order matters: a repeated score expects no ghost, car or ice on its second climb, while
		// returning to 1100 after 1150 expects them again.
		Climb(10, '0', 0, 0, 0);
		Climb(1050, '0', 1, 0, 0);
		Climb(1050, '0', 0, 0, 0);
		Climb(1100, '1', 1, 1, 2);
		Climb(1100, '1', 0, 0, 0);
		Climb(1150, '2', 1, 0, 3);
		Climb(1150, '2', 0, 0, 0);
		Climb(1100, '1', 1, 1, 2);
	}

	[Fact]
	public void A_spring_takes_a_platforms_place_once_a_band () {
		// Reloads, at least once and at most 200 times, until a load starts with a spring.
		for (int i = 0; i == 0 || i < 200 && Spawned("spring").Length == 0; i++) Load("game");
		GameObject spring = Assert.Single(Spawned("spring"));
		Assert.Equal("spring0(Clone)", spring.name);
		// No platform shares the spring's height, so the spring replaced a row rather than adding
		// one.
		Assert.DoesNotContain(Spawned("ground"), g => g.transform.position.y == spring.transform.position.y);
	}

	[Fact]
	public void Steering_wraps_only_while_input_pushes_outward_and_depth_follows_travel () {
		Load("game");
		Put(6.5f, 40, -1);
		Run("tilt 0");
		Assert.Equal(new Vector3(6.5f, player.transform.position.y, 12.15538f), player.transform.position);
		Run("tilt -1");
		// Tilting inward from 6.5 moves to 6 without wrapping.
		Assert.Equal(6, player.transform.position.x, 3);
		Put(6.5f, 40, 1);
		Run("tilt 1");
		// Rising past the edge wraps to the far side at -6.02 and the depth drops by 2.
		Assert.Equal(new Vector3(-6.02f, player.transform.position.y, 10.15538f), player.transform.position);
		Put(-6.5f, 40, -1);
		Run("tilt -1");
		Assert.Equal(6.02f, player.transform.position.x);
		Put(-6.5f, 40, -1);
		// With tilt 0, an outward Horizontal axis alone still wraps.
		Host.axes["Horizontal"] = -1;
		Run("tilt 0");
		Host.axes.Clear();
		Assert.Equal(6.02f, player.transform.position.x);
	}

	[Fact]
	public void Springs_cars_and_ice_blocks_act_on_a_landing () {
		// Beside the rows, so that the rows spawned in the same step are not below the player.
		Load("game");
		AudioSource sound = player.GetComponent<AudioSource>();
		Place(control.springPrefab[0], 6.5f, 100);
		Put(6.5f, 100.6f, -1);
		Run("run 1");
		// Launch speed minus one step of gravity: 1200 - 9.81 * 0.02 is about 1199.80.
		Assert.Equal(1200 - 9.81f * 0.02f, body.velocity.y, 3);
		Assert.Equal("spring", sound.played.name);
		Assert.Equal(7.15538f, player.transform.position.z);
		// The squash plays from the landing on.
		Assert.Equal(0.6f, player.transform.localScale.y);
		// Scale is 0.6 on landing and 0.76 after ten more steps.
		Run("run 10");
		Assert.Equal(0.76f, player.transform.localScale.y, 3);

		GameObject car = player.GetComponent<Playermovement>().car_object;
		Place(control.fly_car[0], 6.5f, 300);
		Put(6.5f, 300.6f, -1);
		Run("run 1");
		Assert.Equal(2050 - 9.81f * 0.02f, body.velocity.y, 3);
		Assert.Equal("ship", sound.played.name);
		Assert.True(car.activeInHierarchy);
		// At the car's own height the car object is switched off again.
		Put(6.5f, 300, -1);
		Run("run 1");
		Assert.False(car.activeInHierarchy);

		GameObject ice = Place(control.brake_stone[0], 6.5f, 500);
		// Off-centre at x 7; the two parts then face opposite ways and fall.
		Put(7, 500.6f, -1);
		Run("run 1");
		Assert.Equal("ice", sound.played.name);
		Transform[] parts = ice.GetComponentsInChildren<Transform>();
		Assert.Equal(new Vector3(76, -90, 90), parts[1].eulerAngles);
		Assert.Equal(new Vector3(76, -270, 90), parts[2].eulerAngles);
		Assert.All(ice.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.useGravity));
		Put(6.5f, view.position.y, 0);
		// Eight units below the camera keeps the ice; nine removes it.
		ice.transform.position = new Vector3(0, view.position.y - 8, 12.5f);
		Run("run 1");
		Assert.True(ice.activeInHierarchy);
		ice.transform.position = new Vector3(0, view.position.y - 9, 12.5f);
		Run("run 1");
		Assert.False(ice.activeInHierarchy);
	}

	[Fact]
	public void A_ghost_knocks_the_player_down_once () {
		Load("game");
		Place(control.ghost[0], 6.5f, 100);
		Put(6.5f, 100, 0);
		Run("run 1");
		Assert.Equal(-700, body.velocity.y);
		Assert.Equal("falldown", player.GetComponent<AudioSource>().played.name);
		// The second ghost gives only one step of gravity.
		Place(control.ghost[1], 6.5f, 200);
		Put(6.5f, 200, 0);
		Run("run 1");
		Assert.Equal(-9.81f * 0.02f, body.velocity.y, 3);
	}

	[Fact]
	public void Other_sound_vol_values_keep_the_mute_and_game_over_mutes_ghosts () {
		Load("game");
		AudioSource[] sounds = Sounds();
		// "sound 2" keeps whatever mute the previous value set.
		Run("sound 1", "sound 2");
		Assert.All(sounds, s => Assert.False(s.mute));
		Run("sound 0", "sound 2");
		Assert.All(sounds, s => Assert.True(s.mute));
		Run("sound 1");
		// Eleven below the camera ends the run; the ghost's source mutes, the player's does not.
		Put(6.5f, view.position.y - 11, -1);
		Run("run 1");
		Assert.Equal(GameState.gameover, GameControl.gameState);
		Assert.True(sounds[3].mute);
		Assert.False(sounds[2].mute);
	}

	[Fact]
	public void Buttons_follow_the_screen_size_and_ignore_taps_beside_them () {
		Load("info");
		// At half size, only the scaled button position answers.
		Screen.width = 400;
		Screen.height = 640;
		Assert.Contains("mail to", Run("tap 100 530"));
		Assert.Equal("", Run("tap 60 530", "tap 400 1060"));
		// This tap opens MoreGames, whose link lies at 130, 50 but not 150, 30.
		Run("tap 25 25");
		Assert.NotNull(view.GetComponent<MoreGames>());
		Assert.Equal("", Run("tap 150 30"));
		Assert.Contains("OpenURL", Run("tap 130 50"));
	}
}
