/*
 * Queues sign objects and animates them one at a time. StartMessage appends a sign by its 1-based
 * id, and PlayMessage starts it unless another is running. Each sign slides in from off-screen
 * with iTween, and the completion callback slides it out again. DisableMessage then restores the
 * sign's position, hides it and plays the next queued sign, with isRunning and messageObj shared
 * across these callbacks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WarningSplash : MonoBehaviour {

	private GameObject messageObj;
	private ArrayList messagesList;
	private bool isRunning;
	private Vector3 messageOriginPos;
	/// <summary>
	/// Off-screen coordinates used as the start and end points of the slides.
	/// </summary>
	private float maxXValue = 490.0f;
	private float minXValue = -490.0f;
	private float maxYValue = 225.0f;
	private float minYValue = -225.0f;
	
	public GameObject[] signs = new GameObject[8];
	
	/// <summary>
	/// The queue and the running flag are reset each time the object is enabled.
	/// </summary>
	private void OnEnable () {
		messagesList = new ArrayList();
		isRunning = false;
	}
	
	public void StartMessage(int messageId){
		
		// messageId counts from 1, so an id of 8 reads signs[7].
		if(messageId <= signs.Length){
			messagesList.Add(signs[messageId-1]);
			
			// While a sign is playing, this call returns at once and the new sign waits in the
			// queue.
			PlayMessage();
		}
		else{
			Debug.Log("Wrong message ID");
		}
	}
	
	void PlayMessage () {
		if(!isRunning){
			isRunning = true;
			
			messageObj = (messagesList[0] as GameObject);
			messagesList.RemoveAt(0);
			
			messageObj.active = true;
			
			// The resting position is kept so DisableMessage can put the sign back after it slides
			// out.
			messageOriginPos = messageObj.transform.position;
			
			int signId = FindSign(messageObj);
			
			// Signs 0 to 2 slide in from the right and leave to the left. Sign 7 rises from below
			// and drops back down. All others drop from above and return upward.
			if(signId < 3){
				iTween.MoveFrom(messageObj, iTween.Hash("x", maxXValue, "time", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "ScrapMessageHorizontal", "oncompletetarget", gameObject));
			}
			else if(signId == 7){
				iTween.MoveFrom(messageObj, iTween.Hash("y", minYValue, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "ScrapMessageDown", "oncompletetarget", gameObject));
			}
			else{
				iTween.MoveFrom(messageObj, iTween.Hash("y", maxYValue, "time", 1.0f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "ScrapMessageUp", "oncompletetarget", gameObject));
			}
		}
	}
	
	void ScrapMessageHorizontal () {
		iTween.MoveTo(messageObj, iTween.Hash("x", minXValue, "time", 2.0f, "delay", 1.0f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "DisableMessage", "oncompletetarget", gameObject));
	}
	
	void ScrapMessageUp () {
		iTween.MoveTo(messageObj, iTween.Hash("y", maxYValue, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "DisableMessage", "oncompletetarget", gameObject));
	}
	
	void ScrapMessageDown () {
		iTween.MoveTo(messageObj, iTween.Hash("y", minYValue, "time", 1.0f, "delay", 2.0f, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "DisableMessage", "oncompletetarget", gameObject));
	}
	
	void DisableMessage () {
		messageObj.transform.position = messageOriginPos;
		messageObj.active = false;
		// Only the warnings (signs 0-2) finish with this message: a power-up or mission sign that
		// ends while the boss warning waits behind it must not bring the boss before its warning.
		if(FindSign(messageObj) < 3){
			Messenger.Broadcast( "WarningFinish" );
		}
		isRunning = false;
		
		if(messagesList.Count > 0){
			PlayMessage();
		}
	}
	
	int FindSign (GameObject theSign) {
		
		for(int i = 0; i < signs.Length; i++){
			if(signs[i].Equals(theSign)){
				return i;
			}
		}
		return -1;
	}
}
