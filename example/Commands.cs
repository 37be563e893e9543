// The commands the example reads: wait, down, up, send and show (see README.md).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Runs one command line; returns what it prints.
	/// </summary>
	public static string Run(string line)
	{
		// Splitting on spaces and tabs with RemoveEmptyEntries drops the empty words that runs of
		// blanks would leave, so "send  A  B" gives three words and a blank line gives none.
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// The length check comes first so that words[0] is never read on a blank line; blank lines
		// and lines whose first word starts with # print nothing.
		if (words.Length == 0 || words[0].StartsWith("#"))
			return "";
		switch (words[0])
		{
			// Each command reads its arguments by position, so wait, down and up need a second
			// word; the invariant culture makes "0.5" parse the same on any locale.
			case "wait":
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return "";
			case "down":
				Input.Press(words[1]);
				return "";
			case "up":
				Input.Release(words[1]);
				return "";
			case "send":
				// Words from the fourth on are joined back with single spaces into one value, so
				// "send Label SetText hello   world" sends "hello world"; with only three words
				// the value is null and the message goes without an argument.
				Send(words[1], words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
				return "";
			case "show":
				// "show" alone lists the level; "show Name" describes one object.
				return words.Length > 1 ? ShowObject(words[1]) : ShowLevel();
		}
		Debug.LogError("Unknown command: " + line);
		return "";
	}

	/// <summary>
	/// What a button's message, an animation event or a collision does: SendMessage to the active
	/// object of that name; then the frame it happened in runs.
	/// </summary>
	static void Send(string objectName, string message, string value)
	{
		// GameObject.Find sees active objects only, so an inactive target is reported as missing.
		GameObject target = GameObject.Find(objectName);
		if (target == null)
		{
			Debug.LogError("No active object named " + objectName);
			return;
		}
		if (value == null)
			target.SendMessage(message);
		else
			target.SendMessage(message, Parse(value));
		// The frame runs only after a message was sent; a missing target returns before it.
		Host.Frame();
	}

	/// <summary>
	/// Tried in order int, float, bool, so "5" arrives as int 5, not 5f; "2.5" fails as int and
	/// becomes 2.5f; "true" becomes a bool; anything else stays a string.
	/// </summary>
	static object Parse(string value)
	{
		int whole;
		float number;
		bool flag;
		if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
			return whole;
		if (float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
			return number;
		if (bool.TryParse(value, out flag))
			return flag;
		return value;
	}

	static string ShowLevel()
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine("level " + Host.level);
		GameObject player = GameObject.FindWithTag("Player");
		if (player != null)
			text.AppendLine("player " + player.transform.position + " form " + player.GetComponent<PlayerRoot>().it);
		foreach (GameObject go in Host.SceneObjects())
		{
			UILabel label = go.GetComponent<UILabel>();
			// Only labels active in the hierarchy are listed here, while ShowObject reports an
			// object's active state instead of skipping it.
			if (label != null && go.activeInHierarchy)
				text.AppendLine("label " + go.name + ": " + label.text);
		}
		return text.ToString();
	}

	static string ShowObject(string name)
	{
		GameObject go = Host.SceneObjects().Find(o => o.name == name);
		if (go == null)
			return "no object named " + name + "\n";
		StringBuilder text = new StringBuilder();
		text.Append(name + " active " + go.activeInHierarchy + " position " + go.transform.position + " scale " + go.transform.localScale);
		UILabel label = go.GetComponent<UILabel>();
		if (label != null)
			text.Append(" label \"" + label.text + "\"");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null)
			text.Append(" sprite " + sprite.spriteName);
		UIWidget widget = go.GetComponent<UIWidget>();
		if (widget != null)
			text.Append(" color " + widget.color);
		// Ends with a newline, as the not-found message does.
		return text.AppendLine().ToString();
	}
}
