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
			}
			finally
			{
				server.Stop();
			}
		}
	}
}
