using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The missions through the host's scenes: the hangar's missions view, the pause menu's list,
	/// missions accomplished in play and what they bring to the records.
	/// </summary>
	public class MissionPlayTests
	{
		// Slot 0: Fast CRC-18 Destroyer at its last level (4 CRC-18 within 15 s, 3 medals); slot 1:
		// CRC-18 Destroyer (5 CRC-18, 1 medal); slot 2: Q-19 Destroyer (none in wave 1).
		static readonly string[] twoToGo = { "skipTutorial\t1", "currentMission0\t12", "currentMission1\t1", "currentMission2\t2", "missionLevel12\t2", "totalMedals\t7", "totalMissionsCompleted\t3" };

		/// <summary>The slots as show prints them, the pause list's with its progress.</summary>
		static string Slots(string frame, string[] progress)
		{
			string[][] missions = {
				new[] { "Destroyer", "Destroy any enemies in one play", "destroyer" },
				new[] { "CRC-18 Destroyer", "Destroy CRC-18 Assault Fighters in one play", "destroyer-cf18" },
				new[] { "Q-19 Quicksilver Destroyer", "Destroy Q-19 Quicksilver Fighters in one play\\n(Appears at wave 2)", "destroyer-cf19" }
			};
			string shown = frame + "\n";
			for (int i = 0; i < 3; i++) {
				string slot = "  Mission" + (i + 1);
				shown += slot + "Title \"" + missions[i][0] + "\"\n" + slot + "Desc \"" + missions[i][1] + "\"\n";
				if (progress != null)
					shown += slot + "Progress \"[" + progress[i] + "]\"\n";
				shown += slot + "Medal [medal1]\n" + slot + "Icon [icon-misson-" + missions[i][2] + "]\n";
			}
			return shown;
		}

		/// <summary>Shoots down that many planes of that name as they come, as the player's bullets would.</summary>
		static void ShootDown(Session game, string name, int count)
		{
			for (int i = 0; i < 200 && count > 0; i++) {
				game.Run("wait 0.2");
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
					if (count > 0 && enemy.name.StartsWith(name)) {
						enemy.SendMessage("ApplyDamage", 1000f);
						count--;
					}
				}
			}
			Assert.Equal(0, count);
		}

		/// <summary>What the show command prints once it holds that text, within 10 s.</summary>
		static string Until(Session game, string text, string show)
		{
			string shown = game.Run(show);
			for (int i = 0; i < 40 && !shown.Contains(text); i++)
				shown = game.Run("wait 0.25", show);
			return shown;
		}

		/// <summary>In the first wave of a twoToGo save, with both its CRC-18 missions accomplished.</summary>
		static Session TwoDone()
		{
			Session game = PlayTests.WithSave(twoToGo);
			PlayTests.Play(game, 1);
			game.Run("wait 3.5");
			ShootDown(game, "EnemyPlane1", 5);
			Assert.Equal(2, PlayTests.Score().missionsCompleted);
			return game;
		}

		[Fact]
		public void TheHangarAndThePauseMenuShowTheThreeMissionsOfANewSave()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyHangarMenu", "click Records", "click Missions", "wait 1.5");
				Assert.Equal(Slots("MissionsFrame", null), game.Run("show MissionsFrame"));
				Assert.Equal(0f, GameObject.Find("MissionsFrame").transform.localPosition.y);
				Assert.Contains("Missions [button_mission_down]", game.Run("show HangarButtons"));

				PlayTests.Saved<SavedOptions>().skipTutorial = true;
				PlayTests.Play(game, 1);
				game.Run("wait 3.5", "click BtnPause");
				Assert.Contains(Slots("", new[] { "0 out of 10 destroyed", "0 out of 5 destroyed", "0 out of 5 destroyed" }), game.Run("show PauseMenu"));
			}
		}

		[Fact]
		public void AMissionAccomplishedInPlayGivesItsMedalsRisesAndPassesItsSlotOnAfterItsLastLevel()
		{
			using (Session game = PlayTests.WithSave(twoToGo)) {
				PlayTests.Play(game, 1);
				game.Run("wait 3.5");
				SavedMissions saved = PlayTests.Saved<SavedMissions>();
				Mission fast = (Mission)saved.missions[12], cf18 = (Mission)saved.missions[1], destroyer = (Mission)saved.missions[0];
				ShootDown(game, "EnemyPlane1", 4);
				Assert.False(fast.enabled);
				Assert.Equal(3, fast.levelAchieved);
				// Past its last level: the slot goes to the first mission neither finished nor current.
				Assert.Equal(new[] { 0, 1, 2 }, saved.currentMissions);
				Assert.True(destroyer.enabled);
				Assert.Equal(3, PlayerPrefs.GetInt("missionLevel12"));
				Assert.Equal(0, PlayerPrefs.GetInt("currentMission0"));
				Assert.Equal(3, PlayTests.Score().medals);
				Assert.Equal(1, PlayTests.Score().missionsCompleted);
				string shown = game.Run("wait 1", "show GUI");
				Assert.Contains("MedalsText \"10\"", shown);
				Assert.Contains("TitleText \"Mission Accomplished\"\n    DescText \"Fast CRC-18 Destroyer\"", shown);
				// The medal sign shows, after any power-up sign queued before it.
				Assert.Contains("  SignMissionAccomplished [", Until(game, "SignMissionAccomplished", "show WarningSplash"));

				ShootDown(game, "EnemyPlane1", 1);
				Assert.False(cf18.enabled);
				Assert.Equal(1, cf18.levelAchieved);
				Assert.Equal(1, PlayerPrefs.GetInt("missionLevel1"));
				Assert.Equal(new[] { 0, 1, 2 }, saved.currentMissions);
				Assert.Equal(4, PlayTests.Score().medals);
				Assert.Contains("MedalsText \"11\"", game.Run("show GUI"));
				// Its notification follows the first one's.
				Assert.Contains("TitleText \"Mission Accomplished\"\n  DescText \"CRC-18 Destroyer\"", Until(game, "DescText \"CRC-18 Destroyer\"", "show NotificationSign"));

				// Off for the rest of the run: its count stays while the Destroyer's grows.
				ShootDown(game, "EnemyPlane1", 3);
				Assert.Equal(2, PlayTests.Score().missionsCompleted);
				game.Run("click BtnPause");
				string list = game.Run("show PauseMenu");
				Assert.Contains("Mission1Progress \"[4 out of 10 destroyed]\"", list);
				Assert.Contains("Mission2Progress \"[5 out of 10 destroyed]\"", list);
			}
		}

		[Fact]
		public void TheRunsMissionsReachTheRecordsAndTheRankAtTheNextWaveAndAtTheGamesEnd()
		{
			using (Session game = TwoDone()) {
				PlayerRecords records = PlayTests.Saved<PlayerRecords>();
				Assert.Equal(3, records.totalMissionsCompleted);
				for (int i = 0; i < 200 && PlayTests.Score().wave < 2; i++) {
					foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
						enemy.SendMessage("ApplyDamage", 1000f, SendMessageOptions.DontRequireReceiver);
					game.Run("wait 0.5");
				}
				Assert.Equal(2, PlayTests.Score().wave);
				int done = 3 + PlayTests.Score().missionsCompleted;
				Assert.Equal(done, records.totalMissionsCompleted);
				Assert.Equal(done, PlayerPrefs.GetInt("totalMissionsCompleted"));
				Assert.Equal(7 + PlayTests.Score().medals, PlayerPrefs.GetInt("totalMedals"));
				Assert.Equal(done / 5 + 1, records.playerRank);
				Assert.True(records.playerRank >= 2);
			}

			using (Session game = TwoDone()) {
				PlayerRecords records = PlayTests.Saved<PlayerRecords>();
				Assert.Contains("Scene: End loaded", game.Run("click BtnPause", "click BtnQuit"));
				Assert.Equal(5, PlayerPrefs.GetInt("totalMissionsCompleted"));
				Assert.Equal(11, PlayerPrefs.GetInt("totalMedals"));
				Assert.Equal(2, records.playerRank);
				string shown = game.Run("load InfiniteSkyHangarMenu", "click Records", "show RecordsFrame");
				Assert.Contains("  Rank2\n", shown);
				Assert.Contains("MissionsDone \"5 of 69\"", shown);
			}
		}
	}
}
