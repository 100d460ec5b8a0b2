/*
 * Runs one play session of a level and drives it through a timed state machine that goes from
 * tutorial to waves of regular enemies, a boss warning, a boss fight, back to the next wave, and
 * finally an end-of-game fade. Start finds the tagged GUI, score, save and audio objects, spawns
 * and sets up the chosen pilot and camera mode, and registers the five nested state classes with
 * TFSM.Instance. Nothing ticks until the "GameIntroDone" message arrives; from then on ExecuteFSM
 * calls TFSM.Instance.Execute every 0.25 s. Transitions come from state return values and from
 * Messenger handlers calling AlterState, and run progress is added to the saved records at each
 * wave start and at game end.
 */
using UnityEngine;
using System.Collections;

public class LevelInfo : MonoBehaviour, ITFSMClient {
	
	#region Public Members, Can be Changed in Editor
	
	[HideInInspector]
	public GameObject playerObject;
	[HideInInspector]
	public Player playerData;

	[HideInInspector]
	public GameObject guiObject;
	[HideInInspector]
	public GUIInterface guiData;
	
	[HideInInspector]
	public GameObject scoreObject;
	[HideInInspector]
	public CurrentScore scoreData;

	[HideInInspector]
	public GameObject saveObject;
	[HideInInspector]
	public SaveGameController saveController;
	[HideInInspector]
	public SavedMissions missionsData;
	[HideInInspector]
	public ArmoryStatus armoryData;
	[HideInInspector]
	public PlayerRecords recordsData;
	[HideInInspector]
	public SavedOptions optionsData;
	
	[HideInInspector]
	public GameObject audioObject;

	[HideInInspector]
	public EnemyStats enemyData;
	
	/// <summary>
	/// Set by OnPauseButtonPress; Update reads it to decide whether Escape resumes or pauses.
	/// </summary>
	public bool isPaused;
	/// <summary>
	/// Pilot prefabs; any left empty in the editor are loaded from Resources the first time
	/// SpawnPlayer needs them.
	/// </summary>
	public GameObject playerUS;
	public GameObject playerUK;
	public GameObject playerRUS;
	public GameObject playerFrench;
	public GameObject playerInd;
	
	#endregion
	
	#region Private Members
	private FlurryController flurryController;
	
	/// <summary>
	/// Backing fields for the ITFSMClient properties; SpawnBoss reads previousState directly to
	/// learn which state came before it.
	/// </summary>
	private TFSMState currentState;
	private TFSMState previousState;
	
	/// <summary>
	/// Loop flag for ExecuteFSM; OnEndingGame clears it, so the FSM stops ticking at its next
	/// check.
	/// </summary>
	private bool fsmIsRunning;
	private UIFilledSprite fadeLayerUI;
	
	/// <summary>
	/// Handle to the ExecuteFSM coroutine, which RegularEnemySpawn pauses and resumes around its
	/// wave warning; it stays unset until OnGameIntroDone runs.
	/// </summary>
	private CoroutineBase executingFSM;
	/// <summary>
	/// Gold, medals, kills and missions completed as of the last SaveGameWave, in that order; it
	/// starts at zeros, so the first save adds the run's full values.
	/// </summary>
	private int[] savedRun = new int[4];
	#endregion
	
	#region Initialization Functions
	/// <summary>
	/// The lookups must succeed before ResetLevel, because SpawnPlayer and the states read guiData,
	/// scoreData and the save components directly.
	/// </summary>
	void Start () {
		guiObject = GameObject.FindGameObjectWithTag("GUI");
		scoreObject = GameObject.FindGameObjectWithTag("Score");
		saveObject = GameObject.FindGameObjectWithTag("Saved Game");
		audioObject = GameObject.FindGameObjectWithTag("Audio");
		
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		
		// Application.Quit does not end this method, and it is ignored in the editor, so the lines
		// after a failed lookup still run.
		if (guiObject) {
			guiData = guiObject.GetComponent<GUIInterface>();
			guiData.levelData = this;
		} else {
			Debug.LogError("No GUI present in this level");
			Application.Quit();
		}
		
		if (scoreObject) {
			scoreData = scoreObject.GetComponent<CurrentScore>();
		} else {
			Debug.LogError("No score object present in this level");
			Application.Quit();
		}
		
		if(saveObject) {
			saveController = saveObject.GetComponent<SaveGameController>();
			missionsData = saveObject.GetComponent<SavedMissions>();
			armoryData = saveObject.GetComponent<ArmoryStatus>();
			recordsData = saveObject.GetComponent<PlayerRecords>();
			optionsData = saveObject.GetComponent<SavedOptions>();
		} else {
			Debug.LogError("No saved game detected");
			Application.Quit();
		}
		
		if(!audioObject) {
			Debug.LogError("No audio object in this level");
			Application.Quit();
		}
		
		// EnemyStats is read from this same object and supplies every wave and boss table used by
		// the state classes; fadeLayerUI needs guiData, so it must come after the GUI lookup.
		enemyData = GetComponent<EnemyStats>();
		fadeLayerUI = guiData.fadeLayer.GetComponent<UIFilledSprite>();
		
		ResetLevel();
	}
	
	/// <summary>
	/// Prepares a fresh session without starting it: the states are only registered here, and
	/// ticking begins later in OnGameIntroDone.
	/// </summary>
	private void ResetLevel() {
		SpawnPlayer();
		scoreData.ResetScore();
		GetComponent<MissionsController>().InitializeMissions();
		AudioController.StopMusic();
		StartFSM();
	}
	
