/*
 * On click, logs a credits-menu event through the FlurryController on the object tagged
 * PluginsController, then opens an external web page.
 */
using UnityEngine;

public class ClickFentaza : MonoBehaviour {
FlurryController flurryController;


void Start()
{
	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>()			;
}
void OnClick(){
	flurryController.EventCreditsMenuFentazaOpen();
    Application.OpenURL ("http://www.fentaza.com");	
}
}
