using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using FCM_NetWork;
using LuaInterface;
using Xunit;

namespace Client.Tests
{
	[Collection("Lua")]
	public class WireFormatTests
	{
		static byte[] Frame(byte cls, short cmd, int result, int body)
		{
			BitStream bs = new BitStream();
			bs.Add(cls);
			bs.Add(cmd);
			bs.Add(result);
			bs.Add(body);
			return bs.GetBytes();
		}

		[Fact]
		public void FrameWrittenByBitStreamIsWhatTheServerReadsAndReadsBackAsGameNetDoes()
		{
			SYSTEMTIME birth = new SYSTEMTIME();
			birth.SetDate(1960, 1, 5, 1, 11, 10, 20, 100);
			BitStream bs = new BitStream();
			bs.Add((byte)FCM_ServerPacket.FCM_CL_TYPE_LOGIN);
			bs.Add((Int16)FCM_ClientCLPacket.FCM_CL_CLASS_LOGIN.FCM_CL_CHARACTER_LOGIN);
			bs.Add(0);
			bs.AddFCMString("ab가");
			bs.AddFCMStringFor949("가a");
			bs.Add(birth.GetBytes());
			bs.Add(-7);
			byte[] frame = bs.GetBytes();

			// What a server sees: 24-bit LE length of the bytes after the class byte, class, Int16 cmd, fields.
			Assert.Equal(frame.Length - 4, frame[0] | frame[1] << 8 | frame[2] << 16);
			Assert.Equal(ProtocolLogin.REQUEST_LOGIN, BitConverter.ToInt16(frame, 4));
			byte[] expected = new byte[] { 100, 0xFC, 0x08, 0, 0, 0, 0, 8, 0, 0, 0, (byte)'a', 0, (byte)'b', 0, 0x00, 0xAC, 0, 0,
				4, 0, 0, 0, 0xB0, 0xA1, (byte)'a', 0,
				0xA8, 0x07, 1, 0, 5, 0, 1, 0, 11, 0, 10, 0, 20, 0, 100, 0, 0xF9, 0xFF, 0xFF, 0xFF };
			Assert.Equal(expected, frame.Skip(3).ToArray());

			// The reading side: ClientSocket hands the whole frame to receiveBitStream.SetBuffer.
			BitStream rd = new BitStream(null, 0, false);
			rd.SetBuffer(frame);
			Assert.Equal(100, rd.ReadByte());
			Assert.Equal(2300, rd.ReadShort());
			Assert.True(rd.DataSize >= 7);
			Assert.Equal(0, rd.ReadInt());
			Assert.Equal("ab가\0", rd.ReadString(rd.ReadInt()));
			Assert.Equal("가a", rd.ReadBytesToString(rd.ReadInt()));
			SYSTEMTIME read = new SYSTEMTIME();
			read.abyDate = rd.ReadBytes(16);
			Assert.Equal(new DateTime(1960, 1, 1, 11, 10, 20, 100), read.GetDateTime());
			Assert.Equal(5, read.GetDayOfWeek());
			Assert.Equal(-7, rd.ReadInt());
			Assert.Equal(frame.Length, rd.Seek);
		}

		[Fact]
		public void CommonBaseReadsAPacketRecordFieldByField()
		{
			SYSTEMTIME when = new SYSTEMTIME();
			when.SetDate(2014, 3, 2, 18, 20, 45, 7, 0);
			BitStream bs = new BitStream();
			bs.Add(4);
			bs.Add(when.GetBytes());
			bs.Add(77);
			bs.Add("Lions", 100);
			for (int i = 1; i <= 8; i++)
				bs.Add(i * 10);
			BitStream rd = new BitStream(null, 0, false);
			rd.SetBuffer(bs.GetBytes());

			CommonUIMain.S_News2_Detail_109_MatchResult rec = new CommonUIMain.S_News2_Detail_109_MatchResult();
			rec.Read(rd);

			Assert.Equal(4, rec.iGamesType);
			Assert.Equal(new DateTime(2014, 3, 18, 20, 45, 7), rec.timeMatchTime.GetDateTime());
			Assert.Equal(77, rec.iOppTeamId);
			Assert.Equal("Lions", new string(rec.strOppTeamName).TrimEnd('\0'));
			Assert.Equal(new[] { 10, 20, 30, 40, 50, 60, 70, 80 }, new[] { rec.iOppGoal, rec.iGoal, rec.iMatchResult, rec.iIncome,
				rec.iIsLeftSideTeam, rec.iIsExtraGoal, rec.iExtraGoal, rec.iOppExtraGoal });
			Assert.Equal(3 + 4 + 16 + 4 + 100 + 32, rd.Seek);
		}

		[Fact]
		public void ClientSocketManagerRaisesLuaCallbacksOnTheCallingThreadInCheck()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			List<string> seen = new List<string>();
			List<string> errors = new List<string>();
			Lua lua = new Lua("Gl", errors.Add);
			lua.RegisterVoidFunction<string, string, int, LuaCallback, LuaCallback, LuaCallback>("Connect", ClientSocketManager.ConnectForLua);
			lua.RegisterVoidFunction<string>("Event", s => seen.Add(s));
			int mainThread = Environment.CurrentManagedThreadId;
			lua.RegisterVoidFunction<int, int, int, int>("Got", (cls, cmd, result, body) =>
			{
				Assert.Equal(mainThread, Environment.CurrentManagedThreadId);
				seen.Add(cls + "/" + cmd + "/" + result + "/" + body);
			});
			string script = "function Open(name) Gl.Connect(name, '127.0.0.1', " + port + ", " +
				"function(cs) Gl.Event('c:' .. cs.name) end, function(cs) Gl.Event('d:' .. cs.name) end, " +
				"function(cs) local bs = cs.receiveBitStream Gl.Got(bs('ReadByte'), bs('ReadShort'), bs('ReadInt'), bs('ReadInt')) end) end";
			Assert.Equal(0, lua.lua_dobuffer(Encoding.UTF8.GetBytes(script), "test"));
			Func<int, bool> checkUntil = n =>
			{
				Stopwatch sw = Stopwatch.StartNew();
				while (seen.Count < n && sw.ElapsedMilliseconds < 5000) { ClientSocketManager.Check(); Thread.Sleep(5); }
				return seen.Count == n;
			};

			lua.CallFunction<int, string>("Open", "login");
			Socket server = listener.AcceptSocket();
			Assert.Empty(seen);
			ClientSocketManager.Check();
			Assert.Equal(new[] { "c:login" }, seen);

			// Two frames and half of a third in one write; the rest of the third later.
			byte[] third = Frame(100, 2409, 0, 3);
			server.Send(Frame(100, 2400, 0, 1).Concat(Frame(100, 2401, 5, 2)).Concat(third.Take(5)).ToArray());
			Assert.True(checkUntil(3));
			server.Send(third.Skip(5).ToArray());
			Assert.True(checkUntil(4));
			server.Close();
			Assert.True(checkUntil(5));
			Assert.Equal(new[] { "c:login", "100/2400/0/1", "100/2401/5/2", "100/2409/0/3", "d:login" }, seen);

			// A socket closed by the client raises no callback, and its pending receive ends quietly.
			lua.CallFunction<int, string>("Open", "game");
			listener.AcceptSocket();
			ClientSocketManager.Disconnect("game");
			Thread.Sleep(200);
			ClientSocketManager.Check();
			Assert.Equal(5, seen.Count);
			listener.Stop();
			Assert.Empty(errors);
		}
	}
}
