/*
 * Tests the mission rules without real play. Each test opens a Session, takes the missions held on
 * the saved game, gives the ones it needs a level and a LevelInfo, enables them and broadcasts the
 * Messenger messages they listen to. Watch must run first: it sets saved and registers the
 * MissionAccomplished listener, which appends each finish to done in order and disables that
 * mission. Level builds an inactive GameController carrying the pilot, score and saved-game
 * components the missions read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The missions' rules, driven as the game does: the saved game's missions are given a level,
	/// enabled, and sent the messages they listen to. Objects the missions only look at (enemies,
	/// bosses, the pilot, the level) are made inactive, so none of their own scripts run.
	/// </summary>
	public class MissionTests
	{
		/// <summary>
		/// Set by Watch and read by Get, so Watch must run before Start.
		/// </summary>
		SavedMissions saved;
		/// <summary>
		/// Keeps finishes in broadcast order, with duplicates, so Done can tell when a mission
		/// finished twice.
		/// </summary>
		readonly List<Mission> done = new List<Mission>();

		static SavedMissions Saved()
		{
			return GameObject.FindGameObjectWithTag("Saved Game").GetComponent<SavedMissions>();
		}

		T Get<T>() where T : Mission
		{
			// OfType also matches subclasses, so the exact-type filter stops a derived mission
			// from matching its base. Single throws if none or several remain.
			return saved.missions.OfType<T>().Single(m => m.GetType() == typeof(T));
		}

		static GameObject Thing(string name)
		{
			GameObject go = new GameObject(name);
			// Inactive from the start, so the engine runs none of the scripts added to it; the
			// missions only read its name and components.
			go.active = false;
			return go;
		}

		/// <summary>The level the missions read: the pilot (100 health), score, armory and saved game.</summary>
		static LevelInfo Level(string pilot)
		{
			GameObject saveObject = GameObject.FindGameObjectWithTag("Saved Game");
			// Every reference is assigned by hand, because nothing on the inactive controller runs
			// to fill them. An origin health of 100 makes damage amounts read directly as
			// percentages.
			LevelInfo level = Thing("GameController").AddComponent<LevelInfo>();
			level.playerObject = Thing(pilot);
			level.playerData = level.playerObject.AddComponent<Player>();
			level.playerData.health = level.playerData.originHealth = 100;
			level.scoreData = GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>();
			level.saveController = saveObject.GetComponent<SaveGameController>();
			level.missionsData = saveObject.GetComponent<SavedMissions>();
			level.armoryData = saveObject.GetComponent<ArmoryStatus>();
			level.recordsData = saveObject.GetComponent<PlayerRecords>();
			return level;
		}

		/// <summary>Records each accomplished mission and disables it, as MissionsController does.</summary>
		void Watch()
		{
			saved = Saved();
			// Mirrors the game's controller. Without Disable, a finished mission would keep
			// counting and could report again.
			Messenger.AddListener<Mission>("MissionAccomplished", delegate(Mission m) {
				done.Add(m);
				m.Disable();
			});
		}

		T Start<T>(LevelInfo level, int levelAchieved = 0) where T : Mission
		{
			T mission = Get<T>();
			// levelAchieved selects the target. For example, Destroyer at level 1 needs 25 kills.
			mission.levelAchieved = levelAchieved;
			mission.levelData = level;
			mission.Enable();
			return mission;
		}

		int Done(Mission m)
		{
			// Counts entries rather than testing membership, so a mission reported twice gives 2.
			return done.Count(d => d == m);
		}

		static void Send<T>(string message, T arg, int times = 1)
		{
			// Broadcasts a one-argument message; times repeats it, as in 24 EnemyDie broadcasts on
			// one line.
			for (int i = 0; i < times; i++)
				Messenger.Broadcast<T>(message, arg);
		}

		static void Signal(string message, int times = 1)
		{
			for (int i = 0; i < times; i++)
				Messenger.Broadcast(message);
		}

		[Fact]
		public void CountersAccomplishExactlyAtTheLevelsTarget()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				level.scoreData.gold = 100;
				Destroyer destroyer = Start<Destroyer>(level, 1);
				InFlightRepair repair = Start<InFlightRepair>(level);
				CountermeasureLaunched flares = Start<CountermeasureLaunched>(level);
				GreedIsGood greed = Start<GreedIsGood>(level);
				GameObject enemy = Thing("EnemyZeppelin");

				// Every counter is left one step short here, and the Destroyer reads 24 of 25. One
				// more of each message then finishes all four, in the order they were started.
				Send("EnemyDie", enemy, 24);
				Signal("StartFieldRepair", 4);
				Send<GameObject>("StartFlare", null, 9);
				Send("ReceiveGold", 599);
				Assert.Empty(done);
				Assert.Equal("24 out of 25 destroyed", destroyer.GetProgress());
				// Counted without the repair kit equipped; only the text asks for it.
				Assert.Equal("Please equip Emergency Repair", repair.GetProgress());

				Send("EnemyDie", enemy);
				Signal("StartFieldRepair");
				Send<GameObject>("StartFlare", null);
				Send("ReceiveGold", 600);
				Assert.Equal(new Mission[] { destroyer, repair, flares, greed }, done);
				Assert.False(destroyer.enabled);
			}
		}

		[Fact]
		public void DestroyersCountOnlyTheirFighter()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				CF18Destroyer cf18 = Start<CF18Destroyer>(level);
				CF19Destroyer cf19 = Start<CF19Destroyer>(level);
				CF12Destroyer cf12 = Start<CF12Destroyer>(level);
				GameObject f1 = Thing("EnemyPlane1"), f2 = Thing("EnemyPlane2"), f3 = Thing("EnemyPlane3");
				f1.AddComponent<EnemyFighter1>();
				f2.AddComponent<EnemyFighter2>();
				f3.AddComponent<EnemyFighter3>();

				// Four kills of each fighter and of a zeppelin finish nothing, so each destroyer's
				// target is five of its own fighter class.
				foreach (GameObject enemy in new[] { f1, f2, f3, Thing("EnemyZeppelin") })
					Send("EnemyDie", enemy, 4);
				Assert.Empty(done);
				// The order of done follows the fifth kills, f2 then f3 then f1. This shows each
				// mission counted only its own class.
				Send("EnemyDie", f2);
				Assert.Equal(new Mission[] { cf19 }, done);
				Send("EnemyDie", f3);
				Send("EnemyDie", f1);
				Assert.Equal(new Mission[] { cf19, cf12, cf18 }, done);
			}
		}

		[Fact]
		public void BossMissionsCountOnlyTheirBoss()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				CondorHunter hunter = Start<CondorHunter>(level, 1);
				Blinded blinded = Start<Blinded>(level);
				Banzai banzai = Start<Banzai>(level);
				KamikazeDestroyer kamikazes = Start<KamikazeDestroyer>(level);
				GameObject horton = Thing("BossHorton(Clone)"), arado = Thing("BossArado(Clone)");
				GameObject attack = Thing("KamikazeAttack(Clone)");
				horton.AddComponent<BossHorton>();
				arado.AddComponent<BossArado>();
				attack.AddComponent<KamikazeController>();
				GameObject plane = Thing("BossKamikaze(Clone)");

				// Before the first assert each mission is one step short: two kamikaze parts, one
				// Horton death for the level-1 hunter, and no Arado death or kamikaze attack
				// removal. The turret part and the Horton removal count for none of them.
				Send("BossPartDie", plane, 2);
				Send("BossPartDie", Thing("BossTurret(Clone)"));
				Send("BossRemove", horton);
				Send("BossDie", horton);
				Assert.Empty(done);
				Send("BossPartDie", plane);
				Send("BossRemove", attack);
				Send("BossDie", arado);
				Assert.Equal(new Mission[] { kamikazes, banzai, blinded }, done);
				// The second Horton death finishes the hunter, so its target at level 1 is two.
				Send("BossDie", horton);
				Assert.Equal(1, Done(hunter));
			}
		}

		[Fact]
		public void TimedDestroyAndCondorSniperCountOnlyWithinTheirTime()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				CF18TimedDestroy timed = Start<CF18TimedDestroy>(level);
				CondorSniper sniper = Start<CondorSniper>(level, 2);
				GameObject f1 = Thing("EnemyPlane1"), f2 = Thing("EnemyPlane2"), horton = Thing("BossHorton(Clone)");
				f1.AddComponent<EnemyFighter1>();
				f2.AddComponent<EnemyFighter2>();
				horton.AddComponent<BossHorton>();

				// 2 kills within 5 s at level 0; the 15 s of level 2 from the Condor's spawn.
				Send("EnemyDie", f1);
				// The six-second wait lets the window opened by the first f1 kill lapse. The later
				// f1 kill then counts 1 in a fresh window, f2 counts nothing, and the Condor dies
				// 16 s after its spawn.
				Send("BossSpawn", horton);
				game.Run("wait 6");
				Send("EnemyDie", f1);
				Send("EnemyDie", f2);
				Assert.Equal("1 out of 2 destroyed", timed.GetProgress());
				game.Run("wait 10");
				Send("BossDie", horton);
				Assert.Empty(done);

				// The second round stays inside both limits: two f1 kills 4 s apart, and the
				// Condor killed 4 s after spawning.
				Send("EnemyDie", f1);
				Send("BossSpawn", horton);
				game.Run("wait 4");
				Send("EnemyDie", f1);
				Send("BossDie", horton);
				Assert.Equal(new Mission[] { timed, sniper }, done);
			}
		}

		/// <summary>
		/// Built with new, so it is not in saved.missions and no saved level applies. maxLevel 1
		/// and 0.75 give a single target of 75 damage against 100 health.
		/// </summary>
		class PlainSentinel : Sentinel
		{
			public PlainSentinel()
			{
				maxLevel = 1;
				maxHealthPercentage = new float[] { 0.75f };
			}

			public override string GetDescription()
			{
				return "";
			}
		}

		[Fact]
		public void DamageMissionsCountDamageWithinTheirTime()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				game.Run("wait 4");
				BurstSentinel burst = Start<BurstSentinel>(level);
				Avoidance avoidance = Start<Avoidance>(level);
				PlainSentinel plain = new PlainSentinel { levelData = level };
				plain.Enable();

				// Burst: 25 of the pilot's 100 health within 3 s at level 0, counted from the hit
				// that opens the window. Sentinel: 75 over the play. Avoidance: 15 s without a hit.
				Send("PlayerTakingDamage", -10f);
				// The 4 s gap closes the window opened by -10. Then -20 and -4 open a new one at
				// 24, one short of 25, while the Sentinel sums all three to 34.
				game.Run("wait 4");
				Send("PlayerTakingDamage", -20f);
				Send("PlayerTakingDamage", -4f);
				Assert.Equal("34 out of 75 damage taken", plain.GetProgress());
				Assert.Empty(done);

				Send("PlayerTakingDamage", -1f);
				Assert.Equal(new Mission[] { burst }, done);
				// Brings the Sentinel from 35 to exactly 75.
				Send("PlayerTakingDamage", -40f);
				Assert.Equal(new Mission[] { burst, plain }, done);
				// The last hit restarts avoidance's 15 s: 14 s falls short and 16 s passes it.
				game.Run("wait 14");
				Assert.Equal(0, Done(avoidance));
				game.Run("wait 2");
				Assert.Equal(1, Done(avoidance));
			}
		}

		[Fact]
		public void FrenchSpecialistCountsWavesSurvivedOnlyWithItsPilot()
		{
			using (Session game = new Session()) {
				Watch();
				FRASpecialist french = Start<FRASpecialist>(Level("PlayerUS(Clone)"));
				for (int wave = 1; wave <= 5; wave++)
					Send("WaveChange", wave);
				// With the US pilot, five waves count nothing and the progress text asks for the
				// French pilot.
				Assert.Equal("Please use Claude L'ombre", french.GetProgress());
				french.Disable();

				// Start returns the same saved mission, so french still refers to it. With the
				// French pilot, waves 1 to 3 read 2 survived, and wave 4 brings it to 3.
				Start<FRASpecialist>(Level("PlayerFrench(Clone)"));
				for (int wave = 1; wave <= 3; wave++)
					Send("WaveChange", wave);
				Assert.Equal("2 out of 3 waves survived", french.GetProgress());
				Assert.Empty(done);
				Send("WaveChange", 4);
				Assert.Equal(new Mission[] { french }, done);
			}
		}

		[Fact]
		public void EquipmentAndHealthChecksDecideWhatCounts()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				LaserDestroyer laser = Start<LaserDestroyer>(level);
				EmergencyRepair emergency = Start<EmergencyRepair>(level);
				BetterSafeThanSorry safe = Start<BetterSafeThanSorry>(level);
				GameObject enemy = Thing("EnemyPlane1");

				// Ten kills without item 5 equipped count nothing. The item is equipped between a
				// Disable and an Enable, and 9 kills then leave the laser one short of 10.
				Send("EnemyDie", enemy, 10);
				Assert.Equal("Please equip EZ-4 Laser Emitter", laser.GetProgress());
				laser.Disable();
				level.armoryData.itemEquipped[5] = true;
				laser.Enable();
				Send("EnemyDie", enemy, 9);
				// Under 20% and over 75% of origin health, both strictly.
				foreach (float health in new[] { 20f, 75f, 19f, 76f, 76f, 76f, 76f }) {
					// 20 and 75 sit on the limits and count for neither; 19 counts once for the
					// low check and each 76 for the high one.
					level.playerData.health = health;
					Signal("StartFieldRepair");
				}
				Assert.Empty(done);

				Send("EnemyDie", enemy);
				// A second repair under 20% and a fifth over 75% finish the two health missions,
				// after the laser's tenth kill.
				level.playerData.health = 10;
				Signal("StartFieldRepair");
				level.playerData.health = 90;
				Signal("StartFieldRepair");
				Assert.Equal(new Mission[] { laser, emergency, safe }, done);
			}
		}

		[Fact]
		public void FlareMissionsCountBulletsOnlyWhileAFlareBurns()
		{
			using (Session game = new Session()) {
				Watch();
				LevelInfo level = Level("PlayerUS(Clone)");
				level.armoryData.consumablesEquipped = 3;
				CountermeasureSpecialist specialist = Start<CountermeasureSpecialist>(level);
				CountermeasureExpert expert = Start<CountermeasureExpert>(level);

				// 20 bullets at level 0: over every flare, or within one.
				Signal("EnemyBulletExplode", 5);
				// The 5 bullets before any flare are ignored. The 15 during the first flare count
				// for both missions, and the 5 after StopFlare count for neither.
				Send<GameObject>("StartFlare", null);
				Signal("EnemyBulletExplode", 15);
				Signal("StopFlare");
				Signal("EnemyBulletExplode", 5);
				Send<GameObject>("StartFlare", null);
				// The specialist sums every flare, so 15 plus these 4 makes 19, and the next
				// bullet makes 20.
				Signal("EnemyBulletExplode", 4);
				Assert.Empty(done);
				Signal("EnemyBulletExplode");
				Assert.Equal(new Mission[] { specialist }, done);
				// The expert counts only the current flare: 5 so far plus 14 makes 19, and the
				// next bullet makes 20.
				Signal("EnemyBulletExplode", 14);
				Assert.Single(done);
				Signal("EnemyBulletExplode");
				Assert.Equal(new Mission[] { specialist, expert }, done);
			}
		}

		[Fact]
		public void AccomplishedMissionRewardsLevelsUpAndLeavesItsSlotAfterTheLastLevel()
		{
			using (Session game = new Session()) {
				SavedMissions saved = Saved();
				Assert.Equal(new[] { 0, 1, 2 }, saved.currentMissions);
				Destroyer destroyer = (Destroyer)saved.missions[0];
				CF18Destroyer cf18 = (CF18Destroyer)saved.missions[1];
				// Destroyer is set to level 2 and mission 3 to level 3. That marks mission 3
				// finished, so the refill below skips it.
				destroyer.levelAchieved = 2;
				((Mission)saved.missions[3]).levelAchieved = 3;

				LevelInfo level = Level("PlayerUS(Clone)");
				// The controller gets a GUI child NotificationSign with a TweenPosition and two
				// labels before InitializeMissions, after which every slotted mission must be
				// enabled.
				MissionsController controller = level.gameObject.AddComponent<MissionsController>();
				level.guiObject = new GameObject("GUI");
				GameObject signObject = new GameObject("NotificationSign");
				signObject.transform.parent = level.guiObject.transform;
				signObject.AddComponent<TweenPosition>();
				NotificationSign sign = signObject.AddComponent<NotificationSign>();
				sign.titleText = new GameObject("Title").AddComponent<UILabel>();
				sign.descText = new GameObject("Desc").AddComponent<UILabel>();
				controller.InitializeMissions();
				Assert.True(saved.currentMissions.All(i => ((Mission)saved.missions[i]).enabled));

				GameObject f1 = Thing("EnemyPlane1");
				f1.AddComponent<EnemyFighter1>();
				// 39 zeppelins and one fighter make the 40 kills Destroyer needs at level 2. The
				// fighter is also CRC-18's first of five.
				Send("EnemyDie", Thing("EnemyZeppelin"), 39);
				Send("EnemyDie", f1);
				Assert.False(destroyer.enabled);
				Assert.Equal(3, destroyer.levelAchieved);
				// Past its last level, the Destroyer's slot takes 4: 3 is finished and 1 and 2 are
				// current. The new mission is enabled on the same level.
				Assert.Equal(new[] { 4, 1, 2 }, saved.currentMissions);
				GreedIsGood greed = (GreedIsGood)saved.missions[4];
				Assert.True(greed.enabled);
				Assert.Same(level, greed.levelData);
				Assert.Equal(1, level.scoreData.medals);

				Send("EnemyDie", f1, 4);
				Assert.Equal(1, cf18.levelAchieved);
				Assert.False(cf18.enabled);
				Assert.Equal(new[] { 4, 1, 2 }, saved.currentMissions);
				Assert.Equal(2, level.scoreData.medals);
				Assert.Equal(2, level.scoreData.missionsCompleted);
				// The -1 defaults make these asserts fail if the keys were never written.
				Assert.Equal(3, PlayerPrefs.GetInt("missionLevel0", -1));
				Assert.Equal(1, PlayerPrefs.GetInt("missionLevel1", -1));
				Assert.Equal(4, PlayerPrefs.GetInt("currentMission0", -1));

				// Both accomplishments are queued on the sign, and after a second the first one,
				// Destroyer, is showing.
				Assert.Equal(2, sign.notificationsList.Count);
				game.Run("wait 1");
				Assert.Equal("Mission Accomplished", sign.titleText.text);
				Assert.Equal("Destroyer", sign.descText.text);

				// The level ends with the GameController.
				level.gameObject.active = true;
				level.gameObject.active = false;
				// Once the level has ended, no mission is enabled and a further kill no longer
				// adds to missionsCompleted.
				Assert.DoesNotContain(saved.missions.Cast<Mission>(), m => m.enabled);
				Send("EnemyDie", f1);
				Assert.Equal(2, level.scoreData.missionsCompleted);
			}
		}

		[Fact]
		public void LoadingFillsEmptySlotsWithMissionsNeitherFinishedNorCurrent()
		{
			// A new temporary file gives the first Session an unused save. It is deleted in
			// finally even when an assert fails.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			try {
				using (Session game = new Session(file)) {
					Assert.Equal(69, Saved().totalMissionLevels);
					// Mission 0 is marked finished at level 3, slot 0 is emptied, and slots 1 and
					// 2 hold 5 and 2. Save writes them before the Session closes.
					PlayerPrefs.SetInt("missionLevel0", 3);
					PlayerPrefs.SetInt("currentMission0", -1);
					PlayerPrefs.SetInt("currentMission1", 5);
					PlayerPrefs.SetInt("currentMission2", 2);
					PlayerPrefs.Save();
				}
				using (Session game = new Session(file)) {
					// On reload the empty slot takes 1: 0 is finished, and 1 is the first index
					// neither finished nor in another slot.
					Assert.Equal(new[] { 1, 5, 2 }, Saved().currentMissions);
				}
			} finally {
				File.Delete(file);
			}
		}
	}
}
