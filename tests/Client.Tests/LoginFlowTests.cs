/*
 * Logs into the client against the server from Game.Server and checks each outcome. A good login
 * lists two worlds and reaches Home with the team's figures. A wrong password brings up the
 * one-button alert and no world list. A login of an account already signed in over a raw TCP
 * connection asks to take the session over, and the older connection receives a drop notice. Login
 * and EnterFirstWorld wrap the Game helpers, and `using static Game` lets Popup and Text be used
 * unqualified.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using Xunit;
using static Client.Tests.Game;

namespace Client.Tests
{
	// The login of the Lua scripts against the server stand-in: login, world list, world enter, Home.
	public class LoginFlowTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		// The login screen, an id and a password typed and the login button pressed.
		void Login(string id, string password)
		{
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn(id, password);
		}

		// The first world's row, then OK; Home once its labels carry the replies.
		static Home_Home EnterFirstWorld()
		{
			Game.EnterFirstWorld();
			// Home counts as ready only once _lbGoldenBall is filled, so the figures checked
			// afterwards are in.
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameObject.Find("Home_Home").GetComponent<Home_Home>()._lbGoldenBall.text != "");
			return GameObject.Find("Home_Home").GetComponent<Home_Home>();
		}

		[Fact]
		public void LoginPicksAWorldAndHomeShowsTheAccountsTeam()
		{
			Team team = m_server.World.FindAccount("alice").Team;
			// Cash is set before login, so Home's cash label has to show the 500 held on the
			// server.
			team.Cash = 500;
			Login("alice", "alice123");
			GameObject list = Popup(PopupManager.PopupType._LOGIN_SERVER_LIST);
			Game.Wait(() => list.activeSelf);
			Transform grid = list.GetComponent<PopupServerList>().gridServer.transform;
			Assert.Equal(2, grid.childCount);
			Assert.Equal("Server 1", Text(grid.GetChild(0).gameObject, "_lbCityName"));
			Assert.Equal("alice", LoginInfo.strLoginID);
			Assert.Equal(team.Id, LoginInfo.iTeamId);

			Home_Home home = EnterFirstWorld();
			Assert.Equal(3, Application.loadedLevel);
			Assert.Equal(team.Name, home._lbTeamName.text);
			Assert.Equal(team.Fund.ToString("#,#"), home._lbFund.text);
			Assert.Equal(team.Cash.ToString("#,#"), home._lbCash.text);
			Assert.Equal(team.GoldenBalls.ToString("#,#"), home._lbGoldenBall.text);
			Assert.Equal(team.Win + "W " + team.Draw + "D " + team.Loss + "L (Pts " + team.Points + ")", home._lbVictory.text);
			// Only the rank's last digit is checked, e.g. rank 12 gives sprite "num2".
			Assert.Equal("num" + team.Rank % 10, home._spriteRankNum0.spriteName);
			Game.Wait(() => home._lbMatchTime.text != "");
			Assert.Equal("Amateur League", home._lbRankingMatch.text);
			Game.Wait(() => !PopupManager.bIsReqLoading);
		}

		[Fact]
		public void WrongPasswordShowsItsPopupAndNoWorldList()
		{
			Login("alice", "wrong");
			GameObject alert = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_01);
			Game.Wait(() => alert.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(65191), Text(alert, "lb_detail"));
			Assert.False(Popup(PopupManager.PopupType._LOGIN_SERVER_LIST).activeSelf);
		}

		[Fact]
		public void SecondLoginOfAnAccountTakesTheSessionOver()
		{
			// The account is signed in elsewhere: a login on a connection of its own.
			using TcpClient other = new TcpClient("127.0.0.1", m_server.LoginPort);
			// Builds the login request by hand, field by field and in this order: service class
			// byte, request code, id, password, a false flag, a SYSTEMTIME's bytes and 1.
			BitStream bs = new BitStream();
			bs.Add((byte)LoginService.CLASS);
			bs.Add(ProtocolLogin.REQUEST_LOGIN);
			bs.AddFCMString("alice");
			bs.AddFCMString("alice123");
			bs.Add(false);
			bs.Add(new SYSTEMTIME().GetBytes());
			bs.Add(1);
			other.GetStream().Write(bs.GetBytes());
			Account alice = m_server.World.FindAccount("alice");
			// Waits until the server has recorded this connection for alice, so the client's login
			// below meets a session that is already held.
			Game.Wait(() => alice.LoginConn != null);

			Login("alice", "alice123");
			GameObject ask = Popup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
			Game.Wait(() => ask.activeSelf);
			Assert.Equal(CommonTextData.I.getGameText(65374), Text(ask, "lbMSG"));
			// btn_menu01 goes on with the login, after which the world list appears.
			ask.transform.FindChild("btn_menu01").gameObject.SendMessage("OnClick");
			Game.Wait(() => Popup(PopupManager.PopupType._LOGIN_SERVER_LIST).activeSelf);

			Assert.Equal(alice.Team.Name, EnterFirstWorld()._lbTeamName.text);
			// The other connection was told (after its own login reply) and closed.
			other.ReceiveTimeout = 5000;
			byte[] buf = new byte[256];
			int n = 0, got;
			while ((got = other.GetStream().Read(buf, n, buf.Length - n)) > 0)
				n += got;
			// The first three bytes are read little-endian as a length, and 4 is added to find
			// where the second message starts; e.g. bytes 10 00 00 put it at offset 14.
			int second = (buf[0] | buf[1] << 8 | buf[2] << 16) + 4;
			// Each message's code sits 4 bytes in: first the login reply, then the drop notice.
			Assert.Equal(ProtocolLogin.RESPONSE_LOGIN, BitConverter.ToInt16(buf, 4));
			Assert.Equal(ProtocolLogin.RESPONSE_DropNotiByLoginServer, BitConverter.ToInt16(buf, second + 4));
		}
	}
}
