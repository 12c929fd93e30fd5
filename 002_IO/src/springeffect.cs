using UnityEngine;

public class springeffect : MonoBehaviour {
	public AnimationCurve springcurv;
	public static bool springstart;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
           // The scale is set for one frame from the global clock and the flag is then cleared, so
           // each landing gives a single squash.
           if(springstart)
			{
			transform.localScale = new Vector3(1, springcurv.Evaluate(Time.time), 1);
			springstart=false;
			}
	}
}
