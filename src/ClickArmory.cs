/*
 * On a click, opens the armory from records (2), archives (4), the plain hangar (0) or missions
 * (8). It closes what was open, sets hangarState to 1, moves the scroll view camera to the armory
 * area and shows the armory frame. From any other state, including 1 itself, only the start
 * analytics event and the log output happen.
 */
using UnityEngine;

public class ClickArmory : MonoBehaviour {
	
	public GameObject root;
	public GameObject scrollViewCam;
	FlurryController flurryController;
	
	void Start()
	{
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}
	

	void OnClick () {
		flurryController.EventArmoryMenuOpenStart();
		print("Armory");
		print(root.GetComponent<HangarController>().hangarState);
		if(root.GetComponent<HangarController>().hangarState == 2) {
			root.GetComponent<HangarController>().HideRecordsFrame();
			root.GetComponent<ButtonController>().RecordsUp();
			flurryController.EventRecordMenuOpenEnd();
			
			// Setting state 1 here makes the later checks for 4, 0 and 8 fail, so at most one
			// branch runs per click.
			root.GetComponent<HangarController>().hangarState = 1;
            // Every branch places the scroll view camera at the same fixed local position before
            // showing the frame.
            scrollViewCam.transform.localPosition = new Vector3( 2000, 30, 0 );
			root.GetComponent<HangarController>().ShowArmoryFrame();
			root.GetComponent<ButtonController>().ArmoryDown();
		}
		if(root.GetComponent<HangarController>().hangarState == 4) {
			root.GetComponent<HangarController>().hangarState = 1;
            scrollViewCam.transform.localPosition = new Vector3( 2000, 30, 0 );
			root.GetComponent<HangarController>().ShowArmoryFrame();
			root.GetComponent<ButtonController>().ArmoryDown();
			flurryController.EventArchivesMenuOpenEnd();
		}
		if(root.GetComponent<HangarController>().hangarState == 0){
			root.GetComponent<HangarController>().hangarState = 1;
            scrollViewCam.transform.localPosition = new Vector3( 2000, 30, 0 );
			root.GetComponent<HangarController>().ShowArmoryFrame();
			root.GetComponent<ButtonController>().ArmoryDown();
		}
		
		if(root.GetComponent<HangarController>().hangarState == 8) {
			root.GetComponent<HangarController>().HideMissionsFrame();
			root.GetComponent<ButtonController>().MissionsUp();
			
			root.GetComponent<HangarController>().hangarState = 1;
            scrollViewCam.transform.localPosition = new Vector3( 2000, 30, 0 );
			root.GetComponent<HangarController>().ShowArmoryFrame();
			root.GetComponent<ButtonController>().ArmoryDown();
		}
	}	
}
