/*
 * Button that logs an analytics event for the main menu's external link, then opens that web page
 * in the system browser.
 */
using UnityEngine;

public class ClickConnectHQ : MonoBehaviour {
	private FlurryController flurryController;
    void Start () {
    	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
    }

    void OnClick () {
		flurryController.EventMainMenuFentazaOpen();
		Application.OpenURL("http://www.fentaza.com");
    }
}
