/*
 * Drives boss fights and ordinary enemies through the Play helpers, advancing simulated time with
 * Play.Wait and checking scene state after each step, so every timing in a test counts from the
 * waits before it. Boss runs come from setting InEnemyManager.bossApper on a quieted run.
 * ArmedAgainstBossOne chains BossRun, TakeBossItem and a raised bossApper, so the payout and
 * reward tests start armed against one boss. Each test ends with Play.NoErrors.
 */
using UnityEngine;
using Xunit;

public class BossTests
{
	/// <summary>
	/// A run whose boss comes a second in; seed 1 brings boss 1, seed 2 boss 2.
	/// </summary>
	static InEnemyManager BossRun(int seed)
	{
		InEnemyManager manager = Play.Quiet(Play.EnterGame(seed));
		manager.bossApper = 1;
		return manager;
	}

	/// <summary>
	/// Boss 1 fought with the boss item's gun; the next boss is kept away.
	/// </summary>
	static InEnemyManager ArmedAgainstBossOne()
	{
		InEnemyManager manager = BossRun(3);
		// The 1.5 s wait lets the boss item appear before TakeBossItem looks it up.
		Play.Wait(1.5f);
		TakeBossItem();
		Play.Wait(5);
		// Raising bossApper once the boss is in keeps another boss from following this one, which
		// the payout and reward tests rely on.
		manager.bossApper = 1000;
		return manager;
	}

	static void TakeBossItem()
	{
		// Takes the first active BossItem clone, so this throws if none has spawned yet; the short
		// wait then lets the pickup register.
		Play.MoveTo(Play.Active("BossItem(Clone)")[0].transform.position);
		Play.Wait(0.05f);
	}

	/// <summary>
	/// The gun of the form the player is in.
	/// </summary>
	static PlayerFire Gun()
	{
		PlayerRoot root = Play.Player.GetComponent<PlayerRoot>();
		Assert.NotEqual(PlayerRoot.itemType.diver, root.it);
		// The array follows itemType after diver: itemType value 1 maps to index 0
		// (_armormanFire), value 5 to index 4 (_seabobFire). The assert above rules out diver,
		// whose index would be -1.
		return new[] { root._armormanFire, root._blowfishFire, root._endosFire, root._hoverFire, root._seabobFire }[(int)root.it - 1];
	}

	static GameObject Boss()
	{
		// BossItem(Clone) is excluded by name because it shares both the Boss prefix and the
		// (Clone) suffix.
		return Host.SceneObjects().Find(o => o.name.StartsWith("Boss") && o.name.EndsWith("(Clone)") && o.name != "BossItem(Clone)");
	}

