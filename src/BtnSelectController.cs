/*
 * Records the chosen control scheme in the shared score object: 0 joypad, 1 basic, 2 advanced.
 * Deselection events are ignored.
 */
using UnityEngine;

public class BtnSelectController : MonoBehaviour {
	
	public GameObject relateToControlButton;
	
	CurrentScore scoreData;
	
	void Awake (){
		scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
	}
	
	void OnJoypadSelected (bool selected){
		if (selected){
			scoreData.selectedControl = 0;
		}
	}
	
	void OnBasicSelected (bool selected){
		if (selected){
			scoreData.selectedControl = 1;
		}
	}
	
	void OnAdvancedSelected (bool selected){
		if (selected){
			scoreData.selectedControl = 2;
		}
	}
	
	void OnClick (){
		// A click here is passed on as OnClick to the linked control button.
		relateToControlButton.SendMessage("OnClick");
	}
	
}
