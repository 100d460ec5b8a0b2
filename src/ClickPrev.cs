/*
 * On click, steps the hangar's plane or enemy viewer back one entry, hides all twelve pictures,
 * then shows the new picture and description. Planes 1-5 use pictures 0-4, and enemies 1-7 use
 * pictures 5-11.
 */
using UnityEngine;

public class ClickPrev : MonoBehaviour {
public GameObject root;	
public GameObject savedGame;
public GameObject[] planePics;

void Awake(){
	savedGame = GameObject.FindGameObjectWithTag("Saved Game");
}

void OnClick(){
	if(root.GetComponent<HangarController>().hangarState == 6 ){
			ClearPics();
			// Wraps from 1 to 5 and keeps stepping back past planes whose
			// pilotUnlocked[planeState-1] is false. For example, from 5 with 4 and 3 locked, the
			// viewer lands on 2. The loop ends only if at least one of pilotUnlocked[0..4] is
			// true.
			root.GetComponent<HangarController>().planeState --;
			if( root.GetComponent<HangarController>().planeState < 1)
			root.GetComponent<HangarController>().planeState = 5;
			while(!savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[root.GetComponent<HangarController>().planeState - 1]){
					root.GetComponent<HangarController>().planeState --;
				if( root.GetComponent<HangarController>().planeState < 1)
					root.GetComponent<HangarController>().planeState = 5;
		}
		
			print("planeState: " + root.GetComponent<HangarController>().planeState);
			
			planePics[root.GetComponent<HangarController>().planeState - 1].active = true;
			root.GetComponent<HangarController>().ShowPlaneDesc(root.GetComponent<HangarController>().planeState);
		
		
	}
	if(root.GetComponent<HangarController>().hangarState == 7){
		ClearPics();
			// Enemies wrap from 1 to 7; enemy 7 shows picture 11.
			root.GetComponent<HangarController>().enemyState --;
			if( root.GetComponent<HangarController>().enemyState < 1)
			root.GetComponent<HangarController>().enemyState = 7;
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
