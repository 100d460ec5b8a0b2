using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs IEnumerable coroutines outside of any MonoBehaviour. They are stepped once a frame by a
/// driver object of the scene, so they end with the scene that started them.
/// </summary>
public static class CoroutineManager {
	
	/// <summary>
	/// Yield this to wait the given seconds of Time.time.
	/// </summary>
	public class WaitForSeconds {
		public float seconds;
		
		public WaitForSeconds(float newSeconds) {
			seconds = newSeconds;
		}
	}
	
	private static Driver driver;
	
	public static CoroutineBase StartCoroutine(IEnumerable routine) {
		// A destroyed driver tests false; the coroutines it held are dropped with it.
		if(!driver) {
			driver = new GameObject("CoroutineManager").AddComponent<Driver>();
		}
		
		CoroutineBase coroutine = new CoroutineBase(routine.GetEnumerator());
		driver.coroutines.Add(coroutine);
		
		return coroutine;
	}
	
	public static void DestroyCoroutine(CoroutineBase coroutine) {
		if(coroutine != null) {
			coroutine.Stop();
		}
	}
	
	public static void PauseAllCoroutines() {
		if(driver) {
			foreach(CoroutineBase coroutine in driver.coroutines) {
				coroutine.Pause();
			}
		}
	}
	
	public static void ResumeAllCoroutines() {
		if(driver) {
			foreach(CoroutineBase coroutine in driver.coroutines) {
				coroutine.Resume();
			}
		}
	}
	
	private class Driver : MonoBehaviour {
		public List<CoroutineBase> coroutines = new List<CoroutineBase>();
		
		void Update() {
			// Stepped from a copy, so a coroutine started during this pass begins next frame.
			CoroutineBase[] running = coroutines.ToArray();
			
			foreach(CoroutineBase coroutine in running) {
				coroutine.Step();
				
				// A step may unload the scene and this driver with it.
				if(!this) {
					return;
				}
			}
			
			coroutines.RemoveAll(IsFinished);
		}
		
		void OnDestroy() {
			foreach(CoroutineBase coroutine in coroutines) {
				coroutine.Stop();
			}
			coroutines.Clear();
		}
		
		private static bool IsFinished(CoroutineBase coroutine) {
			return coroutine.isFinished;
		}
	}
}
