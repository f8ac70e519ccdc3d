// Stand-in for the game server's training centre (5903-5907, the slot item of 6302) and team colours (5537): each team's trainings run in real time in the world.
using System;
using System.Collections.Generic;
using System.Linq;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;
using TC = CommonUITrainingCenter;
using IT = FCMGameCommon.E_ItemType_V2;
using PS = FCMGameCommon.E_PlayerState_V2;

public class TrainingSlot
{
	public int Num;					// 1-6: 1-3 are always open, 4-6 a slot item opens for its days
	public int TrainingId;			// a row of FCMM_STATIC_Training_LANG (0: none)
	public int ItemId;				// a training item, taken from the team when the training starts
	public List<int> Players = new List<int>();
	public DateTime Start, End;		// Start unset: not started
	public bool Ended;
	public DateTime Opened;
	public int UseDays;

	// An extra slot stays open for its days, and past them until its training is over.
	public bool Open(DateTime now)
	{
		return Num <= 3 || Opened.AddDays(UseDays) > now || Start != default(DateTime);
	}
}

public partial class Team
{
	public List<TrainingSlot> TrainingSlots = Enumerable.Range(1, 3).Select(n => new TrainingSlot { Num = n }).ToList();

	// Extra slots past their days close; their players are free again.
	public void CloseTrainingSlots(DateTime now)
	{
		foreach (TrainingSlot s in TrainingSlots.Where(s => !s.Open(now)))
			foreach (PlayerRecord p in Players.Where(p => s.Players.Contains(p.iPlayerID)))
				p.ePlayerState = PS.PLAYER_STATE_NORMAL;
		TrainingSlots.RemoveAll(s => !s.Open(now));
	}

	// A slot item opens the first closed slot of 4-6 for the item's days.
	public bool OpenTrainingSlot(int days)
	{
		CloseTrainingSlots(DateTime.Now);
		int num = Enumerable.Range(4, 3).FirstOrDefault(n => !TrainingSlots.Exists(s => s.Num == n));
		if (num == 0)
			return false;
		TrainingSlots.Add(new TrainingSlot { Num = num, Opened = DateTime.Now, UseDays = days });
		return true;
	}
}

public partial class World
{
	// How many times faster than its table time the world runs a training (SERVER_TRAINING_SPEED).
	public int TrainingSpeed = Setting("SERVER_TRAINING_SPEED", 1);
	Dictionary<int, string[]> m_trainings;
	Dictionary<string, string> m_texts;
	Dictionary<int, string[]> m_colours;
	HashSet<string> m_kitPictures;

	// A row of the client's FCMM_STATIC_Training_LANG: 1 name text, 3 fee a player, 4 apply type
	// (E_TrainingApplyType), 6 most players, 7 minutes, 8 condition it takes, 11 the gain, 12-16
	// what it trains (abilities or positions, -1: none), 17 description text.
	public string[] Training(int id)
	{
		m_trainings ??= Table("FCMM_STATIC_Training_LANG").ToDictionary(r => int.Parse(r[0]));
		string[] row;
		return m_trainings.TryGetValue(id, out row) ? row : null;
	}

	// The English text of a row of the client's FCMM_STATIC_STRING_LANG.
	public string Text(int id)
	{
		m_texts ??= Table("FCMM_STATIC_STRING_LANG").Where(r => r.Length > 2).GroupBy(r => r[0]).ToDictionary(g => g.Key, g => g.Last()[2]);
		string text;
		return m_texts.TryGetValue(id.ToString(), out text) ? text : "";
	}

	// The training's minutes by the rules of TeamManagementMGR.getTrainMinute: less the item's
	// percent (parameter type 103) and its minutes (108).
	public double TrainingMinutes(TrainingSlot s)
	{
		double minutes = int.Parse(Training(s.TrainingId)[7]);
		CommonTableData.GameItem item = s.ItemId != 0 ? Item(s.ItemId) : null;
		if (item != null)
		{
			minutes -= minutes * (ItemParam(item, 103) / 100);
			minutes -= ItemParam(item, 108);
		}
		return Math.Max(minutes, 0);
	}

