/*
 * Exercises the menu, shop, language and button scripts by sending the messages their buttons send
 * through Play.Send, then reading back widget positions, active states, PlayerPrefs and
 * CoinManager. Most tests start from Play.EnterMenu, and slide or scale checks come after waits
 * that cover their tweens. The coin tests count on the menu starting with 3000 coins, as the
 * unchanged balance in the too-few-coins test shows.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void ClickOpenSlidesTheMenuInAndOutClickFoldsItAway()
	{
		Play.EnterMenu();
		Assert.False(Play.Find("OtherClick").activeSelf);
		Play.Send("Menu", "ClickOpen");
		Play.Wait(0.6f);
		// OpenMenu1 slides to x 256 when opened and back to 800 when folded away.
		Assert.Equal(256f, Play.Find("OpenMenu1").transform.localPosition.x, 3);
		Assert.True(Play.Find("OtherClick").activeSelf);
		// ShopClick opens a page first, so the fold below must also shrink OpenMenu2 to scale 0.
		Play.Send("Menu", "ShopClick");
		Play.Wait(0.3f);
		Play.Send("Menu", "OutClick");
		Play.Wait(0.8f);
		Assert.Equal(0f, Play.Find("OpenMenu2").transform.localScale.x, 3);
		Assert.Equal(800f, Play.Find("OpenMenu1").transform.localPosition.x, 3);
		Assert.False(Play.Find("OtherClick").activeSelf);
		Play.NoErrors();
	}

	[Fact]
	public void EachMenuButtonOpensItsPageAndHidesTheOthers()
	{
		Play.EnterMenu();
		Play.Send("Menu", "MissionClick");
		Play.Wait(0.3f);
		// An open page has OpenMenu2 at scale 1.
		Assert.Equal(1f, Play.Find("OpenMenu2").transform.localScale.x, 3);
		Assert.True(Play.Find("MissionPanel").activeSelf);
		Assert.False(Play.Find("ItemButton").activeSelf);
		Play.Send("Menu", "CopyClick");
		Assert.True(Play.Find("Copyright").activeSelf);
		Assert.False(Play.Find("MissionPanel").activeSelf);
		Play.Send("Menu", "NewClick");
		Assert.True(Play.Find("MoreGames").activeSelf);
		Assert.False(Play.Find("Copyright").activeSelf);
		Play.Send("Menu", "ShopClick");
		Assert.True(Play.Find("ItemButton").activeSelf);
		Assert.True(Play.Find("CrystalButton").activeSelf);
		Assert.False(Play.Find("MoreGames").activeSelf);
		Play.Send("Menu", "CrystalButtonClick");
		Assert.True(Play.Find("CrystalItemList").activeSelf);
		Assert.False(Play.Find("ItemButton").activeSelf);
		Play.Send("Menu", "BackButtonClick");
		Assert.False(Play.Find("CrystalItemList").activeSelf);
		Assert.True(Play.Find("ItemButton").activeSelf);
		Play.Send("Menu", "ItemButtonClick");
		Assert.True(Play.Find("ItemList").activeSelf);
		// Opening the crystal list and then another page must close both item lists.
		Play.Send("Menu", "CrystalButtonClick");
		Play.Send("Menu", "MissionClick");
		Assert.False(Play.Find("CrystalItemList").activeSelf);
		Assert.False(Play.Find("ItemList").activeSelf);
		Play.NoErrors();
	}

	[Fact]
	public void ChoosingAnEntryTurnsItsButtonRedAndTheOthersWhite()
	{
		Play.EnterMenu();
		// List4 first, then List2, so the check is that the last choice wins and the earlier one
		// turns back white.
		Play.Send("ItemList", "List4");
		Play.Send("ItemList", "List2");
		Assert.Equal(Checkbox.ListTest.list2, Play.Get<Checkbox>("ItemList").l);
		Color32 red = Play.Get<UISprite>("Item2").color;
		// Bytes of Color32 are compared to avoid float rounding; the other sprites pass on green
		// being 1, which red lacks.
		Assert.Equal(new byte[] { 255, 0, 0 }, new[] { red.r, red.g, red.b });
		foreach (string other in new[] { "Item1", "Item3", "Item4", "Item5" })
			Assert.Equal(1f, Play.Get<UISprite>(other).color.g);
		Play.NoErrors();
	}

	[Fact]
	public void BuyingWithCoinsSpendsThemAndCountsTheItem()
	{
		Play.EnterMenu();
		Play.Send("ItemList", "List2");
		Play.Send("Menu", "ByeButtonClick");
		// 3000 coins less the List2 price leave 1000, saved under PlayerPrefs coin, and one
		// vacuumSmall is counted and shown.
		Assert.Equal(1000, CoinManager.cm.CurrentCoin());
		Assert.Equal(1000, PlayerPrefs.GetInt("coin"));
		Assert.Equal(1, PlayerPrefs.GetInt("vacuumSmall"));
		Assert.Equal("1", Play.Label("VacuumSmallCount"));
		Play.NoErrors();
	}

	[Fact]
	public void BuyingWithTooFewCoinsChangesNothing()
	{
		Play.EnterMenu();
		Play.Send("ItemList", "List5");
		// List5 costs more than the 3000 coins held, so neither coins nor the life count change.
		Play.Send("Menu", "ByeButtonClick");
		Assert.Equal(3000, CoinManager.cm.CurrentCoin());
		Assert.Equal(0, InApp.m_Instance.life);
		Assert.Equal("0", Play.Label("LifeCount"));
		Play.NoErrors();
	}

	[Fact]
	public void BuyingAPackIsAnsweredUnpaidUntilTheStoreReportsIt()
	{
		Play.EnterMenu();
		Play.Send("Menu", "ShopClick");
		Play.Send("Menu", "CrystalButtonClick");
		Play.Send("CrystalItemList", "List2");
		Play.Send("Menu", "ByeButtonCryClick");
		// The request is only logged as unpaid; coins change when GoogleIABManager reports the
		// product: inner_099 adds 50000 (3000 to 53000), inner_crystal_099 gives 5 crystals.
		Assert.Contains(Host.log, line => line.Contains("inner_099") && line.Contains("unpaid"));
		Assert.Equal(3000, CoinManager.cm.CurrentCoin());
		GoogleIABManager.ReportPurchaseForTest("inner_099");
		Assert.Equal(53000, CoinManager.cm.CurrentCoin());
		GoogleIABManager.ReportPurchaseForTest("inner_crystal_099");
		Assert.Equal(5, CoinManager.cm.CurrentCrystal());
		Play.NoErrors();
	}

	[Fact]
	public void TotalsShowCoinsAndThousands()
	{
		Play.Start("Loading");
		// Set before the menu loads, so 750 shows; adding 1500 makes 2250, shown as 2K, and 2000
		// crystals also show 2K.
		PlayerPrefs.SetInt("coin", 750);
		Play.Wait(6);
		Assert.Equal("TOTAL COINS : 750C", Play.Label("CoinTotal"));
		Assert.Equal("TOTAL COINS : 0C", Play.Label("CrystalTotal"));
		CoinManager.cm.IncreaseCoin(1500);
		CoinManager.cm.IncreaseCrystal(2000);
		Play.Wait(0.1f);
		Assert.Equal("TOTAL COINS : 2K", Play.Label("CoinTotal"));
		Assert.Equal("TOTAL COINS : 2K", Play.Label("CrystalTotal"));
		Play.NoErrors();
	}

	[Fact]
	public void MoreGamesOpensTheStoreAddress()
	{
		Play.EnterMenu();
		Play.Send("Menu", "MoreGame");
		// Only the logged OpenURL line with an https address is checked.
		Assert.Contains(Host.log, line => line.StartsWith("OpenURL https://"));
		Play.NoErrors();
	}

	[Fact]
	public void StartLoadsARunAndTheStartButtonPulses()
	{
		Play.EnterMenu();
		Vector3 scale = Play.Find("StartButton").transform.localScale;
		// A scale between 0.5 and 1 shows the button caught mid-pulse.
		Assert.True(scale.x < 1f && scale.x > 0.5f);
		Play.Send("StartButton", "OnClick");
		Assert.Equal("Game", Host.level);
		Assert.NotNull(Play.Player);
		Play.NoErrors();
	}

	[Fact]
	public void ChoosingALanguageSetsLocalization()
	{
		Play.EnterMenu();
		UIPopupList list = Play.Get<UIPopupList>("Language");
		Assert.Equal(new[] { "English", "Korean" }, list.items);
		Assert.Equal("English", list.value);
		// Assigning value runs onChange as a click would, which must set Localization and store
		// the choice.
		list.value = "Korean";
		Assert.Equal("Korean", Localization.instance.currentLanguage);
		Assert.Equal("Korean", PlayerPrefs.GetString("Language", null));
		Play.NoErrors();
	}

	[Fact]
	public void PressingShowsTheHighlightWhileHeld()
	{
		Play.EnterMenu();
		Play.Send("PressArea", "OnPress", true);
		Assert.True(Play.Find("PressGlow").activeSelf);
		Play.Send("PressArea", "OnPress", false);
		Assert.False(Play.Find("PressGlow").activeSelf);
		Play.NoErrors();
	}

	[Fact]
	public void ActivateButtonsShowAndHideTheirTarget()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		GameObject board = Play.Find("PauseBoard");
		board.SetActive(false);
		Play.Send("PauseButton", "OnClick");
		Assert.True(board.activeSelf);
		// Clearing state makes the next click hide the board instead of showing it.
		Play.Get<UIButtonActivate>("PauseButton").state = false;
		Play.Send("PauseButton", "OnClick");
		Assert.False(board.activeSelf);
		Play.NoErrors();
	}
}
