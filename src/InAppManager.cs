using UnityEngine;

/// <summary>
/// Buys the in-app products through InAppPurchaseController: 1 the coins, 2 the pilot. The armory
/// buttons are off while the billing answers.
/// </summary>
public class InAppManager : SingletonMonoBehaviour<InAppManager> {
	
	private InAppPurchaseController purchaseController;
	
	void Awake() {
		purchaseController = GetComponent<InAppPurchaseController>();
	}
	
	void OnEnable() {
		IABAndroid.purchaseSucceededEvent += OnPurchaseSucceeded;
		IABAndroid.purchaseFailedEvent += OnPurchaseAnswered;
	}
	
	void OnDisable() {
		IABAndroid.purchaseSucceededEvent -= OnPurchaseSucceeded;
		IABAndroid.purchaseFailedEvent -= OnPurchaseAnswered;
	}
	
	public void TryPurchase(int id) {
		Messenger.Broadcast("OnDisableAllArmoryButton");
		
		purchaseController.init();
		purchaseController.currentProductID = id;
		purchaseController.purchaseProduct(purchaseController.productID[id]);
	}
	
	private void OnPurchaseSucceeded(string productId) {
		if(productId == purchaseController.productID[1]) {
			Messenger.Broadcast("OnInAppPurchaseCoins1000");
		} else if(productId == purchaseController.productID[2]) {
			Messenger.Broadcast("OnInAppPurchaseIndonesianPilot");
		}
		OnPurchaseAnswered(productId);
	}
	
	// Paid or not, the buttons come back.
	private void OnPurchaseAnswered(string productId) {
		purchaseController.currentProductID = 0;
		Messenger.Broadcast("OnEnableAllArmoryButton");
	}
}
