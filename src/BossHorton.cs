using UnityEngine;

/// <summary>
/// Boss carrying numberOfTurret copies of its turret.
/// </summary>
public class BossHorton : MonoBehaviour {
	
	public GameObject turret;
	public int numberOfTurret;
	public int attackType;
}
