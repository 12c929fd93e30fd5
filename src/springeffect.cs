using UnityEngine;

public class springeffect : MonoBehaviour {
	public AnimationCurve springcurv;
	public static bool springstart;
	private float springtime = -1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
           // A landing restarts the squash, which plays on the time since that landing.
           if(springstart)
			{
			springtime = Time.time;
			springstart=false;
			}
           if(springtime >= 0)
			transform.localScale = new Vector3(1, springcurv.Evaluate(Time.time - springtime), 1);
	}
}
