/*
 * Switch in the options menu for inverted controls. Update mirrors the saved flag onto the on and
 * off visuals every frame, and a click flips the flag and logs the new state with analytics.
 */
using UnityEngine;

public class ToggleInvertControl : MonoBehaviour {
	public GameObject savedGame;
	public GameObject switchOn;
	public GameObject switchOff;
	private FlurryController flurryController;
	
	void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }
	
	/// <summary>
	/// The saved-game object is found in Awake, which replaces any inspector value, so it is ready
	/// before the first Update.
	/// </summary>
	void Awake () {
	   	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void Update () {
    	// Polling every frame keeps the visuals correct even if the flag changes somewhere else.
    	if (savedGame.GetComponent<SavedOptions>().invertControl) {
    		switchOn.active = true;
    		switchOff.active = false;
    	}
    	if (!savedGame.GetComponent<SavedOptions>().invertControl) {
    		switchOn.active = false;
    		switchOff.active = true;
    	}
	}

	void OnClick () {
	    // The flip only changes the flag in memory. ClickOptionBack writes the options to the save
	    // when leaving the menu.
	    if(savedGame.GetComponent<SavedOptions>().invertControl)
	    {
	        savedGame.GetComponent<SavedOptions>().invertControl = false;
	        flurryController.EventOptionsToggle("Invert Control","Off");
	    }
	    else if(!savedGame.GetComponent<SavedOptions>().invertControl)
	    {
	    	savedGame.GetComponent<SavedOptions>().invertControl = true;
	    	flurryController.EventOptionsToggle("Invert Control","On");
	    }
	}
}
