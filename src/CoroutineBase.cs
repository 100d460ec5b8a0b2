using UnityEngine;
using System.Collections;

/// <summary>
/// Handle of a coroutine started by CoroutineManager.
/// </summary>
public class CoroutineBase {
	
	private IEnumerator routine;
	private bool paused;
	private bool finished;
	private float resumeTime;
	
	public CoroutineBase(IEnumerator newRoutine) {
		routine = newRoutine;
	}
	
	public bool isFinished {
		get {
			return finished;
		}
	}
	
	public void Pause() {
		paused = true;
	}
	
	public void Resume() {
		paused = false;
	}
	
	internal void Stop() {
		finished = true;
	}
	
	/// <summary>
	/// Runs the coroutine to its next yield, unless it is paused or still waiting.
	/// </summary>
	internal void Step() {
		if(finished || paused || Time.time < resumeTime) {
			return;
		}
		
		bool hasNext;
		
		try {
			hasNext = routine.MoveNext();
		} catch(System.Exception e) {
			// As in the engine, a coroutine that throws is logged and ends there.
			finished = true;
			Debug.LogError(e.ToString());
			return;
		}
		
		if(!hasNext) {
			finished = true;
			return;
		}
		
		CoroutineManager.WaitForSeconds wait = routine.Current as CoroutineManager.WaitForSeconds;
		
		if(wait != null) {
			resumeTime = Time.time + wait.seconds;
		}
	}
}
