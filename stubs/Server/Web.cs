// Stand-in for the game's web servers: what the web side computes from the world (the pictures of the world's players).
using System;
using System.Collections.Generic;
using System.Net;

public partial class StandInServer
{
	// A blank 1x1 PNG: the picture of every portrait the web side has.
	static readonly byte[] s_blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

	// True when the request was answered here; the rest is served from WebFolder.
	bool Answer(HttpListenerContext ctx)
	{
		string path = ctx.Request.Url.AbsolutePath;
		const string players = "/international/png/players/";
		if (ctx.Request.HttpMethod == "GET" && path.StartsWith(players))
		{
			bool bHas;
			lock (m_lock)
				bHas = PlayerPictures().Contains(path.Substring(players.Length));
			if (!bHas)
				return false;
			Reply(ctx, s_blankPng, "image/png");
			return true;
		}
		return false;
	}

	// The portraits of the world's players, by the file names the client gives them (big and small,
	// made-up and licensed).
	HashSet<string> PlayerPictures()
	{
		HashSet<string> names = new HashSet<string>();
		foreach (Team t in World.Teams)
			foreach (var p in t.Players)
				foreach (bool bVirtual in new[] { true, false })
				{
					names.Add(AMisc.GetPlayerFileName(p.iResImgId, bVirtual, ".png"));
					names.Add(AMisc.GetPlayerFileName_s(p.iResImgId, bVirtual, ".png"));
				}
		return names;
	}

	static void Reply(HttpListenerContext ctx, byte[] data, string type)
	{
		ctx.Response.ContentType = type;
		ctx.Response.ContentLength64 = data.Length;
		ctx.Response.OutputStream.Write(data, 0, data.Length);
	}
}
