/*
 * Keeps the run's score in static fields, reached through SP, and stores it as high score only
 * when higher.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	public static GameGUI SP;
	public static int score;
	public static float time_for_gameover;

	void Awake () {
		SP = this;
		// A new run starts from 0.
		score = 0;
	}

	public void CheckHighscore () {
		if (score > PlayerPrefs.GetInt ("highscore")) {
			PlayerPrefs.SetInt ("highscore", score);
		}
	}
}
