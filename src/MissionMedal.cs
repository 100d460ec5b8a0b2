/// <summary>
/// Medals a mission rewards.
/// </summary>
public enum MissionMedal {
	Bronze = 1,
	Silver = 2,
	Gold = 3
}
