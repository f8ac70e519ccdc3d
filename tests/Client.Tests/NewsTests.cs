/*
 * Logs alice or bob into the client and opens Home_News. It checks the title's unread/total count,
 * the headlines built from each news item's parameters, the popup of an opened item, and that the
 * read mark reaches the server and comes back on the next visit. OpenNews goes from login to Home
 * and then hands over to Revisit. Revisit sends sceneNews to the current screen and waits for a
 * Home_News with its title filled. News is written into the world before login, so the first list
 * already holds it.
 */
using System;
using UnityEngine;
using Xunit;

namespace Client.Tests
{
	// The news the world writes for a team, read in Home_News against the server stand-in.
	public class NewsTests : IDisposable
	{
		readonly StandInServer m_server = Game.Server();

		public void Dispose()
		{
			ClientSocketManager.DisconnectAll();
			m_server.Stop();
		}

		// Logs in, enters the first world and opens the news from Home.
		Home_News OpenNews(string id, string password)
		{
			Game.Start(2);
			Game.UseServer(m_server);
			Game.LogIn(id, password);
			Game.EnterFirstWorld();
			Game.Wait(() => GameObject.Find("Home_Home") != null && GameObject.Find("Home_Home").GetComponent<Home_Home>()._lbGoldenBall.text != "");
			return Revisit("Home_Home");
		}

		static Home_News Revisit(string from)
		{
			GameObject old = GameObject.Find(from);
			old.SendMessage("sceneNews");
			// The ?. yields null while no Home_News exists yet, so the wait simply keeps polling.
			Func<Home_News> news = () => GameObject.Find("Home_News")?.GetComponent<Home_News>();
			// Comparing against old makes a revisit from Home_News wait for the newly loaded
			// instance rather than return the one it left.
			Game.Wait(() => news() != null && news().gameObject != old && news().lbTitle.text != "");
			return news();
		}

		static UINewsList Row(Home_News news, int i)
		{
			return news.grid.transform.GetChild(i).GetComponent<UINewsList>();
		}

		[Fact]
		public void TheListCountsUnreadNewsAndAnOpenedOneShowsItsTextAndIsReadNextTime()
		{
			Team team = m_server.World.FindAccount("alice").Team;
			News match = m_server.World.WriteNews(team, NewsType.MatchPlayed, team.Name, 2, 1, "Red Rovers");
			News gift = m_server.World.WriteNews(team, NewsType.GiftReceived, "bob", "a golden ball");

			Home_News news = OpenNews("alice", "alice123");
			// "2/2" reads as two unread out of two.
			Assert.Equal("News(2/2)", news.lbTitle.text);
			Assert.False(news.goNoNews.activeSelf);
			Assert.Equal(2, news.grid.transform.childCount);
			// The newest first, each headline with its parameters.
			Assert.Equal("A gift from bob", Row(news, 0).lbTitle.text);
			Assert.Equal(team.Name + " 2 : 1 Red Rovers", Row(news, 1).lbTitle.text);
			// agoBG[0] shows on an unread row and agoBG[1] on a read one.
			Assert.True(Row(news, 0).agoBG[0].activeSelf);

			Row(news, 0).gameObject.SendMessage("OnClick");
			GameObject popup = PopupManager.GetGameObject(PopupManager.PopupType._NEWS_NEWS);
			Game.Wait(() => popup.activeSelf);
			Assert.Equal("A gift from bob", popup.transform.FindChild("lb_title").GetComponent<UILabel>().text);
			Assert.Equal("bob sent your team a golden ball. Find it in your inventory.", popup.GetComponent<PopupNews109>().lbDetail.text);
			// The client's count drops to 1/2 at once, while gift.Read on the server has to be
			// waited for.
			Assert.Equal("News(1/2)", news.lbTitle.text);
			Game.Wait(() => gift.Read);
			Assert.False(match.Read);

			// The next visit: the server's list says which is read, and the count is made anew.
			popup.transform.FindChild("btn_menu01").gameObject.SendMessage("OnClick");
			news = Revisit("Home_News");
			Assert.Equal("News(1/2)", news.lbTitle.text);
			Assert.True(Row(news, 0).agoBG[1].activeSelf);
			Assert.False(Row(news, 1).agoBG[1].activeSelf);
		}

		[Fact]
		public void AnAccountWithoutNewsShowsTheEmptyMark()
		{
			Home_News news = OpenNews("bob", "bob123");
			// bob has no news: the count is 0/0 and goNoNews is shown instead of rows.
			Assert.Equal("News(0/0)", news.lbTitle.text);
			Assert.True(news.goNoNews.activeSelf);
			Assert.Equal(0, news.grid.transform.childCount);
		}
	}
}
