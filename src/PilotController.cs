/*
 * Maps five pilot selection callbacks to indexes 0 to 4 and has HangarController on root show that
 * pilot's archive entry. An unlocked pilot, per ArmoryStatus.pilotUnlocked, gets its own
 * description; a locked one gets the placeholder at index 5.
 */
using UnityEngine;

public class PilotController : MonoBehaviour
{
	public GameObject root;
	public GameObject savedGame;
	public GameObject[] pilotPics;
	public int pilot;
	public bool pilotSelected;
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void OnSelectUS(bool selected)
	{
		// Only a call with selected true acts; the matching deselect call is ignored.
		if(selected) { SelectPilot(0); }
	}
	
	void OnSelectRus(bool selected)
	{
		if(selected) { SelectPilot(1); }
	}
		
	void OnSelectUK(bool selected)
	{
		if(selected) { SelectPilot(2); }
	}
		
	void OnSelectFr(bool selected)
	{
		if(selected) { SelectPilot(3); }
	}
		
	void OnSelectKr(bool selected)
	{
		if(selected) { SelectPilot(4); }
	}
	
	public void ResetSelection()
	{
		pilotPics[0].GetComponent<UICheckbox>().isChecked = true;
	}
	
	public void SelectPilot(int state)
	{
		if(savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[state] == true)
		{
			root.GetComponent<HangarController>().ShowPilotDesc(state, state);
		}
		else
		{
			root.GetComponent<HangarController>().ShowPilotDesc(state, 5);
		}
	}
}
