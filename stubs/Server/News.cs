// Stand-in for the game server's news (5048 list, 5057 read): what the world writes for a team when something happens to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// The news types: rows of the client's FCMM_News_String, whose texts take the parameters in this order.
public enum NewsType
{
	TeamCreated = 101,		// team name
	MatchPlayed = 111,		// home team; home goals; away goals; away team
	TrainingEnded = 112,	// training; number of players
	GiftReceived = 113,		// from whom; gift
	RewardReceived = 114,	// what for; reward
}

public class News
{
	public int Id;
	public NewsType Type;
	public string Param;			// the parameters, ';'-separated
	public DateTime Time;
	public bool Read;
}

public partial class Team
{
	public List<News> News = new List<News>();
}

public partial class World
{
	int m_lastNewsId;

	// Writes a news for the team, dated now: its type and its parameters, as the type's texts take them.
	public News WriteNews(Team t, NewsType type, params object[] param)
	{
		News n = new News { Id = ++m_lastNewsId, Type = type, Param = string.Join(";", param), Time = DateTime.Now };
		t.News.Add(n);
		return n;
	}
}

public partial class GameService
{
	// 5048: i32 the last news id the client has (0: all). 5256: i32 the team's news count, i32 count,
	// per news (oldest first) S_News2, i32 the parameters' length in characters, the parameters (UTF-16LE).
	void NewsList(Connection c, BitStream req, Team t)
	{
		int after = req.ReadInt();
		List<News> list = t.News.Where(n => n.Id > after).ToList();
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RET3_News_List, OK);
		bs.Add(t.News.Count);
		bs.Add(list.Count);
		foreach (News n in list)
		{
			Wire.Write(bs, new CommonUIMain.S_News2 { iNewsId = n.Id, timeReportingTime = Wire.Time(n.Time), iMentId = (int)n.Type, iIsRead = n.Read ? 1 : 0 });
			bs.Add(n.Param.Length);
			bs.Add(Encoding.Unicode.GetBytes(n.Param));
		}
		c.Send(bs);
	}

	// 5057: i32 news id, i32 its type. 5263: i32 size of the detail that follows (none for these
	// types); the news is read from then on.
	void NewsRead(Connection c, BitStream req, Team t)
	{
		int id = req.ReadInt(), type = req.ReadInt();
		News n = t.News.Find(x => x.Id == id && (int)x.Type == type);
		if (n != null)
			n.Read = true;
		BitStream bs = Wire.Reply(CLASS, ProtocolGame.RET3_News_Read, n != null ? OK : FAIL);
		bs.Add(0);
		c.Send(bs);
	}
}
