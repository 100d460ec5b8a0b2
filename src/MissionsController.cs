using UnityEngine;

/// <summary>
/// Runs the current missions in the level.
/// </summary>
public class MissionsController : MonoBehaviour {
	
	public void InitializeMissions() {
	}
}
