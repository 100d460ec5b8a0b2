/*
 * Drives the in-game HUD: it listens on Messenger for health, gold, wave, kill, mission, pause and
 * power-up events and updates the labels, health bar, power-up indicators and pause menu to match.
 * Awake finds the shared LevelInfo. Start hides the optional pieces, records the starting gold and
 * medals, shows the equipped consumable and plays the intro slide-in. OnEnable and OnDisable add
 * and remove the listeners in pairs. Each power-up goes start, then about-to-stop (blink for the
 * given time), then stop, and a new start cancels an unfinished blink.
 */
using UnityEngine;
using System.Collections;

public class GUIInterface : MonoBehaviour
{
	public WarningSplash warningController;
	public GameObject leftAnchor;
	public GameObject centerAnchor;
	public GameObject rightAnchor;
	public GameObject healthBar;
	public GameObject UIBg;
	public GameObject killsText;
	public GameObject goldText;
	public GameObject waveText;
	public GameObject medalsText;
	public GameObject leftButton;		// For iTweening
	public GameObject rightButton;		// For iTweening
	public GameObject btnBomb;			// Activated if player selects super bomb
	public GameObject btnFlare;			// Activated if player selects flare
	public GameObject btnRepair;		// Activated if player selects repair kit
	public GameObject btnPause;
	public GameObject ammoText;
	public GameObject buttonHalo;
	public GameObject pauseMenu;
	public GameObject fadeLayer;
	
	public GameObject tutorialX;		// X meter indicator for tutorial
	public GameObject tutorialY;		// Y meter indicator for tutorial
	public GameObject tutorialJoypad;	// Acceleration control indicator for tutorial
	public GameObject tutorialShoot;	// Tap targets to shoot indicator for tutorial
	public GameObject tutorialShootJoypad;	// Tutorial explaining use of shoot button
	public GameObject tutorialComplete;	// Tutorial completion notice

	public GameObject doubleDamageIndicator;
	public GameObject spreadShotIndicator;
	public GameObject invincibleIndicator;
	public GameObject homingMissileIndicator;
	
	public GameObject joystickLeft;
	public GameObject joystickRight;
	
	public GameObject pauseCalibrateButton;						// The textures that must be disabled in pause menu when using custom control
	public GameObject pauseCalibrateText;
	
	/// <summary>
	/// Handles of running blink coroutines, kept so that a fresh start of the same power-up can
	/// destroy an unfinished blink.
	/// </summary>
	private CoroutineBase doubleDamageStopCoroutine;
	private CoroutineBase spreadShotStopCoroutine;
	private CoroutineBase invincibleStopCoroutine;
	private CoroutineBase homingMissileStopCoroutine;
	/// <summary>
	/// Totals read once at Start; the gold and medal events add this level's gains to them for
	/// display.
	/// </summary>
	private int startGold;
	private int startMedals;

	/// <summary>
	/// Filled in Awake by a tag lookup when not assigned; PauseMissionsList and TapToClose read it
	/// through this component on the root.
	/// </summary>
	[HideInInspector]
	public LevelInfo levelData;
	/// <summary>
	/// Seconds taken by the side buttons' fade-in started in IntroAnim.
	/// </summary>
	public float introAnimLength = 3.0f;

	void Awake()
	{
		// Awake runs before any Start, so Start can rely on levelData. The chained GetComponent
		// throws if no object carries the GameController tag.
		if(levelData == null)
		{
			levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		}
	}
	
	void Start()
	{
		// Optional pieces start hidden. The two joypad tutorial objects are not touched here, and
		// the halo starts visible.
		fadeLayer.active = false;
		pauseMenu.active = false;

		tutorialX.active = false;
		tutorialY.active = false;
		tutorialShoot.active = false;
		tutorialComplete.active = false;
		
		doubleDamageIndicator.active = false;
		spreadShotIndicator.active = false;
		invincibleIndicator.active = false;
		homingMissileIndicator.active = false;
		buttonHalo.active = true;
		
		// Refresh user statuses
		startGold = levelData.armoryData.playerGold;
		startMedals = levelData.recordsData.totalMedals;
		goldText.GetComponent<UILabel>().text = startGold.ToString();
		medalsText.GetComponent<UILabel>().text = startMedals.ToString();
		// EquipSpecial only turns buttons on, so the button of an unequipped consumable keeps
		// whatever state the scene gave it.
		EquipSpecial();
		
		IntroAnim();
	}
	
