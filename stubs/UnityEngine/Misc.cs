// Stand-in for the Unity engine: sound, colliders, renderers, cameras, the Android bridge, keyboard and enums.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Home = 278, Menu = 319 }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }
	public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7 }

	public sealed class AudioSource : Behaviour
	{
		bool m_playing;
		float m_start;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public bool isPlaying { get { return m_playing && clip is not null && (loop || Time.time - m_start < clip.length); } }
		public void Play() { m_playing = clip is not null; m_start = Time.time; }
		public void Stop() { m_playing = false; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material m_material;
		// As in Unity, a renderer always has a material to draw with.
		public Material material { get { return m_material ??= new Material(); } set { m_material = value; } }
		/// <summary>
		/// Gives the same object as material, whereas in Unity reading material makes a
		/// per-renderer copy and sharedMaterial stays the shared one.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Matrix4x4> m_matrices = new Dictionary<string, Matrix4x4>();
		public Material() { }
		/// <summary>
		/// Copies only the main texture and the name, not matrices set through SetMatrix, unlike
		/// Unity, which copies every property of the source.
		/// </summary>
		public Material(Material source) { mainTexture = source.mainTexture; m_name = source.m_name; }
		public Texture mainTexture { get; set; }
		public void SetMatrix(string propertyName, Matrix4x4 matrix) { m_matrices[propertyName] = matrix; }
		public Matrix4x4 GetMatrix(string propertyName) { return m_matrices.TryGetValue(propertyName, out var m) ? m : Matrix4x4.identity; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_mesh;
		public Mesh mesh { get { return m_mesh ??= new Mesh(); } set { m_mesh = value; } }
	}

	public sealed class Camera : Behaviour
	{
		public bool orthographic { get; set; } = true;
		public float orthographicSize { get; set; } = 1f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float nx = p.x / Screen.width * 2f - 1f, ny = p.y / Screen.height * 2f - 1f, aspect = (float)Screen.width / Screen.height;
			float h = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return transform.position + transform.rotation * new Vector3(nx * h * aspect, ny * h, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
		}
	}

	/// <summary>
	/// Every call here does nothing and the generic getters return default(T), whereas Unity
	/// reaches the Java side through JNI on Android.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T Get<T>(string fieldName) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public sealed class Handheld
	{
		/// <summary>
		/// Does nothing in this stub; Unity vibrates the device on handheld platforms.
		/// </summary>
		public static void Vibrate() { }
	}

	public sealed class TouchScreenKeyboard
	{
		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; set; }
		public bool wasCanceled { get; set; }

		public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default, true, false, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return Open(text, keyboardType, true, false, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return Open(text, keyboardType, autocorrection, false, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) { return Open(text, keyboardType, autocorrection, multiline, false, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return Open(text, keyboardType, autocorrection, multiline, secure, false, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert) { return Open(text, keyboardType, autocorrection, multiline, secure, alert, ""); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
		{
			// No keyboard appears: done and wasCanceled stay false and text changes only when set,
			// unlike Unity, where the on-screen keyboard updates them.
			return new TouchScreenKeyboard { text = text ?? "", active = true };
		}
	}
}
