// The "Game" level: a run, built as its scene file would be. The play plane is z 14.5, the floor's
// top is at y -0.5 and the ceiling's bottom at y 3.2; the camera sits at z -1 so that what the
// scripts place under it at local z 15.5 is on the play plane.
using UnityEngine;

public static partial class Levels
{
	/// <summary>
	/// Builds in dependency order: cameras and the UI root first, since labels hang under ui; the
	/// ball prefab before Player, whose guns fire it; the distance label before Enemies, whose end
	/// panel reads it.
	/// </summary>
	static void Game()
	{
		// 3.2 high each way and 5.7 wide at 16:9: the diver, 5 behind the camera, the floor and the
		// ceiling are in view.
		Camera view = Make.Camera("MainCamera", "MainCamera", false, 5, 1.35f, -1, 3.2f);
		view.gameObject.AddComponent<MovePlayerCamera>();
		CameraShake shake = view.gameObject.AddComponent<CameraShake>();
		shake.shakeTime = 0.3f;
		shake.shakeDist = 0.1f;
		// The UI camera sees only layer 8; with size 1 it shows 2 units high, and UiRoot's scale
		// of 1/360 makes those 2 units 720 local units, one per pixel of a 720-high screen.
		Make.Camera("UICamera", "2dui", true, 0, 0, -10, 1);
		Transform ui = Make.UiRoot("GameUI");

		// Centred at y -1 with height 1, the floor's top is at -0.5; it is a solid collider, not a
		// trigger, 100000 wide along x and 10 deep around the play plane.
		GameObject floor = Make.Object("Floor", null, 0, -1, 14.5f);
		floor.tag = "under";
		Make.Box(floor, false, 100000, 1, 10);
		// Centred at 3.7 with height 1, the ceiling's bottom is at 3.2.
		Make.Box(Make.Object("Ceiling", null, 0, 3.7f, 14.5f), false, 100000, 1, 10);
		// Empty markers at the floor top and ceiling bottom, handed to the player's shadow and to
		// the enemy manager.
		Transform underPlane = Make.Object("UnderPlane", null, 0, -0.5f, 14.5f).transform;
		Transform upPlane = Make.Object("UpPlane", null, 0, 3.2f, 14.5f).transform;

		GameObject soundObject = Make.Object("SoundManager", null);
		soundObject.AddComponent<AudioSource>();
		SoundManager sound = soundObject.AddComponent<SoundManager>();
		sound.Inner_Play = Make.Asset<AudioClip>("Inner_Play");
		sound.Inner_Boss = Make.Asset<AudioClip>("Inner_Boss");
		sound.Inner_clear = Make.Asset<AudioClip>("Inner_clear");
		// Three more AudioSources on children Sound0 to Sound2, besides the one on the
		// SoundManager object itself.
		sound.audioSound = new AudioSource[3];
		for (int i = 0; i < 3; i++)
			sound.audioSound[i] = Make.Object("Sound" + i, soundObject.transform).AddComponent<AudioSource>();
		new GameObject("GameManager").AddComponent<GameManager>();

		Background();
		UILabel distance = Make.Label("Distance", ui, "0000");
		distance.tag = "point";
		distance.gameObject.AddComponent<DistancePoint>();
		UILabel eatLabel = Make.Label("EatLabel", ui, "");
		// "eatItem" and "eatitem1" differ in letter case as well as the digit; tags are matched
		// exactly.
		eatLabel.tag = "eatItem";
		Make.Label("EatLabel1", ui, "").tag = "eatitem1";

		// The ball is a trigger sphere of radius 0.15 with a Rigidbody; Unity reports trigger
		// contacts only when one of the two colliders has a Rigidbody.
		GameObject ball = Make.Prefab("Ball");
		ball.tag = "ball";
		Make.Sphere(ball, true, 0.15f);
		ball.AddComponent<Rigidbody>();
		FireMove fire = ball.AddComponent<FireMove>();
		fire.effectObject = Make.Effect("BallHit");
		fire.hitSound = Make.Asset<AudioClip>("ball_hit");

		Player(ui, upPlane, underPlane, ball);
		Enemies(ui, upPlane, underPlane, distance.gameObject);
		Pause(ui);

		// Centred at y 1.35, halfway between floor top and ceiling bottom: (-0.5 + 3.2) / 2 =
		// 1.35. Radius 1.7 spans 3.4 of that 3.7 band, 7 units behind the diver's start at x 0.
		GameObject sphere = Make.Object("DestroySphere", null, -7, 1.35f, 14.5f);
		Make.Sphere(sphere, true, 1.7f);
		sphere.AddComponent<Rigidbody>();
		sphere.AddComponent<DestroySphere>();
	}