	/// <summary>
	/// Each listener added here has a removal in OnDisable with the same name, argument type and
	/// handler. A new event needs both, or its handler stays subscribed after this object is
	/// disabled.
	/// </summary>
	void OnEnable()
	{
		// Register event "PlayerTakingDamage"
		Messenger.AddListener<float>("PlayerTakingDamage", OnPlayerHealthChange);
		
		// Register event "PlayerGainHealth"
		Messenger.AddListener<float>("PlayerGainHealth", OnPlayerHealthChange);
		
		// Register event "ReceiveGold"
		Messenger.AddListener<int>("ReceiveGold", OnGoldChange);
		
		// Register event "WaveChange"
		Messenger.AddListener<int>("WaveChange", OnWaveChange);
		
		// Register event "PauseButtonPress"
		Messenger.AddListener<bool>("PauseButtonPress", OnPauseButtonPress);
		
		// Register event "EnemyDie"
		Messenger.AddListener<GameObject>("EnemyDie", OnEnemyDie);
		
		// Register event "MissionAccomplished"
		Messenger.AddListener<Mission>("MissionAccomplished", OnMissionAccomplished);

		// Register event "PlayerInvincibilityStart"
		Messenger.AddListener<float>("PlayerInvincibilityStart", OnPlayerInvincibilityStart);
		
		// Register event "PlayerInvincibilityAboutToStop"
		Messenger.AddListener<float>("PlayerInvincibilityAboutToStop", OnPlayerInvincibilityAboutToStop);
		
		// Register event "PlayerInvincibilityStop"
		Messenger.AddListener("PlayerInvincibilityStop", OnPlayerInvincibilityStop);
		
		// Register event "PlayerSpreadAttackStart"
		Messenger.AddListener<float>("PlayerSpreadAttackStart", OnPlayerSpreadAttackStart);
		
		// Register event "PlayerSpreadAttackAboutToStop"
		Messenger.AddListener<float>("PlayerSpreadAttackAboutToStop", OnPlayerSpreadAttackAboutToStop);
		
		// Register event "PlayerSpreadAttackStop"
		Messenger.AddListener("PlayerSpreadAttackStop", OnPlayerSpreadAttackStop);
		
		// Register event "PlayerDoubleDamageStart"
		Messenger.AddListener<float>("PlayerDoubleDamageStart", OnPlayerDoubleDamageStart);
		
		// Register event "PlayerDoubleDamageAboutToStop"
		Messenger.AddListener<float>("PlayerDoubleDamageAboutToStop", OnPlayerDoubleDamageAboutToStop);
		
		// Register event "PlayerDoubleDamageStop"
		Messenger.AddListener("PlayerDoubleDamageStop", OnPlayerDoubleDamageStop);
		
		// Register event "PlayerHomingMissileStart"
		Messenger.AddListener<float>("PlayerHomingMissileStart", OnPlayerHomingMissileStart);
		
		// Register event "PlayerHomingMissileAboutToStop"
		Messenger.AddListener<float>("PlayerHomingMissileAboutToStop", OnPlayerHomingMissileAboutToStop);
		
		// Register event "PlayerHomingMissileStop"
		Messenger.AddListener("PlayerHomingMissileStop", OnPlayerHomingMissileStop);
	}
	
