/*
 * Stand-in for the in-app billing service. It answers unpaid: nothing is bought or restored. Only
 * the tests can switch it to paid; a purchase then sends InappPurchaseSuccessfull(productId) to the
 * objects in the scene, as the store's callback would.
 */
using UnityEngine;

public static class GameBillingManager
{
	internal static bool paid;

	public static void purchase(string productId)
	{
		Engine.Print("GameBillingManager: purchase " + productId + (paid ? ": paid" : ": not paid"));
		if (!paid) return;
		foreach (var o in Engine.Alive) if (o.activeInHierarchy) o.SendMessage("InappPurchaseSuccessfull", productId);
	}

	public static void RestoreProducts() { Engine.Print("GameBillingManager: restore, nothing bought"); }
}
