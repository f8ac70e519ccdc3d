/*
 * Serializes and parses packets in one fixed array that shares a single cursor, m_nSeek, for
 * writing and reading. Each Write turns a value into bytes, swapping first when
 * NetEndian.IsBigEndian is true. MakePacket then appends the bytes at the cursor, updates the data
 * and packet counts, and calls RefreshHeader to store the data length in bytes 0 and 1. Read
 * methods decode at the cursor and advance it, while Replace overwrites bytes already written.
 * ReUse resets the cursor and counts for another packet, and GetBytes copies out everything before
 * the cursor.
 */
using UnityEngine;
using System;
using System.Text;

public class BaseBitStream
{
    /// <summary>
    /// Capacity of the arrays made by the default and copying constructors and by ReUse. MakePacket
    /// never grows the array, so appending past it throws IndexOutOfRangeException.
    /// </summary>
    public    const int   MSG_DEFAULT_SIZE   = 102400;     

   // 기본 패킷/기본 정보 길이(byte)
   public const int MSG_HEADER_SIZE       = 3;   
   public  const int MSG_PACKET_LENGTH    = 4;
   public  const int MSG_SERV_TYPE_LENGTH = 4;
   public const int MSG_PROTOCOL_LENGTH   = 2;

   // 기본 패킷/기본 정보 위치
   public const int MSG_PACKET_LENGTH_POS   = 0;
   public const int MSG_SERV_TYPE_POS       = MSG_PACKET_LENGTH + MSG_PACKET_LENGTH_POS; // 4
   public const int MSG_PROTOCOL_POS        = MSG_SERV_TYPE_POS + MSG_SERV_TYPE_LENGTH;  // 8

    /// <summary>
    /// May be an array the caller owns, when the non-copying constructor or SetBuffer adopts it;
    /// writes then change the caller's array.
    /// </summary>
    protected byte[] m_pBuffer;
   /// <summary>
   /// This is really the cursor, not a volume. MakePacket stores at it, Read methods decode from
   /// it, both advance it by the bytes handled, and GetBytes uses it as the length to copy.
   /// </summary>
   protected int   m_nSeek;             // Buffer의 볼륨.. 


    /// <summary>
    /// Counts only the bytes appended through MakePacket since the last reset, so it excludes the
    /// header offset and ignores Seek and Read.
    /// </summary>
    protected int   m_uBufferSize;       // 비트스트림의 담긴 데이터의 볼륨.. 
    protected int   m_uPacketSize;       // 프로토콜 + 기본정보 … 즉 비트스트림의 전체 볼륨 (데이터 + 기본정보 + 프로토콜 번호)

    /// <summary>
    /// When false, the cursor starts at 0 and RefreshHeader writes nothing. Only the parameterless
    /// constructor can clear it; every other constructor keeps true.
    /// </summary>
    public bool _bUseHeader = true;

   // Constructor & Destructor
   public BaseBitStream(bool bUseHeader = true)
   {
      m_uBufferSize  = 0;
      m_uPacketSize  = 0;
      _bUseHeader = bUseHeader;
      m_pBuffer      = new byte[MSG_DEFAULT_SIZE];
      // Reserving MSG_HEADER_SIZE bytes makes the first Write land at offset 3, after the length
      // field.
      if (_bUseHeader)
      {
          m_nSeek = MSG_HEADER_SIZE;
      }
      else
      {
          m_nSeek = 0;
      }
   }

   /// <summary>
   /// Prepares received bytes for reading: the cursor goes past the 3-byte header and the data size
   /// is uSize minus 3. With bCopy, uSize bytes are copied into a new 102400-byte array, so uSize
   /// must not exceed that; without bCopy, pData itself is used.
   /// </summary>
   public BaseBitStream(byte[] pData, int uSize, bool bCopy)
   {
      if (bCopy)
      {
         m_pBuffer = new byte[MSG_DEFAULT_SIZE];
         for (int i = 0; i < uSize; i++)
         {
            m_pBuffer[i] = pData[i];
         }
      }
      else
      {
         m_pBuffer = pData;
      }

     m_nSeek        = MSG_HEADER_SIZE;
     // The ushort cast keeps the low 16 bits, so for example uSize 2 gives 2 - 3 = -1, which
     // becomes 65535.
     m_uBufferSize  = (ushort)(uSize - MSG_HEADER_SIZE);
     m_uPacketSize  = uSize;
    }