	public static double ItemParam(CommonTableData.GameItem item, int type)
	{
		return (item.nParmaType1 == type ? item.dParmaValue1 : 0) + (item.nParmaType2 == type ? item.dParmaValue2 : 0) + (item.nParmaType3 == type ? item.dParmaValue3 : 0);
	}

	// The start the client is told: the training's table time before the world ends it, so that
	// the client's clock ends it when the world does.
	public DateTime ShownStart(TrainingSlot s)
	{
		return s.Start == default(DateTime) ? s.Start : s.End.AddMinutes(-TrainingMinutes(s));
	}

	// The world's training clock: a training whose time is up ends, and the team gets the news.
	public void EndTrainings(DateTime now)
	{
		foreach (Team t in Teams)
			foreach (TrainingSlot s in t.TrainingSlots.Where(s => s.Start != default(DateTime) && !s.Ended && s.End <= now))
			{
				s.Ended = true;
				WriteNews(t, NewsType.TrainingEnded, Text(int.Parse(Training(s.TrainingId)[1])), s.Players.Count);
			}
	}

	// What the team colours of FCMM_STATIC_TeamColor allow: known and active colours, and two of a
	// squad that clash neither by name (TeamColorMgr.checkTeamColor) nor by their lists of colours
	// they can't be worn with (checkTeamColorType).
	public bool ColoursAllowed(int a, int b)
	{
		Dictionary<int, string[]> rows = m_colours ??= Table("FCMM_STATIC_TeamColor").ToDictionary(r => int.Parse(r[0]));
		foreach (int id in new[] { a, b })
			if (id != 0 && (!rows.ContainsKey(id) || rows[id][7] == "0"))
				return false;
		if (a == 0 || b == 0)
			return true;
		Func<string[], int, bool> excludes = (r, other) => r.Length > 14 && r[14].Split(':').Contains(other.ToString());
		return rows[a][2] != rows[b][2] && !excludes(rows[a], b) && !excludes(rows[b], a);
	}

	// The item, team colour and training pictures the web side has: the files FCMM_STATIC_Item_Resource
	// names (items' and colours' pictures), and training_b_<picture>.png (AMisc.getTrainingFileName).
	public HashSet<string> KitPictures()
	{
		if (m_kitPictures != null)
			return m_kitPictures;
		m_kitPictures = new HashSet<string>(Table("FCMM_STATIC_Training_LANG").Select(r => AMisc.getTrainingFileName(int.Parse(r[5]), ".png")));
		foreach (string[] r in Table("FCMM_STATIC_Item_Resource"))
		{
			m_kitPictures.Add(r[2].Replace(".tga", ".png"));
			m_kitPictures.Add(r[3].Replace(".tga", ".png"));
		}
		return m_kitPictures;
	}
}

public partial class GameService
{
	// Results the client reads: a player who can't train (text 9087), a training not over (37028).
	const int PLAYER_CANNOT_TRAIN = 16, NOT_OVER = 101;

	static bool TrainingItem(CommonTableData.GameItem item)
	{
		return item != null && (item.nItemType == (int)IT.ITEM_TYPE_TRAINING_CARD || item.nItemType == (int)IT.ITEM_TYPE_TRAINING_ASSIST_CARD);
	}

	TrainingSlot Slot(Team t, int num)
	{
		return t.TrainingSlots.Find(s => s.Num == num && s.Open(DateTime.Now));
	}

	static void SetState(Team t, IEnumerable<int> ids, PS state)
	{
		foreach (PlayerRecord p in t.Players.Where(p => ids.Contains(p.iPlayerID)))
			p.ePlayerState = state;
	}

