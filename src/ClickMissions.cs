/*
 * On click, moves the hangar into the missions view (state 8) from the no-view, armory, archives
 * or records states, closing whatever was open first. Each branch sets 8, which none of the later
 * checks test, so at most one branch runs per click. A click while already in 8 only logs and
 * prints.
 */
using UnityEngine;

public class ClickMissions : MonoBehaviour {

public GameObject root;
public FlurryController flurryController;


void Start()
{
	flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
}

void OnClick(){
	flurryController.EventRecordMenuOpenStart();
	print("Missions");
	// Leaving the armory (state 1) resets its paper text to entry 0, hides its frame and raises
	// the armory button before missions open.
	if(root.GetComponent<HangarController>().hangarState == 1){
		root.GetComponent<ArmoryController>().ShowArmoryDesc(0);
		root.GetComponent<HangarController>().HideArmoryFrame();
		
		
		root.GetComponent<ButtonController>().ArmoryUp();
		root.GetComponent<HangarController>().hangarState = 8;
		root.GetComponent<HangarController>().ShowMissions();
		root.GetComponent<HangarController>().ShowMissionsFrame();
		
		
		root.GetComponent<ButtonController>().MissionsDown();
		flurryController.EventArmoryMenuOpenEnd();
		
		
		
	}
	if(root.GetComponent<HangarController>().hangarState == 4){
		
		root.GetComponent<HangarController>().hangarState = 8;
		root.GetComponent<HangarController>().ShowMissions();
		root.GetComponent<HangarController>().ShowMissionsFrame();
		
		
		root.GetComponent<ButtonController>().MissionsDown();
		flurryController.EventArchivesMenuOpenEnd();
	}
	if(root.GetComponent<HangarController>().hangarState == 0 ){
		
		root.GetComponent<HangarController>().hangarState = 8;
		root.GetComponent<HangarController>().ShowMissions();
		root.GetComponent<HangarController>().ShowMissionsFrame();
		
		
		root.GetComponent<ButtonController>().MissionsDown();
		
	}
	// From records (state 2), the records frame closes and its button rises first.
	if(root.GetComponent<HangarController>().hangarState == 2){
		
		
		root.GetComponent<HangarController>().HideRecordsFrame();
		
		
		root.GetComponent<ButtonController>().RecordsUp();
		root.GetComponent<HangarController>().hangarState = 8;
		root.GetComponent<HangarController>().ShowMissions();
		root.GetComponent<HangarController>().ShowMissionsFrame();
		root.GetComponent<ButtonController>().MissionsDown();
	}
	
}
}
