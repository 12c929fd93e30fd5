/*
 * Drives the player in a vertical bouncing game. Tilt moves it sideways, and a short downward ray
 * in FixedUpdate picks a bounce from the tag underneath: ground jumps, while spring and car launch
 * higher and a brake tag tells that block's broken_pref to collapse. Update reads the flags those
 * landings set to choose a depth (z) layer, to show or hide car_object and to wrap across the
 * ±6.02 edges. The first ghost trigger pushes the player down and pins it to one layer.
 */
using UnityEngine;

public class Playermovement : MonoBehaviour {
  private bool isGrounded;
  private bool onces;
  private bool spring;
  /// <summary>
  /// Set by the first ghost hit and never cleared in this class; while true, wrapping and the layer
  /// switching below stop.
  /// </summary>
  private bool collider_onces;
  /// <summary>
  /// True from a spring landing until the next frame without upward velocity.
  /// </summary>
  private bool spring_onces;
  private bool car_onces;
  public GameObject car_object;
  private bool car;
  public float movementSpeed = 5.0f;


  public AudioClip jump;
  public AudioClip falldown;
  public AudioClip spring_audio;
  public AudioClip ice_block;
  public AudioClip spcace_ship;

  private RaycastHit hit;


  void Update () 
  {
    
      // Only vertical velocity survives; sideways motion comes from the tilt translation alone,
      // e.g. tilt 0.2 at 60 fps with speed 5 moves about 0.083 units a frame.
      rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);           
			transform.Translate (Input.acceleration.x * Time.deltaTime * movementSpeed * 5.0f, 0, 0);
		  if(collider_onces == false){
       // Falling or resting clears the spring and car flags before they are read below, so the
       // 7.15538 layer and car_object last only while rising.
       if(rigidbody.velocity.y <= 0 ){
               spring_onces = false;
               car_onces = false;
 			   transform.position = new Vector3(transform.position.x,transform.position.y, 12.15538f);
	      }
 		   if(rigidbody.velocity.y > 0 ){
 			   transform.position = new Vector3(transform.position.x,transform.position.y, 10.15538f);
 		   }
	 	   // Wraps only while input pushes outward: at 6.02 pushing right teleports to -6.02, and
	 	   // the reverse at the left edge.
	 	   if(transform.position.x >= 6.02f)
 			   {
 			   if(Input.GetAxis("Horizontal") > 0 || Input.acceleration.x > 0)
 			   transform.position = new Vector3(-6.02f,transform.position.y, transform.position.z);	                
 		   }	        
 		   if(transform.position.x <= -6.02f)
 			   {
 			   if(Input.GetAxis("Horizontal") < 0 ||  Input.acceleration.x < 0)
 			   transform.position = new Vector3(6.02f,transform.position.y, transform.position.z);	                
 		   }	 

         }

        if(collider_onces == true){
                transform.position = new Vector3(transform.position.x,transform.position.y, 10.15538f); 
               

         }


       if(spring_onces == true){
                  Debug.Log("spring checking==>" +spring_onces);
                 transform.position = new Vector3(transform.position.x,transform.position.y, 7.15538f); 
               
        }
          if(car_onces == true){
               transform.position = new Vector3(transform.position.x,transform.position.y, 7.15538f);
                 car_object.SetActive(true);  
         }
         if(car_onces == false){
          car_object.SetActive(false);
         }
        

  // PlayerPrefs.GetInt returns 0 for a missing key, so sound starts muted until sound_vol is 1;
  // other values leave mute as it was.
  if(PlayerPrefs.GetInt("sound_vol") == 1){
    audio.mute=false;
    } 
    if(PlayerPrefs.GetInt("sound_vol") == 0){
     audio.mute = true; 
     }  
}




  //Allow us to Jump
  void Jump(){
    // A jump fires only after a ground hit in FixedUpdate has set isGrounded.
    if(!isGrounded){ return; }

    isGrounded = false;

    // Clearing velocity first makes each launch identical: VelocityChange ignores mass, so upward
    // speed becomes exactly 620 (1200 for springs, 2050 for cars).
    rigidbody.velocity = Vector3.zero;
    rigidbody.AddForce(new Vector3(0, 620, 0), ForceMode.VelocityChange);
  
  }

  //Allow us to Spring
   void Spring(){
  
  if(!spring){ return; }

  
  

    rigidbody.velocity = Vector3.zero;
    rigidbody.AddForce(new Vector3(0, 1200, 0), ForceMode.VelocityChange);
  
  }



  void FlyCar(){
  
  if(!car){ return; }

  

  rigidbody.velocity = Vector3.zero;
    rigidbody.AddForce(new Vector3(0, 2050, 0), ForceMode.VelocityChange);
  
  }




  //Check Collision
  void FixedUpdate() { 
    //Cast a ray downwards to find what the player lands on
    if (Physics.Raycast(transform.position, -Vector3.up, out hit, 1.0f))
      {
        //Check for a match with the specifc tag on the GameObject below
        if(hit.transform.gameObject.tag == "ground")
        {          
          // Each ground contact jumps again at once, so the player bounces continuously without
          // input.
          isGrounded = true;
          if (isGrounded)
           {
            audio.PlayOneShot(jump); 
            Jump();
            }
        }
        if(hit.transform.gameObject.tag == "spring")
        {          
         
          spring = true;
          if (spring)
           {
              Debug.Log("enter spring");
              spring_onces = true;
              Debug.Log("spring checking==>" +spring_onces);
              Spring();
              audio.PlayOneShot(spring_audio);
              // Static flag that springeffect reads to restart its squash animation.
              springeffect.springstart = true;       	
            }
        }
          if(hit.transform.gameObject.tag == "brake")
        {  
        	Debug.Log("entering brake cube..");
             audio.PlayOneShot(ice_block);
             // Needs a broken_pref on the hit collider's parent; that script performs the collapse
             // on its next Update.
             hit.transform.gameObject.transform.parent.GetComponent<broken_pref>().broken_chk = true;
           
        }

        if(hit.transform.gameObject.tag == "car")
        {          
         
          car = true;
          if (car)
           {
              car_onces = true;
           	  Debug.Log("enter car...");
           	  audio.PlayOneShot(spcace_ship);
              FlyCar();
            }
        }




      }
  }


void OnTriggerEnter(Collider other) { 
        if(other.transform.gameObject.tag == "ghost")
        {          

          // Only the first ghost contact counts, so the sound and push play once.
          if(collider_onces == false) {
                collider_onces = true;
                  audio.PlayOneShot(falldown);
                  Down();
       	   }	
        }
   
  }




  /// <summary>
  /// Sets velocity to 700 straight down, mirroring the upward launches.
  /// </summary>
  void Down(){
      rigidbody.velocity = Vector3.zero;
      rigidbody.AddForce(new Vector3(0, -700, 0), ForceMode.VelocityChange);
    

  }





}
