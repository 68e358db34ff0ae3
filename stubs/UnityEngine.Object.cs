// Stand-in for UnityEngine (Unity 4): Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, coroutine types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		internal string m_name;

		// A component's name is its GameObject's name.
		public string name
		{
			get { return this is Component c ? c.go?.m_name : m_name; }
			set { if (this is Component c) c.go.m_name = value; else m_name = value; }
		}

		// Unity's null: a destroyed object compares equal to null and converts to false.
		static bool IsNull(Object o) => o is null || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		// Deferred to the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj) Engine.destroyQueue.Add(obj);
		}

		// Components of active scene objects, in creation order.
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (var c in go.comps)
						if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		public static Object FindObjectOfType(Type type)
		{
			var found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object Instantiate(Object original) => Clone(original, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, (position, rotation));

		// Deep-copies the whole hierarchy of original's GameObject into the scene; references into it are pointed at the copies.
		static Object Clone(Object original, (Vector3 pos, Quaternion rot)? place)
		{
			var src = original as GameObject ?? ((Component)original).go;
			var map = new Dictionary<Object, Object>();
			var root = CopyTree(src, src.m_name + "(Clone)", map);
			root.transform.localPosition = place?.pos ?? src.transform.position;
			root.transform.localEulerAngles = place?.rot.eulerAngles ?? src.transform.eulerAngles;
			foreach (var copy in map.Values)
				if (copy is Component c && !(c is Transform)) c.Cloned(map);
			return map[original];
		}

		static GameObject CopyTree(GameObject src, string name, Dictionary<Object, Object> map)
		{
			var go = new GameObject(name) { tag = src.tag };
			go.SetActive(src.activeSelf);
			map[src] = go;
			foreach (var c in src.comps)
			{
				if (c is Transform st)
				{
					var t = go.transform;
					t.localPosition = st.localPosition;
					t.localEulerAngles = st.localEulerAngles;
					t.localScale = st.localScale;
					map[st] = t;
					continue;
				}
				// MemberwiseClone copies every field, private ones included, while Unity's
				// Instantiate copies only serialized fields and leaves the others at their initial
				// values.
				var n = (Component)c.MemberwiseClone();
				if (n is MonoBehaviour b) b.started = false;
				go.Add(n);
				map[c] = n;
			}
			foreach (var child in src.transform.children)
				CopyTree(child.go, child.go.m_name, map).transform.Link(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag => go.tag;
		public Renderer renderer => go.renderer;
		public Animation animation => go.animation;
		public Rigidbody rigidbody => go.rigidbody;

		public T GetComponent<T>() where T : Component => go.GetComponent<T>();
		public T[] GetComponents<T>() where T : Component => go.GetComponents<T>();

		// After a copy by Instantiate: engine components copy their own parts; script fields get remapped.
		internal virtual void Cloned(Dictionary<Object, Object> map) => Serialize(map);

		// Like Unity's serializer: null GUIStyle/GUISkin fields become new instances; with a map, references
		// (and array elements) pointing into the copied hierarchy are pointed at the copies, arrays are copied.
		internal void Serialize(Dictionary<Object, Object> map)
		{
			for (var t = GetType(); t.Namespace != "UnityEngine"; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly) continue;
					object v = f.GetValue(this);
					if (v == null && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
					{
						if (f.FieldType == typeof(GUIStyle)) f.SetValue(this, new GUIStyle());
						else if (f.FieldType == typeof(GUISkin)) f.SetValue(this, new GUISkin());
					}
					if (map == null) continue;
					// Only direct Object fields and one-dimensional arrays are remapped and
					// copied; a List field or a nested serializable class stays shared with the
					// original, while Unity's serializer copies it.
					if (v is Object o && map.TryGetValue(o, out var m)) f.SetValue(this, m);
					else if (v is Array a && a.Rank == 1)
					{
						a = (Array)a.Clone();
						for (int i = 0; i < a.Length; i++)
							if (a.GetValue(i) is Object e && map.TryGetValue(e, out var me)) a.SetValue(me, i);
						f.SetValue(this, a);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartRoutine(this, routine);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new List<Component>();
		internal bool isPrefab;
		bool m_active = true;

		public GameObject(string name)
		{
			m_name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform => (Transform)comps[0];
		public bool activeSelf => m_active;

		// False for destroyed objects and for prefabs (out of the scene) and their children.
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !m_active) return false;
				var p = transform.m_parent;
				return p is null ? !isPrefab : p.go.activeInHierarchy;
			}
		}

		public bool active => activeInHierarchy;
		/// <summary>
		/// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) => m_active = value;

		public T AddComponent<T>() where T : Component
		{
			// Unity calls Awake and OnEnable before AddComponent returns; here the component gets
			// only Start, in the next Frame.
			var c = (T)Activator.CreateInstance(typeof(T), true);
			Add(c);
			c.Serialize(null);
			return c;
		}

		internal void Add(Component c)
		{
			c.go = this;
			comps.Add(c);
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (var c in comps)
				if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			var found = new List<T>();
			foreach (var c in comps)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();

		/// <summary>
		/// Matches the object's exact name only, while Unity's GameObject.Find also accepts a "/"
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var go in Engine.objects)
				if (go.m_name == name && go.activeInHierarchy) return go;
			return null;
		}

		/// <summary>
		/// A missing receiver is ignored here, while Unity's default SendMessage logs an error when
		/// no component has the method.
		/// </summary>
		public void SendMessage(string methodName) => Engine.Send(this, methodName, null, false);
		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, true);
	}

	// Positions add up along the parent chain (rotation and scale do not move children); Euler angles add up too.
	public sealed class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;

		public Vector3 position
		{
			get { return m_parent is null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent is null ? value : value - m_parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return m_parent is null ? localEulerAngles : m_parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = m_parent is null ? value : value - m_parent.eulerAngles; }
		}

		public Quaternion rotation => new Quaternion { eulerAngles = eulerAngles };

		// Keeps the world position and angles.
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 p = position, e = eulerAngles;
				Link(value);
				position = p;
				eulerAngles = e;
			}
		}

		internal void Link(Transform p)
		{
			m_parent?.children.Remove(this);
			m_parent = p;
			p?.children.Add(this);
		}

		public int childCount => children.Count;

		// Walks a "a/b/c" path by child names, inactive children included.
		public Transform Find(string name)
		{
			var t = this;
			foreach (var part in name.Split('/'))
				if ((t = t.children.Find(c => c.go.m_name == part)) is null) return null;
			return t;
		}

		public Transform FindChild(string name) => Find(name);
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutine waitFor;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
