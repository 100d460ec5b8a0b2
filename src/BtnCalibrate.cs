/*
 * Pause-menu button that opens the calibration screen, deactivates everything under its parent,
 * and logs the toggle.
 */
using UnityEngine;

public class BtnCalibrate : MonoBehaviour {

	public GameObject calibrateScreen;
	public GameObject backgroundImage;
	
	private FlurryController flurryController;
	
	void Start (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnEnable (){
		backgroundImage.active = true;
	}
	
	void OnClick (){
		calibrateScreen.active = true;
		// GetComponentsInChildren includes the parent itself, so the whole menu group goes
		// inactive, this button included.
		foreach (Transform t in transform.parent.GetComponentsInChildren<Transform>()){
			t.gameObject.active = false;
		}
		
		flurryController.EventPauseOptionsToggle("Calibrate", "On");
	}
	
	void OnPress (bool isDown){
		if (isDown){
			backgroundImage.GetComponent<UISprite>().spriteName = "press_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName = "press_up";
		}
		// Scale is rewritten after each sprite swap, fixing the background at 68.5 by 27.5
		// whichever sprite is shown.
		backgroundImage.transform.localScale = new Vector3(68.5f, 27.5f, 1f);
	}
	
}
