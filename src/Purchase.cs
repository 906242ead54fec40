/*
 * Fills the five shop tiles with price, reward label and product id when the component wakes, and
 * gives UI buttons one public method per product. Each Buy method hands its id to Billing and runs
 * the matching reward only on a paid answer. An unpaid answer shows a failure message instead.
 */
using UnityEngine;

// The in-app purchases: four coin packs and the removal of ads, paid through the app store.
public class Purchase : MonoBehaviour {

	public const string kCoinPack1 = "coinpack1", kCoinPack2 = "coinpack2", kCoinPack3 = "coinpack3", kCoinPack4 = "coinpack4", kRemoveAds = "removeads";

	[SerializeField]ShopTile[] tiles;

	// Before the tiles' Start, which reads what CreateIAP sets.
	void Awake () {
		tiles [0].CreateIAP ("$0.99", "1000", kCoinPack1, this, true, Color.white, 0);
		tiles [1].CreateIAP ("$1.99", "2500", kCoinPack2, this, true, Color.white, 1);
		tiles [2].CreateIAP ("$4.99", "7000", kCoinPack3, this, true, Color.white, 2);
		tiles [3].CreateIAP ("$9.99", "15000", kCoinPack4, this, true, Color.white, 3);
		tiles [4].CreateIAP ("$2.99", "", kRemoveAds, this, false, Color.white, 4);
	}

	public void BuyCoinPack1 () {
		// The coin amounts granted here must match the label strings that Awake gives the tiles,
		// since nothing ties the two together.
		Buy (kCoinPack1, () => GameController.instance.stats.AddCoins (1000));
	}

	public void BuyCoinPack2 () {
		Buy (kCoinPack2, () => GameController.instance.stats.AddCoins (2500));
	}

	public void BuyCoinPack3 () {
		Buy (kCoinPack3, () => GameController.instance.stats.AddCoins (7000));
	}

	public void BuyCoinPack4 () {
		Buy (kCoinPack4, () => GameController.instance.stats.AddCoins (15000));
	}

	public void BuyRemoveAds () {
		Buy (kRemoveAds, GameController.instance.ads.RemoveAds);
	}

	void Buy (string id, System.Action paidFor) {
		Billing.Buy (id, paid => {
			if (paid) {
				paidFor ();
			} else {
				GameController.instance.hud.ShowMessage (Color.white, "Purchase failed!");
			}
		});
	}
}
