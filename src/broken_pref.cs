/*
 * Collapses a block after the player lands on it and deletes it once it sits 8.5 units below the
 * camera.
 */
using UnityEngine;

public class broken_pref : MonoBehaviour {
   public bool broken_chk;
	// Use this for initialization
	void Start () {
		broken_chk=false;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(broken_chk)
			{
			Debug.Log("entering....... gravity");
			// Index 0 is this object's own Transform, so indices 1 and 2 are the first two child
			// pieces.
			gameObject.GetComponentsInChildren<Transform>()[1].eulerAngles=new Vector3(76, -90, 90);
			gameObject.GetComponentsInChildren<Transform>()[2].eulerAngles=new Vector3(76, -270, 90);
			gameObject.GetComponentsInChildren<Rigidbody>()[0].useGravity=true;
			gameObject.GetComponentsInChildren<Rigidbody>()[1].useGravity=true;
			gameObject.GetComponentsInChildren<Rigidbody>()[2].useGravity=true;
			broken_chk=false;
			}

      if(Camera.main.transform.position.y - 8.5f  > transform.position.y){
               Destroy(this.gameObject);
	    }
	}

   



}
