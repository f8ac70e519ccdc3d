using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The team-creation wizard of an account without a team, against the server stand-in.
	public class CreateTeamTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();
		Create_Team m_scene;

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		static GameObject Find(string path)
		{
			return GameObject.Find(path);
		}

		static void Touch(string path)
		{
			Find(path).SendMessage("OnClick");
		}

		static string Toast()
		{
			return Find("Toast").GetComponent<Toast>()._lbMsg.text;
		}

		// dave logs in and enters the first world, which leads to the wizard's first step.
		void Login()
		{
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn("dave", "dave123");
			Game.EnterFirstWorld();
			Game.Wait(() => Find("Create_Team") != null);
			m_scene = Find("Create_Team").GetComponent<Create_Team>();
		}

		// Steps 1-5: an Italian club (the second emblem), the squad drawn for it, the first six and
		// four prefer players, the second Italian city; then the name step.
		void ToNameStep()
		{
			Login();
			Game.Wait(() => Create_Team_Step1._scSelectCreateEmblem != null);
			Find("Create_Team/Step1").SendMessage("eventClickItaly");
			Game.Wait(() => Find("Create_Team/Step1/_tableEmblem").transform.childCount == 10 && Create_Team._UseCreateTeamUnion._nClubID == 11);
			Find("Create_Team/Step1/_tableEmblem").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Game.Run(0.1f);
			Touch("Create_Team/btnNext");
			Game.Wait(() => Find("Create_Team/Step2/_arrscFcmSmallCard[17]/_lbPlayerName").GetComponent<UILabel>().text != "");
			for (int step = 3; step <= 4; step++)
			{
				Touch("Create_Team/btnNext");
				Transform table = Find("Create_Team/Step" + step + "/_tablePreferPlayers").transform;
				Game.Wait(() => table.childCount > 0);
				for (int i = 0; i < (step == 3 ? 6 : 4); i++)
				{
					table.GetChild(i).gameObject.SendMessage("OnClick");
					Find("Create_Team/Step" + step).SendMessage("eventClickAddPreferList");
				}
			}
			Touch("Create_Team/btnNext");
			Game.Wait(() => Find("Create_Team/Step5/_gridCityList").transform.childCount == 2);
			Find("Create_Team/Step5").SendMessage("eventClickItalyCity");
			Game.Run(1f);
			Find("Create_Team/Step5/_gridCityList").transform.GetChild(1).gameObject.SendMessage("OnClick");
			Touch("Create_Team/btnNext");
			Game.Wait(() => Find("Create_Team/Step6") != null);
		}

		// The name typed and checked; true when it may be taken (Next shows).
		bool CheckName(string name)
		{
			Find("Create_Team/Step6/_inputCreateTeamName").GetComponent<UIInput>().text = name;
			Find("Toast").GetComponent<Toast>()._lbMsg.text = "";
			Find("Create_Team/Step6").SendMessage("eventClickCreateTeamNameCheck");
			Game.Wait(() => Toast() != "");
			return Find("Create_Team/btnNext") != null;
		}

		[Fact]
		public void TheWizardCreatesTheTeamAndHomeShowsIt()
		{
			ToNameStep();
			Assert.True(CheckName("Dave United"));
			Assert.Equal(CommonTextData.I.getGameText(36001), Toast());
			Account dave = m_server.World.FindAccount("dave");
			int[] drawn = dave.Draw.Select(r => int.Parse(r[0])).ToArray();
			int[] prefer = Create_Team._dataTeamPreferPlayers.prefer8po.Concat(Create_Team._dataTeamPreferPlayers.prefer9po).ToArray();
			// The drawn players' cards got their pictures from the web side.
			Game.Wait(() => dave.Draw.All(r => System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "png_asia", AMisc.GetPlayerFileName_s(int.Parse(r[9]), false, ".png")))));
			Touch("Create_Team/btnNext");

			Game.Wait(() => Find("Home_Home") != null && Find("Home_Home").GetComponent<Home_Home>()._lbTeamName.text != "");
			Assert.Equal("Dave United", Find("Home_Home").GetComponent<Home_Home>()._lbTeamName.text);
			Team t = dave.Team;
			Assert.Equal(t.Id, LoginInfo.iTeamId);
			Assert.Equal(new object[] { "Dave United", 3, 2, 12, 12 }, new object[] { t.Name, t.Nation, t.City, t.Club, t.Emblem.l1_imgId });
			Assert.Equal(CommonTableData.I.getTeamCreateTeamData(12).nHomeTop, t.Uniform.iHomeUpperId);
			// The drawn squad, each in the line-up slot the wizard sorted it into (the keeper first).
			Assert.Equal(drawn, t.Players.Select(p => p.iLicenseNumber));
			Assert.Equal(Enumerable.Range(0, World.SquadSize), t.Players.Select(p => p.aiTeamFormtIndex[0]).OrderBy(s => s));
			Assert.Equal(FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK, t.Players.Single(p => p.aiTeamFormtIndex[0] == 0).eBestPosAbType);
			Assert.Equal(prefer, t.Prefer.prefer8po.Concat(t.Prefer.prefer9po));
			Assert.DoesNotContain(0, prefer);
			Assert.Equal(AMisc.FmtEncodeFormation(vsmMatchFormationSamples.FMT_BASE_442, false).Length, t.Formation[0].Length);
		}

		[Fact]
		public void NamesTheFilterHoldsOrAnotherTeamHasAreRefused()
		{
			ToNameStep();
			// "admin" is held by the local filter, "Admin" (another case) by the server's; alice's
			// team has the other.
			foreach (string name in new[] { "xadminx", "Admin FC", "seoul tigers" })
			{
				Assert.False(CheckName(name), name);
				Assert.Equal(CommonTextData.I.getGameText(36026), Toast());
			}
			Assert.True(CheckName("Seoul Tigers B"));
			Assert.Null(m_server.World.FindAccount("dave").Team);
		}

		[Fact]
		public void EscapeConfirmedLeavesForTheLoginScreen()
		{
			Login();
			Host.PressKey(KeyCode.Escape);
			Game.Run(0.1f);
			GameObject ask = PopupManager.GetGameObject(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
			Assert.Equal(CommonTextData.I.getGameText(65474), ask.transform.FindChild("lbMSG").GetComponent<UILabel>().text);
			ask.transform.FindChild("btn_menu01").gameObject.SendMessage("OnClick");
			Game.Until(() => Application.loadedLevel == 2);
			Assert.False(PopupManager.GetGameObject(PopupManager.PopupType._LOGIN_SERVER_LIST).activeSelf);
			Game.Wait(() => m_server.World.FindAccount("dave").GameConn == null);
		}
	}
}
