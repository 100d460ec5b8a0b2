using UnityEngine;

/// <summary>
/// Doubles the power of your bullets for a limited time.
/// </summary>
public class BuffDoubleDamage : Reward
{
    /// <summary>
    /// Duration of buff.
    /// </summary>
    public float lifeSpan = 30.0f;

    /// <summary>
    /// Only the player collects it. The buff length comes from lifeSpan, and the pickup is removed
    /// right after.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().StartDoubleDamage(lifeSpan);
            AudioController.Play("Powerup Double");
            Destroy(gameObject);
        }
    }
}