	/// <summary>
	/// Player.Idle's static control type, game mode and input references are set before the pilot
	/// prefab is instantiated.
	/// </summary>
	private void SpawnPlayer() {
		Player.Idle.controlType = scoreData.selectedControl;
		Player.Idle.gameMode = scoreData.selectedMode;
		
		// Control type 0 turns on the two on-screen joysticks; any other value hides them and
		// clears the references, which makes Player.Idle.fireButton null for tutorial step 12.
		if(scoreData.selectedControl == 0) {
			guiData.joystickLeft.active = true;
			guiData.joystickRight.active = true;
			
			Player.Idle.analogPad = guiData.joystickLeft.GetComponent<Joystick>();
			Player.Idle.fireButton = guiData.joystickRight.GetComponent<Joystick>();
		} else {
			guiData.joystickLeft.active = false;
			guiData.joystickRight.active = false;
			
			Player.Idle.analogPad = null;
			Player.Idle.fireButton = null;
		}
		
		// A selectedPilot outside 0 to 4 instantiates nothing, so the tag lookup below then fails.
		switch(scoreData.selectedPilot) {
			case 0:
				if(playerUS == null) {
					playerUS = Resources.Load("PlayerUS", typeof(GameObject)) as GameObject;
				}
				Instantiate(playerUS, Vector3.zero, Quaternion.identity);
				break;
				
			case 1:
				if(playerRUS == null) {
					playerRUS = Resources.Load("PlayerRUS", typeof(GameObject)) as GameObject;
				}			
				Instantiate(playerRUS, Vector3.zero, Quaternion.identity);
				break;
				
			case 2:
				if(playerUK == null) {
					playerUK = Resources.Load("PlayerUK", typeof(GameObject)) as GameObject;
				}
				Instantiate(playerUK, Vector3.zero, Quaternion.identity);
				break;
				
			case 3:
				if(playerFrench == null) {
					playerFrench = Resources.Load("PlayerFrench", typeof(GameObject)) as GameObject;
				}
				Instantiate(playerFrench, Vector3.zero, Quaternion.identity);
				break;
				
			case 4:
				if(playerInd == null) {
					playerInd = Resources.Load("PlayerEndonesa", typeof(GameObject)) as GameObject;
				}
				Instantiate(playerInd, Vector3.zero, Quaternion.identity);
				break;
				
		}
		
		// The spawned player is found again by its "Player" tag, so a prefab without that tag ends
		// up in the error branch.
		playerObject = GameObject.FindGameObjectWithTag("Player");
		if(playerObject) {
			playerData = playerObject.GetComponent<Player>();
		} else {
			Debug.LogError("No player is present in this level");
			Application.Quit();
		}
		
		// Mode 0 keeps the camera where it is, with a far near-clip plane, shake on and the force
		// field visible; mode 1 parents the camera to the player with a close near-clip plane, no
		// shake and no force field, and raises it to 0.8 instead of 0.5 for pilot 4. Any other
		// mode, including 2, leaves the camera untouched.
		switch(scoreData.selectedMode) {
			case 0:
				Camera.mainCamera.nearClipPlane = 5;
				Camera.mainCamera.GetComponent<CameraShake>().shakeEnabled = true;
				playerData.forceField.renderer.enabled = true;
				break;
				
			case 1:
				Camera.mainCamera.gameObject.transform.parent = playerObject.transform;
				if(scoreData.selectedPilot == 4) {
					Camera.mainCamera.transform.localPosition = new Vector3(0, 0.8f, -0.5f);
				} else {
					Camera.mainCamera.transform.localPosition = new Vector3(0, 0.5f, -0.5f);
				}
				
				Camera.mainCamera.nearClipPlane = 0.1f;
				Camera.mainCamera.GetComponent<CameraShake>().shakeEnabled = false;
				playerData.forceField.renderer.enabled = false;
				break;
		}
		
		flurryController.EventGameSessionBeginStart();
	}
	
	/// <summary>
	/// Mode 2 runs at 2.0x and every other mode at 1.2x; this is called at each wave start and on
	/// unpause, so that speed is in effect during waves and bosses.
	/// </summary>
	private void DetermineGameSpeed() {
		if(scoreData.selectedMode == 2) {
			Time.timeScale = 2.0f;
		} else {
			Time.timeScale = 1.2f;
		}	
	}
	
	private void SaveGameWave() {
		// Only what the run gained since the last wave's save is added.
		int[] run = new int[] {scoreData.gold, scoreData.medals, scoreData.kills, scoreData.missionsCompleted};
		// For example, if gold was 150 at the last save and is 200 now, 50 is added here and to
		// the armory gold below.
		recordsData.totalGold += run[0] - savedRun[0];
		recordsData.totalMedals += run[1] - savedRun[1];
		recordsData.totalKills += run[2] - savedRun[2];
		recordsData.totalMissionsCompleted += run[3] - savedRun[3];

		armoryData.playerGold += run[0] - savedRun[0];
		// The new snapshot replaces the old array, so the next call measures from this point.
		savedRun = run;

		saveController.SaveArmoryStatus();
		saveController.SavePlayerRecords();
		saveController.SaveMissionRecords();
	}
	#endregion
	
	#region All Listener Stuff

	/// <summary>
	/// Subscriptions live while the component is enabled and are removed in OnDisable.
	/// </summary>
	void OnEnable() {
		Messenger.AddListener<bool>("PauseButtonPress", OnPauseButtonPress);
		Messenger.AddListener("GameIntroDone", OnGameIntroDone);
		Messenger.AddListener("EndingGame", OnEndingGame);
		Messenger.AddListener<GameObject>("PlayerDie", OnPlayerDie);
		Messenger.AddListener("WarningFinish", OnWarningFinish);
		Messenger.AddListener<GameObject>("BossRemove", OnBossRemove);
	}

