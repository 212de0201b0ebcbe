// Stand-in for the Unity player: the one world of objects, the scenes a host registers, and the
// player loop that runs them a frame at a time (Awake, Start, Update, FixedUpdate, coroutines,
// OnGUI, destroys, scene loads). A host (the example, the tests) builds scenes and feeds input here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		static int pendingLevel = -1;
		internal static AsyncOperation pendingLoad;
		internal static bool quitCancelled;

		/// <summary>Length of one frame in seconds of game time; 30 frames a second unless set.</summary>
		public static float FrameLength = 1f / 30f;
		public static bool QuitRequested { get; internal set; }
		/// <summary>Every line Debug printed, and the errors among them.</summary>
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		/// <summary>Objects the host has made prefabs: kept out of the scene until Instantiate copies them in.</summary>
		static readonly List<GameObject> prefabs = new List<GameObject>();

		/// <summary>Starts a new, empty world: no objects, time 0, no input, the same random rolls each
		/// time; registered scenes stay.</summary>
		public static void Reset()
		{
			Random.source = new System.Random(1);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear(); prefabs.Clear();
			Log.Clear(); Errors.Clear();
			pendingLevel = -1; pendingLoad = null; QuitRequested = false; building = false;
			Time.now = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
			Input.Clear(); Input.pendingTouches.Clear(); Input.pendingKeys.Clear(); Input.pendingKeysUp.Clear();
			GUI.Reset(); GUI.pendingClick = null; GUI.drawn.Clear();
			Debug.lines.Clear();
			PlayerPrefs.values = null;
			Application.loadedLevel = 0;
		}

		public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>Keeps an object out of the scene, as a prefab asset is, for Instantiate to copy.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in Hierarchy(go.transform))
			{
				objects.Remove(t.gameObject);
				behaviours.RemoveAll(b => b.gameObject == t.gameObject);
			}
			prefabs.Add(go);
			return go;
		}

		/// <summary>Destroys every object DontDestroyOnLoad does not keep and builds the scene; the new
		/// behaviours of active objects get Awake once it is built, and Start before their first Update.</summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
			Application.loadedLevel = index;
			int first = behaviours.Count;
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			foreach (MonoBehaviour b in behaviours.Skip(first).ToArray())
				if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy) Awake(b);
		}

		internal static void RequestLoad(int index, AsyncOperation op) { pendingLevel = index; pendingLoad = op; }

		/// <summary>Runs one frame of FrameLength seconds.</summary>
		public static void Frame()
		{
			Time.deltaTime = FrameLength * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			Input.NextFrame();
			Debug.lines.Clear();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (Live(b) && b.awoken && !b.started && !b.pendingDestroy && !b.gameObject.pendingDestroy)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			}
			foreach (string step in new[] { "Update", "FixedUpdate" })
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (Live(b) && b.started) Call(b, step, null, false);
			RunCoroutines();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!Live(b) || !b.started) continue;
				GUI.Reset();
				Call(b, "OnGUI", null, false);
			}
			GUI.pendingClick = null;
			RunDestroys();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
				pendingLoad.isDone = true;
			}
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static void Joined(MonoBehaviour b)
		{
			behaviours.Add(b);
			if (!building && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject)) Awake(b);
		}

		/// <summary>Brings an object made by Instantiate into the loop.</summary>
		internal static void Join(GameObject copy)
		{
			foreach (Transform t in Hierarchy(copy.transform))
				foreach (Component c in t.gameObject.components)
					if (c is MonoBehaviour) Joined((MonoBehaviour)c);
		}

		static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Call(b, "Awake", null, false);
		}

		internal static void Activated(GameObject go)
		{
			if (building) return;
			foreach (Transform t in Hierarchy(go.transform))
				foreach (Component c in t.gameObject.components.ToArray())
				{
					var b = c as MonoBehaviour;
					if (b != null && !b.awoken && !b.destroyed && t.gameObject.activeInHierarchy && behaviours.Contains(b)) Awake(b);
				}
		}

		/// <summary>Unity stops the coroutines of an object that goes inactive.</summary>
		internal static void Deactivated(GameObject go)
		{
			foreach (Transform t in Hierarchy(go.transform))
				foreach (Component c in t.gameObject.components)
					if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
		}

		internal static IEnumerable<Transform> Hierarchy(Transform t)
		{
			yield return t;
			foreach (Transform child in t.children.ToArray())
				foreach (Transform d in Hierarchy(child)) yield return d;
		}

		static void RunDestroys()
		{
			var due = destroyQueue.Where(p => p.Value <= Time.now + 1e-6).ToList();
			destroyQueue.RemoveAll(p => due.Contains(p));
			foreach (var p in due)
			{
				if (p.Key is GameObject) DestroyNow((GameObject)p.Key);
				else DestroyComponent((Component)p.Key);
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			c.destroyed = true;
			c.gameObject.components.Remove(c);
			if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			if (go.transform.parent != null) go.transform.SetParentLocal(null);
			foreach (Transform t in Hierarchy(go.transform))
			{
				foreach (Component c in t.gameObject.components)
				{
					c.destroyed = true;
					if (c is MonoBehaviour) ((MonoBehaviour)c).StopAllCoroutines();
				}
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			behaviours.RemoveAll(b => b.destroyed);
		}

		internal static MethodInfo FindMethod(Type type, string name, bool withValue)
		{
			string key = type.FullName + ":" + name + ":" + withValue;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).ToList();
				found = withValue ? candidates.LastOrDefault() : candidates.FirstOrDefault();
			}
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message on one behaviour; an exception is logged, as Unity logs it, and the
		/// frame goes on. Returns whether the behaviour has such a method.</summary>
		internal static bool Call(Component c, string name, object value, bool hasValue)
		{
			MethodInfo m = FindMethod(c.GetType(), name, hasValue);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				object arg = value;
				if (arg == null) arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(arg)) arg = pt.IsEnum ? Enum.ToObject(pt, arg) : Convert.ChangeType(arg, pt);
				args = new[] { arg };
			}
			try
			{
				object result = m.Invoke(c, args);
				if (result is IEnumerator && name != "OnGUI") StartCoroutine((MonoBehaviour)c, (IEnumerator)result, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + c.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
			}
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var co = new Coroutine { owner = owner, methodName = name };
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return co;
			}
			co.routine = routine;
			coroutines.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs a coroutine up to its next yield and notes when it may go on: the next frame, or
		/// once the seconds of a WaitForSeconds have passed.</summary>
		static void Step(Coroutine co)
		{
			try { co.done |= !co.routine.MoveNext(); }
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message + " in coroutine of " + co.owner.GetType().Name + "\n" + e.StackTrace);
				co.done = true;
			}
			if (co.done)
			{
				coroutines.Remove(co);
				return;
			}
			var wait = co.routine.Current as WaitForSeconds;
			co.resumeFrame = Time.frameCount + 1;
			co.resumeAt = wait != null ? Time.now + wait.seconds : 0;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed) { coroutines.Remove(co); continue; }
				if (Time.frameCount < co.resumeFrame || Time.now + 1e-6 < co.resumeAt) continue;
				Step(co);
			}
		}

		/// <summary>Application.Quit: OnApplicationQuit to every behaviour, then the host's loop ends
		/// unless one of them called CancelQuit.</summary>
		internal static void Quit()
		{
			quitCancelled = false;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed) Call(b, "OnApplicationQuit", null, false);
			if (!quitCancelled) QuitRequested = true;
		}

		/// <summary>A contact a physics engine would report: OnCollisionEnter with the other object, or
		/// OnTriggerEnter with its collider.</summary>
		public static void Collide(GameObject target, GameObject other)
		{
			target.SendMessage("OnCollisionEnter", new Collision(other), SendMessageOptions.DontRequireReceiver);
		}
		public static void Trigger(GameObject target, GameObject other)
		{
			target.SendMessage("OnTriggerEnter", other.collider, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>The active object of that name, or else any object in the scene of that name.</summary>
		public static GameObject Find(string name)
		{
			return objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? objects.FirstOrDefault(g => g.name == name);
		}
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }
		public static IEnumerable<Component> Components(GameObject go) { return go.components.ToArray(); }

		/// <summary>A touch in the next frame (screen pixels, origin at the bottom left).</summary>
		public static void Touch(float x, float y, TouchPhase phase, int fingerId = 0, int tapCount = 1)
		{
			Input.pendingTouches.Add(new Touch { position = new Vector2(x, y), phase = phase, fingerId = fingerId, tapCount = tapCount });
		}
		/// <summary>A key going down (or, with up, coming up) in the next frame.</summary>
		public static void Key(KeyCode key, bool up = false) { (up ? Input.pendingKeysUp : Input.pendingKeys).Add(key); }
		/// <summary>Makes GUI.Button with this text return true in the next frame's OnGUI.</summary>
		public static void ClickGuiButton(string text) { GUI.pendingClick = text; }
		/// <summary>What GUI drew in the last frame.</summary>
		public static IList<GUI.Drawn> Drawn { get { return GUI.drawn; } }
		/// <summary>The lines Debug.DrawLine drew in the last frame.</summary>
		public static IList<KeyValuePair<Vector3, Vector3>> Lines { get { return Debug.lines; } }
	}
}
