using UnityEngine;

/// <summary>
/// The EnemyPlane3 fighter, with rotating fire.
/// </summary>
public class EnemyFighter3 : RegularEnemy {
}
