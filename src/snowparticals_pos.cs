/*
 * Eases the snow effect upward after the camera.
 */
using UnityEngine;

public class snowparticals_pos : MonoBehaviour {
	Vector3 pos;
	Vector3 lastpos;
	bool onces;
	float starttime;

	// Use this for initialization
	void Start () {
	
		pos = Camera.main.transform.position;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	  
		float snow_height = transform.position.y;
	   // In FixedUpdate deltaTime is the fixed step; at 0.02 s it closes 3% of the gap, so a
	   // 10-unit gap shrinks by 0.3, with x and z held fixed.
	   float eased_height = Mathf.Lerp(snow_height, Camera.main.transform.position.y, Time.deltaTime * 1.5f);
      if(Camera.main.transform.position.y > snow_height){
            transform.position=new Vector3(0.652606f, eased_height, 21.76429f);
      }

	  }
}
