using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour {
	// The store's product ids: index 11 unlocks all levels, 12 all bikes.
	public static string[] allSkus = {
		"product0", "product1", "product2", "product3", "product4", "product5",
		"product6", "product7", "product8", "product9", "product10",
		"unlockalllevels", "unlockallbikes"
	};
}
