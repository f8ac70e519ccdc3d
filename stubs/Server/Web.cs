// Stand-in for the game's web servers: what the web side computes from the world (the pictures of the world's players, of its teams' emblems, items, team colours and trainings), the sign-in pages and Daltania's consent check.
//
// The sign-ins answer for the one user SIGNIN_USER names (unset: nobody is signed in). Each login
// page of a service gives a ticket for the account id; the login server takes it as the token of
// 2301 (LoginService). Under /play/fcm/:
//   GET  facebook_login.aspx   the named user: a page that goes on (meta refresh) to the result page
//                              https://login.example/play/fcm/ack_token.aspx#_=_; nobody: a page saying so
//   GET  ack_token.aspx        the named user: "ack_token: id|ticket"; nobody: 403
//   POST naver_login.aspx, daltania_login.aspx   form id: the ticket for that id
// POST /priv/isprivagree.daltania  form gameid, userid: <result><is_exist>Y|N</is_exist></result>, Y for
//                              the users of SERVER_PRIVAGREE (ids, comma-separated) who agreed to give the game their data.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

public partial class StandInServer
{
	// A blank 1x1 PNG: the picture of every portrait the web side has.
	static readonly byte[] s_blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

	// Daltania users who agreed to give the game their data.
	public readonly HashSet<string> PrivAgreed = new HashSet<string>((Environment.GetEnvironmentVariable("SERVER_PRIVAGREE") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
	// The last ticket given to each account id.
	readonly Dictionary<string, string> m_tickets = new Dictionary<string, string>();

	// Called under the lock, by the login server.
	public bool IsTicket(string id, string secret)
	{
		return m_tickets.TryGetValue(id, out string ticket) && ticket == secret;
	}

	string Ticket(string id)
	{
		lock (m_lock)
			return m_tickets[id] = Guid.NewGuid().ToString("N");
	}

	// True when the request was answered here; the rest is served from WebFolder.
	bool Answer(HttpListenerContext ctx)
	{
		string path = ctx.Request.Url.AbsolutePath;
		string user = Environment.GetEnvironmentVariable("SIGNIN_USER");
		if (string.IsNullOrEmpty(user))
			user = null;
		NameValueCollection form = ctx.Request.HttpMethod == "POST" ? HttpUtility.ParseQueryString(new StreamReader(ctx.Request.InputStream).ReadToEnd()) : new NameValueCollection();
		switch (path)
		{
		case "/play/fcm/facebook_login.aspx":
			Text(ctx, user == null ? "<html><body>Facebook: nobody is signed in on this device.</body></html>"
				: "<html><head><meta http-equiv=\"refresh\" content=\"0; url=https://login.example/play/fcm/ack_token.aspx#_=_\"></head><body>Signing in " + user + "...</body></html>");
			return true;
		case "/play/fcm/ack_token.aspx":
			if (user == null)
				ctx.Response.StatusCode = 403;
			else
				Text(ctx, "ack_token: " + user + "|" + Ticket(user));
			return true;
		case "/play/fcm/naver_login.aspx":
		case "/play/fcm/daltania_login.aspx":
			if (string.IsNullOrEmpty(form["id"]))
				ctx.Response.StatusCode = 400;
			else
				Text(ctx, Ticket(form["id"]));
			return true;
		case "/priv/isprivagree.daltania":
			bool bAgreed;
			lock (m_lock)
				bAgreed = form["gameid"] == "fcm" && PrivAgreed.Contains(form["userid"] ?? "");
			Text(ctx, "<?xml version=\"1.0\"?><result><is_exist>" + (bAgreed ? "Y" : "N") + "</is_exist></result>");
			return true;
		}
		const string players = "/international/png/players/", emblems = "/international/png/emblem/", colours = "/international/png/teamcolor/", trainings = "/international/png/training/", items = "/international/png/item/";
		if (ctx.Request.HttpMethod == "GET" && (path.StartsWith(players) || path.StartsWith(emblems) || path.StartsWith(colours) || path.StartsWith(trainings) || path.StartsWith(items)))
		{
			bool bHas;
			lock (m_lock)
				bHas = path.StartsWith(players) ? PlayerPictures().Contains(path.Substring(players.Length)) : path.StartsWith(emblems) ? World.EmblemPictures().Contains(path.Substring(emblems.Length))
					: World.KitPictures().Contains(path.Substring(path.LastIndexOf('/') + 1));
			if (!bHas)
				return false;
			Reply(ctx, s_blankPng, "image/png");
			return true;
		}
		return false;
	}

	// The portraits of the world's players, by the file names the client gives them (big and small,
	// made-up and licensed): the teams' players, the licence players and team creation's prefer players.
	HashSet<string> PlayerPictures()
	{
		HashSet<string> names = new HashSet<string>();
		foreach (int id in World.Teams.SelectMany(t => t.Players.Select(p => p.iResImgId))
			.Concat(World.Licences.Select(r => int.Parse(r[9]))).Concat(World.Prefers.Select(r => int.Parse(r[5]))))
			foreach (bool bVirtual in new[] { true, false })
			{
				names.Add(AMisc.GetPlayerFileName(id, bVirtual, ".png"));
				names.Add(AMisc.GetPlayerFileName_s(id, bVirtual, ".png"));
			}
		return names;
	}

	static void Text(HttpListenerContext ctx, string text)
	{
		Reply(ctx, Encoding.UTF8.GetBytes(text), "text/html; charset=utf-8");
	}

	static void Reply(HttpListenerContext ctx, byte[] data, string type)
	{
		ctx.Response.ContentType = type;
		ctx.Response.ContentLength64 = data.Length;
		ctx.Response.OutputStream.Write(data, 0, data.Length);
	}
}
