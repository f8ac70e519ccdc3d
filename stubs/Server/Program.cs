// Stand-in for the game's servers, run on its own: `dotnet run --project stubs/Server` (ports by SERVER_LOGIN_PORT, SERVER_GAME_PORT, SERVER_WEB_PORT, SERVER_PUSH_PORT).
using System;
using System.Threading;

public static class Program
{
	public static void Main()
	{
		StandInServer server = new StandInServer();
		server.Log = Console.Out;
		server.Start(Port("SERVER_LOGIN_PORT", 9100), Port("SERVER_GAME_PORT", 9120), Port("SERVER_WEB_PORT", 9180), Port("SERVER_PUSH_PORT", 9190));
		Console.WriteLine("login 127.0.0.1:" + server.LoginPort + "  game 127.0.0.1:" + server.GamePort + "  web http://127.0.0.1:" + server.WebPort + "/  (" + server.WebFolder + ")"
			+ "  push 127.0.0.1:" + server.PushPort + (server.Maintenance ? "  maintenance" : ""));
		Thread.Sleep(Timeout.Infinite);
	}

	static int Port(string name, int port)
	{
		string value = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(value) ? port : int.Parse(value);
	}
}
