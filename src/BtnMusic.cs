/*
 * Checkbox for music, backed by the options data from the root GUIInterface. OnEnable loads the
 * saved setting through isChecked. Set stores a changed state and then mutes the Music category or
 * sets it to full volume.
 */
using UnityEngine;

public class BtnMusic : MonoBehaviour {
	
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
	/// Awake fills optionData before OnEnable reads it; Unity calls Awake first.
	/// </summary>
	void Awake (){
		GUIInterface guiInterface = transform.root.GetComponent<GUIInterface>();
		optionData = guiInterface.levelData.optionsData;
	}
	
	void OnEnable (){
		if (optionData.optionMusic){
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
			flurryController.EventPauseOptionsToggle("Music", "On");
		}
		else{
			flurryController.EventPauseOptionsToggle("Music", "Off");
		}
	}
	
	/// <summary>
	/// Only the option write depends on a change; the objects and volume update on every call, so
	/// each enable reapplies the saved music volume.
	/// </summary>
	void Set (bool state){
		if (_isChecked != state){
			_isChecked = state;
			optionData.optionMusic = state;
		}
		
		if (state){
			offObject.active = false;
			onObject.active = true;
			
			AudioController.SetCategoryVolume("Music", 1);
			
		}
		else{
			offObject.active = true;
			onObject.active = false;
			
			AudioController.SetCategoryVolume("Music", 0);
		}
	}
	
}
