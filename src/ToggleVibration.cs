using UnityEngine;

/// <summary>
/// Vibration switch in the options menu. Update mirrors the saved vibrate flag onto the on and off
/// visuals every frame, and a click flips the flag and logs the new state with analytics.
/// </summary>
public class ToggleVibration : MonoBehaviour {
	public GameObject savedGame;
	public GameObject switchOn;
	public GameObject switchOff;
	private FlurryController flurryController;
	
	void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }
	
	/// <summary>
	/// Looked up in Awake, replacing any inspector assignment, so it is set before Update runs.
	/// </summary>
	void Awake () {
	   	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	/// <summary>
	/// Polled every frame, so the visuals also follow changes made outside this switch.
	/// </summary>
	void Update () {
    	if (savedGame.GetComponent<SavedOptions>().optionVibrate) {
    		switchOn.active = true;
    		switchOff.active = false;
    	}
    	if (!savedGame.GetComponent<SavedOptions>().optionVibrate) {
    		switchOn.active = false;
    		switchOff.active = true;
    	}
	}

    /// <summary>
    /// Only the flag changes here, with no immediate effect. It is saved when ClickOptionBack
    /// writes the options on leaving the menu.
    /// </summary>
    void OnClick () {
        if (savedGame.GetComponent<SavedOptions>().optionVibrate)
        {
            savedGame.GetComponent<SavedOptions>().optionVibrate = false;
            flurryController.EventOptionsToggle("Vibrate","Off");
        }
        else if (!savedGame.GetComponent<SavedOptions>().optionVibrate)
        {
            savedGame.GetComponent<SavedOptions>().optionVibrate = true;
            flurryController.EventOptionsToggle("Vibrate","On");
        }

    }
}
