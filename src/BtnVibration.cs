/*
 * Checkbox for vibration, backed by the options data from the root GUIInterface. OnEnable loads
 * the saved flag. Set stores a changed flag and shows the matching on/off object; unlike the
 * invert toggle it broadcasts nothing.
 */
using UnityEngine;

public class BtnVibration : MonoBehaviour {
	
	public GameObject offObject;
	public GameObject onObject;
	
	private bool _isChecked;
	private SavedOptions optionData;
	
	private FlurryController flurryController;
	
	void Start (){
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
	}

	public bool isChecked{
		get{
			return _isChecked;
		}
		set{
			Set(value);
		}
	}
	
	/// <summary>
	/// Awake's lookup must precede OnEnable, which reads optionData.
	/// </summary>
	void Awake (){
		GUIInterface guiInterface = transform.root.GetComponent<GUIInterface>();
		optionData = guiInterface.levelData.optionsData;
	}
	
	void OnEnable (){
		if (optionData.optionVibrate){
			isChecked = true;
		}
		else{
			isChecked = false;
		}
	}
	
	void OnClick (){
		if (enabled){
			isChecked = !isChecked;
		}
		
		if (isChecked){
			flurryController.EventPauseOptionsToggle("Vibration", "On");
		}
		else{
			flurryController.EventPauseOptionsToggle("Vibration", "Off");
		}
	}
	
	void Set (bool state){
		if (_isChecked != state){
			_isChecked = state;
			optionData.optionVibrate = state;
		}
		
		if (state){
			offObject.active = false;
			onObject.active = true;
		}
		else{
			offObject.active = true;
			onObject.active = false;
		}
	}
	
}
