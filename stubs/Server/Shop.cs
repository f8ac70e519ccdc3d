// Stand-in for the game server's shop and inventory: buys, gifts, items, premium items and presents of each team.
using System;
using System.Collections.Generic;
using System.Linq;
using GameItem = CommonTableData.GameItem;
using IT = FCMGameCommon.E_ItemType_V2;
using MT = FCMGameCommon.E_MoneyType_V2;
using Inven = CommonUIInventory;
using PlayerRecord = CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2;

public class ItemSlot
{
	public int Slot;
	public int ItemId;
	public int Count;
}

// Bought with cash: waits in the premium inventory until moved to the inventory.
public class PremiumItem
{
	public int ItemId;
	public int Count;
	public DateTime Asked;
	public DateTime Bought;
}

public class Present
{
	public int Id;
	public Team From;
	public int ItemId;
	public int Count;
	public string Comment;
	public DateTime Time;
}

public partial class Team
{
	public int MaxPlayers = 30;
	public List<ItemSlot> Items = new List<ItemSlot>();
	public List<PremiumItem> Premium = new List<PremiumItem>();
	public List<Present> Presents = new List<Present>();
	public Dictionary<int, int> BonusCards = new Dictionary<int, int>();

	// Stacks the items on the slot that holds them (up to 99 a slot), then on new slots (up to 60).
	public bool AddItem(int itemId, int count)
	{
		foreach (ItemSlot s in Items.Where(s => s.ItemId == itemId))
		{
			int n = Math.Min(count, Inven.TEAM_ITEM_INVEN_MAX_DUP_ITEM_COUNT - s.Count);
			s.Count += n;
			count -= n;
		}
		while (count > 0)
		{
			if (Items.Count >= Inven.TEAM_ITEM_INVEN_MAX_SLOT_COUNT)
				return false;
			int slot = 1;
			while (Items.Any(s => s.Slot == slot))
				slot++;
			int n = Math.Min(count, Inven.TEAM_ITEM_INVEN_MAX_DUP_ITEM_COUNT);
			Items.Add(new ItemSlot { Slot = slot, ItemId = itemId, Count = n });
			count -= n;
		}
		return true;
	}
}

public partial class World
{
	Dictionary<int, GameItem> m_items;
	Dictionary<int, List<int[]>> m_packages;
	public readonly Random Random = new Random();
	public int PresentSerial;

	// The items the shop sells, from the client's own table FCMM_STATIC_Item (columns as CommonTableData reads them).
	public GameItem Item(int id)
	{
		if (m_items == null)
		{
			m_items = new Dictionary<int, GameItem>();
			foreach (string[] w in Table("FCMM_STATIC_Item"))
				m_items[int.Parse(w[0])] = new GameItem { nItemID = int.Parse(w[0]), strItemName = w[1], nItemType = int.Parse(w[4]), dParmaValue1 = double.Parse(w[6]),
					nParmaType1 = int.Parse(w[5]), nParmaType2 = int.Parse(w[7]), nParmaType3 = int.Parse(w[9]), dParmaValue3 = double.Parse(w[10]), iUseDay = int.Parse(w[19]),
					dParmaValue2 = double.Parse(w[8]), iPriceGame = int.Parse(w[15]), iPriceCash = int.Parse(w[16]), nItemCount = int.Parse(w[21]),
					nMaxBuyCount = int.Parse(w[22]), iSellType = int.Parse(w[25]), iPriceGoldenball = int.Parse(w[37]) };
		}
		GameItem item;
		return m_items.TryGetValue(id, out item) ? item : null;
	}

	// What a package holds, or what a random box draws from (FCMM_STATIC_PackageItem): item id and count a row.
	public List<int[]> Package(int id)
	{
		if (m_packages == null)
		{
			m_packages = new Dictionary<int, List<int[]>>();
			foreach (string[] w in Table("FCMM_STATIC_PackageItem"))
			{
				int pkg = int.Parse(w[0]);
				if (!m_packages.ContainsKey(pkg))
					m_packages[pkg] = new List<int[]>();
				m_packages[pkg].Add(new[] { int.Parse(w[2]), int.Parse(w[3]) });
			}
		}
		List<int[]> rows;
		return m_packages.TryGetValue(id, out rows) ? rows : new List<int[]>();
	}

