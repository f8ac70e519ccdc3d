// Stand-in for the Unity engine: UnityEngine.Object (names, life, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int s_nextId;
		internal int m_id = ++s_nextId;
		internal string m_name;
		internal bool m_destroyed;

		public string name
		{
			get { return this is Component c ? c.m_go?.m_name : m_name; }
			set { if (this is Component c) { if (c.m_go is not null) c.m_go.m_name = value; } else m_name = value; }
		}

		public int GetInstanceID() { return m_id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o is null && m_destroyed); }
		public override int GetHashCode() { return m_id; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.m_destroyed, bn = b is null || b.m_destroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o is not null && !o.m_destroyed; }

		public static Object Instantiate(Object original)
		{
			if (original is null || original.m_destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.m_go;
			if (src is null)
			{
				Object a = original.CopyAsset();
				a.m_id = ++s_nextId;
				a.m_name = original.m_name + "(Clone)";
				return a;
			}
			var map = new Dictionary<Object, Object>();
			Host.Suspend();
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				copy.m_name = src.m_name + "(Clone)";
				foreach (var kv in map)
					if (kv.Key is Component sc && sc is not Transform) CopyFields(sc, (Component)kv.Value, map);
				Host.roots.Add(copy);
			}
			finally { Host.Resume(); }
			return map[original];
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = Instantiate(original);
			Transform t = (o as GameObject)?.transform ?? (o as Component)?.transform;
			if (t is not null) { t.position = position; t.rotation = rotation; }
			return o;
		}

		internal virtual Object CopyAsset() { return (Object)MemberwiseClone(); }

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.m_name, false);
			g.m_active = src.m_active; g.m_layer = src.m_layer; g.m_tag = src.m_tag; g.m_scene = src.m_scene;
			Transform st = src.m_tr, t = g.m_tr;
			t.m_lp = st.m_lp; t.m_lr = st.m_lr; t.m_ls = st.m_ls;
			map[src] = g; map[st] = t;
			if (parent is not null) { t.m_parent = parent; parent.m_children.Add(t); }
			foreach (var c in src.m_comps)
			{
				if (c is Transform || c.m_destroyed) continue;
				map[c] = g.AddComponentInternal(c.GetType(), false);
			}
			foreach (var ch in src.m_tr.m_children.ToArray()) CopyTree(ch.m_go, t, map);
			return g;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			if (src is Behaviour sb) ((Behaviour)dst).m_enabled = sb.m_enabled;
			for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				bool engine = t.Assembly == typeof(Object).Assembly;
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (engine || Host.IsSerialized(f)) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v is null || depth > 8) return v;
			if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
			Type t = v.GetType();
			if (v is Array a)
			{
				var r = (Array)a.Clone();
				if (!t.GetElementType().IsPrimitive)
					for (int i = 0; i < r.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var r = (IList)Activator.CreateInstance(t);
				foreach (var e in (IList)v) r.Add(CopyValue(e, map, depth + 1));
				return r;
			}
			if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false))
			{
				object r = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (Host.IsSerialized(f)) f.SetValue(r, CopyValue(f.GetValue(v), map, depth + 1));
				return r;
			}
			return v;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.m_destroyed) return;
			Host.pendingDestroy.Add((obj, Host.s_time + t));
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		/// <summary>
		/// The flag is ignored and assets are destroyed anyway, unlike Unity, which refuses to
		/// destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Host.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? (target as Component)?.m_go;
			// Marks the root of any object's hierarchy, whereas Unity acts only on root
			// GameObjects or components on them and warns for the rest.
			if (g is not null) g.m_tr.root.m_go.m_ddol = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (var r in Host.roots.ToArray())
				foreach (var g in r.Tree())
				{
					if (!g.activeInHierarchy) continue;
					if (type.IsInstanceOfType(g)) return g;
					foreach (var c in g.m_comps) if (!c.m_destroyed && type.IsInstanceOfType(c)) return c;
				}
			return null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] m_types;
		public RequireComponent(Type t) { m_types = new[] { t }; }
		public RequireComponent(Type t, Type t2) { m_types = new[] { t, t2 }; }
	}
}
