/*
 * Fills the Armory's item names and descriptions, plus a smaller table of in-app purchase names,
 * descriptions and price strings, when the component wakes. Doing this in Awake means the arrays
 * exist before other components' Start methods can read them.
 */
using UnityEngine;

public class DataArmory : MonoBehaviour
{
	public GameObject root;
	public string[] names;
	public string[] desc;
	public string[] inAppNames;
	public string[] inAppDesc;
	public string[] inAppPrice;
	
	void Awake()
	{
		// Index 0 of every table here is an empty string, so real entries start at 1. Any lookup
		// must use the 1-based item number; valid numbers run from 1 to 14.
		names = new string[15];
		desc = new string[15];
		
		names[0] = string.Empty;
		names[1] = "Regenerating Steel";
		names[2] = "Precision Sight";
		names[3] = "In-Flight Extractor";
		names[4] = "Additional Machine Gun";
		names[5] = "Rapid Fire Gun";
		names[6] = "EZ-4 Laser Emitter";
		names[7] = "M.O.A.B. x2";
		names[8] = "Emergency Field Repair x2";
		names[9] = "Countermeasure Flare x5";
		names[10] = "The Red Storm";
		names[11] = "Pride of London";
		names[12] = "La Fierte de Ciel";
		names[13] = "Action-cam Mode";
		names[14] = "The Legendary Hero";
		
		desc[0] = string.Empty;
		desc[1] = "Automatically replenishes Health \nafter over time if not taking fire.";
		desc[2] = "Adds a precision laser sight to your \nplane, increases accuracy.";
		desc[3] = "Equips your plane with an extractor \nmagnet which pulls coins toward \nyour plane.";
		desc[4] = "Adds an additional machine gun, \nproviding extra firepower.";
		desc[5] = "Increases your machine gun fire \nrate by reducing it's cooldown.";
		desc[6] = "Replaces machine guns with deadly \nEZ-4 laser beam emitters.";
		desc[7] = "Unleashes a Massive Ordinance Air \nBlast, dealing massive damage to \nall enemies.";
		desc[8] = "Executes an emergency repair, \ninstantly replenishes your plane's \nhealth.";
		desc[9] = "When activated, instantly destroys \nall bullets in the area.";
		desc[10] = "Hires the USSR Pilot with his \nMacyev M-39.";
		desc[11] = "Hires the UK Pilot with her \nr8114 Tornado.";
		desc[12] = "Hires the French General with \nhis X-40 Prototype.";;
		desc[13] = "Allows you to play Action-cam \nfirst person mode.";
		desc[14] = "Hires the Legendary Indonesian Pilot \nand his G-16 Gatotkaca.";
		
		//InApp
		inAppNames = new string[3];
		inAppDesc = new string[3];
		inAppPrice = new string[3];
		
		// The in-app tables follow the same rule: slot 0 is blank and the products sit at 1 and 2.
		inAppNames[0] = string.Empty;
		inAppDesc[0] = string.Empty;
		inAppPrice[0] = string.Empty;
		
		inAppNames[1] = "10,000 Coins";
		inAppDesc[1] = "Buy 10,000 coins for $0.99.";
		inAppPrice[1] = "$0.99";
		
		// This product repeats names[14] and desc[14] word for word, so a text change must be made
		// in both places.
		inAppNames[2] = "The Legendary Hero";
		inAppDesc[2] = "Hires the Legendary Indonesian Pilot \nand his G-16 Gatotkaca.";
		inAppPrice[2] = "$0.99";
	}
}
