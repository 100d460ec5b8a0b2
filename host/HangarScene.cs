// The hangar and loadout scenes: the hangar's rows and frames, and the armory both share.
using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// The armory's items in the order of their item numbers (Coins is the in-app -1), with the
		// handler each checkbox sends to the root.
		static readonly string[] armoryItems = { "Coins", "Regen", "Crosshair", "Magnet", "ExtraGun", "RapidFire", "Laser", "Bomb", "Repair", "Flare", "Russia", "UK", "France", "Endonesa" };

		static void Hangar()
		{
			// As in every other menu scene here, LoadEssentials runs first.
			LoadEssentials();
			GameObject root = Build.Obj("Hangar", null);
			// HangarController, the ArmoryController added by Armory, ButtonController and
			// PilotController all live on the one root object. The click scripts are each handed
			// that root.
			HangarController hangar = root.AddComponent<HangarController>();
			GameObject armoryFrame = Armory(root);
			ButtonController buttons = root.AddComponent<ButtonController>();
			PilotController pilots = root.AddComponent<PilotController>();
			buttons.root = root;
			pilots.root = root;
			hangar.armoryFrame = armoryFrame;
			// The armory and records frames both start at x = 1000 and the two button rows at x =
			// -400. The archives paper and the missions frame start lower, at y = -600 and y =
			// -1400, and the picture groups start higher, at y = 200.
			Place(armoryFrame, 1000, 0);

			// The scroll view camera is a child of the root, and only ClickArmory is given a
			// reference to it.
			GameObject camera = Build.Obj("ScrollViewCamera", root);
			camera.AddComponent<Camera>();
			camera.AddComponent<ScrollViewController>();

			hangar.hangarButtons = Place(Build.Obj("HangarButtons", root), -400, 0);
			// Each lambda fills its click script's fields after the script and its sprite exist.
			// ClickArmory is the only one that gets both root and the camera.
			buttons.buttonArmory = RowButton<ClickArmory>("Armory", hangar.hangarButtons, "button_armory_up@2x.png", c => { c.root = root; c.scrollViewCam = camera; });
			buttons.buttonRecords = RowButton<ClickRecords>("Records", hangar.hangarButtons, "button_records_up@2x.png", c => c.root = root);
			buttons.buttonArchives = RowButton<ClickArchives>("Archives", hangar.hangarButtons, "button_archives_up@2x.png", c => c.root = root);
			buttons.buttonMissions = RowButton<ClickMissions>("Missions", hangar.hangarButtons, "button_mission_up", c => c.root = root);
			buttons.buttonMainMenu = RowButton<ClickMainMenu>("MainMenu", hangar.hangarButtons, "button_mainmenu_up@2x", c => c.root = root);

			hangar.archivesButtons = Place(Build.Obj("ArchivesButtons", root), -400, 0);
			buttons.buttonPilot = RowButton<ClickPilot>("Pilot", hangar.archivesButtons, "button_pilotprofile_up@2x.png", c => c.root = root);
			buttons.buttonPlane = RowButton<ClickPlane>("Plane", hangar.archivesButtons, "button_planeprofile_up@2x.png", c => c.root = root);
			buttons.buttonEnemy = RowButton<ClickEnemy>("Enemy", hangar.archivesButtons, "button_enemyintel_up@2x.png", c => c.root = root);
			buttons.buttonBack = RowButton<ClickBack>("Back", hangar.archivesButtons, "button_back_up@2x.png", c => c.root = root);
			// HangarBack is a plain object with no collider, so it cannot be tapped itself. The
			// AndroidBack object at the scene top names it as the object to emulate.
			GameObject hangarBack = Build.Obj("HangarBack", hangar.archivesButtons);
			hangarBack.AddComponent<ClickHangarBack>().root = root;
			Build.Obj("AndroidBack", null).AddComponent<AndroidBack>().objectToEmulate = hangarBack;

			// These five calls must come after the row buttons are built. PlanePics reads
			// buttonPlane and buttonEnemy from ButtonController, and those fields are only set
			// above.
			Records(hangar, root);
			Archives(hangar, root);
			// PilotPics stores the group object in hangar.pilotPics and returns the five pictures,
			// which go to PilotController.
			pilots.pilotPics = PilotPics(hangar, root);
			PlanePics(hangar, root);
			Missions(hangar, root);
		}

		static void Loadout()
		{
			LoadEssentials();
			GameObject root = Build.Obj("Loadout", null);
			// Armory adds the ArmoryController to this root, and the next line reads it back. The
			// frame that Armory returns is not kept here and is left where it was created.
			Armory(root);
			ArmoryController armory = root.GetComponent<ArmoryController>();
			// Next and Back are direct children of the root, and neither is given a sprite.
			armory.buttonLoadoutGo = Build.Button<BtnLoadoutNext>("Next", root).gameObject;
			armory.buttonLoadoutBack = Build.Button<ClickLoadoutBack>("Back", root).gameObject;
		}

		/// <summary>Moves an object to its place on x and y, where the hangar's tweens start from.</summary>
		static GameObject Place(GameObject go, float x, float y)
		{
			// Only x and y are given; z is always reset to 0.
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		/// <summary>A tappable button with its raised sprite and its script's references set.</summary>
		static GameObject RowButton<T>(string name, GameObject row, string spriteName, System.Action<T> set) where T : Component, new()
		{
			T click = Build.Button<T>(name, row);
			click.gameObject.AddComponent<UISprite>().spriteName = spriteName;
			set(click);
			return click.gameObject;
		}

		/// <summary>
		/// The ArmoryController on the root and its frame: the paper with its texts, the item
		/// checkboxes in one radio group with their stamps, Buy, Equip, Unequip and the labels.
		/// </summary>
		static GameObject Armory(GameObject root)
		{
			ArmoryController armory = root.AddComponent<ArmoryController>();
			armory.root = root;
			GameObject frame = Build.Obj("ArmoryFrame", root);
			armory.armoryPaper = Build.Obj("ArmoryPaper", frame);
			armory.armoryPaper.AddComponent<DataArmory>().root = root;
			armory.armoryPaperName = Build.Label("ItemName", armory.armoryPaper, "").gameObject;
			armory.armoryPaperDesc = Build.Label("ItemDesc", armory.armoryPaper, "").gameObject;

			GameObject items = Build.Obj("Items", frame);
			// There are 14 bought stamps: 13 for items 1 to 13 and one for Action-Cam. There are 9
			// equipped stamps, for items 1 to 9.
			armory.boughtStamp = new GameObject[14];
			armory.equippedStamp = new GameObject[9];
			for (int i = 0; i < armoryItems.Length; i++) {
				UICheckbox item = Build.Button<UICheckbox>(armoryItems[i], items);
				item.eventReceiver = root;
				// Each checkbox sends "On" plus its item name to the root, for example "OnRegen"
				// or "OnCoins". Because all of them share Items as their radio root, they form one
				// group.
				item.functionName = "On" + armoryItems[i];
				item.radioButtonRoot = items.transform;
				// Stamp i belongs to item i + 1; the last one marks the Action-Cam mode.
				if (i > 0)
					armory.boughtStamp[i - 1] = Hidden(Build.Obj("Bought", item.gameObject));
				// Only items 1 to 9, Regen through Flare, get an equipped stamp, and Coins gets no
				// stamp at all. For example, i = 10 (Russia) fills boughtStamp[9] and gets no
				// equipped stamp.
				if (i > 0 && i <= 9)
					armory.equippedStamp[i - 1] = Hidden(Build.Obj("Equipped", item.gameObject));
			}
			// The loop fills bought-stamp indexes 0 to 12 only. Index 13 is filled here by an
			// object straight under Items rather than under any item.
			armory.boughtStamp[13] = Hidden(Build.Obj("ActionCamBought", items));

			// Buy, Equip and Unequip are direct children of the frame. Each script's root is set
			// through GetComponent on the object just stored.
			armory.buttonBuy = Build.Button<ClickArmoryBuy>("Buy", frame).gameObject;
			armory.buttonBuy.GetComponent<ClickArmoryBuy>().root = root;
			armory.buttonEquip = Build.Button<ClickArmoryEquip>("Equip", frame).gameObject;
			armory.buttonEquip.GetComponent<ClickArmoryEquip>().root = root;
			armory.buttonUnequip = Build.Button<ClickArmoryUnequip>("Unequip", frame).gameObject;
			armory.buttonUnequip.GetComponent<ClickArmoryUnequip>().root = root;
			armory.labelPrice = Build.Label("Price", frame, "").gameObject;
			armory.labelGold = Build.Label("Gold", frame, "").gameObject;
			armory.labelAmount = Build.Label("Amount", frame, "").gameObject;
			// The "Not enough gold" label is built with its text and then hidden.
			armory.labelEnoughGold = Hidden(Build.Label("NotEnoughGold", frame, "Not enough gold").gameObject);
			return frame;
		}

		static GameObject Hidden(GameObject go)
		{
			// This works the same way as Inactive: it clears the flag and returns the object.
			go.active = false;
			return go;
		}

		static void Records(HangarController hangar, GameObject root)
		{
			hangar.recordsFrame = Place(Build.Obj("RecordsFrame", root), 1000, 0);
			hangar.recordsFrame.AddComponent<DataRecords>();
			hangar.recordsRankPics = new GameObject[11];
			// Indexes 0 to 10 are named Rank1 to Rank11, and all of them start hidden.
			for (int i = 0; i < 11; i++)
				hangar.recordsRankPics[i] = Hidden(Build.Obj("Rank" + (i + 1), hangar.recordsFrame));
			hangar.recordsRankName = Build.Label("RankName", hangar.recordsFrame, "").gameObject;
			// recordsLabels keeps the same order as these names: Medals first, MissionsDone last.
			string[] labels = { "Medals", "TotalGold", "BestWave", "Kills", "MissionsDone" };
			hangar.recordsLabels = new GameObject[labels.Length];
			for (int i = 0; i < labels.Length; i++)
				hangar.recordsLabels[i] = Build.Label(labels[i], hangar.recordsFrame, "").gameObject;
		}

		/// <summary>The archives paper: a name, a heading label (shown with an entry) and a text for each page.</summary>
		static void Archives(HangarController hangar, GameObject root)
		{
			GameObject paper = Place(Build.Obj("ArchivesPaper", root), 0, -600);
			hangar.archivesPaper = paper;
			paper.AddComponent<DataArchives>().root = root;
			hangar.archivesPilotName = Build.Label("PilotName", paper, "").gameObject;
			// The three heading labels are plain objects rather than UILabels. Only the names and
			// descriptions carry text.
			hangar.archivesPilotLabel = Build.Obj("PilotLabel", paper);
			hangar.archivesPilotDesc = Build.Label("PilotDesc", paper, "").gameObject;
			hangar.archivesPlaneName = Build.Label("PlaneName", paper, "").gameObject;
			hangar.archivesPlaneLabel = Build.Obj("PlaneLabel", paper);
			hangar.archivesPlaneDesc = Build.Label("PlaneDesc", paper, "").gameObject;
			hangar.archivesEnemyName = Build.Label("EnemyName", paper, "").gameObject;
			hangar.archivesEnemyLabel = Build.Obj("EnemyLabel", paper);
			hangar.archivesEnemyDesc = Build.Label("EnemyDesc", paper, "").gameObject;
		}

		/// <summary>The five pilot pictures, one radio group sending OnSelect… to the root.</summary>
		static GameObject[] PilotPics(HangarController hangar, GameObject root)
		{
			// The fifth pilot here is "Kr", so its function is "OnSelectKr" and its object is
			// "PilotKr".
			string[] pilots = { "US", "Rus", "UK", "Fr", "Kr" };
			hangar.pilotPics = Place(Build.Obj("PilotPics", root), 0, 200);
			GameObject[] pics = new GameObject[pilots.Length];
			for (int i = 0; i < pilots.Length; i++) {
				UICheckbox pic = Build.Button<UICheckbox>("Pilot" + pilots[i], hangar.pilotPics);
				pic.eventReceiver = root;
				pic.functionName = "OnSelect" + pilots[i];
				pic.radioButtonRoot = hangar.pilotPics.transform;
				pics[i] = pic.gameObject;
			}
			return pics;
		}

		/// <summary>The five plane and seven enemy pictures, hidden until paged to, with Next and Prev.</summary>
		static void PlanePics(HangarController hangar, GameObject root)
		{
			hangar.planePics = Place(Build.Obj("PlanePics", root), 0, 200);
			PlanePicsController controller = hangar.planePics.AddComponent<PlanePicsController>();
			controller.root = root;
			// Indexes 0 to 4 are Plane1 to Plane5, and indexes 5 to 11 are Enemy1 to Enemy7; for
			// example, i = 5 gives "Enemy" + (5 - 4), which is "Enemy1".
			controller.planePics = new GameObject[12];
			for (int i = 0; i < 12; i++)
				controller.planePics[i] = Hidden(Build.Obj(i < 5 ? "Plane" + (i + 1) : "Enemy" + (i - 4), hangar.planePics));
			ClickNext next = Build.Button<ClickNext>("Next", hangar.planePics);
			next.root = root;
			// Next, Prev and the controller all hold the same array object, so every change
			// through one of them is seen by the others.
			next.planePics = controller.planePics;
			ClickPrev prev = Build.Button<ClickPrev>("Prev", hangar.planePics);
			prev.root = root;
			prev.planePics = controller.planePics;
			// This gives ClickPlane and ClickEnemy the picture group object, not the array of
			// pictures.
			root.GetComponent<ButtonController>().buttonPlane.GetComponent<ClickPlane>().planePics = hangar.planePics;
			root.GetComponent<ButtonController>().buttonEnemy.GetComponent<ClickEnemy>().planePics = hangar.planePics;
		}

		/// <summary>The missions frame with its three slots.</summary>
		static void Missions(HangarController hangar, GameObject root)
		{
			GameObject frame = Place(Build.Obj("MissionsFrame", root), 0, -1400);
			hangar.missionsFrame = frame;
			// Each slot is built in the order Title, Desc, Medal, Icon, which is why index 0 is
			// the title and index 3 is the icon below.
			GameObject[][] slots = new GameObject[3][];
			for (int i = 0; i < 3; i++) {
				string slot = "Mission" + (i + 1);
				slots[i] = new GameObject[] {
					Build.Label(slot + "Title", frame, "").gameObject,
					Build.Label(slot + "Desc", frame, "").gameObject,
					Build.Sprite(slot + "Medal", frame, "").gameObject,
					Build.Sprite(slot + "Icon", frame, "").gameObject
				};
			}
			hangar.mission1Title = slots[0][0];
			hangar.mission1Desc = slots[0][1];
			hangar.mission1Medal = slots[0][2];
			hangar.mission1Icon = slots[0][3];
			hangar.mission2Title = slots[1][0];
			hangar.mission2Desc = slots[1][1];
			hangar.mission2Medal = slots[1][2];
			hangar.mission2Icon = slots[1][3];
			hangar.mission3Title = slots[2][0];
			hangar.mission3Desc = slots[2][1];
			hangar.mission3Medal = slots[2][2];
			hangar.mission3Icon = slots[2][3];
		}
	}
}
