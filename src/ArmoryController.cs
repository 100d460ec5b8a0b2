/*
 * Runs the armory shop panel. Toggle callbacks choose an item number, SelectItem fills the name,
 * description, price, gold and amount labels and decides which of the buy, equip and unequip
 * buttons show, and ShowStamps marks owned and equipped items. Ownership, gold, prices and stock
 * come from the ArmoryStatus component on the object tagged "Saved Game", and DataArmory on the
 * armory paper supplies the texts. Negative item numbers stand for real-money offers and positive
 * ones for gold items. Messenger broadcasts deliver purchase and button notices, and completed
 * real-money purchases are saved through SaveGameController and reported to FlurryController.
 */
using UnityEngine;

public class ArmoryController : MonoBehaviour {
	
	public GameObject savedGame;
	public GameObject root;
	public GameObject armoryPaper;
	public GameObject armoryPaperName;
	public GameObject armoryPaperDesc;
	public GameObject[] boughtStamp;
	public GameObject[] equippedStamp;
	public GameObject buttonBuy;
	public GameObject buttonEquip;
	public GameObject buttonUnequip;
	public GameObject labelPrice;
	public GameObject labelGold;
	public GameObject labelAmount;
	public GameObject descName;
	public GameObject descDesc;
	public GameObject[] armoryIcons;
	/// <summary>
	/// Last number passed to SelectItem; UpdateArmory and OnEnableAllArmoryButton reselect it to
	/// redraw the panel after gold or ownership changes.
	/// </summary>
	public int selectedItem;
	public bool selectItem;
	public GameObject buttonLoadoutGo;
	public GameObject buttonLoadoutBack;
	public GameObject labelEnoughGold;
	FlurryController flurryController;
	public SaveGameController saveGameData;
	
	void Start () {
		// Must be found before ShowStamps, which reads ArmoryStatus from this object.
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
		ShowStamps();
		
		buttonBuy.SetActiveRecursively(false);
		buttonEquip.SetActiveRecursively(false);
		buttonUnequip.SetActiveRecursively(false);
		Messenger.AddListener("OnDisableAllArmoryButton", OnDisableAllArmoryButton);
		Messenger.AddListener("OnEnableAllArmoryButton", OnEnableAllArmoryButton);
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		saveGameData = savedGame.GetComponent<SaveGameController>();
		// The panel opens on the first real-money offer; this call also shows the buy button again
		// after the hiding above.
		SelectItem(-1);
		
	}
	
	
	/// <summary>
	/// Toggle callbacks act only when their toggle turns on, so turning a toggle off does not
	/// reselect. Numbers: 1-6 one-time items, 7-9 consumables, -1 and -2 real-money offers.
	/// </summary>
	void OnCoins(bool selected){
		if(selected){
			SelectItem(-1);
		}
		
	}
	void OnRegen(bool selected){
		if(selected){
			SelectItem(1);
		}
	}
	
