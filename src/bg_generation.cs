/*
 * When the main camera rises above this background piece, it spawns one copy of g 190.8942 units
 * higher. It destroys itself once the camera is over 1000 units away.
 */
using UnityEngine;

public class bg_generation : MonoBehaviour {
	bool once;
	public GameObject g;
	// Use this for initialization
	void Start () {
		once = false;
	}
	
	void FixedUpdate () {
		if (Camera.main.transform.position.y > transform.position.y  && once ==false) {
			once=true;
			Instantiate(g,new Vector3(transform.position.x,transform.position.y+190.8942f,transform.position.z),Quaternion.identity);
		}
		if(Mathf.Abs(Camera.main.transform.position.y-transform.position.y)>1000)
		{
						Destroy(gameObject);
		}
	}
}