	/// <summary>
	/// Six floor tiles and six back tiles, 25 wide, that leap ahead as they leave the view.
	/// </summary>
	static void Background()
	{
		// One texture array per kind is shared by all six tiles of that kind; backGroundCount
		// gives each tile its own starting index.
		Texture2D[] floors = new Texture2D[6];
		Texture2D[] backs = new Texture2D[6];
		for (int i = 0; i < 6; i++)
		{
			floors[i] = Make.Asset<Texture2D>("floor_" + i);
			backs[i] = Make.Asset<Texture2D>("back_" + i);
		}
		for (int i = 0; i < 6; i++)
		{
			// Tiles at x 0, 25, ..., 125, each 25 wide, sit edge to edge from -12.5 to 137.5. A
			// floor tile centred at -1.5 and 2 high spans -2.5 to -0.5, so its top meets the
			// floor's top; z 15 puts it just behind the play plane.
			GameObject tile = Make.Object("FloorTile" + i, null, 25 * i, -1.5f, 15);
			tile.transform.localScale = new Vector3(25, 2, 1);
			tile.AddComponent<MeshRenderer>();
			MapMove floorMove = tile.AddComponent<MapMove>();
			floorMove.backGround = floors;
			floorMove.backGroundCount = i;
			floorMove.isFloor = true;

			// A back tile centred at 1.35 and 5 high spans -1.15 to 3.85, at z 16 behind the floor
			// tiles.
			GameObject back = Make.Object("BackTile" + i, null, 25 * i, 1.35f, 16);
			back.transform.localScale = new Vector3(25, 5, 1);
			back.AddComponent<MeshRenderer>();
			Make.Object("BackDetail" + i, back.transform);
			MapMove backMove = back.AddComponent<MapMove>();
			backMove.backGround = backs;
			backMove.backGroundCount = i;
		}
	}

	/// <summary>
	/// Looping clips last 0.8 s and one-shot clips 0.5 s; the death and transform clips are given 1
	/// s directly.
	/// </summary>
	static AnimationClip Loop(string name)
	{
		return Make.Clip(name, 0.8f, WrapMode.Loop);
	}

	static AnimationClip Once(string name)
	{
		return Make.Clip(name, 0.5f, WrapMode.Once);
	}

	/// <summary>
	/// A form's model under the player, with its clips; hidden until the form is taken.
	/// </summary>
	static Animation Model(string name, Transform player, params AnimationClip[] clips)
	{
		// The object is deactivated before its Animation is added, so every form model starts
		// hidden with its clips already in place.
		return Make.Animation(Make.Inactive(Make.Object(name, player)), clips);
	}

