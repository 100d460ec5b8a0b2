/*
 * Drives the pilot selection screen, where five toggle callbacks each clear the display and show
 * one pilot slot. For an unlocked pilot it turns on the portrait, plane and flag, sets the
 * description, and animates the power, armor and speed stars. It also records the choice on the
 * Score object and enables Next. A locked pilot gets the unlock message, a hidden Next button and
 * the same star preview. Awake finds the saved game and swaps in the unlocked widget for slot 4,
 * and Start builds the stat and text tables the display reads.
 */
using UnityEngine;
using System.Collections;

public class PilotSelectController : MonoBehaviour
{
	public GameObject root;
	public GameObject savedGame;
	public GameObject[] fullPilot;
	public GameObject[] pilotPlane;
	public GameObject[] pilotFlag;
	public GameObject pilotDescLabel;
	
	public GameObject[] starPower;
	public GameObject[] starArmor;
	public GameObject[] starSpeed;
	
	public int selectedPilot;
	
	public string[] pilotDesc;
	
	public GameObject pilotKrLocked;
	public GameObject pilotKrUnlocked;
	public GameObject buttonPilotNext;
	
	public PlaneStats[] stats;
	
	// power
	public int[] power;
	// armor
	public int[] armor;
	// speed
	public int[] speed;
	
	public bool pilotSelected;
	
	/// <summary>
	/// savedGame is looked up here, before checkKrUnlocked reads it, and this replaces any value
	/// assigned in the inspector.
	/// </summary>
	void Awake () {
        savedGame = GameObject.FindGameObjectWithTag("Saved Game");
        
        checkKrUnlocked();
    }
    
	void Start () {
		InitializePlaneStats();
        InitializePilotDesc();
	}
	
	/// <summary>
	/// Only slot 4 has separate locked and unlocked widgets. They are swapped when the saved armory
	/// marks that pilot unlocked.
	/// </summary>
	void checkKrUnlocked() {
		if(savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[4])
		{
			pilotKrLocked.SetActiveRecursively(false);
			pilotKrUnlocked.SetActiveRecursively(true);
		}
	}
	
	public struct PlaneStats
    {
        public int planePower;
        public int planeArmor;
        public int planeSpeed;
        

        public PlaneStats(int power, int armor, int speed)
        {
            planePower = power;
            planeArmor = armor;
            planeSpeed = speed;
       
        }
    }
	
	/// <summary>
	/// Runs in Start and overwrites any power, armor and speed values set in the inspector. Slots 0
	/// to 4 match the order of the OnSelect callbacks.
	/// </summary>
	private void InitializePlaneStats()
    {
        stats = new PlaneStats[5];
        // power
        power = new int[5];
        // armor
        armor = new int[5];
        // speed
        speed = new int[5];

        // planePower, planeArmor, planeSpeed

        // USA
        stats[0] = new PlaneStats(4, 2, 2);
        // RUS
		stats[1] = new PlaneStats(2, 4, 2);
		// UK
        stats[2] = new PlaneStats(2, 2, 4);
		// FR
        stats[3] = new PlaneStats(3, 4, 3);
		// ID
        stats[4] = new PlaneStats(4, 4, 4);


		// initializes planes' stats
        for (int i = 0; i < 5; i++)
        {
            // The flat arrays are what ShowPilot passes to the star coroutines. For example, slot
            // 2 gives 2 power, 2 armor and 4 speed stars.
            power[i] = stats[i].planePower;
            armor[i] = stats[i].planeArmor;
            speed[i] = stats[i].planeSpeed;
        }
    }
    
    /// <summary>
    /// Index 5 is not a pilot. It holds the message ShowPilot shows for any locked slot.
    /// </summary>
    private void InitializePilotDesc() {
    	pilotDesc = new string[6];
    	pilotDesc[0] = "Sgt. John Smith\n\nP-37 Lightning";
        pilotDesc[1] = "M.Sgt. Antonov\nSohorjov\nMachyev M-39";
		pilotDesc[2] = "Sgt. Alicia Bell\n\nr8114 Tornado";
		pilotDesc[3] = "Gen. Claude\nL'ombre\nX-40 Prototype";
		pilotDesc[4] = "M.Sgt. Wawan\nCara\nGatotkaca";
		pilotDesc[5] = "You can unlock\nthis Pilot in\nthe Armory.";
    }
    
