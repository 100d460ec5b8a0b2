using UnityEngine;
using System.Collections;

/// <summary>
/// Every mission in play and the three current ones.
/// </summary>
public class SavedMissions : MonoBehaviour {
	
	// One of each mission in play, easiest first; the saved levels and currentMissions go by these
	// indexes, so the order is fixed. Made with the component, before SaveGameController.Awake
	// loads the levels. KORSpecialist is left out: its pilot belongs to another version.
	public ArrayList missions = new ArrayList(new Mission[] {
		new Destroyer(),
		new CF18Destroyer(),
		new CF19Destroyer(),
		new CF12Destroyer(),
		new GreedIsGood(),
		new LaserDestroyer(),
		new FRASpecialist(),
		new CondorHunter(),
		new Blinded(),
		new Banzai(),
		new KamikazeDestroyer(),
		new Avoidance(),
		new CF18TimedDestroy(),
		new CF19TimedDestroy(),
		new CF12TimedDestroy(),
		new CondorSniper(),
		new BurstSentinel(),
		new InFlightRepair(),
		new EmergencyRepair(),
		new BetterSafeThanSorry(),
		new CountermeasureLaunched(),
		new CountermeasureSpecialist(),
		new CountermeasureExpert(),
		new ExtraGunDestroyer()
	});
	public int[] currentMissions = new int[] {-1, -1, -1};	// Indexes into missions, -1 for none
	public int totalMissionLevels;
	
	/// <summary>
	/// Fills each empty slot, in list order, with a mission neither finished nor current.
	/// </summary>
	public void FillCurrentMissions() {
		for(int slot=0; slot<currentMissions.Length; slot++) {
			for(int i=0; i<missions.Count && currentMissions[slot] == -1; i++) {
				Mission mission = missions[i] as Mission;
				
				if(mission.levelAchieved < mission.maxLevel && System.Array.IndexOf(currentMissions, i) == -1) {
					currentMissions[slot] = i;
				}
			}
		}
	}
}
