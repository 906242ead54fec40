/*
 * Handles store buttons: ad rewards, turns bought with coins, and stock counts kept in
 * gc.stats.ShopQty with one entry per shop tile, where the last entry belongs to the ad tile.
 * Changes to the stock array are written back through ShopQty, and the affected tiles reload their
 * quantity afterwards.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
	private GameController gc;

	[SerializeField] ShopTile[] shops;

	void Start()
	{
		gc = GameController.instance;
	}

	public void TurnsForAd()
	{
		gc.stats.AdsViewed++;
		SoundController.instance.PlayClick ();
		gc.ads.ShowTurnAds ();	
		MyAnalytics.LogClick ("Turns for Ads");
	}

	public void CoinForAds()
	{
		gc.stats.AdsViewed++;
		SoundController.instance.PlayClick ();
		gc.ads.ShowCoinAds ();		
		MyAnalytics.LogClick ("Coins for Ads");
	}

	public void TurnsForCoin()
	{
		SoundController.instance.PlayClick ();
		// Without 1250 coins the click only plays its sound. With them, 1250 coins become 250
		// turns and the no-turns notice is hidden.
		if (gc.stats.coins >= 1250) {
			MyAnalytics.LogClick ("Turns for Coins");
			gc.stats.AddCoins (-1250);
			gc.stats.GrantTurns (250);
			GameController.instance.hud.ShowNoTurns (false);
		}
	}

	public void ResetStoreInventory(bool fromPurchase = false)
	{
		int[] items = gc.stats.ShopQty;
		// With 6 entries, indices 0 to 3 become 10. Unless fromPurchase is set, indices 3 and 4
		// are then set to 5. On a purchase reset, index 4 keeps its old value.
		for (int i = 0; i < items.Length-2; i++) 
		{
			items [i] = 10;
		}
		if (!fromPurchase) 
		{
			items [items.Length-3] = 5;
			items [items.Length-2] = 5;
		}
		gc.stats.ShopQty = items;

		// Reloads tiles 0 to Length-2 here. The last tile reloads in ResetAdsInventory once its
		// entry is refilled.
		for (int i = 0; i < items.Length - 1; i++) 
		{
			shops [i].LoadQuantity ();	
		}
		ResetAdsInventory ();
	}

	public void AddQtyToInventory()
	{
		int[] items = gc.stats.ShopQty;

		// Copies the stock into an array one entry longer and sets the new last entry to 5, so
		// existing entries keep their index.
		int[] newItems = new int[items.Length+1];
		for (int i = 0; i < items.Length; i++) 
		{
			newItems [i] = items [i];	
		}
		newItems [newItems.Length - 1] = 5;
		gc.stats.ShopQty = newItems;
	}

	public void ResetAdsInventory()
	{
		int[] items = gc.stats.ShopQty;
		items [items.Length - 1] = 5;
		gc.stats.ShopQty = items;
		// Records today's day of the year together with the refilled ad stock, then saves both.
		gc.stats.LastRunDay = System.DateTime.Now.DayOfYear; //update user login time
		gc.stats.Save ();

		shops [items.Length - 1].LoadQuantity ();	
	}

	public void BuyUnlimitedTurns()
	{
		SoundController.instance.PlayClick ();
		MyAnalytics.LogClick ("Buy Turns");
	}
}
