/*
 * Plays the game through a Session and checks the enemies' side: waves and their cap, the stats
 * past the defined waves, the three bosses, the weather each wave, the saves each wave makes, and
 * a whole run down to its analytics lines. The small lookups find the level, enemies, score and
 * pilot again on every call, so each one sees the objects of the moment. Until ticks the game in
 * 0.1 s steps until the level's FSM reaches a state type, and returns what the Session printed
 * meanwhile. Wave chains two Untils and shoots between them. Hear fills a list through Messenger
 * listeners the test reads afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The enemies' side: waves, bosses, the waves' saves and a whole game.</summary>
	public class EnemyTests
	{
		static LevelInfo Level()
		{
			return GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		}

		static GameObject[] Enemies()
		{
			return GameObject.FindGameObjectsWithTag("Enemy");
		}

		static CurrentScore Score()
		{
			return PlayTests.Score();
		}

		static Player Pilot()
		{
			return PlayTests.Plane().GetComponent<Player>();
		}

		/// <summary>The plane made to last, in this game or a new one's first wave.</summary>
		static Session Tough(Session game = null)
		{
			// Null starts a new game in its first wave; a given game is kept as it is.
			game = game ?? PlayTests.InFirstWave();
			// A million health, so the enemies' hits over a test's waits leave the plane flying.
			Pilot().health = 1e6f;
			return game;
		}

		/// <summary>The messages heard, with their objects' names.</summary>
		static List<string> Hear(params string[] messages)
		{
			List<string> heard = new List<string>();
			foreach (string message in messages) {
				// Each delegate captures its own copy, so every listener writes its own message
				// name whatever the foreach variable's capture rules.
				string m = message;
				// The listeners stay registered after the return, and the list grows as messages
				// come, as in "EnemyDie EnemyPlane1(Clone)".
				Messenger.AddListener<GameObject>(m, delegate(GameObject go) { heard.Add(m + " " + go.name); });
			}
			return heard;
		}

		static void ShootAll()
		{
			// The array is taken once, so enemies spawned during the loop are left for the next
			// call.
			foreach (GameObject enemy in Enemies())
				enemy.SendMessage("ApplyDamage", 1e4f);
		}

		/// <summary>The plane onto an object of that tag, if any.</summary>
		static void Onto(string tag)
		{
			GameObject target = GameObject.FindGameObjectWithTag(tag);
			// A Unity object tests false when null or destroyed, so with no such object the plane
			// stays where it is.
			if (target)
				PlayTests.Plane().transform.position = target.transform.position;
		}

		/// <summary>The step, then a tenth of a second, until the level's state is T.</summary>
		static string Until<T>(Session game, Action step)
		{
			// Printed only grows, so its length now marks where this call's output begins.
			int start = game.Printed.Length;
			for (int i = 0; !(Level().CurrentState is T); i++) {
				// At most 1500 steps, 150 s of game time, so a level that never reaches T fails
				// instead of looping forever.
				Assert.True(i < 1500);
				// The step runs before each wait, and not at all when the level is already in T.
				step();
				game.Run("wait 0.1");
			}
			return game.Printed.Substring(start);
		}

		/// <summary>The rest of the wave, then its boss shot down; what it printed.</summary>
		static string Wave(Session game, Action step)
		{
			int start = game.Printed.Length;
			Until<LevelInfo.SpawnBoss>(game, step);
			// A tick inside SpawnBoss before the shooting starts.
			game.Run("wait 0.1");
			Until<LevelInfo.RegularEnemySpawn>(game, ShootAll);
			return game.Printed.Substring(start);
		}

		/// <summary>This boss, as the level spawns it after a warning.</summary>
		static void Boss(int id)
		{
			// The id is set between the two states: after BossMessage is entered and before
			// SpawnBoss begins.
			TFSM.Instance.SetState(Level(), typeof(LevelInfo.BossMessage));
			LevelInfo.BossMessage.curBossId = id;
			TFSM.Instance.SetState(Level(), typeof(LevelInfo.SpawnBoss));
		}

		/// <summary>One of the 7 spawn columns across the plane's 18 units of width.</summary>
		static bool InColumn(float x)
		{
			// Columns sit where k is a whole number from 1 to 7. For x = -0.0643, k = 10.2857 * 7
			// / 18 ≈ 4.0, column 4. For x = 0, k ≈ 4.025, which is off by more than 0.01, so it is
			// not a column.
			double k = (x + 10.35) * 7 / 18;
			return Math.Abs(k - Math.Round(k)) < 0.01 && k > 0.5 && k < 7.5;
		}

		[Fact]
		public void TheFirstWaveFliesItsPlanesUpToTheCapAndEndsWhenAllAreGone()
		{
			using (Session game = Tough()) {
				List<string> heard = Hear("EnemyDie", "EnemyExit");
				// Half a second in, two planes are up, at different x.
				game.Run("wait 0.5");
				GameObject[] first = Enemies();
				Assert.Equal(2, first.Length);
				Assert.NotEqual(first[0].transform.position.x, first[1].transform.position.x);
				Vector3 from = first[1].transform.position;
				game.Run("wait 2.5");
				// Down from above and on ahead, firing back along the play area.
				Vector3 to = first[1].transform.position;
				Assert.True(to.y < from.y && to.z > from.z);
				// A z-forward below -0.9 means a shot heading nearly straight back toward -z.
				Assert.Contains(GameObject.FindGameObjectsWithTag("EnemyBullet"), b => b.transform.forward.z < -0.9f);

				// 30 damage brings the first plane down: one kill in KillsText, the first message
				// heard, and a coin dropped.
				first[0].SendMessage("ApplyDamage", 30f);
				Assert.Contains("KillsText \"0 0 1\"", game.Run("wait 0.1", "show CenterAnchor"));
				Assert.Equal("EnemyDie EnemyPlane1(Clone)", heard[0]);
				Assert.NotNull(GameObject.Find("Coin(Clone)"));

				// most keeps the largest number of planes up at any tick before the boss warning.
				int most = 0;
				Until<LevelInfo.BossMessage>(game, delegate {
					most = Math.Max(most, Enemies().Length);
					foreach (GameObject plane in Enemies())
						Assert.True(plane.name != "EnemyPlane1(Clone)" || InColumn(plane.transform.position.x));
				});
				Assert.Equal(4, most);
				// Each spawned plane ends in exactly one EnemyDie or EnemyExit, so the number
				// heard equals the spawn count.
				Assert.Equal(Score().spawnEnemy, heard.Count);
				Assert.Empty(Enemies());
				Assert.Matches("  Warning(Boss|Kamikaze) \\[", game.Run("show GUI"));
			}
		}

		[Fact]
		public void HyperDoublesEachSpawnAndTheCapUpToTheColumnsAtDoubleSpeed()
		{
			// Mode 2 runs at timeScale 2, and its first spawn puts 4 planes up where the first
			// test's put 2.
			using (Session game = PlayTests.WithSave("skipTutorial\t1")) {
				PlayTests.Play(game, 1, 2);
				Tough(game).Run("wait 4");
				Assert.Equal(2f, Time.timeScale);
				Assert.Equal(4, Enemies().Length);
				int most = 0;
				Until<LevelInfo.BossMessage>(game, delegate { most = Math.Max(most, Enemies().Length); });
				// The doubled cap of 8 is more than the 7 columns.
				Assert.Equal(7, most);
			}
		}

		[Fact]
		public void PastTheDefinedWavesHealthAndDamageGrowByATenthAndTheLastRowsFireStays()
		{
			using (Session game = Tough()) {
				EnemyStats stats = Level().GetComponent<EnemyStats>();
				// Starting from wave 3, the three Wave calls go through waves 4 to 6.
				Score().wave = 3;
				for (int wave = 4; wave <= 6; wave++) {
					Wave(game, ShootAll);
					for (int i = 0; i < 4; i++) {
						// The stats are read from the regular enemies' prefabs, so each wave's
						// growth is checked where new planes copy it from.
						RegularEnemy enemy = stats.regularEnemies[i].GetComponent<RegularEnemy>();
						// At wave 6, for example, 1.1^2 = 1.21 times row 3's health and damage.
						float grown = Mathf.Pow(1.1f, wave - 4);
						Assert.Equal(stats.enemyHealth[3, i] * grown, enemy.health, 0.01);
						Assert.Equal(stats.baseDamage[3, i] * grown, enemy.damage, 0.001);
						// The fire figures stay row 3's as they are, with no growth.
						Assert.Equal(stats.rateOfFire[3, i], enemy.shootCooldown);
						Assert.Equal(stats.volleyFire[3, i], enemy.attackInterval);
						Assert.Equal(stats.shotsPerVolley[3, i], enemy.shotsPerAttack);
					}
				}
			}
		}

		[Fact]
		public void EachBossComesAfterItsWarningAndTheNextWaveAfterItsOwn()
		{
			using (Session game = Tough()) {
				List<string> heard = Hear("BossSpawn", "BossPartDie", "BossDie", "BossRemove");
				HashSet<int> fought = new HashSet<int>();
				string[] names = { "BossHorton", "KamikazeAttack", "BossArado" };
				// last becomes the boss just fought after each pass, so no boss may follow itself.
				// The loop ends once all three ids have been seen, and fails if that takes past
				// wave 11.
				for (int last = -1; fought.Count < 3; last = LevelInfo.BossMessage.curBossId) {
					Assert.True(Score().wave < 12);
					// The boss music starts by the time the warning state comes.
					Assert.Contains("Audio: PlayMusic Music Boss", Until<LevelInfo.BossMessage>(game, ShootAll));
					int boss = LevelInfo.BossMessage.curBossId;
					Assert.NotEqual(last, boss);
					fought.Add(boss);
					// Id 1, the kamikaze attack, has its own warning sign.
					string sign = boss == 1 ? "WarningKamikaze" : "WarningBoss";
					bool warned = false;
					heard.Clear();
					// warned accumulates, since the sign is up only for part of the wait.
					Until<LevelInfo.SpawnBoss>(game, delegate { warned |= GameObject.Find(sign) != null; });
					Assert.True(warned);
					string printed = Wave(game, ShootAll);
					string name = names[boss] + "(Clone)";
					Assert.Equal("BossSpawn " + name, heard[0]);
					Assert.Equal("BossRemove " + name, heard[heard.Count - 1]);
					// Only the kamikaze attack ends without a BossDie; it is just removed.
					Assert.Equal(boss != 1, heard.Contains("BossDie " + name));
					GameObject[] bosses = Level().enemyData.bosses;
					// Parts expected: Horton's turret count, three per kamikaze wave (maxWave 3
					// gives 9), and none for Arado.
					int parts = boss == 0 ? bosses[0].GetComponent<BossHorton>().numberOfTurret : boss == 1 ? 3 * bosses[1].GetComponent<KamikazeController>().maxWave : 0;
					Assert.Equal(parts, heard.FindAll(h => h.StartsWith("BossPartDie")).Count);
					Assert.Contains("Audio: PlayMusic Music Normal", printed);

					warned = false;
					// Up to 30 ticks, 3 s; the comma runs the wait after each check.
					for (int i = 0; i < 30; i++, game.Run("wait 0.1"))
						warned |= GameObject.Find("WarningWave") != null;
					Assert.True(warned);
					// The new wave's number appears as WaveText.
					Assert.Contains("WaveText \"" + Score().wave + "\"", game.Run("show CenterAnchor"));
				}
			}
		}

		[Fact]
		public void TheWaveWarningHoldsTheSpawnsWhateverFrameTheWaveStartsIn()
		{
			using (Session game = Tough()) {
				for (int i = 0; i < 8; i++) {
					// A frame more each time, to meet each phase of the FSM's ticks.
					Host.Program.Frames(i);
					// A BossRemove as if a boss were gone starts the next wave's warning: no spawn
					// for 2.4 s, some by 2.7 s.
					Messenger.Broadcast<GameObject>("BossRemove", Level().gameObject);
					int spawned = Score().spawnEnemy;
					game.Run("wait 2.4");
					Assert.Equal(spawned, Score().spawnEnemy);
					game.Run("wait 0.3");
					Assert.True(Score().spawnEnemy > spawned);
				}
			}
		}

		[Fact]
		public void TheBossWaitsForItsWarningBehindAnotherSign()
		{
			using (Session game = Tough()) {
				// A power-up at the plane.
				UnityEngine.Object.Instantiate(Resources.Load("BuffSpreadAttack", typeof(GameObject)));
				game.Run("wait 0.1");
				// The boss's state is forced while the power-up's sign is still up.
				TFSM.Instance.SetState(Level(), typeof(LevelInfo.BossMessage));
				Assert.Contains("  SignSpreadAttack [", game.Run("show GUI"));
				// Its sign over, the boss's warning is up, the boss still to come.
				Assert.Matches("  Warning(Boss|Kamikaze) \\[", game.Run("wait 2.5", "show GUI"));
				// Still in BossMessage after 2.5 s: the boss has not spawned yet.
				Assert.True(Level().CurrentState is LevelInfo.BossMessage);
			}
		}

		[Fact]
		public void BossHortonFallsOnlyWithItsLastTurretAndTheOthersFireOnAtThePlane()
		{
			using (Session game = Tough()) {
				List<string> heard = Hear("BossPartDie", "BossDie", "BossRemove");
				string part = "BossPartDie BossTurret(Clone)";
				Boss(0);
				game.Run("wait 1");
				GameObject horton = GameObject.Find("BossHorton(Clone)");
				BossTurret[] turrets = horton.GetComponentsInChildren<BossTurret>();
				// Horton comes with two turrets. With one shot down, the other still wears the
				// plane's health down over 4 s, with no BossDie.
				Assert.Equal(2, turrets.Length);
				turrets[0].SendMessage("ApplyDamage", 1e4f);
				float health = Pilot().health;
				game.Run("wait 4");
				Assert.True(Pilot().health < health);
				Assert.Equal(new[] { part }, heard);
				turrets[1].SendMessage("ApplyDamage", 1e4f);
				// The last turret brings the boss down: a coin, BossDie and then BossRemove, and
				// the object destroyed, which Unity's == null reports.
				Assert.Contains("Coin(Clone)", game.Run("wait 0.1", "show"));
				Assert.Equal(new[] { part, part, "BossDie BossHorton(Clone)", "BossRemove BossHorton(Clone)" }, heard);
				Assert.True(horton == null);
			}
		}

		[Fact]
		public void TheKamikazeAttackDivesItsWavesAtThePlaneAndIsOverWhenTheyAreGone()
		{
			using (Session game = Tough()) {
				List<string> heard = Hear("BossSpawn", "BossPartDie", "BossRemove");
				int crashes = 0;
				// Only hits of exactly -10 are counted as crashes.
				Messenger.AddListener<float>("PlayerTakingDamage", delegate(float hit) { crashes += hit == -10 ? 1 : 0; });
				Boss(1);
				// The empty step leaves the plane idle until the attack is over and regular
				// spawning returns.
				Until<LevelInfo.RegularEnemySpawn>(game, delegate { });
				// Wave 1: three waves of three, each crashing into the plane.
				Assert.Equal(9, crashes);
				Assert.Equal(new[] { "BossSpawn KamikazeAttack(Clone)", "BossRemove KamikazeAttack(Clone)" }, heard);
			}
		}

		[Fact]
		public void BossAradoFiresRocketsWhileTheyLastAndItsGunsUntilItIsShotDown()
		{
			using (Session game = Tough()) {
				List<string> heard = Hear("BossDie", "BossRemove");
				Boss(2);
				HashSet<GameObject> rockets = new HashSet<GameObject>();
				// 120 ticks, 12 s; the set keeps each rocket once across ticks, so exactly 4 must
				// appear.
				for (int i = 0; i < 120; i++) {
					game.Run("wait 0.1");
					foreach (GameObject shot in GameObject.FindGameObjectsWithTag("EnemyBullet"))
						if (shot.name == "EnemyRocket(Clone)")
							rockets.Add(shot);
				}
				Assert.Equal(4, rockets.Count);
				GameObject arado = GameObject.Find("BossArado(Clone)");
				// With the rockets spent, shots still come from within 9 units of Arado: its guns.
				Assert.Contains(GameObject.FindGameObjectsWithTag("EnemyBullet"), b => (b.transform.position - arado.transform.position).magnitude < 9);
				arado.SendMessage("ApplyDamage", 1e4f);
				Assert.Contains("Coin(Clone)", game.Run("wait 0.1", "show"));
				Assert.Equal(new[] { "BossDie BossArado(Clone)", "BossRemove BossArado(Clone)" }, heard);
			}
		}

		[Fact]
		public void EachWaveRollsTheRainDarkCloudsAndAnimatedOrClearSkyAgain()
		{
			using (Session game = PlayTests.InFirstWave()) {
				GameObject rain = GameObject.Find("Rain");
				Material cloud = GameObject.Find("CloudBack").renderer.material;
				bool rained = false, cleared = false;
				// Each pass moves to the next wave, then checks the clouds' emission (0.125 with
				// rain, 0.5 without) and that the rain's texture offset moves between two ticks
				// only while it rains. The loop ends on a clear wave after a rainy one, within 60
				// waves.
				for (int i = 0; !cleared; i++) {
					Assert.True(i < 60);
					Score().IncrementWave();
					bool raining = rain.renderer.enabled;
					Assert.Equal(raining ? 0.125f : 0.5f, cloud.GetColor("_EmisColor").r);
					game.Run("wait 0.1");
					Vector2 frame = rain.renderer.material.mainTextureOffset;
					game.Run("wait 0.1");
					Assert.Equal(raining, !frame.Equals(rain.renderer.material.mainTextureOffset));
					// cleared is taken before rained is updated, so a rainy wave must come first.
					cleared = rained && !raining;
					rained |= raining;
				}
			}
		}

		[Fact]
		public void EachWavesSaveAddsOnlyWhatTheRunGainedSinceTheLastOne()
		{
			// The starting totals the saves are checked against.
			using (Session game = PlayTests.WithSave("skipTutorial\t1", "playerGold\t500", "totalGold\t900", "totalKills\t7", "totalMedals\t3", "totalMissionsCompleted\t1")) {
				PlayTests.Play(game, 1);
				Tough(game).Run("wait 3.5");
				CurrentScore run = Score();
				int[] saved = null;
				// At each wave change, the expected saves are the starting totals plus the run's
				// figures. For example, run gold of 40 gives totalGold 940 and playerGold 540.
				Messenger.AddListener<int>("WaveChange", delegate(int w) { saved = new[] { 7 + run.kills, 900 + run.gold, 3 + run.medals, 1 + run.missionsCompleted, 500 + run.gold }; });
				for (int wave = 2; wave <= 3; wave++) {
					// Shooting everything and flying onto the coins makes gold and medals grow
					// each wave.
					Wave(game, delegate { ShootAll(); Onto("Coin"); });
					Assert.True(run.gold > 0 && run.medals > 0);
					// After two waves the saved totals are still start plus run, so the second
					// save did not add the first wave's gains again.
					Assert.Equal(saved, new[] { PlayerPrefs.GetInt("totalKills"), PlayerPrefs.GetInt("totalGold"), PlayerPrefs.GetInt("totalMedals"), PlayerPrefs.GetInt("totalMissionsCompleted"), PlayerPrefs.GetInt("playerGold") });
					string shown = game.Run("show CenterAnchor");
					Assert.Contains("GoldText \"" + (500 + run.gold) + "\"", shown);
					Assert.Contains("MedalsText \"" + (3 + run.medals) + "\"", shown);
				}
			}
		}

		[Fact]
		public void AWholeGameEndsWithTheRunsFiguresInTheAnalytics()
		{
			using (Session game = PlayTests.WithSave("skipTutorial\t1")) {
				// From the mode menu into a classic game.
				game.Run("load SelectMode", "click BtnBasic", "click Classic", "click BtnGo", "wait 1", "tap");
				game.Run("wait 4", "fire on", "tilt 0 0.1 0");
				Wave(Tough(game), ShootAll);
				Assert.True(Score().kills > 10);

				// At 1 health, any enemy shot ends the run.
				Pilot().health = 1;
				// Onto an enemy's shot: down, the fade, the End scene.
				Until<LevelInfo.EndGame>(game, delegate { Onto("EnemyBullet"); });
				Assert.Contains("Scene: End loaded", game.Run("wait 3.2"));
				CurrentScore run = Score();
				int kills = run.kills;
				PlayerRecords records = PlayTests.Saved<PlayerRecords>();
				// The end line is built from the run and the saved records; rankName is indexed by
				// playerRank - 1, so the ranks count from 1.
				string end = string.Join(" ", "US 2 2", kills, run.gold, PlayTests.Saved<ArmoryStatus>().playerGold, run.medals, records.totalMedals, records.rankName[records.playerRank - 1], run.missionsCompleted + "/" + records.totalMissionsCompleted);
				string printed = game.Run("click BtnMainMenu");
				Assert.Contains("Flurry: EventGameSessionEnd " + end + "\n", printed);
				Assert.Contains("Flurry: EventGameSessionAnalytics US 2 " + kills + "/enemySpawned", printed);
			}
		}
	}
}
