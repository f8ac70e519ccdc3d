/*
 * Serializes values into a packet buffer on top of BaseBitStream, and reads them back. Add* and
 * Write calls append at the end through the base Write overloads or MakePacket. Replace* calls
 * overwrite bytes at a given offset through ReplacePacket. Read* calls take values from m_pBuffer
 * starting at the seek position. Strings use a class-wide encoding that is fixed to UTF-16, and
 * several Add*String methods add an Int32 length prefix and a zero terminator. Values must be read
 * back in the same order and widths in which they were added.
 */
using System;
using System.Text;  

public class BitStream : BaseBitStream
{
	/// <summary>
	/// Selects the encoding that GetEncoding returns. The readonly static field below fixes it to
	/// _UTF16, so the _ASCII and _UTF8 branches and the single-byte terminator paths are not taken
	/// as the code stands.
	/// </summary>
	private enum BitStreamEncoding
	{
		_ASCII,
		_UTF8,
		_UTF16
	} 
	//GameSvr에서 보내는 패킷은 UTF16으로 인코딩 셋팅되어 있다.
	private static readonly BitStreamEncoding _BitStreamEncoding = BitStreamEncoding._UTF16;

	/// <summary>
	/// The parameterless form passes true to the base class as the header flag.
	/// </summary>
	public BitStream() : base(true) {}
	public BitStream(bool bUseHeader) : base(bUseHeader) {}
	public BitStream(Byte[] pData, Int32 uSize, bool bCopy) : base(pData, uSize, bCopy) {}
	public BitStream(Byte[] pData, Int32 uSize, Int32 startIndex) : base(pData, uSize, startIndex) {}

	/// <summary>
	/// 향후 Packet을 보낼 방식이 변화할 수 있으니 이 부분을 pack로 못 박아두자.
	/// </summary>
	public virtual int pack()
	{
		// Always returns 0 here; the method is virtual so subclasses can replace it.
		return 0;
	}

	/// <summary>
	/// string 추가 함수
	/// </summary>
	public int Add(string d)
	{
		Write(d);
		return 0;
	}

	/// <summary>
	/// Writes d into a fixed field of count bytes through Write(string, int).
	/// </summary>
	public int Add(string d, int count)
	{
		Write(d, count);
		return 0;
	}

	/// <summary>
	/// 패치서버에 보낼 문자열을 추가한다. 문자열 바이트 길이+1해서 보낸다고...해서 어쩔수 없이 별도 함수 제작함
	/// </summary>
	public int AddPatchString(string strData)
	{
		// The prefix counts ASCII bytes plus one for the terminator. For example, "abc" gives 4,
		// and the output is the Int32 4, the UTF-8 bytes of "abc", then a 0 byte. An empty string
		// gives 1, which is turned into 0, so only the Int32 0 is written.
		int nLen = Encoding.ASCII.GetBytes(strData).Length + 1;
		if (nLen == 1)
			nLen = 0;
		
		Write(nLen);
		if (nLen != 0)
		{
			PatchWrite(strData);
			Write((byte)0);
		}
		return 0;
	}

	/// <summary>
	/// 패치 프로토콜 문자열인코딩. UTF-8
	/// </summary>
	private void PatchWrite(string d)
	{
		Byte[] byDst = new Byte[d.Length];
		// The string is encoded as UTF-8 here, regardless of the class-wide UTF-16 setting.
		Byte[] bySrc = Encoding.GetEncoding("utf-8").GetBytes(d);

		if (NetEndian.IsBigEndian)
		{
			// Big Endian시 Byte순서가 각 2byte 단위로 NorrmalTranslating + Reversing		cdcf caa9
			Byte[] byTemp = new Byte[bySrc.Length]; 
			for (int i = 0; i < byTemp.Length; i++)
			{
				byTemp[i] = bySrc[i + 1];
				byTemp[i + 1] = bySrc[i];
			}
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length); // 2차저으로 Copy
		}
		else
		{
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}

