using UnityEngine;

/// <summary>
/// Sound-effects switch in the options menu. Update mirrors the saved sound flag onto the on and
/// off visuals every frame. A click flips the flag, sets the SoundFX audio category volume to 0 or
/// 1, and logs the change.
/// </summary>
public class ToggleSE : MonoBehaviour {
	public GameObject savedGame;
	public GameObject switchOn;
	public GameObject switchOff;
	private FlurryController flurryController;
	
	void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }
	
	/// <summary>
	/// The lookup happens in Awake, overriding any inspector value, so the object is present before
	/// the first Update or click.
	/// </summary>
	void Awake () {
	   	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	/// <summary>
	/// Polling each frame keeps the visuals in step with the flag, whoever changes it.
	/// </summary>
	void Update () {
    	if (savedGame.GetComponent<SavedOptions>().optionSound) {
    		switchOn.active = true;
    		switchOff.active = false;
    	}
    	if (!savedGame.GetComponent<SavedOptions>().optionSound) {
    		switchOn.active = false;
    		switchOff.active = true;
    	}
	}
    
    /// <summary>
    /// Muting goes through the audio category, not individual sources. The flag reaches the save
    /// only when ClickOptionBack runs.
    /// </summary>
    void OnClick () {
        if (savedGame.GetComponent<SavedOptions>().optionSound)
        {
            savedGame.GetComponent<SavedOptions>().optionSound = false;
            AudioController.SetCategoryVolume("SoundFX",0);
            flurryController.EventOptionsToggle("SoundFX","Off");
        }
        else if (!savedGame.GetComponent<SavedOptions>().optionSound)
        {
            savedGame.GetComponent<SavedOptions>().optionSound = true;
            AudioController.SetCategoryVolume("SoundFX",1);
            flurryController.EventOptionsToggle("SoundFX","On");
        }
    }
}
