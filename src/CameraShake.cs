/*
 * Shakes this object's rotation through iTween when shaking is enabled, vibrates the device if the
 * saved options allow it, and when the tween finishes moves the object back to the position it had
 * at Start.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public bool shakeEnabled;
	
	private LevelInfo levelData;
	private Vector3 originPosition;
	
	void Start()
	{
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		originPosition = transform.position;
	}
	
	public void Shake(float magnitude, float time)
	{
		if(shakeEnabled)
		{
			// The same magnitude goes on all three axes; the three-argument overload differs only
			// by a start delay.
			iTween.ShakeRotation(gameObject, iTween.Hash("x", magnitude, "y", magnitude, "z", magnitude, "time", time, "ignoretimescale", false, "oncomplete", "ResetPosition"));
			
			if(levelData.optionsData.optionVibrate)
			{
				Handheld.Vibrate();
			}
		}
	}
	
	public void Shake(float magnitude, float time, float delay)
	{
		if(shakeEnabled)
		{
			iTween.ShakeRotation(gameObject, iTween.Hash("x", magnitude, "y", magnitude, "z", magnitude, "time", time, "delay", delay, "ignoretimescale", false, "oncomplete", "ResetPosition"));
			
			if(levelData.optionsData.optionVibrate)
			{
				Handheld.Vibrate();
			}
		}
	}
	
	void ResetPosition()
	{
		transform.position = originPosition;
	}
}
