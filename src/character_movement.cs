using UnityEngine;

public class character_movement : MonoBehaviour {

	public AnimationCurve pos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
  
         // The curve is sampled against time since the game started, not since this object
         // started, then lifted 1.59 units.
         transform.position =new Vector3(transform.position.x,pos.Evaluate(Time.time) + 1.59f,transform.position.z);

	}
}
