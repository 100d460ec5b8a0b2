using UnityEngine;

/// <summary>
/// Turns the player invincible for a limited time.
/// </summary>
public class BuffInvincibility : Reward
{
    /// <summary>
    /// Duration of buff.
    /// </summary>
    public float lifeSpan = 30.0f;

    /// <summary>
    /// On contact with the player it starts invincibility for lifeSpan seconds and removes the
    /// pickup.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().StartInvincibility(lifeSpan);
            AudioController.Play("Powerup Shield");
            Destroy(gameObject);
        }
    }
}
