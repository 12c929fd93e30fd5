/*
 * Plays a sprite sheet by sliding the material's main texture window over a grid of tiles, chosen
 * from elapsed time.
 */
using UnityEngine;

[System.Serializable]
public class sprite_sheet : MonoBehaviour{
    public float framesPerSecond;
    public int uvAnimationTileX;
    public int uvAnimationTileY;

    public sprite_sheet(){
		this.uvAnimationTileX = 24;
		this.uvAnimationTileY = 1;
		this.framesPerSecond = 10f;
    }

	void Update () {
		int index = (int)(Time.time * this.framesPerSecond);
		// The modulo loops the animation: at 10 fps with 24 tiles, 3.0 s gives 30, which wraps to
		// tile 6.
		index = index % (this.uvAnimationTileX * this.uvAnimationTileY);
		
		Vector2 size = new Vector2(1.0f / this.uvAnimationTileX, 1.0f / this.uvAnimationTileY);
		
		var uIndex = index % this.uvAnimationTileX;
		var vIndex = index / this.uvAnimationTileX;
		
		// Rows count down from the top, because texture V starts at the bottom edge.
		Vector2 offset = new Vector2(uIndex * size.x, (1.0f - size.y) - vIndex * size.y);
		
		renderer.material.SetTextureOffset ("_MainTex", offset);
		renderer.material.SetTextureScale  ("_MainTex", size);
	}
}
