using UnityEngine;
using System.Collections;

/// <summary>
/// Every mission in play and the three current ones.
/// </summary>
public class SavedMissions : MonoBehaviour {
	
	public ArrayList missions = new ArrayList();
	public int[] currentMissions = new int[] {-1, -1, -1};	// Indexes into missions, -1 for none
	public int totalMissionLevels;
}
