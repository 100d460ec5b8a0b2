/*
 * Drives the game host through text commands (load, wait, tap, click, tilt, stick, key, show) and
 * checks the printed output and scene listings, object state and Time.timeScale across the loading
 * screen, the level's start, the tutorials, the pause menu, a pick-up and the end scene. Helpers
 * build a Session on a temporary save file of "key\tvalue" lines and set the choices on the score
 * object before Play loads the Loading scene. InFirstWave chains these helpers to reach the first
 * wave with the tutorial skipped. Because Run returns only what its own commands printed, each
 * assertion reads the text of that call alone, while scene state carries over from one call to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The loading screen, the level's start, tutorial, pause and effects, and the end scene.</summary>
	public class PlayTests
	{
		/// <summary>
		/// Gets a component from the object tagged "Saved Game", where the tests read SavedOptions
		/// after the game has written them.
		/// </summary>
		internal static T Saved<T>() where T : class
		{
			return GameObject.FindGameObjectWithTag("Saved Game").GetComponent<T>();
		}

		/// <summary>
		/// Finds the score object by its instantiated clone name; if no such object exists yet,
		/// calling GetComponent on the null result throws.
		/// </summary>
		internal static CurrentScore Score()
		{
			return GameObject.Find("Score(Clone)").GetComponent<CurrentScore>();
		}

		internal static GameObject Plane()
		{
			return GameObject.FindGameObjectWithTag("Player");
		}

		/// <summary>The host on a save file holding these "key\tvalue" lines.</summary>
		internal static Session WithSave(params string[] prefs)
		{
			// A fresh Guid name keeps this save apart from any other file in the temp folder, and
			// passing true lets the Session delete it on Dispose.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			// Each pref becomes one line; with no prefs the file is empty.
			File.WriteAllLines(file, prefs);
			return new Session(file, true);
		}

		/// <summary>The level through the loading screen with these choices, and the tap that starts it.</summary>
		internal static string Play(Session game, int control, int mode = 0, int pilot = 0)
		{
			// The choices go on the score object before the Loading scene loads; control 1 leads
			// to the tilt tutorial and 0 to the joypad one.
			Score().selectedControl = control;
			Score().selectedMode = mode;
			Score().selectedPilot = pilot;
			// The one-second wait lets loading finish first, since a tap at 0.1 s is ignored; the
			// returned text covers all three commands.
			return game.Run("load Loading", "wait 1", "tap");
		}

		/// <summary>The level past its intro, with the tutorial skipped: in the first wave.</summary>
		internal static Session InFirstWave()
		{
			Session game = WithSave("skipTutorial\t1");
			Play(game, 1);
			// The 3.5 s covers the intro, during which the plane is still short of its place and
			// the HUD buttons refuse taps.
			game.Run("wait 3.5");
			return game;
		}

		static bool Frozen()
		{
			// The game counts as frozen when the scale is below a small threshold, so the check
			// does not need it to be exactly zero.
			return Time.timeScale < 0.001f;
		}

		/// <summary>The prompt is shown and the game stays frozen under it until its tap closes it.</summary>
		static void ClosePrompt(Session game, string prompt)
		{
			// The "  name [" pattern matches the prompt as a listed GUI element; the two-second
			// wait first lets it appear.
			Assert.Contains("  " + prompt + " [", game.Run("wait 2", "show GUI"));
			Assert.True(Frozen());
			game.Run("click " + prompt);
			Assert.Equal(1f, Time.timeScale);
			Assert.DoesNotContain(prompt, game.Run("show GUI"));
		}

		/// <summary>"On" or "Off": the switch part shown under that pause button.</summary>
		static string Switch(Session game, string button)
		{
			string shown = game.Run("show " + button);
			// Exactly one of the two parts must be listed; if both or neither are listed, the
			// assertion fails.
			Assert.NotEqual(shown.Contains("  On ["), shown.Contains("  Off ["));
			return shown.Contains("  On [") ? "On" : "Off";
		}

		[Fact]
		public void LoadingShowsATelegramAndItsProgressThenWaitsFrozenForATap()
		{
			using (Session game = new Session()) {
				game.Run("load Loading");
				List<string> texts = new List<string>();
				string printed = "";
				// Twelve steps of 0.04 s sample the label over 0.48 s, and only a change of text
				// is recorded, so the list holds each distinct text once, in order.
				for (int i = 0; i < 12; i++) {
					printed += game.Run("wait 0.04");
					string text = GameObject.Find("LoadingText").GetComponent<UILabel>().text;
					if (texts.Count == 0 || texts[texts.Count - 1] != text)
						texts.Add(text);
				}
				Assert.StartsWith("Urgent STOP", GameObject.Find("TelegramText").GetComponent<UILabel>().text);
				Assert.Equal(new[] { "Refueling plane..", "Reloading ammo..", "Preparing runway..", "Starting engine..", "TAP ANYWHERE TO CONTINUE" }, texts);
				Assert.Contains("Scene: Game added", printed);
				Assert.True(Frozen());
				// Two seconds later the loading screen is still up and the plane already exists,
				// but there is no pause button: the level waits for the tap.
				string shown = game.Run("wait 2", "show");
				Assert.Contains("LoadingController\n", shown);
				Assert.Contains("PlayerUS(Clone)", shown);
				Assert.DoesNotContain("BtnPause", shown);

				// The tap removes the loading controller, adds the pause button and restores the
				// normal speed of 1.
				shown = game.Run("tap", "show");
				Assert.DoesNotContain("LoadingController", shown);
				Assert.Contains("      BtnPause [", shown);
				Assert.Equal(1f, Time.timeScale);
			}
		}

		[Fact]
		public void ATapBeforeTheGameIsLoadedDoesNotGoOn()
		{
			using (Session game = new Session()) {
				// The tap at 0.1 s comes before loading ends; a second later the loading
				// controller is still shown and the game is still frozen.
				game.Run("load Loading", "wait 0.1", "tap", "wait 1");
				Assert.Contains("LoadingController\n", game.Run("show"));
				Assert.True(Frozen());
			}
		}

		[Fact]
		public void TheSelectedPilotFliesInTheSelectedMode()
		{
			// The plane names are indexed by pilot number, from 0 to 4.
			string[] planes = { "PlayerUS", "PlayerRUS", "PlayerUK", "PlayerFrench", "PlayerEndonesa" };
			using (Session game = new Session()) {
				for (int pilot = 0; pilot < planes.Length; pilot++) {
					for (int mode = 0; mode < 2; mode++) {
						// Play runs repeatedly in one session, reloading the Loading scene for
						// each of the ten pilot and mode pairs.
						Play(game, 1, mode, pilot);
						GameObject plane = Plane();
						Assert.Equal(planes[pilot] + "(Clone)", plane.name);
						Camera camera = Camera.mainCamera;
						// Classic: the camera behind, shaking, the force field shown; Action-Cam: the
						// camera on the plane, still, no force field.
						Assert.Equal(mode == 1, camera.transform.parent == plane.transform);
						Assert.Equal(mode == 0, camera.GetComponent<CameraShake>().shakeEnabled);
						Assert.Equal(mode == 0, plane.GetComponent<Player>().forceField.renderer.enabled);
					}
				}
			}
		}

		[Fact]
		public void TheHudShowsTheSaveAndOnlyTheEquippedConsumableWhichTheIntroEnables()
		{
			// The save holds amounts for two consumables; the single BtnFlare showing "x1" reveals
			// which one the equipped value picks.
			using (Session game = WithSave("playerGold\t3210", "totalMedals\t7", "consumablesEquipped\t3", "consumablesAmount0\t4", "consumablesAmount2\t1")) {
				Play(game, 1);
				string shown = game.Run("show GUI");
				Assert.Contains("GoldText \"3210\"", shown);
				Assert.Contains("MedalsText \"7\"", shown);
				Assert.Contains("AmmoText \"x1\"", shown);
				Assert.Contains("BtnFlare [", shown);
				Assert.DoesNotContain("BtnBomb", shown);
				Assert.DoesNotContain("BtnRepair", shown);
				// During the intro the plane sits behind its place, below z -10, and the flare
				// button refuses taps.
				Assert.True(Plane().transform.position.z < -10);
				Assert.Contains("BtnFlare does not take taps now", game.Run("click BtnFlare"));

				// After three more seconds the plane is at z 0 and the flare fires.
				game.Run("wait 3");
				Assert.Equal(0f, Plane().transform.position.z);
				game.Run("click BtnFlare");
				Assert.NotNull(GameObject.Find("FlareBomb(Clone)"));
				// The last flare used: its button and count go.
				shown = game.Run("show GUI");
				Assert.DoesNotContain("BtnFlare", shown);
				Assert.DoesNotContain("AmmoText", shown);
				// With the tutorial not skipped, the first prompt follows 1.5 s later.
				Assert.Contains("TutorialX", game.Run("wait 1.5", "show GUI"));
			}
		}

		[Fact]
		public void TheTiltTutorialWaitsForEachStepAndIsThenSkipped()
		{
			using (Session game = new Session()) {
				Play(game, 1);
				game.Run("wait 3.5");
				// A prompt takes the HUD's taps away.
				Assert.Contains("BtnPause does not take taps now", game.Run("wait 1", "click BtnPause"));
				ClosePrompt(game, "TutorialX");
				// One tilt direction alone does not end this step: TutorialY appears only after
				// the opposite tilt as well.
				game.Run("tilt 0 -1 0", "wait 1");
				Assert.DoesNotContain("TutorialY", game.Run("show GUI"));
				game.Run("tilt 0 1 0", "wait 2");
				ClosePrompt(game, "TutorialY");
				game.Run("tilt 1 0 0", "wait 1", "tilt -1 0 0", "wait 1", "tilt 0 0 0");
				ClosePrompt(game, "TutorialShoot");
				game.Run("fire on", "wait 1.5", "fire off");
				ClosePrompt(game, "TutorialComplete");
				// The skip flag is saved half a second after the last prompt closes, not at the
				// moment it closes.
				Assert.False(Saved<SavedOptions>().skipTutorial);
				game.Run("wait 0.5");
				Assert.True(Saved<SavedOptions>().skipTutorial);
				Assert.Contains("WaveText \"1\"", game.Run("show GUI"));
			}
		}

		[Fact]
		public void TheJoypadTutorialHidesTheSticksUnderItsPrompts()
		{
			using (Session game = new Session()) {
				Play(game, 0);
				game.Run("wait 4.5");
				// The sticks stay hidden until the joypad prompt closes.
				Assert.DoesNotContain("Joystick", game.Run("show GUI"));
				ClosePrompt(game, "TutorialJoypad");
				Assert.Contains("JoystickLeft", game.Run("show GUI"));
				// The stick moves left, right, up and down, then returns to the centre.
				game.Run("stick -1 0", "wait 1", "stick 1 0", "wait 1.5", "stick 0 1", "wait 1", "stick 0 -1", "wait 1", "stick 0 0");
				ClosePrompt(game, "TutorialShootJoypad");
				// Shooting is taken after 5 s without a tap on the right stick.
				game.Run("wait 5");
				ClosePrompt(game, "TutorialComplete");
				game.Run("wait 0.5");
				Assert.True(Saved<SavedOptions>().skipTutorial);
			}
		}

		[Fact]
		public void WithTheTutorialSkippedTheLevelGoesStraightToTheFirstWave()
		{
			using (Session game = InFirstWave()) {
				string shown = game.Run("show GUI");
				Assert.DoesNotContain("Tutorial", shown);
				Assert.Contains("WaveText \"1\"", shown);
			}
		}

		[Fact]
		public void PauseButtonAndBackKeyStopTheGameResumeAndQuit()
		{
			using (Session game = InFirstWave()) {
				Assert.Contains("EventPauseMenuOpenStart", game.Run("click BtnPause"));
				Assert.Contains("  PauseMenu\n", game.Run("show GUI"));
				Assert.True(Frozen());
				// While the menu is open, the pause button refuses taps.
				Assert.Contains("BtnPause does not take taps now", game.Run("click BtnPause"));
				Assert.Contains("EventPauseResume", game.Run("click BtnResume"));
				Assert.DoesNotContain("PauseMenu", game.Run("show GUI"));
				// After resuming, the wave runs at a speed of 1.2, not 1.
				Assert.Equal(1.2f, Time.timeScale);

				Assert.Contains("EventPauseMenuOpenStart", game.Run("key Escape"));
				Assert.True(Frozen());
				Assert.Contains("EventPauseResume", game.Run("key Escape"));
				Assert.DoesNotContain("PauseMenu", game.Run("show GUI"));

				game.Run("click BtnPause");
				// The (.|\n)* part spans the lines printed between the exit event and the End
				// scene loading.
				Assert.Matches("EventPauseExit\n(.|\n)*Scene: End loaded", game.Run("click BtnQuit"));
				Assert.Equal(1f, Time.timeScale);
			}
		}

		[Fact]
		public void TheBackKeyDoesNotPauseTheTutorial()
		{
			using (Session game = new Session()) {
				Play(game, 1);
				// With the tutorial not skipped, Escape 3.2 s after the tap opens no pause menu.
				game.Run("wait 3.2", "key Escape");
				Assert.DoesNotContain("PauseMenu", game.Run("show GUI"));
			}
		}

		[Fact]
		public void PauseSwitchesFlipTheirOptions()
		{
			using (Session game = InFirstWave()) {
				game.Run("click BtnPause");
				Assert.Equal("On", Switch(game, "BtnMusic"));
				// Turning a sound switch off prints both its category volume being set to 0 and
				// the analytics event.
				Assert.Contains("Audio: SetCategoryVolume Music 0\nFlurry: EventPauseOptionsToggle Music Off", game.Run("click BtnMusic"));
				Assert.Equal("Off", Switch(game, "BtnMusic"));
				Assert.Contains("Audio: SetCategoryVolume SoundFX 0\nFlurry: EventPauseOptionsToggle SoundFX Off", game.Run("click BtnSoundFX"));
				Assert.Contains("EventPauseOptionsToggle Vibration Off", game.Run("click BtnVibration"));
				Assert.Equal("Off", Switch(game, "BtnVibration"));
				// Invert starts off and flips on, unlike the other switches.
				Assert.Equal("Off", Switch(game, "BtnInvert"));
				Assert.Contains("EventPauseOptionsToggle Invert On", game.Run("click BtnInvert"));
				Assert.Equal("On", Switch(game, "BtnInvert"));
				SavedOptions options = Saved<SavedOptions>();
				Assert.False(options.optionMusic || options.optionSound || options.optionVibrate);
				Assert.True(options.invertControl);
				// Inverted, tilting forward flies down.
				game.Run("click BtnResume", "tilt 1 0 0", "wait 0.3");
				Assert.True(Plane().transform.position.y < -1);
			}
		}

		[Fact]
		public void CalibrateStoresTheTiltWithinItsRangeAndReturnsToThePauseMenu()
		{
			using (Session game = InFirstWave()) {
				// The tilt is set while the menu is open; Calibrate then stores its x part.
				game.Run("click BtnPause", "tilt -0.5 0 0");
				Assert.Contains("EventPauseOptionsToggle Calibrate On", game.Run("click BtnCalibrate"));
				string shown = game.Run("show GUI");
				Assert.Contains("  CalibrateScreen", shown);
				Assert.DoesNotContain("BtnResume", shown);
				game.Run("click CalibrateScreen");
				// The calibration is stored both in the saved options and in Player.Idle.defaultY.
				Assert.Equal(-0.5f, Saved<SavedOptions>().calibration);
				Assert.Equal(-0.5f, Player.Idle.defaultY);
				shown = game.Run("show GUI");
				Assert.DoesNotContain("CalibrateScreen", shown);
				// Closing the calibrate screen brings back the pause menu's items, with the
				// mission title among them.
				Assert.Contains("    BtnResume\n", shown);
				Assert.Contains("    BtnCalibrate\n", shown);
				Assert.Contains("    Mission1Title \"Destroyer\"\n", shown);
				// A tilt of 0.1 lies outside the stored range, and calibrating with it stores
				// -0.25.
				game.Run("tilt 0.1 0 0", "click BtnCalibrate", "click CalibrateScreen");
				Assert.Equal(-0.25f, Saved<SavedOptions>().calibration);
			}
		}

		[Fact]
		public void TheJoypadPauseMenuHasNoCalibration()
		{
			using (Session game = WithSave("skipTutorial\t1")) {
				Play(game, 0);
				string shown = game.Run("wait 3.5", "click BtnPause", "show GUI");
				Assert.Contains("    BtnResume\n", shown);
				Assert.DoesNotContain("Calibrate", shown);
				// The pause menu also hides the joypad's sticks.
				Assert.DoesNotContain("Joystick", shown);
			}
		}

		[Fact]
		public void MainMenuSendsTheSessionAnalyticsResetsTheScoreAndLoadsTheMainMenu()
		{
			using (Session game = new Session()) {
				// The score is set before End loads; the wave of 3, 12 kills and 340 gold reappear
				// in the analytics events and in the posts.
				Score().wave = 3;
				Score().kills = 12;
				Score().gold = 340;
				game.Run("load End");
				string printed = game.Run("click BtnMainMenu");
				Assert.Contains("Flurry: EventGameSessionEnd US 3 0 12 340 0 0 0 Airman 0/0", printed);
				Assert.Contains("Flurry: EventGameSessionAnalytics US 3 12/enemySpawned 340/coinsSpawned healthRatio powerupRatio none", printed);
				// The events must come in this order: session end, game over closing, main menu
				// opening, then the scene load.
				Assert.Matches("EventGameSessionBeginEnd\n.*EventGameOverMenuOpenEnd\n.*EventMainMenuOpenStart\n(.|\n)*Scene: InfiniteSkyMainMenu loaded", printed);
				// After the main menu is loaded, the score's kills are back to 0.
				Assert.Equal(0, Score().kills);
			}
		}

		[Fact]
		public void FacebookAndTwitterSignInOnTheFirstTapAndPostTheRunOnTheNext()
		{
			using (Session game = new Session()) {
				Score().wave = 3;
				Score().kills = 12;
				Score().gold = 340;
				game.Run("load End");
				// The first tap only signs in and prints no post; the second posts a text built
				// from the kills, wave, gold and rank.
				string printed = game.Run("click BtnFacebook");
				Assert.Contains("Facebook: logged in", printed);
				Assert.DoesNotContain("post", printed);
				Assert.Contains("Facebook: post \"I just achieved 12 kills, in 3 wave, got 340 gold, and ranked Airman in Infinite Sky\"", game.Run("click BtnFacebook"));
				printed = game.Run("click BtnTwitter");
				Assert.Contains("Twitter: logged in", printed);
				Assert.DoesNotContain("post", printed);
				Assert.Contains("Twitter: post \"I achieved 12 kills in 3 wave , got 340 gold & ranked Airman in infinite sky @fentazagames\"", game.Run("click BtnTwitter"));
			}
		}

		[Fact]
		public void AnInvincibilityPickUpShowsItsSignAndTheShieldThatFadesBeforeItEnds()
		{
			using (Session game = InFirstWave()) {
				// The pick-up is spawned at the plane's position and is taken within 0.1 s; its
				// lifeSpan is set before any frame runs.
				GameObject buff = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BuffInvincibility", typeof(GameObject)), Plane().transform.position, Quaternion.identity);
				buff.GetComponent<BuffInvincibility>().lifeSpan = 8;
				string shown = game.Run("wait 0.1", "show");
				Assert.Contains("  SignInvincibility [", shown);
				Assert.Contains("InvincibleIndicator", shown);
				Assert.Contains("  Shield\n", shown);
				// After three seconds the sign is gone, but the shield stays fully opaque.
				Assert.DoesNotContain("SignInvincibility", game.Run("wait 3", "show GUI"));
				Material shield = Plane().transform.FindChild("Shield").renderer.material;
				Assert.Equal(1f, shield.color.a);
				// Fading over the last 3 s, at the wave's speed of 1.2.
				game.Run("wait 2");
				Assert.InRange(shield.color.a, 0.4f, 0.9f);
				// By now the waits total 7.1 s, which at 1.2 comes to about 8.5 s of game time,
				// past the lifeSpan of 8, and the shield is gone.
				Assert.DoesNotContain("Shield", game.Run("wait 2", "show"));
			}
		}

		[Fact]
		public void TheFadingLabelGoesInASecondAndTheTimeoutLabelAfterItsTime()
		{
			using (Session game = WithSave("skipTutorial\t1")) {
				Play(game, 1);
				string shown = game.Run("show GUI");
				Assert.Contains("  FadeText", shown);
				Assert.Contains("  Timeout", shown);
				// After 1.2 s the fading label has gone while the timeout label remains; four
				// seconds later that label has gone too.
				shown = game.Run("wait 1.2", "show GUI");
				Assert.DoesNotContain("FadeText", shown);
				Assert.Contains("  Timeout", shown);
				Assert.DoesNotContain("Timeout", game.Run("wait 4", "show GUI"));
			}
		}
	}
}
