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
	/// From the loading screen, through the menu's start, into a run.
	/// </summary>
	public static void EnterGame(int seed = 1)
	{
		EnterMenu(seed);
		Send("StartButton", "OnClick");
		Wait(0.1f);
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

	public static void NoErrors()
	{
		Assert.Empty(Host.errors);
	}
}
