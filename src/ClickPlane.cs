/*
 * On click, opens the plane specs view (hangar state 6), showing the archives paper first from
 * states below 5 and closing the pilot (5) or enemy (7) view that was open.
 */
using UnityEngine;

public class ClickPlane : MonoBehaviour {
	public GameObject root;
	public GameObject planePics;
	private FlurryController flurryController;
	
	void Start(){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		
	}
	
	void OnClick(){
		
		print("Plane Specs");
		flurryController.EventPlaneProfileMenuOpenStart();
		if(root.GetComponent<HangarController>().hangarState < 5 )
			root.GetComponent<HangarController>().ShowArchivesPaper();
		
		if(root.GetComponent<HangarController>().hangarState == 5){
			root.GetComponent<HangarController>().HidePilotPics();
		root.GetComponent<HangarController>().HidePilotDesc();
		root.GetComponent<HangarController>().pilotState = 0;
		root.GetComponent<ButtonController>().PilotUp();
		flurryController.EventPilotProfileMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 7){
		root.GetComponent<HangarController>().HideEnemyDesc();
		root.GetComponent<ButtonController>().EnemyUp();
		flurryController.EventEnemyIntelMenuOpenEnd();
		}
		
		// Entering from any other state clears the pictures, starts at plane 1 with no enemy
		// selected, shows its pictures and description and lowers the plane button. A repeat click
		// in state 6 only logs.
		if(root.GetComponent<HangarController>().hangarState != 6 ){
		
		
			root.GetComponent<HangarController>().hangarState = 6;
			planePics.GetComponent<PlanePicsController>().ClearPics();
			root.GetComponent<HangarController>().planeState = 1;
			root.GetComponent<HangarController>().enemyState = 0;
			root.GetComponent<HangarController>().ShowPlanePics();
		root.GetComponent<HangarController>().ShowPlaneDesc(root.GetComponent<HangarController>().planeState);
		root.GetComponent<ButtonController>().PlaneDown();
		
		
		
	}
	
	
}
}
