using UnityEngine;

/// <summary>
/// Turns the player's attack into a spread that lasts for a limited time.
/// </summary>
public class BuffSpreadAttack : Reward
{
    /// <summary>
    /// Duration of buff.
    /// </summary>
    public float lifeSpan = 30.0f;

    /// <summary>
    /// On contact with the player it starts the spread attack for lifeSpan seconds and removes the
    /// pickup.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().StartSpreadAttack(lifeSpan);
            AudioController.Play("Powerup Spread");
            Destroy(gameObject);
        }
    }
}
