using UnityEngine;

/// <summary>
/// Gold, bought and equipped items, consumables and unlocked pilots of the saved game.
/// </summary>
public class ArmoryStatus : MonoBehaviour {
	
	public int playerGold;
	public bool[] itemBought = new bool[7];			// Upgrades 0-5, and 6 the Action-Cam mode
	public bool[] itemEquipped = new bool[6];
	public int[] itemPrice = new int[13];			// Items 1-13 at id-1
	public int[] consumablesAmount = new int[3];	// Bomb, repair, flare
	public int consumablesEquipped;					// 0 none, 1 bomb, 2 repair, 3 flare
	public bool[] pilotUnlocked = new bool[5];
}
