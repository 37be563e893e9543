// Helpers the level builders use to make objects, prefabs, UI widgets and blank placeholder assets
// (clips, sounds, textures): what a scene file and its asset folder would hold in Unity.
using UnityEngine;

public static class Make
{
	/// <summary>
	/// NGUI draws on its own layer, seen by the UI camera only.
	/// </summary>
	public const int UiLayer = 8;

	public static GameObject Object(string name, Transform parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.layer = parent.gameObject.layer;
			go.transform.parent = parent;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	public static GameObject Object(string name, Transform parent)
	{
		return Object(name, parent, 0, 0, 0);
	}

	public static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.isPrefab = true;
		return go;
	}

	public static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// A camera on its own object; the UI camera sees only the UI layer, the game camera the rest.
	/// </summary>
	public static Camera Camera(string name, string tag, bool ui, float x, float y, float z, float size)
	{
		Camera cam = Object(name, null, x, y, z).AddComponent<Camera>();
		cam.tag = tag;
		cam.cullingMask = ui ? 1 << UiLayer : ~(1 << UiLayer);
		cam.orthographicSize = size;
		return cam;
	}

	/// <summary>
	/// The root of a UI: scaled so that one local unit is one pixel of a 720-pixel-high screen, as
	/// NGUI's root does.
	/// </summary>
	public static Transform UiRoot(string name)
	{
		GameObject root = new GameObject(name);
		root.layer = UiLayer;
		root.transform.localScale = new Vector3(1f / 360, 1f / 360, 1f / 360);
		return root.transform;
	}

	public static UILabel Label(string name, Transform parent, string text)
	{
		UILabel label = Object(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	public static T Sprite<T>(string name, Transform parent, string spriteName) where T : UISprite
	{
		T sprite = Object(name, parent).AddComponent<T>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	public static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		return Sprite<UISprite>(name, parent, spriteName);
	}

	/// <summary>
	/// A blank placeholder for a sound, texture or text asset.
	/// </summary>
	public static T Asset<T>(string name) where T : Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	public static AnimationClip Clip(string name, float length, WrapMode wrapMode)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		clip.wrapMode = wrapMode;
		return clip;
	}

	/// <summary>
	/// A legacy Animation holding the clips under their names.
	/// </summary>
	public static Animation Animation(GameObject go, params AnimationClip[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		foreach (AnimationClip clip in clips)
			animation.AddClip(clip, clip.name);
		return animation;
	}

	public static tk2dSpriteAnimationClip SpriteClip(string name, int frames, float fps, tk2dSpriteAnimationClip.WrapMode wrapMode)
	{
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
		clip.name = name;
		clip.frameCount = frames;
		clip.fps = fps;
		clip.wrapMode = wrapMode;
		return clip;
	}

	/// <summary>
	/// A 2D Toolkit animator whose library holds the clips; the first is its default.
	/// </summary>
	public static tk2dSpriteAnimator Animator(GameObject go, params tk2dSpriteAnimationClip[] clips)
	{
		tk2dSpriteAnimator animator = go.AddComponent<tk2dSpriteAnimator>();
		animator.Library = new tk2dSpriteAnimation();
		animator.Library.clips = clips;
		animator.DefaultClip = clips[0];
		return animator;
	}

	/// <summary>
	/// A one-shot sprite effect, as the game's effect prefabs are.
	/// </summary>
	public static GameObject Effect(string name)
	{
		GameObject effect = Prefab(name);
		Animator(effect, SpriteClip(name, 8, 16, tk2dSpriteAnimationClip.WrapMode.Once));
		return effect;
	}

	public static BoxCollider Box(GameObject go, bool trigger, float width, float height, float depth)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = trigger;
		box.size = new Vector3(width, height, depth);
		return box;
	}

	public static SphereCollider Sphere(GameObject go, bool trigger, float radius)
	{
		SphereCollider sphere = go.AddComponent<SphereCollider>();
		sphere.isTrigger = trigger;
		sphere.radius = radius;
		return sphere;
	}
}
