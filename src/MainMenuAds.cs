/*
 * Main-menu helper that may show an interstitial ad on start, and opens the Android finish screen
 * when the back key is pressed.
 */
using UnityEngine;

public class MainMenuAds : MonoBehaviour {
	ChartboostController chartboostController;
	private bool firstTime;
    void Start () {
		// Random.value lies in [0,1], so values under 0.2 show the ad roughly one time in five.
		float chance = Random.value;
		if (!firstTime && chance < 0.2f) {
		    ChartboostController chartboostController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<ChartboostController>();
		    chartboostController.showInterstitial("MainMenu");
		}
		firstTime = true;
    }
    
    void Update() {
    	if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExchangerPluginAndroid.ShowFinishScreen(false, false);
		}
    }

}
