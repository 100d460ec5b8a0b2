/*
 * Holds the display text for the archives screen: names and stat sheets for pilots, planes and
 * enemies, built in Start as fixed arrays. HangarController reads them by index through its
 * archivesPaper object, so each index here must match the slot a caller asks for. Awake only looks
 * up the object tagged Saved Game; the text itself is constant.
 */
using UnityEngine;

public class DataArchives : MonoBehaviour
{
	public GameObject root;
	public GameObject savedGame;
	public string[] pilotName;
	public string[] planeName;
	public string[] enemyName;
	public string[] pilotDesc;
	public string[] planeDesc;
	public string[] enemyDesc;
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void Start()
	{
		// Creating the arrays in Start replaces anything set in the Inspector. They stay null
		// until Start runs, so readers must not use them before then.
		pilotName = new string[5];
		planeName = new string[5];
		enemyName = new string[7];
		
		// pilotDesc has one more slot than pilotName. Index 5 is the placeholder sheet for a
		// locked pilot, which PilotController requests instead of the pilot's own index.
		pilotDesc = new string[6];
		planeDesc = new string[6];
		enemyDesc = new string[7];
		
		//pilot
		pilotName[0] = "Sgt. John Michael Smith \nUnited States of America Air Force";
		pilotName[1] = "M. Sgt. Antonov Dimitri Sohorjov \nUSSR Air Force";
		pilotName[2] = "Sgt. Alicia Elizabeth Bell \nUK British Royal Air Force";
		pilotName[3] = "General Claude Remy L'ombre \nFrench Armee de l'Air";
		pilotName[4] = "M. Sgt. Wawan Cara \nEast Indies Air Force";
		
		//plane
		planeName[0] = "P-37 Lightning Assault Fighter \nUnited States of America Air Force";
		planeName[1] = "Machyev M-39 Krasnyi \nUSSR Air Force";
		planeName[2] = "Royal r8114 Tornado \nUK British Royal Air Force";
		planeName[3] = "X-40 L'obscurite Fighter Prototype \nFrench Armee de l'Air";
		planeName[4] = "G-16 Gatotkaca \nIndonesian Legendary Fighter";
		
		//enemy
		enemyName[0] = "CRC-18 Assault Fighter \nLuftstreitkrafte";
		enemyName[1] = "Q-19 Quicksilver Fighter \nLuftstreitkrafte";
		enemyName[2] = "Briccone-12 Marine Ambusher \nRegia Aeronautica";
		enemyName[3] = "Zephyr Z88 Battle Zeppelin \nLuftstreitkrafte";
		enemyName[4] = "Hanamichi J6M Bakuhatsu \nDainippon Teikoku Rikugun Kokubutai";
		enemyName[5] = "Condor G32rs4 Bomber Aircraft \nLuftstreitkrafte";
		enemyName[6] = "Auge AE-120 Recon Aircraft \nLuftstreitkrafte";
		
		//pilot
		pilotDesc[0] = "P-37 Lightning Assault Fighter \n\nJuly 4th 1922 \n\n188 lbs / 85.2 kg \n\n6'1'' / 185 cm \n\nExtra machine gun power";
		// Description fields are separated by a blank line (two newlines), so each value sits on
		// its own line with a gap inside one label. Adding a field means keeping that spacing in
		// every entry.
		pilotDesc[1] = "Machyev M-39 Krasnyi \n\nSeptember 1st 1919 \n\n212 lbs / 96.2 kg \n\n6'5'' / 195 cm \n\nDouble-plating armor";
		pilotDesc[2] = "Royal r8114 Tornado \n\nFebruary 28th 1920 \n\nClassified \n\n5'11'' / 180 cm \n\nSpeed through the rain";
		pilotDesc[3] = "X-40 L'obscurite Fighter \n\nDecember 31st 1888 \n\n192 lbs / 87 kg \n\n6'3'' / 190 cm \n\nAll-rounder prototype";
		pilotDesc[4] = "G-16 Gatotkaca \n\nAug 17th 1915 \n\n154 lbs / 70kg \n\n5'6'' / 167 cm\n\nCharged with superpowers";
		pilotDesc[5] = "Classified \n\nClassified \n\nClassified \n\nClassified \n\nYou can unlock this Pilot\nin the Armory.";
		
		//plane
		planeDesc[0] = "Basic Steel Alloy \n\n9 Cal. M9 Thunder Bullets \n\nP5 Lightning 2500h \n\n13,000 lbs \n\n37 ft \n\n41 ft";
		// ShowPlaneDesc subtracts one from its state, so state 1 shows planeDesc[0] and state 5
		// shows planeDesc[4].
		planeDesc[1] = "Reinforced 'Krasnyi' Alloy \n\n8 Cal. A14 Piercing Bullets \n\nMX-4 Borisyev 2400hp \n\n14,500 lbs \n\n40 ft \n\n43 ft";
		planeDesc[2] = "Compound Steel Alloy \n\n8 Cal. c101 Light Bullets \n\nV8X Tornado 3000hp \n\n12,750 lbs \n\n36.5 ft \n\n40 ft";
		planeDesc[3] = "Classified 'Alloy X' \n\nClassified 'Demon' Bullets \n\nClassified 'Shadow' Engine \n\nClassified \n\nClassified \n\nClassified";
		planeDesc[4] = "Steel Bone Alloy \n\nWire Muscle Bullets \n\n64T Solaris 2600hp \n\n12,800 lbs \n\n35 ft \n\n38 ft";
		
		//enemy
		enemyDesc[0] = "Low \n\nLow \n\nMedium \n\nFrontal \n\nBasic Fighter";
		// Enemy entries are also reached with state minus one, so valid states run from 1 to 7.
		enemyDesc[1] = "Low \n\nLow \n\nMedium \n\nAngled \n\nBasic Fighter";
		enemyDesc[2] = "Low \n\nLow \n\nMedium \n\nRotating \n\nAmbusher";
		enemyDesc[3] = "Medium \n\nLow \n\nMedium \n\nTargeted \n\nPatrol Zeppelin";
		enemyDesc[4] = "Low \n\nLow \n\nFast \n\nNone \n\nRemorseless";
		enemyDesc[5] = "Very High \n\nMedium \n\nMedium \n\nMultiple Turrets \n\nHeavy Assault Bomber";
		enemyDesc[6] = "Very High \n\nLow \n\nLow \n\nTargeted \n\nShoot Rockets";
		
		
	}
}
