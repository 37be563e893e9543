/*
 * Persistent in-app purchase bridge reached through the static ds: Start initialises Google IAB,
 * onTouchBuy starts a purchase, and purchaseSucceededEvent credits the matching coin or crystal
 * pack through CoinManager. The handler is subscribed only while the component is enabled, and the
 * OnEnable/OnDisable pairing keeps it from being attached twice.
 */
using UnityEngine;

public class SolriroStore : MonoBehaviour 
{
	public static SolriroStore ds;
	
	public GameObject LoadingAni;
	
	GameObject loadingGameobject;
	bool isloading;
	
	//In App Purchase
	string crystalPack = "inner_crystal_099";
	/// <summary>
	/// These product ids must match the ones MenuUI passes to onTouchBuy.
	/// </summary>
	string coinpack50000 = "inner_099";
	string coinpack160000 = "inner_299";
	string coinpack260000 = "inner_499";
	string coinpack550000 = "inner_999";
	
	public string TitleName = string.Empty;
	public string Message = string.Empty;
	public string CancelButtonText = string.Empty;
	public string OtherButtonText = string.Empty;
	
	string s1 = "YOUR_GOOGLE_PLAY_LICENSE_KEY"; 
	
	void Awake () 
	{
		DontDestroyOnLoad(this);
		ds = this;
	}
	
	void OnDestroy ()
	{
		ds = null;
		LoadingAni = null;
		loadingGameobject = null;
	}
	
	void OnEnable ()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
	}
	
	void OnDisable ()
	{
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
	}
	
	void Start () 
	{
		string key = s1;
		GoogleIAB.init (key);
		
	}
	
	/// <summary>
	/// quanti is ignored; one purchase is requested per call.
	/// </summary>
	public void	 onTouchBuy (string productIndet, int quanti)
	{
		GoogleIAB.purchaseProduct (productIndet);
	}
	
	public void	 purchaseSucceededEvent (GooglePurchase productId)
	{
		string  responseString = null;
		
		// For example, the id in coinpack160000 adds 160000 coins. An id matching no pack credits
		// nothing but still hides the loading object.
		if(productId.productId == coinpack50000)
		{
			CoinManager.cm.IncreaseCoin(50000);
			responseString = "50,000 starter Coin Pack Purchase Successful";
		}
		else if(productId.productId == coinpack160000)
		{
			CoinManager.cm.IncreaseCoin(160000);
			responseString = "160,000 super Coin Pack Purchase Successful";
		}
		else if(productId.productId == coinpack260000)
		{
			CoinManager.cm.IncreaseCoin(260000);
			responseString = "260,000 ultra Coin Pack Purchase Successful";
		}
		else if(productId.productId == coinpack550000)
		{
			CoinManager.cm.IncreaseCoin(550000);
			responseString = "550,000 Diver Coin Pack Purchase Successful";
		}
		else if(productId.productId == crystalPack)
		{
			CoinManager.cm.IncreaseCrystal(5);
			responseString = "Crystal 5ea Purchase Successful";
		}
		
		if( loadingGameobject != null )
			loadingGameobject.SetActive(false);
		isloading = false;
	}
}
