/*
 * On a click, equips the selected armory entry. Items 1 to 6 set their itemEquipped flag at index
 * selectedItem - 1, and any higher entry becomes the equipped consumable as selectedItem - 6. An
 * analytics event records the change and the armory view is refreshed. Nothing is saved here.
 */
using UnityEngine;

public class ClickArmoryEquip : MonoBehaviour {
	
	public GameObject root;	
	public GameObject savedGame;
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	void Awake () {
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}

	void OnClick () {
		var location = string.Empty;
		if(Application.loadedLevelName == "infiniteSkyLoadout") {
			location = "loadout";
		}
		else{
			location = "armory";
		}
		
		int playerGold = savedGame.GetComponent<ArmoryStatus>().playerGold;
		int itemPrice = savedGame.GetComponent<ArmoryStatus>().itemPrice[root.GetComponent<ArmoryController>().selectedItem - 1];
		string itemName = root.GetComponent<ArmoryController>().armoryPaper.GetComponent<DataArmory>().names[root.GetComponent<ArmoryController>().selectedItem];
		int itemsLeft = 0;
		
		if(root.GetComponent<ArmoryController>().selectedItem < 7){
			savedGame.GetComponent<ArmoryStatus>().itemEquipped[root.GetComponent<ArmoryController>().selectedItem - 1] = true;
		}
		else{
			// itemsLeft is the consumable count at index selectedItem - 7, so entry 8 reads index
			// 1 and then equips consumable 2.
			itemsLeft =savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7];
			savedGame.GetComponent<ArmoryStatus>().consumablesEquipped = root.GetComponent<ArmoryController>().selectedItem - 6;
		}

		flurryController.EventArmoryItemEquip(
			location,
			itemName,
			itemsLeft,
			itemPrice,
			playerGold);
		root.GetComponent<ArmoryController>().UpdateArmory();
	}	
}
