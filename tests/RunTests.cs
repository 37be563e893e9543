/*
 * Plays the game's levels through the Play helpers and checks what the scripts produce: running
 * and jumping, distance and coins, obstacle, missile and laser hazards, death and revival, pause
 * and retry, scenery tiles, hit effects and UI resets. Each test builds a fresh seeded world,
 * usually silences every spawner with Quiet, then turns one back on by setting its min and max
 * times equal so it fires at a known second. Time moves only through Play.Wait, so every asserted
 * position or state is tied to the waits before it. Tests that let hazards run without ending the
 * run remove the hit rule first with Unhittable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests
{
	[Fact]
	public void DiverRunsSwimsUpFallsAndLandsWithDust()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		Transform player = Play.Player.transform;
		PlayerJump diver = Play.Player.GetComponent<PlayerJump>();
		float x = player.position.x;
		Play.Wait(1);
		Assert.True(player.position.x > x && diver.moveSpeed > 1f);
		// The camera trails the diver at a fixed 5 units ahead in x, checked to three decimals.
		Assert.Equal(player.position.x + 5, Camera.main.transform.position.x, 3);
		// On the ground the shadow's x scale is 0.86; once the diver rises above 0.8 it must
		// shrink below 0.7.
		Assert.Equal(0.86f, Play.Get<tk2dSprite>("Shadow").scale.x, 2);
		Play.Down();
		Play.Wait(1);
		Assert.True(player.position.y > 0.8f);
		Assert.True(Play.Get<tk2dSprite>("Shadow").scale.x < 0.7f);
		Play.Up();
		// After releasing Jump for 0.8 s the diver has landed: the under animation is playing, the
		// foot sound was the last one-shot and two dust clones are active.
		Play.Wait(0.8f);
		Assert.Equal(PlayerJump.animType.underanim, diver.at);
		Assert.Equal("foot", SoundManager.sm.audio.lastOneShot.name);
		Assert.Equal(2, Play.Active("FootDust(Clone)").Count);
		Play.Wait(0.6f);
		Assert.Equal(PlayerJump.animType.run, diver.at);
		Assert.Equal(0f, player.position.y, 3);
		Play.NoErrors();
	}

	[Fact]
	public void DistanceCountsTenASecondAndTakesPoints()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(0.7f);
		// Distance counts ten a second as four digits: 0.7 s gives 7, shown as "0007", and adding
		// 1000 gives "1007".
		Assert.Equal("0007", Play.Label("Distance"));
		Play.Send("Distance", "DistancePlus", 1000);
		Assert.Equal("1007", Play.Label("Distance"));
		Play.NoErrors();
	}

	[Fact]
	public void ObstacleWavesComeWithACoinTrailAndTheLastCoinQueuesTheNext()
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame());
		// Only the obstacle spawner is turned back on; equal min and max times make it fire at
		// exactly 1 s.
		manager.eleMinTime = manager.eleMaxTime = 1;
		Play.Wait(0.1f);
		// The short wait first lets the level's opening frames run before the hit rule is removed.
		Play.Unhittable();
		Play.Wait(2.5f);
		var obstacles = Play.Active("Obstacle(Clone)");
		var coins = Play.Active("Coin(Clone)");
		GameObject last = Assert.Single(Play.Active("LastCoin(Clone)"));
		Assert.InRange(obstacles.Count, 1, 5);
		// Obstacles sit in one of three lanes (0, 1.1, 2.3); every coin sits at 1.1, past the
		// farthest obstacle and before the wave's last coin.
		Assert.All(obstacles, o => Assert.Contains(o.transform.position.y, new[] { 0f, 1.1f, 2.3f }));
		Assert.All(coins, c => Assert.Equal(1.1f, c.transform.position.y));
		Assert.True(coins.All(c => c.transform.position.x > obstacles.Max(o => o.transform.position.x)));
		Assert.True(coins.All(c => c.transform.position.x < last.transform.position.x));

		// Moves the diver 8 units past the last coin and 1.1 lower; 0.1 s later that coin must be
		// inactive, and within 2.5 s a new last coin must appear farther ahead.
		Play.MoveTo(last.transform.position + new Vector3(8, -1.1f, 0));
		Play.Wait(0.1f);
		Assert.False(last.activeSelf);
		Play.Wait(2.5f);
		GameObject next = Assert.Single(Play.Active("LastCoin(Clone)"));
		Assert.True(next.transform.position.x > last.transform.position.x);
		Play.NoErrors();
	}

	[Fact]
	public void TouchingACoinCountsItAndAVacuumPullsCoinsIn()
	{
		Play.EnterMenu();
		// Picks the second item and confirms it in the menu before the run starts, so the vacuum
		// is active from the first frame and the small vacuum count reads 0.
		Play.Send("ItemList", "List2");
		Play.Send("Menu", "ByeButtonClick");
		InEnemyManager manager = Play.Quiet(Play.StartRun());
		Play.Wait(0.1f);
		Assert.True(Play.Find("Vacuum").activeSelf);
		Assert.Equal(0, InApp.m_Instance.vacuumSmall);
		Vector3 at = Play.Player.transform.position;
		// A coin 1 unit ahead is met within 0.5 s: the label becomes "001" and the saved total
		// reaches 1001, one more than the fresh world holds.
		GameObject coin = Play.Place(manager.coins[0], at + new Vector3(1, 0, 0));
		Play.Wait(0.5f);
		Assert.False(coin.activeSelf);
		Assert.Equal("001", Play.Label("CoinLabel"));
		Assert.Equal(1001, PlayerPrefs.GetInt("coin"));
		Assert.Equal("coin", SoundManager.sm.audioSound[0].lastOneShot.name);

		// This coin sits 1.5 units behind and 1.6 above the diver, off its path, so it can only
		// disappear if the vacuum pulls it in.
		GameObject far = Play.Place(manager.coins[0], Play.Player.transform.position + new Vector3(-1.5f, 1.6f, 0));
		Play.Wait(0.5f);
		Assert.False(far.activeSelf);
		Assert.Equal("002", Play.Label("CoinLabel"));
		Play.NoErrors();
	}
}

public class HazardTests
{
	[Fact]
	public void MissileWarningsTrackThePlayerThenFireAndTheLastQueuesTheNextVolley()
	{
		// Seed 3 gives a non-empty first volley; only the missile spawner fires, at 1 s.
		InEnemyManager manager = Play.Quiet(Play.EnterGame(3));
		manager.missaleMinTime = manager.missaleMaxTime = 1;
		Play.Wait(0.1f);
		Play.Unhittable();
		Play.Wait(2.1f);
		var warnings = Play.Active("WarningMissile(Clone)");
		Assert.NotEmpty(warnings);
		Assert.Equal(2.7f, warnings[0].transform.localPosition.x, 3);
		float y = warnings[0].transform.position.y;
		// Holding Jump for 1.5 s lifts the diver, and the first warning's y must follow it upward.
		Play.Down();
		Play.Wait(1.5f);
		Play.Up();
		Assert.True(warnings[0].transform.position.y > y);
		Play.Wait(3f);
		var missiles = Play.Active("Missile(Clone)");
		// By now the warnings have turned into at least two missiles, exactly one of them flagged
		// as the volley's last.
		Assert.True(missiles.Count >= 2);
		Assert.Single(missiles, m => m.GetComponent<missileMove>().lastMissail);
		Assert.Empty(Play.Active("WarningMissile(Clone)"));
		Transform newest = missiles[missiles.Count - 1].transform;
		float x = newest.position.x;
		Play.Wait(0.1f);
		Assert.True(newest.position.x < x);
		// Five seconds later every missile of that volley is inactive and a new set of warnings is
		// already showing.
		Play.Wait(5f);
		Assert.All(missiles, m => Assert.False(m.activeSelf));
		Assert.NotEmpty(Play.Active("WarningMissile(Clone)"));
		Play.NoErrors();

		// Seed 2's first volley is empty; the next one still comes.
		manager = Play.Quiet(Play.EnterGame(2));
		manager.missaleMinTime = manager.missaleMaxTime = 1;
		Play.Wait(0.1f);
		Play.Unhittable();
		Play.Wait(2.1f);
		// At 2.2 s no warning is shown for this seed; by 4.3 s one must be.
		Assert.Empty(Play.Active("WarningMissile(Clone)"));
		Play.Wait(2.1f);
		Assert.NotEmpty(Play.Active("WarningMissile(Clone)"));
	}

	[Fact]
	public void LaserSlidesInFiresAtThePlayersHeightAndHoldsTheOtherHazards()
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame());
		// The laser fires at 1 s and obstacles at 2 s, so the obstacle check at 5.6 s shows the
		// laser holding them back.
		manager.laserMinTime = manager.laserMaxTime = 1;
		manager.eleMinTime = manager.eleMaxTime = 2;
		Play.Wait(0.1f);
		Play.Unhittable();
		Play.Wait(3.5f);
		GameObject laser = Assert.Single(Play.Active("Laser(Clone)"));
		Assert.True(manager.laserOn);
		// At 3.6 s the emitter has slid in to local x -4.98 while the laser's collider is still
		// off.
		Assert.Equal(-4.98f, Play.Find("LeftEmitter").transform.localPosition.x, 2);
		Assert.False(laser.collider.enabled);
		Play.Wait(2f);
		Assert.True(laser.collider.enabled);
		Assert.True(Play.Find("Beam").activeInHierarchy);
		// While firing, the laser sits 0.28 above the diver's y.
		Assert.Equal(Play.Player.transform.position.y + 0.28f, laser.transform.position.y, 2);
		Assert.Empty(Play.Active("Obstacle(Clone)"));
		// After 1.6 s more the collider is off, 0.6 s later laserOn clears, and within 1.5 s after
		// that obstacles spawn again.
		Play.Wait(1.6f);
		Assert.False(laser.collider.enabled);
		Play.Wait(0.6f);
		Assert.False(manager.laserOn);
		Play.Wait(1.5f);
		Assert.NotEmpty(Play.Active("Obstacle(Clone)"));
		Play.NoErrors();

		// Seed 2 fires two beams at a high diver; both end, and one next laser is queued.
		manager = Play.Quiet(Play.EnterGame(2));
		manager.laserMinTime = manager.laserMaxTime = 1;
		Play.Wait(0.1f);
		Play.Unhittable();
		// Jump is held through the whole wait so the diver is high when the lasers fire.
		Play.Down();
		Play.Wait(3.5f);
		Assert.Equal(2, Play.Active("Laser(Clone)").Count);
		Play.Wait(9f);
		Assert.Equal(2, Play.Active("Laser(Clone)").Count);
		Play.Up();
	}
}

public class DeathTests
{
	/// <summary>
	/// Drops an obstacle prefab on the diver and waits 0.05 s so the hit registers before the
	/// caller checks the result.
	/// </summary>
	static void Hit(InEnemyManager manager)
	{
		Play.Place(manager.EnemyEle[0], Play.Player.transform.position);
		Play.Wait(0.05f);
	}

	[Fact]
	public void AHitDiverSlowsTimeOffersARevivalThenShowsTheEnd()
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		// Sets the run's coin count to 4, which the end panel must show as "COIN : 4".
		manager.CoinLabelUpdate(4);
		Hit(manager);
		Assert.Equal(PlayerJump.animType.die, Play.Player.GetComponent<PlayerJump>().at);
		Assert.True(Play.Player.GetComponent<PlayerAnim>().diverAnim["diver_Die"].enabled);
		// A hit slows time to 0.2 and opens the revive panel, which stays at 4.5 s and is gone by
		// 5.1 s, when normal time returns.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.True(Play.Find("RevivePanel").activeSelf);
		Play.Wait(4.5f);
		Assert.True(Play.Find("RevivePanel").activeSelf);
		Play.Wait(0.6f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Find("RevivePanel").activeSelf);
		Assert.True(manager.diePlayer);
		Assert.Matches("^POINT : 00[0-9]{2}$", Play.Label("EndPoint"));
		Assert.Equal("COIN : 4", Play.Label("EndCoin"));
		Play.NoErrors();
	}

	[Fact]
	public void ReviveSpendsALifeOrACrystalAndDoesNothingWithNoneLeft()
	{
		Play.Start("Loading");
		// Set after Start but before the first wait, so one life and one crystal are in place
		// before the loading level's first frame runs.
		PlayerPrefs.SetInt("life", 1);
		PlayerPrefs.SetInt("doubleCoinCrystal", 1);
		Play.Wait(7);
		InEnemyManager manager = Play.Quiet(Play.StartRun());
		manager.laserMinTime = manager.laserMaxTime = 1;
		Play.Wait(3.1f);
		GameObject laser = Assert.Single(Play.Active("Laser(Clone)"));
		PlayerJump diver = Play.Player.GetComponent<PlayerJump>();
		GameObject obstacle = Play.Place(manager.EnemyEle[0], Play.Player.transform.position + new Vector3(3, 0, 0));
		Hit(manager);
		Assert.Equal("1", Play.Label("LifeButton"));
		// The laser timer is pushed back before reviving so no fresh laser arrives after the
		// revive clears the current one.
		manager.laserMinTime = manager.laserMaxTime = 1000;
		// Spending the life clears the board: the obstacle ahead, the laser and laserOn all go,
		// one reset effect plays, and 1.1 s later the diver runs again at speed 4 or more.
		Play.Send("LifeButton", "HeartClick");
		Assert.Equal(0, InApp.m_Instance.life);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Find("RevivePanel").activeSelf);
		Assert.False(obstacle.activeSelf);
		Assert.False(laser.activeSelf);
		Assert.False(manager.laserOn);
		Assert.Single(Play.Active("ResetEffect(Clone)"));
		Play.Wait(1.1f);
		Assert.Equal(PlayerJump.animType.run, diver.at);
		Assert.True(diver.moveSpeed >= 4f);
		Assert.Empty(Play.Active("ResetEffect(Clone)"));

		Hit(manager);
		// The second death is revived with the crystal instead, leaving both counts at 0.
		Play.Send("CrystalButton", "HeartClick");
		Assert.Equal(0, InApp.m_Instance.doubleCoinCrystal);
		Assert.False(Play.Find("RevivePanel").activeSelf);
		Play.Wait(1.1f);

		Hit(manager);
		// With neither left, both buttons do nothing: the panel and slow time stay until the end
		// panel shows 5 s later.
		Play.Send("LifeButton", "HeartClick");
		Play.Send("CrystalButton", "HeartClick");
		Assert.True(Play.Find("RevivePanel").activeSelf);
		Assert.Equal(0.2f, Time.timeScale);
		Play.Wait(5);
		Assert.True(Play.Find("EndPanel").activeSelf);
		Play.NoErrors();
	}
}

public class PauseTests
{
	[Fact]
	public void PauseStopsTimeAndResumeCountsDownOnRealTime()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		// Pausing sets time scale to 0; the diver's x must not change over a one-second wait.
		Play.Send("PauseButton", "OnClick");
		float x = Play.Player.transform.position.x;
		Assert.Equal(0f, Time.timeScale);
		Play.Wait(1);
		Assert.Equal(x, Play.Player.transform.position.x);
		// After that second the pause animation has grown to scale 4 and faded to alpha 0 or less
		// while the small pause icon sits at 0.5.
		Assert.Equal(4f, Play.Find("PauseAni").transform.localScale.x, 3);
		Assert.True(Play.Get<UISprite>("PauseAni").alpha <= 0f);
		Assert.Equal(0.5f, Play.Find("SmallPause").transform.localScale.x, 3);
		// Resuming hides the board and starts a countdown that keeps time at 0: Num3 is gone by
		// 1.1 s, and by 3.2 s time is 1, the panel is hidden and the pause animation is back at
		// scale 1 and alpha 1.
		Play.Send("ResumeButton", "OnClick");
		Assert.False(Play.Find("PauseBoard").activeSelf);
		Play.Wait(1.1f);
		Assert.False(Play.Find("Num3").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Play.Wait(2.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Play.Find("PausePanel").activeSelf);
		Assert.Equal(1f, Play.Find("PauseAni").transform.localScale.x);
		Assert.Equal(1f, Play.Get<UISprite>("PauseAni").alpha);
		Play.Wait(0.5f);
		Assert.True(Play.Player.transform.position.x > x);

		// A second pause must start the countdown again from three, with Num2 showing after 1.1 s.
		Play.Send("PauseButton", "OnClick");
		Assert.True(Play.Find("PauseBoard").activeSelf);
		Play.Send("ResumeButton", "OnClick");
		Play.Wait(1.1f);
		Assert.False(Play.Find("Num3").activeSelf);
		Assert.True(Play.Find("Num2").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Play.Wait(2.1f);
		Assert.Equal(1f, Time.timeScale);
		Play.NoErrors();
	}

	[Fact]
	public void RetryReloadsTheRunAndQuitGoesToTheMenu()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		// Raising all three flags checks that Retry clears them and reloads "Game" at normal time.
		GameManager.gm._vacuum = GameManager.gm._reborn = GameManager.gm._crystal = true;
		Play.Send("PauseButton", "OnClick");
		Play.Send("RetryButton", "OnClick");
		Assert.Equal("Game", Host.level);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(GameManager.gm._vacuum || GameManager.gm._reborn || GameManager.gm._crystal);
		Play.Wait(1);
		Play.Send("PauseButton", "OnClick");
		Play.Send("QuitButton", "OnClick");
		Assert.Equal("Main", Host.level);
		Assert.Equal(1f, Time.timeScale);
		Play.NoErrors();
	}
}

public class SceneryTests
{
	[Fact]
	public void TilesLeavingTheViewJumpAheadWithTheirNextTexture()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(0.1f);
		Play.Unhittable();
		// Placing the diver at x 20 sends FloorTile0 to 150; at x 45 BackTile1 goes to 175, both
		// 130 units ahead of the diver's x.
		Play.MoveTo(new Vector3(20, 0, 14.5f));
		Play.Wait(0.1f);
		Assert.Equal(150f, Play.Find("FloorTile0").transform.position.x, 3);
		Assert.Equal("floor_1", Play.Get<MeshRenderer>("FloorTile0").material.mainTexture.name);
		// Back tiles alternate depth (16.2, 15.8) and whether their detail is shown, and each jump
		// brings the next texture.
		Assert.Equal(16.2f, Play.Find("BackTile0").transform.position.z, 3);
		Assert.False(Play.Find("BackDetail0").activeSelf);
		Play.MoveTo(new Vector3(45, 0, 14.5f));
		Play.Wait(0.1f);
		Assert.Equal(175f, Play.Find("BackTile1").transform.position.x, 3);
		Assert.Equal(15.8f, Play.Find("BackTile1").transform.position.z, 3);
		Assert.True(Play.Find("BackDetail1").activeSelf);
		Assert.Equal("back_2", Play.Get<MeshRenderer>("BackTile1").material.mainTexture.name);
		Play.NoErrors();
	}

	[Fact]
	public void MissilesAndLasersHittingThePlayerPlayTheirSoundAndEffect()
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		// A missile taken from the warning prefab is placed straight on the diver to trigger its
		// hit sound and effect.
		Play.Place(manager.warningMissale.GetComponent<warningMissile>().missileObject, Play.Player.transform.position);
		Play.Wait(0.05f);
		Assert.Equal("missile_hit", SoundManager.sm.audio.lastOneShot.name);
		Assert.Single(Play.Active("MissileHit(Clone)"));

		manager = Play.Quiet(Play.EnterGame());
		// Here the hit rule is kept, so by 5.4 s the laser has hit the diver and both hit effects
		// are active.
		manager.laserMinTime = manager.laserMaxTime = 1;
		Play.Wait(5.4f);
		Assert.Single(Play.Active("LaserHitEffect(Clone)"));
		Assert.Single(Play.Active("BeamHitEffect(Clone)"));
		Assert.Contains(SoundManager.sm.audio.lastOneShot.name, new[] { "laser_hit", "laser_beam_hit" });
		Play.NoErrors();
	}

	[Fact]
	public void UIResetRestoresAlphaAndScaleAndRestartsItsTweens()
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		Play.Place(manager.EnemyEle[0], Play.Player.transform.position);
		Play.Wait(1.1f);
		UISprite timer = Play.Get<UISprite>("ReviveTimer");
		// About a second after a hit, the revive timer's tween has it at alpha 0 and scale 0.5.
		Assert.Equal(0f, timer.alpha, 3);
		Assert.Equal(0.5f, timer.transform.localScale.x, 3);
		Play.Send("ReviveTimer", "OffObject");
		Assert.False(timer.gameObject.activeSelf);
		// Reactivating after OffObject resets alpha and scale to 1, and 0.5 s later alpha is
		// between 0.4 and 0.6, showing the tween restarted.
		timer.gameObject.SetActive(true);
		Assert.Equal(1f, timer.alpha);
		Assert.Equal(1f, timer.transform.localScale.x);
		Play.Wait(0.5f);
		Assert.InRange(timer.alpha, 0.4f, 0.6f);
		Play.NoErrors();
	}
}
