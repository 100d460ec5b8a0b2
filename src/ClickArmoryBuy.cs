/*
 * Handles the armory buy button. A negative selectedItem counts as an in-app product and goes to
 * the InAppManager purchase. Otherwise the entry is granted in ArmoryStatus and its price is taken
 * from playerGold. Analytics events are then sent, the armory view is refreshed, and the armory
 * status and player records are saved.
 */
using UnityEngine;

public class ClickArmoryBuy : MonoBehaviour {
	
	public GameObject root;	
	public GameObject savedGame;
	public SaveGameController saveGameData;
	FlurryController flurryController;
	EtceteraController etceteraController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		etceteraController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<EtceteraController>();
		
	}
	/// <summary>
	/// Finds the saved game object by its tag and caches its SaveGameController for the save calls
	/// after a purchase.
	/// </summary>
	void Awake () {
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
		saveGameData = savedGame.GetComponent<SaveGameController>();
	}

	void OnClick () {
		var location = string.Empty;
		if(Application.loadedLevelName == "infiniteSkyLoadout") {
			location = "loadout";
		}
		else{
			location = "armory";
		}
		if (root.GetComponent<ArmoryController>().selectedItem < 0) {
			// The sign is flipped to get the product id, so a selectedItem of -3 buys product 3.
			int productId = root.GetComponent<ArmoryController>().selectedItem*-1;
			SingletonMonoBehaviour<InAppManager>.Instance.TryPurchase( productId );
		}
		else{
			bool isConsumable = false;
			bool isItem = false;
			bool isPilot = false;

			// Entries 1 to 6 are items stored at index selectedItem - 1 and are marked both bought
			// and equipped, so item 1 uses slot 0.
			if (root.GetComponent<ArmoryController>().selectedItem < 7) {
				isItem = true;
				savedGame.GetComponent<ArmoryStatus>().itemBought[root.GetComponent<ArmoryController>().selectedItem - 1] = true;
				savedGame.GetComponent<ArmoryStatus>().itemEquipped[root.GetComponent<ArmoryController>().selectedItem - 1] = true;
			}
			else if(root.GetComponent<ArmoryController>().selectedItem < 10) {
				isConsumable = true;
				if(root.GetComponent<ArmoryController>().selectedItem == 9) {
					savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7] +=5;
				}
				else {
					savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7]+=2;
				}
				savedGame.GetComponent<ArmoryStatus>().consumablesEquipped = root.GetComponent<ArmoryController>().selectedItem - 6;
			}
			else if(root.GetComponent<ArmoryController>().selectedItem < 13) {
				isPilot = true;
				savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[root.GetComponent<ArmoryController>().selectedItem - 9] = true;
			}
			else if(root.GetComponent<ArmoryController>().selectedItem == 13) {
				isPilot = true;
				savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4] = true;
			}

			// playerGold is read before the price is subtracted, so the analytics events report
			// the gold held before the purchase.
			int playerGold = savedGame.GetComponent<ArmoryStatus>().playerGold;
			int itemPrice = savedGame.GetComponent<ArmoryStatus>().itemPrice[root.GetComponent<ArmoryController>().selectedItem - 1];
			string itemName = root.GetComponent<ArmoryController>().armoryPaper.GetComponent<DataArmory>().names[root.GetComponent<ArmoryController>().selectedItem];
			int itemsLeft = 0;
			savedGame.GetComponent<ArmoryStatus>().playerGold -= savedGame.GetComponent<ArmoryStatus>().itemPrice[root.GetComponent<ArmoryController>().selectedItem - 1];

			if(isConsumable){
				// For consumables, itemsLeft is the amount after the increase. Items and pilots
				// report 0.
				itemsLeft =savedGame.GetComponent<ArmoryStatus>().consumablesAmount[root.GetComponent<ArmoryController>().selectedItem - 7];
				flurryController.EventArmoryItemBought(
					location,
					itemName,
					itemsLeft,
					itemPrice,
					playerGold);
			}
			else if(isPilot){
				flurryController.EventArmoryPilotUnlocked(
					location,
					itemName,
					itemPrice,
					playerGold);
			}
			else if(isItem){
				flurryController.EventArmoryItemBought(
					location,
					itemName,
					itemsLeft,
					itemPrice,
					playerGold);
			}

			// The equip event is sent for every non-negative purchase, pilots included, after the
			// bought or unlocked event.
			flurryController.EventArmoryItemEquip(
				location,
				itemName,
				itemsLeft,
				itemPrice,
				playerGold);

			isPilot = false;
			isConsumable = false;
			isItem = false;
			// The view is refreshed first, then the status and records are saved so the purchase
			// outlasts the scene.
			root.GetComponent<ArmoryController>().UpdateArmory();
			saveGameData.SaveArmoryStatus();
			saveGameData.SavePlayerRecords();
		}
	}	
}
