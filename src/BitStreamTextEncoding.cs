using UnityEngine;

public class BitStreamTextEncoding
{
	public class BITSTREAM_T
	{
		public int iCount; // 지금까지 입력된 비트의 수 
		public int iSizeBuf; // 전체스트림을 담기 위해 할당된 버퍼크기.
		public int iPtr; // 스트림에서 한번에 하나의 비트를 읽을때사용한다.
		public byte[] acbuf; // 비트스트림 버퍼
		public byte[] acTextEncoded; // 텍스트 인코딩된 문자열 (문자열 에뮬레이터는 문자열 관리를 해주기 때문에  이 변수를 사용할필요가 없다.)
	};
	
public static int FMT_ENC_EFmtLocVertical 			= 3;		//12
public static int FMT_ENC_EFmtLocHorizontal		= 3;		//12
public static int FMT_ENC_EFmtOverlapType			= 2;		//6
public static int FMT_ENC_EFmtAttDefLineV1		= 2;		//7
public static int FMT_ENC_EFmtAttDefLine			= 3;		//12
public static int FMT_ENC_VirticalDist			= 7;		//199
public static int FMT_ENC_HundredFloat			= 7;		//100
public static int FMT_ENC_DetailTacticOption		= 4;		//13
public static int FMT_ENC_INT						= 4;		// ListBox
public static int FMT_ENC_KeyPlayerIndex			= 32;		// KeyPlayerIndex
public static int FMT_ENC_AutoChangeEnabled		= 2;		//0/1
public static int FMT_ENC_AutoChangeOption		= 6;		//48

/// <summary>
/// These are four character groups of 10, 26, 26 and 2 characters, 64 in all, which is one per
/// 6-bit value. The group order fixes the mapping: '0' is 0, 'A' is 10, 'a' is 36, '+' is 62 and
/// ',' is 63.
/// </summary>
static byte [] BstCharSetStart	= {	(byte)'0', (byte)'A', (byte)'a',
									    (byte)'+' };
static byte [] BstCharSetLen		= {	10, 			26, 		26,
									     2 };

static byte BST_ERRCHAR = (byte)'?';
static byte BST_ENCODING_NBITS = 6;
				
static int BST_NCHARSET() { return BstCharSetStart.Length; }

/// <summary>
/// 인코딩된 문자에서 디코딩된 값을 찾아낸다.
/// </summary>
public static int CharToDecodedValue(byte c)
{
	int i = 0;
	int iCvtv = 0;
	for (i = 0;i < BST_NCHARSET();i++)
	{
		if (c >= BstCharSetStart[i] && c < (BstCharSetStart[i] + BstCharSetLen[i]))
		{
			// Bytes outside every group return -1.
			return (int)(c - BstCharSetStart[i] + iCvtv);
		}
		iCvtv += BstCharSetLen[i];
	}
		
	return -1; // 변환 값 오류
}

public static byte ValueToEncodedChar(int v)
{
	int i = 0;
	int iCvtv = 0;
	for (i = 0;i < BST_NCHARSET();i++)
	{
		// Values 0 to 63 map back to characters; 64 and above fall through to '?'.
		if (v - iCvtv < BstCharSetLen[i])
		{
			return (byte)(BstCharSetStart[i] + (v-iCvtv));
		}
		iCvtv += BstCharSetLen[i];
	}	

	return (byte)BST_ERRCHAR;
}

public static BITSTREAM_T BitStream_Create(int maxStreamLen)
{
	BITSTREAM_T bst = new BITSTREAM_T();
	
	// The array of bits
	bst.acbuf = new byte[maxStreamLen];

	bst.iSizeBuf = maxStreamLen;

	return bst;
}
	
public static void BitStream_Destroy(BITSTREAM_T bst)
{
	if (bst != null)
	{
		if (bst.acbuf != null)
			bst.acbuf = null;

		if (bst.acTextEncoded != null)
			bst.acTextEncoded = null;
			
		bst = null;
	}
}

public static void BitStream_ResetInputStream(BITSTREAM_T bst)
{
	bst.iPtr = 0;

	return;
}
	
// 비트 스트림 버퍼에 iValue의 하위 iBits 비트를 추가
public static bool BitStream_AddToStream(BITSTREAM_T bst, int iValue, int iBits)
{
	uint temp;
	int i;

	// if the stream is full ... 
	if ( (bst.iCount + iBits) > bst.iSizeBuf) 
	{
    	return false;
	}
	
	temp = (uint)iValue; 
	// Shifting up and back clears the bits above iBits, so -1 with 6 bits is stored as 63.
	temp <<= (32-iBits); 
	temp >>= (32-iBits);
	
	for (i = 0;i < iBits; i++)
	{
		if (((temp >> (iBits-i-1)) & 1) == 1)
			bst.acbuf[bst.iCount++] = (byte)1; // 버퍼 스트림에 1의 저장
		else
			bst.acbuf[bst.iCount++] = (byte)0; //버퍼 스트림에 0의 저장
	}
	return true;
}

// 비트스트림 버퍼에서 iBits 비트를 읽어 iValue에 저장한다.
public static bool BitStream_ExtractFromStream(BITSTREAM_T bst, ref int iValue, int iBits)
{
	int n;

	// if the stream is exhausted all ready ...
	if (bst.iCount == bst.iPtr)
	{
	        return false;
	}
	
	iValue = 0;

	for (n = 0;n < iBits;n++)
	{
		if (bst.iCount == bst.iPtr)
			return true;

		// If the stream ends partway through, the bits read so far stay left-aligned with zero low
		// bits. For example, a final "11" read as 6 bits gives 48.
		iValue += (bst.acbuf[bst.iPtr++] << (iBits - n - 1));
	}          				

	return true;
}


/// <summary>
/// 전체 패킷 스트림데이터를 인코딩한다.
/// </summary>
public static byte[] BitStream_MakeEncodedStringFromBitStream(BITSTREAM_T bst)
{
	int n = 0;
	int maxChars;
	int i = 0;

	// The read pointer is rewound so encoding always starts from the first bit.
	BitStream_ResetInputStream(bst);

	// The character count is rounded up, so 13 bits need 3 characters; one extra byte holds the
	// zero terminator.
	maxChars = bst.iCount / BST_ENCODING_NBITS;
	
	if ((bst.iCount%BST_ENCODING_NBITS) != 0)
            maxChars++;

	if (bst.acTextEncoded != null)
		bst.acTextEncoded = null;

	bst.acTextEncoded = new byte[maxChars+1];

	while (BitStream_ExtractFromStream(bst, ref n, BST_ENCODING_NBITS))
	{
		bst.acTextEncoded[i++] = BitStreamTextEncoding.ValueToEncodedChar(n);
	}
	 
	bst.acTextEncoded[i] = (byte)'\0';

	return bst.acTextEncoded;
}

public static BitStreamTextEncoding.BITSTREAM_T BitStream_CreateBitStreamFromText(byte[] text)
{			
	int i;
	int iCharCount;
	int maxStreamLen;

	// Allocate the stream structure ...
	iCharCount = text.Length;

	// The buffer holds exactly 6 bits per character, so AddToStream below never reports full.
	maxStreamLen = iCharCount * BST_ENCODING_NBITS;

	BitStreamTextEncoding.BITSTREAM_T bs = BitStream_Create(maxStreamLen);
	 

	for (i = 0;i < iCharCount;i++)
	{
		// A byte outside the table gives -1, which is masked to 63 and so reads back as ','.
		int n = BitStreamTextEncoding.CharToDecodedValue(text[i]);

		BitStreamTextEncoding.BitStream_AddToStream(bs, n, BST_ENCODING_NBITS);
	}
	
	return bs;
}

public static int HexCharToInt(byte hexChar)
{
	//숫자
	if (hexChar >= 48 && hexChar <= 57)
	{
		return (int)(hexChar - 48);
	}

	//대문자 16진문자
	if (hexChar >= 65 && hexChar <= 70)
	{
		return (int)(10 + (hexChar - 65));
	}
	//소문자 16진문자
	if (hexChar >= 97 && hexChar <= 102)
	{
		return (int)(10 + (hexChar - 97));
	}

	//16진 문자가 아니면 0을 반환한다.
	return 0;
}

// 데이터를 바이트당 2자리 16진 문자로 textBuf에 기록한다.
public static void HexEncoding(ref byte[] textBuf, byte[] data, int dataLen)
{
	byte[] temp = data;
	int i = 0;
	for (; i < dataLen; i++)
	{
		// The output is lowercase, two characters per byte, and textBuf must hold at least 2 *
		// dataLen. A zero terminator is added only if there is room for it.
		string res = ((uint)temp[i]).ToString("x2");
		
		textBuf[i * 2] = (byte)(res.ToCharArray())[0];
		textBuf[i * 2 + 1] = (byte)(res.ToCharArray())[1];
	}

	if (i * 2 < textBuf.Length)
		textBuf[i * 2] = 0;
}

public static void HexDecoding(ref byte[] data, byte[] textBuf, int textLen)
{
	byte[] temp = data;

	// With an odd textLen the last character is ignored, and data must hold at least textLen / 2
	// bytes.
	for (int i = 0; i < textLen/2; i++)
	{
		temp[i] = (byte)((HexCharToInt(textBuf[i*2])*16) + HexCharToInt(textBuf[i*2+1]));
	}
}
} 