	/// <summary>
	/// If any removal throws Messenger.ListenerException, the rest of the try block is skipped, so
	/// Messenger.Cleanup is called after the log message.
	/// </summary>
	void OnDisable() {
		try {
			Messenger.RemoveListener<bool>("PauseButtonPress", OnPauseButtonPress);
			Messenger.RemoveListener("GameIntroDone", OnGameIntroDone);
			Messenger.RemoveListener("EndingGame", OnEndingGame);
			Messenger.RemoveListener<GameObject>("PlayerDie", OnPlayerDie);
			Messenger.RemoveListener("WarningFinish", OnWarningFinish);
			Messenger.RemoveListener<GameObject>("BossRemove", OnBossRemove);

		} catch (Messenger.ListenerException e) {

			Debug.Log("Cannot remove some listeners.\n" + e.Message);
			Messenger.Cleanup();

		}
	}
	
	/// <summary>
	/// Pausing freezes CoroutineManager coroutines, including ExecuteFSM, and drops timeScale to
	/// 0.00001; resuming restores the wave speed through DetermineGameSpeed rather than any earlier
	/// value.
	/// </summary>
	private void OnPauseButtonPress(bool state) {
		if(state) {
			isPaused = true;
			CoroutineManager.PauseAllCoroutines();
			Time.timeScale = 0.00001f;
		} else {
			isPaused = false;
			CoroutineManager.ResumeAllCoroutines();
			DetermineGameSpeed();
		}
	}
	
	/// <summary>
	/// The state is set to Tutorial before the ticking coroutine starts, so the first Execute runs
	/// Tutorial.
	/// </summary>
	private void OnGameIntroDone() {
		AlterState(typeof(Tutorial));
		executingFSM = CoroutineManager.StartCoroutine(ExecuteFSM());
	}
	
	/// <summary>
	/// Reached by the "EndingGame" message or, by name, from EndGame's iTween oncomplete. timeScale
	/// goes back to 1 before the "End" level loads.
	/// </summary>
	private void OnEndingGame() {
		fsmIsRunning = false;
		Time.timeScale = 1.0f;
		AudioController.StopAll();
		// What the run gained since the last wave's start is added, as a new wave would.
		SaveGameWave();
		saveController.SaveGameEnd(scoreData.wave, Time.timeSinceLevelLoad);
		Application.LoadLevel("End");
	}
	
	/// <summary>
	/// Any "PlayerDie" message switches straight to EndGame, whatever state is active.
	/// </summary>
	private void OnPlayerDie(GameObject playerObj) {
		AlterState(typeof(EndGame));
	}
	
	/// <summary>
	/// Only a warning that finishes during BossMessage brings on the boss; a warning that finishes
	/// in any other state is ignored.
	/// </summary>
	private void OnWarningFinish() {
		if(CurrentState.GetType() == typeof(BossMessage)) {
			AlterState(typeof(SpawnBoss));
		}
	}
	
	/// <summary>
	/// A removed boss starts the next wave, because RegularEnemySpawn.PrepareToExecute increments
	/// the wave.
	/// </summary>
	private void OnBossRemove(GameObject bossObj) {
		AlterState(typeof(RegularEnemySpawn));
	}
	#endregion
	
	#region TFSM related activities
	/// <summary>
	/// Part of ITFSMClient, so TFSM reads and assigns the active state through these properties.
	/// </summary>
	public TFSMState CurrentState {
		get {
			return currentState;
		}
		set {
			currentState = value;
		}
	}

	public TFSMState PreviousState {
		get {
			return previousState;
		}
		set {
			previousState = value;
		}
	}
	
	/// <summary>
	/// Each state is registered under LevelInfo's type; AlterState and the states' return values
	/// can only name these five.
	/// </summary>
	private void StartFSM() {
		TFSM.Instance.RegisterState<Tutorial>(this.GetType());
		TFSM.Instance.RegisterState<RegularEnemySpawn>(this.GetType());
		TFSM.Instance.RegisterState<BossMessage>(this.GetType());
		TFSM.Instance.RegisterState<SpawnBoss>(this.GetType());
		TFSM.Instance.RegisterState<EndGame>(this.GetType());
	}
	
	/// <summary>
	/// One TFSM step runs every 0.25 s of CoroutineManager time until fsmIsRunning is false;
	/// pausing executingFSM stops these steps.
	/// </summary>
	IEnumerable ExecuteFSM() {
		fsmIsRunning = true;
		
		while(fsmIsRunning) {
			TFSM.Instance.Execute(this);
			yield return new CoroutineManager.WaitForSeconds(0.25f);
		}
	}
	
	/// <summary>
	/// A forced transition used by message handlers and by Tutorial, separate from the Type that
	/// ExecuteStateLogic returns.
	/// </summary>
	private void AlterState(System.Type nextState) {
		TFSM.Instance.SetState(this, nextState);
	}
	#endregion
	
	#region FSM States Class
	/*
		1. Tutorial
		2. Spawning regular enemies
		3. Show Boss Warning
		4. Spawn the Boss
		5. Upon Player Death
	*/
	
	public class Tutorial : TFSMState {
		/// <summary>
		/// Tutorial step counter. It is public and static, and the odd values 1, 3, 5, 7, 9 and 11
		/// match no branch below, so at those values this state does nothing until tutorialState
		/// changes.
		/// </summary>
		public static int tutorialState;
		public static float startTime;
		
