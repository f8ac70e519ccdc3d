using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Represents a received message from web view.
/// </summary>
/// <description>
/// A UniWebViewMessage contains parsed info of a non-web scheme message comes from web view. It divide the full 
/// message into several parts, including scheme, path and a dictionary of query args.
/// </description>
public struct UniWebViewMessage
{
	/// <summary>
	/// Creates a `UniWebViewMessage` from the raw message string.
	/// </summary>
	/// <description>
	/// You MUST provid standard formatted raw message or it can not be parsed. 
	/// A format like "uniwebview://abc.action?key1=value1&amp;key2=value2"
	/// </description>
	/// <param name="rawMessage">The raw non-web scheme message string.</param>
	public UniWebViewMessage(string rawMessage) : this()
	{
		this.rawMessage = rawMessage;

		string[] parts = rawMessage.Split(new string[]{"://"}, StringSplitOptions.None);

		if (parts.Length >= 2)
		{
			this.scheme = parts[0];
			string tmpPath = string.Empty;
			for (int i=1; i<parts.Length; i++) {
				tmpPath += parts[i];
			}
			// Only the text between the first and second '?' is parsed as the query.
			string[] query = tmpPath.Split(("?")[0]);
			this.path = query[0];

			this.args = new Dictionary<string, string>();

			if (query.Length > 1)
			{
				string[] pairs = query[1].Split(("&")[0]);
				foreach (var pair in pairs)
				{
					// Pairs without '=' are dropped, and only the text up to a second '=' is kept
					// as the value. Keys are not unescaped, and a repeated key keeps its last
					// value.
					string[] kv = pair.Split(("=")[0]);

					if (kv.Length > 1)
					{
						this.args[kv[0]] = WWW.UnEscapeURL(kv[1]);
					}
				}
			}
		}
		else
		{
			// On this path scheme, path and args all stay null.
			Debug.LogError("Bad url scheme. Can not be parsed to UniWebViewMessage: " + rawMessage);
		}
	}

	/// <summary>
	/// The raw message string.
	/// </summary>
	public string rawMessage { get; private set; }
	/// <summary>
	/// The scheme part of the message.
	/// </summary>
	public string scheme { get; private set; }
	/// <summary>
	/// The path part of the message.
	/// </summary>
	public string path { get; private set; }
	/// <summary>
	/// Dictionary holds the query args.
	/// </summary>
	public Dictionary<string, string> args { get; private set; }
}
