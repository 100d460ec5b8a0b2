using UnityEngine;

/// <summary>
/// Converts your bullets into homing missiles for a limited time. Missiles wil home-in to whatever target you're aiming at.
/// </summary>
public class BuffHomingMissile : Reward
{
    /// <summary>
    /// Duration of buff.
    /// </summary>
    public float lifeSpan = 30.0f;

    /// <summary>
    /// Only the player collects it. It grants lifeSpan seconds of homing missiles, then removes the
    /// pickup.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            other.GetComponent<Player>().StartHomingMissile(lifeSpan);
            AudioController.Play("Powerup Missile");
            Destroy(gameObject);
        }
    }
}