		private bool moveLeft;
		private bool moveRight;
		private bool moveUp;
		private bool moveDown;
		private bool shoot;
		private float shootTime;
		private float tutorialTimer;
		
		/// <summary>
		/// Step 8 skips the tutorial, and -1 starts it with a one-second wait.
		/// </summary>
		public override void PrepareToExecute(ITFSMClient obj) {
			LevelInfo theLevel = obj as LevelInfo;
			
			
			if(theLevel.optionsData.skipTutorial) {
				tutorialState = 8;
			} else {
				tutorialState = -1;
			}
			startTime = Time.time;
			shootTime = 0.0f;
			tutorialTimer = 5.0f;
			
			moveLeft = false;
			moveRight = false;
			moveUp = false;
			moveDown = false;
			shoot = false;
		}

		/// <summary>
		/// The keyboard path is -1, 0, 2, 4, 6 then 8, and the joystick path is -1, 0, 10, 12 then
		/// 8, each waiting at an odd value in between. Each check also passes once Time.time
		/// exceeds startTime plus 5 s, so after that a player who makes no moves still moves on.
		/// </summary>
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {			
			LevelInfo theLevel = obj as LevelInfo;
			
			if(tutorialState == -1) {
				if(Time.time > startTime + 1) {
					tutorialState++;
				}
			} else if(tutorialState == 0) {
				// Joystick users jump to 9, away from the keyboard steps 1 to 8.
				if(theLevel.scoreData.selectedControl == 0) {
					theLevel.guiData.tutorialJoypad.active = true;
					tutorialState = 9;
				} else {
					theLevel.guiData.tutorialX.active = true;
					tutorialState++;
				}
			} else if(tutorialState == 2) {
				// Positions are compared with absolute world coordinates, not offsets from
				// originPos: with movementLimit 9, x must go below -3 once and above 3 once.
				if(theLevel.playerObject.transform.position.x < -(theLevel.playerData.movementLimit/3.0f)) {
					moveLeft = true;
				} else if(theLevel.playerObject.transform.position.x > theLevel.playerData.movementLimit/3.0f) {
					moveRight = true;
				}
				
				if((moveLeft && moveRight)|| Time.time - startTime > tutorialTimer) {
					theLevel.guiData.tutorialY.active = true;
					tutorialState++;
				}
			} else if(tutorialState == 4) {
				// With heightLimit 8 the player must pass y above 2 and below -2.
				if(theLevel.playerObject.transform.position.y > theLevel.playerData.heightLimit/4.0f) {
					moveUp = true;
				} else if(theLevel.playerObject.transform.position.y < -(theLevel.playerData.heightLimit/4.0f)) {
					moveDown = true;
				}
				
				if((moveUp && moveDown) || Time.time - startTime > tutorialTimer) {
					theLevel.guiData.tutorialShoot.active = true;
					tutorialState++;
				}
			} else if(tutorialState == 6) {
				// shootTime keeps the first press or timeout, and the prompt completes one second
				// after it.
				if(Input.GetButton("Fire1") || Time.time - startTime > tutorialTimer) {
					shoot = true;
					
					if(shootTime == 0) {
						shootTime = Time.time;
					}
				}
				
				if(shoot && shootTime != 0 && Time.time > shootTime + 1) {
					theLevel.guiData.tutorialComplete.active = true;	
					tutorialState++;
				}
				
			} else if(tutorialState == 8) {
				// Marks the tutorial as seen in the saved options, so later sessions start at step
				// 8 and go straight to the first wave.
				theLevel.optionsData.skipTutorial = true;
				theLevel.AlterState(typeof(RegularEnemySpawn));
			} else if(tutorialState == 10) {
				// On the joystick path, all four directions are needed in one step, using the same
				// thresholds as steps 2 and 4.
				if(theLevel.playerObject.transform.position.x < -(theLevel.playerData.movementLimit/3.0f)) {
					moveLeft = true;
				} else if(theLevel.playerObject.transform.position.x > theLevel.playerData.movementLimit/3.0f) {
					moveRight = true;
				}
				
				if(theLevel.playerObject.transform.position.y > theLevel.playerData.heightLimit/4.0f) {
					moveUp = true;
				} else if(theLevel.playerObject.transform.position.y < -(theLevel.playerData.heightLimit/4.0f)) {
					moveDown = true;
				}
				
				if((moveLeft && moveRight && moveUp && moveDown) || Time.time - startTime > tutorialTimer) {
					theLevel.guiData.tutorialShootJoypad.active = true;
					tutorialState++;
				}
			} else if(tutorialState == 12) {
				// tapCount comes from the right joystick that SpawnPlayer set up for control type
				// 0.
				if(Player.Idle.fireButton.tapCount > 0 || Time.time - startTime > tutorialTimer) {
					shoot = true;
					
					if(shootTime == 0) {
						shootTime = Time.time;
					}
				}
				
				if(shoot && shootTime != 0 && Time.time > shootTime + 1) {
					theLevel.guiData.tutorialComplete.active = true;	
					// Both paths meet here at value 7, the same point the keyboard path reaches
					// after step 6.
					tutorialState = 7;
				}
			}
			
			return null;
		}
	}
	
	/// <summary>
	/// All fields are static and PrepareToExecute rebuilds them at every wave start, so wave data
	/// is shared by every instance of this state.
	/// </summary>
	public class RegularEnemySpawn : TFSMState {
		private static System.Collections.ArrayList enemyQueue;
		private static float[] lastSpawnTime;
		private static float[] spawnXPositions;
		private static int enemiesOnScreen;
		private static int spawnCount;
		private static int maxSpawnCount;
		