	// 5903: i32 team. 6003: i32 team, i32 count, a S_TrainingScheduleList a player (one with none
	// for a slot without players) of the slots set up or opened by an item, i32 count, the
	// training items (S_TeamItemInvenSlot, the days a slot item opens a slot as its use time), i32
	// count, the players.
	void TrainingSchedule(Connection c, Team t)
	{
		DateTime now = DateTime.Now;
		world.EndTrainings(now);
		t.CloseTrainingSlots(now);
		List<TC.S_TrainingScheduleList> rows = new List<TC.S_TrainingScheduleList>();
		foreach (TrainingSlot s in t.TrainingSlots.Where(s => s.Num > 3 || s.TrainingId != 0).OrderBy(s => s.Num))
			foreach (int id in s.Players.Count > 0 ? s.Players : new List<int> { 0 })
				rows.Add(new TC.S_TrainingScheduleList { iTeamId = t.Id, iTrainingSlotNum = s.Num, timeStart = Wire.Time(world.ShownStart(s)), timeOpenSlot = Wire.Time(s.Opened),
					iTrainingId = s.TrainingId, iPlayerId = id, iItemId = s.ItemId, iUseDays = s.UseDays });
		BitStream bs = Wire.Reply(CLASS, PtotocolTraining.RESPONSE2_TrainingCenter_TrainingScheduleLoad, OK);
		bs.Add(t.Id);
		bs.Add(rows.Count);
		foreach (TC.S_TrainingScheduleList r in rows)
			Wire.Write(bs, r);
		List<ItemSlot> items = t.Items.Where(s => TrainingItem(world.Item(s.ItemId))).ToList();
		bs.Add(items.Count);
		foreach (ItemSlot s in items)
			Wire.Write(bs, new CommonUIInventory.S_TeamItemInvenSlot { iISlotNum = s.Slot, iItemId = s.ItemId, iItemCount = s.Count, iUseTime = world.Item(s.ItemId).iUseDay });
		bs.Add(t.Players.Count);
		foreach (PlayerRecord p in t.Players)
			Wire.Write(bs, p);
		c.Send(bs);
	}

	// 5904: i32 team, i32 slot, i32 training (0: clear the slot), i32 item, i32 byte count, the
	// players. An open slot not in training takes a known training, a training item the team has
	// (besides those of its other slots waiting to start) and two players, more with an item that
	// adds places, up to the training's most: the team's, not of a squad's 18 nor of another slot.
	void TrainingUpdate(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		TrainingSlot s = Slot(t, req.ReadInt());
		int training = req.ReadInt(), itemId = req.ReadInt();
		int[] ids = req.ReadInts(req.ReadInt() / 4);
		string[] row = world.Training(training);
		CommonTableData.GameItem item = itemId != 0 ? world.Item(itemId) : null;
		int result = OK;
		if (s == null || s.Start != default(DateTime) || (training != 0 && row == null) || (itemId != 0 && (!TrainingItem(item) || item.nParmaType1 == 107
			|| t.Items.Where(x => x.ItemId == itemId).Sum(x => x.Count) <= t.TrainingSlots.Count(x => x != s && x.ItemId == itemId && x.Start == default(DateTime)))))
			result = FAIL;
		else if (training != 0 && (ids.Length > Math.Min(2 + (item != null ? (int)World.ItemParam(item, (int)IT.ITEM_TYPE_TRAINING_SLOT_ACTIVE_PLAYER) : 0), int.Parse(row[6]))
			|| ids.Distinct().Count() != ids.Length || ids.Any(id => !t.Players.Exists(p => p.iPlayerID == id && !InSquad(p)) || t.TrainingSlots.Exists(x => x != s && x.Players.Contains(id)))))
			result = PLAYER_CANNOT_TRAIN;
		m_server.Print("game: " + t.Name + " sets training slot " + (s != null ? s.Num : 0) + " to " + training + " -> " + result);
		if (result == OK)
		{
			SetState(t, s.Players, PS.PLAYER_STATE_NORMAL);
			s.TrainingId = training;
			s.ItemId = training != 0 ? itemId : 0;
			s.Players = training != 0 ? ids.ToList() : new List<int>();
			SetState(t, s.Players, PS.PLAYER_STATE_TRAINING_WAITING);
		}
		c.Send(Reply(PtotocolTraining.RESPONSE2_TrainingCenter_TrainingUpdate, result));
	}

