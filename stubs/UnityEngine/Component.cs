// Stand-in for the Unity engine: Component and Behaviour, the parts carried by a GameObject.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_go;

		public Component() { m_go = GameObject.s_constructing; }

		public GameObject gameObject { get { return m_go; } }
		public Transform transform { get { return m_go?.m_tr; } }
		public string tag { get { return m_go.tag; } set { m_go.tag = value; } }
		public bool active { get { return m_go.active; } set { m_go.active = value; } }
		public Collider collider { get { return m_go.collider; } }
		public Renderer renderer { get { return m_go.renderer; } }
		public AudioSource audio { get { return m_go.audio; } }
		public Camera camera { get { return m_go.camera; } }

		/// <summary>
		/// This goes through the GameObject, so on a scene object a missing component is created
		/// instead of null being returned as in Unity.
		/// </summary>
		public Component GetComponent(Type type) { return m_go.GetComponent(type); }
		public T GetComponent<T>() { return m_go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return m_go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_go.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_go.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName) { m_go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { m_go.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { m_go.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName) { m_go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object parameter) { m_go.BroadcastMessage(methodName, parameter); }
		public void BroadcastMessage(string methodName, SendMessageOptions options) { m_go.BroadcastMessage(methodName, options); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { m_go.BroadcastMessage(methodName, parameter, options); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				if (this is MonoBehaviour mb)
				{
					if (value) Host.Activate(mb);
					else mb.Deactivate();
				}
			}
		}
	}
}
