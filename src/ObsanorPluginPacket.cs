/*
 * Builds the text requests the push service expects: character code 17, then a JSON object
 * assembled by string concatenation. String fields go through EscapeJson and numbers are inserted
 * unquoted; every builder sets SEQUENCE, fixed at 1 except in MakeJson_NotificationServiceSend.
 * Each builder then appends one space when the length is an exact multiple of 256, so no packet
 * ends on a 256-character boundary.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class ObsanorPluginPacket
{
	/// <summary>
	/// Sent as its integer value in PUSH_USE: True is 0 and False is 1.
	/// </summary>
	public enum NotificationUse
	{
		True = 0,
		False = 1,
	}
	
	public const int DEVICEOS_ANDROID	= 1;
	public const int DEVICEOS_IPHONE	= 2;

	private static string EscapeJson(string value)
	{
		if (value == null)
			return string.Empty;

		StringBuilder sb = new StringBuilder(value.Length);
		foreach (char c in value)
		{
			switch (c)
			{
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				case '\b': sb.Append("\\b"); break;
				case '\f': sb.Append("\\f"); break;
				default:
					// U+2028 and U+2029 are escaped because JavaScript treats them as line
					// terminators.
					if (c < ' ' || c == '\u2028' || c == '\u2029')
						sb.Append("\\u" + ((int)c).ToString("x4"));
					else
						sb.Append(c);
					break;
			}
		}
		return sb.ToString();
	}

	public static string MakeJson_NotificationServiceRegist (string userId, string deviceToken, int gameNo)
	{
		char separator = (char)17;
		string packetType = "REGIST";
		
		int deviceOS = 0;
		// DEVICE is 1 in every REGIST packet built here.
		deviceOS = DEVICEOS_ANDROID;
		
		string senddata = separator + "{\"TYPE\" : \"" + packetType + "\"," 
			+ "\"GAME_NO\" : " + gameNo + "," 
				+ "\"ID\" : \"" + EscapeJson(userId) + "\"," 
				+ "\"REG_ID\" : \"" + EscapeJson(deviceToken) + "\","
				+ "\"DEVICE\" : "+ deviceOS + "," 
				+ "\"SEQUENCE\" : " + 1 + "}";
		
		// Length counts characters, separator included: a 256-character packet becomes 257, while
		// 255 or 257 stay unchanged.
		if (senddata.Length % 256 == 0) 
		{
			senddata += " "; // 패딩값은 HBO내부 프로토콜로서 몇칸을 넣어야 하는지 정해못함
		} 

		return senddata;
	}
	
	public static string MakeJson_NotificationServiceUnRegist (string userId, int gameNo)
	{
		char separator = (char)17;
		string packetType = "UNREGIST";
		
		string senddata = separator + "{\"TYPE\" : \"" + packetType + "\","
			+ "\"GAME_NO\" : " + gameNo + ","
				+ "\"ID\" : \"" + EscapeJson(userId) + "\"," 
				+ "\"SEQUENCE\" : " + 1 + "}";
		
		if (senddata.Length % 256 == 0) 
		{
			senddata += " "; // 패딩값은 box내부 프로토콜로서 몇칸을 넣어야 하는지 정해못함
		} 
		
		return senddata;
	}
	
	/// <summary>
	/// senddata is the message body placed in SEND_DATA; pushType fills PUSH_DIVISION and
	/// sequenceNo fills SEQUENCE.
	/// </summary>
	public static string MakeJson_NotificationServiceSend (string fromUserId, string toUserId, string senddata, int pushType, int gameNo, int sequenceNo)
	{
		char separator = (char)17;
		string packetType = "SEND";
		
		string sendencoded = separator + "{\"TYPE\" : \"" + packetType + "\"," 
			+ "\"ID\" : \"" + EscapeJson(fromUserId) + "\","
				+ "\"RECV_ID\" : \"" + EscapeJson(toUserId) + "\","
				+ "\"GAME_NO\" : " + gameNo + ","
				+ "\"PUSH_CATEGORY\" : " + "2" + "," // 2: Notification Console
					+ "\"PUSH_DIVISION\" : " + pushType + "," // 공지(1), 일반(2), 이벤트(3)
					+ "\"SEND_DATA\" : \"" + EscapeJson(senddata) + "\","
					+ "\"SEQUENCE\" : " + sequenceNo + "}";
		
		if (sendencoded.Length % 256 == 0) 
		{
			sendencoded += " "; // 패딩값은 box내부 프로토콜로서 몇칸을 넣어야 하는지 정해못함
		} 
		
		return sendencoded;
	}
	
	public static string MakeJson_NotificationServiceSetting (string userId, int gameNo, int pushType, NotificationUse use)
	{
		char separator = (char)17;
		string packetType = "SETPUSH";
		
		string sendencoded = separator + "{\"TYPE\" : \"" + packetType + "\"," 
			+ "\"ID\" : \"" + EscapeJson(userId) + "\","
				+ "\"GAME_NO\" : " + gameNo + ","
				+ "\"PUSH_CATEGORY\" : " + "2" + "," // 2: Notification Console
					+ "\"PUSH_DIVISION\" : " + pushType + "," // 공지(1), 일반(2), 이벤트(3)
					+ "\"PUSH_USE\" : " + (int)use + ",";

		// SEQUENCE is appended last so the object closes after it; the trailing comma above relies
		// on this line.
		sendencoded = sendencoded + "\"SEQUENCE\" : " + 1 + "}";
		
		if (sendencoded.Length % 256 == 0) 
		{
			sendencoded += " "; // 패딩값은 box내부 프로토콜로서 몇칸을 넣어야 하는지 정해못함
		} 
		
		return sendencoded;
	}
	
	
	/// <summary>
	/// Requests the user's settings for this game; only PUSH_CATEGORY 2 is named, with no
	/// PUSH_DIVISION.
	/// </summary>
	public static string MakeJson_NotificationServiceSettingList (string userId, int gameNo)
	{
		char separator = (char)17;
		string packetType = "PUSH_INFO";
		
		string senddata = separator + "{\"TYPE\" : \"" + packetType + "\"," 
			+ "\"ID\" : \"" + EscapeJson(userId) + "\","
				+ "\"GAME_NO\" : " + gameNo + ","
				+ "\"PUSH_CATEGORY\" : " + "2" + "," // 2: Notification Console
					+ "\"SEQUENCE\" : " + 1 + "}";
		
		if (senddata.Length % 256 == 0) 
		{
			senddata += " "; // 패딩값은 box내부 프로토콜로서 몇칸을 넣어야 하는지 정해못함
		} 
		
		return senddata;
	}
}
