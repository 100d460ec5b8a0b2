/*
 * Drives the main menu through Session command scripts and checks the text each Run returns: the
 * scene loaded, the persistent clones present, the event lines written before a scene load, the
 * quit state, and how often the interstitial line appears over many loads. Each Session sits in a
 * using block, so it is disposed before the next one opens.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MainMenuTests
	{
		[Fact]
		public void StartsInTheMainMenuWithTheEssentialsOnce()
		{
			using (Session game = new Session()) {
				string shown = game.Run("load InfiniteSkyMainMenu", "show");
				Assert.Equal("InfiniteSkyMainMenu", Application.loadedLevelName);
				foreach (string essential in new[] { "Saved Game", "Score", "PluginsController", "Audio" })
					Assert.Single(Regex.Matches(shown, "^" + essential + @"\(Clone\)$", RegexOptions.Multiline));
				foreach (string button in new[] { "Start", "Hangar", "Options", "ConnectHQ", "Quit" })
					Assert.Contains("  " + button + "\n", shown);
			}
		}

		[Fact]
		public void HangarAndOptionsCloseTheMenuEventAndLoadTheirScene()
		{
			using (Session game = new Session()) {
				string hangar = game.Run("click Hangar");
				Assert.Matches("EventMainMenuOpenEnd\n.*EventHangarMenuOpenStart\n(.|\n)*InfiniteSkyHangarMenu", hangar);
				game.Run("load InfiniteSkyMainMenu");
				string options = game.Run("click Options");
				Assert.Matches("EventMainMenuOpenEnd\n.*EventOptionsMenuOpenStart\n(.|\n)*InfiniteSkyOptionMenu", options);
			}
		}

		[Fact]
		public void SiteButtonOpensTheSiteWithItsEvent()
		{
			using (Session game = new Session()) {
				Assert.Matches("EventMainMenuFentazaOpen\nOpen URL: http://www.fentaza.com", game.Run("click ConnectHQ"));
			}
		}

		[Fact]
		public void QuitAndTheBackKeyShowTheFinishScreenAndEnd()
		{
			using (Session game = new Session()) {
				Assert.Contains("ShowFinishScreen", game.Run("click Quit"));
				Assert.True(Application.quitting);
			}
			using (Session game = new Session()) {
				Assert.Contains("ShowFinishScreen", game.Run("key Escape"));
				Assert.True(Application.quitting);
			}
		}

		[Fact]
		public void InterstitialOnAboutOneLoadInFive()
		{
			using (Session game = new Session()) {
				int shown = 0;
				for (int i = 0; i < 200; i++)
					if (game.Run("load InfiniteSkyMainMenu").Contains("showInterstitial MainMenu"))
						shown++;
				// With 200 loads at about one in five, 40 are expected. The range 15 to 70 leaves
				// room for random draws while still failing a rate of never or of every load.
				Assert.InRange(shown, 15, 70);
			}
		}
	}
}
