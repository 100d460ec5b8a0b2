/*
 * Taps through options, credits, pilot select and select mode with Session command scripts,
 * checking both the printed output and the components left on persistent objects. Saved<T> and
 * Score look their objects up again on every call rather than caching them. Switch and Stars turn
 * a node's show output into a value the asserts compare. Nested Sessions built from game.saveFile
 * check what a reload of the same save still holds.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>Start, options, credits, pilot select and select mode, tapped through the host.</summary>
	public class MenuTests
	{
		/// <summary>
		/// Generic over any class so one helper can return each saved-game component the tests
		/// read: ArmoryStatus, SavedOptions and PlayerRecords.
		/// </summary>
		static T Saved<T>() where T : class
		{
			return GameObject.FindGameObjectWithTag("Saved Game").GetComponent<T>();
		}

		static CurrentScore Score()
		{
			// Found by the clone's exact name, the same name the main menu test requires to appear
			// once.
			return GameObject.Find("Score(Clone)").GetComponent<CurrentScore>();
		}

		/// <summary>"On" or "Off": the switch sprite shown under that toggle.</summary>
		static string Switch(Session game, string toggle)
		{
			string shown = game.Run("show " + toggle);
			// Exactly one of the two sprites must be present. Both or neither fails here, before a
			// value is returned.
			Assert.NotEqual(shown.Contains("SwitchOn"), shown.Contains("SwitchOff"));
			return shown.Contains("SwitchOn") ? "On" : "Off";
		}

		static int Stars(Session game, string row)
		{
			// Counts lines at a two-space indent that are just the row name followed by one digit,
			// such as "StarPower3". The anchors keep longer lines that mention the row from
			// counting.
			return Regex.Matches(game.Run("show " + row), "^  " + row + @"\d$", RegexOptions.Multiline).Count;
		}

		[Fact]
		public void StartGivesANewSaveItsGoldOnceAndGoesIntoTheGameThenToPilotSelect()
		{
			using (Session game = new Session()) {
				// A new save goes straight into the game on Start and is granted 2500 gold.
				Assert.Contains("Scene: Game loaded", game.Run("click Start"));
				Assert.Equal(2500, Saved<ArmoryStatus>().playerGold);
				// Reopening the same file checks what was written. firstTimer is cleared, so this
				// Start goes to pilot select, and the gold stays 2500 on load and after the tap,
				// not granted a second time.
				using (Session again = new Session(game.saveFile)) {
					Assert.False(Saved<SavedOptions>().firstTimer);
					Assert.Equal(2500, Saved<ArmoryStatus>().playerGold);
					Assert.Contains("Scene: InfiniteSkyPilotSelect loaded", again.Run("click Start"));
					Assert.Equal(2500, Saved<ArmoryStatus>().playerGold);
				}
			}
		}

		[Fact]
		public void EachSwitchShowsItsOptionAndFlipsItOnATapWithItsEvent()
		{
			// The three arrays run in parallel: index i pairs a toggle with its event name and its
			// value on a new save. For i = 3, ToggleInvertControl shows Off, the tap logs "Invert
			// Control On", and it then shows On.
			string[] toggles = { "ToggleMusic", "ToggleSE", "ToggleVibration", "ToggleInvertControl", "ToggleSkipTutorial" };
			string[] events = { "Music", "SoundFX", "Vibrate", "Invert Control", "Skip Tutorial" };
			string[] before = { "On", "On", "On", "Off", "Off" };
			using (Session game = new Session()) {
				// The short wait lets the scene run before any switch sprite is read.
				game.Run("load InfiniteSkyOptionMenu", "wait 0.1");
				for (int i = 0; i < toggles.Length; i++) {
					string after = before[i] == "On" ? "Off" : "On";
					Assert.Equal(before[i], Switch(game, toggles[i]));
					Assert.Contains("Flurry: EventOptionsToggle " + events[i] + " " + after, game.Run("click " + toggles[i]));
					Assert.Equal(after, Switch(game, toggles[i]));
				}
				// After the loop, music and sound effects are both off, so both categories read 0.
				// A further music tap logs the volume call and restores 1.
				Assert.Equal(0f, AudioController.GetCategoryVolume("Music"));
				Assert.Equal(0f, AudioController.GetCategoryVolume("SoundFX"));
				Assert.Contains("Audio: SetCategoryVolume Music 1", game.Run("click ToggleMusic"));
				Assert.Equal(1f, AudioController.GetCategoryVolume("Music"));
			}
		}

		[Fact]
		public void BackSavesTheOptionsAndReturnsToTheMainMenu()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyOptionMenu", "click ToggleVibration", "click ToggleInvertControl");
				// The expected text needs the options end event, the main menu start event and the
				// load line on consecutive lines, in that order.
				Assert.Contains("EventOptionsMenuOpenEnd\nFlurry: EventMainMenuOpenStart\nScene: InfiniteSkyMainMenu loaded", game.Run("click ClickOptionBack"));
				// The nested Session reloads game.saveFile, so vibration now reads Off and invert
				// control On, the opposite of a new save.
				using (Session again = new Session(game.saveFile)) {
					again.Run("load InfiniteSkyOptionMenu", "wait 0.1");
					Assert.Equal("Off", Switch(again, "ToggleVibration"));
					Assert.Equal("On", Switch(again, "ToggleInvertControl"));
				}
			}
		}

		[Fact]
		public void OptionsLeftWithoutBackAreNotSaved()
		{
			using (Session game = new Session()) {
				// Here the options are left through credits instead of back. The music toggle was
				// flipped, yet the reloaded save still has music on at full volume.
				game.Run("load InfiniteSkyOptionMenu", "click ToggleMusic", "click ClickCredits");
				using (Session again = new Session(game.saveFile)) {
					Assert.True(Saved<SavedOptions>().optionMusic);
					Assert.Equal(1f, AudioController.GetCategoryVolume("Music"));
				}
			}
		}

		[Fact]
		public void CreditsItsSiteLinkAndItsBack()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyOptionMenu");
				// Each move expects the leaving scene's end event directly before the next scene's
				// start event and load line. The site link in credits logs its own event before
				// the URL line.
				Assert.Contains("EventOptionsMenuOpenEnd\nFlurry: EventCreditsMenuOpenStart\nScene: InfiniteSkyCreditRoll loaded", game.Run("click ClickCredits"));
				Assert.Contains("EventCreditsMenuFentazaOpen\nOpen URL: http://www.fentaza.com", game.Run("click ClickFentaza"));
				Assert.Contains("EventCreditsMenuOpenEnd\nFlurry: EventOptionsMenuOpenStart\nScene: InfiniteSkyOptionMenu loaded", game.Run("click ClickCreditsBack"));
			}
		}

		[Fact]
		public void TheBackKeyClicksBackInCreditsAndOptions()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyCreditRoll");
				// The first Escape acts as the credits back tap. The second, now in options, acts
				// as the options back tap, so the order of the two asserts matters.
				Assert.Contains("EventCreditsMenuOpenEnd\nFlurry: EventOptionsMenuOpenStart\nScene: InfiniteSkyOptionMenu loaded", game.Run("key Escape"));
				Assert.Contains("EventOptionsMenuOpenEnd\nFlurry: EventMainMenuOpenStart\nScene: InfiniteSkyMainMenu loaded", game.Run("key Escape"));
			}
		}

		[Fact]
		public void EachPilotShowsItsStars()
		{
			// Row i of stats holds the power, armor and speed stars for pilots[i]. For Fr, i = 3,
			// that is 3, 4 and 3.
			string[] pilots = { "US", "Rus", "UK", "Fr", "Id" };
			int[,] stats = { { 4, 2, 2 }, { 2, 4, 2 }, { 2, 2, 4 }, { 3, 4, 3 }, { 4, 4, 4 } };
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyPilotSelect");
				for (int i = 0; i < pilots.Length; i++) {
					// The half-second wait lets the new pick's stars finish appearing before they
					// are counted.
					game.Run("click Pilot" + pilots[i], "wait 0.5");
					Assert.Equal(stats[i, 0], Stars(game, "StarPower"));
					Assert.Equal(stats[i, 1], Stars(game, "StarArmor"));
					Assert.Equal(stats[i, 2], Stars(game, "StarSpeed"));
				}
			}
		}

		[Fact]
		public void APickMadeWhileStarsLightUpShowsOnlyItsOwnStars()
		{
			using (Session game = new Session()) {
				// US is tapped right after Id with no wait, so Id's stars are still appearing.
				// After the wait, only US's 4, 2 and 2 may be counted, with none left over from
				// Id.
				game.Run("load InfiniteSkyPilotSelect", "click PilotId", "click PilotUS", "wait 0.5");
				Assert.Equal(4, Stars(game, "StarPower"));
				Assert.Equal(2, Stars(game, "StarArmor"));
				Assert.Equal(2, Stars(game, "StarSpeed"));
			}
		}

		[Fact]
		public void ALockedPilotShowsTheUnlockTextHidesNextAndKeepsThePilotChosen()
		{
			using (Session game = new Session()) {
				// UK is locked on a new save. After US then UK, the unlock text shows, while the
				// next button and UK's full picture are absent. selectedPilot also stays 0 from
				// the US pick.
				game.Run("load InfiniteSkyPilotSelect", "click PilotUS", "click PilotUK");
				string shown = game.Run("show PilotSelect");
				Assert.Contains("PilotDescLabel \"You can unlock\\nthis Pilot in\\nthe Armory.\"", shown);
				Assert.DoesNotContain("BtnPilotSelectNext", shown);
				Assert.DoesNotContain("FullPilotUK", shown);
				Assert.Equal(0, Score().selectedPilot);
				// Tapping US again brings back its description and the next button.
				shown = game.Run("click PilotUS", "show PilotSelect");
				Assert.Contains("PilotDescLabel \"Sgt. John Smith\\n\\nP-37 Lightning\"", shown);
				Assert.Contains("  BtnPilotSelectNext\n", shown);
			}
		}

		[Fact]
		public void TheFifthPilotLooksUnlockedOnceUnlockedAndCanBeChosen()
		{
			using (Session game = new Session()) {
				string shown = game.Run("load InfiniteSkyPilotSelect", "show PilotId");
				Assert.Contains("PilotKrLocked", shown);
				Assert.DoesNotContain("PilotKrUnlocked", shown);
				// Only the in-memory flag at index 4 is set, and the scene is reloaded. The Id
				// button then shows the unlocked picture, offers next, and sets selectedPilot to
				// 4.
				Saved<ArmoryStatus>().pilotUnlocked[4] = true;
				shown = game.Run("load InfiniteSkyPilotSelect", "click PilotId", "show PilotSelect");
				Assert.Contains("      PilotKrUnlocked\n", shown);
				Assert.DoesNotContain("PilotKrLocked", shown);
				Assert.Contains("  BtnPilotSelectNext\n", shown);
				Assert.Equal(4, Score().selectedPilot);
			}
		}

		[Fact]
		public void PilotSelectNextGoesToTheLoadoutAndBackToTheMainMenu()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyPilotSelect");
				Assert.Contains("EventPilotSelectionMenuOpenEnd\nFlurry: EventLoadoutMenuOpenStart\nScene: infiniteSkyLoadout loaded", game.Run("click BtnPilotSelectNext"));
				game.Run("load InfiniteSkyPilotSelect");
				Assert.Contains("EventPilotSelectionMenuOpenEnd\nFlurry: EventMainMenuOpenStart\nScene: InfiniteSkyMainMenu loaded", game.Run("click ClickPilotSelectBack"));
			}
		}

		[Fact]
		public void ThePilotAndControlChosenStayOnTheScoreThroughTheScenes()
		{
			using (Session game = new Session()) {
				// UK is index 2 and is locked on a new save, so it is unlocked first. The pick and
				// the Advanced control (index 2) must both outlast the loadout, select mode and
				// the return to loadout.
				Saved<ArmoryStatus>().pilotUnlocked[2] = true;
				game.Run("load InfiniteSkyPilotSelect", "click PilotUK", "click BtnPilotSelectNext", "load SelectMode", "click BtnAdvanced", "click BtnBackToLoadout");
				Assert.Equal(2, Score().selectedPilot);
				Assert.Equal(2, Score().selectedControl);
			}
		}

		[Fact]
		public void TheControlsSetTheSelectedControl()
		{
			using (Session game = new Session()) {
				game.Run("load SelectMode");
				string[] controls = { "Joypad", "Basic", "Advanced" };
				// The taps go Advanced, Joypad, Basic, so each asserted index differs from the one
				// before.
				foreach (int i in new[] { 2, 0, 1 }) {
					game.Run("click Btn" + controls[i]);
					Assert.Equal(i, Score().selectedControl);
				}
				// The Joypad node itself also selects control 0. Afterwards exactly one control
				// shows as checked.
				game.Run("click Joypad");
				Assert.Equal(0, Score().selectedControl);
				Assert.Single(Regex.Matches(game.Run("show Controls"), @"\(checked\)"));
			}
		}

		[Fact]
		public void ClassicAlwaysOffersGo()
		{
			using (Session game = new Session()) {
				// On entry no mode is picked, so Go stays hidden until Classic, which has no lock,
				// is tapped.
				Assert.DoesNotContain("BtnGo", game.Run("load SelectMode", "show SelectMode"));
				string shown = game.Run("click Classic", "show SelectMode");
				Assert.Contains("NotificationText \"The original Infinite Sky dogfight experience\"", shown);
				Assert.Contains("  BtnGo\n", shown);
				Assert.Equal(0, Score().selectedMode);
			}
		}

		[Fact]
		public void ActionCamHidesGoUntilAGameHasBeenPlayed()
		{
			using (Session game = new Session()) {
				string shown = game.Run("load SelectMode", "click FPS", "show SelectMode");
				Assert.Contains("Unlock this mode by playing the game once\"", shown);
				Assert.DoesNotContain("BtnGo", shown);
				// With one game played and item 6 marked bought in memory, the reloaded scene
				// describes the mode, offers Go and sets selectedMode to 1.
				Saved<PlayerRecords>().numGamePlayed = 1;
				Saved<ArmoryStatus>().itemBought[6] = true;
				shown = game.Run("load SelectMode", "click FPS", "show SelectMode");
				Assert.Contains("NotificationText \"See the world in a whole new point of view\"", shown);
				Assert.Contains("  BtnGo\n", shown);
				Assert.Equal(1, Score().selectedMode);
			}
		}

		[Fact]
		public void HyperHidesGoBelowRankFive()
		{
			using (Session game = new Session()) {
				// Rank 4 sits one below the threshold and rank 5 meets it, which pins the boundary
				// exactly.
				Saved<PlayerRecords>().playerRank = 4;
				string shown = game.Run("load SelectMode", "click Hyper", "show SelectMode");
				Assert.Contains("Complete more missions until Lieutenant rank to unlock\"", shown);
				Assert.DoesNotContain("BtnGo", shown);
				Saved<PlayerRecords>().playerRank = 5;
				shown = game.Run("load SelectMode", "click Hyper", "show SelectMode");
				Assert.Contains("NotificationText \"Twice the speed, twice the fun!\"", shown);
				Assert.Contains("  BtnGo\n", shown);
				Assert.Equal(2, Score().selectedMode);
			}
		}

		[Fact]
		public void LeavingALockedModeForClassicBringsGoBackAndTheLabelsFollowThePick()
		{
			using (Session game = new Session()) {
				// Picking locked Hyper then Classic brings Go back. The label colours follow the
				// current pick, with Classic yellow and Hyper white again.
				string shown = game.Run("load SelectMode", "click Hyper", "click Classic", "show SelectMode");
				Assert.Contains("  BtnGo\n", shown);
				Assert.Contains("Classic (checked)", shown);
				Assert.Equal(Color.yellow, GameObject.Find("LblClassic").GetComponent<UILabel>().color);
				Assert.Equal(Color.white, GameObject.Find("LblHyper").GetComponent<UILabel>().color);
				Assert.Equal(0, Score().selectedMode);
			}
		}

		[Fact]
		public void GoLogsTheChoicesAndLoadsTheLoadingSceneAndBackGoesToTheLoadout()
		{
			using (Session game = new Session()) {
				string go = game.Run("load SelectMode", "click BtnBasic", "click Classic", "click BtnGo");
				// Go logs the control, then the mode, then the menu end and loading start events,
				// before the Loading scene loads. Basic and Classic are the names logged.
				Assert.Contains("Flurry: EventSelectControllerMode Basic\nFlurry: EventSelectGameMode Classic\nFlurry: EventSelectGameModeMenuOpenEnd\nFlurry: EventLoadingMenuOpenStart\nScene: Loading loaded", go);
				Assert.Contains("EventSelectGameModeMenuOpenEnd\nFlurry: EventLoadoutMenuOpenStart\nScene: infiniteSkyLoadout loaded", game.Run("load SelectMode", "click BtnBackToLoadout"));
			}
		}
	}
}
