/*
 * Swaps the pressed and released artwork of nine hangar menu buttons. Each button has a Down
 * method that sets its UISprite to a down sprite and an Up method that sets an up sprite, and both
 * also reset the button's local scale to 240 by 80 and its rotation to zero. No state is kept
 * between calls, so a button's look depends only on which of its pair ran last. Every method needs
 * its button field assigned to an object that carries a UISprite.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour
{
	public GameObject root;
	/// <summary>
	/// Each button field must reference an object with a UISprite component; otherwise GetComponent
	/// returns null and the sprite assignment throws.
	/// </summary>
	public GameObject buttonArmory;
	public GameObject buttonRecords;
	public GameObject buttonArchives;
	public GameObject buttonMainMenu;
	public GameObject buttonPilot;
	public GameObject buttonPlane;
	public GameObject buttonEnemy;
	public GameObject buttonBack;
	public GameObject buttonMissions;
	
	
	//MISSIONS
	
	public void MissionsDown()
	{
		// The sprite name is set exactly as written, so it must match the sprite entry exactly,
		// suffix included.
		buttonMissions.GetComponent<UISprite>().spriteName = "button_mission_down";
		// Scale and rotation are rewritten on every press and release, so both states draw 240
		// wide and 80 high with no rotation, whatever the transform held before. Changing the size
		// means editing every method in this class.
		buttonMissions.transform.localScale = new Vector3(240, 80, 0);
		buttonMissions.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	/// <summary>
	/// Mirrors MissionsDown. Only the sprite name differs, and calling it again gives the same
	/// result.
	/// </summary>
	public void MissionsUp()
	{
		buttonMissions.GetComponent<UISprite>().spriteName = "button_mission_up";
		buttonMissions.transform.localScale = new Vector3(240, 80, 0);
		buttonMissions.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//ARMORY
	
	public void ArmoryDown()
	{
		// Every Down method follows the same three steps as MissionsDown, with its own button and
		// sprite name.
		buttonArmory.GetComponent<UISprite>().spriteName = "button_armory_down@2x.png";
		buttonArmory.transform.localScale = new Vector3(240, 80, 0);
		buttonArmory.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void ArmoryUp()
	{
		buttonArmory.GetComponent<UISprite>().spriteName = "button_armory_up@2x.png";
		buttonArmory.transform.localScale = new Vector3(240, 80, 0);
		buttonArmory.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//RECORDS
	
	public void RecordsDown()
	{
		buttonRecords.GetComponent<UISprite>().spriteName = "button_records_down@2x.png";
		buttonRecords.transform.localScale = new Vector3(240, 80, 0);
		buttonRecords.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void RecordsUp()
	{
		buttonRecords.GetComponent<UISprite>().spriteName = "button_records_up@2x.png";
		buttonRecords.transform.localScale = new Vector3(240, 80, 0);
		buttonRecords.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//ARCHIVES
	
	public void ArchivesDown()
	{
		buttonArchives.GetComponent<UISprite>().spriteName = "button_archives_down@2x.png";
		buttonArchives.transform.localScale = new Vector3(240, 80, 0);
		buttonArchives.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void ArchivesUp()
	{
		buttonArchives.GetComponent<UISprite>().spriteName = "button_archives_up@2x.png";
		buttonArchives.transform.localScale = new Vector3(240, 80, 0);
		buttonArchives.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//MAIN MENU
	
	public void MainMenuDown()
	{
		buttonMainMenu.GetComponent<UISprite>().spriteName = "button_mainmenu_down@2x";
		buttonMainMenu.transform.localScale = new Vector3(240, 80, 0);
		buttonMainMenu.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void MainMenuUp()
	{
		buttonMainMenu.GetComponent<UISprite>().spriteName = "button_mainmenu_up@2x";
		buttonMainMenu.transform.localScale = new Vector3(240, 80, 0);
		buttonMainMenu.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//PILOT
	
	public void PilotDown()
	{
		buttonPilot.GetComponent<UISprite>().spriteName = "button_pilotprofile_down@2x.png";
		buttonPilot.transform.localScale = new Vector3(240, 80, 0);
		buttonPilot.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void PilotUp()
	{
		buttonPilot.GetComponent<UISprite>().spriteName = "button_pilotprofile_up@2x.png";
		buttonPilot.transform.localScale = new Vector3(240, 80, 0);
		buttonPilot.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//PLANE
	
	public void PlaneDown()
	{
		buttonPlane.GetComponent<UISprite>().spriteName = "button_planeprofile_down@2x.png";
		buttonPlane.transform.localScale = new Vector3(240, 80, 0);
		buttonPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void PlaneUp()
	{
		buttonPlane.GetComponent<UISprite>().spriteName = "button_planeprofile_up@2x.png";
		buttonPlane.transform.localScale = new Vector3(240, 80, 0);
		buttonPlane.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//ENEMY
	
	public void EnemyDown()
	{
		buttonEnemy.GetComponent<UISprite>().spriteName = "button_enemyintel_down@2x.png";
		buttonEnemy.transform.localScale = new Vector3(240, 80, 0);
		buttonEnemy.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	public void EnemyUp()
	{
		buttonEnemy.GetComponent<UISprite>().spriteName = "button_enemyintel_up@2x.png";
		buttonEnemy.transform.localScale = new Vector3(240, 80, 0);
		buttonEnemy.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	//BACK
	
	public void BackDown()
	{
		// The back button uses the same fixed 240 by 80 size as the others, so all nine buttons
		// share one footprint.
		buttonBack.GetComponent<UISprite>().spriteName = "button_back_down@2x.png";
		buttonBack.transform.localScale = new Vector3(240, 80, 0);
		buttonBack.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
	
	/// <summary>
	/// Restores the released sprite. As in every Up method, the transform values equal those set on
	/// press.
	/// </summary>
	public void BackUp()
	{
		buttonBack.GetComponent<UISprite>().spriteName = "button_back_up@2x.png";
		buttonBack.transform.localScale = new Vector3(240, 80, 0);
		buttonBack.transform.localEulerAngles = new Vector3(0, 0, 0);
	}
}
