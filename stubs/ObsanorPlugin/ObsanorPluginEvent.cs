// Stand-in for the Obsanor platform plugin: its event hub, which keeps the listeners (the native side sends no events here).
using System.Collections.Generic;

public class ObsanorPluginEvent
{
	public delegate void Handler(object e);

	static readonly Dictionary<string, Handler> s_listeners = new Dictionary<string, Handler>();

	public static void addEventListener(string eventType, Handler eventHandler)
	{
		s_listeners.TryGetValue(eventType, out Handler h);
		s_listeners[eventType] = h + eventHandler;
	}
}