	static void Player(Transform ui, Transform upPlane, Transform underPlane, GameObject ball)
	{
		// Turning 90 degrees about y points the player's local +z along world +x. The controller,
		// 1 high and centred at y 0, spans -0.5 to 0.5, so its bottom rests on the floor's top.
		GameObject player = Make.Object("Player", null, 0, 0, 14.5f);
		player.tag = "Player";
		player.transform.eulerAngles = new Vector3(0, 90, 0);
		CharacterController character = player.AddComponent<CharacterController>();
		character.radius = 0.3f;
		character.height = 1f;
		Transform t = player.transform;

		PlayerAnim anim = player.AddComponent<PlayerAnim>();
		anim.diver_Run = Loop("diver_Run");
		anim.diver_Down = Loop("diver_Down");
		anim.diver_UnderAnim = Once("diver_UnderAnim");
		anim.diver_Upanim = Loop("diver_Upanim");
		anim.diver_UpHit = Once("diver_UpHit");
		anim.diver_Die = Make.Clip("diver_Die", 1f, WrapMode.Once);
		// The diver is made with Make.Object rather than Model, so it is the one body that starts
		// active; its default clip is the run.
		anim.diverAnim = Make.Animation(Make.Object("Diver", t), anim.diver_Run, anim.diver_Down, anim.diver_UnderAnim,
			anim.diver_Upanim, anim.diver_UpHit, anim.diver_Die);
		anim.diverAnim.clip = anim.diver_Run;

		anim.ArmorTrans = Model("ArmorTrans", t, Make.Clip("Armor_Trans", 1f, WrapMode.Once));
		anim.armor_Run = Loop("armor_Run");
		anim.armor_Down = Loop("armor_Down");
		anim.armor_Under = Once("armor_Under");
		anim.armor_Upanim = Loop("armor_Upanim");
		anim.armor_UpHit = Once("armor_UpHit");
		anim.armor_item = Once("armor_item");
		anim.ArmorAnim = Model("Armor", t, anim.armor_Run, anim.armor_Down, anim.armor_Under, anim.armor_Upanim, anim.armor_UpHit, anim.armor_item);

		anim.blowfishTrans = Model("BlowfishTrans", t, Make.Clip("blowfish_transform", 1f, WrapMode.Once));
		anim.blowfish_Run = Loop("blowfish_Run");
		anim.blowfish_jump = Once("blowfish_jump");
		anim.blowfish_land = Once("blowfish_land");
		anim.blowfishAnim = Model("Blowfish", t, anim.blowfish_Run, anim.blowfish_jump, anim.blowfish_land);
		anim.blowfishSound = Make.Asset<AudioClip>("blowfish");

		anim.endoscop_trans = Make.Clip("endoscope_trans", 1f, WrapMode.Once);
		anim.endoscopAnim = Model("Endoscope", t, anim.endoscop_trans);
		GameObject head = Make.Object("EndoscopeHead", anim.endoscopAnim.transform);
		anim.endoscopTail = new GameObject[3];
		// Chains the tail: Tail1 follows the player, Tail2 follows Tail1 and Tail3 follows Tail2,
		// since leader moves on to each new tail.
		Transform leader = t;
		for (int i = 0; i < 3; i++)
		{
			// Local z -0.3, -0.6 and -0.9 under the turned player lie along world -x, behind the
			// diver; following and tilting start disabled.
			GameObject tail = Make.Object("Tail" + (i + 1), anim.endoscopAnim.transform, 0, 0, -0.3f * (i + 1));
			tail.AddComponent<EndoscopeTail>();
			SmoothFollow2D follow = tail.AddComponent<SmoothFollow2D>();
			follow.target = leader;
			follow.smoothTime = 0.1f;
			follow.enabled = false;
			tailMove tilt = tail.AddComponent<tailMove>();
			tilt.target = leader;
			tilt.enabled = false;
			anim.endoscopTail[i] = tail;
			leader = tail.transform;
		}

		anim.hover_Trans = Model("HoverTrans", t, Make.Clip("hover_trans", 1f, WrapMode.Once));
		anim.hover_Run = Loop("hover_Run");
		anim.hover_Down = Once("hover_Down");
		anim.hover_boardAnim = Model("HoverBoard", t, anim.hover_Run, anim.hover_Down);

		anim.seaTrans = Model("SeabobTrans", t, Make.Clip("seabob_trans", 1f, WrapMode.Once));
		anim.sea_Run = Loop("sea_Run");
		anim.sea_jump = Once("sea_jump");
		anim.seaAnim = Model("Seabob", t, anim.sea_Run, anim.sea_jump);
		anim.seabobSound = Make.Asset<AudioClip>("seabob");

		PlayerRoot root = player.AddComponent<PlayerRoot>();
		// Five guns, one per form, all sharing the ball prefab; each sits 0.4 ahead on local z,
		// which is world +x, and starts disabled.
		PlayerFire[] guns = new PlayerFire[5];
		string[] gunNames = { "ArmorGun", "BlowfishGun", "EndoscopeGun", "HoverGun", "SeabobGun" };
		for (int i = 0; i < 5; i++)
		{
			guns[i] = Make.Object(gunNames[i], t, 0, 0, 0.4f).AddComponent<PlayerFire>();
			guns[i].fireObject = ball;
			guns[i].enabled = false;
		}
		// The guns array and the five fields both follow the gunNames order.
		root._armormanFire = guns[0];
		root._blowfishFire = guns[1];
		root._endosFire = guns[2];
		root._hoverFire = guns[3];
		root._seabobFire = guns[4];
		// Two vacuum triggers, radius 2 and 3.5, share the "vacuum" tag and start inactive.
		root.vacuum = Make.Inactive(Make.Object("Vacuum", t));
		root.vacuum.tag = "vacuum";
		Make.Sphere(root.vacuum, true, 2f);
		root.vacuumB = Make.Inactive(Make.Object("VacuumBig", t));
		root.vacuumB.tag = "vacuum";
		Make.Sphere(root.vacuumB, true, 3.5f);

		PlayerJump jump = player.AddComponent<PlayerJump>();
		jump.particleBubble = Make.Object("Bubble", t);
		jump.particleBubble.AddComponent<ParticleSystem>();
		jump.particleBublefire = Make.Object("BubbleFire", t);
		jump.changeBackEffectAnim = Make.Effect("ChangeEffect");
		GameObject reset = Make.Prefab("ResetEffect");
		// 12 frames at 12 fps make a one-second one-shot.
		Make.Animator(reset, Make.SpriteClip("reset", 12, 12, tk2dSpriteAnimationClip.WrapMode.Once));
		jump.resetEffectAnim = reset;

		ArmorMan armor = player.AddComponent<ArmorMan>();
		GameObject jet = Make.Object("ArmorJet", t, 0, -0.4f, 0);
		// The jet sits 0.4 below the player's centre; 4 frames at 12 fps loop every third of a
		// second.
		armor.effectAnim = new tk2dSpriteAnimator[] { Make.Animator(jet, Make.SpriteClip("jet", 4, 12, tk2dSpriteAnimationClip.WrapMode.Loop)) };
		armor.DownEffect = Make.Effect("ArmorDownEffect");
		player.AddComponent<BlowFish>().touchEffect = Make.Effect("BlowTouchEffect");
		player.AddComponent<Endoscops>().endorObject = head;
		Hover hover = player.AddComponent<Hover>();
		hover.touchEffect = Make.Effect("HoverTouchEffect");
		hover.hoverClickSound = Make.Asset<AudioClip>("hover_click");
		player.AddComponent<Seabob>();

		player.AddComponent<HitPlayer>().effect = Make.Effect("HitEffect");

		ItemUI banner = player.AddComponent<ItemUI>();
		banner.rootUI = Make.Object("ItemBanner", ui);
		banner.back1 = Make.Sprite("BannerBack", banner.rootUI.transform, "armo_01");
		banner.backText2 = Make.Sprite("BannerText", banner.rootUI.transform, "armo_03");
		// The text and character sprites start at x 800 and -800 UI pixels; at 16:9 the 720-high
		// screen is 1280 wide, so both lie beyond its edges at ±640.
		banner.backText2.transform.localPosition = new Vector3(800, -110, 0);
		banner.backCharacter3 = Make.Sprite("BannerCharacter", banner.rootUI.transform, "armo_04");
		banner.backCharacter3.transform.localPosition = new Vector3(-800, -110, 0);

		// The 0.2-high box centred 0.45 below the player spans -0.55 to -0.35, reaching 0.05 below
		// the floor's top.
		GameObject foot = Make.Object("Foot", t, 0, -0.45f, 0);
		foot.tag = "foot";
		Make.Box(foot, true, 0.4f, 0.2f, 0.4f);
		FootDustParticle dust = foot.AddComponent<FootDustParticle>();
		dust.footdust = Make.Effect("FootDust");
		dust.FootClip = Make.Asset<AudioClip>("foot");
		foot.AddComponent<FootStep>();

		shadow shade = player.AddComponent<shadow>();
		// The shadow sprite is a top-level object at the floor's top height, not a child of the
		// player.
		shade.shadowTexture = Make.Object("Shadow", null, 0, -0.5f, 14.5f).AddComponent<tk2dSprite>();
		shade.upflow = upPlane;
		shade.underflow = underPlane;
		player.AddComponent<ItemEatManager>();
	}

