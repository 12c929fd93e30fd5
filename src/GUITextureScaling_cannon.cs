using UnityEngine;

public class GUITextureScaling_cannon : MonoBehaviour {
	
	public GUITexture t;
	
	
	// Use this for initialization
	void Start () {
		// Covers the whole screen, sized once at start.
		t.guiTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	
		
	
		}
	
	
		
		

	
	// Update is called once per frame
	void Update () {
				
			
		
		
	}
}
