using Sdkbox;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Asks the store's billing plug-in for a product and hands a paid purchase on to the method that
/// grants it. A failed or unpaid purchase grants nothing.
/// </summary>
public class PurchaseHandler : MonoBehaviour {

	public static PurchaseHandler instance;
	private IAP iap;

	void Awake () {
		instance = this;
		iap = GetComponent<IAP> ();
		iap.onSuccess = onSuccess;
		iap.onFailure = onFailure;
	}

	public void Purchase (string productName) {
		iap.purchase (productName);
	}

	void onSuccess (Product product) {
		if (product.name == "remove_ads") {
			if (SceneManager.GetActiveScene ().name == "GamePlay") {
				GameManager._instance.AfterRemoveAdsPurchasing ();
			} else {
				MyGameInApp._instance.RemoveAds ();
			}
		} else if (product.name == "cash_10k") {
			MyGameInApp._instance.Cash_10k ();
		} else if (product.name == "cash_35k") {
			MyGameInApp._instance.Cash_35k ();
		} else if (product.name == "cash_50k") {
			MyGameInApp._instance.Cash_50k ();
		} else if (product.name == "unlock_all_levels") {
			MyGameInApp._instance.UnlockAllLevels ();
		} else if (product.name == "ticket_5") {
			MyGameInApp._instance.Ticket_5 ();
		} else if (product.name == "ticket_10") {
			MyGameInApp._instance.Ticket_10 ();
		} else if (product.name == "ticket_20") {
			MyGameInApp._instance.Ticket_20 ();
		}
	}

	void onFailure (Product product, string message) {
		Debug.Log ("Purchase of " + product.name + " failed: " + message);
	}
}
