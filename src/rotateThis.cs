/*
 * Spins the object continuously at per-axis rates in degrees per second, defaulting to 90 around
 * X.
 */
using UnityEngine;

[System.Serializable]
public class rotateThis : MonoBehaviour {
	public float rotationSpeedX;
	public float rotationSpeedY;
	public float rotationSpeedZ;
	public Vector3 rotationVector;

	public rotateThis()
	{
		this.rotationSpeedX = 90;
		this.rotationVector = new Vector3( this.rotationSpeedX  ,rotationSpeedY , rotationSpeedZ );
	}
	
	void Update() {
		// Scaling by deltaTime keeps speed frame-rate independent: 90 at 0.02 s per frame turns
		// 1.8 degrees.
		transform.Rotate(new Vector3(rotationSpeedX,rotationSpeedY,rotationSpeedZ) * Time.deltaTime);
	}
}
