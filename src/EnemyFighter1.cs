using UnityEngine;

/// <summary>
/// The EnemyPlane1 fighter, with frontal fire.
/// </summary>
public class EnemyFighter1 : RegularEnemy {
}