		MakePacket(byDst);
	}

	public Byte[] StringToByte(string str)
	{
		// ASCIIEncoding replaces characters outside 0 to 127 with '?'.
		ASCIIEncoding asciiEncoding = new ASCIIEncoding();
		Byte[] byteArray = asciiEncoding.GetBytes(str);
		return byteArray;
	}

	// FCM API
	public int AddFCMStringFor949(string strTeamName)
	{
		// Encodes with code page 51949 instead of the class-wide setting. It writes an Int32 of
		// the byte count plus one, then the bytes through the base byte-array Write, then one 0
		// byte. An empty name still writes 1 and the 0 byte.
		Encoding euckrEncoding = Encoding.GetEncoding(51949);
		Byte[] euckrStringArray = euckrEncoding.GetBytes(strTeamName);
		Write(euckrStringArray.Length + 1);
		base.Write(euckrStringArray);

		Write((Byte)0);

		return 0;
	}

	public int AddFCMString(string strData) 
	{
		// With UTF-16 the terminator is two zero bytes, so the prefix adds 2. For example, "ab"
		// encodes to 4 bytes, giving prefix 6, then the 4 bytes, then 0 and 0. The nLen == 1 check
		// can only match in a single-byte mode, so an empty string here still writes prefix 2 and
		// two zero bytes.
		bool IsUTF16 = ((_BitStreamEncoding == BitStreamEncoding._UTF16) ? true : false);

		int nLen = GetStringEnCodeByteLen(strData) + (IsUTF16 ? 2 : 1);
		if (nLen == 1)
			nLen = 0;
		
		Write(nLen);
		if (nLen != 0)
		{
			Write(strData);
			Write((Byte)0);
			if (IsUTF16)
				Write((Byte)0);
		}
		return 0;
	}

	public int AddFCMString2(string strData)
	{
		bool IsUTF16 = ((_BitStreamEncoding == BitStreamEncoding._UTF16) ? true : false);

		int nLen = GetStringEnCodeByteLen(strData) + (IsUTF16 ? 2 : 1);
		if (nLen == 1)
			nLen = 0;

		// Same layout as AddFCMString, except the written prefix is one larger: 7 for "ab" and 3
		// for an empty string. The payload written is identical.
		Write(nLen + 1);
		if (nLen != 0)
		{
			Write(strData);
			Write((Byte)0);
			if (IsUTF16)
				Write((Byte)0);
		}
		return 0;
	}

	/// <summary>
	/// Each typed Add overload forwards to the matching base Write and always returns 0. A bool is
	/// stored as one byte, 1 or 0.
	/// </summary>
	public int Add(bool d)
	{
		Write((byte)(d ? 1 : 0));
		return 0;
	}

	public int Add(byte d)
	{
		Write(d);
		return 0;
	}

	public int Add(byte[] d)
	{
		Write(d);
		return 0;
	}

	public int Add(short d)
	{
		Write(d);
		return 0;
	}

	public int Add(int d)
	{
		Write(d);
		return 0;
	}

	public int Add(float d)
	{
		Write(d);
		return 0;
	}

	public int Add(Int64 d)
	{
		Write(d);
		return 0;
	}

	public int Add(UInt64 d)
	{
		Write(d);
		return 0;
	}

	public int Add(UInt32 d)
	{
		Write(d);
		return 0;
	}

	public int Add(ushort d)
	{
		Write(d);
		return 0;
	}

	/// <summary>
	/// The AddX and ReplaceX methods below only forward to the overloads. They let callers pick the
	/// wire width by name, e.g. AddUInt16 versus AddShort, instead of relying on overload
	/// resolution.
	/// </summary>
	public int AddString(string d)
	{
		return Add(d);
	}
	public int AddString(string d, int count)
	{
		return Add(d, count);
	}

	public int AddBool(bool d)
	{
		return Add(d);
	}
	public int AddByte(byte d)
	{
		return Add(d);
	}

	public int AddBytes(byte[] d) 
	{
		return Add(d);
	}

	public int AddShort(short d)
	{
		return Add(d);
	}

	public int AddInt(int d)
	{
		return Add(d);
	}
	public int AddFloat(float d)
	{
		return Add(d);
	}
	public int AddInt64(Int64 d)
	{
		return Add(d);
	}
	public int AddUInt64(UInt64 d)
	{
		return Add(d);
	}
	public int AddUInt32(UInt32 d)
	{
		return Add(d);
	}
	public int AddUInt16(ushort d)
	{
		return Add(d);
	}

	public bool ReplaceString(int nLoc, string d)
	{
		return Replace(nLoc, d);
	}

	/// <summary>
	/// 편집된 입력값의 길이를 length만큼 저장하고다. 추가로 blank없으면 blank만큼 추가해준다.
	/// </summary>
	public bool ReplaceString(int nLoc, string d, int count)
	{
		// Overwrites a fixed field of count bytes at nLoc, zero-padded as in Write(string, int).
		return Replace(nLoc, d, count);
	}

	public bool ReplaceBool(int nLoc, bool d)
	{
		// Stores the same 1 or 0 byte that Add(bool) writes.
		return Replace(nLoc, (byte)(d ? 1 : 0));
	}

	public bool ReplaceByte(int nLoc, byte d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceBytes(int nLoc, byte[] d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceShort(int nLoc, short d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceInt(int nLoc, int d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceFloat(int nLoc, float d)
	{
		return Replace(nLoc, d);
	}
	
	public bool ReplaceInt64(int nLoc, Int64 d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceUInt64(int nLoc, UInt64 d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceUInt32(int nLoc, UInt32 d)
	{
		return Replace(nLoc, d);
	}

	public bool ReplaceUInt16(int nLoc, ushort d)
	{
		return Replace(nLoc, d);
	}

	public bool Replace(int nLoc, string d)
	{
		// Encodes d with the class-wide encoding and overwrites that many bytes at nLoc through
		// ReplacePacket, returning its result.
		Byte[] byDst = new Byte[GetStringEnCodeByteLen(d)];
		Byte[] bySrc = GetStringToEnCodeBytes(d);

		if (NetEndian.IsBigEndian)
		{
			// Big Endian시 Byte순서가 각 2byte 단위로 NorrmalTranslating + Reversing		cdcf caa9
			Byte[] byTemp = new Byte[bySrc.Length]; 
			for (int i = 0; i < byTemp.Length; i++)
			{
				byTemp[i] = bySrc[i + 1];
				byTemp[i + 1] = bySrc[i];
			}
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length); // 2차저으로 Copy
		}
		else
		{
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}

		return ReplacePacket(nLoc, byDst);
	}

	/// <summary>
	/// 편집된 입력값의 길이를 length만큼 저장하고다. 추가로 blank없으면 blank만큼 추가해준다.
	/// ByteData[length]길이 만큼의 데이터를 메모리 카피해서 저장하고(ByteData[length]) 
	/// </summary>
	public bool Replace(int nLoc, string d, int length)
	{
		// The field is exactly length bytes. A shorter encoding leaves trailing zero bytes, and an
		// encoding longer than length makes Buffer.BlockCopy throw ArgumentException. For example,
		// "ab" with length 8 under UTF-16 gives 4 text bytes and 4 zeros.
		byte[] byDst = new Byte[length];
		byte[] bySrc = GetStringToEnCodeBytes(d);
		if (NetEndian.IsBigEndian)
		{
			// Big Endian시 Byte순서가 각 2byte 단위로 NorrmalTranslating + Reversing		cdcf caa9
			Byte[] byTemp = new Byte[bySrc.Length]; 
			for (int i = 0; i < byTemp.Length / 2; i++)
			{
				byTemp[i] = bySrc[i + 1];
				byTemp[i + 1] = bySrc[i];
			}
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}
		else
		{
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}
		return ReplacePacket(nLoc, byDst);
	}

	/// 기본 문자 입력 시스템.
	/// 인코딩된 Byte 싸이즈를 판단하고 데이터의 Byte 싸이즈만큼 만들어 낸다.
	public void Write(string d) 
	{
		// The buffer matches the encoded byte count exactly, so no prefix or terminator is added.
		// Callers that need them write them separately, as AddFCMString does.
		int nByteLen = GetStringEnCodeByteLen(d);

		Byte[] byDst = new Byte[nByteLen];
		Byte[] bySrc = GetStringToEnCodeBytes(d);

		if (NetEndian.IsBigEndian)
		{
			// Big Endian시 Byte순서가 각 2byte 단위로 NorrmalTranslating + Reversing		cdcf caa9
			Byte[] byTemp = new Byte[bySrc.Length];
			for (int i = 0; i < byTemp.Length; i++)
			{
				byTemp[i] = bySrc[i + 1];
				byTemp[i + 1] = bySrc[i];
			}
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}
		else
		{
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}

		MakePacket(byDst);
	}

	/// <summary>
	/// 편집된 입력값의 길이를 length만큼 저장하고다. 추가로 blank없으면 blank만큼 추가해준다.
	/// ByteData[length]길이 만큼의 데이터를 메모리 카피해서 저장하고(ByteData[length]) 
	/// </summary>
	public void Write(string d, int length)
	{
		// Fixed-width variant used by Add(string, int). It pads with zeros up to length, and
		// Buffer.BlockCopy throws if the encoded string is longer.
		byte[] byDst = new Byte[length];
		byte[] bySrc = GetStringToEnCodeBytes(d);

		if (NetEndian.IsBigEndian)
		{
			// Big Endian시 Byte순서가 각 2byte 단위로 NorrmalTranslating + Reversing		cdcf caa9
			Byte[] byTemp = new Byte[bySrc.Length]; 
			for (int i = 0; i < byTemp.Length / 2; i++)
			{
				byTemp[i] = bySrc[i + 1];
				byTemp[i + 1] = bySrc[i];
			}
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}
		else
		{
			System.Buffer.BlockCopy(bySrc, 0, byDst, 0, bySrc.Length);
		}

		MakePacket(byDst);
	}

	public string ReadString(int count)
	{
		// count is a byte count, not a character count: under UTF-16, a count of 6 yields 3
		// characters. The big-endian path decodes as big-endian UTF-16 with throwOnInvalidBytes
		// set. The seek advances by count on either path.
		string sz;
		if (NetEndian.IsBigEndian)
		{
			Encoding unicode =  new UnicodeEncoding(true, true, true);
			sz = unicode.GetString(m_pBuffer, m_nSeek, count);
		}
		else
		{
			sz= GetEncoding().GetString(m_pBuffer, m_nSeek, count);
		}
		m_nSeek += count;
		return sz;
	}

	public Int32 ReadInt()
	{
		Int32 data = 0;
		Read(ref data);
		return data;
	}

	// Int64이 Int32로 캐스팅되어야 하기때문에.. Int64는 String으로 리턴
	public string ReadInt64Str()
	{
		// Returns the decimal text of the value.
		return ReadInt64().ToString();
	}
	public Int64 ReadInt64()
	{
		Int64 data = 0;
		Read(ref data);
		return data;
	}

	public Byte ReadByte()
	{
		Byte data = 0;
		Read(ref data);
		return data;
	}

	public Byte[] ReadBytes(int length)
	{
		Byte[] data = new Byte[length];
		Read(ref data, data.Length);
		return data;
	}

	public Char[] ReadChars(int length)
	{
		Char[] data = new Char[length];
		// length counts characters, so the byte size is doubled under UTF-16: 5 characters read 10
		// bytes.
		int bytesize = length;
		if (_BitStreamEncoding == BitStreamEncoding._UTF16)
			bytesize = length * 2;

		Read(ref data, (int)bytesize);
		return data;
	}

	public Int32[] ReadInts(int length)
	{
		// Each element takes 4 bytes, so 3 ints read 12 bytes.
		Int32[] data = new Int32[length];
		// Byte Alingning. Seek을 4등 이동.
		Read(ref data, data.Length * 4);
		return data;
	}

	public UInt32[] ReadUInts(int length)
	{
		UInt32[] data = new UInt32[length];
		Read(ref data, data.Length*4);
		return data;
	}

	public Single[] ReadSingles(int length)
	{
		Single[] data = new Single[length];
		// Byte Alingning. Seek을 4등 이동.
		Read(ref data, (int)data.Length*4);
		return data;
	}

	/// <summary>
	/// All length bytes are read. With bAutoTrim, the text stops at the first zero byte: 41 42 00
	/// 43 with length 4 decodes only the first 2 bytes, and with no zero byte the whole field is
	/// decoded. Decoding always uses code page 949, not the class-wide setting.
	/// </summary>
	public string ReadBytesToString(int length, bool bAutoTrim = true)
	{
		
		Byte[] data = new Byte[length];
		Read(ref data, length);
		int sublength = length;
		if (bAutoTrim)
		{
			//길이를 초과한 null문자 제거. null 코드를 문자열 중간에서 찾는다.
			sublength = -1;
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] == 0)
				{
					sublength = i;
					break;
				}
					
			}
			//null문자가 없음!
			if (sublength  == -1)
				sublength = length;
		}
		//규칙에 의거하여 어떤 인코딩전송이든 EUC-KR임
		string sztt =  Encoding.GetEncoding(949).GetString(data, 0, sublength);
		// 인코딩방식이 다른경우 PC에서 어긋난 디코딩을 수행한다.(서버->EUC, 클라이언트->UTF-8)
		return sztt;
	}

	public string ReadStringSub(int length)
	{
		Byte[] data = new Byte[length];
		Read(ref data, length);
		// Decodes all length bytes with code page 949 without trimming, so zero bytes stay in the
		// string as '\0' characters.
		string sztt = Encoding.GetEncoding(949).GetString(data, 0, length);
		return sztt;
	}

	public bool ReadBool()
	{
		bool data = false;
		Read(ref data);
		return data;
	}
	
	public short ReadShort()
	{
		short data = 0;
		Read(ref data);
		return data;
	}

	public ushort ReadUShort()
	{
		ushort data = 0;
		Read(ref data);
		return data;
	}

	public uint ReadUInt()
	{
		UInt32 data = 0;
		Read(ref data);
		return data;
	}

	public Single ReadSingle()
	{
		Single data = 0.0f;
		Read(ref data);
		return data;
	}

	/// <summary>
	/// 내부 버퍼를 그대로 반환한다.
	/// </summary>
	public byte[] getPackedData()
	{
		// Returns the internal buffer itself. Later writes through this stream are visible to the
		// caller, and changes made by the caller alter the stream.
		return m_pBuffer;
	}

	public int SeekPoint
	{
		get
		{
			// Exposes the base Seek position for reading and setting.
			return Seek;
		}
		set
		{
			Seek = value;
		}
	}

	protected string GetHex(Byte b)
	{
		string sz = string.Empty;
		// Splits the byte into two nibbles and maps each to one hex digit. For example, 0xAF gives
		// 10 and 15, i.e. "AF", and 0x05 gives "05", keeping the leading zero.
		int nUp = b / 0x10;     // 상위 4 비트
		int nDown = b % 0x10;   // 하위 4비트

		sz = GetHexVal((Byte)nUp);
		sz += GetHexVal((Byte)nDown);

		return sz;
	}

	protected string GetHexVal(Byte b)
	{
		string szMsg = string.Empty;
		// Only values 0 to 15 are mapped; anything larger yields an empty string.
		if (b >= 0x10)
			return szMsg;

		if (b < 0xA)
			szMsg = b.ToString();
		else
		{
			switch (b)
			{
				case 0xA:
					szMsg = "A";
					break;
				case 0xB:
					szMsg = "B";
					break;
				case 0xC:
					szMsg = "C";
					break;
				case 0xD:
					szMsg = "D";
					break;
				case 0xE:
					szMsg = "E";
					break;
				case 0xF:
					szMsg = "F";
					break;
			}
		}

		return szMsg;
	}

	private Encoding GetEncoding()
	{
		// Encoding.Default is the fallback when no case matches. The name "UTF-16" resolves to
		// little-endian UTF-16, and GetBytes emits no byte-order mark.
		Encoding encoding = System.Text.Encoding.Default;
		
		switch (_BitStreamEncoding)
		{
			case BitStreamEncoding._ASCII:
				encoding =  System.Text.Encoding.ASCII;
				break;
			case BitStreamEncoding._UTF8:
				encoding = System.Text.Encoding.GetEncoding("UTF-8");
				break;
			case BitStreamEncoding._UTF16:
				encoding = System.Text.Encoding.GetEncoding("UTF-16");
				break;
		}
		return encoding;
	}

	private Byte[] GetStringToEnCodeBytes(string strData)
	{
		Encoding encoding = GetEncoding();
		return encoding.GetBytes(strData);
	}

	/// <summary>
	/// 문자열을 BitSteram으로 처리할 상황이 되었을때
	/// 문자열을 EnCodding하여 바이트단위로 입력해야하는가에 대한 길이를 구해낸다.
	/// </summary>
	private int GetStringEnCodeByteLen(string strData)
	{
		// The length is found by encoding the whole string, so callers that also need the bytes
		// encode it twice.
		return GetStringToEnCodeBytes(strData).Length;
	}
} 
