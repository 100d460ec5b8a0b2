using UnityEngine;

/// <summary>
/// Buys the in-app products: 1 the coins, 2 the pilot.
/// </summary>
public class InAppManager : SingletonMonoBehaviour<InAppManager> {
	
	public void TryPurchase(int id) {
	}
}
