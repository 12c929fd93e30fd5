/*
 * Every frame overwrites the attached camera's projection with a fixed orthographic box, so
 * perspective settings don't apply.
 */
using UnityEngine;

[System.Serializable]
public class camera : MonoBehaviour{
    public float verticalFOV;
    public float forcedAspectRatio;
    public float manualNearClipPlane;
    public float manualFarClipPlane;

    public camera(){
        this.verticalFOV = 60;
        this.forcedAspectRatio = 0.75f;
        this.manualNearClipPlane = 0.01f;
        this.manualFarClipPlane = 1000;
    }

    void Update() {
        // The view is 6.2 units wide by 10 tall, a 0.62 width-to-height ratio whatever the screen
        // shape.
        this.camera.projectionMatrix =
        Matrix4x4.Ortho( -3.1f, 3.1f, -5f, 5f, 1, 1000 );
    }
}
