// Stand-in for the iTween plug-in: MoveTo (position), RotateTo (eulerAngles) and ScaleTo
// (localScale) each run as an iTween component on the object, with the eases and loops the game's
// scripts ask for; a tween that ends lands exactly on its target and removes itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Each MoveTo, RotateTo or ScaleTo adds an iTween component that takes its start value at once and
/// steps toward the target every frame; unlike the real plug-in, it knows only three eases and
/// ignores keys such as delay, position or oncomplete.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInOutSine,
		easeOutSine
	}

	public enum LoopType
	{
		none,
		loop,
		pingPong
	}

	enum Kind
	{
		Move,
		Rotate,
		Scale
	}

	[NonSerialized] Kind kind;
	[NonSerialized] Vector3 from;
	[NonSerialized] Vector3 to;
	[NonSerialized] float time;
	[NonSerialized] EaseType ease;
	[NonSerialized] LoopType loop;
	[NonSerialized] bool ignoreTimeScale;
	[NonSerialized] float elapsed;
	[NonSerialized] bool backward;
	[NonSerialized] bool stopped;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		// A trailing odd argument is dropped here, where the real iTween.Hash logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Rotate);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	public static void Stop(GameObject target)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween)
			{
				((iTween)c).stopped = true;
				Destroy(c);
			}
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		Dictionary<string, object> named = new Dictionary<string, object>();
		foreach (DictionaryEntry entry in args)
			named[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = tween.Read();
		Vector3 end = tween.from;
		if (named.ContainsKey("x"))
			end.x = Number(named["x"]);
		if (named.ContainsKey("y"))
			end.y = Number(named["y"]);
		if (named.ContainsKey("z"))
			end.z = Number(named["z"]);
		tween.to = end;
		tween.time = named.ContainsKey("time") ? Number(named["time"]) : 1f;
		tween.ease = named.ContainsKey("easetype") ? Choice<EaseType>(named["easetype"]) : EaseType.linear;
		tween.loop = named.ContainsKey("looptype") ? Choice<LoopType>(named["looptype"]) : LoopType.none;
		tween.ignoreTimeScale = named.ContainsKey("ignoretimescale") && (bool)named["ignoretimescale"];
	}

	static float Number(object value)
	{
		return Convert.ToSingle(value, CultureInfo.InvariantCulture);
	}

	static T Choice<T>(object value)
	{
		return value is T ? (T)value : (T)Enum.Parse(typeof(T), value.ToString(), true);
	}

	Vector3 Read()
	{
		return kind == Kind.Move ? transform.position : (kind == Kind.Rotate ? transform.eulerAngles : transform.localScale);
	}

	void Write(Vector3 value)
	{
		if (kind == Kind.Move)
			transform.position = value;
		else if (kind == Kind.Rotate)
			transform.eulerAngles = value;
		else
			transform.localScale = value;
	}

	void Update()
	{
		if (stopped)
			return;
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = time > 0f ? elapsed / time : 1f;
		// Frame times summed in float fall short of the duration by a rounding error.
		if (t >= 1f - 1e-5f)
		{
			if (loop == LoopType.none)
			{
				Write(to);
				stopped = true;
				Destroy(this);
				return;
			}
			elapsed -= time;
			t -= 1f;
			if (loop == LoopType.pingPong)
				backward = !backward;
		}
		float eased = ease == EaseType.easeInOutSine ? (float)(-0.5 * (Math.Cos(Math.PI * t) - 1))
			: (ease == EaseType.easeOutSine ? (float)Math.Sin(t * Math.PI / 2) : t);
		Write(backward ? Vector3.LerpUnclamped(to, from, eased) : Vector3.LerpUnclamped(from, to, eased));
	}
}
