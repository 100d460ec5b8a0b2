/*
 * Taps through the hangar, the armory and the loadout in a Session and reads the screens back from
 * what "show" prints. Text pulls a label's quoted value from such a listing. Item taps an item and
 * condenses the armory frame into "name|price|gold|amount|buttons". Stamps pairs each indented
 * stamp line with the item above it. Saved reads components off the object tagged "Saved Game".
 * The tests set those fields before loading a scene, so the menus start from them, and check
 * PlayerPrefs for what was saved.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The hangar (armory, records, archives, back to the main menu) and the loadout, tapped through the host.</summary>
	public class HangarTests
	{
		/// <summary>
		/// Store product ids that the purchase lines printed end with.
		/// </summary>
		const string coinsId = "com.fentaza.infinitesky.inapp.coins1000";
		const string pilotId = "com.fentaza.infinitesky.inapp.indonesianpilot";

		static T Saved<T>() where T : class
		{
			return GameObject.FindGameObjectWithTag("Saved Game").GetComponent<T>();
		}

		/// <summary>The text of the label NAME in what show printed, or null.</summary>
		static string Text(string shown, string name)
		{
			// Multiline makes ^ and $ match each line, so the line `  Price "1500"` gives "1500".
			// The name goes into the pattern as it is, and no such line gives null.
			Match m = Regex.Match(shown, "^ *" + name + " \"(.*)\"$", RegexOptions.Multiline);
			return m.Success ? m.Groups[1].Value : null;
		}

		/// <summary>The armory after tapping ITEM: "name|price|gold|amount|buttons shown".</summary>
		static string Item(Session game, string item)
		{
			string shown = game.Run("click " + item, "show ArmoryFrame");
			List<string> buttons = new List<string>();
			// Only buttons at two spaces of indent count, in printed order; \b keeps longer names
			// from matching.
			foreach (Match m in Regex.Matches(shown, "^  (Buy|Equip|Unequip|NotEnoughGold)\\b", RegexOptions.Multiline))
				buttons.Add(m.Groups[1].Value);
			// A label the frame lacks adds an empty field, as a null concatenates to nothing, e.g.
			// "Regenerating Steel|1500|2000|-|Buy".
			return Text(shown, "ItemName") + "|" + Text(shown, "Price") + "|" + Text(shown, "Gold") + "|" + Text(shown, "Amount") + "|" + string.Join(" ", buttons);
		}

		/// <summary>The stamps shown, as "Item:Stamp" (and ActionCamBought), in the order of the items.</summary>
		static string Stamps(Session game)
		{
			List<string> stamps = new List<string>();
			string item = "";
			foreach (string line in game.Run("show Items").Split('\n')) {
				// " (checked)" is dropped, so a checked and unchecked stamp read the same.
				string name = line.Trim().Replace(" (checked)", "");
				// A line at four spaces is a stamp of the last item line seen; ActionCamBought
				// stands alone; any other line is a new item.
				if (line.StartsWith("    "))
					stamps.Add(item + ":" + name);
				else if (name == "ActionCamBought")
					stamps.Add(name);
				else
					item = name;
			}
			return string.Join(" ", stamps);
		}

		[Fact]
		public void ArmoryShowsEachItemWithThePurchaseTheGoldCovers()
		{
			// Triples: the item to tap, its expected Item summary, and the start of its
			// description.
			string[] expected = {
				"Coins", "10,000 Coins|$0.99|2000|-|Buy", "Buy 10,000 coins",
				"Regen", "Regenerating Steel|1500|2000|-|Buy", "Automatically replenishes Health",
				"Crosshair", "Precision Sight|1000|2000|-|Buy", "Adds a precision laser sight",
				"Magnet", "In-Flight Extractor|2000|2000|-|Buy", "Equips your plane with an extractor",
				"ExtraGun", "Additional Machine Gun|2500|2000|-|NotEnoughGold", "Adds an additional machine gun",
				"RapidFire", "Rapid Fire Gun|3000|2000|-|NotEnoughGold", "Increases your machine gun fire",
				"Laser", "EZ-4 Laser Emitter|5000|2000|-|NotEnoughGold", "Replaces machine guns",
				"Bomb", "M.O.A.B. x2|500|2000|0|Buy", "Unleashes a Massive Ordinance",
				"Repair", "Emergency Field Repair x2|500|2000|0|Buy", "Executes an emergency repair",
				"Flare", "Countermeasure Flare x5|500|2000|0|Buy", "When activated, instantly destroys",
				"Russia", "The Red Storm|5000|2000|-|NotEnoughGold", "Hires the USSR Pilot",
				"UK", "Pride of London|7500|2000|-|NotEnoughGold", "Hires the UK Pilot",
				"France", "La Fierte de Ciel|10000|2000|-|NotEnoughGold", "Hires the French General",
				"Endonesa", "The Legendary Hero|$0.99|2000|-|Buy", "Hires the Legendary Indonesian Pilot"
			};
			using (Session game = new Session()) {
				// With 2000 gold, items up to 2000 offer Buy and dearer ones NotEnoughGold; items
				// priced in dollars always offer Buy.
				Saved<ArmoryStatus>().playerGold = 2000;
				game.Run("load InfiniteSkyHangarMenu", "click Armory");
				for (int i = 0; i < expected.Length; i += 3) {
					Assert.Equal(expected[i + 1], Item(game, expected[i]));
					Assert.StartsWith(expected[i + 2], Text(game.Run("show ItemDesc"), "ItemDesc"));
				}
				Assert.Equal("", Stamps(game));
			}
		}

		[Fact]
		public void ArmoryStampsAndEquipButtonsFollowTheSavedStatus()
		{
			using (Session game = new Session()) {
				ArmoryStatus armory = Saved<ArmoryStatus>();
				// Set before the scene loads, so the armory starts from them.
				armory.itemBought[0] = armory.itemEquipped[0] = armory.itemBought[1] = true;
				armory.consumablesAmount[0] = armory.consumablesAmount[1] = 2;
				armory.consumablesEquipped = 1;
				armory.pilotUnlocked[2] = armory.pilotUnlocked[4] = armory.itemBought[6] = true;
				game.Run("load InfiniteSkyHangarMenu", "click Armory");
				Assert.Equal("Regen:Equipped Crosshair:Bought Bomb:Equipped UK:Bought Endonesa:Bought ActionCamBought", Stamps(game));
				Assert.Equal("Regenerating Steel|1500|0|-|Unequip", Item(game, "Regen"));
				Assert.Equal("Precision Sight|1000|0|-|Equip", Item(game, "Crosshair"));
				// An equipped consumable offers Unequip, plus NotEnoughGold when there is no gold
				// for another pack.
				Assert.Equal("M.O.A.B. x2|500|0|2|Unequip NotEnoughGold", Item(game, "Bomb"));
				Assert.Equal("Emergency Field Repair x2|500|0|2|Equip NotEnoughGold", Item(game, "Repair"));
				// A bought pilot shows no buttons at all.
				Assert.Equal("Pride of London|7500|0|-|", Item(game, "UK"));
				Assert.Equal("The Legendary Hero|$0.99|0|-|", Item(game, "Endonesa"));
			}
		}

		[Fact]
		public void BuyingWithGoldGrantsTheItemTakesTheGoldAndSaves()
		{
			using (Session game = new Session()) {
				Saved<ArmoryStatus>().playerGold = 15000;
				game.Run("load InfiniteSkyHangarMenu", "click Armory", "click Laser");
				Assert.Contains("Flurry: EventArmoryItemBought armory EZ-4 Laser Emitter 0 5000 15000", game.Run("click Buy"));
				// 15000 - 5000 leaves 10000, and the new item comes equipped.
				Assert.Equal("EZ-4 Laser Emitter|5000|10000|-|Unequip", Item(game, "Laser"));
				game.Run("click Bomb", "click Buy", "click Repair", "click Buy", "click Flare", "click Buy");
				// Three packs at 500 leave 8500. Only the last bought, the flare, stays equipped,
				// so consumablesEquipped ends at 3.
				Assert.Equal("M.O.A.B. x2|500|8500|2|Buy Equip", Item(game, "Bomb"));
				Assert.Equal("Countermeasure Flare x5|500|8500|5|Buy Unequip", Item(game, "Flare"));
				Assert.Contains("EventArmoryPilotUnlocked armory The Red Storm 5000 8500", game.Run("click Russia", "click Buy"));
				// 8500 - 5000 leaves 3500.
				Assert.Equal("The Red Storm|5000|3500|-|", Item(game, "Russia"));
				Assert.Equal("Laser:Equipped Flare:Equipped Russia:Bought", Stamps(game));
				ArmoryStatus armory = Saved<ArmoryStatus>();
				Assert.True(armory.itemBought[5] && armory.itemEquipped[5] && armory.pilotUnlocked[1]);
				// One pack each: 2 bombs, 2 repairs and 5 flares.
				Assert.Equal(new[] { 2, 2, 5 }, armory.consumablesAmount);
				Assert.Equal(3, armory.consumablesEquipped);
				Assert.Equal(3500, PlayerPrefs.GetInt("playerGold"));
				Assert.Equal(1, PlayerPrefs.GetInt("pilotUnlocked1"));
			}
		}

		[Fact]
		public void EquipAndUnequipSwitchTheStampAndTheButton()
		{
			using (Session game = new Session()) {
				ArmoryStatus armory = Saved<ArmoryStatus>();
				armory.itemBought[3] = armory.itemEquipped[3] = true;
				armory.consumablesAmount[1] = armory.consumablesAmount[2] = 1;
				armory.consumablesEquipped = 3;
				// Unequipping the gun leaves only its Bought stamp. Equipping the repair makes the
				// flare offer Equip, as only one consumable is equipped, and unequipping the
				// repair sets consumablesEquipped to 0.
				game.Run("load InfiniteSkyHangarMenu", "click Armory", "click ExtraGun", "click Unequip");
				Assert.Equal("Additional Machine Gun|2500|0|-|Equip", Item(game, "ExtraGun"));
				game.Run("click Repair", "click Equip");
				Assert.Equal("ExtraGun:Bought Repair:Equipped", Stamps(game));
				Assert.Equal("Countermeasure Flare x5|500|0|1|Equip NotEnoughGold", Item(game, "Flare"));
				game.Run("click Repair", "click Unequip");
				Assert.Equal("ExtraGun:Bought", Stamps(game));
				Assert.False(armory.itemEquipped[3]);
				Assert.Equal(0, armory.consumablesEquipped);
			}
		}

		[Fact]
		public void APurchaseIsOfferedOnlyWhileTheGoldCoversIt()
		{
			using (Session game = new Session()) {
				Saved<ArmoryStatus>().playerGold = 2500;
				game.Run("load InfiniteSkyHangarMenu", "click Armory", "click Magnet", "click Buy");
				// The magnet leaves 500: 1000 no longer fits, but a 500 bomb still does.
				Assert.Equal("Precision Sight|1000|500|-|NotEnoughGold", Item(game, "Crosshair"));
				Assert.Equal("M.O.A.B. x2|500|500|0|Buy", Item(game, "Bomb"));
				game.Run("click Buy");
				// Gold at 0, and the bomb comes equipped with its 2.
				Assert.Equal("M.O.A.B. x2|500|0|2|Unequip NotEnoughGold", Item(game, "Bomb"));
			}
		}

		[Fact]
		public void InAppPurchasesAnsweredUnpaidGrantNothingAndTheButtonsComeBack()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyHangarMenu", "click Armory");
				// Here the store answers unpaid, so nothing is granted and every hangar button is
				// back.
				Assert.Contains("IABAndroid: purchase failed " + coinsId, game.Run("click Buy"));
				Assert.Contains("IABAndroid: purchase failed " + pilotId, game.Run("click Endonesa", "click Buy"));
				Assert.Equal("The Legendary Hero|$0.99|0|-|Buy", Item(game, "Endonesa"));
				string hangar = game.Run("show HangarButtons");
				foreach (string button in new[] { "Armory", "Records", "Archives", "Missions", "MainMenu" })
					Assert.Contains("  " + button + " [", hangar);
				game.Run("load infiniteSkyLoadout");
				Assert.Contains("IABAndroid: purchase failed " + coinsId, game.Run("click Buy"));
				Assert.Equal("10,000 Coins|$0.99|0|-|Buy", Item(game, "Coins"));
				// The loadout listing ends with its Next and Back buttons.
				Assert.Matches("^Loadout\n(.|\n)*\n  Next\n  Back\n$", game.Run("show Loadout"));
				Assert.Equal(0, Saved<ArmoryStatus>().playerGold);
				Assert.False(Saved<ArmoryStatus>().pilotUnlocked[4]);
			}
		}

		[Fact]
		public void APaidInAppPurchaseGrantsTheCoinsOrThePilot()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyHangarMenu", "click Armory");
				// Pending, as TryPurchase leaves it: the hangar's buttons are off until the answer.
				Messenger.Broadcast("OnDisableAllArmoryButton");
				Assert.DoesNotContain("  Armory [", game.Run("show HangarButtons"));
				// A paid answer brings the buttons back, prints the purchase line and adds 10000
				// gold, saved at once.
				IABAndroid.ReportPurchaseSucceeded(coinsId);
				Assert.Contains("  Armory [", game.Run("show HangarButtons"));
				Assert.Contains("Flurry: EventArmoryIAPBought armory Coins10000 $0.99 10000", game.Printed);
				Assert.Equal("10,000 Coins|$0.99|10000|-|Buy", Item(game, "Coins"));
				Assert.Equal(10000, PlayerPrefs.GetInt("playerGold"));
				game.Run("load infiniteSkyLoadout", "click Endonesa");
				// The pilot bought from the loadout shows Bought and is saved unlocked.
				IABAndroid.ReportPurchaseSucceeded(pilotId);
				Assert.Equal("The Legendary Hero|$0.99|10000|-|", Item(game, "Endonesa"));
				Assert.Equal("Endonesa:Bought", Stamps(game));
				Assert.Equal(1, PlayerPrefs.GetInt("pilotUnlocked4"));
			}
		}

		[Fact]
		public void RecordsShowTheRankAndTheSavedTotals()
		{
			using (Session game = new Session()) {
				PlayerRecords records = Saved<PlayerRecords>();
				records.totalMissionsCompleted = 17;
				records.totalMedals = 9;
				records.totalGold = 4200;
				records.highestWave = 12;
				records.totalKills = 321;
				// Saved first, so the records menu reads these totals back.
				Saved<SaveGameController>().SavePlayerRecords();
				string done = "17 of " + Saved<SavedMissions>().totalMissionLevels;
				game.Run("load InfiniteSkyHangarMenu");
				// The printed line carries the rank name with a real newline; the listing below
				// shows it escaped.
				Assert.Contains("Flurry: EventRecordMenuData Master \nSergeant 9 4200 12 321 " + done, game.Run("click Records"));
				Assert.Equal("RecordsFrame\n  Rank4\n  RankName \"Master \\nSergeant\"\n  Medals \"9\"\n  TotalGold \"4200\"\n" +
					"  BestWave \"12\"\n  Kills \"321\"\n  MissionsDone \"" + done + "\"\n", game.Run("show RecordsFrame"));
				Assert.Contains("Records [button_records_down@2x.png]", game.Run("show HangarButtons"));
			}
		}

		[Fact]
		public void ArchivesShowPilotsPlanesPastLockedOnesAndEnemiesThenBack()
		{
			using (Session game = new Session()) {
				Saved<ArmoryStatus>().pilotUnlocked[2] = true;
				game.Run("load InfiniteSkyHangarMenu", "click Archives", "click Pilot");
				Assert.StartsWith("Sgt. John Michael Smith", Text(game.Run("show PilotName"), "PilotName"));
				Assert.StartsWith("P-37 Lightning Assault Fighter", Text(game.Run("show PilotDesc"), "PilotDesc"));
				game.Run("click PilotRus");
				Assert.StartsWith("M. Sgt. Antonov", Text(game.Run("show PilotName"), "PilotName"));
				Assert.StartsWith("Classified \\n\\nClassified", Text(game.Run("show PilotDesc"), "PilotDesc"));
				Assert.StartsWith("Royal r8114", Text(game.Run("click PilotUK", "show PilotDesc"), "PilotDesc"));
				Assert.Contains("PilotLabel", game.Run("show ArchivesPaper"));

				game.Run("click Plane");
				// Plane 1, then Next jumps to plane 3, the unlocked UK pilot's, and Next again
				// wraps to 1; Prev from 1 goes back to 3.
				Assert.Equal("PlanePics\n  Plane1\n  Next\n  Prev\n", game.Run("show PlanePics"));
				Assert.Equal("", Text(game.Run("show PilotName"), "PilotName"));
				Assert.Contains("planeState: 3", game.Run("click Next"));
				Assert.StartsWith("Royal r8114 Tornado", Text(game.Run("show PlaneName"), "PlaneName"));
				Assert.Contains("planeState: 1", game.Run("click Next"));
				game.Run("click Prev");
				Assert.Equal("PlanePics\n  Plane3\n  Next\n  Prev\n", game.Run("show PlanePics"));

				game.Run("click Enemy");
				Assert.Equal("PlanePics\n  Enemy1\n  Next\n  Prev\n", game.Run("show PlanePics"));
				Assert.StartsWith("CRC-18", Text(game.Run("show EnemyName"), "EnemyName"));
				game.Run("click Prev");
				// Enemy pages wrap too: Prev from 1 goes to 7, and Next from 7 to 1.
				Assert.Equal("PlanePics\n  Enemy7\n  Next\n  Prev\n", game.Run("show PlanePics"));
				Assert.StartsWith("Very High \\n\\nLow \\n\\nLow", Text(game.Run("show EnemyDesc"), "EnemyDesc"));
				Assert.Contains("enemyState: 1", game.Run("click Next"));
				Assert.Equal("ArchivesButtons\n  Pilot [button_pilotprofile_up@2x.png]\n  Plane [button_planeprofile_up@2x.png]\n" +
					"  Enemy [button_enemyintel_down@2x.png]\n  Back [button_back_up@2x.png]\n  HangarBack\n", game.Run("show ArchivesButtons"));

				// Back closes the page: names empty, labels gone, the Enemy button up again.
				Assert.Contains("Flurry: EventEnemyIntelMenuOpenEnd", game.Run("click Back"));
				Assert.Equal("", Text(game.Run("show EnemyName"), "EnemyName"));
				Assert.DoesNotContain("Label", game.Run("show ArchivesPaper"));
				Assert.Contains("Enemy [button_enemyintel_up@2x.png]", game.Run("show ArchivesButtons"));
				Assert.Contains("Archives [button_archives_up@2x.png]", game.Run("show HangarButtons"));
				Assert.Contains("Armory [button_armory_down@2x.png]", game.Run("click Armory", "show HangarButtons"));
			}
		}

		[Fact]
		public void TheBackKeyClosesTheArchivesPage()
		{
			using (Session game = new Session()) {
				game.Run("load InfiniteSkyHangarMenu", "click Archives", "click Pilot");
				// Escape does what Back does on the page, then closes the archives.
				Assert.Matches("EventPilotProfileMenuOpenEnd\nBack\n.*EventArchivesMenuOpenEnd\n", game.Run("key Escape"));
				Assert.Equal("", Text(game.Run("show PilotName"), "PilotName"));
				Assert.DoesNotContain("PilotLabel", game.Run("show ArchivesPaper"));
			}
		}

		[Fact]
		public void MissionsFrameOpensAndClosesWithoutErrors()
		{
			using (Session game = new Session()) {
				Assert.DoesNotContain("Error", game.Run("load InfiniteSkyHangarMenu", "click Missions"));
				// These button images carry no @2x, unlike the others.
				Assert.Contains("Missions [button_mission_down]", game.Run("show HangarButtons"));
				Assert.DoesNotContain("Error", game.Run("click Armory", "click Missions", "click Archives", "click Back"));
				Assert.Contains("Missions [button_mission_up]", game.Run("show HangarButtons"));
			}
		}

		[Fact]
		public void MainMenuSavesTheArmoryAndLeavesTheHangar()
		{
			using (Session game = new Session()) {
				ArmoryStatus armory = Saved<ArmoryStatus>();
				armory.itemBought[4] = armory.itemEquipped[4] = true;
				game.Run("load InfiniteSkyHangarMenu", "click Armory", "click RapidFire", "click Unequip");
				// Unequipping saves nothing by itself; MainMenu writes the armory, itemEquipped4
				// as 0.
				Assert.False(PlayerPrefs.HasKey("itemEquipped4"));
				Assert.Matches("EventHangarMenuOpenEnd\n.*EventMainMenuOpenStart\n(.|\n)*InfiniteSkyMainMenu loaded", game.Run("click MainMenu"));
				Assert.Equal("InfiniteSkyMainMenu", Application.loadedLevelName);
				Assert.Equal(1, PlayerPrefs.GetInt("itemBought4"));
				Assert.Equal(0, PlayerPrefs.GetInt("itemEquipped4"));
			}
		}

		[Fact]
		public void LoadoutHasTheArmoryThenNextToSelectModeAndBackToPilotSelect()
		{
			using (Session game = new Session()) {
				Saved<ArmoryStatus>().playerGold = 1000;
				game.Run("load infiniteSkyLoadout");
				Assert.Equal("Precision Sight|1000|1000|-|Buy", Item(game, "Crosshair"));
				// A purchase from the loadout prints "loadout" where the armory's prints "armory",
				// and comes equipped.
				Assert.Contains("EventArmoryItemBought loadout Precision Sight 0 1000 1000", game.Run("click Buy"));
				Assert.Equal("Crosshair:Equipped", Stamps(game));
				Assert.Matches("EventLoadoutMenuOpenEnd\n.*EventSelectGameModeMenuOpenStart\n(.|\n)*Scene: SelectMode loaded", game.Run("click Next"));
				game.Run("load infiniteSkyLoadout");
				Assert.Matches("EventLoadoutMenuOpenEnd\n.*EventPilotSelectionMenuOpenStart\n(.|\n)*Scene: InfiniteSkyPilotSelect loaded", game.Run("click Back"));
			}
		}
	}
}
