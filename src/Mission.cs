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
	
	/// <summary>
	/// Subclasses call this first, then read levelData and add their listeners.
	/// </summary>
	public virtual void Enable()
	{
		enabled = true;
	}
	
	/// <summary>
	/// Subclasses remove their listeners; Avoidance's timer runs only while enabled.
	/// </summary>
	public virtual void Disable()
	{
		enabled = false;
	}
	
	public abstract string GetDescription();
	
	public abstract string GetProgress();
}