	void OnCrosshair(bool selected){
		if(selected){
			SelectItem(2);
		}
		
	}
	void OnMagnet(bool selected){
		if(selected){
			SelectItem(3);
		}
		
	}
	void OnExtraGun(bool selected){
		if(selected){
			SelectItem(4);
		}
		
	}
	void OnRapidFire(bool selected){
		if(selected){
			SelectItem(5);
		}
		
	}
	void OnLaser(bool selected){
		if(selected){
			SelectItem(6);
		}
		
	}
	void OnBomb(bool selected){
		if(selected){
			SelectItem(7);
		}
		
	}
	void OnRepair(bool selected){
		if(selected){
			SelectItem(8);
		}
		
	}
	void OnFlare(bool selected){
		if(selected){
			SelectItem(9);
		}
		
	}
	void OnRussia(bool selected){
		if(selected){
			SelectItem(10);
		}
		
	}
	void OnUK(bool selected){
		if(selected){
			SelectItem(11);
		}
		
	}
	void OnFrance(bool selected){
		if(selected){
			SelectItem(12);
		}
		
	}
	/// <summary>
	/// Selects the second real-money offer, which SelectItem ties to pilotUnlocked[4].
	/// </summary>
	void OnEndonesa(bool selected){
		if(selected){
			SelectItem(-2);
		}
		
	}
	/// <summary>
	/// Redraws the stamps, then reselects the current item so buttons and labels match the new gold
	/// or ownership.
	/// </summary>
	public void UpdateArmory(){
		ShowStamps();
		SelectItem(selectedItem);
	}
	/// <summary>
	/// Clears every stamp, then maps stamp i to saved state. For 0-5, equipped items light only the
	/// equipped stamp and bought ones the bought stamp. For 6-8, the equipped stamp lights when
	/// consumablesEquipped equals i-5, e.g. stamp 7 for value 2. For 9-12, the bought stamp follows
	/// pilotUnlocked[i-8], and stamp 13 follows itemBought[6]. equippedStamp needs at least nine
	/// entries.
	/// </summary>
	void ShowStamps(){
		for(int i = 0; i < boughtStamp.Length; i ++){
			boughtStamp[i].active = false;
			if(i < equippedStamp.Length)
				equippedStamp[i].active = false;
			
			if(i < 6){
				if(savedGame.GetComponent<ArmoryStatus>().itemBought[i]){
					if(savedGame.GetComponent<ArmoryStatus>().itemEquipped[i]){
						equippedStamp[i].active = true;
					}
					else{
						boughtStamp[i].active = true;
						
					}
				}
			}
			else{
				if(i < 9){
					if(savedGame.GetComponent<ArmoryStatus>().consumablesEquipped == i-5){
						equippedStamp[i].active = true;
					}
				}
				else{
					if(i < 13){
						if(savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[i - 8]){
						boughtStamp[i].active = true;
					}
					}
					else{
						if(i == 13){
							if(savedGame.GetComponent<ArmoryStatus>().itemBought[6]){
								boughtStamp[i].active = true;
							}
						}
					}
				}
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Records num and fills the texts, then sets each of buy, equip and unequip explicitly, so a
	/// repeat call fully recomputes the panel.
	/// </summary>
	void SelectItem(int num){
		Debug.Log("Select Item" + num);
		// Negative numbers show real-money offer -num, e.g. -2 reads inAppNames[2]. Buy shows
		// unless -2's pilot is already unlocked, and the gold warning is hidden because gold does
		// not apply.
		if(num < 0){
			selectedItem = num;
			ShowInAppPurchaseDesc(num*-1);
			ShowInAppPurchaseStats(num*-1);
			buttonBuy.SetActiveRecursively(true);
			buttonEquip.SetActiveRecursively(false);
			buttonUnequip.SetActiveRecursively(false);
			labelEnoughGold.SetActiveRecursively(false);
			if(num == -2 && savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4]){
				buttonBuy.SetActiveRecursively(false);
			}
		}
		else{
		
		selectedItem = num;
		ShowArmoryDesc(num);
		ShowStats(num);
		// All three buttons start hidden so each branch below only turns on what applies.
		buttonBuy.SetActiveRecursively(false);
		buttonEquip.SetActiveRecursively(false);
		buttonUnequip.SetActiveRecursively(false);
		// For items 1-6 at index num-1, an unbought item shows buy or the not-enough-gold label by
		// comparing playerGold with itemPrice; gold equal to the price counts as enough. A bought
		// item shows equip or unequip instead.
		if(num <7){
			if(!savedGame.GetComponent<ArmoryStatus>().itemBought[num -1 ]){
				if(savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[num -1]){
					buttonBuy.SetActiveRecursively(true);
					labelEnoughGold.SetActiveRecursively(false);
				}
				else{
					labelEnoughGold.SetActiveRecursively(true);
				}
				
			}
			else{
				labelEnoughGold.SetActiveRecursively(false);
				if(!savedGame.GetComponent<ArmoryStatus>().itemEquipped[num -1 ]){
					buttonEquip.SetActiveRecursively(true);
				}
				else{
					buttonUnequip.SetActiveRecursively(true);
				}
			}
		}
		else{
			// For consumables 7-9, buy depends only on gold, since they can be bought again. Equip
			// or unequip appear only with stock in consumablesAmount[num-7], and
			// consumablesEquipped stores num-6, so item 8 uses amount index 1 and equipped value
			// 2.
			if(num <10){
				if(savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[num -1]){
					buttonBuy.SetActiveRecursively(true);
					labelEnoughGold.SetActiveRecursively(false);
				}
				else{
					labelEnoughGold.SetActiveRecursively(true);
				}
				if(savedGame.GetComponent<ArmoryStatus>().consumablesAmount[num - 7] > 0){
					if(savedGame.GetComponent<ArmoryStatus>().consumablesEquipped != num - 6){
						buttonEquip.SetActiveRecursively(true);
					}
					else{
						buttonUnequip.SetActiveRecursively(true);
					}
				}
			}
			else{
				if(num < 13){
					// Items 10-12 are pilots 1-3, as their stamps 9-11 in ShowStamps.
					if(!savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[num -9 ]){
					if(savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[num -1]){
						buttonBuy.SetActiveRecursively(true);
						labelEnoughGold.SetActiveRecursively(false);
					}
					else{
						labelEnoughGold.SetActiveRecursively(true);
					}
				}
				else{
						// An already unlocked pilot gets no buy button, and the gold warning is
						// cleared.
						labelEnoughGold.SetActiveRecursively(false);
				}
				}
				else{
					// Item 13 shares pilotUnlocked[4] with the -2 offer; its price index 12 equals
					// num-1.
					if(num == 13){
						if(!savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4]){
							if(savedGame.GetComponent<ArmoryStatus>().playerGold >= savedGame.GetComponent<ArmoryStatus>().itemPrice[12]){
						buttonBuy.SetActiveRecursively(true);
						labelEnoughGold.SetActiveRecursively(false);
					}
					else{
						labelEnoughGold.SetActiveRecursively(true);
					}
				}
						else{
							buttonBuy.SetActiveRecursively(false);
						}
					}
				}
			}
		}
		
		}
	}
	/// <summary>
	/// Indexes names and desc by num itself, unlike the num-1 used for itemPrice; the hangar click
	/// handlers pass 0 when leaving the armory.
	/// </summary>
	public void ShowArmoryDesc(int num){
		armoryPaperName.GetComponent<UILabel>().text = armoryPaper.GetComponent<DataArmory>().names[num];
		armoryPaperDesc.GetComponent<UILabel>().text = armoryPaper.GetComponent<DataArmory>().desc[num];
	}
	public void ShowStats(int num){
		labelPrice.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().itemPrice[num-1].ToString();
		labelGold.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().playerGold.ToString();
		// Only consumables 7-9 have a stock count; other items show a dash.
		if(num > 6 && num < 10){
			labelAmount.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().consumablesAmount[num - 7].ToString();
			
		}
		else{
			labelAmount.GetComponent<UILabel>().text = "-";
		}
}

/// <summary>
/// Purchase listeners exist only while the component is enabled; OnDisable removes them.
/// </summary>
void OnEnable(){
	Messenger.AddListener("OnInAppPurchaseCoins1000", OnInAppPurchaseCoins1000);
	Messenger.AddListener("OnInAppPurchaseIndonesianPilot", OnInAppPurchaseIndonesianPilot);
	
}

void OnDisable(){
	// If removal throws Messenger.ListenerException, the message is logged and Messenger.Cleanup
	// runs instead of the exception leaving OnDisable.
	try{
	Messenger.RemoveListener("OnInAppPurchaseCoins1000", OnInAppPurchaseCoins1000);
	Messenger.RemoveListener("OnInAppPurchaseIndonesianPilot", OnInAppPurchaseIndonesianPilot);
	}
	catch(Messenger.ListenerException e){
	Debug.Log("Cannot remove some listeners.\n" + e.Message);
	Messenger.Cleanup();
	}
}
	 void OnInAppPurchaseCoins1000() {
        // Adds 10000 to the saved gold, e.g. 2500 becomes 12500, which is also the value reported.
        int newGold = savedGame.GetComponent<ArmoryStatus>().playerGold + 10000;
		savedGame.GetComponent<ArmoryStatus>().playerGold = newGold;
		// Refreshes through root's ArmoryController so its stamps and buttons reflect the new
		// gold.
		root.GetComponent<ArmoryController>().UpdateArmory();
		// An assigned buttonLoadoutGo tags the event as loadout, otherwise as armory.
		if(buttonLoadoutGo != null){
			flurryController.EventArmoryIAPBought("loadout", "Coins10000", "$0.99", newGold.ToString());
		}
		else{
			flurryController.EventArmoryIAPBought("armory", "Coins10000", "$0.99", newGold.ToString());
	    }
        // Persists the changed ArmoryStatus and the player records after the event is logged.
        saveGameData.SaveArmoryStatus();
		saveGameData.SavePlayerRecords();
    }
	 void OnInAppPurchaseIndonesianPilot() {
        // Gold is unchanged and only reported; setting pilotUnlocked[4] makes the refreshed
        // SelectItem(-2) hide the buy button.
        int newGold = savedGame.GetComponent<ArmoryStatus>().playerGold;
		savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4] = true;
		root.GetComponent<ArmoryController>().UpdateArmory();
		if(buttonLoadoutGo != null){
			flurryController.EventArmoryIAPBought("loadout", "Unlock Indonesian Pilot", "$0.99", newGold.ToString());
		}
		else{
			flurryController.EventArmoryIAPBought("armory", "Unlock Indonesian Pilot", "$0.99", newGold.ToString());
	    }
        saveGameData.SaveArmoryStatus();
		saveGameData.SavePlayerRecords();
    }
	
