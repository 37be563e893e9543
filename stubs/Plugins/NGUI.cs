// Stand-in for the NGUI plug-in: widgets, labels, sprites, slider, button, popup list, event
// delegates, localization, tweens and NGUITools, with the members the game's scripts call. There
// is no atlas or drawing: widgets hold their values.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	/// <summary>
	/// No atlas here: the widget keeps its size.
	/// </summary>
	public virtual void MakePixelPerfect() {}
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline
	}

	public string text = "";
	public Effect effectStyle;
	public Color effectColor = new Color(0, 0, 0, 1);
}

public class UISprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled
	}

	public string spriteName;

	public virtual Type type { get; set; }
}

public class UISlider : MonoBehaviour
{
	float current = 1f;

	/// <summary>
	/// 0 to 1.
	/// </summary>
	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}

	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor = Color.white;

	/// <summary>
	/// Gives the button's widget its colour.
	/// </summary>
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = defaultColor;
	}
}

public class UIInput : MonoBehaviour {}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public static void Add(List<EventDelegate> list, Callback callback)
	{
		list.Add(new EventDelegate(callback));
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate del in list.ToArray())
			del.callback();
	}
}

public class UIPopupList : MonoBehaviour
{
	/// <summary>
	/// The list whose onChange runs now.
	/// </summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string selection;

	/// <summary>
	/// The chosen item; choosing another (as a user's click does) runs onChange.
	/// </summary>
	public string value
	{
		get { return selection; }
		set
		{
			if (selection == value)
				return;
			selection = value;
			UIPopupList before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

public class Localization : MonoBehaviour
{
	static Localization found;
	public TextAsset[] languages;
	string language;

	public static Localization instance
	{
		get
		{
			if (found == null)
				found = FindObjectOfType(typeof(Localization)) as Localization;
			return found;
		}
	}

	/// <summary>
	/// The chosen language, kept in PlayerPrefs "Language"; the first one until one is chosen.
	/// </summary>
	public string currentLanguage
	{
		get
		{
			if (language == null && languages != null && languages.Length > 0)
				currentLanguage = PlayerPrefs.GetString("Language", languages[0].name);
			return language;
		}
		set
		{
			foreach (TextAsset asset in languages)
				if (asset != null && asset.name == value)
				{
					language = value;
					PlayerPrefs.SetString("Language", value);
				}
		}
	}
}

public static class NGUITools
{
	/// <summary>
	/// The camera that draws the layer.
	/// </summary>
	public static Camera FindCameraForLayer(int layer)
	{
		foreach (Camera cam in Camera.allCameras)
			if ((cam.cullingMask & (1 << layer)) != 0)
				return cam;
		return null;
	}

	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}

/// <summary>
/// Plays once over duration after delay, on real time as NGUI's tweens do, then turns itself off;
/// enabling it again starts it over.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float delay;
	[NonSerialized] float elapsed;

	void OnEnable()
	{
		elapsed = 0f;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime;
		if (elapsed < delay)
			return;
		float factor = duration > 0f ? Mathf.Clamp01((elapsed - delay) / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f)
			enabled = false;
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().color = Color.LerpUnclamped(from, to, factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor)
	{
		transform.localPosition = Vector3.LerpUnclamped(from, to, factor);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor)
	{
		transform.localScale = Vector3.LerpUnclamped(from, to, factor);
	}
}
