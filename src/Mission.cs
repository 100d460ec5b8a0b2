using UnityEngine;

/// <summary>
/// Base of every mission. levelData is given when the mission is enabled in a level.
/// </summary>
[System.Serializable]
public abstract class Mission
{
	public string name;
	public int difficulty;
	public int medalReward;
	public int maxLevel;
	public string iconFilename;
	public int levelAchieved;
	public bool enabled;
	
	public LevelInfo levelData;
	
	public virtual void Enable()
	{
	}
	
	public virtual void Disable()
	{
	}
	
	public abstract string GetDescription();
	
	public abstract string GetProgress();
}