		private static int[] enemyPerSpawnPerWave;
		private static float[] spawnRatesPerWave;
		private static int curWave;
		
		private static int gameMode;
		
		/// <summary>
		/// Runs once per wave and always starts by incrementing the wave, so curWave is at least 1
		/// and the [curWave-1, i] table rows are valid.
		/// </summary>
		public override void PrepareToExecute(ITFSMClient obj) {
			LevelInfo theLevel = obj as LevelInfo;
			WarningSplash warningScript = theLevel.guiData.warningController;
			gameMode = theLevel.scoreData.selectedMode;
			
			// Each spawn adds one to enemiesOnScreen and each "EnemyDie" or "EnemyExit" message
			// takes one away; ExecutionDone removes these listeners.
			Messenger.AddListener<GameObject>("EnemyDie", OnEnemyGone);
			Messenger.AddListener<GameObject>("EnemyExit", OnEnemyGone);
			
			theLevel.scoreData.IncrementWave();
			if(theLevel.scoreData.wave >= 2) {
				warningScript.StartMessage(3);
				// Paused here as well: DelaySpawn only begins on a later frame, after the FSM's own
				// step, which could otherwise spawn planes under the warning.
				theLevel.executingFSM.Pause();
				CoroutineManager.StartCoroutine(DelaySpawn(3.0f, theLevel.executingFSM));
			}
			SetSpawnXPositions(theLevel.playerData);
			spawnCount = 0;
			enemiesOnScreen = 0;
			
			curWave = theLevel.scoreData.wave;
			// Spawn rounds allowed in this wave: wave 1 gives 8 and wave 3 gives 12.
			maxSpawnCount = 6 + (curWave*2);
			
			// lastSpawnTime starts at zeros, so a type's first round fires as soon as Time.time
			// exceeds its spawn rate.
			lastSpawnTime = new float[theLevel.enemyData.regularEnemies.Length];
			enemyPerSpawnPerWave = new int[theLevel.enemyData.regularEnemies.Length];
			spawnRatesPerWave = new float[theLevel.enemyData.regularEnemies.Length];
			enemyQueue = new System.Collections.ArrayList();
			
			theLevel.DetermineGameSpeed();
			
			// Stats are written onto the shared enemy objects, so every enemy instantiated from
			// them afterwards gets them.
			if(curWave <= theLevel.enemyData.definedWave) {
				for(int i=0; i<theLevel.enemyData.regularEnemies.Length; i++) {
					if(theLevel.enemyData.enemyPerSpawn[curWave-1,i] > 0) {
						RegularEnemy enemyScript = theLevel.enemyData.regularEnemies[i].GetComponent<RegularEnemy>();
					
						enemyScript.health = theLevel.enemyData.enemyHealth[curWave-1,i];
						enemyScript.damage = theLevel.enemyData.baseDamage[curWave-1,i];
						enemyScript.shootCooldown = theLevel.enemyData.rateOfFire[curWave-1,i];
						enemyScript.attackInterval = theLevel.enemyData.volleyFire[curWave-1,i];
						enemyScript.shotsPerAttack = theLevel.enemyData.shotsPerVolley[curWave-1,i];
					}
					
					enemyPerSpawnPerWave[i] = theLevel.enemyData.enemyPerSpawn[curWave-1,i];
					spawnRatesPerWave[i] = theLevel.enemyData.spawnRate[curWave-1,i];
				}
			} else {
				for(int i=0; i<theLevel.enemyData.regularEnemies.Length; i++) {
					RegularEnemy enemyScript = theLevel.enemyData.regularEnemies[i].GetComponent<RegularEnemy>();
					
					// Past the last defined wave, health and damage grow by 10% on each such wave,
					// on top of the previous values: 100 becomes 110, then 121. Fire rates and
					// spawn counts stay at the last defined row.
					enemyScript.health = enemyScript.health * 1.1f;
					enemyScript.damage = enemyScript.damage * 1.1f;
					enemyScript.shootCooldown = theLevel.enemyData.rateOfFire[theLevel.enemyData.definedWave-1,i];
					enemyScript.attackInterval = theLevel.enemyData.volleyFire[theLevel.enemyData.definedWave-1,i];
					enemyScript.shotsPerAttack = theLevel.enemyData.shotsPerVolley[theLevel.enemyData.definedWave-1,i];
					
					enemyPerSpawnPerWave[i] = theLevel.enemyData.enemyPerSpawn[theLevel.enemyData.definedWave-1,i];
					spawnRatesPerWave[i] = theLevel.enemyData.spawnRate[theLevel.enemyData.definedWave-1,i];
				}
			}
			
			AudioController.PlayMusic("Music Normal");
			
			// Adds what this run gained since the last wave to the saved totals and the armory gold
			// each time a wave starts.
			theLevel.SaveGameWave();
		}

		/// <summary>
		/// Each tick queues the enemy types that are due, places as many as free slots allow, and
		/// asks TFSM for BossMessage once the rounds are used up and the screen is clear.
		/// </summary>
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			LevelInfo theLevel = obj as LevelInfo;
			int enemyCountMax;
			
			// Past the defined waves the cap is 12, and mode 2 doubles the cap.
			if(curWave <= theLevel.enemyData.definedWave) {
				enemyCountMax = theLevel.enemyData.maxEnemiesOnScreen[curWave-1];
			} else {
				enemyCountMax = 12;
			}
			
