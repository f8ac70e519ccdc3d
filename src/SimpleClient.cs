/*
 * Keeps one TCP connection to a push server and swaps text with it as blocking request and reply.
 * Connect picks the host and port, lets ini settings replace them, closes any earlier socket and
 * opens a new one. Send writes a message's UTF-8 bytes, then waits on one Receive and returns the
 * decoded reply. Disconnect frees the socket so Connect can run again.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class SimpleClient
{
	public string IPAddress = String.Empty;
	public int Port = 0;

	/// <summary>
	/// One Receive fills at most these 1024 bytes, so a longer reply comes back only in part.
	/// </summary>
	private byte[] Receivebyte = new byte[1024];


	private Socket m_Socket;

	private string ReceiveString;

	private int ReceivedataLength;
	
	// Connect
	public void Connect()
	{
		if(ObsanorPlugin.IsTestMode )
		{
			IPAddress = "203.0.113.10";
			Port = 8080;
		}
		else
		{
			IPAddress = "203.0.113.10";
			Port = 8080;
		}
		// sav.ini's PUSHIP and PUSHPORT point the push service elsewhere; unset, the address above stays.
		IPAddress = IniManager.Instance.GetString("PUSHIP", IPAddress);
		Port = IniManager.Instance.GetInt("PUSHPORT", Port);
			
		// Closes any earlier socket first, so calling Connect again doesn't leave the old
		// connection open.
		if(m_Socket != null)
		{
			Disconnect();
		}

		m_Socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

		// Parse throws on text that isn't an IP address, and it sits outside the try.
		IPAddress ipAddress = System.Net.IPAddress.Parse(IPAddress);
		IPEndPoint localEndPoint = new IPEndPoint(ipAddress, Port);

		try
		{
			// On failure the error is only logged, and m_Socket stays set but unconnected; a later
			// Send then lands in its catch and returns an empty string.
			m_Socket.Connect(localEndPoint);
		}
		catch(SocketException se)
		{
			Debug.Log("Connect fail : " + se.ToString()) ;
			Console.WriteLine(se.ToString());   
		}
	}

	// Disconnect
	public void Disconnect()
	{
		if(m_Socket != null)
		{
			// Shutdown runs only on a connected socket, but Close always runs, and the null field
			// makes Send return empty afterwards.
			if(m_Socket.Connected)
			{
				m_Socket.Shutdown(SocketShutdown.Both);
				m_Socket.Disconnect(true);
			}
			m_Socket.Close();
			m_Socket = null;
		}
	}
	
	// Send : string 형태의 packet 생성하여 보냄
	public string Send(string msgData)  
	{
		if (m_Socket == null)
		     return string.Empty;

		try
		{
			Debug.Log("senddata Data : " + msgData) ;
 
			byte[] senddata = ToByteArray(msgData);

			byte[] testSend = new byte[1];
			testSend[0] = (byte)senddata.Length;

			byte[] senddata2 = System.Text.Encoding.UTF8.GetBytes(msgData);

			m_Socket.Send(senddata2,0 , senddata2.Length, SocketFlags.None);

			Debug.Log("Send : " + senddata);


			// Blocks until data arrives; if the peer has closed, this returns 0 and the reply is
			// an empty string.
			ReceivedataLength = m_Socket.Receive (Receivebyte);
			ReceiveString = System.Text.Encoding.Default.GetString(Receivebyte, 0, ReceivedataLength);

			Debug.Log ("Receive Data : " + ReceiveString + "!!");

			return ReceiveString;
		}
		catch(System.Exception msg)
		{
			Debug.Log ("Send Error : " + msg.Message);
			return string.Empty;
		}
	}

	// 스트링을 바이트 배열로 변환
	public static byte[] ToByteArray(string msg) 
	{
		// Yields BinaryFormatter's serialized form of the string, not its raw text bytes.
		MemoryStream stream = new MemoryStream();
		BinaryFormatter bf = new BinaryFormatter();
		bf.Serialize(stream, msg);
		return stream.ToArray();
	}
	
}
