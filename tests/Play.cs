// Drives the example's levels as a user would: a fresh, seeded world, the example's own commands,
// and lookups of what the scripts made.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static bool registered;

	public static void Start(string level, int seed = 1)
	{
		if (!registered)
		{
			Levels.Register();
			registered = true;
		}
		Host.Reset();
		Random.seed = seed;
		Host.Start(level);
	}

	/// <summary>
	/// From the loading screen to the menu.
	/// </summary>
	public static void EnterMenu(int seed = 1)
	{
		Start("Loading", seed);
		Wait(7);
	}

	/// <summary>
	/// From the loading screen, through the menu's start, into a run: the level is built and its
	/// first frame not yet run, so a test can set inspector values first.
	/// </summary>
	public static InEnemyManager EnterGame(int seed = 1)
	{
		EnterMenu(seed);
		return StartRun();
	}

	/// <summary>
	/// The menu's start button.
	/// </summary>
	public static InEnemyManager StartRun()
	{
		Send("StartButton", "OnClick");
		return InEnemyManager.enemymanager;
	}

	/// <summary>
	/// Spawners that wait longer than any test: only what a test turns on comes.
	/// </summary>
	public static InEnemyManager Quiet(InEnemyManager manager)
	{
		manager.eleMinTime = manager.eleMaxTime = 1000;
		manager.missaleMinTime = manager.missaleMaxTime = 1000;
		manager.laserMinTime = manager.laserMaxTime = 1000;
		manager.itemMinTime = manager.itemMaxTime = 1000;
		manager.bossApper = 1000;
		return manager;
	}

	/// <summary>
	/// A copy of a prefab where the scripts would place it.
	/// </summary>
	public static GameObject Place(GameObject prefab, Vector3 position)
	{
		return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	public static void Wait(float seconds)
	{
		Commands.Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
	}

	public static void Send(string objectName, string message, object value = null)
	{
		Commands.Run("send " + objectName + " " + message + (value == null ? "" : " " + value));
	}

	public static void Down() { Commands.Run("down Jump"); }
	public static void Up() { Commands.Run("up Jump"); }

	public static GameObject Find(string name)
	{
		return Host.SceneObjects().Find(o => o.name == name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static string Label(string name)
	{
		return Get<UILabel>(name).text;
	}

	public static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	public static List<GameObject> Active(string name)
	{
		return Host.SceneObjects().FindAll(o => o.name == name && o.activeInHierarchy);
	}

	/// <summary>
	/// Takes away the player's hit rule, for tests of what hazards do on their own.
	/// </summary>
	public static void Unhittable()
	{
		Object.Destroy(Player.GetComponent<HitPlayer>());
	}

	public static void MoveTo(Vector3 position)
	{
		Player.transform.position = position;
	}

	public static void NoErrors()
	{
		Assert.Empty(Host.errors);
	}
}
