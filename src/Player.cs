using UnityEngine;

/// <summary>
/// The player's plane, on each pilot's prefab.
/// </summary>
public class Player : MonoBehaviour {
	
	/// <summary>
	/// Controls and mode, set before the pilot is instantiated.
	/// </summary>
	public static class Idle {
		public static int controlType;
		public static int gameMode;
		public static Joystick analogPad;
		public static Joystick fireButton;
		public static float defaultY;		// Tilt calibration
	}
	
	public float health;
	public float originHealth;
	public float movementLimit;
	public float heightLimit;
	public Vector3 originPos;
	public GameObject forceField;
	
	public bool IsAlive() {
		return health > 0;
	}
	
	public void UpdateHealth(float healthValue) {
	}
	
	public void StartInvincibility(float lifeSpan) {
	}
	
	public void StartSpreadAttack(float lifeSpan) {
	}
	
	public void StartDoubleDamage(float lifeSpan) {
	}
	
	public void StartHomingMissile(float lifeSpan) {
	}
	
	public void StartBombing() {
	}
	
	public void StartRepair() {
	}
	
	public void StartFlare() {
	}
}
