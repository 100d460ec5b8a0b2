/*
 * On click, steps the hangar's plane or enemy viewer forward one entry, hides all twelve pictures,
 * then shows the new picture and description. Planes 1-5 use pictures 0-4, and enemies 1-7 use
 * pictures 5-11.
 */
using UnityEngine;

public class ClickNext : MonoBehaviour {

public GameObject root;	
public GameObject savedGame;
public GameObject[] planePics;

void Awake(){
	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
}

void OnClick(){
	if(root.GetComponent<HangarController>().hangarState == 6 ){
			ClearPics();
			// Plane numbers run 1-5 and wrap from 5 to 1, skipping planes whose
			// pilotUnlocked[planeState-1] is false. For example, from 2 with 3 and 4 locked, the
			// viewer lands on 5. The loop ends only if at least one of pilotUnlocked[0..4] is
			// true.
			root.GetComponent<HangarController>().planeState ++;
			if( root.GetComponent<HangarController>().planeState > 5)
				root.GetComponent<HangarController>().planeState = 1;
				while(!savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[root.GetComponent<HangarController>().planeState - 1]){
					root.GetComponent<HangarController>().planeState ++;
				if( root.GetComponent<HangarController>().planeState > 5)
					root.GetComponent<HangarController>().planeState = 1;
				}
		
			print("planeState: " + root.GetComponent<HangarController>().planeState);
			planePics[root.GetComponent<HangarController>().planeState - 1].active = true;
			root.GetComponent<HangarController>().ShowPlaneDesc(root.GetComponent<HangarController>().planeState);
		
		
	}
	if(root.GetComponent<HangarController>().hangarState == 7 ){
		ClearPics();
			// Enemies wrap from 7 to 1; enemy 1 shows picture 5.
			root.GetComponent<HangarController>().enemyState ++;
			if( root.GetComponent<HangarController>().enemyState > 7)
				root.GetComponent<HangarController>().enemyState = 1;
			print("enemyState: " + root.GetComponent<HangarController>().enemyState);
			planePics[root.GetComponent<HangarController>().enemyState + 4].active = true;
			root.GetComponent<HangarController>().ShowEnemyDesc(root.GetComponent<HangarController>().enemyState);
	}
}
void ClearPics(){
	for(int i = 0; i < 12 ; i ++){
		planePics[i].active = false;
	}
}
}
