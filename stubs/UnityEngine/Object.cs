// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour, Transform,
// RectTransform): only the members that the game's scripts call, with plain working behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string m_name = "";
		public virtual string name { get { return m_name; } set { m_name = value; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool anull = (object)a == null || a.destroyed, bnull = (object)b == null || b.destroyed;
			return anull || bnull ? anull && bnull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object b ? this == b : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject is copied here; Unity also takes a component, copies its object
			// and returns the copied component.
			return Engine.Clone(original as GameObject) as T;
		}
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Engine.Clone(original as GameObject);
			// The position is set as local and the rotation is ignored, unlike Unity, which places
			// the copy at that world position and rotation.
			copy.transform.localPosition = position;
			return copy as T;
		}
		public static void Destroy(Object obj) { if (obj != null) Engine.doomed.Add(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { if (obj != null) Engine.DestroyNow(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform, unlike Unity, where a new GameObject has a plain
			// Transform.
			Attach(new RectTransform());
		}

		internal Component Attach(Component c)
		{
			c.go = this;
			components.Add(c);
			return c;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value) Engine.Wake(this);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		internal Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
			if (inScene && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public void SendMessage(string methodName) { Engine.Send(this, methodName, false, null, true); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, true, value, true); }
		public void BroadcastMessage(string methodName) { Engine.Broadcast(this, methodName, false, null); }
		public void BroadcastMessage(string methodName, object value) { Engine.Broadcast(this, methodName, true, value); }

		/// <summary>
		/// Matches by name alone; Unity also reads a name with / as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public override string name { get { return go.name; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles { get; set; }
		public Transform parent { get { return m_parent; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		// World = parent world + parent world scale * local; rotation is not applied.
		public Vector3 lossyScale { get { return m_parent == null ? localScale : Mul(m_parent.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + Mul(m_parent.lossyScale, localPosition); }
			set { localPosition = m_parent == null ? value : Div(value - m_parent.position, m_parent.lossyScale); }
		}

		// Keeps world position and scale, as Unity's default.
		public void SetParent(Transform p)
		{
			Vector3 pos = position, scale = lossyScale;
			Link(p);
			position = pos;
			localScale = p == null ? scale : Div(scale, p.lossyScale);
		}
		internal void Link(Transform p)
		{
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = p;
			if (p != null) p.children.Add(this);
		}

		public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }
		public Vector3 InverseTransformPoint(Vector3 p) { return Div(p - position, lossyScale); }

		static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		static float Div(float a, float b) { return b == 0 ? a : a / b; }
		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z)); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
