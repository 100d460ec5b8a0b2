using UnityEngine;

/// <summary>
/// Steps its material's texture offset through the frames of a sprite sheet.
/// </summary>
public class AnimatedTexture : MonoBehaviour {
}
