/*
 * Every frame forces an orthographic projection of 12.4 by 20 units with depth from 1 to 1000.
 */
using UnityEngine;

[System.Serializable]
public class camera_gameplay : MonoBehaviour 
{
	public float verticalFOV;
	public float forcedAspectRatio;
	public float manualNearClipPlane;
	public float manualFarClipPlane;

	public camera_gameplay(){
		this.verticalFOV = 60;
		this.forcedAspectRatio = 0.75f;
		this.manualNearClipPlane = 0.01f;
		this.manualFarClipPlane = 1000;
	}

	void Update() {
        // This is reapplied each Update, so any other projection set on this camera lasts at most
        // one frame.
        this.camera.projectionMatrix =
				Matrix4x4.Ortho( -6.2f, 6.2f, -10f, 10f, 1, 1000 );
	}
}
