// Stand-in for Unity's engine services (UnityEngine): time, input, saved values, levels, the log,
// yield instructions, message options and the attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal const float frameTime = 1f / 60f;
		static float scale = 1f;
		internal static double now;

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}

		public static float deltaTime { get { return frameTime * scale; } }

		/// <summary>
		/// The real frame, for what plays on while the game is paused.
		/// </summary>
		internal static float unscaledDeltaTime { get { return frameTime; } }

		public static float time { get { return (float)now; } }
	}

	public static class Input
	{
		static readonly HashSet<string> pressed = new HashSet<string>();
		static readonly HashSet<string> released = new HashSet<string>();
		static HashSet<string> down = new HashSet<string>();
		static HashSet<string> up = new HashSet<string>();

		public static bool GetButtonDown(string buttonName)
		{
			return down.Contains(buttonName);
		}

		public static bool GetButtonUp(string buttonName)
		{
			return up.Contains(buttonName);
		}

		/// <summary>
		/// The player presses the button; GetButtonDown answers true in the next frame.
		/// </summary>
		public static void Press(string buttonName) // host
		{
			pressed.Add(buttonName);
		}

		/// <summary>
		/// The player lets go of the button; GetButtonUp answers true in the next frame.
		/// </summary>
		public static void Release(string buttonName) // host
		{
			released.Add(buttonName);
		}

		internal static void NextFrame()
		{
			down = new HashSet<string>(pressed);
			up = new HashSet<string>(released);
			pressed.Clear();
			released.Clear();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		/// <summary>
		/// Forgets every saved value, as a fresh install would.
		/// </summary>
		internal static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Host.pendingLevel = name;
		}

		public static AsyncOperation LoadLevelAdditiveAsync(string name)
		{
			AsyncOperation operation = new AsyncOperation();
			Host.pendingAdditive.Add(new KeyValuePair<string, AsyncOperation>(name, operation));
			return operation;
		}

		/// <summary>
		/// No browser here: the address is logged.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.log.Add(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			string line = "ERROR " + message;
			Host.log.Add(line);
			Host.errors.Add(line);
		}
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public enum Space
	{
		World = 0,
		Self = 1
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {}
}