	// 5905: i32 team, i32 slot. A slot set up with players starts: the fund pays each player's fee
	// (half at the weekend, TeamManagementMGR.getDecreaseTotalCost) and the item is used.
	void TrainingStart(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		TrainingSlot s = Slot(t, req.ReadInt());
		DayOfWeek day = DateTime.Now.DayOfWeek;
		long fee = s == null || s.TrainingId == 0 ? 0 : s.Players.Count * int.Parse(world.Training(s.TrainingId)[3]) / (day == DayOfWeek.Saturday || day == DayOfWeek.Sunday ? 2 : 1);
		ItemSlot item = s != null ? t.Items.Find(x => x.ItemId == s.ItemId && x.Count > 0) : null;
		int result = s == null || s.TrainingId == 0 || s.Players.Count == 0 || s.Start != default(DateTime) || (s.ItemId != 0 && item == null) ? FAIL : t.Fund < fee ? NOT_ENOUGH_MONEY : OK;
		m_server.Print("game: " + t.Name + " starts training slot " + (s != null ? s.Num : 0) + " -> " + result);
		if (result == OK)
		{
			t.Fund -= fee;
			if (item != null && --item.Count == 0)
				t.Items.Remove(item);
			s.Start = DateTime.Now;
			s.End = s.Start.AddMinutes(world.TrainingMinutes(s) / world.TrainingSpeed);
			SetState(t, s.Players, PS.PLAYER_STATE_TRAINING_STARTED);
		}
		c.Send(Reply(PtotocolTraining.RESPONSE2_TrainingCenter_TrainingStart, result));
		if (result == OK)
			SendBalance(c, t);
	}

	// 5906: i32 team, i32 slot. A training not over stops; its fee and item are spent, its players
	// wait in the slot again.
	void TrainingCancel(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		TrainingSlot s = Slot(t, req.ReadInt());
		world.EndTrainings(DateTime.Now);
		bool bOk = s != null && s.Start != default(DateTime) && !s.Ended;
		if (bOk)
		{
			s.Start = default(DateTime);
			s.ItemId = 0;
			SetState(t, s.Players, PS.PLAYER_STATE_TRAINING_WAITING);
		}
		c.Send(Reply(PtotocolTraining.RESPONSE2_TrainingCenter_TrainingCancel, bOk ? OK : FAIL));
	}

