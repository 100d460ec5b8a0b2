/*
 * Drives the hangar menu. It slides button rows, frames, the archives paper and picture strips on
 * and off screen with iTween, and fills their labels from data components. Start sets every hide
 * and show coordinate and the shared one-second duration, clears the three archive descriptions
 * and brings the hangar buttons in. Mission slots read SavedMissions on the object tagged Saved
 * Game, records read strings prepared by DataRecords on recordsFrame, and the archive views read
 * DataArchives on archivesPaper.
 */
using UnityEngine;

public class HangarController : MonoBehaviour
{
	public GameObject hangarButtons;
	public GameObject archivesButtons;
	public GameObject armoryFrame;
	public GameObject recordsFrame;
	public GameObject[] recordsRankPics;
	public GameObject recordsRankName;
	public GameObject[] recordsLabels;
	public GameObject archivesPaper;
	public GameObject archivesPilotName;
	public GameObject archivesPilotLabel;
	public GameObject archivesPilotDesc;
	public GameObject archivesPlaneName;
	public GameObject archivesPlaneLabel;
	public GameObject archivesPlaneDesc;
	public GameObject archivesEnemyName;
	public GameObject archivesEnemyLabel;
	public GameObject archivesEnemyDesc;
	public GameObject pilotPics;
	public GameObject planePics;
	public GameObject savedGame;
	/// <summary>
	/// hangarState is public and starts at 0. PlanePicsController reads it and shows a particular
	/// plane picture when it is 6 or 7.
	/// </summary>
	public int hangarState;
	public int pilotState;
	public int planeState;
	public int enemyState;
	/// <summary>
	/// Each hide and show pair is a target coordinate on one axis: x for the button rows and the
	/// armory and records frames, y for the missions frame, archives paper and picture strips.
	/// </summary>
	float buttonHide;
	float buttonShow;
	float armoryFrameHide;
	float armoryFrameShow;
	int[] armoryPrice;
	int armoryGold;
	int[] armoryAmount;
	bool[] armoryBought;
	bool[] armoryEquip;
	int armoryEquipConsumables;
	int[] armoryBuyAmount;
	float recordsFrameHide;
	float recordsFrameShow;
	float archivesPaperHide;
	float archivesPaperShow;
	float pilotPicsHide;
	float pilotPicsShow;
	float planePicsHide;
	float planePicsShow;
	float animDuration;
	/// <summary>
	/// Found in Start through the object tagged PluginsController. ShowRecords calls it, so that
	/// call needs Start to have run.
	/// </summary>
	FlurryController flurryController;
	
	//MISSIONS
	
	public GameObject missionsFrame;
	public GameObject mission1Title;
	public GameObject mission1Desc;
	public GameObject mission1Medal;
	public GameObject mission1Icon;
	public GameObject mission2Title;
	public GameObject mission2Desc;
	public GameObject mission2Medal;
	public GameObject mission2Icon;
	public GameObject mission3Title;
	public GameObject mission3Desc;
	public GameObject mission3Medal;
	public GameObject mission3Icon;
	float missionsFrameHide;
	float missionsFrameShow;
	
	
	void Awake()
	{
		savedGame = GameObject.FindGameObjectWithTag("Saved Game");
	}
	
	void Start()
	{
		hangarState = 0;
		pilotState = 0;
		planeState = 0;
		enemyState = 0;
		buttonHide = -400;
		buttonShow = 0;
		armoryFrameHide = 1000;
		armoryFrameShow = -40;
		armoryPrice = new int [12];
		armoryAmount = new int [3];
		armoryBought = new bool[6];
		armoryEquip = new bool[6];
		armoryBuyAmount = new int[3];
		armoryBuyAmount[0] = 2;
		armoryBuyAmount[1] = 2;
		armoryBuyAmount[2] = 5;
		recordsFrameHide = 1000;
		recordsFrameShow = -20;
		archivesPaperHide = -600;
		archivesPaperShow = 30;
		// The three Hide*Desc calls blank the archive labels before anything is selected, so the
		// archives start empty. The label fields must already be assigned here, or these calls
		// throw.
		HidePilotDesc();
		HidePlaneDesc();
		HideEnemyDesc();
		pilotPicsHide = 200;
		pilotPicsShow = 0;
		planePicsHide = 200;
		planePicsShow = 0;
		animDuration = 1f;
		// Bringing the hangar buttons in during Start relies on buttonShow and animDuration being
		// set above. Moved earlier, the call would tween with both values still 0, which makes the
		// move instant.
		ShowHangarButtons();
		// Without a tagged object, FindGameObjectWithTag returns null and GetComponent throws
		// here. That aborts the rest of Start, including the missions targets below.
		flurryController = GameObject.FindGameObjectWithTag("PluginsController").GetComponent<FlurryController>();
		missionsFrameHide = -1400;
		missionsFrameShow = 0;
	}
	
