/*
 * Pressing the Escape key sends the configured message to the chosen object, as if it had been
 * tapped.
 */
using UnityEngine;

public class AndroidBack : MonoBehaviour {
	
	public GameObject objectToEmulate;
	public string methodToEmulate = "OnClick";
	
	void LateUpdate () {	
		if( Input.GetKeyDown( KeyCode.Escape ) ){
			objectToEmulate.SendMessage(methodToEmulate);
		}
	}
}
