using UnityEngine;

/// <summary>
/// While enabled, steps its material's texture offset through the frames of a sprite sheet.
/// </summary>
public class AnimatedTexture : MonoBehaviour {
	
	public int columns = 4;
	public int rows = 4;
	public float framesPerSecond = 15;
	
	void Update() {
		int frame = (int)(Time.time * framesPerSecond) % (columns * rows);
		renderer.material.mainTextureOffset = new Vector2((frame % columns) / (float)columns, 1 - (frame / columns + 1) / (float)rows);
	}
}
