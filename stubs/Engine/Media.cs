// Stand-in for Unity's cameras, renderers, legacy animation, sound and assets (UnityEngine). There
// is no rendering: a camera is a flat view around its position, a renderer's bounds come from its
// transform, and clips, textures and sounds are blank placeholders with a name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask = -1; // host
		public float orthographicSize = 5f; // host
		const float aspect = 16f / 9f;
		const int pixelHeight = 720;
		const int pixelWidth = 1280;

		/// <summary>
		/// The enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> found = new List<Camera>();
				foreach (GameObject go in Host.ActiveObjects())
					foreach (Component c in go.components)
						if (c is Camera && ((Camera)c).enabled && !c.destroyed)
							found.Add((Camera)c);
				return found.ToArray();
			}
		}

		float HalfWidth { get { return orthographicSize * aspect; } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) / (2f * HalfWidth) + 0.5f, (position.y - eye.y) / (2f * orthographicSize) + 0.5f, position.z - eye.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - 0.5f) * 2f * HalfWidth, eye.y + (position.y - 0.5f) * 2f * orthographicSize, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
		}

		internal bool Sees(Renderer r)
		{
			Vector3 eye = transform.position;
			Vector3 half = Collider.Abs(r.transform.lossyScale) / 2f;
			Vector3 at = r.transform.position;
			return Math.Abs(at.x - eye.x) < half.x + HalfWidth && Math.Abs(at.y - eye.y) < half.y + orthographicSize;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
	}

	public class Renderer : Component
	{
		bool enabledFlag = true;
		Material materialValue;
		[NonSerialized] bool ownMaterial;
		[NonSerialized] internal bool visible;

		public bool enabled
		{
			get { return enabledFlag; }
			set { enabledFlag = value; }
		}

		/// <summary>
		/// This renderer's own material, copied from the shared one on first use.
		/// </summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					Material shared = materialValue;
					materialValue = new Material();
					if (shared != null)
					{
						materialValue.color = shared.color;
						materialValue.mainTexture = shared.mainTexture;
					}
					ownMaterial = true;
				}
				return materialValue;
			}
			set
			{
				materialValue = value;
				ownMaterial = true;
			}
		}
	}

	public class MeshRenderer : Renderer {}

	public class SkinnedMeshRenderer : Renderer {}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2
	}

	public class AnimationEvent
	{
		public float time; // host
		public string functionName; // host
	}

	public class AnimationClip : Object
	{
		public float length = 1f; // host
		public WrapMode wrapMode; // host
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt) // host
		{
			events.Add(evt);
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public bool enabled;
		internal string stateName;
		internal AnimationClip clip;

		public string name { get { return stateName; } }
		public float length { get { return clip.length; } }

		public float normalizedTime
		{
			get { return time / clip.length; }
			set { time = value * clip.length; }
		}
	}

	/// <summary>
	/// Legacy animation: named states over clips; one plays at a time.
	/// </summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip; // host: played when the object wakes
		List<AnimationClip> clips = new List<AnimationClip>();
		List<string> names = new List<string>();
		[NonSerialized] List<AnimationState> states;

		public void AddClip(AnimationClip clip, string newName) // host
		{
			clips.Add(clip);
			names.Add(newName);
			states = null;
		}

		List<AnimationState> States()
		{
			if (states == null)
			{
				states = new List<AnimationState>();
				for (int i = 0; i < clips.Count; i++)
				{
					AnimationState state = new AnimationState();
					state.stateName = names[i];
					state.clip = clips[i];
					states.Add(state);
				}
			}
			return states;
		}

		/// <summary>
		/// The state of that name, or null for a name it lacks.
		/// </summary>
		public AnimationState this[string name]
		{
			get { return States().Find(s => s.stateName == name); }
		}

		/// <summary>
		/// Starts the state from 0 unless it is playing; every other state stops.
		/// </summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found! (" + name + ")");
				return false;
			}
			foreach (AnimationState other in States())
				if (other != state)
				{
					other.enabled = false;
					other.time = 0;
				}
			if (!state.enabled)
			{
				state.enabled = true;
				state.time = 0;
			}
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		void OnEnable()
		{
			if (clip != null)
				Play(clip.name);
		}

		/// <summary>
		/// Advances the playing states, sends the events passed, and stops a once clip at its end.
		/// </summary>
		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in States().ToArray())
			{
				if (!state.enabled)
					continue;
				float length = state.clip.length;
				bool loops = state.clip.wrapMode == WrapMode.Loop;
				float before = loops ? state.time % length : state.time;
				state.time += deltaTime * state.speed;
				float after = loops ? before + deltaTime * state.speed : Math.Min(state.time, length);
				foreach (AnimationEvent e in state.clip.events)
					if ((before < e.time && e.time <= after) || (loops && before < e.time + length && e.time + length <= after))
						gameObject.SendMessage(e.functionName);
				if (!loops && state.time >= length)
				{
					state.enabled = false;
					state.time = 0;
				}
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		[NonSerialized] bool playing;

		/// <summary>
		/// The last clip played with PlayOneShot.
		/// </summary>
		[NonSerialized] public AudioClip lastOneShot; // host

		public bool isPlaying { get { return playing; } }

		public void Play()
		{
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			lastOneShot = clip;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShot = clip;
		}
	}

	public class AudioClip : Object {}

	public class Texture2D : Object {}

	public class TextAsset : Object {}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