	/// <summary>
	/// Hides buy, equip and unequip plus scene-specific navigation: the loadout scene's go and back
	/// buttons, or the hangar menu's ButtonController buttons. Any other scene is left unchanged.
	/// </summary>
	void OnDisableAllArmoryButton(){
		if(Application.loadedLevelName == "infiniteSkyLoadout"){
			buttonLoadoutBack.SetActiveRecursively(false);
			buttonLoadoutGo.SetActiveRecursively(false);
			buttonBuy.SetActiveRecursively(false);
		buttonEquip.SetActiveRecursively(false);
		buttonUnequip.SetActiveRecursively(false);
		}
		
		else if(Application.loadedLevelName == "InfiniteSkyHangarMenu"){
			
			buttonBuy.SetActiveRecursively(false);
			buttonEquip.SetActiveRecursively(false);
			buttonUnequip.SetActiveRecursively(false);
			root.GetComponent<ButtonController>().buttonArchives.SetActiveRecursively(false);
			root.GetComponent<ButtonController>().buttonArmory.SetActiveRecursively(false);
			root.GetComponent<ButtonController>().buttonRecords.SetActiveRecursively(false);
			root.GetComponent<ButtonController>().buttonMainMenu.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Turns everything back on, then SelectItem(selectedItem) hides whichever of buy, equip and
	/// unequip do not apply; without it all three would show at once.
	/// </summary>
	void OnEnableAllArmoryButton(){
		if(Application.loadedLevelName == "infiniteSkyLoadout"){
			buttonLoadoutBack.SetActiveRecursively(true);
			buttonLoadoutGo.SetActiveRecursively(true);
			buttonBuy.SetActiveRecursively(true);
			buttonEquip.SetActiveRecursively(true);
			buttonUnequip.SetActiveRecursively(true);
		}
		
		else if(Application.loadedLevelName == "InfiniteSkyHangarMenu"){
			buttonBuy.SetActiveRecursively(true);
			buttonEquip.SetActiveRecursively(true);
			buttonUnequip.SetActiveRecursively(true);
			root.GetComponent<ButtonController>().buttonArchives.SetActiveRecursively(true);
			root.GetComponent<ButtonController>().buttonArmory.SetActiveRecursively(true);
			root.GetComponent<ButtonController>().buttonRecords.SetActiveRecursively(true);
			root.GetComponent<ButtonController>().buttonMainMenu.SetActiveRecursively(true);
		}
		SelectItem(selectedItem);
	
		
	}
	/// <summary>
	/// Same effect as OnCoins: selects the first real-money offer.
	/// </summary>
	void OnCoins1000(bool selected){
		if(selected){
			SelectItem(-1);
		}
		
	}
	
	/// <summary>
	/// The price is a ready string from DataArmory.inAppPrice rather than ArmoryStatus, and no
	/// stock count applies.
	/// </summary>
	void ShowInAppPurchaseStats(int num){
		labelPrice.GetComponent<UILabel>().text = armoryPaper.GetComponent<DataArmory>().inAppPrice[num];
		labelGold.GetComponent<UILabel>().text = savedGame.GetComponent<ArmoryStatus>().playerGold.ToString();
		labelAmount.GetComponent<UILabel>().text = "-";
	
}
	public void ShowInAppPurchaseDesc(int num){
		armoryPaperName.GetComponent<UILabel>().text = armoryPaper.GetComponent<DataArmory>().inAppNames[num];
		armoryPaperDesc.GetComponent<UILabel>().text = armoryPaper.GetComponent<DataArmory>().inAppDesc[num];
}
}
