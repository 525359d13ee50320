/*
 * Listens to Google Play billing only while enabled, because OnEnable and OnDisable add and remove
 * the same two handlers. A successful purchase of the unlock-all SKU unlocks the trains on an open
 * train selection screen and rechecks its locks. A failed purchase is only logged.
 */
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour {
	public static string[] allSkus = new string[] { "cash_1", "cash_2", "cash_3", "cash_4", "cash_5", "cash_6", "cash_7", "unlock_all_trains" };

	void OnEnable()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
	}

	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		Debug.Log("Purchased " + purchase.productId);
		// allSkus[7] unlocks trains 2-6.
		if (purchase.productId == allSkus[7] && TrainSelection.instance)
		{
			TrainSelection.instance.gameObject.SendMessage("UnLockAllTrains");
			TrainSelection.instance.CheckLocks();
		}
	}

	void purchaseFailedEvent(string error, int response)
	{
		Debug.Log("Purchase failed: " + error);
	}
}
