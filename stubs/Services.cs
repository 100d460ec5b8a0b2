// Stand-ins for the plug-in services (analytics, sign-in and posting, ads, exit screen, billing):
// nothing is sent anywhere; each call is printed, and the billing answers unpaid.
using UnityEngine;

// Analytics: one method for each event the scripts log.
public class FlurryController : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	// Prints "Flurry: <event> <arguments>".
	private static void Log(string eventName, params object[] args)
	{
		string line = "Flurry: " + eventName;
		foreach (object arg in args)
		{
			line += " " + arg;
		}
		Debug.Log(line);
	}

	public void EventArchivesMenuOpenEnd()
	{
		Log("EventArchivesMenuOpenEnd");
	}

	public void EventArchivesMenuOpenStart()
	{
		Log("EventArchivesMenuOpenStart");
	}

	public void EventArmoryIAPBought(string location, string productName, string price, string playerGold)
	{
		Log("EventArmoryIAPBought", location, productName, price, playerGold);
	}

	public void EventArmoryItemBought(string location, string itemName, int itemsLeft, int itemPrice, int playerGold)
	{
		Log("EventArmoryItemBought", location, itemName, itemsLeft, itemPrice, playerGold);
	}

	public void EventArmoryItemEquip(string location, string itemName, int itemsLeft, int itemPrice, int playerGold)
	{
		Log("EventArmoryItemEquip", location, itemName, itemsLeft, itemPrice, playerGold);
	}

	public void EventArmoryItemUnequip(string location, string itemName, int itemsLeft, int itemPrice, int playerGold)
	{
		Log("EventArmoryItemUnequip", location, itemName, itemsLeft, itemPrice, playerGold);
	}

	public void EventArmoryMenuOpenEnd()
	{
		Log("EventArmoryMenuOpenEnd");
	}

	public void EventArmoryMenuOpenStart()
	{
		Log("EventArmoryMenuOpenStart");
	}

	public void EventArmoryPilotUnlocked(string location, string itemName, int itemPrice, int playerGold)
	{
		Log("EventArmoryPilotUnlocked", location, itemName, itemPrice, playerGold);
	}

	public void EventCreditsMenuFentazaOpen()
	{
		Log("EventCreditsMenuFentazaOpen");
	}

	public void EventCreditsMenuOpenEnd()
	{
		Log("EventCreditsMenuOpenEnd");
	}

	public void EventCreditsMenuOpenStart()
	{
		Log("EventCreditsMenuOpenStart");
	}

	public void EventEnemyIntelMenuOpenEnd()
	{
		Log("EventEnemyIntelMenuOpenEnd");
	}

	public void EventEnemyIntelMenuOpenStart()
	{
		Log("EventEnemyIntelMenuOpenStart");
	}

	public void EventGameOverFacebookButtonClick()
	{
		Log("EventGameOverFacebookButtonClick");
	}

	public void EventGameOverMenuOpenEnd()
	{
		Log("EventGameOverMenuOpenEnd");
	}

	public void EventGameOverTwitterButtonClick()
	{
		Log("EventGameOverTwitterButtonClick");
	}

	public void EventGameSessionAnalytics(string pilot, string wave, string enemySpawned, string coinsSpawned, string healthRatio, string powerupRatio, string consumableUsed, string itemActive, string sessionRatio)
	{
		Log("EventGameSessionAnalytics", pilot, wave, enemySpawned, coinsSpawned, healthRatio, powerupRatio, consumableUsed, itemActive, sessionRatio);
	}

	public void EventGameSessionBeginEnd()
	{
		Log("EventGameSessionBeginEnd");
	}

	public void EventGameSessionBeginStart()
	{
		Log("EventGameSessionBeginStart");
	}

	public void EventGameSessionEnd(string pilot, string wave, string highestWave, string kills, string gold, string playerGold, string medals, string totalMedals, string rank, string missions)
	{
		Log("EventGameSessionEnd", pilot, wave, highestWave, kills, gold, playerGold, medals, totalMedals, rank, missions);
	}

	public void EventHangarMenuOpenEnd()
	{
		Log("EventHangarMenuOpenEnd");
	}

	public void EventHangarMenuOpenStart()
	{
		Log("EventHangarMenuOpenStart");
	}

	public void EventLoadingMenuOpenStart()
	{
		Log("EventLoadingMenuOpenStart");
	}

	public void EventLoadoutMenuOpenEnd()
	{
		Log("EventLoadoutMenuOpenEnd");
	}

	public void EventLoadoutMenuOpenStart()
	{
		Log("EventLoadoutMenuOpenStart");
	}

	public void EventMainMenuFentazaOpen()
	{
		Log("EventMainMenuFentazaOpen");
	}

	public void EventMainMenuOpenEnd()
	{
		Log("EventMainMenuOpenEnd");
	}

	public void EventMainMenuOpenStart()
	{
		Log("EventMainMenuOpenStart");
	}

	public void EventOptionsMenuOpenEnd()
	{
		Log("EventOptionsMenuOpenEnd");
	}

	public void EventOptionsMenuOpenStart()
	{
		Log("EventOptionsMenuOpenStart");
	}

	public void EventOptionsToggle(string option, string state)
	{
		Log("EventOptionsToggle", option, state);
	}

	public void EventPauseExit()
	{
		Log("EventPauseExit");
	}

	public void EventPauseMenuOpenEnd()
	{
		Log("EventPauseMenuOpenEnd");
	}

	public void EventPauseMenuOpenStart()
	{
		Log("EventPauseMenuOpenStart");
	}

	public void EventPauseOptionsToggle(string option, string state)
	{
		Log("EventPauseOptionsToggle", option, state);
	}

	public void EventPauseResume()
	{
		Log("EventPauseResume");
	}

	public void EventPilotProfileMenuOpenEnd()
	{
		Log("EventPilotProfileMenuOpenEnd");
	}

	public void EventPilotProfileMenuOpenStart()
	{
		Log("EventPilotProfileMenuOpenStart");
	}

	public void EventPilotSelectionMenuOpenEnd()
	{
		Log("EventPilotSelectionMenuOpenEnd");
	}

	public void EventPilotSelectionMenuOpenStart()
	{
		Log("EventPilotSelectionMenuOpenStart");
	}

	public void EventPlaneProfileMenuOpenEnd()
	{
		Log("EventPlaneProfileMenuOpenEnd");
	}

	public void EventPlaneProfileMenuOpenStart()
	{
		Log("EventPlaneProfileMenuOpenStart");
	}

	public void EventRecordMenuData(string rank, string medal, string gold, string wave, string kills, string missionsDone)
	{
		Log("EventRecordMenuData", rank, medal, gold, wave, kills, missionsDone);
	}

	public void EventRecordMenuOpenEnd()
	{
		Log("EventRecordMenuOpenEnd");
	}

	public void EventRecordMenuOpenStart()
	{
		Log("EventRecordMenuOpenStart");
	}

	public void EventSelectControllerMode(string mode)
	{
		Log("EventSelectControllerMode", mode);
	}

	public void EventSelectGameMode(string mode)
	{
		Log("EventSelectGameMode", mode);
	}

	public void EventSelectGameModeMenuOpenEnd()
	{
		Log("EventSelectGameModeMenuOpenEnd");
	}

	public void EventSelectGameModeMenuOpenStart()
	{
		Log("EventSelectGameModeMenuOpenStart");
	}
}