	// The player a card brings: a licence player drawn from FCMM_STATIC_LicensePlayer, or (a virtual
	// card) one of the world's own kind; a new id, not in a squad.
	public PlayerRecord NewCardPlayer(Team t, bool bLicence)
	{
		int id = t.Players.Max(x => x.iPlayerID) + 1;
		PlayerRecord p = bLicence ? Player(t, Licences[Random.Next(Licences.Count)], 0, 100) : NewPlayer(t, 1 + Random.Next(PlayersPerTeam));
		p.iPlayerID = id;
		if (!bLicence)
			p.iLicenseNumber = id;
		p.aiTeamFormtIndex = new[] { 100, 100, 100 };
		return p;
	}
}

public partial class GameService
{
	// Results the client reads: money short, squad full, no such item.
	const int NOT_ENOUGH_MONEY = 13, SQUAD_FULL = 2004, NO_ITEM = 1005;

	void Shop(Connection c, BitStream req, short cmd, Team t)
	{
		lock (world)
		{
			switch (cmd)
			{
			case ProtocolShopping.REQ2_ShoppingCenter_Item_Buy: Buy(c, req, t); break;
			case ProtocolShopping.REQ2_ShoppingCenter_GiftRecvTeamSearch: GiftSearch(c, Wire.ReadFCMString(req), t); break;
			case ProtocolInventory.REQUEST2_Inventory_Item_Load: ItemList(c, t); break;
			case ProtocolInventory.REQUEST2_PremiumInven_Item_Load: PremiumList(c, t); break;
			case ProtocolInventory.REQUEST2_ItemPresent_List: PresentList(c, t); break;
			case ProtocolInventory.REQUEST2_Inventory_Item_Use:
			case ProtocolInventory.REQUEST2_Inventory_Item_Use_PlayerCard_Exp: UseItem(c, req, cmd, t); break;
			case ProtocolInventory.REQUEST2_PremiumInven_Item_MoveToInven: MovePremium(c, req, t); break;
			case ProtocolInventory.REQUEST2_ItemPresent_Receive:
			case ProtocolInventory.REQ2_ItemPresent_ReceiveAll: ReceivePresent(c, req, cmd, t); break;
			}
		}
	}

	// 6102: team, item, name, unit price, count, money type, gift, receiver, message. The price is the
	// world's own. 6201: count, money type, 0 buy / 1 gift, i64 fund, then the cash (total, real,
	// bonus, game) or the golden balls when they paid.
	void Buy(Connection c, BitStream req, Team t)
	{
		req.ReadInt();
		GameItem item = world.Item(req.ReadInt());
		Wire.ReadFCMString(req);
		req.ReadInt();
		int count = req.ReadInt();
		MT money = (MT)req.ReadInt();
		bool bGift = req.ReadInt() == 1;
		Team to = bGift ? world.FindTeam(req.ReadInt()) : t;
		string msg = bGift ? Wire.ReadFCMString(req) : "";

		long price = item == null ? 0 : money == MT.MONEY_TYPE_GAME_MONEY ? item.iPriceGame : money == MT.MONEY_TYPE_CASH_MONEY ? item.iPriceCash : money == MT.MONEY_TYPE_GOLDENBALL ? item.iPriceGoldenball : 0;
		long cost = price * count;
		long balance = money == MT.MONEY_TYPE_GAME_MONEY ? t.Fund : money == MT.MONEY_TYPE_CASH_MONEY ? t.Cash : t.GoldenBalls;
		int result = OK;
		if (price <= 0 || item.iSellType <= 0 || count < 1 || (item.nMaxBuyCount > 0 && count > item.nMaxBuyCount) || to == null || (bGift && (to == t || to.Account == null)))
			result = FAIL;
		else if (cost > balance)
			result = NOT_ENOUGH_MONEY;
		else if (!bGift && (item.nItemType == (int)IT.ITEM_TYPE_PLAYER_CARD || item.nItemType == (int)IT.ITEM_TYPE_PLAYER_CARD_IMAGINARY) && t.Players.Count >= t.MaxPlayers)
			result = SQUAD_FULL;
		else if (!bGift && money != MT.MONEY_TYPE_CASH_MONEY && !t.AddItem(item.nItemID, count * Math.Max(1, item.nItemCount)))
			result = FAIL;
		m_server.Print("game: " + t.Name + " buys " + count + " x " + (item != null ? item.strItemName : "?") + (bGift && to != null ? " for " + to.Name : "") + " -> " + result);
		BitStream bs = Wire.Reply(CLASS, ProtocolShopping.RET2_ShoppingCenter_Item_Buy, result);
		if (result != OK)
		{
			c.Send(bs);
			return;
		}

		int n = count * Math.Max(1, item.nItemCount);
		if (money == MT.MONEY_TYPE_GAME_MONEY)
			t.Fund -= cost;
		else if (money == MT.MONEY_TYPE_CASH_MONEY)
			t.Cash -= (uint)cost;
		else
			t.GoldenBalls -= (int)cost;
		if (bGift)
		{
			to.Presents.Add(new Present { Id = ++world.PresentSerial, From = t, ItemId = item.nItemID, Count = n, Comment = msg, Time = DateTime.Now });
			world.WriteNews(to, NewsType.GiftReceived, t.Name, item.strItemName);
		}
		else if (money == MT.MONEY_TYPE_CASH_MONEY)
			t.Premium.Add(new PremiumItem { ItemId = item.nItemID, Count = n, Asked = DateTime.Now, Bought = DateTime.Now });

		bs.Add(count);
		bs.Add((int)money);
		bs.Add(bGift ? 1 : 0);
		bs.Add(t.Fund);
		if (money == MT.MONEY_TYPE_CASH_MONEY)
		{
			bs.Add(t.Cash);
			bs.Add(t.Cash);
			bs.Add(0u);
			bs.Add(0u);
		}
		else if (money == MT.MONEY_TYPE_GOLDENBALL)
			bs.Add(t.GoldenBalls);
		c.Send(bs);
		SendBalance(c, t);
	}

