/*
 * Drives a six-page premium shop screen. Button handlers pass fixed product ids to CCIAP, or to a
 * confirmation popup when isDebugIAP is set. When CCIAP reports a successful purchase, the id is
 * routed to a handler that records the item in DataManager, refreshes the lock overlays and, for
 * repeatable items, calls ConsumeItem. The static instance lets the static callbacks reach the
 * live shop's fields. Start must fill the ids with setAll before any comparison, then request the
 * product list; until it arrives, purchases only open popupIAP.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using GAF;
using GAF.Events.Queue;
using GAF.Enums;
using GAF.Assets;
using GAF.Core;

public class ShopPremium : MonoBehaviour {

	/// <summary>
	/// When true, PurchaseItem and PurchaseConsumableItem open the confirmation popup instead of
	/// calling the store or logging analytics.
	/// </summary>
	public bool isDebugIAP = false;
	public GameObject popup;
	public GameObject popupIAP;
	public GameObject popupRestore;
	public GameObject doubler;
	public GameObject allrounder;
	public GameObject doublerLocked;
	public GameObject allrounderLocked;
	public GameObject coinPack;
	public GameObject sim;
	public GameObject adRemover;
	public GameObject simLocked;
	public GameObject adRemoverLocked;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject pageText;
	public GameObject bottomBar;

	public GameObject skillBoost;
	public GameObject skillPoints20;
	public GameObject skillBoostLocked;
	public GameObject skillPoints110;
	public GameObject skillPoints230;
	public GameObject coinPack220;
	public GameObject gambit;
	public GameObject cardShark;
	public GameObject specialPack;
	public GameObject coinPack300;
	public GameObject coinPack1000;
	public GameObject skillPoints500;
	/// <summary>
	/// Product ids compared with the ids CCIAP reports; they stay null until setAll runs in Start.
	/// </summary>
	private string theAllrounder;
	private string theDoubler;
	private string theCoinPack;
	private string theAutoSim;
	private string theAdRemover;
	private string theSkillBoost;
	private string theSkillPoint20;
	private string theSkillPoints110;
	private string theSkillPoints230;
	private string theCoinPack220;
	private string theGambit;
	private string theCardShark;
	private string theSpecialPack;
	private string theSkillPoints500;
	private string theCoinPack300;
	private string theCoinPack1000;

	/// <summary>
	/// Current page, kept between 1 and 6 by leftClicked and rightClicked, which ignore moves past
	/// either end.
	/// </summary>
	private int pageNum = 1;

	/// <summary>
	/// Static, so the ready flag and product list belong to the class rather than to one shop
	/// object; they are set only by the requestProducts success delegate.
	/// </summary>
	private static bool isIAPInitialized = false;
	private static List<IAPProduct> ccProductList;

	/// <summary>
	/// Static callbacks dereference this to reach the id fields and the private *Bought handlers.
	/// </summary>
	private static ShopPremium instance = null;

	/// <summary>
	/// Id and kind stored by testPurchase, read later by popupYes or popupNo.
	/// </summary>
	private string skuTest;
	private bool consumable = false;

	/// <summary>
	/// Assigning here sets instance before Start runs, and the most recently constructed shop wins.
	/// </summary>
	public ShopPremium()
	{
		instance = this;
	}

	public static ShopPremium Instance
	{
		get
		{
			return instance;
		}
	}

	// Use this for initialization
	void Start () {

		// Runs before the subscriptions so that a purchase callback never compares against unset
		// ids.
		setAll ();

		LoadStore ();
		// Every Start adds these static handlers again, which is why OnDestroy must remove them.
		CCIAP.ActionProductPurchased += OnProductPurchased;
		CCIAP.ActionProductConsumed += OnProductConsumed;

		pageNum = 1;
		rightButton.SetActive (true);
		leftButton.SetActive (false);
		setPageNumText ();
		// Lock overlays are set from saved ownership before the first page is shown.
		resetAll ();
		activatePage1 ();
	}

	private void setAll(){

		theAllrounder = "cc_allrounder";
		theDoubler = "cc_pepsi_doubler";
		theCoinPack = "cc_coins_50";
		theAutoSim = "cc_sim";
		theAdRemover = "cc_remove_ad";
		theSkillBoost = "cc_skill_boost";
		theSkillPoint20 = "cc_skill_points_20";
		theSkillPoints110 = "cc_skill_points_110";
		theSkillPoints230 = "cc_skill_points_230";
		theCoinPack220 = "cc_coins_220";
		theGambit = "cc_gambit";
		theCardShark = "cc_card_shark";
		theSpecialPack = "cc_special_pack";
		theCoinPack300 = "cc_coins_300";
		theCoinPack1000 = "cc_coins_1000";
		theSkillPoints500 = "cc_skill_points_500";

	}

	private void LoadStore()
	{
		CCIAP.requestProducts(
			delegate( List<IAPProduct> productList )
			{
				// Only this delegate sets the flag; until it runs, PurchaseItem keeps showing
				// popupIAP.
				isIAPInitialized = true;
				popupIAP.SetActive(false);
				
				Debug.Log("Product list received");
				ccProductList = productList;
			},
			null,
			null
		);
	}
	
	public void restorePurchases()
	{
		// Nothing is restored before the product list arrives; after that, each item whose state
		// is Purchased goes through updatePurchasedProducts.
		if (isIAPInitialized)
		{
			foreach (GooglePurchase purchase in IAP.androidPurchasedItems)
			{
				if (purchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
				{
					updatePurchasedProducts(purchase.productId);
				}
			}	
		}
	}

	public void btnRestore()
	{
		popupRestore.SetActive (true);
	}
	
	public void popupRestoreYes()
	{
		restorePurchases ();
		popupRestore.SetActive (false);
	}
	
	public void popupRestoreNo()
	{
		popupRestore.SetActive (false);
	}

	/// <summary>
	/// Only the five lockable non-consumable ids are mapped. Any other id, including coin and point
	/// packs, is ignored, so a restore never grants repeatable rewards again.
	/// </summary>
	private static void updatePurchasedProducts(string SKU)
	{
		if (SKU.Equals (instance.theAllrounder)) {
			instance.allrounderBought ();
		} else if (SKU.Equals (instance.theDoubler)) {
			instance.doublerBought ();
		} else if (SKU.Equals (instance.theAdRemover)) {
			instance.removeAdsBought ();
		} else if (SKU.Equals (instance.theAutoSim)) {
			instance.simBought ();
		} else if (SKU.Equals (instance.theSkillBoost)) {
			instance.skillBoostBought ();
		}
	}

	/// <summary>
	/// Stores the id and kind and shows the popup; nothing is bought until the user answers.
	/// </summary>
	public void testPurchase(string sku, bool consumable)
	{
		this.skuTest = sku;
		this.consumable = consumable;

		popup.SetActive (true);
	}

	public void popupYes()
	{
		// Yes calls the success callback directly with an empty error, granting the item without
		// the store.
		OnProductPurchased (skuTest, true, string.Empty);
		popup.SetActive (false);
	}

	public void popupNo()
	{
		// No sends the stored id to the real store, choosing the consumable or non-consumable call
		// from the stored flag.
		if(consumable)
			CCIAP.purchaseConsumable (skuTest);
		else
			CCIAP.purchaseNonConsumable (skuTest);

		popup.SetActive (false);
	}

	/// <summary>
	/// Retry path from popupIAP: reinitialize CCIAP, then request the product list again so the
	/// ready flag can be set.
	/// </summary>
	public void popup_ok_iap()
	{
		popupIAP.SetActive (false);
		CCIAP.initIAP ();
		LoadStore ();
	}

	/// <summary>
	/// Every buy* handler passes one id to PurchaseItem, so all items, packs included, take the
	/// non-consumable store call there.
	/// </summary>
	public void buyAllrounder()
	{
		PurchaseItem (theAllrounder);
	}

	public void buyAdRemover()
	{
		PurchaseItem (theAdRemover);
	}

	public void buyAutoSim()
	{
		PurchaseItem (theAutoSim);
	}

	public void buyCardShark()
	{
		PurchaseItem (theCardShark);
	}

	public void buyCoinPack()
	{
		PurchaseItem (theCoinPack);
	}

	public void buyCoinPack220()
	{
		PurchaseItem (theCoinPack220);
	}

	public void buyDoubler()
	{
		PurchaseItem (theDoubler);
	}

	public void buyGambit()
	{
		PurchaseItem (theGambit);
	}

	public void buySkillBoost()
	{
		PurchaseItem (theSkillBoost);
	}

	public void buySkillPoints20()
	{
		PurchaseItem (theSkillPoint20);
	}

	public void buySkillPoints110()
	{
		PurchaseItem (theSkillPoints110);
	}

	public void buySkillPoints230()
	{
		PurchaseItem (theSkillPoints230);
	}

	public void buySpecialPack()
	{
		PurchaseItem (theSpecialPack);
	}

	public void buyCoinPack300()
	{
		PurchaseItem (theCoinPack300);
	}

	public void buyCoinPack1000()
	{
		PurchaseItem (theCoinPack1000);
	}

	public void buySkillPoint500()
	{
		PurchaseItem (theSkillPoints500);
	}

	/// <summary>
	/// The analytics event is logged right after the store request, before any result arrives; the
	/// actual grant happens later in OnProductPurchased.
	/// </summary>
	public void PurchaseItem(string item_id)
	{
		if(isDebugIAP)
		{
			testPurchase(item_id, false);
		}
		else
		{
			if (!isIAPInitialized)
			{
				popupIAP.SetActive(true);
			}
			else
			{
				CCIAP.purchaseNonConsumable(item_id);	
				
				CCAnalytics.Instance.logEventWithParams(CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_BUTTON.ToString(),new Dictionary<string, string>{ {"NonConsumable Item Id",item_id } });
			}	
		}
	}

	/// <summary>
	/// Same flow as PurchaseItem, but it uses the consumable store call and labels the analytics
	/// parameter as consumable.
	/// </summary>
	public void PurchaseConsumableItem(string item_id)
	{
		if(isDebugIAP)
		{
			testPurchase(item_id, false);
		}
		else
		{
			if (!isIAPInitialized)
			{
				popupIAP.SetActive(true);
			}
			else
			{
				CCIAP.purchaseConsumable(item_id);	

				CCAnalytics.Instance.logEventWithParams(CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_BUTTON.ToString(),new Dictionary<string, string>{ {"Consumable Item Id",item_id } });
			}	
		}
	}

	/// <summary>
	/// Called by the repeatable *Bought handlers after the reward is recorded; it issues
	/// purchaseConsumable for the same id.
	/// </summary>
	private void ConsumeItem(string item_id) {
		CCIAP.purchaseConsumable(item_id);
	}

	private void setPageNumText()
	{
		// The total is fixed text matching the six activatePage methods; for example, pageNum 3
		// shows "3/6".
		pageText.GetComponent<Text> ().text = pageNum + "/6";
	}

	/// <summary>
	/// For each of the five lockable items, the overlay is shown and the button disabled once
	/// DataManager reports ownership: a nonzero doubler or careerEnd, or a true playerHistory flag.
	/// Coin, point and other packs have no lock and stay buyable.
	/// </summary>
	private void resetAll()
	{
		if (DataManager.instance.doubler == 0) {
			doublerLocked.SetActive (false);
			doubler.GetComponent<Button> ().interactable = true;
		} else {
			doublerLocked.SetActive (true);
			doubler.GetComponent<Button> ().interactable = false;
		}

		if (DataManager.instance.careerEnd == 0) {
			allrounderLocked.SetActive (false);
			allrounder.GetComponent<Button> ().interactable = true;
		} else {
			allrounderLocked.SetActive (true);
			allrounder.GetComponent<Button> ().interactable = false;
		}

		if (!DataManager.instance.playerHistory.autosimPurchased) {
			simLocked.SetActive (false);
			sim.GetComponent<Button> ().interactable = true;
		} else {
			simLocked.SetActive (true);
			sim.GetComponent<Button> ().interactable = false;
		}

		if (!DataManager.instance.playerHistory.removeAds) {
			adRemoverLocked.SetActive (false);
			adRemover.GetComponent<Button> ().interactable = true;
		} else {
			adRemoverLocked.SetActive (true);
			adRemover.GetComponent<Button> ().interactable = false;
		}

		if (!DataManager.instance.playerHistory.skillBoost) {
			skillBoostLocked.SetActive (false);
			skillBoost.GetComponent<Button> ().interactable = true;
		} else {
			skillBoostLocked.SetActive (true);
			skillBoost.GetComponent<Button> ().interactable = false;
		}
	}

	/// <summary>
	/// Each page method sets all sixteen item objects, so a new item must be added to all six
	/// methods, or it stays visible from an earlier page. Page 1 shows allrounder, adRemover and
	/// sim.
	/// </summary>
	private void activatePage1()
	{
		gambit.SetActive (false);
		cardShark.SetActive (false);
		specialPack.SetActive (false);
		skillBoost.SetActive (false);
		skillPoints500.SetActive (false);
		skillPoints20.SetActive(false);
		skillPoints110.SetActive(false);
		skillPoints230.SetActive(false);
		doubler.SetActive(false);
		coinPack1000.SetActive (false);
		coinPack.SetActive(false);
		coinPack220.SetActive (false);
		coinPack300.SetActive (false);
		allrounder.SetActive(true);
		adRemover.SetActive(true);
		sim.SetActive(true);
	}

	/// <summary>
	/// Page 2 shows the three coin packs for cc_coins_50, cc_coins_220 and cc_coins_300.
	/// </summary>
	private void activatePage2()
	{
		gambit.SetActive (false);
		cardShark.SetActive (false);
		specialPack.SetActive (false);
		skillBoost.SetActive (false);
		skillPoints500.SetActive (false);
		skillPoints20.SetActive(false);
		skillPoints110.SetActive(false);
		skillPoints230.SetActive(false);
		doubler.SetActive(false);
		coinPack1000.SetActive (false);
		coinPack.SetActive(true);
		coinPack220.SetActive (true);
		coinPack300.SetActive (true);
		allrounder.SetActive(false);
		adRemover.SetActive(false);
		sim.SetActive(false);
	}

	/// <summary>
	/// Page 3 shows the doubler and the cc_coins_1000 pack.
	/// </summary>
	private void activatePage3()
	{
		gambit.SetActive (false);
		cardShark.SetActive (false);
		specialPack.SetActive (false);
		skillBoost.SetActive (false);
		skillPoints500.SetActive (false);
		skillPoints20.SetActive(false);
		skillPoints110.SetActive(false);
		skillPoints230.SetActive(false);
		doubler.SetActive(true);
		coinPack1000.SetActive (true);
		coinPack.SetActive(false);
		coinPack220.SetActive(false);
		coinPack300.SetActive(false);
		allrounder.SetActive(false);
		adRemover.SetActive(false);
		sim.SetActive(false);
	}

	/// <summary>
	/// Page 4 shows the three skill point packs for 20, 110 and 230.
	/// </summary>
	private void activatePage4()
	{
		gambit.SetActive (false);
		cardShark.SetActive (false);
		specialPack.SetActive (false);
		skillBoost.SetActive (false);
		skillPoints500.SetActive (false);
		skillPoints20.SetActive(true);
		skillPoints110.SetActive(true);
		skillPoints230.SetActive(true);
		doubler.SetActive(false);
		coinPack1000.SetActive (false);
		coinPack.SetActive(false);
		coinPack220.SetActive(false);
		coinPack300.SetActive(false);
		allrounder.SetActive(false);
		adRemover.SetActive(false);
		sim.SetActive(false);
	}

	/// <summary>
	/// Page 5 shows the skill boost and the 500 skill point pack.
	/// </summary>
	private void activatePage5()
	{
		gambit.SetActive (false);
		cardShark.SetActive (false);
		specialPack.SetActive (false);
		skillBoost.SetActive (true);
		skillPoints500.SetActive (true);
		skillPoints20.SetActive(false);
		skillPoints110.SetActive(false);
		skillPoints230.SetActive(false);
		doubler.SetActive(false);
		coinPack1000.SetActive (false);
		coinPack.SetActive(false);
		coinPack220.SetActive(false);
		coinPack300.SetActive(false);
		allrounder.SetActive(false);
		adRemover.SetActive(false);
		sim.SetActive(false);
	}

	/// <summary>
	/// Page 6 shows gambit, card shark and special pack.
	/// </summary>
	private void activatePage6()
	{
		gambit.SetActive (true);
		cardShark.SetActive (true);
		specialPack.SetActive (true);
		skillBoost.SetActive (false);
		skillPoints500.SetActive (false);
		skillPoints20.SetActive(false);
		skillPoints110.SetActive(false);
		skillPoints230.SetActive(false);
		doubler.SetActive(false);
		coinPack1000.SetActive (false);
		coinPack.SetActive(false);
		coinPack220.SetActive(false);
		coinPack300.SetActive(false);
		allrounder.SetActive(false);
		adRemover.SetActive(false);
		sim.SetActive(false);
	}

	/// <summary>
	/// Each *Bought handler first records the grant in DataManager, then calls resetAll so a newly
	/// owned lockable item shows its overlay at once.
	/// </summary>
	private void doublerBought(){
		DataManager.instance.doublerBought ();
		resetAll ();
	}

	private void allrounderBought(){
		DataManager.instance.allrounderBought ();
		resetAll ();
	}

	/// <summary>
	/// The DataManager call for each id is fixed here; for example, cc_coins_50 calls
	/// coinPack500Bought and cc_coins_220 calls coinPack1100Bought.
	/// </summary>
	private void coinPackBought(){
		DataManager.instance.coinPack500Bought ();
		resetAll ();
		ConsumeItem(theCoinPack);
	}

	private void simBought(){
		DataManager.instance.autosimBought ();
		resetAll ();
	}

	private void removeAdsBought(){
		DataManager.instance.removeAdsBought ();
		resetAll ();
	}

	private void skillBoostBought(){
		DataManager.instance.skillBoostBought ();
		resetAll ();
	}

	private void skillPoints20Bought(){
		DataManager.instance.skillPoints50Bought ();
		resetAll ();
		ConsumeItem(theSkillPoint20);

	}

	private void skillPoints110Bought(){
		DataManager.instance.skillPoints100Bought ();
		resetAll ();
		ConsumeItem(theSkillPoints110);
	}

	private void skillPoints230Bought(){
		DataManager.instance.skillPoints200Bought ();
		resetAll ();
		ConsumeItem(theSkillPoints230);
	}

	private void coinPack220Bought(){
		DataManager.instance.coinPack1100Bought ();
		resetAll ();
		ConsumeItem(theCoinPack220);
	}

	private void gambitBought(){
		DataManager.instance.worldCupPackBought ();
		resetAll ();
		ConsumeItem(theGambit);

	}

	private void cardSharkBought(){
		DataManager.instance.cardSharkBought ();
		resetAll ();
		ConsumeItem (theCardShark);
	}

	private void specialPackBought(){
		DataManager.instance.starterPackBought ();
		resetAll ();
		ConsumeItem (theSpecialPack);
	}

	private void skillPoints500Bought(){
		DataManager.instance.skillPoints500Bought ();
		resetAll ();
		ConsumeItem (theSkillPoints500);
	}

	private void coinPack300Bought(){
		DataManager.instance.coinPack1800Bought ();
		resetAll ();
		ConsumeItem (theCoinPack300);
	}

	private void coinPack1000Bought(){
		DataManager.instance.coinPack6500Bought ();
		resetAll ();
		ConsumeItem (theCoinPack1000);
	}

	/// <summary>
	/// Only pages 2 to 6 move back, so page 1 does nothing. Reaching page 1 hides the left button,
	/// and leaving page 6 brings back the right button.
	/// </summary>
	public void leftClicked(){
		if (pageNum == 2) {
			pageNum--;
			leftButton.SetActive (false);
			rightButton.SetActive (true);
			setPageNumText ();
			activatePage1(); 
		} else if (pageNum == 3) {
			pageNum--;
			setPageNumText ();
			activatePage2();	
		} else if (pageNum == 4) {
			pageNum--;
			setPageNumText ();
			activatePage3();	
		} else if (pageNum == 5) {
			pageNum--;
			setPageNumText ();
			activatePage4();	
		} else if (pageNum == 6) {
			pageNum--;
			leftButton.SetActive (true);
			rightButton.SetActive (true);
			setPageNumText ();
			activatePage5 ();
		}
	}

	/// <summary>
	/// Only pages 1 to 5 move forward. Leaving page 1 shows the left button, and reaching page 6
	/// hides the right button.
	/// </summary>
	public void rightClicked(){
		if (pageNum == 1) {
			pageNum ++;
			leftButton.SetActive (true);
			rightButton.SetActive (true);
			setPageNumText ();
			activatePage2 ();
		} else if (pageNum == 2) {
			pageNum ++;
			setPageNumText ();
			activatePage3 ();
		} else if (pageNum == 3) {
			pageNum ++;
			setPageNumText ();
			activatePage4 ();
		} else if (pageNum == 4) {
			pageNum ++;
			setPageNumText ();
			activatePage5 ();
		} else if (pageNum == 5) {
			pageNum ++;
			leftButton.SetActive (true);
			rightButton.SetActive (false);
			setPageNumText ();
			activatePage6 ();
		}
	}

	/// <summary>
	/// Two DataManager flags choose among four scenes: which scene opened the shop, and whether
	/// world cup mode is on.
	/// </summary>
	public void backClicked(){

		if (DataManager.instance.gotToAllrounderBuyFromPlayerInfo) {
			if (DataManager.instance.isWorldCup) {
				Application.LoadLevel ("PlayerInfo_WC");
			} else {
				
				Application.LoadLevel ("PlayerInfo");
			}
		} else {
			if (DataManager.instance.isWorldCup) {
				Application.LoadLevel ("WorldCupShopScene");
			} else {
				Application.LoadLevel ("Shop2");
			}
		}
	}

	void Update () {

		// Escape, which Unity also raises for the Android back button, leaves the shop the same
		// way as the back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backClicked ();
		}
	}

	/// <summary>
	/// The handler is static so it can be added to the static event; it reaches the ids and
	/// handlers through instance. Analytics are logged before the grant. A failed purchase is only
	/// logged, and a successful id missing from this chain is logged but grants nothing.
	/// </summary>
	private static void OnProductPurchased( string SKU, bool isSuccess, string error )
	{
		if (isSuccess) {

			CCAnalytics.Instance.logPurchase(SKU);
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_PRODUCTPURCHASED.ToString(),new Dictionary<string, string>{ {"SKU",SKU } });

			if (SKU.Equals (instance.theAllrounder)) {
				instance.allrounderBought ();
			} else if (SKU.Equals (instance.theCoinPack)) {
				instance.coinPackBought ();
			} else if (SKU.Equals (instance.theDoubler)) {
				instance.doublerBought ();
			} else if (SKU.Equals (instance.theAdRemover)) {
				instance.removeAdsBought ();
			} else if (SKU.Equals (instance.theAutoSim)) {
				instance.simBought ();
			} else if (SKU.Equals (instance.theSkillBoost)) {
				instance.skillBoostBought ();
			} else if (SKU.Equals (instance.theSkillPoint20)) {
				instance.skillPoints20Bought ();
			} else if (SKU.Equals (instance.theSkillPoints110)) {
				instance.skillPoints110Bought ();
			} else if (SKU.Equals (instance.theSkillPoints230)) {
				instance.skillPoints230Bought ();
			} else if (SKU.Equals (instance.theCoinPack220)) {
				instance.coinPack220Bought ();
			} else if (SKU.Equals (instance.theGambit)) {
				instance.gambitBought ();
			} else if (SKU.Equals (instance.theCardShark)) {
				instance.cardSharkBought ();
			} else if (SKU.Equals (instance.theSpecialPack)) {
				instance.specialPackBought ();
			} else if (SKU.Equals (instance.theSkillPoints500)) {
				instance.skillPoints500Bought ();
			} else if (SKU.Equals (instance.theCoinPack300)) {
				instance.coinPack300Bought ();
			} else if (SKU.Equals (instance.theCoinPack1000)) {
				instance.coinPack1000Bought ();
			}
		}
		else
		{
			CCAnalytics.Instance.logEventWithParams(CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_PRODUCTPURCHASED.ToString(),new Dictionary<string, string>{ {"UNSUCCESSFUL SKU",SKU } });
		}

	}

	/// <summary>
	/// Consumption results arrive here but are not acted on.
	/// </summary>
	private static void OnProductConsumed( string SKU, bool isSuccess, string error )
	{
	}

	void OnDestroy()
	{
		// Without removal, each later shop's Start would add the handlers again, and one purchase
		// would then be granted once per subscription.
		CCIAP.ActionProductPurchased -= OnProductPurchased;
		CCIAP.ActionProductConsumed -= OnProductConsumed;
	}

	void OnEnable()
	{
		// Paired with OnDisable, so the timed event spans the time this shop object stays enabled.
		CCAnalytics.Instance.logTimedEventStart (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_TIMWSPAN.ToString());
	}

	void OnDisable()
	{
		CCAnalytics.Instance.logTimedEventEnd (CC_EVENTS_INVENTORY.INVENTORY_PREMIUM_TIMWSPAN.ToString());
	}

}
