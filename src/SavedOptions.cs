using UnityEngine;

/// <summary>
/// The options of the saved game.
/// </summary>
public class SavedOptions : MonoBehaviour {
	
	public bool optionMusic;
	public bool optionSound;
	public bool optionVibrate;
	public bool invertControl;
	public bool skipTutorial;
	public bool firstTimer;
	public float calibration;
}
