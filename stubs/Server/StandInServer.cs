// Stand-in for the game's servers: the login and game listeners, the push service (Push.cs) and the static web side, all on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public partial class StandInServer
{
	public int LoginPort { get; private set; }
	public int GamePort { get; private set; }
	public int WebPort { get; private set; }
	public int PushPort { get; private set; }
	public World World { get; private set; }
	public LoginService Login { get; private set; }
	public GameService Game { get; private set; }
	public string WebFolder { get; private set; }
	// Logins answer "maintenance" while this is set (env SERVER_MAINTENANCE=1 at start).
	public bool Maintenance { get; set; }
	// Where a line per login and per unanswered request goes; null: nowhere.
	public TextWriter Log { get; set; }

	readonly object m_lock = new object();
	readonly List<Socket> m_listeners = new List<Socket>();
	readonly List<Connection> m_connections = new List<Connection>();
	HttpListener m_web;

	public StandInServer(string accountsFile = null, string webFolder = null)
	{
		Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
		World = new World(accountsFile ?? Path.Combine(AppContext.BaseDirectory, "accounts.txt"));
		WebFolder = webFolder ?? Environment.GetEnvironmentVariable("SERVER_WEB_DIR") ?? Path.Combine(AppContext.BaseDirectory, "web");
		Maintenance = Environment.GetEnvironmentVariable("SERVER_MAINTENANCE") == "1";
		Login = new LoginService(this);
		Game = new GameService(this);
	}

	public void Start(int loginPort = 0, int gamePort = 0, int webPort = 0, int pushPort = 0)
	{
		LoginPort = Listen(loginPort, s => Run(s, "login"));
		GamePort = Listen(gamePort, s => Run(s, "game"));
		PushPort = Listen(pushPort, ServePush);
		if (webPort == 0)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			webPort = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
		}
		WebPort = webPort;
		m_web = new HttpListener();
		m_web.Prefixes.Add("http://127.0.0.1:" + webPort + "/");
		m_web.Start();
		new Thread(Serve) { IsBackground = true }.Start();
		StartMatchClock();
	}

	public void Stop()
	{
		StopMatchClock();
		lock (m_lock)
		{
			foreach (Socket s in m_listeners)
				s.Close();
			foreach (Connection c in m_connections.ToArray())
				c.Close();
			m_listeners.Clear();
		}
		if (m_web != null)
			m_web.Close();
	}

	public void Print(string line)
	{
		if (Log != null)
			Log.WriteLine(line);
	}

	// Serves each connection of the port on a thread of its own.
	int Listen(int port, Action<Socket> serve)
	{
		Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		s.Bind(new IPEndPoint(IPAddress.Loopback, port));
		s.Listen(16);
		m_listeners.Add(s);
		new Thread(() => Accept(s, serve)) { IsBackground = true }.Start();
		return ((IPEndPoint)s.LocalEndPoint).Port;
	}

	void Accept(Socket listener, Action<Socket> serve)
	{
		while (true)
		{
			Socket s;
			try { s = listener.Accept(); }
			catch (Exception) { return; }
			new Thread(() => serve(s)) { IsBackground = true }.Start();
		}
	}

	// A login or game connection; the frames of all connections are handled one at a time.
	void Run(Socket s, string service)
	{
		Connection c = new Connection(s, service);
		lock (m_lock)
			m_connections.Add(c);
		BitStream req;
		while ((req = c.ReadFrame()) != null)
		{
			byte cls = req.ReadByte();
			short cmd = req.ReadShort();
			if (Held(cmd))
				continue;
			lock (m_lock)
			{
				try
				{
					if (c.Service == "login")
						Login.Receive(c, req, cmd);
					else
						Game.Receive(c, req, cls, cmd);
				}
				catch (Exception e)
				{
					Print(c.Service + ": " + cls + "/" + cmd + " failed: " + e.Message);
				}
			}
		}
		lock (m_lock)
		{
			m_connections.Remove(c);
			if (c.Service == "login")
				Login.Closed(c);
			else
				Game.Closed(c);
		}
		c.Close();
	}

	// The web side: what Answer (Web.cs) computes, else GET of a path gives the file of that path under WebFolder, else 404.
	void Serve()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = m_web.GetContext(); }
			catch (Exception) { return; }
			string root = Path.GetFullPath(WebFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string path = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/')));
			try
			{
				if (Answer(ctx))
				{
				}
				else if (ctx.Request.HttpMethod == "GET" && path.StartsWith(root) && File.Exists(path))
				{
					byte[] data = File.ReadAllBytes(path);
					ctx.Response.ContentType = "application/octet-stream";
					ctx.Response.ContentLength64 = data.Length;
					ctx.Response.OutputStream.Write(data, 0, data.Length);
				}
				else
					ctx.Response.StatusCode = 404;
				Print("web: " + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + ctx.Response.StatusCode);
				ctx.Response.Close();
			}
			catch (Exception) { }
		}
	}
}
