/*
 * Runs the World Cup premium shop screen. Start fills in the product IDs, requests the product
 * list from CCIAP, subscribes the purchase callbacks, then opens either the coins tab or, when
 * arriving from player info, the specials tab with the all-rounder selected. Clicking an item
 * fills the description box, and buyClicked maps the selected name to a product ID and starts a
 * purchase. The static purchase callback grants the item through DataManager via the static
 * instance, then refreshes the owned markers and coin total. The all-rounder can also be bought
 * for 5000 coins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShopPremium_WC : MonoBehaviour {
	public bool isDebugIAP;
	public GameObject popup, popupIAP, popupRestore;
	public GameObject coinsHolder;
	public GameObject specialHolder;
	public GameObject buyBtn;
	public GameObject theDescriptionBox;
	public Text itemPrice;
	public Text itemDescription;
	public Text itemName;
	public GameObject coinDoublerBoughtObj;
	public GameObject allRounderBoughtObj;
	public GameObject adRemoverBoughtObj;
	public GameObject specialsGlow;
	public GameObject coinsGlow;
	public GameObject coinsButton;
	public GameObject specialButton;
	public GameObject equipmentBtn;
	public GameObject cardsBtn;
	public GameObject money;
	public GameObject allRounderBuyPopUp;
	public GameObject allRounderBuyPopUpButtonCoin;
	public GameObject itemAllrounder;

	private string seletedItemName = "Pelham";
	
	string theAllrounder;
	string theDoubler;
	string theCoinPack500;
	string theAutoSim;
	string theAdRemover;
	string theSkillBoost;
	string theSkillPoint20;
	string theSkillPoints110;
	string theSkillPoints230;
	string theCoinPack1100;

	string theWorldCupPack;
	string theCardShark;
	string theStarterPack;
	string theSkillPoints500;
	string theCoinPack1800;
	string theCoinPack6500;
	string theCoinPack15000;

	/// <summary>
	/// True while the coins tab is shown; itemClicked uses it to pick which glow highlight to move.
	/// </summary>
	bool coinsHolderActive;

	/// <summary>
	/// Static, so these keep their values across scene reloads. They are set only by the LoadStore
	/// callback and are checked before any purchase or restore.
	/// </summary>
	private static bool isIAPInitialized;
	private static List<IAPProduct> ccProductList;
	
	/// <summary>
	/// Set in the constructor. The static callbacks reach this shop's fields and methods only
	/// through this reference, so they need a live shop object.
	/// </summary>
	private static ShopPremium_WC instance = null;
	public static ShopPremium_WC Instance{
		get {return instance;}
	}
	
	public ShopPremium_WC(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		setAll ();
		LoadStore();

		// Subscribed here and removed in OnDestroy, so a reloaded shop does not leave the old
		// object's handlers attached.
		CCIAP.ActionProductPurchased += OnProductPurchased;
		CCIAP.ActionProductConsumed += OnProductConsumed;

		// Arriving from player info opens the specials tab with the all-rounder preselected and
		// the equipment and cards buttons disabled; otherwise the coins tab opens with both
		// buttons enabled.
		if (DataManager.instance.gotToAllrounderBuyFromPlayerInfo) {
			coinsButton.GetComponent <Toggle> ().isOn = false;
			specialButton.GetComponent <Toggle> ().isOn = true;
			equipmentBtn.GetComponent <Button> ().interactable = false;
			cardsBtn.GetComponent <Button> ().interactable = false;
			activateSpecialHolder ();
			coinsHolderActive = false;
			itemClicked (itemAllrounder);
		} else {
			coinsButton.GetComponent <Toggle> ().isOn = true;
			specialButton.GetComponent <Toggle> ().isOn = false;
			equipmentBtn.GetComponent <Button> ().interactable = true;
			cardsBtn.GetComponent <Button> ().interactable = true;
			activateCoinsHolder ();
			coinsHolderActive = true;
		}
	}
	
	/// <summary>
	/// These IDs are used both for the store request and for matching the SKU in purchase
	/// callbacks.
	/// </summary>
	void setAll() {
		theAllrounder = "cc.wc2015.allrounder";
		theDoubler = "cc.wc2015.coindoubler";
		theCoinPack500 = "cc.wc2015.coin100";
		theAdRemover = "cc.wc2015.removeads";
		theCoinPack1100 = "cc.wc2015.coin200";

		theWorldCupPack = "cc.wc2015.gambit";
		theCardShark = "cc.wc2015.cardshark";
		theStarterPack = "cc.wc2015.specialpack";
		theCoinPack1800 = "cc.wc2015.coin300";
		theCoinPack6500 = "cc.wc2015.coin1000";
		theCoinPack15000 = "cc.wc2015.coin15000";
	}
	
	void LoadStore(){
		var skus = new string[] {
			theAllrounder,
			theDoubler,
			theCoinPack500,
			theAdRemover,
			theCoinPack1100,
			theWorldCupPack,
			theCardShark,
			theStarterPack,
			theCoinPack1800,
			theCoinPack6500,
			theCoinPack15000,
		};

		// The same ID array is passed twice. The callback marks the store ready, hides the IAP
		// popup and keeps the product list.
		CCIAP.requestProducts ((productList) => {
			isIAPInitialized = true;
			popupIAP.SetActive (false);
			Debug.Log ("Product list received");
			ccProductList = productList;
		}, skus, skus);
	}

	public void restorePurchases(){
		// Without a loaded store nothing is restored, but the restore event below is still logged.
		if (isIAPInitialized) {
			foreach (GooglePurchase past in IAP.androidPurchasedItems) {
				// Only items in the Purchased state are granted again. updatePurchasedProducts
				// acts only on the all-rounder, doubler and ad remover, so any other ID has no
				// effect.
				if (past.purchaseState == GooglePurchase.GooglePurchaseState.Purchased) {
					updatePurchasedProducts (past.productId);
				}
			}
		}
		
		CCAnalytics.Instance.logEventWithParams (CC_EVENTS.Shop_WC.ToString (), new Dictionary<string, string> {
			{"Restore", "Premium Items"}
		});
	}

	public void btnRestore(){
		popupRestore.SetActive (true);
	}

	public void popupRestoreYes(){
		restorePurchases ();
		popupRestore.SetActive (false);
	}

	public void popupRestoreNo(){
		popupRestore.SetActive (false);
	}
	
	static void updatePurchasedProducts (string SKU){
		if(SKU.Equals(instance.theAllrounder)){
			instance.allrounderBought();
		}else if(SKU.Equals(instance.theDoubler)){
			instance.doublerBought();
		}else if(SKU.Equals(instance.theAdRemover)){
			instance.removeAdsBought();
		}
	}

	private string skuTest;
	private bool consumable;
	/// <summary>
	/// Test flow: remembers the SKU and its type and shows a popup. Yes fakes a successful purchase
	/// callback; No sends a real purchase of that SKU.
	/// </summary>
	public void testPurchase(string sku, bool consumable){
		skuTest = sku;
		this.consumable = consumable;
		popup.SetActive (true);
	}
	
	public void popupYes(){
		OnProductPurchased (skuTest, true, String.Empty);
		popup.SetActive (false);
	}
	public void popupNo(){
		if (consumable) {
			CCIAP.purchaseConsumable (skuTest);
		} else {
			CCIAP.purchaseNonConsumable (skuTest);
		}
			popup.SetActive (false);
	}
	
	public void popup_ok_iap(){
		popupIAP.SetActive (false);
		// Retries store setup and product loading after the user dismisses the IAP popup.
		CCIAP.initIAP ();
		LoadStore ();
	}
	
	public void PurchaseItem(string item_id){
		// Until the product list arrives, a purchase only shows the IAP popup; nothing is sent or
		// logged.
		if (!isIAPInitialized) {
			popupIAP.SetActive (true);
			return;
		}

		CCIAP.purchaseNonConsumable (item_id);

		CCAnalytics.Instance.logEventWithParams (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_BUTTON.ToString(), new Dictionary<string, string>{
			{"NonConsumable Item Id",item_id}
		});
	}
	
	public void PurchaseConsumableItem(string item_id){
		if (!isIAPInitialized) {
			popupIAP.SetActive (true);
			return;
		}

		CCIAP.purchaseConsumable (item_id);

		CCAnalytics.Instance.logEventWithParams (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_BUTTON.ToString (), new Dictionary<string, string> {
			{"Consumable Item Id",item_id}
		});
	}
	
	private void ConsumeItem(string item_id){
		CCIAP.purchaseConsumable (item_id);
	}
	
	/// <summary>
	/// Redraws the coin total and the three owned markers from saved state: a nonzero doubler, a
	/// nonzero careerEnd for the all-rounder, and the removeAds flag.
	/// </summary>
	private void resetAll() {
		money.GetComponent<Text> ().text = DataManager.instance.playerCareer.money.ToString ();
		if (DataManager.instance.doubler == 0) {
			coinDoublerBoughtObj.SetActive(false);
		} else {
			coinDoublerBoughtObj.SetActive(true);
		}
		
		if (DataManager.instance.careerEnd == 0){
			allRounderBoughtObj.SetActive(false);
		} else {
			allRounderBoughtObj.SetActive(true);
		}
		
		if (DataManager.instance.playerHistory.removeAds == false){
			adRemoverBoughtObj.SetActive(false);
		} else {
			adRemoverBoughtObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Both tab switches hide the glows and the description box, so no selection from the other tab
	/// stays visible.
	/// </summary>
	public void  activateCoinsHolder() {
		specialsGlow.SetActive (false);
		coinsGlow.SetActive (false);
		theDescriptionBox.SetActive (false);
		specialHolder.SetActive (false);
		coinsHolder.SetActive (true);
		resetAll ();
		coinsHolderActive = true;
	}
	
	public void  activateSpecialHolder() {
		specialsGlow.SetActive (false);
		coinsGlow.SetActive (false);
		theDescriptionBox.SetActive (false);
		coinsHolder.SetActive (false);
		specialHolder.SetActive (true);
		resetAll ();
		coinsHolderActive = false;
	}
	
	public void itemClicked(GameObject go) {
		if (coinsHolderActive) {
			coinsGlow.transform.position = go.transform.position;
			coinsGlow.SetActive (true);
		} else {
			specialsGlow.transform.position = go.transform.position;
			specialsGlow.SetActive (true);
		}
		
		// An active child named Image marks an owned item, whose description is shown without
		// price or buy button. A missing or hidden child gives the version with the buy button.
		if (go.transform.FindChild("Image") == null) {
			setDescriptionWithBuy (go.GetComponent <APremiumItem> ());
		} else if (go.transform.FindChild("Image").gameObject.activeInHierarchy == true) {
			setDescriptionWithoutBuy (go.GetComponent <APremiumItem> ());
		} else {
			setDescriptionWithBuy (go.GetComponent <APremiumItem> ());
		}
	}
	
	private void setDescriptionWithBuy(APremiumItem aPremiumItem) {
		buyBtn.SetActive (true);
		itemPrice.gameObject.SetActive (true);
		theDescriptionBox.SetActive (true);
		// Stored upper-cased because buyClicked matches on upper-case keywords.
		seletedItemName = aPremiumItem.itemName.ToUpper ();
		itemPrice.text = aPremiumItem.itemPrice;
		itemName.text = aPremiumItem.itemName.ToUpper ();
		itemDescription.text = aPremiumItem.itemDescription;
	}
	
	private void setDescriptionWithoutBuy(APremiumItem aPremiumItem) {
		buyBtn.SetActive (false);
		itemPrice.gameObject.SetActive (false);
		theDescriptionBox.SetActive (true);
		seletedItemName = aPremiumItem.itemName.ToUpper ();
		itemName.text = aPremiumItem.itemName.ToUpper ();
		itemDescription.text = aPremiumItem.itemDescription;
	}
	
	private void activatePopUpAllrounder() {
		// The coin option is enabled only at 5000 coins or more: 5000 enables it and 4999 disables
		// it. The IAP option stays available either way.
		if (DataManager.instance.playerCareer.money >= 5000) {
			allRounderBuyPopUpButtonCoin.GetComponent <Button> ().interactable = true;
		}else{
			allRounderBuyPopUpButtonCoin.GetComponent <Button> ().interactable = false;
		}
		allRounderBuyPopUp.SetActive (true);
	}
	
	public void popUpIAPButtonClicked() {
		allRounderBuyPopUp.SetActive (false);
		resetAllRounderPopUp ();
		PurchaseItem (theAllrounder);
	}
	
	/// <summary>
	/// Grants the all-rounder and takes 5000 coins, then saves career stats, carry-overs and
	/// history.
	/// </summary>
	public void popUpCoinsButtonClicked() {
		allrounderBought ();
		DataManager.instance.playerCareer.money -= 5000;
		DataManager.instance.SavePlayerCareerStats();
		DataManager.instance.setCarryOvers();
		DataManager.instance.SavePlayerHistoryStats();
		allRounderBuyPopUp.SetActive (false);
		resetAllRounderPopUp ();
	}
	
	public void popUpCloseButtonClicked() {
		allRounderBuyPopUp.SetActive (false);
		resetAllRounderPopUp ();
	}
	
	/// <summary>
	/// Returns to the specials tab with equipment and cards locked, the same state as on arrival
	/// from player info.
	/// </summary>
	private void resetAllRounderPopUp() {
		coinsButton.GetComponent <Toggle> ().isOn = false;
		specialButton.GetComponent <Toggle> ().isOn = true;
		equipmentBtn.GetComponent <Button> ().interactable = false;
		cardsBtn.GetComponent <Button> ().interactable = false;
		activateSpecialHolder ();
		coinsHolderActive = false;
	}
	
	public void buyClicked() {

		// The checks run in order and the first keyword found in the selected name wins. A name
		// containing ROUNDER opens the coin-or-IAP popup instead of buying directly. Every other
		// branch uses the non-consumable purchase call.
		if (seletedItemName.Contains("ROUNDER")) {
			Debug.LogError(seletedItemName);
			activatePopUpAllrounder();
		} else if (seletedItemName.Contains("ADS")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theAdRemover);
		} else if (seletedItemName.Contains("STARTER")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theStarterPack);
		} else if (seletedItemName.Contains("WORLD")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theWorldCupPack);
		} else if (seletedItemName.Contains("SHARK")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theCardShark);
		} else if (seletedItemName.Contains ("COINS 15000")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theCoinPack15000);
		} else if (seletedItemName.Contains ("COINS 500")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theCoinPack500);
		} else if (seletedItemName.Contains ("COINS 1100")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theCoinPack1100);
		} else if (seletedItemName.Contains ("COINS 1800")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theCoinPack1800);
		} else if (seletedItemName.Contains ("COINS 6500")) {
			Debug.LogError(seletedItemName);
			PurchaseItem(theCoinPack6500);
		} else if (seletedItemName.Contains ("DOUBLER")) {
			Debug.LogError(seletedItemName);
			PurchaseItem (theDoubler);
		}
		// The description box is hidden even when no keyword matched and nothing was bought.
		theDescriptionBox.SetActive (false);
	}
	
	private void doublerBought (){
		DataManager.instance.doublerBought ();
		resetAll ();
	}

	private void allrounderBought(){
		DataManager.instance.allrounderBought ();
		resetAll ();
	}

	/// <summary>
	/// Consumable packs are granted first and then passed to ConsumeItem, which calls
	/// purchaseConsumable for the same ID.
	/// </summary>
	private void coinPack500Bought(){
		DataManager.instance.coinPack500Bought ();
		resetAll ();
		ConsumeItem(theCoinPack500);
	}

	private void coinPack15000(){
		DataManager.instance.coinPack15000Bought ();
		resetAll ();
	}

	private void removeAdsBought(){
		DataManager.instance.removeAdsBought ();
		resetAll ();
	}

	private void coinPack1100Bought(){
		DataManager.instance.coinPack1100Bought ();
		resetAll ();
		ConsumeItem(theCoinPack1100);
	}

	private void worldCupPack(){
		DataManager.instance.worldCupPackBought ();
		resetAll ();
		ConsumeItem(theWorldCupPack);
	}

	private void cardSharkBought(){
		DataManager.instance.cardSharkBought ();
		resetAll ();
		ConsumeItem(theCardShark);
	}

	private void starterPackBought(){
		DataManager.instance.starterPackBought ();
		resetAll ();
		ConsumeItem(theStarterPack);
	}

	private void coinPack1800Bought(){
		DataManager.instance.coinPack1800Bought ();
		resetAll ();
		ConsumeItem(theCoinPack1800);
	}

	private void coinPack6500Bought(){
		DataManager.instance.coinPack6500Bought ();
		resetAll ();
		ConsumeItem(theCoinPack6500);
	}

	/// <summary>
	/// The destination depends on two flags. From player info it returns to the World Cup or
	/// regular player info scene; otherwise it goes to Home_WC or Shop2.
	/// </summary>
	public void backClicked() {
		if (DataManager.instance.gotToAllrounderBuyFromPlayerInfo) {
			if (DataManager.instance.isWorldCup){
				Application.LoadLevel ("PlayerInfo_WC");
			}else{
				Application.LoadLevel ("PlayerInfo");
			}
		} else {
			if (DataManager.instance.isWorldCup){
				Application.LoadLevel ("Home_WC");
			}else{
				Application.LoadLevel ("Shop2");
			}
		}
	}

	void Update() {
		// Escape, which Unity also reports for the Android back button, behaves like the back
		// button.
		if (Input.GetKeyDown(KeyCode.Escape)){
			backClicked();
		}
	}

	//This event is fired when an IAP product purchase is attempted. 
	static void OnProductPurchased(string SKU, bool isSuccess, string error){ 
		// Success covers both purchases and restores. The SKU is compared with each product ID and
		// the matching grant method runs. An unknown SKU grants nothing but is still logged.
		if (isSuccess) {
			// Successful item purchase or restore. Make the item available for the user to use.
			CCAnalytics.Instance.logPurchase (SKU);
			CCAnalytics.Instance.logEventWithParams (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_PRODUCTPURCHASED.ToString (), new Dictionary<string, string> {
				{"SKU",SKU}
			});
			if (SKU.Equals (instance.theAllrounder)) {
				instance.allrounderBought ();
			} else if (SKU.Equals (instance.theCoinPack500)) {
				instance.coinPack500Bought ();
			} else if (SKU.Equals (instance.theDoubler)) {
				instance.doublerBought ();
			} else if (SKU.Equals (instance.theAdRemover)) {
				instance.removeAdsBought ();
			} else if (SKU.Equals (instance.theCoinPack15000)) {
				instance.coinPack15000 ();
			} else if (SKU.Equals (instance.theCoinPack1100)) {
				instance.coinPack1100Bought ();
			} else if (SKU.Equals (instance.theWorldCupPack)) {
				instance.worldCupPack ();
			}else if (SKU.Equals (instance.theCardShark)) {
				instance.cardSharkBought ();
			}else if (SKU.Equals (instance.theStarterPack)) {
				instance.starterPackBought ();
			}else if (SKU.Equals (instance.theCoinPack1800)) {
				instance.coinPack1800Bought ();
			}else if (SKU.Equals (instance.theCoinPack6500)) {
				instance.coinPack6500Bought ();
			}
			// Refreshes once more after the grant. The logged item name is whatever was last
			// clicked and is not derived from the SKU.
			instance.resetAll ();
			CCAnalytics.Instance.logEventWithParams (CC_EVENTS.Shop_WC.ToString (), new Dictionary<string, string> {
				{"Buy", "Premium Item " + instance.seletedItemName}
			});
		}else {
			// Purchase failed or was canceled.
			CCAnalytics.Instance.logEventWithParams (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_PRODUCTPURCHASED.ToString (), new Dictionary<string, string> {
				{"UNSUCCESSFUL SKU",SKU}
			});
		}
	}
	
	//This event is fired when a consumable product has been consumed. 
	static void OnProductConsumed(string SKU, bool isSuccess, string error){ 
	}

	void OnDestroy() {
		CCIAP.ActionProductPurchased -= OnProductPurchased;
		CCIAP.ActionProductConsumed -= OnProductConsumed;
	}

	/// <summary>
	/// Times how long the shop stays enabled: the timed event starts here and ends in OnDisable.
	/// </summary>
	void OnEnable() {
		CCAnalytics.Instance.logTimedEventStart (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_TIMWSPAN.ToString ());
	}
	
	void OnDisable() {
		CCAnalytics.Instance.logTimedEventEnd (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_TIMWSPAN.ToString ());
	}
}