			if(gameMode == 2) {
				enemyCountMax *= 2;
			}					
			
			if(enemiesOnScreen < enemyCountMax) {
				for(int i=0; i<enemyPerSpawnPerWave.Length;i++) {
					// A type is due when it has a spawn count, rounds remain, the player is alive
					// and its spawn-rate interval has passed; each due type uses one round,
					// whatever its count.
					if(enemyPerSpawnPerWave[i] > 0 && spawnCount < maxSpawnCount && theLevel.playerData.IsAlive() && Time.time - lastSpawnTime[i] > spawnRatesPerWave[i]) {
						// Mode 2 queues every enemy twice.
						for(int j=0; j<enemyPerSpawnPerWave[i]; j++) {
							enemyQueue.Add(theLevel.enemyData.regularEnemies[i]);
							if(gameMode == 2) {
								enemyQueue.Add(theLevel.enemyData.regularEnemies[i]);
							}
						}
						lastSpawnTime[i] = Time.time;
						spawnCount++;
					}
				}
				
				
				// The shuffle picks which X slots the new enemies get, and the slot count is
				// limited to the on-screen cap.
				if(enemyQueue.Count != 0) {				
					Shuffle(spawnXPositions);
					int maxSpawnPosition;
					
					if(enemyCountMax <= spawnXPositions.Length) {
						maxSpawnPosition = enemyCountMax;
					} else {
						maxSpawnPosition = spawnXPositions.Length;
					}
				
					// If the queue would overfill the slots, only the free ones are filled and the
					// rest stay queued for later ticks. For example, with 4 slots, 1 enemy on
					// screen and 5 queued, 3 spawn and 2 wait.
					if(enemyQueue.Count + enemiesOnScreen > maxSpawnPosition) {
						for(int i=0,freeCount=maxSpawnPosition - enemiesOnScreen; i<freeCount; i++) {
							SpawnEnemy(enemyQueue[0] as GameObject, theLevel, i);	
							enemyQueue.RemoveAt(0);
						}
					} else {
						for(int i=0,maxCount=enemyQueue.Count; i<maxCount; i++) {
							SpawnEnemy(enemyQueue[0] as GameObject, theLevel, i);	
							enemyQueue.RemoveAt(0);
						}
					}
				}
			}
			
			// The wave ends only after every round has spawned and enemiesOnScreen has fallen to 0
			// or below.
			if(spawnCount >= maxSpawnCount && enemiesOnScreen <= 0) {
				
				return typeof(BossMessage);
			} 
			
			return null;
		}
		
		/// <summary>
		/// Removal can throw Messenger.ListenerException, which is logged and otherwise ignored.
		/// </summary>
		public override void ExecutionDone (ITFSMClient obj) {
			try {
				Messenger.RemoveListener<GameObject>("EnemyDie", OnEnemyGone);
				Messenger.RemoveListener<GameObject>("EnemyExit", OnEnemyGone);
			} catch (Messenger.ListenerException e) {
	
				Debug.Log("Cannot remove some listeners.\n" + e.Message);
	
			}
		}
		
		private void OnEnemyGone(GameObject enemyObj) {
			enemiesOnScreen--;
		}
		
		/// <summary>
		/// The spawn position depends on which name the prefab's name contains: EnemyPlane1 starts
		/// above the play area, EnemyPlane2 starts 70 units ahead at a random height facing back,
		/// EnemyPlane3 starts below, and EnemyZeppelin starts 20 units past either side.
		/// </summary>
		private void SpawnEnemy(GameObject enemyPrefab, LevelInfo levelData, int spawnNumber) {	
			if(enemyPrefab.name.Contains("EnemyPlane1")) {
				Instantiate(enemyPrefab, 
						new Vector3(spawnXPositions[spawnNumber],
						levelData.playerData.originPos.y + levelData.playerData.heightLimit + 1, 
						levelData.playerData.originPos.z - 2), 
						Quaternion.identity);
			} else if(enemyPrefab.name.Contains("EnemyPlane2")) {
				float enemySpawnHeight = Random.Range(-levelData.playerData.heightLimit,levelData.playerData.heightLimit);
				
				Instantiate(enemyPrefab, 
						new Vector3(spawnXPositions[spawnNumber], 
						enemySpawnHeight, 
						levelData.playerData.originPos.z + 70), 
						Quaternion.Euler( new Vector3(0,180, 0)));
			} else if(enemyPrefab.name.Contains("EnemyPlane3")) {
				Instantiate(enemyPrefab, 
						new Vector3(spawnXPositions[spawnNumber],
						levelData.playerData.originPos.y - levelData.playerData.heightLimit - 1, 
						levelData.playerData.originPos.z - 4), 
						Quaternion.identity);
			} else if(enemyPrefab.name.Contains("EnemyZeppelin")) {
				float enemySpawnHeight = Random.Range(-levelData.playerData.heightLimit,levelData.playerData.heightLimit);
				
				// The side is chosen by a coin flip; the yaw is 250 to 270 degrees on the right
				// and -250 to -270 on the left.
				if(Random.value > 0.5) {
					Instantiate(enemyPrefab, 
						new Vector3(
						levelData.playerData.originPos.x + levelData.playerData.movementLimit + 20, 
						enemySpawnHeight, 
						levelData.playerData.originPos.z + 20),
						Quaternion.Euler(0, Random.value*20+250, 0 ));
				} else {
					Instantiate(enemyPrefab, 
						new Vector3(
						levelData.playerData.originPos.x - levelData.playerData.movementLimit - 20, 
						enemySpawnHeight, 
						levelData.playerData.originPos.z + 20),
						Quaternion.Euler(0, Random.value*-20-250, 0 ));					
				}
			}
			enemiesOnScreen++;
			levelData.scoreData.spawnEnemy++;
		}
		
