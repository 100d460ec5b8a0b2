using UnityEngine;

/// <summary>
/// Collectible coin. Used mainly as currency. Also contributes to player's score at the end.
/// </summary>
public class Coin : Reward
{
    /// <summary>
    /// How much it's worth.
    /// </summary>
    public int goldValue;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Each wave after the first adds 10% to the coin's value. Example: goldValue 10 at
            // wave 6 gives 10 × 1.5 = 15, and at wave 1 it stays 10.
            levelData.scoreData.UpdateGold(Mathf.RoundToInt(goldValue * (1 + ((levelData.scoreData.wave - 1) / 10f))));
            AudioController.Play("Coins");
            Destroy(gameObject);
        }
    }
}
