/*
 * Checkbox for inverted controls, backed by the options data taken from the root GUIInterface.
 * OnEnable syncs it from the saved option. Set writes the option and broadcasts InvertControl only
 * when the state actually changes, but it shows the matching on/off object on every call.
 */
using UnityEngine;

public class BtnInvert : MonoBehaviour {
	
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
	/// Awake runs before OnEnable, so optionData is ready when OnEnable first reads it.
	/// </summary>
	void Awake (){
		GUIInterface guiInterface = transform.root.GetComponent<GUIInterface>();
		optionData = guiInterface.levelData.optionsData;
	}
	
	void OnEnable (){
		if (optionData.invertControl){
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
		
		// The logged value is read after the toggle, so it reports the new state.
		if (isChecked)
			flurryController.EventPauseOptionsToggle("Invert", "On");
		else
			flurryController.EventPauseOptionsToggle("Invert", "Off");
	}
	
	void Set (bool state){
		if (_isChecked != state){
			_isChecked = state;
			optionData.invertControl = state;
			Messenger.Broadcast<bool>("InvertControl", state);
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
