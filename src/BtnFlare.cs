/*
 * Drives the in-game flare button, which uses slot 2 of consumablesAmount for its count. It is
 * blocked until the intro ends and after the player dies. A click fires the player's flare,
 * refreshes the label and hides the button at zero, and it bumps the useFlare score counter.
 */
using UnityEngine;

public class BtnFlare : MonoBehaviour {

	public UILabel ammoText;

	private LevelInfo levelData;
	
	void OnEnable (){
		Messenger.AddListener("GameIntroDone", OnGameIntroDone);
		Messenger.AddListener<GameObject>("PlayerDie", OnPlayerDie);
	}
	
	void Start (){
		
		GUIInterface guiInterface = transform.root.GetComponent<GUIInterface>();
		levelData = guiInterface.levelData;	//directly get LevelInfo for better performance
		
		// Starts unclickable; OnGameIntroDone re-enables the collider when the intro finishes.
		GetComponent<Collider>().enabled = false;
		ammoText.text = "x" + levelData.armoryData.consumablesAmount[2];
	}
	
	void OnGameIntroDone (){
		GetComponent<Collider>().enabled = true;
	}
	
	void OnPlayerDie (GameObject playerObj){
		GetComponent<Collider>().enabled = false;
	}
	
	
	void OnClick(){
		//Really use the Flare
		if (levelData.playerObject){
			levelData.playerData.StartFlare();
		}
		
		//update the ammo text
		ammoText.text = "x" + levelData.armoryData.consumablesAmount[2];
		
		// At zero or below, both label and button go inactive, ending further use this run.
		if (levelData.armoryData.consumablesAmount[2] <= 0){
			ammoText.gameObject.active = false;
			gameObject.active = false;
		}
		levelData.scoreData.useFlare += 1;
		
	}
	
	
	//Called when pressed/released
	void OnPress (bool isDown){
		if (isDown){
			GetComponent<UISprite>().spriteName = "button_flare_down";
		}
		else{
			GetComponent<UISprite>().spriteName = "button_flare_up";
		}
		transform.localScale = new Vector3(60f, 60f, 1f);
		transform.localPosition = new Vector3(40f, -80f, 0f);
	}
	
}
