/*
 * Times the Condor boss from its spawn to its death and passes if the kill lands inside the
 * level's limit. A BossHorton spawn stamps startTime, BossDie compares the elapsed time against
 * maxTime, and GetProgress turns the same stamp into a countdown. A startTime of 0 means no Condor
 * has spawned yet in this play.
 */
using UnityEngine;

[System.Serializable]
public class CondorSniper : Mission
{
	public float[] maxTime;
	
	protected float startTime;
	
	public CondorSniper() : base() {
		name = "Condor Sniper";
		difficulty = 3;
		medalReward = 3;
		maxLevel = 3;
		iconFilename = "icon-misson-destroyer-condor";
		
		// The limits shrink with level: 45 s at level 0 and 15 s at level 2.
		maxTime = new float[] {45f, 30f, 15f};
	}
	
	public override void Enable()
	{
		base.Enable();
		
		startTime = 0f;
		Messenger.AddListener<GameObject>("BossSpawn", OnBossSpawn);
		Messenger.AddListener<GameObject>("BossDie", OnBossDie);
	}
	
	public override void Disable()
	{
		base.Disable();

		Messenger.RemoveListener<GameObject>("BossSpawn", OnBossSpawn);
		Messenger.RemoveListener<GameObject>("BossDie", OnBossDie);
	}
	
	public override string GetDescription()
	{
		return "Destroy the Condor G-32 Bomber within " + maxTime[levelAchieved].ToString() + " seconds";
	}
	
	public override string GetProgress()
	{
		float tmp;
		
		if(startTime == 0f) {
			tmp = maxTime[levelAchieved];	
		}
		else {
			Debug.Log(maxTime[levelAchieved] - (Time.time - startTime));
			
			// The countdown is clamped at zero: at level 2, 20 s after spawn gives -5, which shows
			// as 0.0s left.
			if(maxTime[levelAchieved] - (Time.time - startTime) < 0f) {
				tmp = 0f;
			}
			else {
				tmp = maxTime[levelAchieved] - (Time.time - startTime);
			}
		}
		
		return tmp.ToString("N1") + "s left";
	}

	protected virtual void OnBossSpawn(GameObject bossObj)
	{
		BossHorton bHorton = bossObj.GetComponent<BossHorton>();
		
		if(bHorton) {
			startTime = Time.time;
		}
	}
	
	protected virtual void OnBossDie(GameObject bossObj)
	{
		BossHorton bHorton = bossObj.GetComponent<BossHorton>();
		
		// The startTime != 0 check rejects a Condor death seen before any Condor spawn.
		if(bHorton && startTime != 0f && Time.time - startTime < maxTime[levelAchieved]) {
			Messenger.Broadcast<Mission>("MissionAccomplished", this);
		}
	}
}