	// 5907: i32 team, i32 slot. A training that is over gives its players their gains and the slot
	// is cleared. 6007: i32 week, i32 the apply type, i32 count, a report a player
	// (S_TrainingReportAbilPos for abilities and positions, S_TrainingReportConExp for condition
	// and experience).
	void TrainingFinish(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		TrainingSlot s = Slot(t, req.ReadInt());
		world.EndTrainings(DateTime.Now);
		if (s == null || !s.Ended)
		{
			c.Send(Reply(PtotocolTraining.RESPONSE2_TrainingCenter_TrainingFinish, s != null && s.Start != default(DateTime) ? NOT_OVER : FAIL));
			return;
		}
		string[] row = world.Training(s.TrainingId);
		int type = int.Parse(row[4]);
		CommonTableData.GameItem item = s.ItemId != 0 ? world.Item(s.ItemId) : null;
		int gain = (int)Math.Round(int.Parse(row[11]) * (1 + (item != null ? World.ItemParam(item, 102) : 0)));
		int[] trained = row.Skip(12).Take(5).Select(int.Parse).Where(e => e >= 0).ToArray();
		BitStream bs = Reply(PtotocolTraining.RESPONSE2_TrainingCenter_TrainingFinish, OK, World.SeasonWeek, type, s.Players.Count);
		foreach (PlayerRecord p in t.Players.Where(p => s.Players.Contains(p.iPlayerID)))
		{
			p.iCondition = Math.Max(0, p.iCondition - int.Parse(row[8]));
			if (type == (int)TC.E_TrainingApplyType.TRAINING_APPLY_ABIL || type == (int)TC.E_TrainingApplyType.TRAINING_APPLY_POS)
			{
				TC.S_TrainingReportAbilPos r = new TC.S_TrainingReportAbilPos { iTeamId = t.Id, iTrainingSlotNum = s.Num, iPlayerId = p.iPlayerID };
				int[] pairs = new int[10];
				for (int i = 0; i < trained.Length; i++)
				{
					int e = trained[i], up = gain;
					if (type == (int)TC.E_TrainingApplyType.TRAINING_APPLY_ABIL)
					{
						up = Math.Min(p.aiAbValues[e] + gain, 20) - p.aiAbValues[e];
						p.aiAbValues[e] += up;
					}
					else
						p.afPosAbValues[e] = Math.Min(1f, p.afPosAbValues[e] + gain * 0.001f);
					pairs[2 * i] = e;
					pairs[2 * i + 1] = up;
				}
				p.iCostLevel = Math.Min(Math.Max(p.iCostLevel, World.CostLevelOf(p)), p.iMaxCostLevel);
				r.iType1 = pairs[0]; r.iValue1 = pairs[1]; r.iType2 = pairs[2]; r.iValue2 = pairs[3]; r.iType3 = pairs[4]; r.iValue3 = pairs[5];
				r.iType4 = pairs[6]; r.iValue4 = pairs[7]; r.iType5 = pairs[8]; r.iValue5 = pairs[9]; r.iCostLevel = p.iCostLevel;
				Wire.Write(bs, r);
			}
			else
			{
				if (type == (int)TC.E_TrainingApplyType.TRAINING_APPLY_CON)
					p.iDaily_Condition += gain;
				else
					World.Exp(p, s_aiExpStart[type - (int)TC.E_TrainingApplyType.TRAINING_APPLY_EXP_ATT]) += gain;
				Wire.Write(bs, new TC.S_TrainingReportConExp { iTeamId = t.Id, iTrainingSlotNum = s.Num, iPlayerId = p.iPlayerID, iUpValue = gain });
			}
		}
		m_server.Print("game: " + t.Name + " finishes training slot " + s.Num);
		SetState(t, s.Players, PS.PLAYER_STATE_NORMAL);
		s.TrainingId = s.ItemId = 0;
		s.Players.Clear();
		s.Start = s.End = default(DateTime);
		s.Ended = false;
		c.Send(bs);
	}

	// The first ability of the category E_TrainingApplyType 11-16 (att, def, men, tec, phy, gk) trains.
	static readonly int[] s_aiExpStart = { 0, 4, 16, 12, 8, 20 };

	// 5537: the two colours of squads 1-3. 5637: i32 size, S_TeamManagement_TeamColor as kept.
	void TeamColourSet(Connection c, BitStream req, Team t)
	{
		int[] ids = req.ReadInts(6);
		bool bOk = Enumerable.Range(0, 3).All(i => world.ColoursAllowed(ids[2 * i], ids[2 * i + 1]));
		if (bOk)
			for (int i = 0; i < 6; i++)
				t.Colors[i / 2, i % 2] = ids[i];
		BitStream bs = Wire.Reply(CLASS, ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamColor_Set, bOk ? OK : FAIL);
		int at = Wire.BeginSize(bs);
		Wire.Write(bs, new CommonUITeamanagement.S_TeamManagement_TeamColor { nTeamColorID = (int[,])t.Colors.Clone() });
		Wire.EndSize(bs, at);
		c.Send(bs);
	}
}