	void OnDisable()
	{
		// Unregister all events
		try
		{
			Messenger.RemoveListener<float>("PlayerTakingDamage", OnPlayerHealthChange);
			Messenger.RemoveListener<float>("PlayerGainHealth", OnPlayerHealthChange);
			Messenger.RemoveListener<int>("ReceiveGold", OnGoldChange);
			Messenger.RemoveListener<int>("WaveChange", OnWaveChange);
			Messenger.RemoveListener<bool>("PauseButtonPress", OnPauseButtonPress);
			Messenger.RemoveListener<GameObject>("EnemyDie", OnEnemyDie);
			Messenger.RemoveListener<Mission>("MissionAccomplished", OnMissionAccomplished);
			Messenger.RemoveListener<float>("PlayerInvincibilityStart", OnPlayerInvincibilityStart);
			Messenger.RemoveListener<float>("PlayerInvincibilityAboutToStop", OnPlayerInvincibilityAboutToStop);
			Messenger.RemoveListener("PlayerInvincibilityStop", OnPlayerInvincibilityStop);
			Messenger.RemoveListener<float>("PlayerSpreadAttackStart", OnPlayerSpreadAttackStart);
			Messenger.RemoveListener<float>("PlayerSpreadAttackAboutToStop", OnPlayerSpreadAttackAboutToStop);
			Messenger.RemoveListener("PlayerSpreadAttackStop", OnPlayerSpreadAttackStop);
			Messenger.RemoveListener<float>("PlayerDoubleDamageStart", OnPlayerDoubleDamageStart);
			Messenger.RemoveListener<float>("PlayerDoubleDamageAboutToStop", OnPlayerDoubleDamageAboutToStop);
			Messenger.RemoveListener("PlayerDoubleDamageStop", OnPlayerDoubleDamageStop);
			Messenger.RemoveListener<float>("PlayerHomingMissileStart", OnPlayerHomingMissileStart);
			Messenger.RemoveListener<float>("PlayerHomingMissileAboutToStop", OnPlayerHomingMissileAboutToStop);
			Messenger.RemoveListener("PlayerHomingMissileStop", OnPlayerHomingMissileStop);
		}
		catch(Messenger.ListenerException e)
        {
            Debug.Log("Cannot remove some listeners.\n" + e.Message);
            Messenger.Cleanup();
        }
	}
	
	/*****************************
	** Start event listener part *
	*****************************/
	void OnPlayerHealthChange(float healthModifier)	// Event "PlayerTakingDamage" or "PlayerGainHealth"
	{
		Player player = levelData.playerData;
		// The event value is ignored and health is read from the player, so damage and healing
		// share this handler. The bar is 154 wide at full health, and a health fraction of 0.5
		// gives 77.
		healthBar.transform.localScale = new Vector3((player.health/player.originHealth) * 154, healthBar.transform.localScale.y, healthBar.transform.localScale.z);
	}
	
	void OnGoldChange(int newGold)	// Event "ReceiveGold"
	{
		// The event value is added to the gold at the level's start, so it has to be the gold
		// earned this level and not the new total; the waves' saves add to the stored gold.
		goldText.GetComponent<UILabel>().text = (startGold + newGold).ToString();
	}
	
	void OnWaveChange(int newWave)	// Event "WaveChange"
	{
		waveText.GetComponent<UILabel>().text = newWave.ToString();
	}
	
	void OnEnemyDie(GameObject theEnemy)	// Event "EnemyDie"
	{
		// Kills come from scoreData, not from the event argument, and are shown as three spaced
		// digits; SpaceyNumber returns null above 999.
		killsText.GetComponent<UILabel>().text = SpaceyNumber(levelData.scoreData.kills, 3);
	}
	
	void OnMissionAccomplished(Mission theMission)	// Event "MissionAccomplished"
	{
		// Total shown = medals at the level's start + medals this level + this reward, which
		// assumes scoreData.medals does not yet include the reward.
		medalsText.GetComponent<UILabel>().text = (startMedals + levelData.scoreData.medals + theMission.medalReward).ToString();
		// Re-shows the halo, which pausing hides.
		buttonHalo.active = true;
		
		// The message index is handed to WarningSplash as is; the power-up starts below do the
		// same with their own indices.
		warningController.StartMessage(8);
	}
	
	void OnPauseButtonPress(bool state)	// Event "PauseButtonPress"
	{
		if(state)	// It's true, meaning game is paused
		{
			// Only the side buttons' colliders are turned off, so they stop taking taps while the
			// menu is open but stay visible.
			EnableButtons(false);
			buttonHalo.active = false;
			pauseMenu.SetActiveRecursively(true);
			
			// selectedControl 0 shows on-screen joysticks, which would overlap the menu, and
			// offers no calibration; any other value shows the calibrate button and text.
			if(levelData.scoreData.selectedControl == 0)	// Using default control
			{
				joystickLeft.active = false;
				joystickRight.active = false;
				
				pauseCalibrateButton.SetActiveRecursively(false);
				pauseCalibrateText.active = false;
			}
			else		// Using custom control
			{
				pauseCalibrateButton.SetActiveRecursively(true);
				pauseCalibrateText.active = true;
			}
		}
		else		// Game resume, stop pausing
		{
			EnableButtons(true);
			// The calibrate button is not reset on resume; the next pause sets it again for either
			// control.
			pauseMenu.SetActiveRecursively(false);
			
			if(levelData.scoreData.selectedControl == 0)	// Using default control
			{
				joystickLeft.active = true;
				joystickRight.active = true;
			}
		}
	}
	
