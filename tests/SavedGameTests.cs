/*
 * Checks the object tagged "Saved Game" and its components: that values saved through
 * SaveGameController carry into a new Session on the same file, that a new save gets the defaults,
 * that the rank stops at 11, and that SaveGameEnd updates the records. Each test changes a
 * component's fields directly and then calls the matching Save method so the change is stored.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SavedGameTests
	{
		static GameObject SavedGame()
		{
			return GameObject.FindGameObjectWithTag("Saved Game");
		}

		[Fact]
		public void TheSavedGameLastsFromOneRunToTheNext()
		{
			// GetTempFileName creates the file; deleting it leaves a unique free path, so the
			// first session starts with no save.
			string file = Path.GetTempFileName();
			File.Delete(file);
			// Without ownFile the file survives this Dispose; the second session owns it and
			// deletes it.
			using (Session first = new Session(file)) {
				// With no save, Start goes straight to the Game scene; once a save exists, Start
				// leads to pilot select.
				Assert.Contains("Scene: Game loaded", first.Run("click Start"));
				SavedGame().GetComponent<ArmoryStatus>().itemBought[2] = true;
				SavedGame().GetComponent<SaveGameController>().SaveArmoryStatus();
				SavedGame().GetComponent<SavedOptions>().optionMusic = false;
				SavedGame().GetComponent<SaveGameController>().SaveGameOptions();
				SavedGame().GetComponent<PlayerRecords>().totalMissionsCompleted = 12;
				SavedGame().GetComponent<SaveGameController>().SavePlayerRecords();
			}
			using (Session second = new Session(file, true)) {
				ArmoryStatus armory = SavedGame().GetComponent<ArmoryStatus>();
				Assert.Equal(2500, armory.playerGold);
				Assert.True(armory.itemBought[2]);
				Assert.False(SavedGame().GetComponent<SavedOptions>().optionMusic);
				Assert.Equal(0, AudioController.GetCategoryVolume("Music"));
				Assert.Equal(1, AudioController.GetCategoryVolume("SoundFX"));
				// Twelve completed missions give rank 3.
				Assert.Equal(3, SavedGame().GetComponent<PlayerRecords>().playerRank);
				Assert.Contains("Scene: InfiniteSkyPilotSelect loaded", second.Run("click Start"));
			}
		}

		[Fact]
		public void ANewSaveGetsTheDefaults()
		{
			using (Session game = new Session()) {
				ArmoryStatus armory = SavedGame().GetComponent<ArmoryStatus>();
				SavedOptions options = SavedGame().GetComponent<SavedOptions>();
				Assert.Equal(new int[] { 1500, 1000, 2000, 2500, 3000, 5000, 500, 500, 500, 5000, 7500, 10000, 20000 }, armory.itemPrice);
				Assert.Equal(new bool[] { true, false, false, false, false }, armory.pilotUnlocked);
				Assert.True(options.optionMusic && options.optionSound && options.optionVibrate && options.firstTimer);
				Assert.False(options.invertControl || options.skipTutorial);
				Assert.Equal(1, SavedGame().GetComponent<PlayerRecords>().playerRank);
			}
		}

		[Fact]
		public void TheRankStopsAtTheLastOfTheEleven()
		{
			using (Session game = new Session()) {
				PlayerRecords records = SavedGame().GetComponent<PlayerRecords>();
				// Eighty missions reach the last of the eleven ranks, whose name is at index 10.
				records.totalMissionsCompleted = 80;
				SavedGame().GetComponent<SaveGameController>().SavePlayerRecords();
				Assert.Equal(11, records.playerRank);
				Assert.Equal("One Who Has No Life", records.rankName[records.playerRank - 1]);
			}
		}

		[Fact]
		public void TheGamesEndBringsTheRecordsUpToDateAndUnlocksActionCam()
		{
			using (Session game = new Session()) {
				PlayerRecords records = SavedGame().GetComponent<PlayerRecords>();
				SaveGameController save = SavedGame().GetComponent<SaveGameController>();
				// Highest wave is the larger of 4 and 2, and two games are counted; 60.4 and 30
				// seconds sum to 90.4, stored as 90, and waves (4 + 2) / 2 give a ratio of 3.
				save.SaveGameEnd(4, 60.4f);
				save.SaveGameEnd(2, 30);
				Assert.Equal(4, records.highestWave);
				Assert.Equal(2, records.numGamePlayed);
				Assert.Equal(90, records.secondsPlayed);
				Assert.Equal(3f, records.waveRatio);
				// Ending a game marks item 6 as bought and stores "1" under itemBought6.
				Assert.True(SavedGame().GetComponent<ArmoryStatus>().itemBought[6]);
				Assert.Equal("1", PlayerPrefs.GetString("itemBought6"));
			}
		}
	}
}