    /// <summary>
    /// Copies uSize bytes, starting at pData[startIndex], to offset 0 of a new array. The cursor
    /// and sizes are then set as in the copying constructor.
    /// </summary>
    public BaseBitStream(byte[] pData, int uSize, int startIndex)
    {
        m_pBuffer = new byte[MSG_DEFAULT_SIZE];
        for (int i = startIndex; i < startIndex + uSize; i++)
        {
            m_pBuffer[i - startIndex] = pData[i];
        }

        m_nSeek = MSG_HEADER_SIZE;
        m_uBufferSize = (ushort)(uSize - MSG_HEADER_SIZE);
        m_uPacketSize = uSize;
    }

    /// <summary>
    /// Allocates exactly packetsize bytes and leaves m_nSeek at its default of 0, so reads and
    /// writes start at offset 0 unless Seek is set.
    /// </summary>
    public BaseBitStream( int packetsize )
    {
        m_pBuffer = new byte[ packetsize ];
        m_uBufferSize = (ushort)( packetsize - MSG_HEADER_SIZE );
        m_uPacketSize = packetsize;
    }

   public byte[] Buffer
   {
      get { return m_pBuffer; }
   }

   public UInt32 Size
   {
      get
      {
         // Reads the 2 length bytes at offset 0 written by RefreshHeader.
         UInt16 uValue = System.BitConverter.ToUInt16(m_pBuffer, MSG_PACKET_LENGTH_POS);
         if (NetEndian.IsBigEndian)
         {
            uValue = NetEndian.SwapUInt16(uValue);
         }

         return Convert.ToUInt32(uValue);
      }
   }

   /// <summary>
   /// Offset 8 falls inside the area Write fills from offset 3 onward, so whichever of the ID and
   /// the body bytes is written last ends up in those two bytes.
   /// </summary>
   public virtual ushort ID
   {
      get
      {
         return System.BitConverter.ToUInt16(m_pBuffer, MSG_PROTOCOL_POS);
      }
      set
      {
         ushort uValue = value;
         if (NetEndian.IsBigEndian)
         {
            uValue = NetEndian.SwapUInt16(value);
         }

         byte[] temp = System.BitConverter.GetBytes(uValue);
         for (int i = MSG_PROTOCOL_POS; i < MSG_PROTOCOL_POS + MSG_PROTOCOL_LENGTH; i++)
         {
            m_pBuffer[i] = temp[i - MSG_PROTOCOL_POS];
         }

         // The setter also resets the packet size to data size plus 3 and rewrites the length
         // field.
         m_uPacketSize = m_uBufferSize + MSG_HEADER_SIZE;
         RefreshHeader();
      }
   }

   /// <summary>
   /// Uses the 4 bytes at offset 4; setting it changes neither the counters nor the length field.
   /// </summary>
   public virtual int ServerLoc
   {
      get
      {
         return System.BitConverter.ToInt32(m_pBuffer, MSG_SERV_TYPE_POS);
      }
      set
      {
         int iValue = value;
         if (NetEndian.IsBigEndian)
         {
            iValue = NetEndian.SwapInt32(value);
         }

         byte[] temp = System.BitConverter.GetBytes(iValue);
         for (int i = MSG_SERV_TYPE_POS; i < MSG_SERV_TYPE_POS + MSG_SERV_TYPE_LENGTH; i++)
         {
            m_pBuffer[i] = temp[i - MSG_SERV_TYPE_POS];
         }
      }
   }

   public virtual int PacketSize
   {
      get
      {
         return m_uPacketSize;
      }
   }

   public virtual int DataSize
   {
      get
      {
         return m_uBufferSize;
      }
   }

