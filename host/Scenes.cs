// The scenes the game loads by name, built in code with the objects, tags, references and values
// the scripts expect, and the prefabs they copy. Art is left out.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The four essential objects are built once per Register, and every scene that calls
		/// LoadEssentials gets this same array.
		/// </summary>
		static GameObject[] essentials;

		public static void Register()
		{
			// Clearing both first lets Register run again, as Start calls it after Engine.Reset,
			// with no scenes or assets left from before.
			Engine.scenes.Clear();
			Resources.assets.Clear();
			// The essentials are built here, before any scene is registered, so they exist before
			// MainMenu, the first scene loaded, hands them on.
			essentials = new GameObject[] { SavedGame(), Score(), Plugins(), Audio() };
			Engine.scenes["InfiniteSkyMainMenu"] = MainMenu;
			Engine.scenes["InfiniteSkyOptionMenu"] = Options;
			Engine.scenes["InfiniteSkyCreditRoll"] = Credits;
			Engine.scenes["InfiniteSkyHangarMenu"] = Hangar;
			Engine.scenes["InfiniteSkyPilotSelect"] = PilotSelect;
			Engine.scenes["infiniteSkyLoadout"] = Loadout;
			Engine.scenes["SelectMode"] = SelectMode;
			RegisterPlay();
			RegisterEnemies();
		}

		/// <summary>
		/// The tag is the name, so "Saved Game" gets the tag "Saved Game" and each essential can be
		/// found by looking up its name as a tag.
		/// </summary>
		static GameObject Essential(string name)
		{
			GameObject go = Build.Prefab(name);
			go.tag = name;
			return go;
		}

		static GameObject SavedGame()
		{
			GameObject go = Essential("Saved Game");
			go.AddComponent<SaveGameController>();
			go.AddComponent<ArmoryStatus>();
			go.AddComponent<PlayerRecords>();
			go.AddComponent<SavedOptions>();
			go.AddComponent<SavedMissions>();
			return go;
		}

		static GameObject Score()
		{
			GameObject go = Essential("Score");
			go.AddComponent<CurrentScore>();
			return go;
		}

		static GameObject Plugins()
		{
			GameObject go = Essential("PluginsController");
			go.AddComponent<FlurryController>();
			go.AddComponent<FacebookController>();
			go.AddComponent<TwitterController>();
			go.AddComponent<ChartboostController>();
			go.AddComponent<EtceteraController>();
			go.AddComponent<InAppPurchaseController>();
			go.AddComponent<InAppManager>();
			return go;
		}

		static GameObject Audio()
		{
			GameObject go = Essential("Audio");
			go.AddComponent<AudioController>();
			return go;
		}

		static void LoadEssentials()
		{
			// A root object whose LoadEssentials component receives the shared array.
			Build.Obj("LoadEssentials", null).AddComponent<LoadEssentials>().essentials = essentials;
		}

		static void MainMenu()
		{
			LoadEssentials();
			// The five buttons are children of MainMenu, so "show MainMenu" lists them and a tap
			// finds each by its own name.
			GameObject menu = Build.Obj("MainMenu", null);
			menu.AddComponent<MainMenuAds>();
			Build.Button<ClickStart>("Start", menu);
			Build.Button<ClickHangar>("Hangar", menu);
			Build.Button<ClickOptions>("Options", menu);
			Build.Button<ClickConnectHQ>("ConnectHQ", menu);
			Build.Button<ClickQuit>("Quit", menu);
		}
	}
}
