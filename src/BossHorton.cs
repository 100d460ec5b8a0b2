using UnityEngine;

/// <summary>
/// Boss carrying numberOfTurret copies of its turret. It is down when all its turrets are.
/// </summary>
public class BossHorton : MonoBehaviour {
	
	public GameObject turret;
	public int numberOfTurret;
	public int attackType;				// 0 straight, 1 spread, 2 both
	public float turretSpacing = 3;
	public RewardSpawn rewards;
	
	private LevelInfo levelData;
	private BossTurret[] turrets;
	private bool dead;
	
	void Start() {
		levelData = GameObject.FindGameObjectWithTag("GameController").GetComponent<LevelInfo>();
		
		turrets = new BossTurret[numberOfTurret];
		for(int i=0; i<numberOfTurret; i++) {
			GameObject newTurret = Instantiate(turret, transform.position + new Vector3((i - (numberOfTurret - 1) / 2.0f) * turretSpacing, -1, 0), Quaternion.identity) as GameObject;
			newTurret.transform.parent = transform;
			turrets[i] = newTurret.GetComponent<BossTurret>();
		}
		Messenger.Broadcast<GameObject>("BossSpawn", gameObject);
		
		Player player = levelData.playerData;
		// At the height limit, its turrets hanging a unit lower, within the plane's line of fire.
		iTween.MoveTo(gameObject, iTween.Hash("y", player.originPos.y + player.heightLimit, "z", player.originPos.z + 25, "time", 4.0f));
	}
	
	void Update() {
		if(dead) {
			return;
		}
		foreach(BossTurret sideTurret in turrets) {
			if(sideTurret) {
				return;
			}
		}
		dead = true;
		Messenger.Broadcast<GameObject>("BossDie", gameObject);
		Messenger.Broadcast<GameObject>("BossRemove", gameObject);
		rewards.SpawnReward(gameObject, levelData);
		Destroy(gameObject);
	}
}
