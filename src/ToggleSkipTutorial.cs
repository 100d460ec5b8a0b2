using UnityEngine;

/// <summary>
/// Switch in the options menu that controls skipping the tutorial. Update shows the on or off
/// visual to match the saved flag every frame, and a click flips the flag and sends an analytics
/// event with its new state.
/// </summary>
public class ToggleSkipTutorial : MonoBehaviour {
	public GameObject savedGame;
	public GameObject switchOn;
	public GameObject switchOff;
	private FlurryController flurryController;
	
	void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }
	
	/// <summary>
	/// Assigned in Awake, replacing the inspector value, so Update and OnClick always read the live
	/// saved-game object.
	/// </summary>
	void Awake () {
	   	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	/// <summary>
	/// Driven by the flag each frame, so the visuals follow changes from anywhere.
	/// </summary>
	void Update () {
    	if (savedGame.GetComponent<SavedOptions>().skipTutorial) {
    		switchOn.active = true;
    		switchOff.active = false;
    	}
    	if (!savedGame.GetComponent<SavedOptions>().skipTutorial) {
    		switchOn.active = false;
    		switchOff.active = true;
    	}
	}

	/// <summary>
	/// Only the in-memory flag changes here. It is saved when ClickOptionBack leaves the options
	/// menu.
	/// </summary>
	void OnClick () {
	    if(savedGame.GetComponent<SavedOptions>().skipTutorial)
	    {
	        savedGame.GetComponent<SavedOptions>().skipTutorial = false;
	        flurryController.EventOptionsToggle("Skip Tutorial","Off");
	    }
	    else if(!savedGame.GetComponent<SavedOptions>().skipTutorial)
	    {
	    	savedGame.GetComponent<SavedOptions>().skipTutorial = true;
	    	flurryController.EventOptionsToggle("Skip Tutorial","On");
	    }
	}
}
