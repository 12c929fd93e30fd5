using UnityEngine;

//use this script to detroy any object (like particles) x seconds especific

[System.Serializable]
public class destroyThisTimed : MonoBehaviour {
	public float destroyTime;

	public destroyThisTimed()
	{
		this.destroyTime = 2;
	}

	void Start(){
		// Unity removes the object destroyTime seconds after Start, default 2.
		Destroy (gameObject,destroyTime);

	}
	void Update () {
		
	}
}
