// Stand-in for the Unity engine's player loop, messages, copies and trigger physics, with a small host API
// (Reset, Step, Click, pointer events, PressKey, Screen) for the example program and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();

		// An empty scene at time 0.
		public static void Reset()
		{
			foreach (var g in scene) g.destroyed = true;
			scene.Clear();
			doomed.Clear();
			touching.Clear();
			pressed.Clear();
			Resources.loaded.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
		}

		// One frame: Start for new components, FixedUpdate, trigger contacts, Update, then end-of-frame destroys.
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.down.Clear();
			Input.down.UnionWith(pressed);
			pressed.Clear();
			Starts();
			foreach (var c in Live(true)) Call(c, "FixedUpdate", false, null);
			Contacts();
			foreach (var c in Live(true)) Call(c, "Update", false, null);
			Input.down.Clear();
			var list = doomed.ToList();
			doomed.Clear();
			foreach (var o in list) DestroyNow(o);
		}

		// Start for components that have not started yet, including those that Start creates.
		static void Starts()
		{
			for (bool any = true; any;)
			{
				any = false;
				foreach (var c in Live(false))
					if (c.awoken && !c.started)
					{
						c.started = any = true;
						Call(c, "Start", false, null);
					}
			}
		}

		// Runs pending Starts, as a button is on screen before it can be pressed, then sends the Button's
		// method to its target; false where no such active button exists.
		public static bool Click(string name)
		{
			Starts();
			var b = GameObject.Find(name)?.GetComponent<UI.Button>();
			if (b == null) return false;
			b.target.SendMessage(b.method);
			return true;
		}

		public static void PointerDown(float x, float y) { Pointer<IPointerDownHandler>(h => h.OnPointerDown(Event(x, y))); }
		public static void Drag(float x, float y) { Pointer<IDragHandler>(h => h.OnDrag(Event(x, y))); }
		public static void PointerUp(float x, float y) { Pointer<IPointerUpHandler>(h => h.OnPointerUp(Event(x, y))); }
		public static void PointerExit(float x, float y) { Pointer<IPointerExitHandler>(h => h.OnPointerExit(Event(x, y))); }

		// Down for the next frame.
		public static void PressKey(KeyCode key) { pressed.Add(key); }

		// One line per active object: path, anchored position and its Text.
		public static string Screen()
		{
			var sb = new StringBuilder();
			foreach (var g in scene.Where(g => g.activeInHierarchy))
			{
				string path = g.name;
				for (var p = g.transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
				var text = g.GetComponent<UI.Text>();
				Vector2 pos = g.transform.localPosition;
				sb.AppendLine(path + " " + pos + (text != null ? " \"" + text.text + "\"" : ""));
			}
			return sb.ToString();
		}

		static PointerEventData Event(float x, float y) { return new PointerEventData { position = new Vector2(x, y) }; }

		static void Pointer<T>(Action<T> call)
		{
			foreach (var c in Live(true).OfType<T>().ToList()) Safe(() => call(c));
		}

		// Components of active objects; started ones only where asked.
		static List<Component> Live(bool started)
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
				.Where(c => !c.destroyed && (!started || c.started)).ToList();
		}

		// Like Unity, an exception in a script is logged and the frame goes on.
		static void Safe(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogError((e is TargetInvocationException t ? t.InnerException : e).ToString()); }
		}

		// Methods are found by name, public or not, on the most derived class that declares one.
		static bool Call(Component c, string name, bool hasValue, object value)
		{
			if (!methods.TryGetValue((c.GetType(), name), out var found))
			{
				found = new MethodInfo[0];
				for (var t = c.GetType(); found.Length == 0 && t != typeof(Component) && t != null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				methods[(c.GetType(), name)] = found;
			}
			var one = hasValue ? found.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value))) : null;
			var method = one ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method == null) return false;
			Safe(() => method.Invoke(c, one != null ? new[] { value } : null));
			return true;
		}

		internal static void Send(GameObject g, string name, bool hasValue, object value, bool require)
		{
			bool any = false;
			foreach (var c in g.components.ToList()) any |= Call(c, name, hasValue, value);
			if (!any && require) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Broadcast(GameObject g, string name, bool hasValue, object value)
		{
			bool any = false;
			var all = new List<GameObject>();
			Collect(g, all);
			foreach (var x in all)
				foreach (var c in x.components.ToList()) any |= Call(c, name, hasValue, value);
			if (!any) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		static void Collect(GameObject g, List<GameObject> all)
		{
			all.Add(g);
			foreach (var t in g.transform.children.ToList())
				if (t.gameObject.activeSelf) Collect(t.gameObject, all);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake", false, null);
		}

		// Awake for every component of a scene object that has become active.
		internal static void Wake(GameObject g)
		{
			if (!g.inScene || !g.activeInHierarchy) return;
			foreach (var c in g.components.ToList()) Awake(c);
			foreach (var t in g.transform.children.ToList()) Wake(t.gameObject);
		}

		// A live copy of the whole tree; references into the tree point at the copies.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copy = Copy(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) continue;
				for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
			}
			Wake(copy);
			return copy;
		}

		static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			var n = new GameObject(g.name) { tag = g.tag, activeSelf = g.activeSelf, inScene = true };
			scene.Add(n);
			map[g] = n;
			map[g.transform] = n.transform;
			n.transform.localPosition = g.transform.localPosition;
			n.transform.localScale = g.transform.localScale;
			n.transform.localEulerAngles = g.transform.localEulerAngles;
			n.transform.Link(parent);
			foreach (var c in g.components.Skip(1))
				map[c] = n.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (var t in g.transform.children) Copy(t.gameObject, n.transform, map);
			return n;
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var m) ? m : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Map(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			o.destroyed = true;
			if (o is Component c) c.go.components.Remove(c);
			if (!(o is GameObject g)) return;
			scene.Remove(g);
			foreach (var x in g.components) x.destroyed = true;
			foreach (var t in g.transform.children.ToList()) DestroyNow(t.gameObject);
			g.transform.Link(null);
		}

		// After FixedUpdate: objects whose collider boxes start to overlap each get OnTriggerEnter2D.
		static void Contacts()
		{
			var cols = Live(false).OfType<Collider2D>().ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					var a = cols[i];
					var b = cols[j];
					if (!Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || a.destroyed || b.destroyed) continue;
					Send(a.gameObject, "OnTriggerEnter2D", true, b, false);
					Send(b.gameObject, "OnTriggerEnter2D", true, a, false);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position, sa = a.transform.lossyScale, sb = b.transform.lossyScale;
			return Math.Abs(pa.x - pb.x) * 2 < Math.Abs(a.size.x * sa.x) + Math.Abs(b.size.x * sb.x)
				&& Math.Abs(pa.y - pb.y) * 2 < Math.Abs(a.size.y * sa.y) + Math.Abs(b.size.y * sb.y);
		}
	}
}
