/*
 * On a click, closes whichever hangar panel is open: the armory at state 1, records at 2 or
 * missions at 8. It then switches the hangar to the archives button set and sets hangarState to 4.
 * Analytics events mark the archives opening and the closing of the armory or records.
 */
using UnityEngine;

public class ClickArchives : MonoBehaviour {
	
	public GameObject root;
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	

	void OnClick () {
		flurryController.EventArchivesMenuOpenStart();
		print("Archives");
		// Each check reads hangarState before it is overwritten at the end, so only the panel that
		// was open gets closed.
		if(root.GetComponent<HangarController>().hangarState == 1) {
			root.GetComponent<ArmoryController>().ShowArmoryDesc(0);
			root.GetComponent<HangarController>().HideArmoryFrame();
			root.GetComponent<ButtonController>().ArmoryUp();
			flurryController.EventArmoryMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 2){
			root.GetComponent<HangarController>().HideRecordsFrame();
			root.GetComponent<ButtonController>().RecordsUp();
			flurryController.EventRecordMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 8) {
			root.GetComponent<HangarController>().HideMissionsFrame();
			root.GetComponent<ButtonController>().MissionsUp();
		}
		root.GetComponent<HangarController>().HideHangarButtons();
		root.GetComponent<HangarController>().ShowArchivesButtons();
		root.GetComponent<HangarController>().hangarState = 4;
		root.GetComponent<HangarController>().HidePilotDesc();
		root.GetComponent<ButtonController>().ArchivesDown();
		root.GetComponent<ButtonController>().BackUp();
	}	
}
