/*
 * On click, moves the hangar into the records view (state 2) from the no-view, armory, archives or
 * missions states. Each branch sets 2, which none of the later checks test, so at most one branch
 * runs. A click while already in 2 only logs and prints.
 */
using UnityEngine;

public class ClickRecords : MonoBehaviour {
	public GameObject root;
	private FlurryController flurryController;
	
	
	void Start(){
		
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>()			;
	}
	
	
	void OnClick(){
		flurryController.EventRecordMenuOpenStart();
		print("Records");
		// Leaving the armory resets its paper to entry 0, hides the frame and raises its button
		// before records open.
		if(root.GetComponent<HangarController>().hangarState == 1){
			root.GetComponent<ArmoryController>().ShowArmoryDesc(0);
			root.GetComponent<HangarController>().HideArmoryFrame();
			
			
			root.GetComponent<ButtonController>().ArmoryUp();
			root.GetComponent<HangarController>().hangarState = 2;
			root.GetComponent<HangarController>().ShowRecords();
			root.GetComponent<HangarController>().ShowRecordsFrame();
			
			
			root.GetComponent<ButtonController>().RecordsDown();
			flurryController.EventArmoryMenuOpenEnd();
			
		}
		if(root.GetComponent<HangarController>().hangarState == 4){
			
			root.GetComponent<HangarController>().hangarState = 2;
			root.GetComponent<HangarController>().ShowRecords();
			root.GetComponent<HangarController>().ShowRecordsFrame();
			
			
			root.GetComponent<ButtonController>().RecordsDown();
			flurryController.EventArchivesMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 0 ){
			
			root.GetComponent<HangarController>().hangarState = 2;
			root.GetComponent<HangarController>().ShowRecords();
			root.GetComponent<HangarController>().ShowRecordsFrame();
			
			
			root.GetComponent<ButtonController>().RecordsDown();
		}
		// From missions (state 8), the missions frame closes and its button rises first.
		if(root.GetComponent<HangarController>().hangarState == 8){
			root.GetComponent<HangarController>().HideMissionsFrame();
			root.GetComponent<ButtonController>().MissionsUp();
			root.GetComponent<HangarController>().hangarState = 2;
			root.GetComponent<HangarController>().ShowRecords();
			root.GetComponent<HangarController>().ShowRecordsFrame();
			
			
			root.GetComponent<ButtonController>().RecordsDown();
			
		}
		
	}
}
