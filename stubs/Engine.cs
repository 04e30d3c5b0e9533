// Stand-in for the Unity engine's core object model (UnityEngine): not the engine, only what the app's scripts call.
// Objects, components, the hierarchy, the life cycle, the frame loop, invokes, coroutines and levels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public class Object
	{
		static long s_NextId;
		internal long m_Id = ++s_NextId;
		internal bool m_Destroyed;
		string m_Name = "";

		public virtual string name { get => m_Name; set => m_Name = value; }

		// A destroyed object compares equal to null, as in the engine.
		internal static bool IsNull(Object o) => o is null || o.m_Destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => other is null ? m_Destroyed : ReferenceEquals(this, other);
		public override int GetHashCode() => m_Id.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal Object CloneAsset()
		{
			var o = (Object)MemberwiseClone();
			o.m_Id = ++s_NextId;
			o.name = name + "(Clone)";
			return o;
		}

		/// <summary>
		/// Takes effect at once, with OnDisable and OnDestroy sent inside this call; Unity delays
		/// the actual destruction until after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj) => EngineHost.Destroy(obj);
		public static Object Instantiate(Object original) => EngineHost.Clone(original);
		public static T Instantiate<T>(T original) where T : Object => (T)EngineHost.Clone(original);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var o = EngineHost.Clone(original);
			var t = o is GameObject g ? g.transform : (o as Component)?.transform;
			if (t is not null) { t.position = position; t.rotation = rotation; }
			return o;
		}

		// Keeps the root of the given object (a component means its object) through level loads.
		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (!IsNull(go)) go.transform.root.gameObject.m_Keep = true;
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			if (typeof(T) == typeof(GameObject))
				return EngineHost.s_Objects.Where(g => g.activeInHierarchy).Cast<T>().ToArray();
			return EngineHost.s_Components.Where(c => !c.m_Destroyed && c.gameObject.activeInHierarchy).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true, m_Keep;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool rect)
		{
			this.name = name;
			EngineHost.s_Objects.Add(this);
			Attach(rect ? new RectTransform() : new Transform());
		}

		public Transform transform => (Transform)m_Components[0];
		public bool activeSelf => m_Active;
		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed || !m_Active) return false;
				var p = transform.m_Parent;
				return p is null || p.m_GameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (m_Destroyed || m_Active == value) return;
			m_Active = value;
			if (!EngineHost.s_Loading) EngineHost.SyncTree(this);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
			EngineHost.s_Components.Add(c);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (m_Destroyed) { Debug.LogError("AddComponent on the destroyed object '" + name + "'"); return null; }
			if (type == typeof(Transform)) return transform;
			if (type == typeof(RectTransform)) return transform as RectTransform ?? ToRect();
			if (type == null || type.IsAbstract || !typeof(Component).IsAssignableFrom(type) || typeof(Transform).IsAssignableFrom(type))
			{
				Debug.LogError("AddComponent: '" + type + "' is not a component that can be added");
				return null;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			EngineHost.ApplyDefaults(c, 0);
			Attach(c);
			if (!EngineHost.s_Loading && c is Behaviour b) EngineHost.Sync(b);
			return c;
		}

		// Replaces the plain Transform with a RectTransform that keeps the parent, children and values.
		RectTransform ToRect()
		{
			var old = transform;
			var r = new RectTransform { m_GameObject = this };
			r.CopyFrom(old);
			r.m_Parent = old.m_Parent;
			if (r.m_Parent is not null) r.m_Parent.m_Children[r.m_Parent.m_Children.IndexOf(old)] = r;
			r.m_Children.AddRange(old.m_Children);
			foreach (var ch in r.m_Children) ch.m_Parent = r;
			old.m_Children.Clear();
			old.m_Destroyed = true;
			m_Components[0] = r;
			EngineHost.s_Components.Add(r);
			return r;
		}

		public T GetComponent<T>()
		{
			foreach (var c in m_Components) if (!c.m_Destroyed && c is T t) return t;
			return default;
		}
		public T[] GetComponents<T>() => m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var r = new List<T>();
			Collect(this, includeInactive, r);
			return r.ToArray();
		}
		static void Collect<T>(GameObject g, bool all, List<T> r)
		{
			if (!all && !g.activeInHierarchy) return;
			r.AddRange(g.GetComponents<T>());
			foreach (var ch in g.transform.m_Children.ToArray()) Collect(ch.m_GameObject, all, r);
		}

		// Active objects only, the first in creation order.
		public static GameObject Find(string name) => EngineHost.s_Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public void SendMessage(string methodName, object value = null) => EngineHost.Send(this, methodName, value);
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject?.transform;
		public override string name
		{
			get => m_GameObject is null ? base.name : m_GameObject.name;
			set { if (m_GameObject is null) base.name = value; else m_GameObject.name = value; }
		}

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		internal bool m_Awoken, m_Started, m_Live; // m_Live: OnEnable sent and OnDisable not yet

		public bool enabled
		{
			get => m_Enabled;
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (!EngineHost.s_Loading) EngineHost.Sync(this);
			}
		}
		public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && m_GameObject is not null && m_GameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public void Invoke(string methodName, float time) => EngineHost.AddInvoke(this, methodName, time);
		public void CancelInvoke(string methodName) => EngineHost.CancelInvokes(this, methodName);

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) return null;
			if (m_Destroyed || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { m_Owner = this, m_Routine = routine };
			EngineHost.s_Coroutines.Add(c);
			EngineHost.Resume(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			var m = EngineHost.Pick(GetType(), methodName, null, out var args);
			if (m != null && typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) return StartCoroutine((IEnumerator)m.Invoke(this, args));
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal object m_Wait;
		internal int m_Frame;
		internal double m_Until;
		internal bool m_Done;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		/// <summary>
		/// Plain stored values with no parent space: position is not combined with the parents',
		/// and rotation, eulerAngles and localScale are independent, whereas in Unity setting
		/// eulerAngles changes rotation.
		/// </summary>
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 eulerAngles { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get => m_Parent; set => SetParent(value); }
		public Transform root { get { var t = this; while (t.m_Parent is not null) t = t.m_Parent; return t; } }
		public int childCount => m_Children.Count;
		public Transform GetChild(int index) => m_Children[index];

		// Moves this object to the end of the new parent's children (null: a root object).
		public void SetParent(Transform p)
		{
			if (IsNull(p)) p = null;
			if (ReferenceEquals(p, m_Parent) || m_Destroyed) return;
			for (var a = p; a is not null; a = a.m_Parent)
				if (ReferenceEquals(a, this)) { Debug.LogError("SetParent: '" + name + "' can't be its own ancestor"); return; }
			m_Parent?.m_Children.Remove(this);
			m_Parent = p;
			p?.m_Children.Add(this);
			if (!EngineHost.s_Loading) EngineHost.SyncTree(m_GameObject);
		}

		/// <summary>
		/// Only changes eulerAngles and leaves rotation as it was, whereas Unity's Rotate turns the
		/// rotation itself.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			var e = eulerAngles;
			eulerAngles = new Vector3(Wrap(e.x + xAngle), Wrap(e.y + yAngle), Wrap(e.z + zAngle));
		}
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		internal virtual void CopyFrom(Transform s)
		{
			position = s.position; rotation = s.rotation; eulerAngles = s.eulerAngles; localScale = s.localScale;
		}
	}

	public class RectTransform : Transform
	{
		public enum Axis { Horizontal, Vertical }

		public Vector2 anchoredPosition { get; set; }
		public Vector2 sizeDelta { get; set; }
		// Centred on the pivot.
		public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);

		/// <summary>
		/// Writes the size straight into sizeDelta, which matches Unity only for anchors that are
		/// not stretched; this stub keeps no anchors.
		/// </summary>
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			var s = sizeDelta;
			if (axis == Axis.Horizontal) s.x = size; else s.y = size;
			sizeDelta = s;
		}

		internal override void CopyFrom(Transform s)
		{
			base.CopyFrom(s);
			if (s is RectTransform r) { anchoredPosition = r.anchoredPosition; sizeDelta = r.sizeDelta; }
		}
	}

	// The host side of the engine: levels, the frame loop, input and what the device shows.
	public static class EngineHost
	{
		internal static readonly List<GameObject> s_Objects = new List<GameObject>();
		internal static readonly List<Component> s_Components = new List<Component>();
		internal static readonly List<Inv> s_Invokes = new List<Inv>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<(string Name, Action Build)> s_Levels = new List<(string, Action)>();
		internal static bool s_Loading;
		internal static double s_Time;
		internal static int s_Frame;
		internal static string s_LevelName = "";
		internal static int s_Level = -1;
		static long s_InvokeSeq;
		const double Eps = 1e-5;

		// Input state: the frame step in which each change is seen.
		internal static readonly bool[] s_Mouse = new bool[3];
		internal static readonly int[] s_MouseFrame = { -10, -10, -10 };
		internal static readonly Dictionary<string, int> s_Keys = new Dictionary<string, int>();

		public static float FixedStep = 0.02f;
		public static bool Quiet;
		public static string LastOpenedUrl { get; internal set; }
		public static string LastMovie { get; internal set; }
		public static string LastSound { get; internal set; }

		public static IEnumerable<GameObject> Roots => s_Objects.Where(g => !g.m_Destroyed && g.transform.m_Parent is null).ToList();

		public static void RegisterLevel(string name, Action build)
		{
			int i = s_Levels.FindIndex(l => l.Name == name);
			if (i >= 0) s_Levels[i] = (name, build); else s_Levels.Add((name, build));
		}

		public static void LoadLevel(string name)
		{
			int index = s_Levels.FindIndex(l => l.Name == name);
			if (index < 0) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered."); return; }
			foreach (var g in s_Objects.ToArray())
				if (!g.m_Destroyed && g.transform.m_Parent is null && !g.m_Keep) Destroy(g);
			s_LevelName = name;
			s_Level = index;
			s_Loading = true;
			try { s_Levels[index].Build?.Invoke(); }
			finally { s_Loading = false; }
			// Awake and OnEnable queued during the build, component by component in creation order.
			foreach (var b in Behaviours()) Sync(b);
			foreach (var b in Behaviours())
				if (!b.m_Destroyed && b.m_GameObject.activeInHierarchy) Message(b, "OnLevelWasLoaded", index);
		}

		public static void Step()
		{
			s_Frame++;
			s_Objects.RemoveAll(g => g.m_Destroyed);
			s_Components.RemoveAll(c => c.m_Destroyed);
			foreach (var b in Behaviours())
				if (!b.m_Started && b.m_Awoken && b.isActiveAndEnabled) { b.m_Started = true; Message(b, "Start"); }
			// FixedUpdate runs exactly once per step, where Unity runs it zero or more times per
			// frame to keep up with the physics rate.
			foreach (var b in Behaviours()) if (b.m_Started && b.isActiveAndEnabled) Message(b, "FixedUpdate");
			foreach (var b in Behaviours()) if (b.m_Started && b.isActiveAndEnabled) Message(b, "Update");
			foreach (var b in Behaviours()) if (b is Animation a && a.isActiveAndEnabled) a.Advance(FixedStep);
			RunInvokes();
			RunCoroutines();
			s_Time += (double)(decimal)FixedStep;
		}

		public static void RunSeconds(float seconds)
		{
			int n = (int)Math.Round(seconds / FixedStep);
			for (int i = 0; i < n; i++) Step();
		}

		public static void Focus(bool focus)
		{
			foreach (var b in Behaviours())
				if (!b.m_Destroyed && b.m_Awoken && b.m_GameObject.activeInHierarchy) Message(b, "OnApplicationFocus", focus);
		}

		// Down/Up are seen during the first frame step after the change.
		public static void SetMouseButton(int button, bool down)
		{
			if (button < 0 || button >= s_Mouse.Length || s_Mouse[button] == down) return;
			s_Mouse[button] = down;
			s_MouseFrame[button] = s_Frame + 1;
		}

		// Down during the next frame step, released (GetKeyUp) during the one after.
		public static void PressKey(string key) => s_Keys[key.ToLowerInvariant()] = s_Frame + 1;

		// Destroys everything without callbacks and puts the engine back to its start.
		public static void Reset()
		{
			foreach (var g in s_Objects) g.m_Destroyed = true;
			foreach (var c in s_Components) c.m_Destroyed = true;
			s_Objects.Clear(); s_Components.Clear(); s_Invokes.Clear(); s_Coroutines.Clear(); s_Levels.Clear();
			s_Loading = false; s_Time = 0; s_Frame = 0; FixedStep = 0.02f;
			s_LevelName = ""; s_Level = -1;
			Array.Clear(s_Mouse, 0, s_Mouse.Length); Array.Fill(s_MouseFrame, -10); s_Keys.Clear();
			PlayerPrefs.ResetCache(); Resources.ResetCache();
			Vuforia.TrackerManager.ResetInstance();
			Screen.width = 1920; Screen.height = 1080;
			Debug.isDebugBuild = true;
			LastOpenedUrl = LastMovie = LastSound = null;
		}

		// ---- logging and device output
		internal static void Write(string line) { if (!Quiet) Console.Out.WriteLine(line); }
		internal static void Device(string what) => Write("device: " + what);
		internal static void Log(object message, LogType type)
		{
			string s = message?.ToString() ?? "Null";
			Write(type == LogType.Log ? s : "error: " + s);
			Application.Raise(s, "", type);
		}
		internal static void LogException(Exception e)
		{
			string cond = e.GetType().Name + ": " + e.Message;
			string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
			Write("error: " + cond + (at == null ? "" : " (" + at + ")"));
			Application.Raise(cond, e.StackTrace ?? "", LogType.Exception);
		}

		// ---- messages, found by reflection (public or not, walking base classes), cached per type and name
		static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Candidates(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out var list)) return list;
			var r = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) r.Add(m);
			return s_Methods[(type, name)] = r.ToArray();
		}

		// With a value: the most derived overload whose parameter takes it (exactly first, then
		// int to float/double, string or number to enum, number to string), else a parameterless one.
		internal static MethodInfo Pick(Type type, string name, object value, out object[] args)
		{
			var list = Candidates(type, name);
			if (value != null)
				for (int pass = 0; pass < 2; pass++)
					foreach (var m in list)
					{
						var ps = m.GetParameters();
						if (ps.Length == 1 && TryArg(value, ps[0].ParameterType, pass == 1, out var v)) { args = new[] { v }; return m; }
					}
			foreach (var m in list)
				if (m.GetParameters().Length == 0) { args = Array.Empty<object>(); return m; }
			args = null;
			return null;
		}

		static bool TryArg(object value, Type t, bool loose, out object result)
		{
			result = value;
			if (t.IsInstanceOfType(value)) return true;
			if (!loose) return false;
			bool whole = value is int || value is long || value is short || value is byte;
			if (t.IsEnum && value is string s) return Enum.TryParse(t, s, true, out result);
			if (t.IsEnum && whole) { result = Enum.ToObject(t, value); return true; }
			if ((t == typeof(float) || t == typeof(double)) && (whole || value is float || value is double))
			{
				result = System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
				return true;
			}
			// The host's typed-in arguments: a number or bool for a string parameter.
			if (t == typeof(string) && value is IConvertible c) { result = c.ToString(CultureInfo.InvariantCulture); return true; }
			return false;
		}

		internal static void Call(Component c, MethodInfo m, object[] args)
		{
			try
			{
				if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
		}

		internal static bool Message(Component c, string name, object value = null)
		{
			var m = Pick(c.GetType(), name, value, out var args);
			if (m == null) return false;
			Call(c, m, args);
			return true;
		}

		// SendMessage: every component of the object that has a method of that name.
		internal static void Send(GameObject go, string name, object value)
		{
			bool any = false;
			foreach (var c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed) continue;
				var m = Pick(c.GetType(), name, value, out var args);
				if (m == null) continue;
				any = true;
				Call(c, m, args);
			}
			if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---- life cycle
		static Behaviour[] Behaviours() => s_Components.OfType<Behaviour>().ToArray();
		internal static List<T> LiveComponents<T>() => s_Components.Where(c => !c.m_Destroyed).OfType<T>().ToList();

		// Brings one Behaviour in line with its object's state: Awake once when first active, then
		// OnEnable / OnDisable when "active and enabled" changes.
		internal static void Sync(Behaviour b)
		{
			if (b.m_Destroyed || b.m_GameObject is null) return;
			if (b.m_GameObject.activeInHierarchy && !b.m_Awoken)
			{
				b.m_Awoken = true;
				Message(b, "Awake");
				if (b.m_Destroyed) return;
			}
			bool act = b.m_GameObject.activeInHierarchy;
			bool want = act && b.m_Enabled && b.m_Awoken;
			if (want && !b.m_Live) { b.m_Live = true; Message(b, "OnEnable"); }
			else if (!want && b.m_Live) { b.m_Live = false; Message(b, "OnDisable"); }
			if (!act && b is MonoBehaviour mb) StopCoroutines(mb);
		}

		internal static void SyncTree(GameObject go)
		{
			var list = new List<Behaviour>();
			Gather(go, list);
			foreach (var b in list) Sync(b);
		}
		static void Gather(GameObject g, List<Behaviour> list)
		{
			list.AddRange(g.m_Components.OfType<Behaviour>());
			foreach (var ch in g.transform.m_Children) Gather(ch.m_GameObject, list);
		}
		static void Tree(GameObject g, List<GameObject> list)
		{
			list.Add(g);
			foreach (var ch in g.transform.m_Children) Tree(ch.m_GameObject, list);
		}

		internal static void Destroy(Object o)
		{
			if (Object.IsNull(o)) return;
			if (o is Transform) { Debug.LogError("Can't destroy the Transform of '" + o.name + "'; destroy the game object instead."); return; }
			if (o is GameObject go)
			{
				var objs = new List<GameObject>();
				Tree(go, objs);
				go.transform.m_Parent?.m_Children.Remove(go.transform);
				go.transform.m_Parent = null;
				foreach (var g in objs)
					foreach (var c in g.m_Components.ToArray())
						if (c is Behaviour b && b.m_Live && !b.m_Destroyed) { b.m_Live = false; Message(b, "OnDisable"); }
				foreach (var g in objs)
				{
					foreach (var c in g.m_Components.ToArray()) Kill(c);
					g.m_Destroyed = true;
				}
			}
			else if (o is Component c)
			{
				if (c is Behaviour b && b.m_Live) { b.m_Live = false; Message(b, "OnDisable"); }
				Kill(c);
				c.m_GameObject?.m_Components.Remove(c);
			}
			else o.m_Destroyed = true;
		}
		static void Kill(Component c)
		{
			if (c.m_Destroyed) return;
			if (c is Behaviour b && b.m_Awoken) Message(b, "OnDestroy");
			c.m_Destroyed = true;
			if (c is MonoBehaviour mb) StopCoroutines(mb);
		}

		// ---- Instantiate: the whole hierarchy, references into it pointing at the clone
		internal static Object Clone(Object original)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return CloneTree(go, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
			if (original is Component c)
			{
				var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
				CloneTree(c.m_GameObject, map);
				return (Object)map[c];
			}
			return original.CloneAsset();
		}

		static GameObject CloneTree(GameObject root, Dictionary<object, object> map)
		{
			var pairs = new List<(Component Src, Component Dst)>();
			GameObject Copy(GameObject src, Transform parent)
			{
				var dst = new GameObject(src.name, src.transform is RectTransform) { m_Active = src.m_Active };
				map[src] = dst;
				map[src.transform] = dst.transform;
				dst.transform.CopyFrom(src.transform);
				if (parent is not null) { dst.transform.m_Parent = parent; parent.m_Children.Add(dst.transform); }
				foreach (var c in src.m_Components.Skip(1))
				{
					if (c.m_Destroyed) continue;
					var d = (Component)Activator.CreateInstance(c.GetType(), true);
					if (c is Behaviour b) ((Behaviour)d).m_Enabled = b.m_Enabled;
					dst.Attach(d);
					map[c] = d;
					pairs.Add((c, d));
				}
				foreach (var ch in src.transform.m_Children.ToArray()) Copy(ch.m_GameObject, dst.transform);
				return dst;
			}
			var r = Copy(root, null);
			r.name = root.name + "(Clone)";
			foreach (var (s, d) in pairs) CopyFields(s, d, map, 0);
			if (!s_Loading)
				foreach (var (_, d) in pairs) if (d is Behaviour b) Sync(b);
			return r;
		}

		const BindingFlags AllFields = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static bool IsCore(Type t) => t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
			|| t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform);

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; t != null && !IsCore(t); t = t.BaseType)
				foreach (var f in t.GetFields(AllFields))
					if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) yield return f;
		}

		// All fields; delegates start null; [Serializable] plain classes, arrays and lists are copied by value.
		static void CopyFields(object src, object dst, Dictionary<object, object> map, int depth)
		{
			// Private fields without [SerializeField] are copied too. Unity clones only serialized
			// fields, so in Unity such fields of a clone keep their initial values.
			foreach (var f in Fields(src.GetType()))
				f.SetValue(dst, typeof(Delegate).IsAssignableFrom(f.FieldType) ? null : MapValue(f.GetValue(src), map, depth));
		}

		static object MapValue(object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is Delegate) return null;
			if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
			var t = v.GetType();
			if (t.IsValueType || v is string || depth > 8) return v;
			if (v is Array a)
			{
				if (a.Rank != 1) return a.Clone();
				var c = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) c.SetValue(MapValue(a.GetValue(i), map, depth + 1), i);
				return c;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) l.Add(MapValue(x, map, depth + 1));
				return l;
			}
			if (IsPlain(t))
			{
				var c = New(t);
				CopyFields(v, c, map, depth + 1);
				return c;
			}
			return v;
		}

		static bool IsPlain(Type t) => t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
			&& t.IsDefined(typeof(SerializableAttribute), false) && !(t.Namespace ?? "").StartsWith("System");

		static object New(Type t) => t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);

		// What the inspector gives a new component: null strings, arrays, lists and [Serializable]
		// plain classes in public or [SerializeField] fields get "", empty, empty, a new instance.
		internal static void ApplyDefaults(object obj, int depth)
		{
			foreach (var f in Fields(obj.GetType()))
			{
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
				var v = f.GetValue(obj);
				var nv = Default(f.FieldType, v, depth);
				if (!ReferenceEquals(v, nv)) f.SetValue(obj, nv);
			}
		}
		static object Default(Type t, object v, int depth)
		{
			if (t == typeof(string)) return v ?? "";
			if (depth >= 5) return v;
			if (t.IsArray && t.GetArrayRank() == 1)
			{
				var a = (Array)v ?? Array.CreateInstance(t.GetElementType(), 0);
				for (int i = 0; i < a.Length; i++) a.SetValue(Default(t.GetElementType(), a.GetValue(i), depth + 1), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var l = (IList)(v ?? Activator.CreateInstance(t));
				for (int i = 0; i < l.Count; i++) l[i] = Default(t.GetGenericArguments()[0], l[i], depth + 1);
				return l;
			}
			if (IsPlain(t))
			{
				v ??= New(t);
				ApplyDefaults(v, depth + 1);
			}
			return v;
		}

		// ---- invokes
		internal sealed class Inv
		{
			public MonoBehaviour Target;
			public string Name;
			public double Due;
			public long Seq;
			public bool Cancelled;
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float delay) =>
			s_Invokes.Add(new Inv { Target = mb, Name = name, Due = s_Time + Math.Max(0f, delay), Seq = ++s_InvokeSeq });

		internal static void CancelInvokes(MonoBehaviour mb, string name)
		{
			foreach (var i in s_Invokes)
				if (ReferenceEquals(i.Target, mb) && (name == null || i.Name == name)) i.Cancelled = true;
			s_Invokes.RemoveAll(i => i.Cancelled);
		}

		static void RunInvokes()
		{
			var due = s_Invokes.Where(i => i.Due <= s_Time + Eps).OrderBy(i => i.Due).ThenBy(i => i.Seq).ToList();
			foreach (var i in due)
			{
				if (i.Cancelled) continue;
				s_Invokes.Remove(i);
				if (i.Target.m_Destroyed) continue;
				var m = Pick(i.Target.GetType(), i.Name, null, out var args);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.Target.GetType().Name + "." + i.Name + " couldn't be called.");
				else Call(i.Target, m, args);
			}
		}

		// ---- coroutines: every yield waits at least until the next frame step
		internal static void Resume(Coroutine c)
		{
			try
			{
				if (!c.m_Routine.MoveNext()) { Finish(c); return; }
			}
			catch (Exception e) { LogException(e); Finish(c); return; }
			var y = c.m_Routine.Current;
			c.m_Frame = s_Frame;
			c.m_Wait = y is IEnumerator nested ? c.m_Owner.StartCoroutine(nested) : y;
			if (y is WaitForSeconds w) c.m_Until = s_Time + w.m_Seconds;
		}

		// A coroutine waiting on one that ends goes on at once.
		static void Finish(Coroutine c)
		{
			c.m_Done = true;
			foreach (var p in s_Coroutines.ToArray())
				if (!p.m_Done && ReferenceEquals(p.m_Wait, c) && !p.m_Owner.m_Destroyed && p.m_Owner.m_GameObject.activeInHierarchy && Ready(p)) Resume(p);
		}

		static bool Ready(Coroutine c)
		{
			if (s_Frame <= c.m_Frame) return false;
			switch (c.m_Wait)
			{
				case Coroutine n: return n.m_Done;
				case WWW w: return w.Wait();
				case WaitForSeconds _: return s_Time + Eps >= c.m_Until;
				default: return true;
			}
		}

		static void RunCoroutines()
		{
			foreach (var c in s_Coroutines.ToArray())
			{
				if (c.m_Done) continue;
				if (c.m_Owner.m_Destroyed || !c.m_Owner.m_GameObject.activeInHierarchy) { c.m_Done = true; continue; }
				if (Ready(c)) Resume(c);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		internal static void StopCoroutines(MonoBehaviour mb)
		{
			foreach (var c in s_Coroutines) if (ReferenceEquals(c.m_Owner, mb)) c.m_Done = true;
		}
	}
}
