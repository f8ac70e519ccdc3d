/*
 * Holds one blocking TCP client socket for subclasses to build on. Connect parses or resolves the
 * address, connects synchronously, and stores the socket and calls OnConnected only on success.
 * Send queues a payload and drains the queue at once on the calling thread, so payloads queued
 * while disconnected wait for a later Send after connecting. Disconnect shuts down and clears the
 * socket, calling OnDisconnect only if one was held. lock(this) guards reads and writes of m_hSock
 * but not the queue.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;

public class BaseSock
{
   protected Socket m_hSock;
   protected string m_szIP;
   protected int m_nPort;
   /// <summary>
   /// Shared by Send and SendToSVR; entries remain here while no socket is connected or after a
   /// send error.
   /// </summary>
   protected Queue<byte[]> m_sendQueue;

   public enum eConnType
   {
      IP = 0,
      DNS = 1,
      Cnt
   }
   protected eConnType m_eConnType;

   public BaseSock()
   {
      m_hSock = null;
      m_szIP = null;
      m_nPort = 0;
      m_sendQueue = new Queue<byte[]>();
      // Cnt is the starting value, and only the three-argument Connect changes it.
      m_eConnType = eConnType.Cnt;
   }

   //Get Value..
   public String IP { get{return m_szIP;} }
   public int PORT { get{return m_nPort;} }
    public bool IsConnected()
    {
        if (null == m_hSock)
        {
            return false;
        }
        return m_hSock.Connected;
    }

   //virtual..
   public virtual void Send(byte[] data)
   {
      m_sendQueue.Enqueue(data);

      SendToSVR();
   }

    public Socket GetSocket()
    {
        return m_hSock;
    }
   //====================================================//

   //virtual Internal Sender..
   protected virtual void SendToSVR()
   {
      Socket hSock;
      lock (this)
      {
         hSock = m_hSock;
      }

      if (null == hSock || hSock.Connected == false)
      {
         return;
      }

      
         for (;m_sendQueue.Count>0;)
         {
            byte[] dequeue = m_sendQueue.Dequeue();
            // A null entry stops the drain, leaving later entries queued.
            if (null == dequeue)
            {
               break;
            }
            try
            {
                 hSock.Send(dequeue, SocketFlags.None);
            }
            catch (SocketException ex)
            {
                Console.WriteLine(ex.ToString());
                // A send error disconnects, which fires OnDisconnect, and the entries not yet sent
                // stay queued.
                Disconnect();
                break;
            }
         }
   }

   //===========================================================//

   //virtual Sock Connect..
   public virtual void Connect(string ip, int port)
   {
      if (null != m_hSock)
      {
         Disconnect();
      }

      m_szIP = ip;
      m_nPort = port;

      Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
       Debug.Log( "sock.SendTimeout " + sock.SendTimeout );

       // IPAddress.Parse sits outside the try and throws FormatException for a host name; names
       // need the eConnType.DNS overload.
       IPAddress hostIP = IPAddress.Parse(m_szIP);
      IPEndPoint endPt = new IPEndPoint(hostIP, m_nPort);
      try
      {
         // A failed connect is only written to the console. The socket is then not stored and
         // OnConnected is not called, so callers check IsConnected.
         sock.Connect(endPt);
      }
      catch (SocketException ex)
      {
         Console.WriteLine(ex.ToString());
      }

      if (sock.Connected == true)
      {
         lock (this)
         {
            m_hSock = sock;
         }
         OnConnected();
      }
   }

   //virtual Sock DisConnect..
   public virtual void Disconnect()
   {
      Socket sock = null;
      lock (this)
      {
         // Shutdown and close happen only when connected, but the reference is cleared either way.
         if (IsConnected())
         {
            m_hSock.Shutdown(SocketShutdown.Both);
            m_hSock.Disconnect(true);
            m_hSock.Close();
         }

         sock = m_hSock;
         m_hSock = null;
      }

      if (null != sock)
      {
         OnDisconnect();
      }
   }

   public virtual void OnConnected() { }
   public virtual void OnDisconnect() { }

   public virtual void OnReceive(Byte[] abyData) { }


    public virtual void Connect( string ip, int port ,eConnType type )
   {
      if (null != m_hSock)
      {
         Disconnect();
      }

      m_szIP = ip;
      m_nPort = port;
      m_eConnType = type;
      IPAddress hostIP =null;

      
      Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

      if (m_eConnType == eConnType.DNS)
      {
          // An empty result makes dnsHost[0] throw.
          IPAddress[] dnsHost = Dns.GetHostAddresses(m_szIP);
          // Prefers the first IPv4 address; otherwise uses the first resolved address with a
          // socket of its address family.
          hostIP = dnsHost[0];
          foreach (IPAddress addr in dnsHost)
          {
              if (addr.AddressFamily == AddressFamily.InterNetwork)
              {
                  hostIP = addr;
                  break;
              }
          }
          // The socket created above is IPv4, so a non-IPv4 address gets a new socket of its own
          // family.
          if (hostIP.AddressFamily != sock.AddressFamily)
          {
              sock.Close();
              sock = new Socket(hostIP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
          }
      }
      else
      {
          hostIP = IPAddress.Parse(m_szIP);
      }
      IPEndPoint endPt = new IPEndPoint(hostIP, m_nPort);
      try
      {
         sock.Connect(endPt);
      }
      catch (SocketException ex)
      {
         Console.WriteLine(ex.ToString());
      }

      if (sock.Connected == true)
      {
         lock (this)
         {
            m_hSock = sock;
         }
         OnConnected();
      }
   }
}
