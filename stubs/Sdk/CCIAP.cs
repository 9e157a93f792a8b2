// Stand-in for the in-app store: the game's CCIAP wrapper and the Prime31 IAP Combo / Google IAB types it
// exposes (IAP, IAPProduct, GooglePurchase). Products can be listed (by the SKUs asked for), but there is no
// store to pay: every purchase answers "not paid" and nothing is ever recorded as purchased. Only a test's
// own call (the internal completeForTest, visible to the test assembly alone) can make a purchase succeed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo ("CricketCareer.Tests")]

public static class CCIAP
{
	public static event Action<string, bool, string> ActionProductPurchased;
	public static event Action<string, bool, string> ActionProductConsumed;

	public static void initIAP () { Debug.Log ("[store] init"); }

	public static void requestProducts (Action<List<IAPProduct>> onReceived, string[] iosSkus, string[] androidSkus)
	{
		List<IAPProduct> products = (androidSkus ?? new string[0]).Select (sku => new IAPProduct { productId = sku }).ToList ();
		Debug.Log ("[store] " + products.Count + " products listed");
		if (onReceived != null) onReceived (products);
	}

	public static void purchaseConsumable (string sku) { NotPaid (sku); }
	public static void purchaseNonConsumable (string sku) { NotPaid (sku); }

	static void NotPaid (string sku)
	{
		Debug.Log ("[store] " + sku + " not paid");
		if (ActionProductPurchased != null) ActionProductPurchased (sku, false, "not paid");
	}

	// Test-only: the store answers this SKU as paid (and, for a consumable, consumed).
	internal static void completeForTest (string sku, bool consumable)
	{
		if (!consumable) IAP.androidPurchasedItems.Add (new GooglePurchase { productId = sku, purchaseState = GooglePurchase.GooglePurchaseState.Purchased });
		if (ActionProductPurchased != null) ActionProductPurchased (sku, true, string.Empty);
		if (consumable && ActionProductConsumed != null) ActionProductConsumed (sku, true, string.Empty);
	}
}

public static class IAP
{
	public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase> ();
}

public class IAPProduct
{
	public string productId;
}

public class GooglePurchase
{
	public enum GooglePurchaseState { Purchased }

	public string productId;
	public GooglePurchaseState purchaseState;
}