	static void Enemies(Transform ui, Transform upPlane, Transform underPlane, GameObject distance)
	{
		InEnemyManager manager = Make.Object("EnemyManager", null).AddComponent<InEnemyManager>();
		manager.underPlane = underPlane;
		manager.upPlane = upPlane;

		GameObject obstacle = Make.Prefab("Obstacle");
		obstacle.tag = "enemy";
		// The obstacle is a trigger box tagged "enemy", 2 deep around the play plane; it is the
		// only entry in EnemyEle.
		Make.Box(obstacle, true, 0.8f, 0.8f, 2);
		Make.Object("ObstacleModel", obstacle.transform).AddComponent<MeshRenderer>();
		obstacle.AddComponent<RandomEle>();
		manager.EnemyEle = new GameObject[] { obstacle };

		// The same Coin prefab feeds coins, the first entry of bossCoin and the mid enemy's coin
		// list; BigCoin counts 5 and LastCoin is a separate prefab counting 1.
		GameObject coin = Coin("Coin", 1);
		manager.coins = new GameObject[] { coin };
		GameObject lastCoin = Coin("LastCoin", 1);
		lastCoin.AddComponent<LastCoin>();
		manager.LastCoins = new GameObject[] { lastCoin };
		manager.bossCoin = new GameObject[] { coin, Coin("BigCoin", 5) };

		// Both are built by Pickup and differ only in name.
		manager.itemBox = Pickup("ItemBox");
		manager.bossItem = Pickup("BossItem");

		// One missile prefab, speed 6, serves the warning launcher and both bosses.
		GameObject missile = Make.Prefab("Missile");
		missile.tag = "enemy";
		Make.Box(missile, true, 0.6f, 0.3f, 2);
		missileMove flight = missile.AddComponent<missileMove>();
		flight.moveSpeed = 6f;
		flight.effectObject = Make.Effect("MissileHit");
		flight.hitSound = Make.Asset<AudioClip>("missile_hit");
		GameObject warning = Make.Prefab("WarningMissile");
		warningMissile alarm = warning.AddComponent<warningMissile>();
		alarm.missileObject = missile;
		// The launch point sits 0.5 to the left of the warning object.
		alarm.firePos = Make.Object("FirePos", warning.transform, -0.5f, 0, 0).transform;
		alarm.warning = Make.Object("Warning", warning.transform).transform;
		alarm.wave = Make.Object("Wave", warning.transform);
		alarm.WarningClip = Make.Asset<AudioClip>("warning");
		alarm.shootClip = Make.Asset<AudioClip>("missile_shoot");
		manager.warningMissale = warning;

		manager.laser = Laser();

		manager.coinlabel = Make.Label("CoinLabel", ui, "000");
		manager.coinPre = Make.Sprite("CoinIcon", ui, "coin").transform;
		// The "WARNING" label starts inactive.
		manager.bossApperText = Make.Inactive(Make.Label("BossWarning", ui, "WARNING").gameObject);
		manager.bossApperText.AddComponent<LeftRightMove>();
		// Boss order in the array is Boss1, then Boss2.
		manager.bossObject = new GameObject[] { Boss1(missile), Boss2(missile) };

		GameObject revive = Make.Inactive(Make.Object("RevivePanel", ui));
		Make.Label("LifeButton", revive.transform, "0").gameObject.AddComponent<HeartNum>();
		Make.Label("CrystalButton", revive.transform, "0").gameObject.AddComponent<CrystalNum>();
		GameObject timer = Make.Sprite("ReviveTimer", revive.transform, "timer").gameObject;
		// The revive timer fades to alpha 0 and shrinks to half size, and UIReset is given a scale
		// of one.
		TweenAlpha fade = timer.AddComponent<TweenAlpha>();
		fade.to = 0;
		TweenScale shrink = timer.AddComponent<TweenScale>();
		shrink.to = new Vector3(0.5f, 0.5f, 1);
		timer.AddComponent<UIReset>().localScale = Vector3.one;
		manager.resetUI = revive;

		// The end panel starts inactive; EndPoint reads the distance label object and writes into
		// the EndCoin label.
		GameObject ending = Make.Inactive(Make.Object("EndPanel", ui));
		UILabel endCoin = Make.Label("EndCoin", ending.transform, "");
		EndPointAndCoin end = Make.Label("EndPoint", ending.transform, "").gameObject.AddComponent<EndPointAndCoin>();
		end.distanceInfo = distance;
		end.coinlabel = endCoin;
		manager.Endding = ending;

		// The root tagged "pro" stays active while the boss bar under it starts inactive.
		GameObject bar = Make.Object("BossBarRoot", ui);
		bar.tag = "pro";
		GameObject slider = Make.Inactive(Make.Object("BossBar", bar.transform));
		slider.AddComponent<UISlider>();
		slider.AddComponent<EnemyUI>();
		Make.Sprite<UIFilledSprite>("BossBarFill", slider.transform, "bar");

		// The mid enemy is a scene object, not a prefab, placed 30 units ahead of the diver's
		// start; "swim", the first clip, is its default, and its bar floats 0.6 above it.
		GameObject enemy = Make.Object("Enemy", null, 30, 1.1f, 14.5f);
		Make.Animator(enemy, Make.SpriteClip("swim", 4, 8, tk2dSpriteAnimationClip.WrapMode.Loop),
			Make.SpriteClip("bite", 4, 8, tk2dSpriteAnimationClip.WrapMode.Loop));
		EnemyEnerge energy = enemy.AddComponent<EnemyEnerge>();
		energy.coin = new GameObject[] { coin };
		energy.boomEffect = Make.Effect("EnemyBlast");
		energy.sliderEnergy = Make.Object("EnemyBar", enemy.transform, 0, 0.6f, 0).AddComponent<UISlider>();
		enemy.AddComponent<MidBossUpdown>();
	}

