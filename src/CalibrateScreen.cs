using UnityEngine;

public class CalibrateScreen : MonoBehaviour
{
	public GameObject pauseMenu; // Back to pause menu after calibrated
										
	void OnClick()
	{
		LevelInfo levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		
		if(levelData != null)
		{
			SavedOptions options = levelData.optionsData;
			// Tilt is limited to -0.75..-0.25 on x; a reading of -0.9 stores -0.75, a reading of
			// 0.1 stores -0.25.
			options.calibration = Mathf.Clamp(Input.acceleration.x, -0.75f, -0.25f);
			
			// Apply calibration to accelerometer.
			Player.Idle.defaultY = levelData.optionsData.calibration;
			
			// The pause menu and its direct children are reactivated (BtnCalibrate hid them all,
			// and an inactive parent hides its children), and then this screen hides itself.
			pauseMenu.active = true;
			foreach(Transform child in pauseMenu.transform)
			{
				child.gameObject.active = true;
			}
			
			gameObject.active = false;
		}
		else
		{
			Debug.LogError("Cannot find game controller. Please check if you are in the right Game scene.");
		}
	}
}
