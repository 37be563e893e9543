/*
 * Drives the speed tuning panel: each button nudges one speed, its label shows the new value,
 * StartGame goes to the menu with the panel hidden, and UIOn shows it again.
 */
using UnityEngine;
using Xunit;

public class SpeedPanelTests
{
	[Fact]
	public void ButtonsChangeTheSpeedsTheLabelsShowAndStartGameGoesToTheMenu()
	{
		Play.Start("Test");
		Play.Send("TestGUI", "StartSpeedUp");
		Play.Send("TestGUI", "UpSpeedDown");
		Play.Send("TestGUI", "AccSpeedUp");
		Play.Send("TestGUI", "increaseSpeedDown");
		Assert.Equal("Start Speed : 9", Play.Label("StartSpeed"));
		// Expected texts are built with the same float arithmetic, so they match how the labels
		// format those floats.
		Assert.Equal("Up Speed : " + (2f - 0.1f), Play.Label("UpSpeed"));
		Assert.Equal("Acc Speed : " + (0.04f + 0.01f), Play.Label("AccSpeed"));
		Assert.Equal("Increase Speed : " + (0.08f - 0.01f), Play.Label("IncreaseSpeed"));
		Play.Send("TestGUI", "StartGame");
		Assert.Equal("Main", Host.level);
		Assert.False(Play.Find("TestPanel").activeSelf);
		Play.Send("TestGUI", "UIOn");
		Assert.True(Play.Find("TestPanel").activeSelf);
		Play.NoErrors();
	}
}
