// Stand-in for the host program (Unity's player): loads scene 0, runs the frames in real time and takes typed lines for the touch screen.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		ConcurrentQueue<string> lines = new ConcurrentQueue<string>();
		new Thread(() => { string line; while ((line = Console.ReadLine()) != null) lines.Enqueue(line); lines.Enqueue("quit"); }) { IsBackground = true }.Start();

		Host.LoadScene(0);
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0, waitUntil = 0;
		while (!Host.QuitRequested)
		{
			double now = clock.Elapsed.TotalSeconds;
			Host.Frame((float)(now - last));
			last = now;
			string cmd;
			while (now >= waitUntil && !Host.QuitRequested && lines.TryDequeue(out cmd))
			{
				double wait = Command(cmd.Trim());
				if (wait > 0) waitUntil = now + wait;
			}
			Thread.Sleep(15);
		}
	}

	// Runs one typed line; returns the seconds to wait before the next one.
	public static double Command(string line)
	{
		string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return 0;
		try
		{
			switch (w[0])
			{
			case "show": foreach (GameObject root in Host.Roots) Show(root); break;
			case "send": Find(w[1]).SendMessage(w[2].Split(' ', 2)[0], w[2].Contains(' ') ? w[2].Split(' ', 2)[1] : null, SendMessageOptions.RequireReceiver); break;
			case "type": Find(w[1]).GetComponents<UIInput>()[0].text = w.Length > 2 ? w[2] : ""; break;
			case "key": Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
			case "wait": return double.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture);
			case "quit": Host.Quit(); break;
			default: Console.WriteLine("commands: show | send OBJECT METHOD [ARG] | type OBJECT TEXT | key escape | wait SECONDS | quit"); break;
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(line + ": " + e.Message);
		}
		return 0;
	}

	// PATH#N is the Nth active object of that path, for the rows of a list, which share their name.
	static GameObject Find(string name)
	{
		int at = name.LastIndexOf('#'), slash = name.LastIndexOf('/'), n;
		if (at > slash && slash > 0 && int.TryParse(name.Substring(at + 1), out n))
		{
			string row = name.Substring(slash + 1, at - slash - 1);
			foreach (Transform child in Find(name.Substring(0, slash)).transform)
				if (child.name == row && child.gameObject.activeSelf && --n == 0) return child.gameObject;
			throw new ArgumentException("no object " + name);
		}
		GameObject go = Host.Find(name);
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	static void Show(GameObject go)
	{
		if (!go.activeSelf) return;
		string info = "";
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel) info += " label=\"" + ((UILabel)c).text + "\"";
			if (c is UIInput) info += " input=\"" + ((UIInput)c).text + "\"";
			if (c is UICheckbox) info += " checked=" + ((UICheckbox)c).isChecked;
		}
		Console.WriteLine(Host.PathOf(go) + info);
		foreach (Transform child in go.transform) Show(child.gameObject);
	}
}
