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
			// Typed lines run between frames, after Host.Frame, and a wait holds back only later
			// lines while frames keep running. Unity's player instead gathers device input before
			// each frame's Update.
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

	// NAME#N: the Nth active object (from 1) whose path is or ends in NAME, in the order `show` prints.
	static GameObject Find(string name)
	{
		int h = name.LastIndexOf('#'), n;
		GameObject go = h > 0 && int.TryParse(name.Substring(h + 1), out n) ? Nth(name.Substring(0, h), ref n) : Host.Find(name);
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	static GameObject Nth(string name, ref int n)
	{
		foreach (GameObject root in Host.Roots)
		{
			GameObject go = Nth(root, name, ref n);
			if (go != null) return go;
		}
		return null;
	}

	static GameObject Nth(GameObject go, string name, ref int n)
	{
		if (!go.activeSelf) return null;
		if (("/" + Host.PathOf(go)).EndsWith("/" + name) && --n == 0) return go;
		foreach (Transform child in go.transform)
		{
			GameObject found = Nth(child.gameObject, name, ref n);
			if (found != null) return found;
		}
		return null;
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
