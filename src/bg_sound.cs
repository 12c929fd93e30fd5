/*
 * Keeps background audio alive across scene loads. It matches the mute state to the saved
 * sound_vol on Awake, on Start and every frame: 1 unmutes, 0 mutes, and other values change
 * nothing.
 */
using UnityEngine;

public class bg_sound : MonoBehaviour {
	void Awake () {
		if (PlayerPrefs.GetInt ("sound_vol") ==1) {
			audio.mute = false;		
		}
		if (PlayerPrefs.GetInt ("sound_vol") ==0) {
			audio.mute=true;			
		}

		DontDestroyOnLoad (gameObject);
	}
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("sound_vol") ==1) {
			audio.mute = false;		
		}
		if (PlayerPrefs.GetInt ("sound_vol") ==0) {
			audio.mute=true;			
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt ("sound_vol") ==1) {
			audio.mute = false;		
		}
		if (PlayerPrefs.GetInt ("sound_vol") ==0) {
			audio.mute=true;			
		}
	}
}
