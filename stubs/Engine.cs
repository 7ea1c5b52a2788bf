// Stand-in for the Unity engine's object model and player loop: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour, coroutines and the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && !this; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			Engine.suspend++;
			GameObject copy = CloneTree(source, map);
			foreach (Object o in map.Values.ToList())
				if (o is Component c && !(c is Transform)) Remap(c, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			Engine.suspend--;
			Engine.Refresh(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name);
			g.tag = source.tag;
			g.layer = source.layer;
			g.activeSelfValue = source.activeSelfValue;
			if (source.transform is RectTransform) g.AddComponent<RectTransform>();
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				// Each component is a shallow copy of every field, private ones included. Lists,
				// and arrays of non-Object elements, stay shared with the original. Unity instead
				// copies only serialized fields and gives the clone its own copies of them.
				var copy = (Component)c.MemberwiseClone();
				copy.gameObject = g;
				if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; Engine.behaviours.Add(mb); }
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.Attach(g.transform);
			return g;
		}

		/// <summary>References to objects inside the cloned tree are pointed at their clones.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					// Only direct fields and arrays of Objects are redirected to the clones. A
					// List of Objects still points at the originals, whereas Unity also remaps
					// serialized lists.
					if (v is Object o && map.TryGetValue(o, out Object m)) f.SetValue(c, m);
					else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object me)) copy.SetValue(me, i);
						f.SetValue(c, copy);
					}
				}
			}
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Engine.destroyQueue.Add(Tuple.Create(obj, Time.time + t));
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfValue = true;
		internal bool inHierarchy;
		public string tag = "Untagged";
		public int layer;

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
			Engine.Refresh(this);
		}

		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return inHierarchy && !destroyed; } }

		public void SetActive(bool value)
		{
			activeSelfValue = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public T AddComponent<T>() where T : Component, new()
		{
			if (typeof(T) == typeof(RectTransform) && !(transform is RectTransform))
			{
				var rt = new RectTransform { gameObject = this };
				rt.TakeOver(transform);
				components[0] = rt;
				transform = rt;
				return rt as T;
			}
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(x => r.type.IsInstanceOfType(x)))
					typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(r.type).Invoke(this, null);
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.behaviours.Add(mb);
			if (inHierarchy && Engine.suspend == 0) Engine.Awaken(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			// Only whole names match here; Unity's Find also treats a name containing '/' as a
			// path through the hierarchy.
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void TakeOver(Transform old)
		{
			localPosition = old.localPosition; localRotation = old.localRotation; localScale = old.localScale;
			children = old.children;
			foreach (Transform c in children) c.parentValue = this;
			parentValue = old.parentValue;
			if (parentValue != null) parentValue.children[parentValue.children.IndexOf(old)] = this;
		}

		internal void Attach(Transform newParent)
		{
			if (parentValue != null) parentValue.children.Remove(this);
			parentValue = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		/// <summary>Setting the parent keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentValue; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				Attach(value);
				position = p;
				rotation = r;
				Engine.Refresh(gameObject);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return parentValue == null ? 0 : parentValue.children.IndexOf(this); }

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentValue == null ? localPosition : parentValue.TransformPoint(localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		public bool enabled
		{
			get { return enabledValue; }
			set
			{
				if (enabledValue == value) return;
				enabledValue = value;
				if (gameObject.inHierarchy && Engine.suspend == 0) EnabledChanged(value);
			}
		}

		public bool isActiveAndEnabled { get { return enabledValue && gameObject.activeInHierarchy; } }

		internal virtual void EnabledChanged(bool now) { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		internal override void EnabledChanged(bool now)
		{
			if (!awoken) return;
			Engine.Send(this, now ? "OnEnable" : "OnDisable");
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Start(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Method(GetType(), methodName, 0);
			return Start((IEnumerator)m.Invoke(this, null), methodName);
		}

		Coroutine Start(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this, name = methodName };
			co.stack.Push(routine);
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null && routine.owner == this) routine.done = true;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Engine.coroutines)
				if (co.owner == this && co.name == methodName) co.done = true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string name;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal object wait;
		internal int frame;
		internal double since;

		internal bool Ready()
		{
			if (frame >= Time.frameCount) return false;
			switch (wait)
			{
				case WaitForSeconds w: return Time.time >= since + w.seconds;
				case WaitForSecondsRealtime r: return Time.realtimeSinceStartup >= since + r.seconds;
				case WWW www: www.Finish(); return true;
				case Coroutine c: return c.done;
				default: return true;
			}
		}

		internal void Step()
		{
			while (!done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); done = true; return; }
				if (done) return;
				if (!more)
				{
					stack.Pop();
					if (stack.Count == 0) { done = true; return; }
					continue;
				}
				if (top.Current is IEnumerator nested) { stack.Push(nested); continue; }
				wait = top.Current;
				frame = Time.frameCount;
				since = wait is WaitForSecondsRealtime ? Time.realtimeSinceStartup : Time.time;
				return;
			}
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForSecondsRealtime : YieldInstruction
	{
		internal float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	/// <summary>The player loop and the scene registry, driven by the host.</summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Tuple<Object, float>> destroyQueue = new List<Tuple<Object, float>>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static int suspend;
		internal static string activeScene = "";
		internal static string sceneToLoad;
		internal static AsyncOperation loadOperation;
		static float fixedTime;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>Adds a scene that SceneManager can load: build makes its objects.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Unloads the scene, builds the named one and wakes its objects, as a load does.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null) DestroyNow(g);
			objects.Clear();
			behaviours.Clear();
			pendingStart.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			activeScene = name;
			suspend++;
			scenes[name]();
			suspend--;
			List<GameObject> roots = objects.Where(g => g.transform.parent == null).ToList();
			foreach (GameObject g in roots) Mark(g, g.activeSelfValue);
			foreach (GameObject g in roots) AwakenTree(g);
		}

		/// <summary>A loaded scene's objects are all active before the first Awake, so Awake can find them.</summary>
		static void Mark(GameObject g, bool active)
		{
			g.inHierarchy = active;
			foreach (Transform child in g.transform.children) Mark(child.gameObject, active && child.gameObject.activeSelfValue);
		}

		static void AwakenTree(GameObject g)
		{
			foreach (Component c in g.components.ToList())
				if (g.inHierarchy && !(c is MonoBehaviour mb && mb.awoken)) Awaken(c);
			foreach (Transform child in g.transform.children.ToList())
				if (g.inHierarchy) AwakenTree(child.gameObject);
		}

		/// <summary>Every object of the scene, for the host's look-ups.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed); } }

		/// <summary>Runs one frame of dt unscaled seconds.</summary>
		public static void Frame(float dt = 1f / 60f)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			Time.realtimeSinceStartup += dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			fixedTime += Time.deltaTime;
			while (Time.timeScale > 0f && fixedTime >= 0.02f)
			{
				fixedTime -= 0.02f;
				float d = Time.deltaTime;
				Time.deltaTime = 0.02f;
				ForEachStarted("FixedUpdate");
				Time.deltaTime = d;
			}
			ForEachStarted("Update");
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.done) continue;
				if (!co.owner || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.Ready()) co.Step();
			}
			coroutines.RemoveAll(c => c.done);
			ForEachStarted("LateUpdate");
			foreach (var d in destroyQueue.Where(d => d.Item2 <= Time.time).ToList())
			{
				destroyQueue.Remove(d);
				DestroyNow(d.Item1);
			}
			Input.keysDown.Clear();
			if (sceneToLoad != null)
			{
				string s = sceneToLoad;
				sceneToLoad = null;
				LoadScene(s);
				loadOperation.isDone = true;
			}
		}

		static void RunStarts()
		{
			bool ran = true;
			while (ran)
			{
				ran = false;
				foreach (MonoBehaviour mb in pendingStart.ToList())
				{
					if (mb.destroyed) { pendingStart.Remove(mb); continue; }
					if (!mb.isActiveAndEnabled) continue;
					pendingStart.Remove(mb);
					mb.started = true;
					ran = true;
					if (Send(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
				}
			}
		}

		static void ForEachStarted(string message)
		{
			foreach (MonoBehaviour mb in behaviours.ToList())
				if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Send(mb, message);
		}

		/// <summary>Brings an object's active-in-hierarchy state in line with its own and its parents'.</summary>
		internal static void Refresh(GameObject g)
		{
			if (suspend > 0) return;
			Transform p = g.transform.parent;
			SetHierarchy(g, g.activeSelfValue && (p == null || p.gameObject.inHierarchy));
		}

		static void SetHierarchy(GameObject g, bool active)
		{
			if (g.inHierarchy == active || g.destroyed) return;
			g.inHierarchy = active;
			foreach (Component c in g.components.ToList())
			{
				if (g.inHierarchy != active) return;
				if (active) Awaken(c);
				else if (c is Behaviour b && b.enabled) b.EnabledChanged(false);
			}
			if (!active) foreach (Coroutine co in coroutines) if (co.owner && co.owner.gameObject == g) co.done = true;
			foreach (Transform child in g.transform.children.ToList())
				if (g.inHierarchy == active) SetHierarchy(child.gameObject, active && child.gameObject.activeSelfValue);
		}

		internal static void Awaken(Component c)
		{
			if (c is MonoBehaviour mb && !mb.awoken)
			{
				mb.awoken = true;
				pendingStart.Add(mb);
				Send(mb, "Awake");
				if (mb.enabled && mb.gameObject.inHierarchy) Send(mb, "OnEnable");
			}
			else if (c is Behaviour b && b.enabled) b.EnabledChanged(true);
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				SetHierarchy(g, false);
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
					c.destroyed = true;
				}
				g.transform.Attach(null);
				g.destroyed = true;
			}
			else if (o is Component c)
			{
				if (c is Behaviour b && b.enabled && c.gameObject.inHierarchy) b.EnabledChanged(false);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		internal static MethodInfo Method(Type t, string name, int args)
		{
			string key = t.FullName + "." + name + "/" + args;
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type b = t; b != null && m == null; b = b.BaseType)
					m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a script's message method, if it has one; an exception is logged and play goes on.</summary>
		public static object Send(MonoBehaviour mb, string message, params object[] args)
		{
			MethodInfo m = Method(mb.GetType(), message, args.Length);
			if (m == null) return null;
			try { return m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>Sends a message to every script on an object, as the physics engine does.</summary>
		public static void SendToObject(GameObject g, string message, params object[] args)
		{
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed && mb.awoken) Send(mb, message, args);
		}

		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); }

		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0f, 0f); }
	}
}
