// Stand-in for the push service that the Obsanor plug-in (ObsanorPlugin, SimpleClient, AsynchronousClient) talks to.
//
// A connection carries one packet as ObsanorPluginPacket makes it: the byte 17, then a JSON object whose TYPE is
// PUSH_INFO, SETPUSH, UNREGIST or SEND. The service keeps each user's settings per game and push division (notice 1,
// general 2, event 3; PUSH_USE 0 on, 1 off, as ObsanorPluginPacket.NotificationUse; on until set off), answers with a
// JSON object computed from them and closes the connection. RESULT is 0 when done, 1 when refused. A message SEND
// delivers is printed; nothing is sent to devices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

public partial class StandInServer
{
	static readonly int[] s_aPushDivisions = { 1, 2, 3 };
	// The divisions each user has set off, by game and user id.
	readonly Dictionary<(int game, string id), HashSet<int>> m_pushOff = new Dictionary<(int, string), HashSet<int>>();

	// Reads up to the end of the packet's JSON object, answers it and closes.
	void ServePush(Socket s)
	{
		using (s)
		{
			List<byte> data = new List<byte>();
			byte[] buffer = new byte[1024];
			int n;
			try
			{
				while (!Complete(data) && (n = s.Receive(buffer)) > 0)
					data.AddRange(buffer.Take(n));
				string packet = Encoding.UTF8.GetString(data.ToArray());
				Print("push: " + packet.TrimStart('\u0011'));
				string reply;
				lock (m_lock)
					reply = PushReply(packet);
				Print("push: -> " + reply);
				s.Send(Encoding.UTF8.GetBytes(reply));
				s.Shutdown(SocketShutdown.Both);
			}
			catch (Exception e)
			{
				Print("push: " + e.Message);
			}
		}
	}

	// True once the bytes hold a whole JSON object (its braces closed, strings skipped).
	static bool Complete(List<byte> data)
	{
		int depth = 0;
		bool bString = false, bEscape = false, bOpened = false;
		foreach (byte b in data)
		{
			if (bString)
			{
				if (bEscape) bEscape = false;
				else if (b == '\\') bEscape = true;
				else if (b == '"') bString = false;
			}
			else if (b == '"') bString = true;
			else if (b == '{') { depth++; bOpened = true; }
			else if (b == '}' && --depth == 0 && bOpened) return true;
		}
		return false;
	}

	string PushReply(string packet)
	{
		JsonElement p;
		try
		{
			if (!packet.StartsWith('\u0011'))
				throw new FormatException("no packet mark");
			p = JsonDocument.Parse(packet.Substring(1)).RootElement;
		}
		catch (Exception e)
		{
			return Json(("RESULT", 1), ("ERROR", "bad packet: " + e.Message));
		}
		string type = Field(p, "TYPE"), id = Field(p, "ID");
		int game = p.TryGetProperty("GAME_NO", out JsonElement g) && g.TryGetInt32(out int v) ? v : 0;
		int division = p.TryGetProperty("PUSH_DIVISION", out JsonElement d) && d.TryGetInt32(out v) ? v : 0;
		if (string.IsNullOrEmpty(id))
			return Json(("TYPE", type), ("RESULT", 1), ("ERROR", "no ID"));
		HashSet<int> off = PushOff(game, id);
		switch (type)
		{
		case "PUSH_INFO":
			return Json(("TYPE", type), ("RESULT", 0), ("ID", id), ("GAME_NO", game),
				("LIST", s_aPushDivisions.Select(k => new Dictionary<string, int> { ["PUSH_DIVISION"] = k, ["PUSH_USE"] = off.Contains(k) ? 1 : 0 }).ToArray()));
		case "SETPUSH":
			int use = p.TryGetProperty("PUSH_USE", out JsonElement u) && u.TryGetInt32(out v) ? v : -1;
			if (!s_aPushDivisions.Contains(division) || (use != 0 && use != 1))
				return Json(("TYPE", type), ("RESULT", 1), ("ID", id), ("ERROR", "no such division or use"));
			if (use == 1)
				off.Add(division);
			else
				off.Remove(division);
			m_pushOff[(game, id)] = off;
			return Json(("TYPE", type), ("RESULT", 0), ("ID", id), ("GAME_NO", game), ("PUSH_DIVISION", division), ("PUSH_USE", use));
		case "UNREGIST":
			bool bHad = m_pushOff.Remove((game, id));
			return Json(("TYPE", type), ("RESULT", 0), ("ID", id), ("GAME_NO", game), ("DROPPED", bHad ? 1 : 0));
		case "SEND":
			string to = Field(p, "RECV_ID");
			if (string.IsNullOrEmpty(to) || !s_aPushDivisions.Contains(division))
				return Json(("TYPE", type), ("RESULT", 1), ("ID", id), ("ERROR", "no receiver or division"));
			if (PushOff(game, to).Contains(division))
				return Json(("TYPE", type), ("RESULT", 1), ("ID", id), ("RECV_ID", to), ("PUSH_DIVISION", division), ("ERROR", "the receiver has this division off"));
			Print("push: delivered to " + to + " from " + id + " (division " + division + "): " + (p.TryGetProperty("SEND_DATA", out JsonElement m) ? m.GetRawText() : ""));
			return Json(("TYPE", type), ("RESULT", 0), ("ID", id), ("RECV_ID", to), ("PUSH_DIVISION", division));
		}
		return Json(("TYPE", type), ("RESULT", 1), ("ID", id), ("ERROR", "unknown TYPE"));
	}

	// The divisions the user has off (a new set when none).
	HashSet<int> PushOff(int game, string id)
	{
		return m_pushOff.TryGetValue((game, id), out HashSet<int> off) ? off : new HashSet<int>();
	}

	static string Field(JsonElement p, string name)
	{
		return p.TryGetProperty(name, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : null;
	}

	static string Json(params (string name, object value)[] fields)
	{
		return JsonSerializer.Serialize(fields.ToDictionary(f => f.name, f => f.value));
	}
}
