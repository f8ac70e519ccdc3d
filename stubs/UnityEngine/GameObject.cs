// Stand-in for the Unity engine: GameObject (activity, components, messages, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		[ThreadStatic] internal static GameObject s_constructing;
		internal readonly List<Component> m_comps = new List<Component>();
		internal Transform m_tr;
		internal bool m_active = true, m_scene, m_inert, m_ddol;
		internal int m_layer;
		internal string m_tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (var t in components) AddComponent(t);
		}
		internal GameObject(string name, bool register)
		{
			m_name = name;
			m_tr = (Transform)AddComponentInternal(typeof(Transform), false);
			if (register) Host.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return m_tr; } }
		public int layer { get { return m_layer; } set { m_layer = value; } }
		/// <summary>
		/// Any string is accepted here, and the getter returns it unchanged; Unity instead rejects
		/// a tag that is not defined in the project's tag list.
		/// </summary>
		public string tag { get { return m_tag; } set { m_tag = value; } }
		public bool activeSelf { get { return m_active; } }
		public bool activeInHierarchy
		{
			get
			{
				if (!m_active || m_destroyed) return false;
				Transform p = m_tr.m_parent;
				return p is null ? !m_inert : p.m_go.activeInHierarchy;
			}
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (m_active == value || m_destroyed) return;
			Host.ChangeActivation(this, () => m_active = value);
		}

		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType) { return AddComponentInternal(componentType, true); }

		internal Component AddComponentInternal(Type t, bool required)
		{
			if (t is null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour))
			{
				Debug.LogError("AddComponent: " + t + " is not a component type that can be added");
				return null;
			}
			if (t == typeof(Transform) && m_tr is not null) return m_tr;
			if (required)
				foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
					foreach (var rt in rc.m_types)
						if (rt is not null && Raw(rt) is null) AddComponentInternal(rt, true);
			GameObject prev = s_constructing;
			s_constructing = this;
			Component c;
			try { c = (Component)Activator.CreateInstance(t, true); }
			catch (System.Reflection.TargetInvocationException e) { throw e.InnerException ?? e; }
			finally { s_constructing = prev; }
			c.m_go = this;
			m_comps.Add(c);
			if (c is MonoBehaviour mb)
			{
				Host.behaviours.Add(mb);
				Host.Activate(mb);
			}
			return c;
		}

		internal Component Raw(Type t)
		{
			foreach (var c in m_comps) if (!c.m_destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}

		internal Component SceneAdd(Type t)
		{
			if (!m_scene || m_destroyed) return null;
			t = Host.AddableType(t);
			if (t is null || t == typeof(Transform)) return null;
			return Host.MakeSceneComponent(this, t, 0);
		}

		/// <summary>
		/// When no live component of the type is found and this object was built as a scene object,
		/// this stub adds a new component (a Collider request becomes a BoxCollider) and returns
		/// it, whereas Unity returns null. The collider, renderer, audio and camera properties go
		/// through this path too.
		/// </summary>
		public Component GetComponent(Type type) { return Raw(type) ?? SceneAdd(type); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			var l = new List<T>();
			foreach (var c in m_comps) if (!c.m_destroyed && c is T x) l.Add(x);
			return l.ToArray();
		}

		/// <summary>
		/// Like Unity, inactive objects are skipped, but when nothing matches, this stub may add
		/// the component to this object through SceneAdd instead of returning null.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			foreach (var g in Tree())
			{
				if (!g.activeInHierarchy) continue;
				var c = g.Raw(typeof(T));
				if (c is not null) return (T)(object)c;
			}
			return (T)(object)SceneAdd(typeof(T));
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var l = new List<T>();
			foreach (var g in Tree())
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				foreach (var c in g.m_comps) if (!c.m_destroyed && c is T x) l.Add(x);
			}
			return l.ToArray();
		}

		internal List<GameObject> Tree()
		{
			var l = new List<GameObject>();
			AddTree(l);
			return l;
		}
		void AddTree(List<GameObject> l)
		{
			l.Add(this);
			foreach (var ch in m_tr.m_children) ch.m_go.AddTree(l);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!Host.Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool any = false;
			foreach (var g in Tree()) any |= Host.Deliver(g, methodName, parameter);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return Host.FindPath(name, name.StartsWith("/"), true); }
	}
}
