// The options, credits, pilot select and select mode scenes.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		/// <summary>
		/// The fifth pilot is named "Id" in this file. Its checkbox is the one that holds the
		/// locked and unlocked looks, and both arrays have five entries, one for each picture in a
		/// row.
		/// </summary>
		static readonly string[] selectPilots = { "US", "Rus", "UK", "Fr", "Id" };
		static readonly string[] starNumbers = { "1", "2", "3", "4", "5" };

		static void Options()
		{
			LoadEssentials();
			GameObject menu = Build.Obj("OptionMenu", null);
			ToggleMusic music = Build.Button<ToggleMusic>("ToggleMusic", menu);
			// Passing the switch's fields as out arguments lets SwitchSprites create the two
			// sprites under the switch and store them in one call.
			SwitchSprites(music, out music.switchOn, out music.switchOff);
			ToggleSE sound = Build.Button<ToggleSE>("ToggleSE", menu);
			SwitchSprites(sound, out sound.switchOn, out sound.switchOff);
			ToggleVibration vibration = Build.Button<ToggleVibration>("ToggleVibration", menu);
			SwitchSprites(vibration, out vibration.switchOn, out vibration.switchOff);
			ToggleInvertControl invert = Build.Button<ToggleInvertControl>("ToggleInvertControl", menu);
			SwitchSprites(invert, out invert.switchOn, out invert.switchOff);
			ToggleSkipTutorial skip = Build.Button<ToggleSkipTutorial>("ToggleSkipTutorial", menu);
			SwitchSprites(skip, out skip.switchOn, out skip.switchOff);
			Build.Button<ClickCredits>("ClickCredits", menu);
			ClickOptionBack back = Build.Button<ClickOptionBack>("ClickOptionBack", menu);
			// In Options and Credits, AndroidBack sits under the scene root and emulates the
			// scene's back button.
			Build.Obj("AndroidBack", menu).AddComponent<AndroidBack>().objectToEmulate = back.gameObject;
		}

		static void Credits()
		{
			LoadEssentials();
			GameObject roll = Build.Obj("CreditRoll", null);
			Build.Button<ClickFentaza>("ClickFentaza", roll);
			ClickCreditsBack back = Build.Button<ClickCreditsBack>("ClickCreditsBack", roll);
			Build.Obj("AndroidBack", roll).AddComponent<AndroidBack>().objectToEmulate = back.gameObject;
		}

		/// <summary>
		/// No pilot is picked at start (the checkboxes start unchecked): pictures and stars hidden,
		/// Next shown for the pilot the score already holds; the fifth pilot's locked look shown.
		/// </summary>
		static void PilotSelect()
		{
			LoadEssentials();
			GameObject root = Build.Obj("PilotSelect", null);
			PilotSelectController controller = root.AddComponent<PilotSelectController>();
			controller.root = root;
			// The pictures are named row + part, for example "FullPilotUS", or "StarPower1" to
			// "StarPower5" for the star rows.
			controller.fullPilot = PictureRow("FullPilot", root, selectPilots);
			controller.pilotPlane = PictureRow("PilotPlane", root, selectPilots);
			controller.pilotFlag = PictureRow("PilotFlag", root, selectPilots);
			controller.starPower = PictureRow("StarPower", root, starNumbers);
			controller.starArmor = PictureRow("StarArmor", root, starNumbers);
			controller.starSpeed = PictureRow("StarSpeed", root, starNumbers);
			controller.pilotDescLabel = Build.Label("PilotDescLabel", root, "").gameObject;
			// The Pilots object is both the parent and the radio root of the five checkboxes, so
			// they form a single group. Each sends "OnSelect" plus its pilot to the root, for
			// example "OnSelectUS".
			GameObject group = Build.Obj("Pilots", root);
			UICheckbox last = null;
			foreach (string pilot in selectPilots)
				last = RadioCheckbox("Pilot" + pilot, group, group, root, "OnSelect" + pilot);
			// After the loop, last holds the fifth checkbox, "PilotId". The locked and unlocked
			// objects are its children, and only the unlocked one is made inactive.
			controller.pilotKrLocked = Build.Obj("PilotKrLocked", last.gameObject);
			controller.pilotKrUnlocked = Build.Obj("PilotKrUnlocked", last.gameObject);
			controller.pilotKrUnlocked.active = false;
			controller.buttonPilotNext = Build.Button<BtnPilotSelectNext>("BtnPilotSelectNext", root).gameObject;
			Build.Button<ClickPilotSelectBack>("ClickPilotSelectBack", root);
		}

		/// <summary>
		/// Each control's picture forwards its tap to its checkbox, which tells the picture. No mode is
		/// picked at start, so Go waits for one.
		/// </summary>
		static void SelectMode()
		{
			LoadEssentials();
			GameObject root = Build.Obj("SelectMode", null);
			GameObject controls = Build.Obj("Controls", root);
			ControlButton("Joypad", controls);
			ControlButton("Basic", controls);
			ControlButton("Advanced", controls);
			BtnSelectGameMode modes = Build.Obj("BtnSelectGameMode", root).AddComponent<BtnSelectGameMode>();
			GameObject group = Build.Obj("Modes", modes.gameObject);
			// Each mode label is a child of its checkbox and sends to the BtnSelectGameMode
			// object. The FPS checkbox's label reads "Action-Cam".
			modes.lblClassic = Build.Label("LblClassic", RadioCheckbox("Classic", group, group, modes.gameObject, "OnClassicSelected").gameObject, "Classic");
			modes.lblAction = Build.Label("LblAction", RadioCheckbox("FPS", group, group, modes.gameObject, "OnFPSSelected").gameObject, "Action-Cam");
			modes.lblHyper = Build.Label("LblHyper", RadioCheckbox("Hyper", group, group, modes.gameObject, "OnHyperSelected").gameObject, "Hyper");
			modes.notificationText = Build.Label("NotificationText", modes.gameObject, "");
			modes.btnGo = Build.Button<BtnGo>("BtnGo", root).gameObject;
			// Go starts inactive, while the back-to-loadout button is left active.
			modes.btnGo.active = false;
			Build.Button<BtnBackToLoadout>("BtnBackToLoadout", root);
		}

		/// <summary>The on and off sprites under a switch; its script shows one of them each frame.</summary>
		static void SwitchSprites(Component toggle, out GameObject on, out GameObject off)
		{
			on = Build.Sprite("SwitchOn", toggle.gameObject, "switch_on").gameObject;
			off = Build.Sprite("SwitchOff", toggle.gameObject, "switch_off").gameObject;
		}

		/// <summary>A row of pictures, hidden at start, named row + part.</summary>
		static GameObject[] PictureRow(string name, GameObject parent, string[] parts)
		{
			GameObject row = Build.Obj(name, parent);
			GameObject[] items = new GameObject[parts.Length];
			for (int i = 0; i < parts.Length; i++) {
				items[i] = Build.Obj(name + parts[i], row);
				// Every picture in a row is made inactive as soon as it is created.
				items[i].active = false;
			}
			return items;
		}

		/// <summary>A tappable checkbox in the radio group under group, telling receiver.</summary>
		static UICheckbox RadioCheckbox(string name, GameObject parent, GameObject group, GameObject receiver, string function)
		{
			UICheckbox box = Build.Button<UICheckbox>(name, parent);
			box.radioButtonRoot = group.transform;
			box.eventReceiver = receiver;
			box.functionName = function;
			return box;
		}

		static void ControlButton(string name, GameObject controls)
		{
			BtnSelectController button = Build.Button<BtnSelectController>("Btn" + name, controls);
			// Each checkbox is a child of its own button but has Controls as its radio root, so
			// the three checkboxes form one group. Each reports to its own button, for example
			// "OnJoypadSelected", and the button keeps the checkbox object as
			// relateToControlButton.
			button.relateToControlButton = RadioCheckbox(name, button.gameObject, controls, button.gameObject, "On" + name + "Selected").gameObject;
		}
	}
}
