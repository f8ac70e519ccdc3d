// Stand-in for the Unity engine: Transform, the object tree with positions, rotations and scales.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_lp, m_ls = Vector3.one;
		internal Quaternion m_lr = Quaternion.identity;

		public Vector3 localPosition { get { return m_lp; } set { m_lp = value; } }
		public Vector3 localScale { get { return m_ls; } set { m_ls = value; } }
		public Quaternion localRotation { get { return m_lr; } set { m_lr = value; } }
		public Vector3 localEulerAngles { get { return m_lr.eulerAngles; } set { m_lr = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return m_parent is null ? m_lp : m_parent.TransformPoint(m_lp); }
			set { m_lp = m_parent is null ? value : m_parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return m_parent is null ? m_lr : m_parent.rotation * m_lr; }
			set { m_lr = m_parent is null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return m_parent is null ? m_ls : Vector3.Scale(m_parent.lossyScale, m_ls); } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (ReferenceEquals(p, m_parent)) return;
			for (Transform a = p; a is not null; a = a.m_parent)
				if (ReferenceEquals(a, this)) { Debug.LogError("SetParent: a transform cannot be its own ancestor"); return; }
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			Host.ChangeActivation(m_go, () =>
			{
				if (m_parent is null) Host.roots.Remove(m_go);
				else m_parent.m_children.Remove(this);
				m_parent = p;
				if (p is null) { if (!m_go.m_inert) Host.roots.Add(m_go); }
				else p.m_children.Add(this);
			});
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p is null ? Vector3.one : p.lossyScale;
				m_ls = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
			}
		}

		public Transform root { get { Transform t = this; while (t.m_parent is not null) t = t.m_parent; return t; } }
		public int childCount { get { return m_children.Count; } }
		public int GetChildCount() { return m_children.Count; }
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_children.Count) throw new UnityException("Transform child out of bounds");
			return m_children[index];
		}
		public void DetachChildren() { foreach (var c in m_children.ToArray()) c.SetParent(null, true); }

		public Transform Find(string name) { return FindChild(name); }
		/// <summary>
		/// Where no live child has the name, a scene object gets a new empty child of that name and
		/// the search goes on; only a non-scene object gives null. Unity's Find never creates
		/// objects and gives null for any missing child.
		/// </summary>
		public Transform FindChild(string name)
		{
			Transform t = this;
			foreach (var part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (var c in t.m_children) if (!c.m_destroyed && c.m_go.m_name == part) { next = c; break; }
				if (next is null)
				{
					if (!t.m_go.m_scene) return null;
					next = t.MakeChild(part);
				}
				t = next;
			}
			return t;
		}

		internal Transform MakeChild(string name)
		{
			var g = new GameObject(name, false) { m_scene = true };
			g.m_tr.m_parent = this;
			m_children.Add(g.m_tr);
			return g.m_tr;
		}

		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }
	}

	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}
}
