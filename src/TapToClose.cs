/*
 * Holds the game almost still while a tutorial prompt shows, disabling the side buttons and, under
 * default control, the joysticks. A tap restores them, advances the tutorial state, records its
 * time and hides the prompt.
 */
using UnityEngine;

public class TapToClose : MonoBehaviour
{
	private GUIInterface guiData;
	
	void Awake()
	{
		guiData = transform.root.GetComponent<GUIInterface>();
		guiData.EnableButtons(false);
		Time.timeScale = 0.00001f;
	}
	
	void Start()
	{
        if(guiData.levelData.scoreData.selectedControl == 0)		// Using default control
		{
			guiData.joystickLeft.active = false;
			guiData.joystickRight.active = false;
		}
	}
	
	void OnClick()
	{
		if(guiData.levelData.scoreData.selectedControl == 0)		// Using default control
		{
			guiData.joystickLeft.active = true;
			guiData.joystickRight.active = true;
		}
		
		LevelInfo.Tutorial.tutorialState++;
		LevelInfo.Tutorial.startTime = Time.time;
		guiData.EnableButtons(true);
		gameObject.active = false;
		Time.timeScale = 1.0f;
	}
}