    private void ResetSelection()
    {
        // Stopping the star coroutines first keeps a previous pilot's animation from relighting
        // stars after they are hidden.
        StopAllCoroutines();
        for (int i = 0; i < 5; i++)
        {
            fullPilot[i].active = false;
            pilotPlane[i].active = false;
            pilotFlag[i].active = false;

            starPower[i].active = false;
            starArmor[i].active = false;
            starSpeed[i].active = false;
        }

    }
    
    /// <summary>
    /// Toggle callbacks fire for both checking and unchecking. Only the checked call acts, so
    /// switching pilots never clears the display twice.
    /// </summary>
    public void OnSelectUS(bool selected) {
    	if(selected)
    	{
    		ResetSelection();
    		ShowPilot(0);
    	}
	}
	
	public void OnSelectRus(bool selected) {
    	if(selected)
    	{
    		ResetSelection();
    		ShowPilot(1);
    	}
	}
	
	public void OnSelectUK(bool selected) {
    	if(selected)
    	{
    		ResetSelection();
    		ShowPilot(2);
    	}
	}
	
	public void OnSelectFr(bool selected) {
    	if(selected)
    	{
    		ResetSelection();
    		ShowPilot(3);
    	}
	}
	
	public void OnSelectId(bool selected) {
    	if(selected)
    	{
    		ResetSelection();
    		ShowPilot(4);
    	}
	}
    
    /// <summary>
    /// Both branches animate the stars, so a locked pilot's stats can still be previewed. Only the
    /// unlocked branch stores the selection and enables Next.
    /// </summary>
    private void ShowPilot(int pilot) {
    	if (savedGame.GetComponent<ArmoryStatus>().pilotUnlocked[pilot]) {
        	fullPilot[pilot].active = true;
        	pilotPlane[pilot].active = true;
        	pilotFlag[pilot].active = true;
        	
        	pilotDescLabel.GetComponent<UILabel>().text = pilotDesc[pilot];
        	
        	StartCoroutine(ShowPower(power[pilot]));
            StartCoroutine(ShowArmor(armor[pilot]));
            StartCoroutine(ShowSpeed(speed[pilot]));
            
            // The chosen slot is kept on the Score object, which survives into later scenes as the
            // record of the pick.
            GameObject.FindGameObjectWithTag("Score").GetComponent<CurrentScore>().selectedPilot = pilot;
            
            buttonPilotNext.SetActiveRecursively(true);
    	}
    	else {
    		pilotDescLabel.GetComponent<UILabel>().text = pilotDesc[5];
    		buttonPilotNext.SetActiveRecursively(false);

    		StartCoroutine(ShowPower(power[pilot]));
            StartCoroutine(ShowArmor(armor[pilot]));
            StartCoroutine(ShowSpeed(speed[pilot]));
    	}
    	
    }
    
    /// <summary>
    /// Lights one star every 0.1 seconds, so a value of 4 takes 0.4 seconds. The input must not
    /// exceed the length of starPower.
    /// </summary>
    private IEnumerator ShowPower(int input)
    {
        int i = 0;
        while (i < input)
        {
            starPower[i].active = true;
            yield return new WaitForSeconds(0.1f);
            i++;
        }


    }
    private IEnumerator ShowArmor(int input)
    {
        int i = 0;
        while (i < input)
        {
                starArmor[i].active = true;
            
            yield return new WaitForSeconds(0.1f);
            i++;
        }

    }
    private IEnumerator ShowSpeed(int input)
    {
        int i = 0;
        while (i < input)
        {
                starSpeed[i].active = true;
            
            yield return new WaitForSeconds(0.1f);
            i++;
        }
    }
}
