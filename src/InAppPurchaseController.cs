using UnityEngine;

public class InAppPurchaseController : MonoBehaviour
{
	/// <summary>
	/// Index into productID; 0 selects the empty pad, so no real product is chosen until it is set
	/// to 1 or 2.
	/// </summary>
	public int currentProductID;
	public bool isBillingAvailableAndroid;
	
	//Android IAB
	string androidKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	string androidProductIndentifier = string.Empty;
	
	public string productIDCoins10000 = "com.fentaza.infinitesky.inapp.coins1000";
	public string productIDUnlockIndonesianPilot = "com.fentaza.infinitesky.inapp.indonesianpilot";
	
	//invalid, an empty pad to start the array
	//the rest are all product ids
	public string[] productID = new string[3];	
	
	public void Start()
	{
		//index = 0 is an empty string
		productID[0] = string.Empty;
		productID[1] = productIDCoins10000;
		productID[2] = productIDUnlockIndonesianPilot;
		
		currentProductID = 0;
	}
	
	public void requestProductData(string productID)
	{
        //nothing for android
	}
	
	public void init()
	{
		// Must run before the billing check or a purchase, since both go through the service this
		// starts.
		IABAndroid.init(androidKey);
	}
	
	public void startCheckBillingAvailableRequest()
	{
       IABAndroid.startCheckBillingAvailableRequest();
	}	
	
	public bool canMakePayments()
	{
		return true;
	}
	
	public void purchaseProduct(string productID, int quantity)
	{
        //nothing for android
	}
	
	/// <summary>
	/// The product ID is passed to Android billing as given, so it must match a store identifier.
	/// </summary>
	public void purchaseProduct(string productID)
	{
		IABAndroid.purchaseProduct(productID);
	}
}