		/// <summary>
		/// Spreads slots evenly across the movement range. With movementLimit 10 there are
		/// round(20/2.7) = 7 slots, at origin.x - 11.35 + (i+1)/7*20, that is about -8.49 up to
		/// 8.65.
		/// </summary>
		private void SetSpawnXPositions(Player playerData) {
			float maxSpawnXDivergence = 2.7f;
			int maxPositionCount = Mathf.RoundToInt((playerData.movementLimit*2)/maxSpawnXDivergence);
			
			spawnXPositions = new float[maxPositionCount];
			
			for(int i=0; i<spawnXPositions.Length; i++){
				spawnXPositions[i] = playerData.originPos.x - playerData.movementLimit - (maxSpawnXDivergence/2) + ((i+1)/(float)maxPositionCount) * (playerData.movementLimit*2);
			} 
		}
		
		/// <summary>
		/// Swaps each index with a random index in the whole array.
		/// </summary>
		private void Shuffle (float[] floats) {
			for (int i = 0; i < floats.Length; ++i) {
				float tmp = floats[i];
				int r = Random.Range(0, floats.Length);
				floats[i] = floats[r];
				floats[r] = tmp;
			}
		}
		
		/// <summary>
		/// Pauses the given coroutine, waits the time given, then resumes it.
		/// </summary>
		IEnumerable DelaySpawn(float timer, CoroutineBase theFSM) {
			theFSM.Pause();
			
			yield return new CoroutineManager.WaitForSeconds(timer);
			
			theFSM.Resume();
		}
	}
	
	/// <summary>
	/// curBossId is static and starts at -1, so the first pick is accepted at once.
	/// </summary>
	public class BossMessage : TFSMState {
		public static int curBossId = -1;
		
		public override void PrepareToExecute (ITFSMClient obj) {
			LevelInfo theLevel = obj as LevelInfo;
			WarningSplash warningScript = theLevel.guiData.warningController;
			
			// Keeps drawing until the boss differs from the previous one.
			while(true) {
				int tempBossId = Random.Range(0, theLevel.enemyData.bosses.Length);
				
				if(tempBossId != curBossId) {
					curBossId = tempBossId;
					break;
				}
			}
	
			// Bosses 0 and 2 share warning 1 and boss 1 uses warning 2; the FSM waits here until
			// "WarningFinish" moves it to SpawnBoss.
			switch(curBossId) {
				case 0:
				case 2:
					warningScript.StartMessage(1);
					break;
					
				case 1:
					warningScript.StartMessage(2);
					break;
			}
			
			AudioController.PlayMusic("Music Boss");
		}

		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			return null;
		}
	}
	
	/// <summary>
	/// Configures the chosen boss for the current wave and instantiates it; the state then waits
	/// for "BossRemove".
	/// </summary>
	public class SpawnBoss : TFSMState {
		static int bossId;
	
		public override void PrepareToExecute (ITFSMClient obj) {
			LevelInfo theLevel = obj as LevelInfo;
			int curWave = theLevel.scoreData.wave;
			
			// When the previous state is BossMessage, the boss it announced is reused; otherwise a
			// random one is picked.
			if(theLevel.previousState.GetType() == typeof(BossMessage)) {
				bossId = BossMessage.curBossId;
			} else {
				bossId = Random.Range(0, theLevel.enemyData.bosses.Length);
			}
			
			GameObject bossObject = theLevel.enemyData.bosses[bossId];
			
			// Defined waves read the per-wave boss tables; later waves add fixed increments to the
			// boss's current values, such as +200 health for boss 2, and these carry over to the
			// next time that boss is chosen.
			if(curWave <= theLevel.enemyData.definedWave) {
				if(bossId == 0) {
					BossHorton bossScript = bossObject.GetComponent<BossHorton>();
					BossTurret sideTurretScript = bossScript.turret.GetComponent<BossTurret>();
					
					bossScript.numberOfTurret = theLevel.enemyData.hortonTurretCount[curWave-1];
					
					sideTurretScript.health = theLevel.enemyData.hortonTurretHealth[curWave-1];
					sideTurretScript.damage = theLevel.enemyData.hortonTurretDamage[curWave-1];
					sideTurretScript.spreadShootCooldown = theLevel.enemyData.hortonRateOfFire[curWave-1];
					sideTurretScript.straightShootCooldown = theLevel.enemyData.hortonRateOfFire[curWave-1];
					sideTurretScript.spreadAttackInterval = theLevel.enemyData.hortonVolleyFire[curWave-1];
					sideTurretScript.straightAttackInterval = theLevel.enemyData.hortonVolleyFire[curWave-1];
					sideTurretScript.spreadShotsPerAttack = theLevel.enemyData.hortonShotsPerVolley[curWave-1];
					sideTurretScript.straightShotsPerAttack = theLevel.enemyData.hortonShotsPerVolley[curWave-1];
					
					bossScript.attackType = theLevel.enemyData.hortonAttackStyle[curWave-1];
				} else if(bossId == 1) {
					KamikazeController kamikazeControllerScript = bossObject.GetComponent<KamikazeController>();
					BossKamikaze kamikazeScript = kamikazeControllerScript.kamikazePlane.GetComponent<BossKamikaze>();
					
					kamikazeControllerScript.maxWave = theLevel.enemyData.kamikazeSpawnCount[curWave-1];
					kamikazeScript.health = theLevel.enemyData.kamikazeHealth[curWave-1];
					kamikazeScript.damage = theLevel.enemyData.kamikazeDamage[curWave-1];
					kamikazeScript.speed = theLevel.enemyData.kamikazeSpeed[curWave-1];
					
					kamikazeControllerScript.overrideFormation = theLevel.enemyData.kamikazeAttackStyle[curWave-1];
				} else if(bossId == 2) {
					BossArado aradoScript = bossObject.GetComponent<BossArado>();
					aradoScript.health = theLevel.enemyData.aradoHealth[curWave-1];
					aradoScript.rocketDamage = theLevel.enemyData.aradoRocketDamage[curWave-1];
					aradoScript.rocketCooldown = theLevel.enemyData.aradoRocketRateOfFire[curWave-1];
					aradoScript.rocketAmmo = theLevel.enemyData.aradoRocketCount[curWave-1];
					aradoScript.damage = theLevel.enemyData.aradoBulletDamage[curWave-1];
					aradoScript.gunCooldown = theLevel.enemyData.aradoRateOfFire[curWave-1];
					
					aradoScript.gunType = theLevel.enemyData.aradoAttackStyle[curWave-1];
				}
			} else {
				if(bossId == 0) {
					BossHorton bossScript = bossObject.GetComponent<BossHorton>();
					BossTurret sideTurretScript = bossScript.turret.GetComponent<BossTurret>();
					sideTurretScript.health = sideTurretScript.health + 75;
					sideTurretScript.damage = sideTurretScript.damage + 1;
				} else if(bossId == 1) {
					KamikazeController kamikazeControllerScript = bossObject.GetComponent<KamikazeController>();
					BossKamikaze kamikazeScript = kamikazeControllerScript.kamikazePlane.GetComponent<BossKamikaze>();
					kamikazeControllerScript.maxWave = kamikazeControllerScript.maxWave + 5;
					kamikazeScript.health = kamikazeScript.health + 12;
					kamikazeScript.speed = kamikazeScript.speed + 2.5f;
				} else if(bossId == 2) {
					BossArado aradoScript = bossObject.GetComponent<BossArado>();
					aradoScript.health = aradoScript.health + 200;
					aradoScript.rocketDamage = aradoScript.rocketDamage + 5;
					aradoScript.damage = aradoScript.damage + 1;
				}
			}
			
			// Each boss has its own entry point relative to the player's origin: boss 0 20 units
			// above, boss 1 60 units ahead, boss 2 10 units behind facing back.
			if(bossId == 0) {
				Instantiate(bossObject, 
					new Vector3(theLevel.playerData.originPos.x, theLevel.playerData.originPos.y + 20, theLevel.playerData.originPos.z - 5), 
					Quaternion.identity);
			} else if(bossId == 1) {
				Instantiate(bossObject,
					new Vector3(theLevel.playerData.originPos.x, theLevel.playerData.originPos.y, theLevel.playerData.originPos.z + 60),
					Quaternion.identity);
			} else if(bossId == 2) {
				Instantiate(bossObject,
					new Vector3(theLevel.playerData.originPos.x, theLevel.playerData.originPos.y, theLevel.playerData.originPos.z - 10),
					Quaternion.Euler( new Vector3(0,180, 0)));
			}
		}

		public override System.Type ExecuteStateLogic (ITFSMClient obj) {
			return null;
		}
	}
	
	/// <summary>
	/// Runs once on player death; everything after it happens through the iTween callbacks.
	/// </summary>
	public class EndGame : TFSMState {		
		public override void PrepareToExecute (ITFSMClient obj) {
			LevelInfo theLevel = obj as LevelInfo;
			
			Time.timeScale = 1.0f;
			
			theLevel.guiData.fadeLayer.active = true;
			
			theLevel.fadeLayerUI.color = Color.black;
			// Over 3 s, iTween sends values 0 to 1 to UpdateFading on this object and then calls
			// OnEndingGame by name; timeScale is set to 1 first, so the fade keeps normal speed
			// after a 2.0x wave.
			iTween.ValueTo(theLevel.gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 3.0f, "onupdate", "UpdateFading", "oncomplete", "OnEndingGame"));
			
		}
		
		public override System.Type ExecuteStateLogic (ITFSMClient obj) {			
			return null;
		}
	}
	#endregion
	
	#region Fading related

	/// <summary>
	/// The clamp keeps the alpha between 0 and 1, and the color is always black.
	/// </summary>
	private void UpdateFading(float newAlpha) {
		fadeLayerUI.color = new Color(0,0,0,Mathf.Clamp01(newAlpha));
	}
	#endregion
	
	#region Other per frame stuff
	/// <summary>
	/// Escape toggles pause only during regular waves and boss fights; the pause itself goes
	/// through the "PauseButtonPress" broadcast, so OnPauseButtonPress handles it like the
	/// on-screen button.
	/// </summary>
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape) && CurrentState != null) {
			if(CurrentState.GetType() == typeof(RegularEnemySpawn) || CurrentState.GetType() == typeof(SpawnBoss)) {
				if(isPaused) {
					Messenger.Broadcast<bool>("PauseButtonPress", false);
					flurryController.EventPauseMenuOpenEnd();
					flurryController.EventPauseResume();
				} else {
					Messenger.Broadcast<bool>("PauseButtonPress", true);
					flurryController.EventPauseMenuOpenStart();
				}
			}
		}
	}
	#endregion
}
