/*
 * Passes once the gold gained during this play reaches the level's target. Enable stores the gold
 * total at that moment as a baseline, and both the progress text and the ReceiveGold check
 * subtract it from a total.
 */
using UnityEngine;

[System.Serializable]
public class GreedIsGood : Mission
{
	public int[] maxGold;
	
	protected int startGold;

	public GreedIsGood() : base() {
		name = "Greed Is Good";
		difficulty = 1;
		medalReward = 1;
		maxLevel = 3;
		iconFilename = "icon-misson-gold";

		maxGold = new int[] {500, 1000, 2000};
		
		if(maxGold.Length != maxLevel) {
			Debug.LogError("Gold limit array size must be the same as the maximum level defined in the class");
		}
	}
	
	public override void Enable()
	{
		base.Enable();

		startGold = levelData.scoreData.gold;
		Messenger.AddListener<int>("ReceiveGold", OnReceiveGold);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<int>("ReceiveGold", OnReceiveGold);
	}
	
	public override string GetDescription()
	{
		return "Collect gold coins in a play";
	}
	
	public override string GetProgress()
	{
		return (levelData.scoreData.gold - startGold).ToString() + " out of " + maxGold[levelAchieved].ToString() + " gold";
	}
	
	protected virtual void OnReceiveGold(int newGold)
	{
		// The handler treats newGold as the running total: with a baseline of 300 at level 0, a
		// total of 800 meets the 500 target.
		if(newGold - startGold >= maxGold[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
