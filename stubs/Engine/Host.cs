// Stand-in for the Unity engine's runtime (UnityEngine): the world of objects, their life cycle,
// the frame loop, coroutines, messages, trigger checks, visibility and levels. Members marked
// "host" are for the host's part (the example and the tests), which Unity's player would be.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static HashSet<long> touching = new HashSet<long>();
		static bool building;
		static int frame;
		internal static string pendingLevel;
		internal static readonly List<KeyValuePair<string, AsyncOperation>> pendingAdditive = new List<KeyValuePair<string, AsyncOperation>>();
		internal static readonly List<Action> tickers = new List<Action>();

		/// <summary>
		/// Every line logged (Debug.Log, print, errors), in order.
		/// </summary>
		public static readonly List<string> log = new List<string>(); // host

		/// <summary>
		/// The errors logged, as Unity's console would show them.
		/// </summary>
		public static readonly List<string> errors = new List<string>(); // host

		/// <summary>
		/// The level loaded last.
		/// </summary>
		public static string level { get; private set; } // host

		/// <summary>
		/// Registers a level under its name; building it makes its objects.
		/// </summary>
		public static void AddLevel(string name, Action build) // host
		{
			levels[name] = build;
		}

		/// <summary>
		/// Loads the level at once, as the player does with its first scene.
		/// </summary>
		public static void Start(string name) // host
		{
			LoadNow(name);
		}

		/// <summary>
		/// Runs frames for that much real time.
		/// </summary>
		public static void Run(float seconds) // host
		{
			int frames = (int)Math.Round(seconds / Time.frameTime);
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>
		/// Ends every object, saved value and log line, for a fresh start.
		/// </summary>
		public static void Reset() // host
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null)
					DestroyTree(go);
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			touching.Clear();
			pendingLevel = null;
			pendingAdditive.Clear();
			Time.now = 0;
			Time.timeScale = 1f;
			Input.NextFrame();
			Input.NextFrame();
			PlayerPrefs.DeleteAll();
			log.Clear();
			errors.Clear();
			frame = 0;
			level = null;
		}

		/// <summary>
		/// Every object of the loaded levels, active or not, in the order made.
		/// </summary>
		public static List<GameObject> SceneObjects() // host
		{
			return objects.FindAll(InScene);
		}

		internal static IEnumerable<GameObject> ActiveObjects()
		{
			foreach (GameObject go in objects.ToArray())
				if (InScene(go) && go.activeInHierarchy)
					yield return go;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		static bool InScene(GameObject go)
		{
			return !go.destroyed && !go.transform.root.gameObject.isPrefab;
		}

		// ---- One frame ----

		/// <summary>
		/// One frame of 1/60 s of real time.
		/// </summary>
		public static void Frame() // host
		{
			frame++;
			Time.now += Time.deltaTime;
			Input.NextFrame();
			// Triggers are found here by checking overlaps once a frame, before Start and Update.
			// Unity detects them in its physics step, which can run zero or several times in one
			// frame.
			CheckTriggers();
			foreach (GameObject go in ActiveObjects())
				foreach (Behaviour b in Behaviours(go))
					if (b.onEnabled && !b.started)
					{
						b.started = true;
						Call(b, "Start");
					}
			// Only Update and LateUpdate are called each frame. FixedUpdate and OnGUI, which
			// Unity's player also calls, never run here.
			CallAll("Update");
			RunCoroutines();
			foreach (GameObject go in ActiveObjects())
				foreach (Animation animation in Behaviours<Animation>(go))
					if (animation.onEnabled)
						animation.Advance(Time.deltaTime);
			foreach (Action tick in tickers.ToArray())
				tick();
			CallAll("LateUpdate");
			CheckVisibility();
			RunDestroys();
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				LoadNow(name);
			}
			foreach (KeyValuePair<string, AsyncOperation> load in pendingAdditive.ToArray())
			{
				pendingAdditive.Remove(load);
				Build(load.Key);
				load.Value.isDone = true;
			}
		}

		static void CallAll(string method)
		{
			foreach (GameObject go in ActiveObjects())
				foreach (Behaviour b in Behaviours(go))
					if (b.onEnabled && b.started)
						Call(b, method);
		}

		static List<Behaviour> Behaviours(GameObject go)
		{
			return Behaviours<Behaviour>(go);
		}

		static List<T> Behaviours<T>(GameObject go) where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in go.components)
				if (c is T && !c.destroyed)
					found.Add((T)c);
			return found;
		}

		// ---- Levels ----

		static void LoadNow(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.persistent)
					DestroyTree(go);
			level = name;
			Build(name);
		}

		/// <summary>
		/// Builds a level; its objects wake once all are made, in the order they were made.
		/// </summary>
		static void Build(string name)
		{
			Action build;
			if (!levels.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it is not registered");
				return;
			}
			int first = objects.Count;
			building = true;
			try
			{
				build();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				Wake(go);
		}

		// ---- Life cycle ----

		/// <summary>
		/// Awake, then OnEnable, for the components of an object that is in the scene and active.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			if (building || !InScene(go))
				return;
			foreach (Behaviour b in Behaviours(go))
			{
				if (!go.activeInHierarchy)
					return;
				if (!b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
				Refresh(b);
			}
		}

		/// <summary>
		/// Calls OnEnable or OnDisable when a behaviour's enabled state in the scene changes.
		/// </summary>
		internal static void Refresh(Behaviour b)
		{
			bool want = b.awoken && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
			if (want == b.onEnabled)
				return;
			b.onEnabled = want;
			Call(b, want ? "OnEnable" : "OnDisable");
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool active = go.activeInHierarchy;
			if (active != wasActive)
				Cascade(go, active);
		}

		static void Cascade(GameObject go, bool active)
		{
			if (active)
				Wake(go);
			else
				foreach (Behaviour b in Behaviours(go))
				{
					Refresh(b);
					StopCoroutines(b as MonoBehaviour, null);
				}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf)
					Cascade(child.gameObject, active);
		}

		// ---- Instantiate and Destroy ----

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, copies);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			if (copy.activeSelf)
				Cascade(copy, true);
			return copies[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.activeFlag = source.activeFlag;
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component component = (Component)Activator.CreateInstance(c.GetType(), true);
					copy.Attach(component);
					copies[c] = component;
				}
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, copies);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Copies what Unity would keep of a component: its fields, pointing inside the copied tree
		/// where the original pointed inside the original's.
		/// </summary>
		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> copies)
		{
			// Every instance field is copied here, private ones too, unless it is marked
			// NonSerialized. Unity's Instantiate copies only public fields and those marked
			// SerializeField, and leaves other private fields at their initial values.
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((field.Attributes & FieldAttributes.NotSerialized) == 0)
						field.SetValue(copy, Remap(field.GetValue(source), copies));
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object unityObject = value as Object;
			if (!ReferenceEquals(unityObject, null))
			{
				Object copy;
				return copies.TryGetValue(unityObject, out copy) ? copy : value;
			}
			if (value is Delegate)
				return null;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), copies), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(Remap(item, copies));
				return copy;
			}
			// Any other value is handed over as it is, so a plain class instance held in a field
			// becomes the same object in the original and the copy. Unity instead gives the clone
			// its own copy of a serializable class.
			return value;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (!Object.IsNull(obj))
				destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> due in destroys.ToArray())
				if (Time.now + 1e-6 >= due.Value)
				{
					destroys.Remove(due);
					if (Object.IsNull(due.Key))
						continue;
					GameObject go = due.Key as GameObject;
					if (go != null)
					{
						if (!ReferenceEquals(go.transform.parent, null))
							go.transform.parent.children.Remove(go.transform);
						DestroyTree(go);
					}
					else if (due.Key is Component)
						DestroyComponent((Component)due.Key);
					else
						due.Key.destroyed = true;
				}
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.components.ToArray())
				DestroyComponent(c);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void DestroyComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			c.destroyed = true;
			if (!ReferenceEquals(b, null))
			{
				Refresh(b);
				StopCoroutines(b as MonoBehaviour, null);
				if (b.awoken)
					Call(b, "OnDestroy");
			}
			if (!(c is Transform))
				c.gameObject.components.Remove(c);
		}

		// ---- Messages ----

		/// <summary>
		/// The method of that name taking no parameter or one, public or not, declared by the
		/// behaviour's own classes (not the engine's).
		/// </summary>
		static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			string key = type.FullName + ":" + name + ":" + withValue;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour) && t != typeof(Behaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1)
						if (found == null || m.GetParameters().Length == (withValue ? 1 : 0))
							found = m;
			methods[key] = found;
			return found;
		}

		static void Call(Behaviour b, string method)
		{
			MethodInfo m = FindMethod(b.GetType(), method, false);
			if (m != null)
				Invoke(b, m, null, false);
		}

		static bool Invoke(Behaviour b, MethodInfo m, object value, bool hasValue)
		{
			ParameterInfo[] parameters = m.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1)
			{
				if (!hasValue)
				{
					Debug.LogError("Failed to call function " + m.Name + " of class " + b.GetType().Name + ": it requires 1 parameter");
					return false;
				}
				Type type = parameters[0].ParameterType;
				args[0] = value != null && !type.IsInstanceOfType(value) && type.IsPrimitive && value is IConvertible
					? Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture) : value;
			}
			try
			{
				IEnumerator routine = m.Invoke(b, args) as IEnumerator;
				if (routine != null)
					StartCoroutine((MonoBehaviour)b, routine, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException, b, m.Name);
			}
			catch (ArgumentException e)
			{
				LogException(e, b, m.Name);
			}
			return true;
		}

		internal static void LogException(Exception e, Object context, string method)
		{
			string trace = e.StackTrace ?? "";
			int end = trace.IndexOf('\n');
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + (ReferenceEquals(context, null) ? "" : context.GetType().Name + ".") + method + ")"
				+ (trace.Length > 0 ? " " + (end > 0 ? trace.Substring(0, end) : trace).Trim() : ""));
		}

		internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (!go.activeInHierarchy)
				return;
			if (!Deliver(Behaviours<MonoBehaviour>(go), name, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
		}

		static bool Deliver(List<MonoBehaviour> receivers, string name, object value, bool hasValue)
		{
			bool received = false;
			foreach (MonoBehaviour b in receivers)
			{
				MethodInfo m = FindMethod(b.GetType(), name, hasValue);
				if (m != null)
					received |= Invoke(b, m, value, hasValue);
			}
			return received;
		}

		// ---- Coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasValue)
		{
			MethodInfo m = FindMethod(owner.GetType(), methodName, hasValue);
			if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started! (" + owner.GetType().Name + ")");
				return null;
			}
			object[] args = m.GetParameters().Length == 1 ? new object[] { value } : new object[0];
			return StartCoroutine(owner, (IEnumerator)m.Invoke(owner, args), methodName);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.methodName = methodName;
			c.routine = routine;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines)
				if (ReferenceEquals(c.owner, owner) && (methodName == null || c.methodName == methodName))
					c.done = true;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
					c.done = true;
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e, c.owner, c.methodName ?? "coroutine");
			}
			if (c.done)
				return;
			object yielded = c.routine.Current;
			c.yieldFrame = frame;
			c.waitFor = yielded as Coroutine;
			c.waitLoad = yielded as AsyncOperation;
			WaitForSeconds wait = yielded as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.yieldFrame == frame)
					continue;
				if (Object.IsNull(c.owner))
					c.done = true;
				else if ((c.waitFor == null || c.waitFor.done) && (c.waitLoad == null || c.waitLoad.isDone) && Time.now + 1e-6 >= c.resumeAt)
					Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- Triggers and visibility ----

		static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components)
					if (c is Collider && !c.destroyed && ((Collider)c).enabled)
						found.Add((Collider)c);
			return found;
		}

		/// <summary>
		/// The solid colliders a character controller on this object stops at.
		/// </summary>
		internal static List<Collider> Solids(GameObject mover)
		{
			return Colliders().FindAll(c => !c.isTrigger && !Related(c.gameObject, mover));
		}

		static bool Related(GameObject a, GameObject b)
		{
			return Within(a.transform, b.transform) || Within(b.transform, a.transform);
		}

		static bool Within(Transform t, Transform ancestor)
		{
			for (; t != null; t = t.parent)
				if (ReferenceEquals(t, ancestor))
					return true;
			return false;
		}

		static bool Moves(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody>() != null || t.GetComponent<CharacterController>() != null)
					return true;
			return false;
		}

		/// <summary>
		/// OnTriggerEnter to both sides when two colliders begin to overlap, one a trigger and one
		/// moved by a rigidbody or character controller.
		/// </summary>
		static void CheckTriggers()
		{
			List<Collider> all = Colliders();
			List<Collider> movers = all.FindAll(Moves);
			HashSet<Collider> moving = new HashSet<Collider>(movers, ReferenceEqualityComparer.Instance);
			HashSet<long> now = new HashSet<long>();
			List<Collider[]> entered = new List<Collider[]>();
			foreach (Collider a in movers)
				foreach (Collider b in all)
				{
					if (ReferenceEquals(a, b) || !(a.isTrigger || b.isTrigger) || (b.id < a.id && moving.Contains(b)))
						continue;
					if (Related(a.gameObject, b.gameObject) || !a.Overlaps(b))
						continue;
					long key = ((long)Math.Min(a.id, b.id) << 32) | (uint)Math.Max(a.id, b.id);
					now.Add(key);
					if (!touching.Contains(key))
						entered.Add(new Collider[] { a, b });
				}
			touching = now;
			foreach (Collider[] pair in entered)
			{
				if (!pair[0].gameObject.activeInHierarchy || !pair[1].gameObject.activeInHierarchy)
					continue;
				List<MonoBehaviour> first = Behaviours<MonoBehaviour>(pair[0].gameObject);
				List<MonoBehaviour> second = Behaviours<MonoBehaviour>(pair[1].gameObject);
				// Only OnTriggerEnter is sent. OnTriggerStay and OnTriggerExit, which Unity also
				// sends, are never sent here, even though touching keeps track of the pairs that
				// stay in contact.
				Deliver(first, "OnTriggerEnter", pair[1], true);
				Deliver(second, "OnTriggerEnter", pair[0], true);
			}
		}

		static void CheckVisibility()
		{
			// Only the main camera decides visibility here. Unity sends OnBecameVisible and
			// OnBecameInvisible when any camera sees the renderer or stops seeing it, including
			// the editor's scene view.
			Camera view = Camera.main;
			if (view == null)
				return;
			foreach (GameObject go in ActiveObjects())
				foreach (Component c in go.components.ToArray())
				{
					Renderer r = c as Renderer;
					if (r == null || !r.enabled)
						continue;
					bool visible = view.Sees(r);
					if (visible != r.visible)
					{
						r.visible = visible;
						SendMessage(go, visible ? "OnBecameVisible" : "OnBecameInvisible", null, false, SendMessageOptions.DontRequireReceiver);
					}
				}
		}
	}
}
