using UnityEngine;

public class ghost_moment : MonoBehaviour {
	public AnimationCurve pos;
	private float ghost_x;
	private bool offset_onces;
	public static bool onces;
	// Use this for initialization
	void Start () {
		onces = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Each ghost picks its own offset once, on its first update.
		if (offset_onces == false) {
			offset_onces=true;
			ghost_x = Random.Range(-4.5f,5.3f);
				}
		transform.position = new Vector3 (pos.Evaluate(Time.time)+ghost_x, transform.position.y, transform.position.z);
		if (Camera.main.transform.position.y - 9.5f > transform.position.y) {
						Destroy(gameObject);
				}

		if (PlayerPrefs.GetInt ("sound_vol") ==1) {
			audio.mute = false;		
		}
		if (PlayerPrefs.GetInt ("sound_vol") ==0) {
			audio.mute=true;			
		}
		// Runs last, so game over mutes the ghost whatever sound_vol says.
		if (GameControl.gameState == GameState.gameover) {
			audio.mute=true;
				}

	}
}
