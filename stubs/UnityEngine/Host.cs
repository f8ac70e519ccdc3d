// Stand-in for the Unity engine: the host around the scripts (frame loop, scenes and their wiring, messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
#pragma warning disable CA2255
		[ModuleInitializer]
		internal static void Init() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }
#pragma warning restore CA2255

		internal sealed class InvokeItem { public MonoBehaviour owner; public string name; public float at, repeat; public int frame; public bool cancelled; }

		public static readonly List<string> CommonObjects = new List<string>();
		public static readonly Dictionary<string, object> Wiring = new Dictionary<string, object>();
		public static readonly HashSet<string> Inactive = new HashSet<string>();
		public static readonly Dictionary<string, Action<Component>> Setup = new Dictionary<string, Action<Component>>();
		public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Action<string> Log = Console.WriteLine;
		public static bool QuitRequested { get; private set; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<InvokeItem> invokes = new List<InvokeItem>();
		internal static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
		internal static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly Dictionary<int, (string name, string cls)> s_scenes = new Dictionary<int, (string, string)>();
		static readonly List<Component> s_singletons = new List<Component>();
		static readonly List<MonoBehaviour> s_pending = new List<MonoBehaviour>();
		static HashSet<KeyCode> s_keysNext = new HashSet<KeyCode>(), s_keysNow = new HashSet<KeyCode>();
		static int s_suspend, s_pendingLoad = -1;
		static AsyncOperation s_loadOp;
		static bool s_quitDone;
		internal static float s_time, s_delta;
		internal static int s_frame, s_level = -1;
		internal static string s_levelName = "";

		public static IList<GameObject> Roots { get { return roots.FindAll(r => !r.m_destroyed); } }

		public static void AddScene(int index, string name, string rootClass) { s_scenes[index] = (name, rootClass); }

		internal static int SceneIndex(string name)
		{
			foreach (var kv in s_scenes) if (kv.Value.name == name) return kv.Key;
			return -1;
		}

		internal static AsyncOperation RequestLoad(int index)
		{
			var op = new AsyncOperation();
			if (!s_scenes.ContainsKey(index))
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it is not in the scene table");
				return op;
			}
			s_pendingLoad = index;
			s_loadOp = op;
			return op;
		}

		public static void PressKey(KeyCode key) { s_keysNext.Add(key); }
		internal static bool KeyDown(KeyCode key) { return s_keysNow.Contains(key); }

		public static void Quit()
		{
			if (!s_quitDone)
			{
				s_quitDone = true;
				foreach (var b in behaviours.ToArray())
					if (!b.m_destroyed && b.m_awoken) Call(b, "OnApplicationQuit");
			}
			QuitRequested = true;
		}

		public static void Frame(float deltaTime)
		{
			s_frame++;
			s_delta = deltaTime;
			s_time += deltaTime;
			s_keysNow = s_keysNext;
			s_keysNext = new HashSet<KeyCode>();
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (var b in list)
				if (!b.m_started && Live(b))
				{
					b.m_started = true;
					if (Call(b, "Start") is IEnumerator e && Live(b)) b.StartCoroutine(e);
				}
			foreach (var b in list) if (b.m_started && Live(b)) Call(b, "Update");
			foreach (var i in invokes.ToArray())
			{
				if (i.cancelled || i.owner.m_destroyed) { i.cancelled = true; continue; }
				if (i.frame >= s_frame || s_time < i.at) continue;
				if (i.repeat > 0f) i.at += i.repeat; else i.cancelled = true;
				Call(i.owner, i.name);
			}
			invokes.RemoveAll(i => i.cancelled);
			foreach (var c in coroutines.ToArray())
			{
				if (c.m_done) continue;
				if (c.m_owner.m_destroyed || !c.m_owner.m_go.activeInHierarchy) { c.m_done = true; continue; }
				if (c.Ready()) c.Step();
			}
			coroutines.RemoveAll(c => c.m_done);
			foreach (var b in list) if (b.m_started && Live(b)) Call(b, "LateUpdate");
			foreach (var d in pendingDestroy.ToArray())
				if (d.at <= s_time)
				{
					pendingDestroy.Remove(d);
					DestroyNow(d.obj);
				}
			behaviours.RemoveAll(b => b.m_destroyed);
			if (s_pendingLoad >= 0)
			{
				int n = s_pendingLoad;
				AsyncOperation op = s_loadOp;
				s_pendingLoad = -1;
				s_loadOp = null;
				LoadScene(n);
				if (op is not null) op.m_done = true;
			}
		}

		static bool Live(MonoBehaviour b) { return !b.m_destroyed && b.m_awoken && b.m_enabled && b.m_go.activeInHierarchy; }

		public static void LoadScene(int index)
		{
			if (!s_scenes.TryGetValue(index, out var sc))
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it is not in the scene table");
				return;
			}
			foreach (var r in roots.ToArray()) if (!r.m_ddol) DestroyNow(r);
			s_level = index;
			s_levelName = sc.name;
			Type rootType = FindBehaviourType(sc.cls);
			Log(rootType is null ? "scene " + index + ": root class " + sc.cls + " is not built yet" : "scene " + index + ": " + sc.name + " starting");
			s_singletons.Clear();
			Suspend();
			try
			{
				var made = new List<Component>();
				foreach (var n in CommonObjects)
				{
					var g = new GameObject(n) { m_scene = true };
					Type t = FindBehaviourType(n);
					if (t is not null) made.Add(g.AddComponentInternal(t, true));
				}
				if (rootType is not null) made.Add(new GameObject(sc.cls) { m_scene = true }.AddComponentInternal(rootType, true));
				s_singletons.AddRange(made);
				foreach (var c in made) FillAndSetup(c, 0);
			}
			finally { Resume(); }
		}

		public static void Reset()
		{
			foreach (var r in roots.ToArray()) DestroyNow(r);
			roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); loaded.Clear();
			s_scenes.Clear(); s_singletons.Clear(); s_pending.Clear(); s_keysNext.Clear(); s_keysNow.Clear();
			CommonObjects.Clear(); Wiring.Clear(); Inactive.Clear(); Setup.Clear();
			s_suspend = 0; s_pendingLoad = -1; s_loadOp = null; s_quitDone = false; QuitRequested = false;
			s_time = 0f; s_delta = 0f; s_frame = 0; s_level = -1; s_levelName = "";
		}

		public static GameObject Find(string pathOrName) { return FindPath(pathOrName, true, true) ?? FindPath(pathOrName, true, false); }

		internal static GameObject FindPath(string path, bool fromRoot, bool activeOnly)
		{
			string[] parts = path.Trim('/').Split('/');
			if (parts.Length == 1) fromRoot = false;
			foreach (var r in roots.ToArray())
			{
				if (r.m_destroyed) continue;
				foreach (var g in fromRoot ? new List<GameObject> { r } : r.Tree())
				{
					var f = Match(g, parts, 0, activeOnly);
					if (f is not null) return f;
				}
			}
			return null;
		}

		static GameObject Match(GameObject g, string[] parts, int i, bool activeOnly)
		{
			if (g.m_destroyed || g.m_name != parts[i]) return null;
			if (i == parts.Length - 1) return !activeOnly || g.activeInHierarchy ? g : null;
			foreach (var c in g.m_tr.m_children)
			{
				var f = Match(c.m_go, parts, i + 1, activeOnly);
				if (f is not null) return f;
			}
			return null;
		}

		public static string PathOf(GameObject go)
		{
			string p = go.m_name;
			for (Transform t = go.m_tr.m_parent; t is not null; t = t.m_parent) p = t.m_go.m_name + "/" + p;
			return p;
		}

		// life cycle

		internal static void Suspend() { s_suspend++; }
		internal static void Resume()
		{
			if (--s_suspend > 0) return;
			while (s_pending.Count > 0)
			{
				var l = s_pending.ToArray();
				s_pending.Clear();
				foreach (var b in l) b.Activate();
			}
		}

		internal static void Activate(MonoBehaviour b)
		{
			if (s_suspend > 0) s_pending.Add(b);
			else b.Activate();
		}

		internal static void ChangeActivation(GameObject top, Action change)
		{
			var before = new List<(GameObject g, bool was)>();
			foreach (var g in top.Tree()) before.Add((g, g.activeInHierarchy));
			change();
			foreach (var (g, was) in before)
			{
				bool now = g.activeInHierarchy;
				if (was == now) continue;
				foreach (var c in g.m_comps.ToArray())
				{
					if (c is not MonoBehaviour b || b.m_destroyed) continue;
					if (now) Activate(b);
					else { b.Deactivate(); StopCoroutines(b); }
				}
			}
		}

		internal static void StopCoroutines(MonoBehaviour b)
		{
			foreach (var c in coroutines) if (ReferenceEquals(c.m_owner, b)) c.m_done = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> all = go.Tree();
				foreach (var g in all)
					foreach (var c in g.m_comps.ToArray())
						if (c is MonoBehaviour b && !b.m_destroyed) b.Deactivate();
				foreach (var g in all)
					foreach (var c in g.m_comps.ToArray())
						if (c is MonoBehaviour b && !b.m_destroyed)
						{
							StopCoroutines(b);
							if (b.m_awoken) Call(b, "OnDestroy");
						}
				foreach (var g in all)
				{
					g.m_destroyed = true;
					foreach (var c in g.m_comps) c.m_destroyed = true;
				}
				Transform p = go.m_tr.m_parent;
				if (p is null) roots.Remove(go);
				else p.m_children.Remove(go.m_tr);
			}
			else if (obj is Component comp)
			{
				if (comp is Transform) { Debug.LogError("Can't destroy Transform component of '" + comp.name + "'."); return; }
				if (comp is MonoBehaviour b)
				{
					b.Deactivate();
					StopCoroutines(b);
					if (b.m_awoken) Call(b, "OnDestroy");
				}
				comp.m_destroyed = true;
				comp.m_go?.m_comps.Remove(comp);
			}
			else obj.m_destroyed = true;
		}

		// methods called by name

		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

		static IEnumerable<MethodInfo> Methods(Type t, string name)
		{
			for (; t is not null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && !m.IsGenericMethodDefinition) yield return m;
		}

		internal static object Call(MonoBehaviour b, string name)
		{
			var key = (b.GetType(), name);
			if (!s_methods.TryGetValue(key, out var m))
			{
				foreach (var x in Methods(b.GetType(), name)) if (x.GetParameters().Length == 0) { m = x; break; }
				s_methods[key] = m;
			}
			if (m is null) return null;
			try { return m.Invoke(b, null); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); return null; }
		}

		internal static bool Deliver(GameObject g, string name, object arg)
		{
			if (g.m_destroyed || !g.activeInHierarchy) return false;
			bool any = false;
			foreach (var c in g.m_comps.ToArray())
			{
				if (c is not MonoBehaviour b || b.m_destroyed) continue;
				MethodInfo zero = null, one = null, conv = null;
				object cv = null;
				foreach (var m in Methods(b.GetType(), name))
				{
					var ps = m.GetParameters();
					if (ps.Length == 0) zero ??= m;
					else if (ps.Length != 1) continue;
					else if (arg is null || ps[0].ParameterType.IsInstanceOfType(arg)) one ??= m;
					else if (conv is null && arg is string s && TryConvert(s, ps[0].ParameterType, out cv)) conv = m;
				}
				MethodInfo mi = arg is not null ? one ?? conv ?? zero : zero ?? one;
				if (mi is null) continue;
				any = true;
				object[] args = null;
				if (mi.GetParameters().Length == 1)
				{
					Type pt = mi.GetParameters()[0].ParameterType;
					args = new[] { mi == conv ? cv : arg is null && pt.IsValueType ? Activator.CreateInstance(pt) : arg };
				}
				try { mi.Invoke(b, args); }
				catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			}
			return any;
		}

		static bool TryConvert(string s, Type t, out object v)
		{
			v = null;
			try
			{
				if (t.IsEnum) v = Enum.Parse(t, s, true);
				else if (typeof(IConvertible).IsAssignableFrom(t)) v = Convert.ChangeType(s, t, System.Globalization.CultureInfo.InvariantCulture);
				return v is not null;
			}
			catch (Exception) { return false; }
		}

		internal static void LogException(Exception e) { Log("Error: " + e); }

		// scene objects and their wiring

		internal static Component MakeSceneComponent(GameObject g, Type t, int depth)
		{
			Suspend();
			try
			{
				Component c = g.AddComponentInternal(t, true);
				if (c is not null) FillAndSetup(c, depth);
				return c;
			}
			finally { Resume(); }
		}

		static void FillAndSetup(Component c, int depth)
		{
			Fill(c, depth);
			if (Setup.TryGetValue(c.GetType().Name, out var a)) a(c);
		}

		static bool IsObjectType(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) return false;
			return Serializable(f.FieldType, false);
		}

		static bool Serializable(Type t, bool inner)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsValueType && t.Assembly == typeof(Object).Assembly) return true;
			if (!inner && t.IsArray && t.GetArrayRank() == 1) return Serializable(t.GetElementType(), true);
			if (!inner && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0], true);
			if (t.IsAbstract || t.IsGenericType || typeof(Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static void Fill(Component c, int depth)
		{
			if (depth >= 4) return;
			Type type = c.GetType();
			for (Type t = type; t is not null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
					string k1 = type.Name + "." + f.Name, k2 = t.Name + "." + f.Name;
					if (!Wiring.TryGetValue(k1, out var w)) Wiring.TryGetValue(k2, out w);
					bool inactive = Inactive.Contains(k1) || Inactive.Contains(k2);
					Type ft = f.FieldType;
					if (ft == typeof(string))
					{
						if (w is string s) f.SetValue(c, s);
						else if (f.GetValue(c) is null) f.SetValue(c, "");
					}
					else if (ft.IsArray && ft.GetArrayRank() == 1)
					{
						if (w is null && f.GetValue(c) is not null) continue;
						string[] names = w as string[];
						int n = w is int i ? i : names?.Length ?? 0;
						Type et = ft.GetElementType();
						Array arr = Array.CreateInstance(et, n);
						for (int j = 0; j < n; j++)
						{
							string nm = names is not null && j < names.Length ? names[j] : null;
							if (et == typeof(string)) arr.SetValue(nm ?? "", j);
							else if (IsObjectType(et)) arr.SetValue(FieldObject(c, nm ?? f.Name + "[" + j + "]", et, depth, inactive), j);
						}
						f.SetValue(c, arr);
					}
					else if (IsObjectType(ft) && (f.GetValue(c) as Object) == null)
						f.SetValue(c, FieldObject(c, f.Name, ft, depth, inactive));
				}
		}

		static Object FieldObject(Component owner, string name, Type t, int depth, bool inactive)
		{
			if (t != typeof(GameObject) && t.Assembly != typeof(Object).Assembly)
				foreach (var s in s_singletons) if (!s.m_destroyed && t.IsInstanceOfType(s)) return s;
			if (t != typeof(GameObject) && (t = AddableType(t)) is null) return null;
			Transform ch = null;
			foreach (var x in owner.m_go.m_tr.m_children) if (!x.m_destroyed && x.m_go.m_name == name) { ch = x; break; }
			if (ch is null)
			{
				ch = owner.m_go.m_tr.MakeChild(name);
				if (inactive) ch.m_go.m_active = false;
			}
			if (t == typeof(GameObject)) return ch.m_go;
			if (t == typeof(Transform)) return ch;
			return ch.m_go.Raw(t) ?? MakeSceneComponent(ch.m_go, t, depth + 1);
		}

		// The component type a scene adds for t (a Collider gets a BoxCollider), or null for one it can't add.
		internal static Type AddableType(Type t)
		{
			if (t == typeof(Collider)) t = typeof(BoxCollider);
			return t.IsAbstract || !typeof(Component).IsAssignableFrom(t) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) ? null : t;
		}

		// types by name

		static Dictionary<string, Type> s_types;
		static int s_asmCount;
		static bool s_scanned;

		internal static Type FindBehaviourType(string name)
		{
			Type t = LookType(name);
			if (t is null && !s_scanned)
			{
				s_scanned = true;
				var known = new HashSet<string>();
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies()) known.Add(a.GetName().Name);
				foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
				{
					try
					{
						var an = AssemblyName.GetAssemblyName(file);
						if (!known.Contains(an.Name)) Assembly.Load(an);
					}
					catch (Exception) { }
				}
				t = LookType(name);
			}
			return t;
		}

		static Type LookType(string name)
		{
			var asms = AppDomain.CurrentDomain.GetAssemblies();
			if (s_types is null || asms.Length != s_asmCount)
			{
				s_asmCount = asms.Length;
				s_types = new Dictionary<string, Type>();
				foreach (var a in asms)
				{
					if (a.IsDynamic) continue;
					bool uses = a == typeof(Object).Assembly;
					foreach (var r in a.GetReferencedAssemblies()) uses |= r.Name == "UnityEngine";
					if (!uses) continue;
					Type[] ts;
					try { ts = a.GetTypes(); }
					catch (ReflectionTypeLoadException e) { ts = e.Types; }
					foreach (var x in ts)
						if (x is not null && !x.IsAbstract && typeof(MonoBehaviour).IsAssignableFrom(x) && !s_types.ContainsKey(x.Name)) s_types[x.Name] = x;
				}
			}
			return s_types.TryGetValue(name, out var t) ? t : null;
		}
	}

	public sealed class Time
	{
		/// <summary>
		/// Time here advances only when Host.Frame is called, by the deltaTime passed to it,
		/// whereas Unity advances it from the real clock scaled by timeScale.
		/// </summary>
		public static float time { get { return Host.s_time; } }
		public static float deltaTime { get { return Host.s_delta; } }
		public static int frameCount { get { return Host.s_frame; } }
	}

	public sealed class Input
	{
		/// <summary>
		/// True only for keys given to Host.PressKey before the latest Host.Frame call, and only
		/// during that frame; no device is read, unlike Unity.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Host.KeyDown(key); }
	}

	public sealed class Screen
	{
		/// <summary>
		/// Both sizes are fixed at 960 by 640 in this stub, whereas Unity reports the actual screen
		/// or window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public sealed class Application
	{
		/// <summary>
		/// The path comes from the UNITY_PERSISTENT_DATA_PATH environment variable, or else a
		/// folder under the local application data directory, and is created on every read; Unity
		/// builds it from the company and product names.
		/// </summary>
		public static string persistentDataPath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Client");
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static int loadedLevel { get { return Host.s_level; } }
		public static string loadedLevelName { get { return Host.s_levelName; } }
		public static void LoadLevel(int index) { Host.RequestLoad(index); }
		public static void LoadLevel(string name) { Host.RequestLoad(Host.SceneIndex(name)); }
		public static AsyncOperation LoadLevelAsync(int index) { return Host.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Host.RequestLoad(Host.SceneIndex(levelName)); }
		/// <summary>
		/// The URL is only written to the log in this stub, whereas Unity hands it to the system to
		/// open.
		/// </summary>
		public static void OpenURL(string url) { Host.Log("OpenURL: " + url); }
		/// <summary>
		/// Sends OnApplicationQuit once to every awoken behaviour and sets Host.QuitRequested, but
		/// the process keeps running; ending the loop is up to the caller of Host.Frame.
		/// </summary>
		public static void Quit() { Host.Quit(); }
	}

	public sealed class Debug
	{
		public static void Log(object message) { Host.Log(message?.ToString() ?? "Null"); }
		/// <summary>
		/// The context object is ignored in this stub, whereas Unity uses it to point at the object
		/// in the editor console; the same holds for the LogWarning and LogError overloads below.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Host.Log("Warning: " + (message?.ToString() ?? "Null")); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Host.Log("Error: " + (message?.ToString() ?? "Null")); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Host.LogException(exception); }
	}
}
