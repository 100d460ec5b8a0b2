/*
 * On a click, opens the enemy intel view in the archives. It shows the archives paper if no view
 * is open yet and closes a pilot or plane view. It then sets hangarState to 7, clears the plane
 * pictures and shows enemy 1.
 */
using UnityEngine;

public class ClickEnemy : MonoBehaviour {
	
	public GameObject root;	
	public GameObject planePics;
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	

	void OnClick () {
		print("Enemy Intel");
		flurryController.EventEnemyIntelMenuOpenStart();
		
		if(root.GetComponent<HangarController>().hangarState < 5) {
			root.GetComponent<HangarController>().ShowArchivesPaper();
		}
		if(root.GetComponent<HangarController>().hangarState == 5) {
			root.GetComponent<HangarController>().HidePilotPics();
			root.GetComponent<HangarController>().HidePilotDesc();
			root.GetComponent<HangarController>().pilotState = 0;
			root.GetComponent<ButtonController>().PilotUp();
			flurryController.EventPilotProfileMenuOpenEnd();
		}
		// The picture panel stays up when leaving the plane view because the enemy view reuses it;
		// only the plane description is hidden.
		if(root.GetComponent<HangarController>().hangarState == 6) {
			root.GetComponent<HangarController>().HidePlaneDesc();
			root.GetComponent<ButtonController>().PlaneUp();
			flurryController.EventPlaneProfileMenuOpenEnd();
		}
		// Repeated clicks while already in state 7 skip this block, so the enemy currently shown
		// is kept.
		if(root.GetComponent<HangarController>().hangarState != 7) {
			root.GetComponent<HangarController>().hangarState = 7;
            planePics.GetComponent<PlanePicsController>().ClearPics();
			root.GetComponent<HangarController>().planeState = 0;
			root.GetComponent<HangarController>().enemyState = 1;
			
			root.GetComponent<HangarController>().ShowPlanePics();
			root.GetComponent<HangarController>().ShowEnemyDesc(root.GetComponent<HangarController>().enemyState);
			
			root.GetComponent<ButtonController>().EnemyDown();
		}
		
	}	
}
