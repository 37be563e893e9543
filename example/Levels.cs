// The levels the scripts load, built in code as their scene files would be: "Loading" (the first
// scene), "Main" (the menu), "Test" (the speed panel) and "Game" (a run, in GameLevel.cs). Each
// makes only the objects and inspector values that the scripts look up or are given.
using UnityEngine;

public static partial class Levels
{
	public static void Register()
	{
		Host.AddLevel("Loading", Loading);
		Host.AddLevel("Main", Menu);
		Host.AddLevel("Test", Test);
		Host.AddLevel("Game", Game);
	}

	/// <summary>
	/// The managers that live on across loads, with a new player's starting amounts.
	/// </summary>
	static void Managers()
	{
		new GameObject("Uji").AddComponent<Uji>();
		CoinManager coins = new GameObject("CoinManager").AddComponent<CoinManager>();
		coins.coinName = "coin";
		coins.crystalName = "crystal";
		coins.basicCoin = 3000;
		coins.basicCrystal = 0;
		new GameObject("InApp").AddComponent<InApp>();
		new GameObject("SolriroStore").AddComponent<SolriroStore>();
	}

	static void Loading()
	{
		Managers();
		Make.Camera("LoadingCamera", "Untagged", true, 0, 0, -10, 1);
		Transform root = Make.UiRoot("LoadingRoot");

		// The loading map plays its animation once; its EndAnim event starts the fade.
		GameObject map = Make.Object("LoadingMap", root);
		AnimationClip loading = Make.Clip("loading", 3f, WrapMode.Once);
		AnimationEvent endAnim = new AnimationEvent();
		endAnim.time = loading.length;
		endAnim.functionName = "EndAnim";
		loading.AddEvent(endAnim);
		Make.Animation(map, loading).clip = loading;
		Make.Sprite<UITiledSprite>("LoadingBack", map.transform, "loading_back");
		Make.Sprite("Spinner", map.transform, "1").gameObject.AddComponent<LoadingUi>();
		UISprite fade = Make.Sprite("Fade", map.transform, "black");
		fade.alpha = 0;
		LoadingStart start = map.AddComponent<LoadingStart>();
		start.OffLoadingMap = map;
		start.fade = fade.gameObject;

		Make.Sprite("ExitNotice", root, "exit").gameObject.AddComponent<ExitStart>();
	}

	static void Menu()
	{
		Make.Camera("MenuCamera", "Untagged", true, 0, 0, -10, 1);
		Transform root = Make.UiRoot("MenuRoot");
		MenuUI menu = Make.Object("Menu", root).AddComponent<MenuUI>();

		menu.openMenu1 = Make.Object("OpenMenu1", root, 800, 52, 29).transform;
		menu.openMenu2 = Make.Object("OpenMenu2", root).transform;
		Transform page = menu.openMenu2;
		menu.itemButton = Make.Sprite("ItemButton", page, "item_button").transform;
		menu.crystalButton = Make.Sprite("CrystalButton", page, "crystal_button").transform;
		menu.itemList = Make.Object("ItemList", page).transform;
		menu.checkItem = List(menu.itemList, "Item");
		menu.crystalItemList = Make.Inactive(Make.Object("CrystalItemList", page)).transform;
		menu.checkCry = List(menu.crystalItemList, "Crystal");
		menu.missionPanel = Make.Inactive(Make.Sprite<UISlicedSprite>("MissionPanel", page, "mission").gameObject).transform;
		menu.moreSolriro = Make.Inactive(Make.Sprite<UISlicedSprite>("MoreGames", page, "more").gameObject).transform;
		menu.copyright = Make.Inactive(Make.Sprite<UISlicedSprite>("Copyright", page, "copyright").gameObject).transform;
		menu.otherClick = Make.Sprite("OtherClick", root, "other_click").gameObject;

		Make.Label("CoinTotal", root, "").gameObject.AddComponent<CoinUpdateScript>();
		Make.Label("CrystalTotal", root, "").gameObject.AddComponent<CryUpdate>();
		string[] counts = { "MegaCount", "VacuumSmallCount", "VacuumBigCount", "DoubleCoinCount", "LifeCount" };
		for (int i = 0; i < counts.Length; i++)
			Make.Label(counts[i], root, "0").gameObject.AddComponent<ItemCount>().itemname = (ItemCount.itemName)i;

		GameObject start = Make.Sprite("StartButton", root, "start").gameObject;
		start.AddComponent<StartClick>();
		start.AddComponent<StartBottonScale>();

		Localization localization = Make.Object("Localization", root).AddComponent<Localization>();
		localization.languages = new TextAsset[] { Make.Asset<TextAsset>("English"), Make.Asset<TextAsset>("Korean") };
		Make.Object("Language", root).AddComponent<LanguageSelection>();

		Make.Sprite("PressArea", root, "press").gameObject.AddComponent<MainClickSystem>().Target =
			Make.Inactive(Make.Sprite("PressGlow", root, "press_glow").gameObject);

		// Covers the menu until the loading screen fades it out.
		Make.Sprite("Null", root, "black");
	}

	/// <summary>
	/// A Checkbox over five buttons, named prefix1 to prefix5.
	/// </summary>
	static Checkbox List(Transform list, string prefix)
	{
		Checkbox checkbox = list.gameObject.AddComponent<Checkbox>();
		checkbox.button = new UIButton[5];
		for (int i = 0; i < 5; i++)
			checkbox.button[i] = Make.Sprite(prefix + (i + 1), list, "list_button").gameObject.AddComponent<UIButton>();
		return checkbox;
	}

	static void Test()
	{
		Managers();
		Make.Camera("TestCamera", "Untagged", true, 0, 0, -10, 1);
		// The panel sits under TestGUI, which lives on across loads.
		GameObject gui = Make.UiRoot("TestGUI").gameObject;
		TestGUI test = gui.AddComponent<TestGUI>();
		test.UITest = Make.Object("TestPanel", gui.transform);
		Make.Label("StartSpeed", test.UITest.transform, "").gameObject.AddComponent<StartSpeed>();
		Make.Label("UpSpeed", test.UITest.transform, "").gameObject.AddComponent<UpSpeed>();
		Make.Label("AccSpeed", test.UITest.transform, "").gameObject.AddComponent<AccSpeed>();
		Make.Label("IncreaseSpeed", test.UITest.transform, "").gameObject.AddComponent<IncreaseSpeed>();
	}
}
