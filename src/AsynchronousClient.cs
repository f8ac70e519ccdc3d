using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

// State object for reading client data asynchronously
public class StateObject
{
	// Size of receive buffer.
	public const int BufferSize = 256;

	// Receive buffer.
	public byte[] buffer = new byte[BufferSize];

	// Received data string.
	public StringBuilder sb = new StringBuilder();

	// Client socket.
	public Socket workSocket = null;
}

/// <summary>
/// Callers block on the static events below while the socket callbacks run on other threads.
/// Because the events are static, every instance shares them.
/// </summary>
public class AsynchronousClient
{
	public string IPAddress = String.Empty;
	public int Port = 0;

	public AsynchronousClient()
	{

	}

	// ManualResetEvent instances signal completion.
	private static ManualResetEvent connectDone =
		new ManualResetEvent(false);
	private static ManualResetEvent sendDone =
		new ManualResetEvent(false);
	private static ManualResetEvent receiveDone =
		new ManualResetEvent(false);

	// The response from the remote device.
	private static String response = String.Empty;

	private Socket client;

	/// <summary>
	/// 연결 처리 함수
	/// </summary>
	public void Connect()
	{
		if(ObsanorPlugin.IsTestMode )
		{
			IPAddress 	= "203.0.113.10";
			Port 		= 8080;
		}
		else
		{
			IPAddress 	= "203.0.113.10";
			Port 		= 8080;
		}
		// sav.ini's PUSHIP and PUSHPORT point the push service elsewhere; unset, the address above stays.
		IPAddress 	= IniManager.Instance.GetString("PUSHIP", IPAddress);
		Port 		= IniManager.Instance.GetInt("PUSHPORT", Port);

		// The socket below is IPv4 only, so PUSHIP must be an IPv4 literal. Parse throws on
		// anything that is not an IP address, including a host name.
		IPAddress ipAddress 		= System.Net.IPAddress.Parse(IPAddress);
		IPEndPoint localEndPoint 	= new IPEndPoint(ipAddress, Port);

		client 								= new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		client.BeginConnect(localEndPoint, new AsyncCallback(ConnectCallback), client);

		// Blocks the calling thread until ConnectCallback sets connectDone, which it does on both
		// success and failure.
		connectDone.WaitOne();
	}

	/// <summary>
	/// 연결끊기
	/// </summary>
	public void DisConnect()
	{
		client.Shutdown(SocketShutdown.Both);
		client.Close();
	}

	/// <summary>
	/// 연결 콜백함수 : 연결은 다른 스레이드에서 시작
	/// </summary>
	/// <param name="ar"></param>
	public void ConnectCallback(IAsyncResult ar)
	{
		try
		{
			// Retrieve the socket from the state object.
			Socket client = (Socket)ar.AsyncState;

			// Complete the connection.
			client.EndConnect(ar);

			Console.WriteLine("Socket connected to {0}", client.RemoteEndPoint.ToString());

			// Signal that the connection has been made.
			connectDone.Set();
		}
		catch (Exception e)
		{
			Console.WriteLine(e.ToString());
			// Set here too so Connect's wait returns. The return skips the connected delegate.
			connectDone.Set();
			return;
		}

		string result = String.Empty;


		// Handle the received data such as displaying
		Debug.Log("OnConnected - Login");
		if (_delegateOnConnected != null)
		{
			// Runs on the thread that completed the connect, not on Unity's main thread, and
			// always receives an empty string.
			_delegateOnConnected.Invoke(result);
		}
	}

	/// <summary>
	/// 받기 처리
	/// </summary>
	public void Receive()
	{
		try
		{
			// Create the state object.
			StateObject state = new StateObject();
			state.workSocket = client;

			// Begin receiving the data from the remote device.
			client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
				new AsyncCallback(ReceiveCallback), state);

		}
		catch (Exception e)
		{
			Console.WriteLine(e.ToString());
			return;
		}

		// Waits until the server closes its side (a zero-byte read) or a receive fails. It is
		// skipped if BeginReceive itself throws.
		receiveDone.WaitOne();
	}

	/// <summary>
	/// 받기처리 콜백함수
	/// </summary>
	/// <param name="ar"></param>
	private void ReceiveCallback(IAsyncResult ar)
	{
		try
		{
			// Retrieve the state object and the client socket 
			// from the asynchronous state object.
			StateObject state = (StateObject)ar.AsyncState;
			Socket client = state.workSocket;

			// Read data from the remote device.
			int bytesRead = client.EndReceive(ar);

			// Any data is appended and another read is posted on the same state, so a reply builds
			// up across 256-byte chunks. Zero bytes means the peer has shut down the stream.
			if (bytesRead > 0)
			{
				// There might be more data, so store the data received so far.
				state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, bytesRead));

				// Get the rest of the data.
				client.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
					new AsyncCallback(ReceiveCallback), state);
				return;
			}
			else
			{
				// All the data has arrived; put it in response.
				if (state.sb.Length > 1)
				{
					// response is replaced only when more than one character arrived. A shorter
					// reply leaves the previous value in place.
					response = state.sb.ToString();
				}
				// Signal that all bytes have been received.
				receiveDone.Set();
			}
		}
		catch (Exception e)
		{
			Console.WriteLine(e.ToString());
			receiveDone.Set();
			return;

		}

		// Handle the received data such as displaying
		Debug.Log("OnReceive");
		if (_delegateOnReceive != null)
		{
			// Called once per completed reply, after the peer closes. Exceptions skip it.
			_delegateOnReceive.Invoke(response);
		}
	}

	/// <summary>
	/// 보내기 처리
	/// </summary>
	/// <param name="data"></param>
	public void Send(String data)
	{
		// Convert the string data to byte data using ASCII encoding.
		byte[] byteData = Encoding.ASCII.GetBytes(data);

		// Begin sending the data to the remote device.

		client.BeginSend(byteData, 0, byteData.Length, 0,
			new AsyncCallback(SendCallback), client);

		// Encoding.ASCII turns each non-ASCII character into '?'. Blocks until SendCallback
		// signals, which also happens on failure.
		sendDone.WaitOne();
	}

	/// <summary>
	/// 보내기 완료후 처리
	/// </summary>
	/// <param name="ar"></param>
	private void SendCallback(IAsyncResult ar)
	{
		try
		{
			// Retrieve the socket from the state object.
			Socket client = (Socket)ar.AsyncState;

			// Complete sending the data to the remote device.
			int bytesSent = client.EndSend(ar);
			Console.WriteLine("Sent {0} bytes to server.", bytesSent);

			// Signal that all bytes have been sent.
			sendDone.Set();
		}
		catch (Exception e)
		{
			Console.WriteLine(e.ToString());
			sendDone.Set();

		}
	}

    /// <summary>
    /// One delegate type serves both the connect and the receive notifications.
    /// </summary>
    public delegate void ResponseDelegateConnected(string result);
    
    public ResponseDelegateConnected _delegateOnConnected;
    public ResponseDelegateConnected _delegateOnReceive;
}
