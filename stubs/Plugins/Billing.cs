// Stand-in for the Google billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase). No store
// is reachable here, so nothing is ever bought: every purchase is answered unpaid. A purchase is
// reported only by a test's own call of GoogleIABManager.ReportPurchaseForTest.
using System;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIAB
{
	static string publicKey;

	/// <summary>
	/// Keeps the key it is given; it checks nothing.
	/// </summary>
	public static void init(string key)
	{
		publicKey = key;
	}

	/// <summary>
	/// Asks for the product; no store answers, so the purchase stays unpaid.
	/// </summary>
	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB purchaseProduct " + sku + ": no store here, unpaid");
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;

	/// <summary>
	/// Test only: reports a purchase as a store would.
	/// </summary>
	public static void ReportPurchaseForTest(string productId) // host: tests only
	{
		GooglePurchase purchase = new GooglePurchase();
		purchase.productId = productId;
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(purchase);
	}
}
