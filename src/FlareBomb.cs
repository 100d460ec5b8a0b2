/*
 * Flare bomb that announces itself, grows and fades over two seconds, and explodes any bullets it
 * touches. It announces its removal when the fade ends.
 */
using UnityEngine;

public class FlareBomb : MonoBehaviour {
	
	void Start() {
		Messenger.Broadcast<GameObject>("StartFlare", gameObject);
		
		iTween.ScaleBy(gameObject, new Vector3(750, 750, 750), 2);
		// iTween calls DestroyFlare by name when the fade completes, so renaming that method stops
		// the StopFlare broadcast and the cleanup.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 2f, "easetype", iTween.EaseType.easeInExpo, "oncomplete", "DestroyFlare"));
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "EnemyBullet") {
			Messenger.Broadcast("EnemyBulletExplode");
			other.GetComponent<Bullet>().Explode();
		}else if (other.tag == "PlayerBullet") {
			other.GetComponent<Bullet>().Explode();
		}
	}
	
	void DestroyFlare() {
		Messenger.Broadcast("StopFlare");
		Destroy(gameObject);
	}
}
