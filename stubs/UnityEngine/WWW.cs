// Stand-in for the Unity engine: WWW downloads (file:// and http://) and WWWForm.
// A host other than this machine is reached at UNITY_WWW_HOST (default 127.0.0.1:9180, the server stand-in's web side) over
// http, as a hosts file would point every such name there, so no download leaves this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient(new HttpClientHandler { UseProxy = false });
		readonly string m_url;
		readonly CancellationTokenSource m_cts = new CancellationTokenSource();
		volatile bool m_done;
		byte[] m_bytes;
		string m_error;
		Texture2D m_texture;
		AssetBundle m_bundle;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form?.Content()) { }

		WWW(string url, HttpContent content)
		{
			m_url = url;
			if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				try { m_bytes = File.ReadAllBytes(path); }
				catch (Exception e) { m_error = "Couldn't open file " + path + ": " + e.Message; }
				m_done = true;
			}
			else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				Task.Run(() => Fetch(content));
			else
			{
				m_error = "unsupported URL: " + url;
				m_done = true;
			}
		}

		async Task Fetch(HttpContent content)
		{
			try
			{
				string to = Route(m_url);
				using (var r = content is null ? await s_http.GetAsync(to, m_cts.Token) : await s_http.PostAsync(to, content, m_cts.Token))
				{
					m_bytes = await r.Content.ReadAsByteArrayAsync(m_cts.Token);
					if (!r.IsSuccessStatusCode) m_error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { m_error = e.Message; }
			finally { m_done = true; }
		}

		static string Route(string url)
		{
			Uri u = new Uri(url);
			if (u.IsLoopback) return url;
			string host = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
			return "http://" + (string.IsNullOrEmpty(host) ? "127.0.0.1:9180" : host) + u.PathAndQuery;
		}

		public string url { get { return m_url; } }
		public bool isDone { get { return m_done; } }
		/// <summary>
		/// Unity reports fractions while a download runs; this stub gives only 0 until done, then
		/// 1.
		/// </summary>
		public float progress { get { return m_done ? 1f : 0f; } }
		public string error { get { return m_done ? m_error : null; } }
		public byte[] bytes { get { return m_done && m_bytes is not null ? m_bytes : new byte[0]; } }
		public string text { get { return Utf8(bytes); } }

		public Texture2D texture
		{
			get
			{
				if (m_texture is null)
				{
					m_texture = new Texture2D(2, 2);
					m_texture.LoadImage(bytes);
				}
				return m_texture;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				if (m_bundle is null && m_done && m_bytes is not null)
				{
					try { m_bundle = AssetBundle.FromZip(m_bytes); }
					catch (Exception e) { Debug.LogError("The asset bundle '" + m_url + "' can't be loaded: " + e.Message); }
				}
				return m_bundle;
			}
		}

		public void Dispose()
		{
			if (!m_done) m_cts.Cancel();
		}

		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }

		internal static string Utf8(byte[] b)
		{
			if (b is null) return "";
			int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(b, skip, b.Length - skip);
		}
	}

	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		internal HttpContent Content() { return new FormUrlEncodedContent(m_fields); }
	}
}
