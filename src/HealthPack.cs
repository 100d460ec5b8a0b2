using UnityEngine;

/// <summary>
/// Heals the player.
/// </summary>
public class HealthPack : Reward {
    /// <summary>
    /// How much it heals.
    /// </summary>
    public int healthValue;

    /// <summary>
    /// On player contact it calls UpdateHealth with healthValue, then removes the pack.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().UpdateHealth(healthValue);
            Destroy(gameObject);
        }
    }
}