	[Fact]
	public void BossOneComesAfterTheWarningSlidesInAndOutAndCallsAMissileWave()
	{
		InEnemyManager manager = BossRun(1);
		Play.Wait(0.5f);
		// An obstacle 8 units ahead, placed just before the boss arrives, must be gone once the
		// fight begins.
		GameObject obstacle = Play.Place(manager.EnemyEle[0], Play.Player.transform.position + new Vector3(8, 0, 0));
		Play.Wait(1);
		Assert.True(manager.bossOn);
		Assert.False(obstacle.activeSelf);
		Assert.Equal("Inner_Boss", SoundManager.sm.audio.clip.name);
		Assert.True(Play.Find("BossWarning").activeSelf);
		Assert.Equal(1.3f, Assert.Single(Play.Active("BossItem(Clone)")).transform.position.y);
		Play.Wait(5);
		Assert.False(Play.Find("BossWarning").activeSelf);
		GameObject boss = Boss();
		Assert.Equal("Boss1(Clone)", boss.name);
		// The boss is a child of the main camera, so the slide checks below read localPosition in
		// the camera's frame.
		Assert.Equal(Camera.main.transform, boss.transform.parent);
		Assert.True(Play.Find("BossBar").activeSelf);
		Play.Wait(1.5f);
		// Between this check and the one 3.5 s later the boss moves from local x 2.5 to 6, and the
		// boss bar moves right with it.
		Assert.Equal(2.5f, boss.transform.localPosition.x, 3);
		Vector3 bar = Play.Find("BossBar").transform.position;
		Play.Wait(3.5f);
		Assert.Equal(6f, boss.transform.localPosition.x, 3);
		Assert.True(Play.Find("BossBar").transform.position.x > bar.x);
		Assert.NotEmpty(Play.Active("WarningMissile(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void BossTwoBobsAndFiresAndTheBossItemArmsTheForm()
	{
		InEnemyManager manager = BossRun(2);
		Play.Wait(1.5f);
		TakeBossItem();
		// Taking the boss item turns on the gun of the current form at once.
		Assert.True(Gun().enabled);
		Play.Wait(2f);
		Assert.NotEmpty(Play.Active("Ball(Clone)"));
		Play.Wait(3.5f);
		GameObject boss = Boss();
		Assert.Equal("Boss2(Clone)", boss.name);
		float y = boss.transform.localPosition.y;
		Play.Wait(0.75f);
		// Only two samples 0.75 s apart, so a bob that returns to the same y at that interval
		// would fail this check.
		Assert.NotEqual(y, boss.transform.localPosition.y);
		Assert.NotEmpty(Play.Active("Missile(Clone)"));
		Play.NoErrors();
	}

	[Fact]
	public void AHitDuringTheBossKillsAndARevivalGivesAnArmedForm()
	{
		// Starts from Loading so the life count set below is in PlayerPrefs before the menu reads
		// it; the 7 s wait covers the loading screen.
		Play.Start("Loading");
		PlayerPrefs.SetInt("life", 1);
		Play.Wait(7);
		InEnemyManager manager = Play.StartRun();
		Play.Quiet(manager).bossApper = 1;
		Play.Wait(1.5f);
		TakeBossItem();
		Play.Wait(2f);
		// The missile of the warning wave is placed on the player: a hit while armed still kills
		// and drops back to the diver.
		Play.Place(manager.warningMissale.GetComponent<warningMissile>().missileObject, Play.Player.transform.position);
		Play.Wait(0.05f);
		Assert.True(Play.Find("Diver").activeSelf);
		Assert.Equal(PlayerJump.animType.die, Play.Player.GetComponent<PlayerJump>().at);
		Assert.True(Play.Find("RevivePanel").activeSelf);
		// Spends the single life to revive; the revived form must come back with its gun enabled.
		Play.Send("LifeButton", "HeartClick");
		Assert.True(Gun().enabled);
		Play.NoErrors();
	}

	[Fact]
	public void BallsWearTheBossDownAndItsDeathPaysOutAndRestartsTheRun()
	{
		InEnemyManager manager = ArmedAgainstBossOne();
		PlayerFire gun = Gun();
		GameObject boss = Boss();
		UISlider bar = Play.Get<UISlider>("BossBar");
		Play.Wait(1.5f);
		// Partway through, the bar sits strictly between full and empty; 1.5 s later it reads
		// exactly 0.
		Assert.InRange(bar.value, 0.01f, 0.99f);
		Play.Wait(1.5f);
		Assert.Equal(0f, bar.value);
		Assert.NotEmpty(Play.Active("BossBlast(Clone)"));
		Play.Wait(2f);
		// Uses the == operator of UnityEngine.Object, under which a destroyed object equals null,
		// rather than a plain reference check.
		Assert.True(boss == null);
		Assert.True(Play.Active("BossBlast(Clone)").Count > 5);
		Assert.False(manager.bossOn);
		Assert.False(gun.enabled);
		Assert.False(Play.Find("BossBar").activeSelf);
		// The kill pays 1000, shown by the single EatLabel, and pushes the distance past 1000.
		Assert.True(int.Parse(Play.Label("Distance")) > 1000);
		Assert.Equal("1000", Assert.Single(Play.Active("EatLabel(Clone)")).GetComponent<UILabel>().text);
		Assert.Equal("Inner_clear", SoundManager.sm.audio.clip.name);
		// Coins are counted now and again after the wait to show the restarted run spawns more.
		int coins = Play.Active("Coin(Clone)").Count + Play.Active("BigCoin(Clone)").Count;
		Play.Wait(3.5f);
		Assert.True(Play.Active("Coin(Clone)").Count + Play.Active("BigCoin(Clone)").Count > coins);
		Assert.Equal("Inner_Play", SoundManager.sm.audio.clip.name);
		Play.NoErrors();
	}

	[Fact]
	public void TouchingTheBossRewardAddsItsItem()
	{
		ArmedAgainstBossOne();
		Play.Wait(5.5f);
		GameObject reward = Host.SceneObjects().Find(o => o.name.StartsWith("Reward"));
		EatBossItem.itemstate state = reward.GetComponent<EatBossItem>().state;
		Play.MoveTo(reward.transform.position);
		Play.Wait(0.05f);
		Assert.False(reward.activeSelf);
		// The reward's state picks the counter by this array order: 0 doubleCoinCrystal, 1 life, 2
		// vacuumSmall; exactly that one must read 1.
		int[] counts = { InApp.m_Instance.doubleCoinCrystal, InApp.m_Instance.life, InApp.m_Instance.vacuumSmall };
		Assert.Equal(1, counts[(int)state]);
		Assert.Equal("reward", SoundManager.sm.audio.lastOneShot.name);
		Play.NoErrors();
	}
}

public class EnemyTests
{
	[Fact]
	public void EnemyEnergyDropsACoinAtZeroAndNewLifeBringsItBack()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		GameObject enemy = Play.Find("Enemy");
		Play.Send("Enemy", "HitDamage", 5f);
		Assert.True(enemy.activeSelf);
		// A hit of 5 leaves the bar at 0.75, so full energy is 20 and the 15 that follows empties
		// it exactly.
		Assert.Equal(0.75f, Play.Get<UISlider>("EnemyBar").value, 3);
		Play.Send("Enemy", "HitDamage", 15f);
		Assert.False(enemy.activeSelf);
		Assert.False(Play.Find("EnemyBar").activeSelf);
		Assert.Single(Play.Active("Coin(Clone)"));
		Assert.Single(Play.Active("EnemyBlast(Clone)"));
		enemy.SetActive(true);
		// NewLife goes to the reactivated enemy and must refill its bar to 1 and set it swimming
		// or biting.
		Play.Send("Enemy", "NewLife");
		Assert.True(Play.Find("EnemyBar").activeSelf);
		Assert.Equal(1f, Play.Get<UISlider>("EnemyBar").value);
		tk2dSpriteAnimator animator = enemy.GetComponent<tk2dSpriteAnimator>();
		Assert.True(animator.IsPlaying("swim") || animator.IsPlaying("bite"));
		// PetHitDamage and AllClearDie each kill at once and drop one more coin, so the coin count
		// climbs 1, 2, 3.
		Play.Send("Enemy", "PetHitDamage", 20f);
		Assert.False(enemy.activeSelf);
		Assert.Equal(2, Play.Active("Coin(Clone)").Count);
		enemy.SetActive(true);
		Play.Send("Enemy", "AllClearDie");
		Assert.False(enemy.activeSelf);
		Assert.Equal(3, Play.Active("Coin(Clone)").Count);
		Play.NoErrors();
	}

	[Fact]
	public void FloatingLabelsRiseFadeAndGo()
	{
		Play.Quiet(Play.EnterGame());
		Play.Wait(1);
		Play.Send("Player", "EatCoinitem", "Bonus");
		UILabel label = Assert.Single(Play.Active("EatLabel(Clone)")).GetComponent<UILabel>();
		Assert.Equal("Bonus", label.text);
		Assert.InRange(label.transform.localPosition.x, -640f, 640f);
		Assert.Equal(UILabel.Effect.Outline, label.effectStyle);
		// Only the green byte of the Color32 is compared, so float rounding of the orange outline
		// colour cannot fail the check.
		Assert.Equal(new Color32(255, 128, 0, 255).g, ((Color32)label.effectColor).g);
		float y = label.GetComponent<TweenPosition>().from.y;
		Play.Wait(2.1f);
		// After 2.1 s the label has risen 50 units from the TweenPosition start and faded to alpha
		// 0; 0.5 s later it is gone.
		Assert.Equal(y + 50, label.transform.localPosition.y, 2);
		Assert.Equal(0f, label.alpha, 2);
		Play.Wait(0.5f);
		Assert.Empty(Play.Active("EatLabel(Clone)"));

		Play.Send("Player", "UIEatCoinitem", "Life");
		Assert.Equal("Life", Assert.Single(Play.Active("EatLabel(Clone)")).GetComponent<UILabel>().text);
		Play.Send("Player", "EatCoinitem1", "Crystal");
		GameObject copy = Assert.Single(Play.Active("EatLabel1(Clone)"));
		// EatLabel1 copies come in at scale 28 and are gone within 2.6 s.
		Assert.Equal(28f, copy.transform.localScale.x);
		Play.Wait(2.6f);
		Assert.Empty(Play.Active("EatLabel1(Clone)"));
		Play.NoErrors();
	}
}
