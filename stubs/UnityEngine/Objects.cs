// Stand-in for Unity's object model: Object (destroy, copy, lookups), GameObject, Component,
// Behaviour and MonoBehaviour (coroutines, messages). The objects live in the one world that
// EngineHost keeps and runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool destroyed;
		internal bool pendingDestroy;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Takes the object out at the end of the frame, or once t seconds of game time have passed.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (IsNull(obj)) return;
			if (t <= 0) obj.pendingDestroy = true;
			EngineHost.destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
		}

		/// <summary>
		/// The root of the object's hierarchy is the one marked, so passing a child keeps its whole
		/// tree; Unity keeps only root objects this way and logs a warning for a child.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Instantiate(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, t => { t.position = position; t.rotation = rotation; });
		}
		static Object Instantiate(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map) RemapFields(pair.Key, pair.Value, map);
			if (place != null) place(copy.transform);
			EngineHost.Join(copy);
			return original is GameObject ? copy : map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			copy.activeSelfFlag = source.activeSelfFlag;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, map).transform.SetParentLocal(copy.transform);
			return copy;
		}

		/// <summary>Copies every field the component's own classes declare; references into the copied
		/// hierarchy point at the copies, as Unity does.</summary>
		static void RemapFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			if (from is GameObject || from is Transform) return;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				// Private fields without SerializeField are copied too, unlike Unity, whose
				// Instantiate leaves them at their default values.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(from);
					Object u = v as Object;
					if (!ReferenceEquals(u, null) && map.ContainsKey(u)) v = map[u];
					f.SetValue(to, v);
				}
			}
			if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = EngineHost.objects.Where(g => !g.destroyed && g.activeInHierarchy)
				.SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
			var result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool keepOnLoad;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Attach(new Transform());
			EngineHost.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == activeSelfFlag) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			if (was && !activeInHierarchy) EngineHost.Deactivated(this);
			if (!was && activeInHierarchy) EngineHost.Activated(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		internal Component Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			Component c = Attach((Component)Activator.CreateInstance(type));
			if (c is MonoBehaviour) EngineHost.Joined((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}
		/// <summary>Looks at this object, then its children, depth first, over active objects only.</summary>
		public T GetComponentInChildren<T>() where T : class
		{
			if (!activeInHierarchy) return null;
			T own = GetComponent<T>();
			if (own != null) return own;
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver, false); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options, false); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver, true); }
		public void SendMessage(string method, object value, SendMessageOptions options) { SendMessage(method, value, options, true); }

		/// <summary>Calls the method of that name on every behaviour of this active object; public or not,
		/// with the value when it takes one. A missing receiver is logged, as Unity does.</summary>
		void SendMessage(string method, object value, SendMessageOptions options, bool hasValue)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
				{
					if (!(c is MonoBehaviour) || c.destroyed) continue;
					received |= EngineHost.Call(c, method, value, hasValue);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver! (" + name + ")");
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}
		/// <summary>
		/// A tag that is not defined gives an empty array here, and null from
		/// FindGameObjectWithTag, unlike Unity, which throws for an unknown tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return EngineHost.objects.Where(g => !g.destroyed && g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag(string t) { return owner.tag == t; }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public AudioSource audio { get { return owner.audio; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Collider collider { get { return owner.collider; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public Animation animation { get { return owner.animation; } }

		public void SendMessage(string method) { owner.SendMessage(method); }
		public void SendMessage(string method, SendMessageOptions options) { owner.SendMessage(method, options); }
		public void SendMessage(string method, object value) { owner.SendMessage(method, value); }
		public void SendMessage(string method, object value, SendMessageOptions options) { owner.SendMessage(method, value, options); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: turning it off or on calls no OnDisable or OnEnable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value != null);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return EngineHost.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this)) c.done = true;
		}
	}
}
