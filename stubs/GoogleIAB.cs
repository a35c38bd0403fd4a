// Stand-in for the Google Play in-app billing plugin: there is no store here, so every purchase is
// refused as unpaid and nothing is unlocked.
using UnityEngine;

public class GoogleIAB
{
	public static void purchaseProduct (string sku)
	{
		Debug.Log("[GoogleIAB] purchase of " + sku + " refused: unpaid");
	}
}
