using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Owns the named ClientSockets that Lua opens. Connect and disconnect events (a disconnect may come
/// from a socket I/O thread) are queued; Check, called every frame on the main thread by
/// GameNetST.Update, hands them and every received frame to the Lua callbacks, each called with the
/// ClientSocket. A socket closed here by Disconnect/DisconnectAll/ConnectForLua raises nothing.
/// </summary>
public class ClientSocketManager
{
	private class SocketEntry
	{
		public ClientSocket	cs;
		public LuaCallback	onConnect;
		public LuaCallback	onDisconnect;
		public LuaCallback	onReceive;
		public bool			bConnected;
	}

	private static Dictionary<string, SocketEntry> s_dicSocket = new Dictionary<string, SocketEntry>();
	// true = connected, false = disconnected
	private static Queue<KeyValuePair<SocketEntry, bool>> s_queueEvent = new Queue<KeyValuePair<SocketEntry, bool>>();

	/// <summary>
	/// Replaces a socket of the same name and connects (blocking, literal IPv4 address). A failed
	/// connect raises the disconnect callback in the next Check.
	/// </summary>
	public static void ConnectForLua(string name, string ip, int port, LuaCallback c, LuaCallback d, LuaCallback r)
	{
		Disconnect(name);

		SocketEntry entry = new SocketEntry();
		entry.cs = new ClientSocket(name);
		entry.onConnect = c;
		entry.onDisconnect = d;
		entry.onReceive = r;
		entry.cs._eventConnected += delegate(ClientSocket cs) { entry.bConnected = true; pushEvent(entry, true); };
		entry.cs._eventDisconnected += delegate(ClientSocket cs) { pushEvent(entry, false); };
		entry.cs._eventReceive += delegate(ClientSocket cs, byte[] abyData)
		{
			if (isCurrent(entry))
				call(entry.onReceive, cs);
		};
		s_dicSocket[name] = entry;

		entry.cs.Connect(ip, port);
		if (!entry.bConnected)
			pushEvent(entry, false);
	}

	public static void Check()
	{
		KeyValuePair<SocketEntry, bool>[] aEvent;
		lock (s_queueEvent)
		{
			aEvent = s_queueEvent.ToArray();
			s_queueEvent.Clear();
		}

		foreach (KeyValuePair<SocketEntry, bool> ev in aEvent)
		{
			SocketEntry entry = ev.Key;
			if (!isCurrent(entry))
				continue;

			if (ev.Value)
			{
				call(entry.onConnect, entry.cs);
			}
			else
			{
				// Frames that arrived before the connection dropped go first.
				entry.cs.DispatchReceive();
				if (isCurrent(entry))
				{
					s_dicSocket.Remove(entry.cs.name);
					call(entry.onDisconnect, entry.cs);
				}
			}
		}

		foreach (SocketEntry entry in new List<SocketEntry>(s_dicSocket.Values))
		{
			if (isCurrent(entry))
				entry.cs.DispatchReceive();
		}
	}

	public static void Disconnect(string name)
	{
		SocketEntry entry;
		if (name == null || !s_dicSocket.TryGetValue(name, out entry))
			return;

		s_dicSocket.Remove(name);
		entry.cs.Disconnect();
	}

	public static void DisconnectAll()
	{
		foreach (string name in new List<string>(s_dicSocket.Keys))
			Disconnect(name);
	}

	private static void pushEvent(SocketEntry entry, bool bConnected)
	{
		lock (s_queueEvent)
		{
			s_queueEvent.Enqueue(new KeyValuePair<SocketEntry, bool>(entry, bConnected));
		}
	}

	private static bool isCurrent(SocketEntry entry)
	{
		SocketEntry cur;
		return s_dicSocket.TryGetValue(entry.cs.name, out cur) && cur == entry;
	}

	private static void call(LuaCallback callback, ClientSocket cs)
	{
		if (callback != null)
			callback.CallFunctionFromStack<int, ClientSocket>(cs);
	}
}
