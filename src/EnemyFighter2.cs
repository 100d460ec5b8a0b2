using UnityEngine;

/// <summary>
/// The EnemyPlane2 fighter, with angled fire.
/// </summary>
public class EnemyFighter2 : RegularEnemy {
}
