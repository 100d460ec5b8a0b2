/*
 * Fills the three mission rows of the pause menu each time it is enabled, reading saved missions
 * through the GUIInterface on the root object. currentMissions holds one index into the missions
 * list per row, with -1 marking an empty row whose labels are blanked and whose medal and icon are
 * hidden. ChooseMedal and DisplayIcon set a filled row's sprites from the mission's reward and
 * icon name.
 */
using UnityEngine;

public class PauseMissionsList : MonoBehaviour
{
	public GameObject mission1Title;
	public GameObject mission1Desc;
	public GameObject mission1Progress;
	public GameObject mission1Medal;
	public GameObject mission1Icon;
	
	public GameObject mission2Title;
	public GameObject mission2Desc;
	public GameObject mission2Progress;
	public GameObject mission2Medal;
	public GameObject mission2Icon;
	
	public GameObject mission3Title;
	public GameObject mission3Desc;
	public GameObject mission3Progress;
	public GameObject mission3Medal;
	public GameObject mission3Icon;
	
	private SavedMissions missionsData;
	private System.Collections.ArrayList missionsList;
	private int[] currentMissions;
	
	void OnEnable()
	{
		// Data is fetched on the first enable and again while the cached list is empty. When
		// missionsData is null, the || stops before missionsList is read.
		if(missionsData == null || missionsList.Count == 0)
		{
			missionsData = transform.root.GetComponent<GUIInterface>().levelData.missionsData;
			missionsList = missionsData.missions;
		}
		
		// Rows hidden on an earlier enable must be shown again first, since the -1 branches below
		// only hide.
		mission1Medal.active = true;
		mission2Medal.active = true;
		mission3Medal.active = true;
		mission1Icon.active = true;
		mission2Icon.active = true;
		mission3Icon.active = true;
		
		// Re-read on every enable, so the rows follow changes of the current missions between
		// pauses; entries 0 to 2 are read.
		currentMissions = missionsData.currentMissions;
		
		if (currentMissions[0] != -1)
		{
			mission1Title.GetComponent<UILabel>().text = (missionsList[currentMissions[0]] as Mission).name;
			mission1Desc.GetComponent<UILabel>().text = (missionsList[currentMissions[0]] as Mission).GetDescription();
			// Progress text is wrapped in square brackets, so a progress of 3/5 shows as [3/5].
			mission1Progress.GetComponent<UILabel>().text = "[" + (missionsList[currentMissions[0]] as Mission).GetProgress() + "]";
			
			ChooseMedal(mission1Medal, missionsList[currentMissions[0]] as Mission);
			DisplayIcon(mission1Icon, missionsList[currentMissions[0]] as Mission);
		}
		else
		{
			mission1Title.GetComponent<UILabel>().text = string.Empty;
			mission1Desc.GetComponent<UILabel>().text = string.Empty;
			mission1Progress.GetComponent<UILabel>().text = string.Empty;
			mission1Medal.active = false;
			mission1Icon.active = false;
		}
		
		if (currentMissions[1] != -1)
		{
			mission2Title.GetComponent<UILabel>().text = (missionsList[currentMissions[1]] as Mission).name;
			mission2Desc.GetComponent<UILabel>().text = (missionsList[currentMissions[1]] as Mission).GetDescription();
			mission2Progress.GetComponent<UILabel>().text = "[" + (missionsList[currentMissions[1]] as Mission).GetProgress() + "]";
			
			ChooseMedal(mission2Medal, missionsList[currentMissions[1]] as Mission);
			DisplayIcon(mission2Icon, missionsList[currentMissions[1]] as Mission);
		}
		else
		{
			mission2Title.GetComponent<UILabel>().text = string.Empty;
			mission2Desc.GetComponent<UILabel>().text = string.Empty;
			mission2Progress.GetComponent<UILabel>().text = string.Empty;
			mission2Medal.active = false;
			mission2Icon.active = false;
		}
		
		if (currentMissions[2] != -1)
		{
			mission3Title.GetComponent<UILabel>().text = (missionsList[currentMissions[2]] as Mission).name;
			mission3Desc.GetComponent<UILabel>().text = (missionsList[currentMissions[2]] as Mission).GetDescription();
			mission3Progress.GetComponent<UILabel>().text = "[" + (missionsList[currentMissions[2]] as Mission).GetProgress() + "]";
			
			ChooseMedal(mission3Medal, missionsList[currentMissions[2]] as Mission);
			DisplayIcon(mission3Icon, missionsList[currentMissions[2]] as Mission);
		}
		else
		{
			mission3Title.GetComponent<UILabel>().text = string.Empty;
			mission3Desc.GetComponent<UILabel>().text = string.Empty;
			mission3Progress.GetComponent<UILabel>().text = string.Empty;
			mission3Medal.active = false;
			mission3Icon.active = false;
		}
	}
	
	/// <summary>
	/// Matches the reward against the MissionMedal values cast to int, each with its own sprite and
	/// scale. A reward matching none leaves the sprite as it was.
	/// </summary>
	private void ChooseMedal(GameObject medalSprite, Mission theMission)
	{
		switch(theMission.medalReward)
		{
		case (int)MissionMedal.Bronze:
			medalSprite.GetComponent<UISprite>().spriteName = "medal1"; 
			medalSprite.transform.localScale = new Vector3(7.0f, 12.0f, 1.0f);
			break;
		case (int)MissionMedal.Silver:
			medalSprite.GetComponent<UISprite>().spriteName = "medal2"; 
			medalSprite.transform.localScale = new Vector3(13.0f, 12.0f, 1.0f);
			break;
		case (int)MissionMedal.Gold:
			medalSprite.GetComponent<UISprite>().spriteName = "medal3"; 
			medalSprite.transform.localScale = new Vector3(13.0f, 15.0f, 1.0f);
			break;
		}
	}
	
	/// <summary>
	/// The sprite name comes from the mission's iconFilename, and the icon is always shown at 50 by
	/// 50.
	/// </summary>
	private void DisplayIcon(GameObject iconSprite, Mission theMission)
	{
		UISprite spriteComponent = iconSprite.GetComponent<UISprite>();
		spriteComponent.spriteName = theMission.iconFilename;
		spriteComponent.transform.localScale = new Vector3(50.0f, 50.0f, 1.0f);
	}
}
