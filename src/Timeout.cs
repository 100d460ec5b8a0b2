/*
 * Deactivates the game object timeoutSecs after each enable, by checking the elapsed time every
 * 0.1 seconds in a CoroutineManager coroutine.
 */
using UnityEngine;

public class Timeout : MonoBehaviour {
	public float timeoutSecs;

	private CoroutineBase timer;
	private float startTimer;

	private void OnEnable() {
		startTimer = Time.time;
		timer = CoroutineManager.StartCoroutine(StartTimer());
	}

	private void OnDisable() {
		// Only an unexpired timer is destroyed; once time is up, the loop has ended and this
		// disable comes from the coroutine itself.
		if(Time.time < startTimer + timeoutSecs)
			CoroutineManager.DestroyCoroutine(timer);
	}

	private System.Collections.IEnumerable StartTimer() {
		while(Time.time < startTimer + timeoutSecs) {
			yield return new CoroutineManager.WaitForSeconds(0.1f);
		}
		gameObject.active = false;
	}
}