	static GameObject Coin(string name, int count)
	{
		GameObject coin = Make.Prefab(name);
		coin.tag = "coin";
		Make.Sphere(coin, true, 0.25f);
		CoinRot rot = coin.AddComponent<CoinRot>();
		rot.eatItemSound = Make.Asset<AudioClip>("coin");
		rot.coinCount = count;
		return coin;
	}

	/// <summary>
	/// An item box or the boss item: taking it turns the diver into a form.
	/// </summary>
	static GameObject Pickup(string name)
	{
		GameObject box = Make.Prefab(name);
		Make.Sphere(box, true, 0.4f);
		box.AddComponent<EatItemBox>();
		return box;
	}

	static GameObject Laser()
	{
		GameObject laser = Make.Prefab("Laser");
		laser.tag = "enemy";
		// The laser trigger box is 12 wide, spanning -6 to 6; the beam child carries its own box
		// of the same size.
		Make.Box(laser, true, 12, 0.15f, 2);
		laserTrigger beam = laser.AddComponent<laserTrigger>();
		GameObject shot = Make.Object("Beam", laser.transform);
		beam.animator = Make.Animator(shot, Make.SpriteClip("run", 4, 12, tk2dSpriteAnimationClip.WrapMode.Loop));
		Make.Box(shot, true, 12, 0.15f, 2);
		LaserHitSound hit = shot.AddComponent<LaserHitSound>();
		hit.hitSound = Make.Asset<AudioClip>("laser_beam_hit");
		hit.hitEffect = Make.Effect("BeamHitEffect");
		// The emitters at ±7 lie one unit beyond each end of the box; each charge clip runs 12
		// frames at 12 fps, one second.
		beam.leftTrans = Make.Object("LeftEmitter", laser.transform, -7, 0, 0).transform;
		beam.rightTrans = Make.Object("RightEmitter", laser.transform, 7, 0, 0).transform;
		beam.leftAnim = Make.Animator(Make.Object("LeftCharge", beam.leftTrans), Make.SpriteClip("charge", 12, 12, tk2dSpriteAnimationClip.WrapMode.Once));
		beam.rightAnim = Make.Animator(Make.Object("RightCharge", beam.rightTrans), Make.SpriteClip("charge", 12, 12, tk2dSpriteAnimationClip.WrapMode.Once));
		beam.laser_shootClip = Make.Asset<AudioClip>("laser_shoot");
		beam.laserHitSound = Make.Asset<AudioClip>("laser_hit");
		beam.hitEffect = Make.Effect("LaserHitEffect");
		return laser;
	}

