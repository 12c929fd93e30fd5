/*
 * Runs an endless upward climb: it spawns platforms, springs and hazards above the player, moves
 * this object up after the player, tracks the score and ends the game when the player drops too
 * far. Awake finds the Player-tagged object, spawns platforms up to height 25 and starts play.
 * FixedUpdate then calls PlatformMaintenance every 10 units climbed, which destroys old platforms
 * and spawns more. The score's position in each 150-point cycle chooses which prefab set and
 * hazards appear. Pausing and quitting go through Time.timeScale and an Android alert.
 */
using UnityEngine;
using System.Collections;

public enum GameState{playing,gameover}

public class GameControl : MonoBehaviour {

	/// <summary>
	/// Static, so other scripts can read it; ghost_moment mutes its audio on gameover.
	/// </summary>
	public static GameState gameState;
	private Transform playerTrans;
	/// <summary>
	/// Each spawn array is indexed by phase: 0 for score%150 below 50, 1 for 50 to 99, 2 for 100 to
	/// 149.
	/// </summary>
	public Transform[] platformPrefab = new Transform[3];
	public Transform[] springPrefab = new Transform[3];
	public GameObject[] ghost = new GameObject[3];
	public GameObject[] brake_stone = new GameObject[1];
	public GameObject[] fly_car = new GameObject[1];
	private float platformsSpawnedUpTo;
	/// <summary>
	/// Holds every spawned platform and spring Transform until PlatformMaintenance destroys it.
	/// </summary>
	private ArrayList platforms;

	private float nextPlatformCheck;
	/// <summary>
	/// The check_* flags limit each spawn to once per phase, and entering another phase resets
	/// them.
	/// </summary>
	private bool check_ghost;
	private bool check_ghost1;
	private bool check_ghost2;
	private bool check_spring;
	private bool check_spring1;
	private bool check_spring2;
	private bool check_brake_stone;
	private bool check_brake_stone1;
	private bool check_fly_car;
	/// <summary>
	/// Counts brake stones in the current phase. Phase 1 and phase 2 share this counter.
	/// </summary>
	private int count;
	public AudioClip falldown;

	
	// Use this for initialization
	
	void Awake () 
	{
		// Throws if no object is tagged Player.
		playerTrans = GameObject.FindGameObjectWithTag("Player").transform;
		platforms = new ArrayList();
		SpawnPlatforms(25);
		StartGame();
	}
	
	void StartGame()
	{
		count = 0;
		check_fly_car = false;
		check_ghost = false;
		check_ghost1 = false;
		check_ghost2 = false;
		// Restores normal speed, because both GameOver and the Escape pause set it to 0.
		Time.timeScale = 1;
		gameState = GameState.playing;
	}

	
	

	void OnEnable()
	{
		// Subscribing here and unsubscribing in OnDisable means a disabled object gets no alert
		// callbacks.
		EtceteraAndroidManager.alertButtonClickedEvent += alertButtonClickedEvent;
		
	}
	
	// Unsubscribe
	void OnDisable()
	{
		EtceteraAndroidManager.alertButtonClickedEvent -= alertButtonClickedEvent;
		
		
	}
	
