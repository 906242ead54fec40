using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// One shop tile of three kinds: coin-priced, ad (ads) or in-app purchase (IAP). Child 1 is the
/// icon, child 2 the cost text, child 5 the ad coin label.
/// </summary>
public class ShopTile : MonoBehaviour {

	[SerializeField]int level;
	[SerializeField]string cost;
	[SerializeField]int regenSpeed;
	[SerializeField]Sprite icon;
	[SerializeField]bool hasUpsell;
	[SerializeField]Text qty;
	[SerializeField]int minQty, maxQty;
	[SerializeField]bool ads, unlimited;
	[SerializeField]string functionCall;
	[SerializeField]bool IAP;
	[SerializeField]string IAPID;
	[SerializeField]bool consumeAd;
	[SerializeField]Text iapValue;
	[SerializeField]Sprite goldChest, removeAd;
	[SerializeField]Image iapValueContainer;
	Purchase purchaseController;
	int costValue;
	int quantity;
	GameController gc;
	int myIndex;
	bool init;

	// Use this for initialization
	void Start () {
		// Init must come first because LoadQuantity returns early until init is set.
		Init ();
		LoadQuantity();
	}

	void Init(){
		if (!init){
			init = true;
			gc = GameController.instance;

			//set up cost
			transform.GetChild (2).GetComponent<Text>().text = cost;

			//set up icon
			if (icon){
				transform.GetChild (1).GetComponent<Image>().sprite = icon;
			}else{
				transform.GetChild (1).GetComponent<Image>().enabled = false;
			}

			// The sibling index is this tile's slot in stats.ShopQty, so reordering tiles shifts
			// their saved quantities.
			myIndex = transform.GetSiblingIndex ();

			if (!ads && !IAP){//not ad tile or an iap tile
				//integer the cost
				costValue = Int32.Parse (cost);
			}else if (ads){//ad tile
					transform.GetChild (2).GetComponent<Text>().text = "FREE";

				//set up cost value
				if (functionCall.Length <= 0){
					transform.GetChild (5).GetComponent<Text>().text = 400 + " \nCoins";
					CheckAdRefresh ();
				}
			}
		}
	}

	/// <summary>
	/// Must run before Start, because Init reads cost and icon only once. Index 2 gets a top offset
	/// of -5, the others +5; index 4 is the remove-ads tile.
	/// </summary>
	public void CreateIAP (string cost, string coins, string id, Purchase controller, bool goldChest, Color color, int index){
		this.cost = cost;
		iapValue.text = coins;
		IAPID = id;
		purchaseController = controller;

		if (goldChest){
			icon = this.goldChest;
			iapValueContainer.color = color;
			RectTransform rectT = transform.GetChild (1).GetComponent<RectTransform>();
			float y = (index == 2 ? -5 : 5);
			rectT.offsetMax = new Vector2(5, y);
			rectT.offsetMin = new Vector2(-5, 5);
		}
		if (index == 4){//remove ad
			icon = removeAd;
			transform.GetChild (3).gameObject.SetActive (false);
			transform.GetChild (4).gameObject.SetActive (false);
		}
		IAP = true;
	}

	void CheckAdRefresh () {
		if (IAP){
			return;
		}
		// A different day of the year from the last run resets the ad inventory.
		int day = DateTime.Now.DayOfYear;
		if (gc.stats.LastRunDay != day){
			gc.store.ResetAdsInventory ();
		}
	}

	public void LoadQuantity () {
		if (!init || IAP){
			return;
		}
		//get the proper quantity from stats
		int value = 5;

		// A default of 5 is shown when stats has no slot for this tile yet. Unlimited tiles take
		// their slot too, so that each tile's slot stays at its sibling index.
		if (gc.stats.ShopQty.Length > myIndex){
			value = gc.stats.ShopQty [myIndex];
		}else{
			gc.store.AddQtyToInventory ();
		}
		if (unlimited){
			// -1 marks unlimited stock; Buy also checks unlimited directly.
			quantity = -1;
			qty.text = "~";
			return;
		}

		//output to quantity and string to allow fo editing later
		quantity = value;
		qty.text = quantity.ToString ();
	}

	public void Buy () {
		if (!gc.IsRunning ()){
			return;
		}

		if (IAP){//if an iap tile
			DoIAP ();
			return;
		}

		// Unlimited tiles hold -1, so they never report sold out.
		if (quantity == 0) {//if a defaults tile, but no quantity left
			gc.hud.ShowMessage (Color.white, "There is none left!");
			SoundController.instance.PlayOutOfStock ();
		}else if (gc.stats.coins < costValue) {//if a defaults tile and can't afford
			gc.hud.ShowMessage (Color.white, "Need more coins!");
			SoundController.instance.PlayOutOfStock ();
			SoundController.instance.PlayNeedCoins ();
		}else if (gc.stats.coins >= costValue){//if a defaults tile and can afford
			if (quantity > 0 || unlimited){

				//tiles purchased stat tracker
				gc.stats.Shopped++;

				//if it is an ads thing
				if (ads == true){
					//if we are not doing any special function
					if (functionCall.Length <= 0){
						gc.store.CoinForAds ();
					}else {//if we have a function call, just refresh
						gc.ads.ShowNoRewardAd ();
						gc.stats.GrantDoubleIncomeBuff ();
						gc.hud.ShowTileShop (false);
					}
				}else{//not an ads thing
					SoundController.instance.PlayItemShopped();

					MyAnalytics.ShoppedItem (level, gc.stats.coins);
					//subtract coins
					gc.stats.AddCoins (-costValue);

					//if has a level, then add it to the current spawn
					if (level >= 0){
						gc.currentSpawn.SetItem (level, true, false);
					}

					//close the tile shop
					if (level >= -1){
						gc.hud.ShowTileShop (false);
					}

					//check for a function call
					if (functionCall.Length > 0 && functionCall == "Restock"){
						gc.store.ResetStoreInventory (true);
					}
				}
				// Ad tiles use up quantity too, not just coin tiles.
				UpdateQuantity ();
			}
		}
	}

	void DoIAP () {
		SoundController.instance.PlayItemShopped();
		MyAnalytics.LogClick (IAPID);

		if (IAPID == Purchase.kCoinPack1) {
						purchaseController.BuyCoinPack1 ();
				} else if (IAPID == Purchase.kCoinPack2) {
						purchaseController.BuyCoinPack2 ();		
				} else if (IAPID == Purchase.kCoinPack3) {
						purchaseController.BuyCoinPack3 ();
				} else if (IAPID == Purchase.kCoinPack4) {
						purchaseController.BuyCoinPack4 ();
				} else if (IAPID == Purchase.kRemoveAds) {
						purchaseController.BuyRemoveAds ();
				}
		Debugger.Log (IAPID + " CLICKED");
	}

	void UpdateQuantity () {
		if (unlimited || IAP){
			return;
		}
		//update quatity value
		quantity--;
		// The array is reassigned to ShopQty and saved immediately, so each purchase persists.
		int [] qtyArray = gc.stats.ShopQty;
		qtyArray [myIndex] = quantity;
		gc.stats.ShopQty = qtyArray;
		gc.stats.Save ();

		//update the ui display
		qty.text = quantity.ToString ();
	}
}