	void OnPlayerInvincibilityStart(float time)	// Event "PlayerInvincibilityStart"
	{
		// A blink that is still running ends by hiding its indicator, so it is destroyed before a
		// restarted power-up shows the indicator again. The time argument is unused here; blink
		// length comes from the about-to-stop event.
		if(invincibleStopCoroutine != null && !invincibleStopCoroutine.isFinished)
		{
			CoroutineManager.DestroyCoroutine(invincibleStopCoroutine);
		}
		
		invincibleIndicator.active = true;
		warningController.StartMessage(6);
	}
	
	void OnPlayerSpreadAttackStart(float time)	// Event "PlayerSpreadAttackStart"
	{
		if(spreadShotStopCoroutine != null && !spreadShotStopCoroutine.isFinished)
		{
			CoroutineManager.DestroyCoroutine(spreadShotStopCoroutine);
		}

		spreadShotIndicator.active = true;
		warningController.StartMessage(4);
	}
	
	void OnPlayerDoubleDamageStart(float time)	// Event "PlayerDoubleDamageStart"
	{
		if(doubleDamageStopCoroutine != null && !doubleDamageStopCoroutine.isFinished)
		{
			CoroutineManager.DestroyCoroutine(doubleDamageStopCoroutine);
		}
		
		doubleDamageIndicator.active = true;
		warningController.StartMessage(5);
	}
	
	void OnPlayerHomingMissileStart(float time)	// Event "PlayerHomingMissileStart"
	{
		if(homingMissileStopCoroutine != null && !homingMissileStopCoroutine.isFinished)
		{
			CoroutineManager.DestroyCoroutine(homingMissileStopCoroutine);
		}
		
		homingMissileIndicator.active = true;
		warningController.StartMessage(7);
	}
	
