using UnityEngine;

/// <summary>
/// The kamikaze attack: sends maxWave waves of kamikaze planes.
/// </summary>
public class KamikazeController : MonoBehaviour {
	
	public GameObject kamikazePlane;
	public int maxWave;
	public int overrideFormation;
}