   /// <summary>
   /// The setter is unchecked. It moves where the next Write or Read lands and how much GetBytes
   /// returns, but leaves DataSize and the length field alone.
   /// </summary>
   public virtual int Seek
   {
      get
      {
         return m_nSeek;
      }
      set
      {
         m_nSeek = value;
      }
   }

   //쓰기
   public void Write(Int16 arg)            //2 Byte
   {
      // Every integer Write follows the same steps: swap when needed, convert with BitConverter,
      // then append through MakePacket.
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt16(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      MakePacket(value);
      return;
   }

   public void Write(Int32 arg)           //4 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt32(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      MakePacket(value);
      return;
   }

   public void Write(Int64 arg)           //8 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt64(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      MakePacket(value);
      return;
   }

   public void Write(UInt16 arg)           //2 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt16(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      MakePacket(value);
      return;
   }

   public void Write(UInt32 arg)          //4 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt32(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      MakePacket(value);
      return;
   }

   public void Write(UInt64 arg)          //8 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt64(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      MakePacket(value);
      return;
   }

   public void Write(byte arg)             //1 Byte
   {
      byte[] value = new byte[1];
      value[0] = arg;
      MakePacket(value);
      return;
   }

   //멀티바이트 스트링일 경우 바이트 배열로 들어오며..
   //1바이트 스트링일 경우 char 배열에서.. char 배열로 변환.. 
   public void Write(byte[] arg)           //length Byte
   {
      // Appends the raw bytes with no length prefix, so a reader must already know the count.
      byte[] value = new byte[arg.Length];
      System.Buffer.BlockCopy( arg, 0, value, 0, arg.Length );
      MakePacket(value);
      return;
   }

   public void Write( float arg )
   {
      // NetEndian offers no float swap, so the bytes are reversed by hand and reread as a float
      // before the final conversion.
      if (NetEndian.IsBigEndian)
      {
         byte[] arg_bytes = System.BitConverter.GetBytes( arg );
         System.Array.Reverse( arg_bytes );
         arg = System.BitConverter.ToSingle( arg_bytes, 0 );
      }

      byte[] value = System.BitConverter.GetBytes( arg );
      MakePacket( value );
      return;
   }
   
   //-------------------------------------------------

   public bool Replace(int nLoc, Int16 arg)           //2 Byte
   {
      // Each Replace encodes its value like the matching Write but goes through ReplacePacket,
      // which leaves the sizes and the length field unchanged.
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt16(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, Int32 arg)           //4 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt32(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, Int64 arg)           //8 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt64(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, UInt16 arg)           //2 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt16(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, UInt32 arg)          //4 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt32(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, UInt64 arg)          //8 Byte
   {
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt64(arg);
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, byte arg)             //1 Byte
   {
      byte[] value = new byte[1];
      value[0] = arg;
      return ReplacePacket(nLoc, value);
   }

   //멀티바이트 스트링일 경우 바이트 배열로 들어오며..
   //1바이트 스트링일 경우 char 배열에서.. char 배열로 변환.. 
   public bool Replace(int nLoc, byte[] arg)           //length Byte
   {
      byte[] value = new byte[arg.Length];
      System.Buffer.BlockCopy(arg, 0, value, 0, arg.Length);
      return ReplacePacket(nLoc, value);
   }

   public bool Replace(int nLoc, float arg)
   {
      if (NetEndian.IsBigEndian)
      {
         byte[] arg_bytes = System.BitConverter.GetBytes(arg);
         System.Array.Reverse(arg_bytes);
         arg = System.BitConverter.ToSingle( arg_bytes, 0 );
      }

      byte[] value = System.BitConverter.GetBytes(arg);
      return ReplacePacket(nLoc, value);
   }

   //읽기
   public void Read(ref byte arg)                              //1 Byte
   {
      // Reads do no bounds checks of their own. Reading past the array throws from the indexer or
      // from BitConverter before the cursor moves.
      arg = m_pBuffer[m_nSeek];
      m_nSeek += 1;
      return;
   }

   public void Read(ref byte[] arg, int length)                 //N Byte
   {
      // length counts bytes, not elements, because Buffer.BlockCopy works in bytes; filling two
      // ints, for example, needs length 8. The target array must already be large enough.
      System.Buffer.BlockCopy(m_pBuffer, m_nSeek, arg, 0, length);
      m_nSeek += length;
      return;
   }

    public void Read( ref char[] arg, int length )              //N Byte
    {
        System.Buffer.BlockCopy( m_pBuffer, m_nSeek, arg, 0, length );
        m_nSeek += length;
        return;
    }

   public void Read(ref int[] arg, int length)                  //N Byte
   {
      System.Buffer.BlockCopy(m_pBuffer, m_nSeek, arg, 0, length);
      m_nSeek += length;
      return;
   }

   public void Read(ref uint[] arg, int length)                  //N Byte
   {
      System.Buffer.BlockCopy(m_pBuffer, m_nSeek, arg, 0, length);
      m_nSeek += length;
      return;
   }

   public void Read(ref float[] arg, int length)
   {
      System.Buffer.BlockCopy( m_pBuffer, m_nSeek, arg, 0, length );
      m_nSeek += length;
      return;
   }

   public void Read(ref Int16 arg)                            //2 Byte
   {
      arg = System.BitConverter.ToInt16(m_pBuffer, m_nSeek);
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt16(arg);
      }
      
      m_nSeek += 2;
   
      return;
   }

   public void Read(ref Int32 arg)                           //4 Byte
   {
      arg = System.BitConverter.ToInt32(m_pBuffer, m_nSeek);
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt32(arg);
      }
      m_nSeek += 4;

      return;
   }

   public void Read(ref Int64 arg)                           //8 Byte
   {
      arg = System.BitConverter.ToInt64(m_pBuffer, m_nSeek);
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapInt64(arg);
      }
      m_nSeek += 8;
      
      return;
   }

   public void Read(ref UInt16 arg)                            //2 Byte
   {
      arg = System.BitConverter.ToUInt16(m_pBuffer, m_nSeek);
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt16(arg);
      }
      m_nSeek += 2;
      return;
   }

   public void Read(ref UInt32 arg)                            //4 Byte
   {
      arg = System.BitConverter.ToUInt32(m_pBuffer, m_nSeek);
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt32(arg);
      }
      m_nSeek += 4;
      return;
   }

   public void Read(ref UInt64 arg)                            //8 Byte
   {
      arg = System.BitConverter.ToUInt64(m_pBuffer, m_nSeek);
      if (NetEndian.IsBigEndian)
      {
         arg = NetEndian.SwapUInt64(arg);
      }
      m_nSeek += 8;
      return;
   }

   public void Read(ref bool arg)                              //1 Byte
   {
      arg = System.BitConverter.ToBoolean(m_pBuffer, m_nSeek);
      m_nSeek += 1;
      return;
   }

    public void Read( ref float arg )
    {
        // The 4 bytes are decoded, and when IsBigEndian is true they are reversed and decoded
        // again, mirroring Write(float).
        arg = System.BitConverter.ToSingle( m_pBuffer, m_nSeek );

        if ( NetEndian.IsBigEndian )
        {
            byte[] arg_bytes = System.BitConverter.GetBytes( arg );
            System.Array.Reverse( arg_bytes );
            arg = System.BitConverter.ToSingle( arg_bytes, 0 );
        }

        m_nSeek += 4;
        return;
    }

    /// <summary>
    /// Example on a fresh stream with a header: appending an Int32 moves the cursor from 3 to 7,
    /// the data size from 0 to 4 and the packet size to 7. RefreshHeader then stores 4 - 1 = 3. An
    /// overflowing append throws after the earlier bytes are stored, and the counters stay
    /// unchanged.
    /// </summary>
    protected void MakePacket(byte[] data)
   {
      int numberOfByte = data.Length;

      for (int i = 0; i < numberOfByte; i++)
      {
         m_pBuffer[m_nSeek++] = data[i];
      }

      m_uBufferSize  = (ushort)(m_uBufferSize + numberOfByte);
      m_uPacketSize  = (ushort)(m_uBufferSize + MSG_HEADER_SIZE);

      // 패킷의 Size 갱신
      RefreshHeader();
   }

   protected bool ReplacePacket(int nLoc, byte[] data)
   {
      int numberOfByte = data.Length;
      // Only bytes below the cursor can be replaced. With the cursor at 7, Replace(3, Int32)
      // succeeds because 3 + 4 = 7, while Replace(4, Int32) returns false because 8 > 7.
      if ((nLoc + numberOfByte) > m_nSeek)
      {
         return false;
      }

      for (int i = 0; i < numberOfByte; i++)
      {
         m_pBuffer[nLoc + i] = data[i];
      }

      return true;
   }


   /// <summary>
   /// Stores the data byte count minus one, in bytes 0 and 1; byte 2 of the reserved header is
   /// never written here.
   /// </summary>
   protected void RefreshHeader()
   {
      if( !_bUseHeader )
      {
        return;
      }
      
      byte[] tempBuffer;

      int uValue = m_uBufferSize-1;
      if (NetEndian.IsBigEndian)
      {
         int uLittleEndianSize = NetEndian.SwapInt32(uValue);
         tempBuffer = System.BitConverter.GetBytes(uLittleEndianSize);
      }
      else
      {
         tempBuffer = System.BitConverter.GetBytes(uValue);
      }
      

      // Only the low two bytes of the 4-byte conversion are kept, so values above 65535 lose their
      // upper bits.
      for( int i=0; i<2; i++)
      {
          m_pBuffer[ MSG_PACKET_LENGTH_POS + i ] = tempBuffer[ i ];
          // NOTE: Because BitConverter use little-endian by default

      }
   }

   /// <summary>
   /// Releases the array, so later reads, writes or GetBytes throw until ReUse allocates a new one.
   /// </summary>
   public void Flush()
   {
      if (m_pBuffer != null)
      {
         m_pBuffer = null;
      }
   }

   /// <summary>
   /// Both branches copy the same first m_nSeek bytes, so the result follows the cursor, including
   /// the header bytes when one is used, rather than DataSize.
   /// </summary>
   public byte[] GetBytes()
   {
      if (_bUseHeader)
      {
          byte[] tempBuffer = new byte[m_nSeek];
          System.Buffer.BlockCopy(m_pBuffer, 0, tempBuffer, 0, m_nSeek);

          return tempBuffer;
      }
      else
      {
          int i = m_nSeek;
          byte[] tempBuffer = new byte[m_nSeek];
          System.Buffer.BlockCopy(m_pBuffer, 0, tempBuffer, 0, i);

          return tempBuffer;
      }
   }

   /// <summary>
   /// Old bytes are not cleared; they stay in the array until overwritten.
   /// </summary>
   public void ReUse()
   {
      if (m_pBuffer == null)
      {
         m_pBuffer = new byte[MSG_DEFAULT_SIZE];
      }

      if (_bUseHeader)
      {
          m_nSeek = MSG_HEADER_SIZE;
      }
      else
      {
          m_nSeek = 0;
      }
      m_uBufferSize = 0;
      m_uPacketSize = 0;
   }

   public int GetBytes1()
   {
      return m_nSeek;
   }

   public int GetBytes2()
   {
      return PacketSize;
   }
   /// <summary>
   /// Adopts pData itself, not a copy, and sets the cursor and sizes as the non-copying constructor
   /// does, using pData.Length.
   /// </summary>
   public void SetBuffer(byte[] pData)
   {
      m_pBuffer         = pData;
      m_nSeek           = MSG_HEADER_SIZE;
      m_uBufferSize     = (ushort)(pData.Length - MSG_HEADER_SIZE);
      m_uPacketSize     = pData.Length;
   }

    public uint GetSize()
    {
       return Size;
    }

    public int GetServerLoc()
   {
      return ServerLoc;
   }
}
