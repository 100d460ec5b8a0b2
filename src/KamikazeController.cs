using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The kamikaze attack: sends maxWave waves of kamikaze planes in the formation overrideFormation
/// names, and is over when all of them are gone.
/// </summary>
public class KamikazeController : MonoBehaviour {
	
	public GameObject kamikazePlane;
	public int maxWave;
	public int overrideFormation;		// 0 line abreast, 1 V, 2 column
	public int planesPerWave = 3;
	public float waveInterval = 3;
	public float spacing = 3;
	
	IEnumerator Start() {
		List<GameObject> planes = new List<GameObject>();
		Messenger.Broadcast<GameObject>("BossSpawn", gameObject);
		
		for(int wave=0; wave<maxWave; wave++) {
			for(int i=0; i<planesPerWave; i++) {
				planes.Add(Instantiate(kamikazePlane, transform.position + Formation(i), Quaternion.Euler(0, 180, 0)) as GameObject);
			}
			yield return new WaitForSeconds(waveInterval);
		}
		
		while(planes.Exists(IsFlying)) {
			yield return null;
		}
		Messenger.Broadcast<GameObject>("BossRemove", gameObject);
		Destroy(gameObject);
	}
	
	private static bool IsFlying(GameObject plane) {
		return plane;
	}
	
	private Vector3 Formation(int i) {
		float side = i - (planesPerWave - 1) / 2.0f;
		
		switch(overrideFormation) {
			case 1:
				return new Vector3(side * spacing, 0, Mathf.Abs(side) * spacing);
			case 2:
				return new Vector3(0, 0, i * spacing);
			default:
				return new Vector3(side * spacing, 0, 0);
		}
	}
}