// Facebook sign-in and posting: no session until the player logs in.
public class FacebookController : MonoBehaviour
{
	private bool sessionValid;

	public void init()
	{
		Debug.Log("Facebook: init");
	}

	public bool isSessionValid()
	{
		return sessionValid;
	}

	/// <summary>
	/// This marks the session valid at once, with no dialog and no way to fail, so isSessionValid
	/// is true from here on. A real login asks the player and may be refused.
	/// </summary>
	public void loginWithRequestedPermissions(string[] permissions)
	{
		sessionValid = true;
		Debug.Log("Facebook: logged in with permissions " + string.Join(", ", permissions));
	}

	public void showPostMessageDialogWithOptions(string link, string name, string picture, string caption)
	{
		Debug.Log("Facebook: post \"" + caption + "\" (name " + name + ", link " + link + ", picture " + picture + ")");
	}
}

// Twitter sign-in and posting: not logged in until the login is shown.
public class TwitterController : MonoBehaviour
{
	private bool loggedIn;

	public void init()
	{
		Debug.Log("Twitter: init");
	}

	public bool isLoggedIn()
	{
		return loggedIn;
	}

	/// <summary>
	/// This sets loggedIn at once without showing anything, so isLoggedIn turns true with no
	/// account behind it.
	/// </summary>
	public void showLogin()
	{
		loggedIn = true;
		Debug.Log("Twitter: logged in");
	}

	public void postStatusUpdate(string status)
	{
		Debug.Log("Twitter: post \"" + status + "\"");
	}
}

// Ads.
public class ChartboostController : MonoBehaviour
{
	/// <summary>
	/// This only logs the location; no ad is fetched or shown.
	/// </summary>
	public void showInterstitial(string location)
	{
		Debug.Log("Chartboost: showInterstitial " + location);
	}
}

// Exit screen with ads: shown, then the game ends.
public static class ExchangerPluginAndroid
{
	public static void ShowFinishScreen(bool option1, bool option2)
	{
		Debug.Log("Exchanger: ShowFinishScreen " + (option1 ? "true" : "false") + " " + (option2 ? "true" : "false"));
		Application.Quit();
	}
}

// Billing: it answers unpaid, so every purchase is reported as failed. Only a test's own call to
// ReportPurchaseSucceeded reports a paid one.
public static class IABAndroid
{
	public static event System.Action<string> purchaseSucceededEvent;
	public static event System.Action<string> purchaseFailedEvent;

	public static void init(string publicKey)
	{
		Debug.Log("IABAndroid: init " + publicKey);
	}

	public static void startCheckBillingAvailableRequest()
	{
		Debug.Log("IABAndroid: startCheckBillingAvailableRequest");
	}

	/// <summary>
	/// This raises purchaseFailedEvent before the call returns, whereas a real store answers later.
	/// With no subscriber, only the two log lines remain.
	/// </summary>
	public static void purchaseProduct(string productId)
	{
		Debug.Log("IABAndroid: purchaseProduct " + productId);
		Debug.Log("IABAndroid: purchase failed " + productId);
		if (purchaseFailedEvent != null)
		{
			purchaseFailedEvent(productId);
		}
	}

	// For tests only; the game never calls it.
	public static void ReportPurchaseSucceeded(string productId)
	{
		Debug.Log("IABAndroid: purchase succeeded " + productId);
		if (purchaseSucceededEvent != null)
		{
			purchaseSucceededEvent(productId);
		}
	}
}

// Device utilities: ClickArmoryBuy only looks it up.
public class EtceteraController : MonoBehaviour
{
}
