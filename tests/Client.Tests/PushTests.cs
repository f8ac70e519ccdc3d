using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Client.Tests
{
	// The push plug-in's library (ObsanorPlugin) against the server stand-in's push service.
	public class PushTests
	{
		[Fact]
		public void DivisionSetOffShowsInTheListAndRefusesThatDivisionsMessage()
		{
			StandInServer server = Game.Server();
			try
			{
				Game.Start();
				IniManager.Instance.SetString("PUSHIP", "127.0.0.1");
				IniManager.Instance.SetInt("PUSHPORT", server.PushPort);
				ObsanorPlugin push = new ObsanorPlugin();
				push.init(7, true);

				push.ModifyNotificationUse("ben", 1, ObsanorPluginPacket.NotificationUse.False);
				Assert.Contains("{\"PUSH_DIVISION\":1,\"PUSH_USE\":1},{\"PUSH_DIVISION\":2,\"PUSH_USE\":0}", push.GetNotificationUseList("ben"));
				Assert.Contains("\"RESULT\":1", push.SendNotificationMessage("amy", "ben", "{\"MSG\" : \"hi\"}"));
				Assert.Contains("\"RESULT\":0", push.SendNotificationMessage("ben", "amy", "{\"MSG\" : \"hi\"}"));
				Assert.Contains("\"RESULT\":0", push.SendNotificationMessage("ben", "amy", "Kick-off \"at\" 20:00"));
			}
			finally
			{
				server.Stop();
			}
		}

		// A push service that refuses the connection: Connect returns, no connection is reported, and the
		// plug-in's request gives no reply rather than an error's text or an exception.
		[Fact]
		public void RefusedConnectionReturnsWithoutConnecting()
		{
			Game.Start();
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			IniManager.Instance.SetString("PUSHIP", "127.0.0.1");
			IniManager.Instance.SetInt("PUSHPORT", ((IPEndPoint)closed.LocalEndpoint).Port);
			closed.Stop();
			AsynchronousClient client = new AsynchronousClient();
			bool connected = false;
			client._delegateOnConnected = result => connected = true;

			Thread connect = new Thread(client.Connect) { IsBackground = true };
			connect.Start();
			Assert.True(connect.Join(5000));
			Assert.False(connected);
			Assert.Equal("", new ObsanorPlugin().GetNotificationUseList("amy"));
		}
	}
}
