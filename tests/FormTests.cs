/*
 * Checks the player's vehicle forms, reached either by swimming into an item box (TakeItemBox) or
 * by sending OnItem straight to the player (Form). Tests then press and release with Play.Down and
 * Play.Up and read the player's position and the camera over simulated time. The models array is
 * indexed by PlayerRoot.itemType, so index 0 is the diver and OnItem n gives itemType n + 1.
 */
using UnityEngine;
using Xunit;

public class FormTests
{
	static readonly string[] models = { "Diver", "Armor", "Blowfish", "Endoscope", "HoverBoard", "Seabob" };

	/// <summary>
	/// A run whose item box comes a second or two in, taken by swimming into it.
	/// </summary>
	static InEnemyManager TakeItemBox()
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame());
		// Pinning both bounds to 1 fixes when the box comes, so the 2.5 s wait finds exactly one.
		manager.itemMinTime = manager.itemMaxTime = 1;
		Play.Wait(2.5f);
		GameObject box = Assert.Single(Play.Active("ItemBox(Clone)"));
		Assert.Equal(1.7f, box.transform.position.y);
		// The box spawns more than 8 units ahead of the player at height 1.7.
		Assert.True(box.transform.position.x > Play.Player.transform.position.x + 8);
		Play.MoveTo(box.transform.position);
		Play.Wait(0.05f);
		Assert.False(box.activeSelf);
		return manager;
	}

	/// <summary>
	/// A run where the player has been sent OnItem with that form and it has taken over.
	/// </summary>
	static Transform Form(int itemNum)
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		Play.Send("Player", "OnItem", itemNum);
		Play.Wait(2);
		// OnItem takes a zero-based form number while itemType counts the diver as 0: OnItem 2
		// gives itemType 3, Endoscope in models.
		Assert.Equal((PlayerRoot.itemType)(itemNum + 1), Play.Player.GetComponent<PlayerRoot>().it);
		return Play.Player.transform;
	}

	[Fact]
	public void TakingTheItemBoxStopsTheDiverShowsTheBannerAndHandsOverToTheForm()
	{
		InEnemyManager manager = TakeItemBox();
		PlayerRoot root = Play.Player.GetComponent<PlayerRoot>();
		Assert.True(manager.itemBoxOn);
		Assert.NotEqual(PlayerRoot.itemType.diver, root.it);
		Assert.Equal(PlayerJump.animType.item, Play.Player.GetComponent<PlayerJump>().at);
		Assert.True(Play.Find("ItemBanner").activeSelf);
		Assert.False(Play.Find("Diver").activeSelf);
		float x = Play.Player.transform.position.x;
		Play.Wait(0.9f);
		// The player's x stays frozen while the banner shows.
		Assert.Equal(x, Play.Player.transform.position.x);
		Assert.InRange(Play.Find("BannerCharacter").transform.localPosition.x, 140f, 150f);
		Play.Wait(0.8f);
		Assert.False(Play.Find("ItemBanner").activeSelf);
		// The banner character passes x 140–150 midway, then ends off screen at -800.
		Assert.Equal(-800f, Play.Find("BannerCharacter").transform.localPosition.x, 2);
		Assert.False(Play.Player.GetComponent<PlayerJump>().enabled);
		// models[(int)root.it] names the model GameObject that must now be shown.
		Assert.True(Play.Find(models[(int)root.it]).activeSelf);
		Play.Wait(0.5f);
		Assert.True(Play.Player.transform.position.x > x);
		Play.NoErrors();
	}

	[Fact]
	public void ArmorLandsWithItsEffectLeapsGlidesAndDrops()
	{
		Transform player = Form(0);
		Assert.True(Play.Player.GetComponent<ArmorMan>().enabled);
		Assert.Single(Play.Active("ArmorDownEffect(Clone)"));
		Play.Down();
		Play.Wait(1f);
		Assert.True(player.position.y > 2f);
		Assert.True(Play.Find("ArmorJet").activeSelf);
		float y = player.position.y;
		Play.Wait(0.5f);
		Assert.InRange(y - player.position.y, 0.1f, 0.5f);
		Play.Up();
		bool shaken = false;
		// 90 steps of 1/60 s cover 1.5 s after release: the camera must stay 5 ahead of the player
		// in x and within 0.1 of its rest height 1.35 while the landing shakes it.
		for (int frame = 0; frame < 90; frame++)
		{
			Play.Wait(1 / 60f);
			Vector3 view = Camera.main.transform.position;
			shaken |= view.y != 1.35f;
			Assert.InRange(view.y, 1.25f, 1.45f);
			Assert.Equal(player.position.x + 5, view.x, 3);
		}
		Assert.True(shaken);
		Assert.Equal(0f, player.position.y, 3);
		Assert.False(Play.Find("ArmorJet").activeSelf);
		Assert.Equal(2, Play.Active("ArmorDownEffect(Clone)").Count);
		Play.Wait(0.3f);
		// 0.3 s after landing the shake is over and the camera is back at y 1.35, z -1.
		Assert.Equal(1.35f, Camera.main.transform.position.y, 4);
		Assert.Equal(-1f, Camera.main.transform.position.z, 4);
		Play.NoErrors();
	}

	[Fact]
	public void BlowfishBouncesUpOnEveryPress()
	{
		Transform player = Form(1);
		Play.Down();
		Play.Up();
		Play.Wait(0.15f);
		float y = player.position.y;
		Assert.True(y > 0.2f);
		Play.Down();
		Play.Up();
		Play.Wait(0.15f);
		// The second press must lift the player above the height reached after the first, and each
		// press leaves its own touch effect.
		Assert.True(player.position.y > y);
		Assert.Equal(2, Play.Active("BlowTouchEffect(Clone)").Count);
		Play.NoErrors();
	}

	[Fact]
	public void EndoscopeDivesWhileHeldClimbsWhenReleasedAndItsTailFollows()
	{
		Transform player = Form(2);
		GameObject tail = Play.Find("Tail1");
		// Tail1 is detached from the player and follows by SmoothFollow2D, so it trails within 1
		// unit behind in x.
		Assert.Null(tail.transform.parent);
		Assert.True(tail.GetComponent<SmoothFollow2D>().enabled);
		Play.Down();
		Play.Wait(1f);
		Assert.Equal(0f, player.position.y, 3);
		Play.Up();
		Play.Wait(0.5f);
		Assert.True(player.position.y > 0.5f);
		Assert.InRange(tail.transform.position.x, player.position.x - 1f, player.position.x);
		Play.NoErrors();
	}

	[Fact]
	public void HoverFlipsGravityAndTheBoardOnEachPress()
	{
		Transform player = Form(3);
		Play.Down();
		Play.Up();
		Play.Wait(0.6f);
		Assert.True(player.position.y > 1.5f);
		// An eulerAngles z of 180 means the board is upside down; the second press brings it back
		// to 0 and the player down to 0.
		Assert.Equal(180f, player.eulerAngles.z, 2);
		Assert.Equal(player, Play.Find("HoverTouchEffect(Clone)").transform.parent);
		Play.Down();
		Play.Up();
		Play.Wait(1.5f);
		Assert.Equal(0f, player.position.y, 3);
		Assert.Equal(0f, player.eulerAngles.z, 2);
		Play.NoErrors();
	}

	[Fact]
	public void SeabobRisesWhileHeldForUpToTwoSeconds()
	{
		Transform player = Form(4);
		Play.Down();
		Play.Wait(1f);
		Assert.InRange(player.position.y, 0.6f, 1f);
		Play.Wait(2f);
		// By 3 s the player is back at 0 though the press is still held.
		Assert.Equal(0f, player.position.y, 3);
		Play.Up();
		Play.NoErrors();
	}

	[Fact]
	public void AHitInAFormEndsItClearsTheHazardsAndQueuesTheNextBox()
	{
		InEnemyManager manager = TakeItemBox();
		Play.Wait(2f);
		PlayerRoot root = Play.Player.GetComponent<PlayerRoot>();
		string model = models[(int)root.it];
		// One enemy 5 units ahead and one on the player: the hit ends the form and clears the one
		// ahead too.
		GameObject ahead = Play.Place(manager.EnemyEle[0], Play.Player.transform.position + new Vector3(5, 0, 0));
		Play.Place(manager.EnemyEle[0], Play.Player.transform.position);
		Play.Wait(0.05f);
		Assert.Equal(PlayerRoot.itemType.diver, root.it);
		Assert.False(Play.Find(model).activeSelf);
		Assert.True(Play.Find("Diver").activeSelf);
		Assert.False(manager.itemBoxOn);
		Assert.False(ahead.activeSelf);
		Assert.Single(Play.Active("HitEffect(Clone)"));
		// Time scale must be back at 1 right after the hit.
		Assert.Equal(1f, Time.timeScale);
		Play.Wait(1f);
		Assert.True(Play.Player.GetComponent<PlayerJump>().enabled);
		Play.Wait(1.5f);
		// The next box comes within 2.5 s of the hit.
		Assert.Single(Play.Active("ItemBox(Clone)"));
		Play.NoErrors();
	}
}