	// 6202: i32 option, i32 count, stGiftRecvTeamValues: the teams of the world whose name holds the
	// text; only another account's team may receive.
	void GiftSearch(Connection c, string name, Team t)
	{
		List<Team> found = name.Length == 0 ? new List<Team>() : world.Teams.Where(x => x.World == t.World && x.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0).Take(10).ToList();
		BitStream bs = Wire.Reply(CLASS, ProtocolShopping.RET2_ShoppingCenter_GiftRecvTeamSearch, OK);
		bs.Add(0);
		bs.Add(found.Count);
		foreach (Team x in found)
			Wire.Write(bs, new PacketStruct.stGiftRecvTeamValues { iTeamID = x.Id, iNationID = x.Nation, iCityID = x.City, eGameType = League.Type, iGamesLevel = League.Level,
				iGamesNode = League.Node, isGiftRecvOK = x != t && x.Account != null ? 1 : 0, strTeamName = Wire.Chars(x.Name, 50) });
		c.Send(bs);
	}

	// 6400: i32 charge time, i32 team points, i32 count, the slots.
	void ItemList(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolInventory.RESPONSE2_Inventory_Item_Load, OK);
		bs.Add(0);
		bs.Add(0);
		bs.Add(t.Items.Count);
		foreach (ItemSlot s in t.Items)
			Wire.Write(bs, new Inven.S_TeamItemInvenSlot { iISlotNum = s.Slot, iItemId = s.ItemId, iItemCount = s.Count });
		c.Send(bs);
	}

	// 6408: i32 team points, i32 count, the premium slots.
	void PremiumList(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolInventory.RESPONSE2_PremiumInven_Item_Load, OK);
		bs.Add(0);
		bs.Add(t.Premium.Count);
		foreach (PremiumItem p in t.Premium)
			Wire.Write(bs, new Inven.S_TeamItemPremiumInvenSlot { iItemId = p.ItemId, iItemCount = p.Count, timeBuyReq = Wire.Time(p.Asked), timeBuy = Wire.Time(p.Bought) });
		c.Send(bs);
	}

	// 6404: i32 team points, i32 count, the presents.
	void PresentList(Connection c, Team t)
	{
		BitStream bs = Wire.Reply(CLASS, ProtocolInventory.RESPONSE2_ItemPresent_List, OK);
		bs.Add(0);
		bs.Add(t.Presents.Count);
		foreach (Present p in t.Presents)
			Wire.Write(bs, new Inven.S_ItemPresent_List { iPresentId = p.Id, iToTeamId = t.Id, iFromTeamId = p.From.Id, iItemId = p.ItemId, iItemCount = p.Count,
				strToTeamName = Wire.Chars(t.Name, 50), strFromTeamName = Wire.Chars(p.From.Name, 50), strComments = Wire.Chars(p.Comment, Inven.ITEM_PRESENT_MAX_COMMENTS_LEN), timeRegdate = Wire.Time(p.Time) });
		c.Send(bs);
	}

	// 6302/6316: team, slot, item, type, then the player for the items used on one (a slot item
	// opens a training slot: Team.OpenTrainingSlot). 6402: the type,
	// what the item gave, i32 slot, i32 count left. 6416: the type, the new player, eight values, the count left.
	void UseItem(Connection c, BitStream req, short cmd, Team t)
	{
		req.ReadInt();
		int slot = req.ReadInt(), itemId = req.ReadInt();
		IT type = (IT)req.ReadInt();
		ItemSlot s = t.Items.Find(x => x.Slot == slot && x.ItemId == itemId && x.Count > 0);
		GameItem item = world.Item(itemId);
		PlayerRecord player = null;
		if (type == IT.ITEM_TYPE_DAILY_CONDITION_UP || type == IT.ITEM_TYPE_PLAYER_ABIL_RESET)
		{
			int id = req.ReadInt();
			player = t.Players.Find(p => p.iPlayerID == id);
		}
		bool bCard = type == IT.ITEM_TYPE_PLAYER_CARD || type == IT.ITEM_TYPE_PLAYER_CARD_IMAGINARY;
		short ret = cmd == ProtocolInventory.REQUEST2_Inventory_Item_Use ? ProtocolInventory.RESPONSE2_Inventory_Item_Use : ProtocolInventory.RESPONSE2_Inventory_Item_Use_PlayerCard_Exp;
		int result = OK;
		if (s == null || item == null || item.nItemType != (int)type || (cmd == ProtocolInventory.REQUEST2_Inventory_Item_Use_PlayerCard_Exp && !bCard))
			result = NO_ITEM;
		else if (bCard && t.Players.Count >= t.MaxPlayers)
			result = (int)E_Result.ERROR_TEAMITEM_WARNING_USE_ACHIEVE_DISABLE;
		else if ((!bCard && Array.IndexOf(s_aeUsable, type) < 0) || ((type == IT.ITEM_TYPE_DAILY_CONDITION_UP || type == IT.ITEM_TYPE_PLAYER_ABIL_RESET) && player == null)
			|| (type == IT.ITEM_TYPE_TRAINING_ASSIST_CARD && (item.nParmaType1 != 107 || !t.OpenTrainingSlot(item.iUseDay))))
			result = FAIL;
		m_server.Print("game: " + t.Name + " uses " + (item != null ? item.strItemName : "?") + " -> " + result);
		BitStream bs = Wire.Reply(CLASS, ret, result);
		if (result != OK)
		{
			c.Send(bs);
			return;
		}

		bs.Add((int)type);
		bool bFund = false;
		switch (type)
		{
		case IT.ITEM_TYPE_PLAYER_CARD:
		case IT.ITEM_TYPE_PLAYER_CARD_IMAGINARY:
			PlayerRecord p = world.NewCardPlayer(t, type == IT.ITEM_TYPE_PLAYER_CARD);
			t.Players.Add(p);
			Wire.Write(bs, new Inven.S_ItemUseReturn_NewPlayer { iPlayerId = p.iPlayerID, iCostLevel = p.iCostLevel, iMaxCostLevel = p.iMaxCostLevel, eBestPosAbType = p.eBestPosAbType,
				iCondition = p.iCondition, iResImgId = p.iResImgId, iAge = p.iAge, eLicenseType = p.eLicenseType, iPlayingNationId = p.iPlayingNationId, licenseNumber = p.iLicenseNumber,
				strPlayerName = (char[])p.strPlayerName.Clone() });
			if (cmd == ProtocolInventory.REQUEST2_Inventory_Item_Use_PlayerCard_Exp)
			{
				for (int i = 0; i < 8; i++)
					bs.Add(0);
			}
			break;
		case IT.ITEM_TYPE_NORMAL_MONEY:
		case IT.ITEM_TYPE_RAND_MONEY:
			int gp = type == IT.ITEM_TYPE_NORMAL_MONEY ? (int)item.dParmaValue1 : world.Random.Next((int)item.dParmaValue1 / 1000, (int)item.dParmaValue2 / 1000 + 1) * 1000;
			t.Fund += gp;
			bs.Add(gp);
			bFund = true;
			break;
		case IT.ITEM_TYPE_RAND_ITEM:
			List<int[]> rows = world.Package(itemId);
			int[] drawn = rows[world.Random.Next(rows.Count)];
			t.AddItem(drawn[0], drawn[1]);
			Wire.Write(bs, new Inven.S_ItemUseReturn_RandomBoxItem { iSubItemId1 = drawn[0], iSubItemCount1 = drawn[1] });
			break;
		case IT.ITEM_TYPE_PACKAGE_ITEM:
			foreach (int[] row in world.Package(itemId))
				t.AddItem(row[0], row[1]);
			break;
		case IT.ITEM_TYPE_BONUS_CARD:
			int card = (int)item.dParmaValue1;
			t.BonusCards[card] = (t.BonusCards.ContainsKey(card) ? t.BonusCards[card] : 0) + 1;
			bs.Add(card);
			break;
		case IT.ITEM_TYPE_INCREASE_PLAYER:
			t.MaxPlayers += (int)item.dParmaValue1;
			break;
		case IT.ITEM_TYPE_DAILY_CONDITION_UP:
			player.iDaily_Condition += (int)item.dParmaValue1;
			break;
		case IT.ITEM_TYPE_PLAYER_ABIL_RESET:
			player.iAtt_Exp = player.iTec_Exp = player.iMen_Exp = player.iPhy_Exp = player.iDef_Exp = player.iGk_Exp = 0;
			player.iEnchantLevel = 0;
			Array.Clear(player.aiAbValuesEnchant, 0, player.aiAbValuesEnchant.Length);
			break;
		}
		if (--s.Count == 0)
			t.Items.Remove(s);
		if (cmd == ProtocolInventory.REQUEST2_Inventory_Item_Use)
			bs.Add(s.Slot);
		bs.Add(s.Count);
		c.Send(bs);
		if (bFund)
			SendBalance(c, t);
	}

	static readonly IT[] s_aeUsable = { IT.ITEM_TYPE_TRAINING_ASSIST_CARD, IT.ITEM_TYPE_NORMAL_MONEY, IT.ITEM_TYPE_RAND_MONEY, IT.ITEM_TYPE_RAND_ITEM, IT.ITEM_TYPE_PACKAGE_ITEM, IT.ITEM_TYPE_BONUS_CARD,
		IT.ITEM_TYPE_INCREASE_PLAYER, IT.ITEM_TYPE_DAILY_CONDITION_UP, IT.ITEM_TYPE_PLAYER_ABIL_RESET };

	// 6309: time asked, item, count, time bought. 6409: i64 fund (-1: unchanged).
	void MovePremium(Connection c, BitStream req, Team t)
	{
		byte[] asked = req.ReadBytes(16);
		int itemId = req.ReadInt(), count = req.ReadInt();
		byte[] bought = req.ReadBytes(16);
		PremiumItem p = t.Premium.Find(x => x.ItemId == itemId && x.Count == count && Wire.Time(x.Bought).abyDate.SequenceEqual(bought) && Wire.Time(x.Asked).abyDate.SequenceEqual(asked));
		int result = p == null ? NO_ITEM : t.AddItem(p.ItemId, p.Count) ? OK : FAIL;
		BitStream bs = Wire.Reply(CLASS, ProtocolInventory.RESPONSE2_PremiumInven_Item_MoveToInven, result);
		if (result == OK)
		{
			t.Premium.Remove(p);
			bs.Add(-1L);
		}
		c.Send(bs);
	}

	// 6305: present, item, time; 6315: all of them. 6405/6415: i64 fund (-1: unchanged).
	void ReceivePresent(Connection c, BitStream req, short cmd, Team t)
	{
		List<Present> taken;
		if (cmd == ProtocolInventory.REQUEST2_ItemPresent_Receive)
		{
			int id = req.ReadInt(), itemId = req.ReadInt();
			taken = t.Presents.Where(p => p.Id == id && p.ItemId == itemId).ToList();
		}
		else
			taken = t.Presents.ToList();
		int result = taken.Count == 0 && cmd == ProtocolInventory.REQUEST2_ItemPresent_Receive ? NO_ITEM : OK;
		foreach (Present p in taken)
		{
			if (!t.AddItem(p.ItemId, p.Count))
			{
				result = FAIL;
				break;
			}
			t.Presents.Remove(p);
		}
		BitStream bs = Wire.Reply(CLASS, cmd == ProtocolInventory.REQUEST2_ItemPresent_Receive ? ProtocolInventory.RESPONSE2_ItemPresent_Receive : ProtocolInventory.RESPONSE2_ItemPresent_ReceiveAll, result);
		if (result == OK)
			bs.Add(-1L);
		c.Send(bs);
	}
}
