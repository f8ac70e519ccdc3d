// Example of the push plug-in's library (ObsanorPlugin): two users' push settings, a message refused and one delivered,
// the unregistration, and one packet through AsynchronousClient. With the server stand-in running:
//   dotnet run --project examples/PushNotifications [PORT]     (PORT: the stand-in's push port, default 9190)
using System;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		// The push service is the stand-in's, on this machine (sav.ini's PUSHIP and PUSHPORT).
		IniManager.Instance.SetString("PUSHIP", "127.0.0.1");
		IniManager.Instance.SetInt("PUSHPORT", args.Length > 0 ? int.Parse(args[0]) : 9190);

		ObsanorPlugin push = new ObsanorPlugin();
		push.init(7, true);
		Show("amy's settings", push.GetNotificationUseList("amy"));
		Show("ben's settings", push.GetNotificationUseList("ben"));
		Show("ben sets notices off", push.ModifyNotificationUse("ben", 1, ObsanorPluginPacket.NotificationUse.False));
		Show("ben's settings", push.GetNotificationUseList("ben"));
		// The message is text; the packet carries it as a JSON string.
		Show("amy sends ben a notice", push.SendNotificationMessage("amy", "ben", "Kick-off at 20:00"));
		Show("ben sets notices on", push.ModifyNotificationUse("ben", 1, ObsanorPluginPacket.NotificationUse.True));
		Show("amy sends ben a notice", push.SendNotificationMessage("amy", "ben", "Kick-off at 20:00"));
		Show("amy unregisters", push.UnRegistNotificationDeviceTokenId("amy"));
		Show("ben unregisters", push.UnRegistNotificationDeviceTokenId("ben"));

		// One packet through AsynchronousClient; its receive delegate is called with the whole reply once the
		// service has closed the connection.
		ManualResetEvent done = new ManualResetEvent(false);
		AsynchronousClient client = new AsynchronousClient();
		client._delegateOnReceive = reply =>
		{
			Show("AsynchronousClient: amy's settings", reply);
			done.Set();
		};
		client.Connect();
		client.Send(ObsanorPluginPacket.MakeJson_NotificationServiceSettingList("amy", ObsanorPlugin.GameNo));
		client.Receive();
		done.WaitOne(5000);
		client.DisConnect();
	}

	static void Show(string what, string reply)
	{
		Console.WriteLine("== " + what + ": " + reply);
	}
}
