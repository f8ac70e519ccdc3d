// Stand-in for the login server: login, world list, world enter and keep-alive (replies read by the Lua login script).
//
// Frames as in Wire.cs. Requests are LoginNet's, class byte 100 (FCM_CL_TYPE_LOGIN). Every reply has
// class byte 100, an Int16 command and an Int32 result, then the body below (none when the result is
// not 0). Str = AddFCMString: Int32 n (bytes, with the 2-byte end), n bytes UTF-16LE ending 00 00;
// Lua reads it as bs("ReadInt"), bs("ReadString", n - 2), bs("ReadShort").
//
// 2300 RequestLogin     Str id, Str password, u8 drop, 16 B birth date, i32 version          -> 2400
// 2301 RequestHBOLogin  Str id, Str token, u8 drop, i32 version                             -> 2400
//      (the token is T3MD5.Md5Sum(password), 32 lower-case hex digits, or the ticket the web side gave
//      a sign-in through a service for that id, Web.cs)
// 2400 login reply, result 0:
//      Str strLoginID, Str strCPID, u32 uiLoginServerBindX, u32 uiLoginServerIdentity,
//      i32 iTeamId (0 = no team), u32 existTeamworldId (the account's world),
//      world list as AMiscPacket.SetWorldList reads it: i32 count, then count x i32 max users,
//      count x i32 max login users, count x i32 users (teams), count x i32 users online; world ids are 1..count
// 2302 RequestWorldEnter  Str strLoginID, u32 current world, u32 new world                   -> 2401
// 2401 world enter reply, result 0: Str game server address, i32 game server port, u32 world,
//      i32 iTeamId in that world (0 = no team there: make one)
// 2303 RequestWorldListRefresh  Str id                                                     -> 2402
// 2402 world list reply, result 0: the world list as in 2400
// 2309 RequestKeepAlive (no fields)                                                        -> 2409, result 0
// 2407 pushed to a connection whose login is taken over by another (drop = 1); then it is closed.
//      The game server likewise pushes 5216 to the old game connection and closes it.
//
// Results: 0 ok, 1 unknown id, 2 wrong password (or token), 3 already logged in (the account is
// connected elsewhere; send again with drop = 1 to take over), 4 maintenance (SERVER_MAINTENANCE=1),
// 5 not logged in on this connection, 6 no such world.
using System;

public class LoginService
{
	public const byte CLASS = (byte)FCM_NetWork.FCM_ServerPacket.FCM_CL_TYPE_LOGIN;
	public const int OK = 0, UNKNOWN_ID = 1, WRONG_PASSWORD = 2, ALREADY_LOGGED_IN = 3, MAINTENANCE = 4, NOT_LOGGED_IN = 5, NO_SUCH_WORLD = 6;

	readonly StandInServer m_server;
	World world { get { return m_server.World; } }

	public LoginService(StandInServer server)
	{
		m_server = server;
	}

	public void Receive(Connection c, BitStream req, short cmd)
	{
		switch (cmd)
		{
		case ProtocolLogin.REQUEST_LOGIN:
		case ProtocolLogin.REQUEST_HBO_LOGIN:
			{
				string id = Wire.ReadFCMString(req);
				string secret = Wire.ReadFCMString(req);
				bool bDrop = req.ReadBool();
				Login(c, id, secret, cmd == ProtocolLogin.REQUEST_HBO_LOGIN, bDrop);
				break;
			}
		case ProtocolLogin.REQUEST_WORLD_ENTER:
			{
				Wire.ReadFCMString(req);
				req.ReadUInt();
				WorldEnter(c, req.ReadUInt());
				break;
			}
		case ProtocolLogin.REQUEST_WORLDLIST_REFRESH:
			{
				BitStream bs = Wire.Reply(CLASS, ProtocolLogin.RESPONSE_WORLDLIST_REFRESH, c.Account == null ? NOT_LOGGED_IN : OK);
				if (c.Account != null)
					AddWorldList(bs);
				c.Send(bs);
				break;
			}
		case ProtocolLogin.REQUEST_KEEP_ALIVE:
			c.Send(Wire.Reply(CLASS, ProtocolLogin.RESPONSE_KEEP_ALIVE, OK));
			break;
		default:
			m_server.Print("login: no answer for " + cmd);
			break;
		}
	}

	public void Closed(Connection c)
	{
		if (c.Account != null && c.Account.LoginConn == c)
			c.Account.LoginConn = null;
	}

	void Login(Connection c, string id, string secret, bool bToken, bool bDrop)
	{
		Account a = world.FindAccount(id);
		int result = OK;
		if (m_server.Maintenance)
			result = MAINTENANCE;
		else if (a == null)
			result = UNKNOWN_ID;
		else if (secret != (bToken ? a.Token : a.Password) && !(bToken && m_server.IsTicket(id, secret)))
			result = WRONG_PASSWORD;
		else if (((a.LoginConn != null && a.LoginConn != c) || a.GameConn != null) && !bDrop)
			result = ALREADY_LOGGED_IN;
		m_server.Print("login: " + id + " -> " + result);

		BitStream bs = Wire.Reply(CLASS, ProtocolLogin.RESPONSE_LOGIN, result);
		if (result == OK)
		{
			if (a.LoginConn != null && a.LoginConn != c)
			{
				a.LoginConn.Send(Wire.Reply(CLASS, ProtocolLogin.RESPONSE_DropNotiByLoginServer, OK));
				a.LoginConn.Account = null;
				a.LoginConn.Close();
			}
			if (a.GameConn != null)
				m_server.Game.Drop(a);
			if (c.Account != null && c.Account != a && c.Account.LoginConn == c)
				c.Account.LoginConn = null;
			c.Account = a;
			a.LoginConn = c;
			a.BindX = ++world.LoginSerial;
			a.Identity = (uint)Random.Shared.Next(1, int.MaxValue);
			a.EnteredWorld = 0;

			bs.AddFCMString(a.Id);
			bs.AddFCMString(a.CPID);
			bs.Add(a.BindX);
			bs.Add(a.Identity);
			bs.Add(a.Team != null ? a.Team.Id : 0);
			bs.Add(a.World);
			AddWorldList(bs);
		}
		c.Send(bs);
	}

	void WorldEnter(Connection c, uint wid)
	{
		Account a = c.Account;
		int result = a == null ? NOT_LOGGED_IN : (wid < 1 || wid > World.WorldCount ? NO_SUCH_WORLD : OK);
		BitStream bs = Wire.Reply(CLASS, ProtocolLogin.RESPONSE_WORLD_ENTER, result);
		if (result == OK)
		{
			a.EnteredWorld = wid;
			bs.AddFCMString("127.0.0.1");
			bs.Add(m_server.GamePort);
			bs.Add(wid);
			bs.Add(a.Team != null && a.Team.World == wid ? a.Team.Id : 0);
		}
		c.Send(bs);
	}

	void AddWorldList(BitStream bs)
	{
		bs.Add(World.WorldCount);
		for (int block = 0; block < 4; block++)
		{
			for (uint w = 1; w <= World.WorldCount; w++)
			{
				int n = 1000;
				if (block == 2)
					n = world.Accounts.FindAll(a => a.Team != null && a.World == w).Count;
				else if (block == 3)
					n = world.Accounts.FindAll(a => a.GameConn != null && a.EnteredWorld == w).Count;
				bs.Add(n);
			}
		}
	}
}
