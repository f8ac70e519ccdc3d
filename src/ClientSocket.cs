/*
 * Cuts incoming TCP bytes into length-prefixed packets and sends queued byte arrays one at a time
 * over the socket held by BaseSock. The receive callback appends bytes to a fixed 400 KB buffer,
 * copies each complete packet into a queue under a lock, and posts the next receive.
 * DispatchReceive later drains that queue and raises the receive event on whichever thread calls
 * it. Sending keeps one array in flight plus a count of its bytes already sent. SendToSVR starts a
 * send only when none is running, and SendCallback either finishes a partial send or takes the
 * next array from m_sendQueue.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Net.Sockets;

public class ClientSocket : BaseSock 
{
	/// <summary>
	/// 1024*400 = 409600 bytes, used both as the framing buffer capacity and as the socket's
	/// receive buffer size.
	/// </summary>
	public const Int32 MSG_RECVDEFAULT_SIZE = 1024*400;

	public delegate void _delegateReceive(ClientSocket cs, Byte[] abyData);
	public delegate void _delegateConnected(ClientSocket cs);
	public delegate void _delegateDisconnected(ClientSocket cs);

	private readonly string m_name;

	public event _delegateReceive _eventReceive;
	public event _delegateConnected _eventConnected;
	public event _delegateDisconnected _eventDisconnected;

	private Byte[] _abyDummyRecvData;
	/// <summary>
	/// Number of unprocessed bytes kept at the start of _abyDummyRecvData; each new receive is
	/// written right after them.
	/// </summary>
	private Int32 _iDummyRecvDataCount;

	private Byte[] _abyDummySendData;
	private Int32 _iDummySendDataCount;
	/// <summary>
	/// Bytes of _abyDummySendData the socket has already taken; the next BeginSend resumes from
	/// this offset.
	/// </summary>
	private Int32 _iDummySendedDataCount;

	/// <summary>
	/// True while a BeginSend is outstanding, so SendToSVR never starts a second, overlapping send.
	/// </summary>
	private Boolean _delegateFlag;
	private AsyncCallback _delegateReceiveCallback;
	private AsyncCallback _delegateSendCallback;

	private BitStream m_sendBitStream;
	private BitStream m_receiveBitStream;
	private Queue<Byte[]> m_recvQueue = new Queue<Byte[]>();

	public System.Text.ASCIIEncoding _encodingAscii = new System.Text.ASCIIEncoding();

	public ClientSocket(string name = null) : base()
	{
		m_name = name;

		m_sendBitStream = new BitStream();
		m_receiveBitStream = new BitStream(null, 0, false);

		_abyDummyRecvData = new Byte[MSG_RECVDEFAULT_SIZE];
		_iDummyRecvDataCount = 0;

		_abyDummySendData = null;
		_iDummySendDataCount = 0;
		_iDummySendedDataCount = 0;

		_delegateFlag       = false;
		_delegateReceiveCallback =  new AsyncCallback(ReceiveCallback);
		_delegateSendCallback = new AsyncCallback(SendCallback);
	}

	public string name
	{
		get	{ return m_name; }
	}

	public BitStream sendBitStream
	{
		get { return m_sendBitStream; }
	}

	public BitStream receiveBitStream
	{
		get { return m_receiveBitStream; }
	}

	protected virtual Boolean SetRecvCallBack()
	{
		try
		{
			// Receives only into the free tail of the buffer, after any partial packet kept from
			// earlier reads.
			m_hSock.BeginReceive( _abyDummyRecvData, 
								  _iDummyRecvDataCount, 
								  MSG_RECVDEFAULT_SIZE - _iDummyRecvDataCount, 
								  SocketFlags.None, 
								  _delegateReceiveCallback, 
								  this);
			return true;
		}
		catch(Exception e)
		{
			Debug.Log("SetRecvCallBack::" + e.ToString());
			return false;
		}
	}
	protected virtual int ResetRecvCallBack(IAsyncResult ar)
	{
		try
		{
			// A failed EndReceive returns 0, so ReceiveCallback treats it the same as a closed
			// connection.
			return m_hSock.EndReceive(ar);
		}
		catch(Exception e)
		{
			Debug.Log("ResetRecvCallBack::" + e.ToString());
			return 0;
		}
	}
	protected virtual void ReceiveCallback(IAsyncResult ar)
	{
		// recv size == 0, or the receive failed (socket closed or reset): disconnected.
		Int32 iRecv = ResetRecvCallBack(ar);
		if( 0 == iRecv ) // recvsize가 0이면 연결을 끊는다.
		{
			Disconnect();
			return;
		}
		_iDummyRecvDataCount += iRecv;
		Int32 offset = 0;
		while( 4 <= (_iDummyRecvDataCount - offset) ) // 4byte가 아직 다 읽히지 않았으면 네트웍 버퍼에 남김..나머지 값을 읽기 위한 네트웍대기?
		{
			// The first 4 bytes, read in the machine's byte order, carry the body length in their
			// low 24 bits; the top byte is masked off. Example: bytes 0A 00 00 07 on a
			// little-endian machine give 0x0700000A & 0x00FFFFFF = 10, so the whole packet is 14
			// bytes.
			Int32 pktLength = (BitConverter.ToInt32(_abyDummyRecvData, offset)&0x00FFFFFF); // Header 4byte를 제거한 Package의 값
			Int32 packetSize = pktLength + 4;
			if( (_iDummyRecvDataCount - offset) >= packetSize  ) // 참조된 buffer 패킷(char *abyData: 실제 전송된 data)의 길이 값이 Packet 전체 길이값 보다 크다..
			{
				Byte[] abyData = new Byte[packetSize];
				Buffer.BlockCopy(_abyDummyRecvData, offset, abyData, 0, packetSize); // byDummyRecvData를 Buffer단위로  abyData에 복사한다.

				// The callback runs on an I/O thread while DispatchReceive dequeues on another, so
				// the queue is locked.
				lock(this)
				{
					m_recvQueue.Enqueue(abyData); // -> DispatchReceive에서 처리
				}
				offset += packetSize;
			}
			else
			{
				break; // 데이터가 충분하지 않아 부족하면
			}
		}

		_iDummyRecvDataCount -= offset; // 처리한 만큼 뺀다.
		// Moves the leftover partial-packet bytes down to index 0 so the next receive appends to
		// them.
		if (0 < offset)
		{
			// Remove the completely processed buffer.
			Buffer.BlockCopy(_abyDummyRecvData, offset, _abyDummyRecvData, 0, _iDummyRecvDataCount);
		}
		
		// A full buffer with no complete packet (a length larger than the buffer can hold) leaves
		// no room to receive, so the connection is dropped.
		if(MSG_RECVDEFAULT_SIZE > _iDummyRecvDataCount)
		{
			if (!SetRecvCallBack()) // set continuous recv callback.
			{
				Disconnect();
			}
		}
		else
		{
			// Treats a gameSVR disconnect event.
			Disconnect();
		}
	}


	public virtual void DispatchReceive()
	{
		while (true)
		{
			// Count is read outside the lock; the null check after Dequeue also ends the loop.
			if (m_recvQueue.Count <= 0)
				break;

			Byte[] abyData;
			lock(this)
			{
				abyData = m_recvQueue.Dequeue();
			}
			if (abyData == null)
				break;

			OnReceive(abyData);  
		}
	}

	protected virtual int ResetSendCallBack(IAsyncResult ar)
	{
		return m_hSock.EndSend(ar);
	}
	protected virtual void SendCallback(IAsyncResult ar)
	{
		lock(this)
		{
			Int32 iSend = m_hSock.EndSend(ar);
			// On a partial send, the offset advances and the rest of the same array is sent before
			// any queued array.
			if (iSend < (_iDummySendDataCount - _iDummySendedDataCount)) // 보낸량이 보유량보다 작으면
			{
				_iDummySendedDataCount += iSend;
				try
				{
					m_hSock.BeginSend(_abyDummySendData, 
									  _iDummySendedDataCount, 
									  _iDummySendDataCount - _iDummySendedDataCount, 
									  SocketFlags.None, 
									  _delegateSendCallback, 
									  this);
				}
				catch(Exception e)
				{
					Debug.Log("1.SendCallback::" + e.ToString());
					_delegateFlag = false;
				}
				return;
			}

			// With nothing queued, the send state and flag are cleared so the next SendToSVR
			// starts fresh.
			if (m_sendQueue.Count <= 0)
			{
				_abyDummySendData = null;
				_iDummySendDataCount = 0;
				_iDummySendedDataCount = 0;

				_delegateFlag = false;
				return;
			}

			byte[] temp = m_sendQueue.Dequeue();
			if (temp == null)
			{
				_abyDummySendData = null;
				_iDummySendDataCount = 0;
				_iDummySendedDataCount = 0;

				_delegateFlag = false;
				return;
			}

			_abyDummySendData = temp;
			_iDummySendDataCount = temp.Length;
			_iDummySendedDataCount = 0;
			try
			{
				m_hSock.BeginSend(_abyDummySendData, 
								  _iDummySendedDataCount, 
								  _iDummySendDataCount, 
								  SocketFlags.None, 
								  _delegateSendCallback, 
								  this);
			}
			catch(Exception e)
			{
				Debug.Log("1.SendCallback::" + e.ToString());
				_delegateFlag = false;
			}
		}
	}
	/// <summary>
	/// Queue에 셋팅된 byte 배열에 따라 데이터를 Socket에 보낸다.
	/// </summary>
	protected override void SendToSVR()
	{
		lock(this)
		{
			// A send is already running, and its callback will take the queued data.
			if(true == _delegateFlag) 
				return;

			// A non-null array here was interrupted earlier, so the send resumes at
			// _iDummySendedDataCount.
			if(_abyDummySendData == null) // 보내는 중인 데이터가 없다.
			{
				if (m_sendQueue.Count <= 0)
					return;

				byte[] temp = m_sendQueue.Dequeue();
				if (temp == null)
					return;

				_abyDummySendData = temp;
				_iDummySendDataCount = temp.Length;
				_iDummySendedDataCount       = 0;
			}

			try
			{
				// The flag is set before BeginSend because the callback can run before BeginSend
				// returns.
				_delegateFlag = true;
				m_hSock.BeginSend(_abyDummySendData, 
								  _iDummySendedDataCount, 
								  _iDummySendDataCount - _iDummySendedDataCount, 
								  SocketFlags.None, 
								  _delegateSendCallback, 
								  this);
			}
			catch(Exception e)
			{
				Disconnect();
				Debug.Log("SendToSVR::" + e.ToString());
				_delegateFlag = false;
			}
		}
	}

	public byte[] StringToByte(string str) 
	{
		byte[] byteArray = _encodingAscii.GetBytes(str);
		return byteArray;
	}

	public override void OnConnected()
	{
		m_hSock.ReceiveBufferSize = MSG_RECVDEFAULT_SIZE;
		SetRecvCallBack(); // recv call back을 설정한다.
		if(null != _eventConnected)
		{
			_eventConnected(this);
		}
	}

	public override void OnDisconnect()
	{
		if(null != _eventDisconnected)
		{
			_eventDisconnected(this);
		}
	}

	public override void OnReceive(Byte[] abyData)
	{
		// The stream is given the whole packet, header included, before handlers run, so they can
		// read from receiveBitStream.
		m_receiveBitStream.SetBuffer(abyData);

		if(null != _eventReceive)
		{
			_eventReceive(this, abyData);
		}
	}
	
	public bool SendAndClear()
	{
		if (0 >= m_sendBitStream.PacketSize)
			return false;

		// Only the first Seek bytes of the stream's buffer are copied and sent, then ReUse is
		// called on the stream.
		byte[] temp = new Byte[m_sendBitStream.Seek];

		Buffer.BlockCopy(m_sendBitStream.Buffer, 0, temp, 0, m_sendBitStream.Seek);

		Send(temp);

		m_sendBitStream.ReUse();

		return true;
	}
}
