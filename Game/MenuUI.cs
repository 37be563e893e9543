/*
 * Runs the tweened main menu: openMenu1 slides in and back out, and openMenu2 unfolds horizontally
 * to show one panel at a time. The click handlers switch which panel and shop list is active. Coin
 * purchases are settled here through CoinManager and InApp, while crystal purchases go to
 * SolriroStore, which credits the player when the store reports success. otherClick is active only
 * while the menu is open.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class MenuUI: MonoBehaviour
{
	public Transform openMenu1;
	public Transform openMenu2;
	
	public Transform itemButton;
	public Transform crystalButton;
	
	public Transform itemList;
	public Transform crystalItemList;
	
	public Transform missionPanel;
	public Transform moreSolriro;
	public Transform copyright;
	
	public GameObject otherClick;
	
	
	public Checkbox checkCry;
	public Checkbox checkItem;
	
	
	// Use this for initialization
	void Start ()
	{
		// Resets to the closed layout: openMenu2 collapsed to zero width and openMenu1 parked at x
		// 800.
		if( openMenu2.transform.localScale.x > 0.0f )
		{
			openMenu2.transform.localScale = new Vector3(0.0f, 1.0f, 1.0f);
		}
		
		if( openMenu1.transform.localPosition.x < 790 )
		{
			openMenu1.transform.localPosition = new Vector3 (800.0f,52.0f,29.0f);	
		}
	
		// HOTween is initialised here, before any tween below runs.
		HOTween.Init(true, true, true);
		otherClick.SetActive(false);
	}
	
	IEnumerator OpenAnim()
	{
		// The one-frame wait moves the slide-in and the enabling of otherClick to the frame after
		// the click.
		yield return null;
		HOTween.To (openMenu1, 0.5f, new TweenParms().Prop("localPosition", new Vector3 (256.0f,46.0f,29.0f), false).Ease(EaseType.Linear));
		otherClick.SetActive(true);
	}
	
	void ClickOpen()
	{
		StartCoroutine("OpenAnim");	
	}
	
	void ShopClick()
	{
		print ("shop click");
		// Unfolds openMenu2 in 0.2 seconds and shows the shop's two category buttons with every
		// list and other panel hidden; the three handlers below follow the same pattern for their
		// own panel.
		HOTween.To (openMenu2, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (1.0f, 1.0f, 1.0f), false).Ease (EaseType.Linear));
		itemButton.gameObject.SetActive(true);
		crystalButton.gameObject.SetActive(true);
		itemList.gameObject.SetActive(false);
		crystalItemList.gameObject.SetActive(false);
		missionPanel.gameObject.SetActive(false);
		moreSolriro.gameObject.SetActive(false);
		copyright.gameObject.SetActive(false);
	}
	
	void MissionClick()
	{
		print ("Mission click");
		HOTween.To (openMenu2, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (1.0f, 1.0f, 1.0f), false).Ease (EaseType.Linear));
		itemButton.gameObject.SetActive(false);
		crystalButton.gameObject.SetActive(false);
		itemList.gameObject.SetActive(false);
		crystalItemList.gameObject.SetActive(false);
		missionPanel.gameObject.SetActive(true);
		moreSolriro.gameObject.SetActive(false);
		copyright.gameObject.SetActive(false);
	}
	
	void CopyClick()
	{
		print ("copy click");
		HOTween.To (openMenu2, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (1.0f, 1.0f, 1.0f), false).Ease (EaseType.Linear));
		itemButton.gameObject.SetActive(false);
		crystalButton.gameObject.SetActive(false);
		itemList.gameObject.SetActive(false);
		crystalItemList.gameObject.SetActive(false);
		missionPanel.gameObject.SetActive(false);
		moreSolriro.gameObject.SetActive(false);
		copyright.gameObject.SetActive(true);
	}
	
	void NewClick()
	{
		print ("New click");
		HOTween.To (openMenu2, 0.2f, new TweenParms ().Prop ("localScale", new Vector3 (1.0f, 1.0f, 1.0f), false).Ease (EaseType.Linear));
		itemButton.gameObject.SetActive(false);
		crystalButton.gameObject.SetActive(false);
		missionPanel.gameObject.SetActive(false);
		itemList.gameObject.SetActive(false);
		crystalItemList.gameObject.SetActive(false);
		moreSolriro.gameObject.SetActive(true);
		copyright.gameObject.SetActive(false);
	}
	
	void ItemButtonClick()
	{
		print ("item click");
		itemButton.gameObject.SetActive(false);
		crystalButton.gameObject.SetActive(false);
		itemList.gameObject.SetActive(true);
	}
	
	void CrystalButtonClick()
	{
		print ("crystal click");
		itemButton.gameObject.SetActive(false);
		crystalButton.gameObject.SetActive(false);
		crystalItemList.gameObject.SetActive(true)	;
	}
	
	void BackButtonClick()
	{
		print ("back click");
		itemButton.gameObject.SetActive(true);
		crystalButton.gameObject.SetActive (true);
		// Hides whichever list is open and brings both category buttons back.
		if( crystalItemList.gameObject.activeSelf == true )
			crystalItemList.gameObject.SetActive(false);
		
		if( itemList.gameObject.activeSelf == true)
			itemList.gameObject.SetActive(false);
	}
	
	void ByeButtonClick()
	{
		// checkItem.l picks the item. Coins are checked, then spent, then the item count raised,
		// so nothing is granted when the balance is short. Prices are 1000 for a megabooster, 2000
		// for a small vacuum, 10000 for a big vacuum or double coin crystal, and 20000 for a life.
		switch( checkItem.l)
		{
		case Checkbox.ListTest.list1:
			print ("item1");
			if( CoinManager.cm.isDecreaseCoin(1000) == true )
			{
				CoinManager.cm.DecreaseCoin(1000);
				InApp.Instance.MegaBooster(1);
			}
			break;
		case Checkbox.ListTest.list2:
			print ("item2");
			
			if( CoinManager.cm.isDecreaseCoin(2000) == true )
			{
				CoinManager.cm.DecreaseCoin(2000);
				InApp.Instance.VacuumSmall(1);
			}
			break;
		case Checkbox.ListTest.list3:
			print ("item3");
			if( CoinManager.cm.isDecreaseCoin(10000) == true )
			{
				CoinManager.cm.DecreaseCoin(10000);
				InApp.Instance.VacuumBig(1);
			}
			break;
		case Checkbox.ListTest.list4:
			print ("item4");
			if( CoinManager.cm.isDecreaseCoin(10000) == true )
			{
				CoinManager.cm.DecreaseCoin(10000);
				InApp.Instance.DoubleCoinCrystal(1);
			}
			break;
		case Checkbox.ListTest.list5:
			print ("item5");
			if( CoinManager.cm.isDecreaseCoin(20000) == true )
			{
				CoinManager.cm.DecreaseCoin(20000);
				InApp.Instance.Life(1);
			}
			break;
		}	
	}
	
	void ByeButtonCryClick()
	{
		// Only starts a purchase with a product id; the credit happens in
		// SolriroStore.purchaseSucceededEvent, not here.
		switch( checkCry.l )
		{
		case Checkbox.ListTest.list1:
			print ("item1");
			SolriroStore.ds.onTouchBuy("inner_crystal_099", 1);
			break;
		case Checkbox.ListTest.list2:
			print ("item2");
			SolriroStore.ds.onTouchBuy("inner_099", 1);		
			break;
		case Checkbox.ListTest.list3:
			print ("item3");
			SolriroStore.ds.onTouchBuy("inner_299", 1);
			break;
		case Checkbox.ListTest.list4:
			print ("item4");
			SolriroStore.ds.onTouchBuy("inner_499", 1);
			break;
		case Checkbox.ListTest.list5:
			print ("item5");
			SolriroStore.ds.onTouchBuy("inner_999", 1);
			break;
		}
	}
	
	void MoreGame()
	{
		// Application.OpenURL hands the address to the platform to open outside the game.
		Application.OpenURL("https://store.example/artist/gamestudio/id0000000");
	}
	IEnumerator OutClick()
	{
		yield return null;
		// openMenu2 collapses first and the 0.2 second wait lets it close before openMenu1 slides
		// out.
		HOTween.To (openMenu2, 0.2f, new TweenParms().Prop("localScale", new Vector3 (0.0f, 1.0f, 1.0f), false).Ease(EaseType.Linear));
		yield return new WaitForSeconds(0.2f);
		HOTween.To (openMenu1, 0.5f, new TweenParms().Prop("localPosition", new Vector3 (800.0f,52.0f,29.0f), false).Ease(EaseType.Linear));
		otherClick.SetActive(false);
	}
}