	public void ShowHangarButtons()
	{
		// MoveTo animates only the named axis, x, toward the shown position, with linear easing
		// over animDuration.
		iTween.MoveTo(hangarButtons, iTween.Hash("x", buttonShow, "time", animDuration, "easetype", iTween.EaseType.linear));
	}
	
	public void HideHangarButtons()
	{
		iTween.MoveTo(hangarButtons, iTween.Hash("x", buttonHide, "time", animDuration, "easetype", iTween.EaseType.linear));
	}
	
	public void ShowArchivesButtons()
	{
		iTween.MoveTo(archivesButtons, iTween.Hash("x", buttonShow, "time", animDuration, "easetype", iTween.EaseType.linear));
	}
	
	public void HideArchivesButtons()
	{
		iTween.MoveTo(archivesButtons, iTween.Hash("x", buttonHide, "time", animDuration, "easetype", iTween.EaseType.linear));
	}
	
	public void ShowArmoryFrame()
	{
		iTween.MoveTo(armoryFrame, iTween.Hash("x", armoryFrameShow, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void HideArmoryFrame()
	{
		iTween.MoveTo(armoryFrame, iTween.Hash("x", armoryFrameHide, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void ShowRecordsFrame()
	{
		iTween.MoveTo(recordsFrame, iTween.Hash("x", recordsFrameShow, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void HideRecordsFrame()
	{
		iTween.MoveTo(recordsFrame, iTween.Hash("x", recordsFrameHide, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	
	//MISSIONS
	
	public void ShowMissionsFrame()
	{
		iTween.MoveTo(missionsFrame, iTween.Hash("y", missionsFrameShow, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void HideMissionsFrame()
	{
		iTween.MoveTo(missionsFrame, iTween.Hash("y", missionsFrameHide, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	
	
	public void ShowArchivesPaper()
	{
		iTween.MoveTo(archivesPaper, iTween.Hash("y", archivesPaperShow, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void HideArchivesPaper()
	{
		iTween.MoveTo(archivesPaper, iTween.Hash("y", archivesPaperHide, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void ShowPilotPics()
	{
		iTween.MoveTo(pilotPics, iTween.Hash("y", pilotPicsShow, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void HidePilotPics()
	{
		iTween.MoveTo(pilotPics, iTween.Hash("y", pilotPicsHide, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void ShowPlanePics()
	{
		iTween.MoveTo(planePics, iTween.Hash("y", planePicsShow, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	public void HidePlanePics()
	{
		iTween.MoveTo(planePics, iTween.Hash("y", planePicsHide, "time", animDuration, "easetype", iTween.EaseType.easeInOutExpo));
	}
	
	
	/// <summary>
	/// Fills three fixed mission slots from SavedMissions. Each entry of currentMissions is an
	/// index into missions, with -1 marking an empty slot. For example, currentMissions {4, -1, 7}
	/// shows missions 4 and 7 in slots one and three and "No mission" in slot two. currentMissions
	/// must hold at least three entries.
	/// </summary>
	public void ShowMissions()
	{
		SavedMissions savedMissions = savedGame.GetComponent<SavedMissions>();
		
		if(savedMissions.currentMissions[0] != -1)
		{
			// missions holds untyped entries, so each one is cast with as. An entry that is not a
			// Mission gives null, and reading its name throws.
			mission1Title.GetComponent<UILabel>().text = (savedMissions.missions[savedMissions.currentMissions[0]] as Mission).name;
			mission1Desc.GetComponent<UILabel>().text = (savedMissions.missions[savedMissions.currentMissions[0]] as Mission).GetDescription();
			ChooseMedal(mission1Medal, savedMissions.missions[savedMissions.currentMissions[0]] as Mission);
			DisplayIcon(mission1Icon, savedMissions.missions[savedMissions.currentMissions[0]] as Mission);
			
		}
		else
		{
			mission1Title.GetComponent<UILabel>().text = "No mission";
			mission1Desc.GetComponent<UILabel>().text = "-";
			// An empty slot hides its medal and icon; ChooseMedal and DisplayIcon turn them back on.
			mission1Medal.active = false;
			mission1Icon.active = false;
		}
		
		if(savedMissions.currentMissions[1] != -1)
		{
			mission2Title.GetComponent<UILabel>().text = (savedMissions.missions[savedMissions.currentMissions[1]] as Mission).name;
			mission2Desc.GetComponent<UILabel>().text = (savedMissions.missions[savedMissions.currentMissions[1]] as Mission).GetDescription();
			ChooseMedal(mission2Medal, savedMissions.missions[savedMissions.currentMissions[1]] as Mission);
			DisplayIcon(mission2Icon, savedMissions.missions[savedMissions.currentMissions[1]] as Mission);
		}
		else
		{
			mission2Title.GetComponent<UILabel>().text = "No mission";
			mission2Desc.GetComponent<UILabel>().text = "-";
			mission2Medal.active = false;
			mission2Icon.active = false;
		}
		
		if(savedMissions.currentMissions[2] != -1)
		{
			mission3Title.GetComponent<UILabel>().text = (savedMissions.missions[savedMissions.currentMissions[2]] as Mission).name;
			mission3Desc.GetComponent<UILabel>().text = (savedMissions.missions[savedMissions.currentMissions[2]] as Mission).GetDescription();
			ChooseMedal(mission3Medal, savedMissions.missions[savedMissions.currentMissions[2]] as Mission);
			DisplayIcon(mission3Icon, savedMissions.missions[savedMissions.currentMissions[2]] as Mission);
		}
		else
		{
			mission3Title.GetComponent<UILabel>().text = "No mission";
			mission3Desc.GetComponent<UILabel>().text = "-";
			mission3Medal.active = false;
			mission3Icon.active = false;
		}
	}
	
	
	
	
	/// <summary>
	/// Turns the medal on and picks its sprite and scale from the mission's medalReward. Any value
	/// other than the three cases leaves the previous sprite visible.
	/// </summary>
	private void ChooseMedal(GameObject medalSprite, Mission theMission)
    {
        medalSprite.active = true;
        switch(theMission.medalReward)
        {
            // Each medal has its own fixed scale: bronze 14 by 25, silver 26 by 25, gold 27 by 31.
            case (int)MissionMedal.Bronze: medalSprite.GetComponent<UISprite>().spriteName = "medal1"; medalSprite.transform.localScale = new Vector3(14, 25, 1); break;
            case (int)MissionMedal.Silver: medalSprite.GetComponent<UISprite>().spriteName = "medal2"; medalSprite.transform.localScale = new Vector3(26, 25, 1); break;
            case (int)MissionMedal.Gold: medalSprite.GetComponent<UISprite>().spriteName = "medal3"; medalSprite.transform.localScale = new Vector3(27, 31, 1); break;
        }
    }
	
	/// <summary>
	/// Shows the icon, sets its sprite to the mission's iconFilename and applies a fixed 82 by 82
	/// scale. The file name must match a sprite entry.
	/// </summary>
	private void DisplayIcon(GameObject iconSprite, Mission theMission)
    {
		UISprite iconImage = iconSprite.GetComponent<UISprite>();
		
		iconSprite.active = true;
		iconImage.spriteName = theMission.iconFilename;
		iconImage.transform.localScale = new Vector3(82, 82, 1);
        
    }
	
	public void ShowRecords()
	{
		// playerRank is 1-based, so one is subtracted to get the index; rank 3 selects
		// rankName[2], "Sergeant", and the third rank picture. The rank must lie between 1 and the
		// lengths of recordsRankPics and rankName, or the lookups throw.
		int playerRankState = savedGame.GetComponent<PlayerRecords>().playerRank - 1;
		// All rank pictures are switched off first, so only the current one stays visible.
		for(int i=0; i<recordsRankPics.Length; i++)
		{
			recordsRankPics[i].active = false;
		}
		recordsRankPics[playerRankState].active = true;
		// The strings come from DataRecords, which builds them in its Start, so they show the
		// saved totals as of that moment.
		recordsRankName.GetComponent<UILabel>().text = recordsFrame.GetComponent<DataRecords>().rankName[playerRankState];
		recordsLabels[0].GetComponent<UILabel>().text = recordsFrame.GetComponent<DataRecords>().medal;
		recordsLabels[1].GetComponent<UILabel>().text = recordsFrame.GetComponent<DataRecords>().gold;
		recordsLabels[2].GetComponent<UILabel>().text = recordsFrame.GetComponent<DataRecords>().wave;
		recordsLabels[3].GetComponent<UILabel>().text = recordsFrame.GetComponent<DataRecords>().kills;
		recordsLabels[4].GetComponent<UILabel>().text = recordsFrame.GetComponent<DataRecords>().missionsDone;
		flurryController.EventRecordMenuData(recordsFrame.GetComponent<DataRecords>().rankName[playerRankState], recordsFrame.GetComponent<DataRecords>().medal, recordsFrame.GetComponent<DataRecords>().gold, recordsFrame.GetComponent<DataRecords>().wave, recordsFrame.GetComponent<DataRecords>().kills, recordsFrame.GetComponent<DataRecords>().missionsDone);
	}
	
	/// <summary>
	/// Takes separate name and description indexes, so a locked pilot can show its real name with
	/// the shared placeholder sheet at description index 5.
	/// </summary>
	public void ShowPilotDesc(int name,int desc)
	{
		archivesPilotName.GetComponent<UILabel>().text = archivesPaper.GetComponent<DataArchives>().pilotName[name];
		archivesPilotLabel.active = true;
		archivesPilotDesc.GetComponent<UILabel>().text = archivesPaper.GetComponent<DataArchives>().pilotDesc[desc];
	}
	
	public void HidePilotDesc()
	{
		archivesPilotName.GetComponent<UILabel>().text = string.Empty;
		archivesPilotLabel.active = false;
		archivesPilotDesc.GetComponent<UILabel>().text = string.Empty;
	}
	
	public void ShowPlaneDesc(int state)
	{
		// state is 1-based: state 2 reads planeName[1] and planeDesc[1].
		archivesPlaneName.GetComponent<UILabel>().text = archivesPaper.GetComponent<DataArchives>().planeName[state-1];
		archivesPlaneLabel.active = true;
		archivesPlaneDesc.GetComponent<UILabel>().text = archivesPaper.GetComponent<DataArchives>().planeDesc[state-1];
	}
	
	public void HidePlaneDesc()
	{
		archivesPlaneName.GetComponent<UILabel>().text = string.Empty;
		archivesPlaneLabel.active = false;
		archivesPlaneDesc.GetComponent<UILabel>().text = string.Empty;
	}
	
	public void ShowEnemyDesc(int state)
	{
		// Same 1-based rule as ShowPlaneDesc; states 1 to 7 map onto the seven enemy entries.
		archivesEnemyName.GetComponent<UILabel>().text = archivesPaper.GetComponent<DataArchives>().enemyName[state-1];
		archivesEnemyLabel.active = true;
		archivesEnemyDesc.GetComponent<UILabel>().text = archivesPaper.GetComponent<DataArchives>().enemyDesc[state-1];
	}
	
	public void HideEnemyDesc()
	{
		archivesEnemyName.GetComponent<UILabel>().text = string.Empty;
		archivesEnemyLabel.active = false;
		archivesEnemyDesc.GetComponent<UILabel>().text = string.Empty;
	}
}
