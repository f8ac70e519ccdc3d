// Stand-in for the Unity engine: MonoBehaviour life, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_on, m_started;

		internal void Activate()
		{
			if (m_destroyed || !m_go.activeInHierarchy) return;
			if (!m_awoken)
			{
				m_awoken = true;
				Host.Call(this, "Awake");
			}
			if (!m_destroyed && m_enabled && !m_on && m_go.activeInHierarchy)
			{
				m_on = true;
				Host.Call(this, "OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (!m_on) return;
			m_on = false;
			Host.Call(this, "OnDisable");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine is null) return null;
			if (m_go is null || !m_go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			Host.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void StopAllCoroutines() { Host.StopCoroutines(this); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.InvokeItem { owner = this, name = methodName, at = Host.s_time + time, repeat = repeatRate, frame = Host.s_frame });
		}
		public void CancelInvoke() { CancelInvoke(null); }
		public void CancelInvoke(string methodName)
		{
			foreach (var i in Host.invokes)
				if (ReferenceEquals(i.owner, this) && (methodName is null || i.name == methodName)) i.cancelled = true;
		}
		public bool IsInvoking() { return IsInvoking(null); }
		public bool IsInvoking(string methodName)
		{
			foreach (var i in Host.invokes)
				if (ReferenceEquals(i.owner, this) && !i.cancelled && (methodName is null || i.name == methodName)) return true;
			return false;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_done;
		public bool isDone { get { return m_done; } }
		/// <summary>
		/// Progress is 0 until the operation is done and 1 after it, unlike Unity, which reports
		/// values in between while the operation runs.
		/// </summary>
		public float progress { get { return m_done ? 1f : 0f; } }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_owner;
		readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		object m_wait;
		int m_frame;
		float m_until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_owner = owner;
			m_stack.Push(routine);
		}

		internal bool Ready()
		{
			if (m_frame > Host.s_frame) return false;
			switch (m_wait)
			{
				case WaitForSeconds _: return Host.s_time >= m_until;
				case WWW w: return w.isDone;
				case AsyncOperation a: return a.isDone;
				case Coroutine c: return c.m_done;
				default: return true;
			}
		}

		internal void Step()
		{
			while (m_stack.Count > 0)
			{
				IEnumerator e = m_stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex)
				{
					Host.LogException(ex);
					m_done = true;
					return;
				}
				if (m_done) return;
				if (!more) { m_stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator inner) { m_stack.Push(inner); continue; }
				m_wait = y;
				m_frame = Host.s_frame + 1;
				if (y is WaitForSeconds ws) m_until = Host.s_time + ws.m_seconds;
				return;
			}
			m_done = true;
			foreach (var c in Host.coroutines.ToArray())
				if (!c.m_done && ReferenceEquals(c.m_wait, this) && !c.m_owner.m_destroyed && c.m_owner.m_go.activeInHierarchy) c.Step();
		}
	}
}