	/// <summary>
	/// What a boss drops: a crystal, a life or a small vacuum.
	/// </summary>
	static GameObject[] Rewards()
	{
		string[] names = { "RewardCrystal", "RewardLife", "RewardVacuum" };
		GameObject[] rewards = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			rewards[i] = Make.Prefab(names[i]);
			Make.Sphere(rewards[i], true, 0.4f);
			EatBossItem item = rewards[i].AddComponent<EatBossItem>();
			// The state is the index cast to the enum, so the names array pairs with the enum's
			// first three values in order.
			item.state = (EatBossItem.itemstate)i;
			item.speed = 0.5f;
			item.eatClip = Make.Asset<AudioClip>("reward");
		}
		return rewards;
	}

	static Transform[] BlastPoints(GameObject boss)
	{
		Transform[] points = new Transform[3];
		for (int i = 0; i < 3; i++)
			points[i] = Make.Object("BlastPoint" + i, boss.transform, 0.5f * (i - 1), 0.5f * (i - 1), 0).transform;
		return points;
	}

	/// <summary>
	/// A boss prefab: tall enough that the balls meet it at any height, and with ItemEatManager for
	/// the points label it shows when it dies.
	/// </summary>
	static GameObject BossPrefab(string name)
	{
		GameObject boss = Make.Prefab(name);
		Make.Box(boss, true, 2, 4, 4);
		boss.AddComponent<ItemEatManager>();
		return boss;
	}

	static GameObject Boss1(GameObject missile)
	{
		// Each boss gets its own blast points and its own set of reward prefabs.
		GameObject boss = BossPrefab("Boss1");
		Boss1Move move = boss.AddComponent<Boss1Move>();
		move.bossMissail = missile;
		move.smr = Make.Object("Boss1Model", boss.transform).AddComponent<SkinnedMeshRenderer>();
		move.Effect = Make.Effect("BossBlast");
		move.RadomPos = BlastPoints(boss);
		move.bossDieItem = Rewards();
		move.effectSound = Make.Asset<AudioClip>("boss_blast");
		return boss;
	}

	static GameObject Boss2(GameObject missile)
	{
		GameObject boss = BossPrefab("Boss2");
		Boss2Move move = boss.AddComponent<Boss2Move>();
		move.bossMissail = missile;
		move.smr = Make.Object("Boss2Model", boss.transform).AddComponent<MeshRenderer>();
		move.Effect = Make.Effect("BossBlast");
		move.RadomPos = BlastPoints(boss);
		move.bossDieItem = Rewards();
		move.effectSound = Make.Asset<AudioClip>("boss_blast");
		return boss;
	}

	/// <summary>
	/// The pause button and its panel: the board that fades in, the 3-2-1 countdown and the
	/// resume, retry and quit buttons.
	/// </summary>
	static void Pause(Transform ui)
	{
		// The panel starts inactive; the pause button holds a reference to it.
		GameObject panel = Make.Inactive(Make.Object("PausePanel", ui));
		GameObject button = Make.Sprite("PauseButton", ui, "pause").gameObject;
		button.AddComponent<PauseButton>().pausePanel = panel;
		PauseManager pause = panel.AddComponent<PauseManager>();
		GameObject board = Make.Sprite<UISlicedSprite>("PauseBoard", panel.transform, "pause_board").gameObject;
		// Shows the board again after a resume has hidden it.
		button.AddComponent<UIButtonActivate>().target = board;
		pause.pauseAni = Make.Sprite("PauseAni", board.transform, "pause_big").gameObject;
		pause.pauseAni2 = Make.Sprite("PauseAni2", board.transform, "pause_glow").gameObject;
		pause.smallPause = Make.Sprite("SmallPause", board.transform, "pause_small").gameObject;
		// Resume gets the board to hide.
		ResumeButton resume = Make.Sprite("ResumeButton", panel.transform, "resume").gameObject.AddComponent<ResumeButton>();
		resume.pausePanelOff = board;
		GameObject[] numbers = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// For i = 0, 1, 2 this makes Num3, Num2 and Num1 with sprites "3", "2" and "1", each
			// at a tenth of full size and inactive.
			numbers[i] = Make.Inactive(Make.Sprite("Num" + (3 - i), panel.transform, (3 - i).ToString()).gameObject);
			numbers[i].transform.localScale = new Vector3(0.1f, 0.1f, 1);
		}
		// Num1 receives numbers[0], which is the "3" sprite, and Num3 the "1".
		resume.Num1 = numbers[0];
		resume.Num2 = numbers[1];
		resume.Num3 = numbers[2];
		// Retry and quit are given no fields.
		Make.Sprite("RetryButton", panel.transform, "retry").gameObject.AddComponent<RetryButton>();
		Make.Sprite("QuitButton", panel.transform, "quit").gameObject.AddComponent<QuitButton>();
	}
}
