/*
 * Music switch in the options menu. Update mirrors the saved music flag onto the on and off
 * visuals every frame. A click flips the flag, sets the Music audio category volume to 0 or 1, and
 * logs the change.
 */
using UnityEngine;

public class ToggleMusic : MonoBehaviour {
	public GameObject savedGame;
	public GameObject switchOn;
	public GameObject switchOff;
	private FlurryController flurryController;
	
	void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }
	
	/// <summary>
	/// Found in Awake, replacing any inspector assignment, so Update can read it from the first
	/// frame.
	/// </summary>
	void Awake () {
	   	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	/// <summary>
	/// Checked every frame, so the switch also follows changes made outside this component.
	/// </summary>
	void Update () {
    	if (savedGame.GetComponent<SavedOptions>().optionMusic) {
    		switchOn.active = true;
    		switchOff.active = false;
    	}
    	if (!savedGame.GetComponent<SavedOptions>().optionMusic) {
    		switchOn.active = false;
    		switchOff.active = true;
    	}
	}

    /// <summary>
    /// The volume changes at once, but the flag itself is persisted only when ClickOptionBack saves
    /// the options.
    /// </summary>
    void OnClick () {
        if (savedGame.GetComponent<SavedOptions>().optionMusic)
        {
            savedGame.GetComponent<SavedOptions>().optionMusic = false;
            AudioController.SetCategoryVolume("Music",0);
            flurryController.EventOptionsToggle("Music","Off");
        }
        else if (!savedGame.GetComponent<SavedOptions>().optionMusic)
        {
            savedGame.GetComponent<SavedOptions>().optionMusic = true;
            AudioController.SetCategoryVolume("Music",1);
            flurryController.EventOptionsToggle("Music","On");
        }
    }
}
