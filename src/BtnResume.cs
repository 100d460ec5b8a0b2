/*
 * Pause-menu resume button that broadcasts PauseButtonPress with false, the counterpart of the
 * pause button's true. It then closes the pause-menu event and logs the resume.
 */
using UnityEngine;

public class BtnResume : MonoBehaviour {
	
	public GameObject backgroundImage;
	
	private FlurryController flurryController;
	
	void Start (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnEnable (){
		backgroundImage.active = true;
	}
	
	void OnClick (){
		Messenger.Broadcast<bool>("PauseButtonPress", false);
		
		//Event to Send
		flurryController.EventPauseMenuOpenEnd();
		flurryController.EventPauseResume();
	}
	
	void OnPress (bool isDown){
		if (isDown){
			backgroundImage.GetComponent<UISprite>().spriteName = "button_resume_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName = "button_resume_up";
		}
		// The background scale is pinned at 48 whichever sprite is shown.
		backgroundImage.transform.localScale = new Vector3(48f, 48f, 1f);
	}
	
}
