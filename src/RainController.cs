/*
 * Turns rain on or off at each wave change from wave 2 onward, with a 35% chance per wave. Rain
 * enables the animated texture and renderer, plays the Rain sound, picks one of two tilts, darkens
 * five cloud materials, and broadcasts the direction. Otherwise it hides the rain, stops the
 * sound, restores the cloud colours captured in Start, and broadcasts RainingStop.
 */
using UnityEngine;

public class RainController : MonoBehaviour {
	
	public GameObject cloudBack;
	public GameObject cloudFront;
	public GameObject cloud1;
	public GameObject cloud2;
	public GameObject cloud3;
	
	private AnimatedTexture animationController;
	
	private Color cloudBackColor;
	private Color cloudFrontColor;
	private Color cloud1Color;
	private Color cloud2Color;
	private Color cloud3Color;
	
	/// <summary>
	/// 0 for the tilt facing 180 degrees, 1 for the other, sent with the Raining broadcast.
	/// </summary>
	private int direction;
	
	void Start (){
		animationController = GetComponent<AnimatedTexture>();
		animationController.enabled = false;
		renderer.enabled = false;
		
		Messenger.AddListener<int>("WaveChange", OnWaveChange);
		
		// Original emission colours are saved once so a dry wave can restore them; new
		// Color(r,g,b) gives alpha 1.
		Color c;
		c = cloudBack.renderer.material.GetColor("_EmisColor");
		cloudBackColor = new Color(c.r, c.g, c.b);
		
		c = cloudFront.renderer.material.GetColor("_EmisColor");
		cloudFrontColor = new Color(c.r, c.g, c.b);
		
		c = cloud1.renderer.material.GetColor("_EmisColor");
		cloud1Color = new Color(c.r, c.g, c.b);
		
		c = cloud2.renderer.material.GetColor("_EmisColor");
		cloud2Color = new Color(c.r, c.g, c.b);
		
		c = cloud3.renderer.material.GetColor("_EmisColor");
		cloud3Color = new Color(c.r, c.g, c.b);
	}
	
	void OnWaveChange (int waveNumber){
		// Wave 1 never changes anything, and the state chosen at one wave lasts until the next
		// WaveChange.
		if (waveNumber > 1){
			// Each wave rolls on its own, so rain can continue or stop between consecutive waves.
			if (Random.value < 0.35f){
				animationController.enabled = true;
				renderer.enabled = true;
				AudioController.Play("Rain");
				
				// An even split between direction 0 (x -7.5, y 180) and direction 1 (x 7.5, y 0).
				if (Random.value < 0.5f){
					direction = 0;
					transform.eulerAngles = new Vector3(-7.5f, 180f, 0f);
				}
				else{
					direction = 1;
					transform.eulerAngles = new Vector3(7.5f, 0f, 0f);
				}
				
				cloudBack.renderer.material.SetColor("_EmisColor", new Color(0.125f, 0.125f, 0.125f));
				cloudFront.renderer.material.SetColor("_EmisColor", new Color(0.375f, 0.375f, 0.375f));
				cloud1.renderer.material.SetColor("_EmisColor", new Color(0.25f, 0.25f, 0.25f));
				cloud2.renderer.material.SetColor("_EmisColor", new Color(0.25f, 0.25f, 0.25f));
				cloud3.renderer.material.SetColor("_EmisColor", new Color(0.25f, 0.25f, 0.25f));
				
				Messenger.Broadcast<int>("Raining", direction);
			}
			else{
				animationController.enabled = false;
				renderer.enabled = false;
				AudioController.Stop("Rain", 1f);
				
				// Restoring runs on every dry wave, even if it was already dry, which leaves the
				// colours unchanged.
				cloudBack.renderer.material.SetColor("_EmisColor", cloudBackColor);
				cloudFront.renderer.material.SetColor("_EmisColor", cloudFrontColor);
				cloud1.renderer.material.SetColor("_EmisColor", cloud1Color);
				cloud2.renderer.material.SetColor("_EmisColor", cloud2Color);
				cloud3.renderer.material.SetColor("_EmisColor", cloud3Color);
				
				Messenger.Broadcast("RainingStop");
			}
		}
	}
	
}
