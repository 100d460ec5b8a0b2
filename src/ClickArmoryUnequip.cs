/*
 * On a click, unequips the selected armory entry. Items 1 to 6 clear itemEquipped at index
 * selectedItem - 1, and any higher entry resets consumablesEquipped to 0. It then sends an
 * analytics event with the current gold, price and remaining count and refreshes the armory view,
 * without saving.
 */
using UnityEngine;

public class ClickArmoryUnequip : MonoBehaviour {
	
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
			savedGame.GetComponent<ArmoryStatus>().itemEquipped[root.GetComponent<ArmoryController>().selectedItem - 1] = false;
		}
		else{
			itemsLeft =savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7];
			// Zero marks no consumable, since equipping stores selectedItem - 6, which is at least
			// 1 for entries from 7 up.
			savedGame.GetComponent<ArmoryStatus>().consumablesEquipped = 0;
		}
		
		flurryController.EventArmoryItemUnequip(
			location,
			itemName,
			itemsLeft,
			itemPrice,
			playerGold);
		root.GetComponent<ArmoryController>().UpdateArmory();
	}	
}
