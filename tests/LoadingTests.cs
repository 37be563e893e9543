using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Fact]
	public void LoadingScreenSpinsThenFadesIntoTheMenu()
	{
		Play.Start("Loading");
		Play.Wait(0.5f);
		// One frame each 5 frames of 1/60 s; twelve frames later the cycle is back where it was.
		Assert.Equal("5", Play.Get<UISprite>("Spinner").spriteName);
		Play.Wait(1f);
		Assert.Equal("5", Play.Get<UISprite>("Spinner").spriteName);
		Assert.NotNull(Play.Find("Menu"));
		Play.Wait(5f);
		Assert.False(Play.Find("LoadingMap").activeSelf);
		Assert.Equal(0f, Play.Get<UISprite>("Null").alpha, 2);
		Assert.Equal(0f, Play.Get<UISprite>("ExitNotice").alpha, 2);
		Play.Send("StartButton", "OnClick");
		Assert.NotNull(Play.Find("CoinManager"));
		Assert.NotNull(Play.Find("Uji"));
		Assert.Null(Play.Find("Menu"));
		Play.NoErrors();
	}
}