	void OnPlayerInvincibilityAboutToStop(float time)	// Event "PlayerInvincibilityAboutToStop"
	{
		// The time is passed to BlinkIndicator as the blink length, and the handle is kept so a
		// new start can cancel this blink.
		invincibleStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(invincibleIndicator, time));
	}
	
	void OnPlayerSpreadAttackAboutToStop(float time)	// Event "PlayerSpreadAttackAboutToStop"
	{
		spreadShotStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(spreadShotIndicator, time));
	}

	void OnPlayerDoubleDamageAboutToStop(float time)	// Event "PlayerDoubleDamageAboutToStop"
	{
		doubleDamageStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(doubleDamageIndicator, time));
	}
	
	void OnPlayerHomingMissileAboutToStop(float time)	// Event "PlayerHomingMissileAboutToStop"
	{
		homingMissileStopCoroutine = CoroutineManager.StartCoroutine(BlinkIndicator(homingMissileIndicator, time));
	}
	
	void OnPlayerInvincibilityStop()		// Event "PlayerInvincibilityStop"
	{
		// Stop only hides the indicator; any blink coroutine is left to run out on its own.
		invincibleIndicator.active = false;
	}

	void OnPlayerSpreadAttackStop()		// Event "PlayerSpreadAttackStop"
	{
		spreadShotIndicator.active = false;
	}
	
	void OnPlayerDoubleDamageStop()		// Event "PlayerDoubleDamageStop"
	{
		doubleDamageIndicator.active = false;
	}

	void OnPlayerHomingMissileStop()		// Event "PlayerHomingMissileStop"
	{
		homingMissileIndicator.active = false;
	}
	/***************************
	** End event listener part *
	***************************/
	
	void EquipSpecial()
	{
		// The equipped value 1, 2 or 3 picks consumable slot 0, 1 or 2, and the button shows only
		// if that slot has a positive amount. Any other value, such as 0, shows no button.
		switch(levelData.armoryData.consumablesEquipped)
		{
		case 1:					// Equip super bomb
			if(levelData.armoryData.consumablesAmount[0] > 0)
			{
				btnBomb.active = true;
				ammoText.active = true;
			}
			break;
		case 2: 				// Equip repair kit
			if(levelData.armoryData.consumablesAmount[1] > 0)
			{
				btnRepair.active = true;
				ammoText.active = true;
			}
			break;
		case 3:					// Equip flare
			if(levelData.armoryData.consumablesAmount[2] > 0)
			{
				btnFlare.active = true;
				ammoText.active = true;
			}
			break;
		}
	}
	
	void IntroAnim()
	{
		// Each anchor slides in from off its place: the left one from 215 units left of where it
		// is, and the centre one from 70 units above after a quarter second.
		iTween.MoveFrom(leftAnchor, iTween.Hash("x", leftAnchor.transform.position.x - 215, "time", 2.0f, "delay", 1.0f, "easetype", iTween.EaseType.easeOutExpo));
		// Unlike the left anchor, the right one starts from an absolute x of half the screen width
		// plus 215, not from its own position.
		iTween.MoveFrom(rightAnchor, iTween.Hash("x", Screen.width/2 + 215f, "time", 2.0f, "delay", 1.0f, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveFrom(centerAnchor, iTween.Hash("y", centerAnchor.transform.position.y + 70, "time", 1.0f, "delay", 0.25f, "easetype", iTween.EaseType.easeInOutExpo));
		// Drives UpdateAlpha from 0 to 1 over introAnimLength seconds, fading the side buttons in
		// while the anchors move.
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", introAnimLength, "easetype", iTween.EaseType.linear, "onupdate", "UpdateAlpha"));
	}
	
	void UpdateAlpha(float alpha)
	{
		// Colours are set to white with the given alpha, so any tint on these widgets is replaced.
		// The right button gets only its sprites faded, not its labels.
		foreach(UISprite children in leftButton.GetComponentsInChildren<UISprite>())
		{
			children.color = new Color(1.0f, 1.0f, 1.0f, alpha);
		}
		
		foreach(UILabel children in leftButton.GetComponentsInChildren<UILabel>())
		{
			children.color = new Color(1.0f, 1.0f, 1.0f, alpha);
		}
		
		foreach(UISprite children in rightButton.GetComponentsInChildren<UISprite>())
		{
			children.color = new Color(1.0f, 1.0f, 1.0f, alpha);
		}
	}
	
	public void EnableButtons(bool active)
	{
		// Collects colliders from the whole hierarchy under each button, including inactive ones?
		// No: GetComponentsInChildren without arguments skips inactive objects, so colliders on
		// objects hidden at the time keep their state.
		Collider[] lCollider = leftButton.GetComponentsInChildren<Collider>();
		Collider[] rCollider = rightButton.GetComponentsInChildren<Collider>();
		
		foreach(Collider lChildren in lCollider)
		{
			lChildren.enabled = active;
		}
		
		foreach(Collider rChildren in rCollider)
		{
			rChildren.enabled = active;
		}
	}
	
	public string SpaceyNumber(int number, int maxChar)
	{
		// Writes exactly maxChar digits with leading zeros and a space between each. For 42 and 3:
		// 42/1000 is 0, so the loop gives 0, then 4, then 2, making "0 4 2".
		string returnString = string.Empty;
		int temp = number;
		
		// Rejects numbers with more than maxChar digits. For 1000 and 3, 1000/1000 is 1, so the
		// error is logged and null returned.
		if(number/(int)Mathf.Pow(10,maxChar) < 1)
		{
			for(int i = maxChar-1; i >= 0; i--)
			{
				int value = temp/(int)Mathf.Pow(10,i);
				// Keeps only the lower digits for the next pass; 42 % 100 stays 42, then 42 % 10
				// leaves 2.
				temp = temp%(int)Mathf.Pow(10,i);
				
				if(i == 0)
				{
					returnString += value.ToString();
				}
				else
				{
					returnString = returnString + value.ToString() + " ";
				}
			}
			
			return returnString;
		}
		else
		{
			Debug.LogError("Number exceeds maximum character");
			return null;
		}
	}
	
	/// <summary>
	/// Returns IEnumerable for CoroutineManager, not Unity's StartCoroutine, and uses that
	/// manager's WaitForSeconds.
	/// </summary>
	IEnumerable BlinkIndicator(GameObject indicator, float timer)
	{
		float startingTime = Time.time;
		
		// Toggles visibility every quarter second until timer seconds have passed, so a timer of 2
		// gives about eight toggles.
		while(Time.time < startingTime + timer)
		{
			if(indicator.active)
			{
				indicator.active = false;
			}
			else
			{
				indicator.active = true;
			}
			
			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
		
		// Ends hidden whatever the toggle count, which is why a restart must destroy this
		// coroutine first.
		indicator.active = false;
	}
}
