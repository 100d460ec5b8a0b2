using UnityEngine;

/// <summary>
/// Pause-menu quit button that broadcasts EndingGame, then closes the pause-menu event and logs the
/// exit. Enabling it reshows its background.
/// </summary>
public class BtnQuit : MonoBehaviour {
	
	public GameObject backgroundImage;
	
	private FlurryController flurryController;
	
	void Start (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	
	void OnEnable (){
		backgroundImage.active = true;
	}
	
	void OnClick (){
		Messenger.Broadcast("EndingGame");
		
		//Event to Send
		flurryController.EventPauseMenuOpenEnd();
		flurryController.EventPauseExit();
	}
	
	void OnPress (bool isDown){
		if (isDown){
			backgroundImage.GetComponent<UISprite>().spriteName = "button_quit_down";
		}
		else{
			backgroundImage.GetComponent<UISprite>().spriteName = "button_quit_up";
		}
		// The background scale is fixed at 48 after each sprite swap.
		backgroundImage.transform.localScale = new Vector3(48f, 48f, 1f);
	}
	
}
