/*
 * The player's plane reads its upgrades and options from the "Saved Game" object in Awake and
 * Start, then flies in from behind. Once the intro is done, each frame it steers inside a box
 * around its start position, fires at fireRate, regenerates health and pulls in coins. Damage and
 * healing go through ApplyDamage and UpdateHealth, which broadcast Messenger events. Timed
 * power-ups live in parallel arrays indexed by buff id and are ticked every frame. Consumables
 * spend the counts kept in ArmoryStatus.
 */
using UnityEngine;

/// <summary>
/// The player's plane, on each pilot's prefab. Pilots differ only by the prefab's values.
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
	
	/// <summary>
	/// Awake copies this into originHealth, so the prefab value is the ceiling that regeneration
	/// and repair refill to.
	/// </summary>
	public float health = 100;
	[HideInInspector]
	public float originHealth;
	public float speed = 10;
	public float movementLimit = 9;
	public float heightLimit = 5;
	[HideInInspector]
	public Vector3 originPos;
	public float fireRate = 0.2f;			// Seconds between shots
	public float gunSpacing = 0.6f;
	public GameObject bullet;
	public GameObject laser;
	public GameObject flare;
	public GameObject forceField;
	public GameObject shield;
	public GameObject crosshair;
	public float bombDamage = 1000;
	public float regenDelay = 5;
	public float regenRate = 5;				// Health a second
	public float magnetRadius = 8;
	public float magnetSpeed = 15;
	public float aboutToStopTime = 3;
	public float introTime = 3;
	
	// Power-ups: 0 invincibility, 1 spread attack, 2 double damage, 3 homing missile
	private static readonly string[] buffNames = new string[] {"Invincibility", "SpreadAttack", "DoubleDamage", "HomingMissile"};
	/// <summary>
	/// These three arrays follow buffNames' order. buffEnd is the Time.time at which a buff stops,
	/// and buffWarned lets the AboutToStop message go out once per pick-up.
	/// </summary>
	private bool[] buffActive = new bool[4];
	private bool[] buffWarned = new bool[4];
	private float[] buffEnd = new float[4];
	
	private ArmoryStatus armoryData;
	private bool[] upgrades;
	private bool introDone;
	private bool invert;
	private float lastShot;
	private float lastHit;
	
	void Awake() {
		originHealth = health;
		originPos = transform.position;
		// An object tagged "Saved Game" with these components must exist before any pilot is
		// instantiated.
		armoryData = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<ArmoryStatus>();
		SavedOptions optionsData = GameObject.FindGameObjectWithTag("Saved Game").GetComponent<SavedOptions>();
		invert = optionsData.invertControl;
		// Steer subtracts this from the accelerometer's x to get the vertical input.
		Idle.defaultY = optionsData.calibration;
	}
	
	void OnEnable() {
		Messenger.AddListener<bool>("InvertControl", OnInvertControl);
	}
	
	void OnDisable() {
		// RemoveListener can throw Messenger.ListenerException; it is logged here instead of being
		// passed on.
		try {
			Messenger.RemoveListener<bool>("InvertControl", OnInvertControl);
		} catch(Messenger.ListenerException e) {
			Debug.Log("Cannot remove some listeners.\n" + e.Message);
		}
	}
	
	void Start() {
		// Upgrades 0-5 equipped in the armory: regeneration, crosshair, magnet, extra gun,
		// rapid fire and laser.
		upgrades = (bool[])armoryData.itemEquipped.Clone();
		crosshair.active = upgrades[1];
		if(upgrades[4]) {
			// With the default, the delay drops from 0.2 s to 0.1 s, which doubles the shots a
			// second.
			fireRate = fireRate / 2;
		}
		
		// Flies in from behind to its start position.
		iTween.MoveFrom(gameObject, iTween.Hash("z", originPos.z - 30, "time", introTime, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "IntroDone"));
	}
	
	void IntroDone() {
		introDone = true;
		Messenger.Broadcast("GameIntroDone");
	}
	
	void OnInvertControl(bool state) {
		invert = state;
	}
	
	public bool IsAlive() {
		return health > 0;
	}
	
	void Update() {
		// Buffs tick before the early return, so timed power-ups also run out during the intro and
		// after death.
		UpdateBuffs();
		if(!introDone || !IsAlive()) {
			return;
		}
		
		Steer();
		
		// Control type 0 fires while the on-screen button reports a tap; the other types use the
		// Fire1 button.
		bool firing = Idle.controlType == 0 ? Idle.fireButton != null && Idle.fireButton.tapCount > 0 : Input.GetButton("Fire1");
		// With fireRate 0.2, the plane fires at most one volley every 0.2 s, however long firing
		// is held.
		if(firing && Time.time - lastShot >= fireRate) {
			lastShot = Time.time;
			Fire();
		}
		
		// Through UpdateHealth, so the health bar follows.
		if(upgrades[0] && health < originHealth && Time.time - lastHit > regenDelay) {
			// This waits regenDelay seconds after the last hit. With regenRate 5 and a 0.02 s
			// frame, it adds 0.1 health.
			UpdateHealth(regenRate * Time.deltaTime);
		}
		if(upgrades[2]) {
			DrawCoins();
		}
	}
	
	private void Steer() {
		float horizontal;
		float vertical;
		
		// Type 0 reads the analog pad, and a missing pad means no movement; the other types read
		// the tilt.
		if(Idle.controlType == 0) {
			horizontal = Idle.analogPad != null ? Idle.analogPad.position.x : 0;
			vertical = Idle.analogPad != null ? Idle.analogPad.position.y : 0;
		} else {
			horizontal = Input.acceleration.y;
			vertical = Input.acceleration.x - Idle.defaultY;
			// The advanced control turns at twice the rate.
			if(Idle.controlType == 2) {
				horizontal *= 2;
				vertical *= 2;
			}
		}
		if(invert) {
			vertical = -vertical;
		}
		
		// Clamping keeps the plane in a box. With originPos.x 0 and movementLimit 9, x stays
		// between -9 and 9.
		Vector3 pos = transform.position + new Vector3(horizontal, vertical, 0) * speed * Time.deltaTime;
		pos.x = Mathf.Clamp(pos.x, originPos.x - movementLimit, originPos.x + movementLimit);
		pos.y = Mathf.Clamp(pos.y, originPos.y - heightLimit, originPos.y + heightLimit);
		transform.position = pos;
	}
	
	private void Fire() {
		GameObject shot = upgrades[5] ? laser : bullet;
		int guns = upgrades[3] ? 2 : 1;
		
		for(int i=0; i<guns; i++) {
			// With two guns, i - 0.5 gives -0.5 and +0.5; times gunSpacing * 2 (1.2), the guns sit
			// at ±0.6.
			Vector3 gunPos = transform.position + new Vector3((i - (guns - 1) / 2.0f) * gunSpacing * 2, 0, 0);
			
			// The straight shot always fires; the ±15 degree side shots fire only during spread
			// attack, giving up to six shots with two guns.
			for(int way=-1; way<=1; way++) {
				if(way != 0 && !buffActive[1]) {
					continue;
				}
				Bullet shotScript = (Instantiate(shot, gunPos, Quaternion.Euler(0, way * 15, 0)) as GameObject).GetComponent<Bullet>();
				if(buffActive[2]) {
					shotScript.damage *= 2;
				}
				shotScript.homing = buffActive[3];
			}
		}
	}
	
	private void DrawCoins() {
		foreach(GameObject coin in GameObject.FindGameObjectsWithTag("Coin")) {
			float distance = Vector3.Distance(coin.transform.position, transform.position);
			// Vector3.Lerp clamps its fraction to 1, so a coin closer than one step lands on the
			// plane. At distance 6 and dt 0.02, the coin moves 0.3 units.
			if(distance < magnetRadius) {
				// magnetSpeed units a second, faster than the coin's own drift, so it is caught.
				coin.transform.position = Vector3.Lerp(coin.transform.position, transform.position, magnetSpeed * Time.deltaTime / distance);
			}
		}
	}
	
	public void ApplyDamage(float damage) {
		// Hits are dropped when the plane is dead or invincible, so PlayerDie goes out once and
		// absorbed hits don't reset lastHit.
		if(!IsAlive() || buffActive[0]) {
			return;
		}
		
		lastHit = Time.time;
		// Health stops at 0, but the broadcast still carries the full damage, as a negative value.
		health = Mathf.Max(health - damage, 0);
		Messenger.Broadcast<float>("PlayerTakingDamage", -damage);
		// This needs a main camera carrying CameraShake.
		Camera.mainCamera.GetComponent<CameraShake>().Shake(2, 0.5f);
		
		if(!IsAlive()) {
			Messenger.Broadcast<GameObject>("PlayerDie", gameObject);
		}
	}
	
	public void UpdateHealth(float healthValue) {
		// The broadcast carries healthValue as asked, even when the cap at originHealth grants
		// less.
		health = Mathf.Min(health + healthValue, originHealth);
		Messenger.Broadcast<float>("PlayerGainHealth", healthValue);
	}
	
	#region Power-ups
	public void StartInvincibility(float lifeSpan) {
		// UpdateBuffs hides the shield again when buff 0 ends.
		shield.active = true;
		StartBuff(0, lifeSpan);
	}
	
	public void StartSpreadAttack(float lifeSpan) {
		StartBuff(1, lifeSpan);
	}
	
	public void StartDoubleDamage(float lifeSpan) {
		StartBuff(2, lifeSpan);
	}
	
	public void StartHomingMissile(float lifeSpan) {
		StartBuff(3, lifeSpan);
	}
	
	// A new pick-up restarts the time.
	private void StartBuff(int id, float lifeSpan) {
		buffActive[id] = true;
		buffWarned[id] = false;
		buffEnd[id] = Time.time + lifeSpan;
		// For buff 2 this sends "PlayerDoubleDamageStart" with the life span.
		Messenger.Broadcast<float>("Player" + buffNames[id] + "Start", lifeSpan);
	}
	
	private void UpdateBuffs() {
		for(int id=0; id<buffActive.Length; id++) {
			if(!buffActive[id]) {
				continue;
			}
			// The warning goes out aboutToStopTime before the end and carries the seconds left. A
			// life span under that fires it on the next update.
			if(!buffWarned[id] && Time.time >= buffEnd[id] - aboutToStopTime) {
				buffWarned[id] = true;
				Messenger.Broadcast<float>("Player" + buffNames[id] + "AboutToStop", buffEnd[id] - Time.time);
			}
			// The stop is checked after the warning, so a long frame can send both at once.
			if(Time.time >= buffEnd[id]) {
				buffActive[id] = false;
				if(id == 0) {
					shield.active = false;
				}
				Messenger.Broadcast("Player" + buffNames[id] + "Stop");
			}
		}
	}
	#endregion
	
	#region Consumables
	public void StartBombing() {
		// Consumable slots are 0 bomb, 1 repair and 2 flare; with a count of zero nothing happens.
		if(armoryData.consumablesAmount[0] > 0) {
			armoryData.consumablesAmount[0]--;
			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
				// Tagged enemies without ApplyDamage are skipped without an error.
				enemy.SendMessage("ApplyDamage", bombDamage, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public void StartRepair() {
		if(armoryData.consumablesAmount[1] > 0) {
			armoryData.consumablesAmount[1]--;
			Messenger.Broadcast("StartFieldRepair");
			// This heals exactly the missing health.
			UpdateHealth(originHealth - health);
		}
	}
	
	public void StartFlare() {
		if(armoryData.consumablesAmount[2] > 0) {
			armoryData.consumablesAmount[2]--;
			Instantiate(flare, transform.position, Quaternion.identity);
		}
	}
	#endregion
}
