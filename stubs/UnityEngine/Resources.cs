// Stand-in for the Unity engine: Resources.Load and the assets it gives (TextAsset, Texture2D, AudioClip, AssetBundle).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			path = path.Replace('\\', '/').Trim('/');
			if (!Host.loaded.TryGetValue(path, out var o))
			{
				o = Find(path);
				if (o is not null) Host.loaded[path] = o;
			}
			return o is not null && systemTypeInstance.IsInstanceOfType(o) ? o : null;
		}

		static Object Find(string path)
		{
			string stem = Path.GetFileName(path);
			string dir = Path.Combine(Host.ResourcesPath, Path.GetDirectoryName(path) ?? "");
			if (Directory.Exists(dir))
				foreach (var f in Directory.GetFiles(dir))
				{
					if (Path.GetFileNameWithoutExtension(f) != stem) continue;
					Object a = MakeAsset(stem, Path.GetExtension(f), File.ReadAllBytes(f));
					if (a is not null) return a;
				}
			Type t = Host.FindBehaviourType(stem);
			if (t is null) return null;
			var g = new GameObject(stem, false) { m_scene = true, m_inert = true };
			Host.MakeSceneComponent(g, t, 0);
			return g;
		}

		internal static Object MakeAsset(string name, string ext, byte[] data)
		{
			switch (ext.ToLowerInvariant())
			{
				case ".txt": case ".bytes": case ".xml": case ".json": case ".csv": case ".html": case ".htm": case ".yaml": case ".fnt":
					return new TextAsset(data) { m_name = name };
				case ".png": case ".jpg": case ".jpeg":
					var tex = new Texture2D(2, 2) { m_name = name };
					tex.LoadImage(data);
					return tex;
				case ".wav": case ".ogg":
					return new AudioClip(data, ext) { m_name = name };
			}
			return null;
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] m_bytes;
		public TextAsset() { m_bytes = new byte[0]; }
		internal TextAsset(byte[] data) { m_bytes = data; }
		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return WWW.Utf8(m_bytes); } }
		public override string ToString() { return text; }
	}

	public class Texture : Object
	{
		internal int m_width, m_height;
		public virtual int width { get { return m_width; } set { m_width = value; } }
		public virtual int height { get { return m_height; } set { m_height = value; } }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
	}

	public class Texture2D : Texture
	{
		Color[] m_pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_width = Math.Max(0, width);
			m_height = Math.Max(0, height);
			this.format = format;
		}
		public TextureFormat format { get; private set; }

		Color[] Pixels { get { if (m_pixels is null || m_pixels.Length != m_width * m_height) m_pixels = new Color[m_width * m_height]; return m_pixels; } }

		public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
			return r;
		}
		public void SetPixels(Color[] colors)
		{
			if (colors.Length < m_width * m_height) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, Pixels, m_width * m_height);
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least blockWidth*blockHeight");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public Color GetPixel(int x, int y)
		{
			if (m_width == 0 || m_height == 0) return Color.clear;
			if (wrapMode == TextureWrapMode.Clamp) { x = Math.Clamp(x, 0, m_width - 1); y = Math.Clamp(y, 0, m_height - 1); }
			else { x = ((x % m_width) + m_width) % m_width; y = ((y % m_height) + m_height) % m_height; }
			return Pixels[y * m_width + x];
		}
		public void SetPixel(int x, int y, Color color)
		{
			if (x < 0 || y < 0 || x >= m_width || y >= m_height) return;
			Pixels[y * m_width + x] = color;
		}
		/// <summary>
		/// Does nothing here because the pixels live only in the managed array, whereas Unity
		/// uploads the changes to the GPU.
		/// </summary>
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }

		public bool LoadImage(byte[] data)
		{
			// Reads only the width and height from a PNG header and leaves every pixel clear, and
			// any other data, JPEG included, gives false, while Unity decodes the pixels of both
			// PNG and JPEG.
			if (data is null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P' || data[2] != (byte)'N' || data[3] != (byte)'G') return false;
			m_width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
			m_height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
			m_pixels = null;
			return true;
		}

		internal override Object CopyAsset()
		{
			var t = (Texture2D)base.CopyAsset();
			t.m_pixels = (Color[])m_pixels?.Clone();
			return t;
		}
	}

	public sealed class AudioClip : Object
	{
		float m_length;
		internal AudioClip(byte[] d, string ext)
		{
			try
			{
				// The length comes only from reading WAV or Ogg headers, with 0 on any failure,
				// whereas Unity decodes the clip itself.
				if (ext.ToLowerInvariant() == ".wav") m_length = WavLength(d);
				else m_length = OggLength(d);
			}
			catch (Exception) { m_length = 0f; }
		}
		public float length { get { return m_length; } }

		static float WavLength(byte[] d)
		{
			int rate = 0, align = 0;
			for (int p = 12; p + 8 <= d.Length;)
			{
				string id = Encoding.ASCII.GetString(d, p, 4);
				int size = BitConverter.ToInt32(d, p + 4);
				if (id == "fmt ") { rate = BitConverter.ToInt32(d, p + 12); align = BitConverter.ToInt16(d, p + 20); }
				else if (id == "data" && rate > 0 && align > 0) return (float)Math.Min(size, d.Length - p - 8) / align / rate;
				p += 8 + size + (size & 1);
			}
			return 0f;
		}

		static float OggLength(byte[] d)
		{
			int rate = 0;
			for (int i = 0; i + 16 < d.Length && rate == 0; i++)
				if (d[i] == 1 && Encoding.ASCII.GetString(d, i + 1, 6) == "vorbis") rate = BitConverter.ToInt32(d, i + 12);
			for (int i = d.Length - 14; i >= 0 && rate > 0; i--)
				if (d[i] == 'O' && d[i + 1] == 'g' && d[i + 2] == 'g' && d[i + 3] == 'S') return (float)BitConverter.ToInt64(d, i + 6) / rate;
			return 0f;
		}
	}

	public sealed class AssetBundle : Object
	{
		readonly List<(string name, string ext, byte[] data)> m_entries = new List<(string, string, byte[])>();

		internal static AssetBundle FromZip(byte[] data)
		{
			var b = new AssetBundle();
			using (var z = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				foreach (var e in z.Entries)
				{
					if (e.FullName.EndsWith("/")) continue;
					var ms = new MemoryStream();
					using (var s = e.Open()) s.CopyTo(ms);
					b.m_entries.Add((Path.GetFileNameWithoutExtension(e.Name), Path.GetExtension(e.Name), ms.ToArray()));
				}
			return b;
		}

		public Object[] LoadAll(Type type)
		{
			var l = new List<Object>();
			foreach (var (name, ext, data) in m_entries)
			{
				Object o = type == typeof(TextAsset) ? new TextAsset(data) { m_name = name } : Resources.MakeAsset(name, ext, data) ?? new TextAsset(data) { m_name = name };
				if (type.IsInstanceOfType(o)) l.Add(o);
			}
			return l.ToArray();
		}
		public void Unload(bool unloadAllLoadedObjects) { m_entries.Clear(); m_destroyed = true; }
	}
}