	private void alertButtonClickedEvent(string positiveButton)
	{
		Debug.Log("alertButtonClickedEvent: " + positiveButton);
		// These labels must match the buttons given to showAlert. "No" resumes the paused game, unless it is over.
		if (positiveButton == "Yes") {				
			Application.Quit();
				}
		if (positiveButton == "No" && gameState == GameState.playing) {
			Time.timeScale=1;					
				}
					
	}
	void GameOver(){
		
		audio.PlayOneShot (falldown);
		// Time.time stops while timeScale is 0, so real time is recorded.
		GameGUI.time_for_gameover = Time.realtimeSinceStartup;
		Time.timeScale = 0;
		gameState = GameState.gameover;	
		GameGUI.SP.CheckHighscore(); 

	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Freezes the game while the alert is shown. "No" restores it in
			// alertButtonClickedEvent, and return skips the mute check for this frame.
			Time.timeScale=0;
			EtceteraAndroid.showAlert("Chrismas Run Santa Run", "Do you Want To Exit?", "Yes", "No");
			return;
						
				}
		// A sound_vol of 1 unmutes and 0 mutes. Any other value leaves the mute state unchanged.
		if (PlayerPrefs.GetInt ("sound_vol") ==1) {
			audio.mute = false;		
				}
		if (PlayerPrefs.GetInt ("sound_vol") ==0) {
			audio.mute=true;			
				}
		}


	void FixedUpdate () 
	{
		float trueCharacterBottomHeight = playerTrans.position.y;
		
		if (trueCharacterBottomHeight > nextPlatformCheck) 
		{
			PlatformMaintenance();
		}
		float sky_height = transform.position.y;
		// In FixedUpdate, deltaTime equals the fixed step. At 0.02 the factor is 0.2, so each step
		// closes 20% of the gap.
		float cameraLookAtHeight = Mathf.Lerp(sky_height, trueCharacterBottomHeight,  Time.deltaTime * 10);
		
		// This object only ever moves up. Falling more than 10 units below it ends the game.
		if(playerTrans.position.y > sky_height) {
			transform.position = new Vector3(
					transform.position.x,
					cameraLookAtHeight,
					transform.position.z
			);
		} else if (trueCharacterBottomHeight < sky_height -10) {
			GameOver();
		}	
		
		// The score is the highest whole-number height reached.
		if ((int)trueCharacterBottomHeight > GameGUI.score) {
			GameGUI.score = (int)trueCharacterBottomHeight;
		}
	}
	

	void PlatformMaintenance()
	{
		nextPlatformCheck = playerTrans.position.y + 10;
		
		
		// delete platforms that have passed, and spawn new platforms
		
		for(int i = platforms.Count-1;i >= 0;i--) 
		{
			// Walking backwards means RemoveAt never shifts an index the loop has not yet visited.
			Transform platform = (Transform)platforms[i];
			if(platform.position.y < transform.position.y - 7) 
			{
				Destroy (platform.gameObject);
				platforms.RemoveAt(i);
			}
			
			
		}
		// New platforms are spawned up to 35 units above the player's current height.
		SpawnPlatforms(nextPlatformCheck+25);
		
		
	}
	
	void SpawnPlatforms(float upTo) 
	{
		// Each call resumes where the last one stopped, with gaps of 2 to 3.5 units.
		for(float height = platformsSpawnedUpTo; height <= upTo; height += Random.Range(2f, 3.5f))
		{
			
			float randomX = Random.Range(-5.75f, 5.75f);
			Vector3 platformPosition = new Vector3(randomX, height, 12.5f);
			Vector3 ghostPosition = new Vector3 (randomX -1.5f, height+5, 12.5f);
			// Stones appear 5 to 25 units above the platform and cars 5 to 40.
			Vector3 stonePosition = new Vector3(randomX-1.5f, height+Random.Range(5f,25f), 12.5f);
			Vector3 carPosition = new Vector3(randomX, height+Random.Range(5f,40f), 12.5f);
			// The integer Random.Range excludes its maximum, so this gives 1 to 14. A spring
			// replaces the platform only when the value equals the list's current size.
			int nextSpring = Random.Range(1,15);

			// For example, a score of 170 gives 20, which is phase 0.
			if(GameGUI.score%150 <50)
			{
				// If the spring was already used this phase, no platform is placed at this height.
				if(nextSpring == platforms.Count) {
					if(check_spring == false){
						Transform platform = (Transform)Instantiate(springPrefab[0], platformPosition, Quaternion.identity);
						platforms.Add(platform);
						check_spring = true;
					}
				}
				else
				{ 
					Transform platform = (Transform)Instantiate(platformPrefab[0], platformPosition, Quaternion.identity);
					platforms.Add(platform);
				
				}

					
					
					// No ghost appears until the score passes 50.
					if (GameGUI.score > 50 ) {
						if(check_ghost == false){
						check_ghost=true;			
						ghost_moment.onces =false;
						Instantiate(ghost[Random.Range(0,3)],ghostPosition, Quaternion.Euler(new Vector3 (0,180,0)));
						
						
						}
					}

				check_ghost1 = false;
				check_ghost2 = false;
				check_spring1 = false;
				check_spring2 = false;
				check_fly_car = false;
			
			}

			if(GameGUI.score%150 >=50 && GameGUI.score%150 <100)
			{

				if(check_fly_car == false){
					Instantiate(fly_car[0],carPosition,Quaternion.identity);
					check_fly_car = true;
								}

				if(nextSpring == platforms.Count) {
					if(check_spring1 == false){
						Transform platform = (Transform)Instantiate(springPrefab[1], platformPosition, Quaternion.identity);
						platforms.Add(platform);
						check_spring1 = true;
					}
				}
				else
				{ 
					Transform platform = (Transform)Instantiate(platformPrefab[1], platformPosition, Quaternion.identity);
					platforms.Add(platform);
					
				}
					if(check_ghost1 == false){
						check_ghost1=true;			
						ghost_moment.onces =false;
						Instantiate(ghost[Random.Range(0,3)],ghostPosition, Quaternion.Euler(new Vector3 (0,180,0)));
						
						
					}
					// This phase spawns at most two stones. check_brake_stone then blocks more
					// stones until phase 2 resets it.
					if(check_brake_stone == false && count<2){
					Instantiate(brake_stone[0],stonePosition,Quaternion.identity);
					count++;
					}
					if(count>=2)
					{
						check_brake_stone = true;
						count = 0;
					}
				check_ghost2 = false;
				check_ghost = false;
				check_spring = false;
				check_spring2 = false;
				check_brake_stone1 = false;
			}
			if(GameGUI.score%150 >=100 && GameGUI.score%150 <150)
			{
				if(nextSpring == platforms.Count) {
					if(check_spring2 == false){
						Transform platform = (Transform)Instantiate(springPrefab[2], platformPosition, Quaternion.identity);
						platforms.Add(platform);
						check_spring2 = true;
					}
				}
				else
				{ 
					Transform platform = (Transform)Instantiate(platformPrefab[2], platformPosition, Quaternion.identity);
					platforms.Add(platform);
					
				}
					if(check_ghost2 == false){
						check_ghost2=true;			
						ghost_moment.onces =false;
						Instantiate(ghost[Random.Range(0,3)],ghostPosition, Quaternion.Euler(new Vector3 (0,180,0)));
						
						
					}
					// Because count is shared, a count left over from phase 1 lowers this quota of
					// three.
					if(check_brake_stone1 == false && count<3){
						Instantiate(brake_stone[0],stonePosition,Quaternion.identity);
						count++;
					}
					if(count>=3)
					{
						check_brake_stone1 = true;
						count = 0;
					}
				check_brake_stone = false;
				check_ghost1 = false;
				check_ghost = false;
				check_spring1 = false;
				check_spring = false;
				check_fly_car = false;
				
			}
		
			
		

		}

		 // The next call starts at upTo, not at the last platform's height, so the gap at that
		 // point can be under 2 units.
		 platformsSpawnedUpTo = upTo;
	}
	
	
	
}
