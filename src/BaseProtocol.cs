public class BaseProtocol
{
    /// <summary>
    /// Korean Windows code page, used for text that is not UTF-8.
    /// </summary>
    public const int CODEPAGE = 949;

    // Constants

    public static class Constants
    {
        public const int OCFEXT_DEFAULT_RECEIVEPAKCETSIZE           = 256;

        // packet related constants
        public const int OCF_PACKET_MINHEADSIZE                     = 4;        // .. 최소의 사이즈 4 ( 3 크기 + 1 서비스)
        /// <summary>
        /// Largest body the 3-byte length field can express: 2^24 - 1 = 16777215.
        /// </summary>
        public const int OCF_PACKET_MAXBODYSIZE                     = 16777215; // .. (1 << 24) -1
        public const int OCF_PACKET_SIZEBITMASK                     = 16777215; // .. & (1 << 24) -1
        public const int OCF_PACKET_HEAD_LEN_LENGTH                 = 3;    // .. 이 만큼 BODY사이즈나 남은 사이즈의 크기 [0]~[1]바이트 까지 비트시프트 연산 4-3 [0]~[2]까지
        public const int OCF_PACKET_HEAD_LEN_SERVICETYPE            = 1;    // .. 서비스 타입 // 받아보니 없다..
        public const int OCF_PACKET_HEAD_IDX_SERVICETYPE            = OCF_PACKET_HEAD_LEN_LENGTH;   // .. 비트시프트 연산한 인덱스 3
    }

    // Nested classes
    
    public static class ProtocolSize
    {
        // Main Protocol :: Login

        public const int            BASE_STRING_UNIT_SIZE   = 3;        //When using the utf8 encoding 3 bytes (Only 2 bytes in Korean. The encoding remains)
        public const int            PROTOCOL_NO_SIZE        = 2;    // 프로토콜 자체의 사이즈 실재 데이터와 관계없이 2 byte

        /// <summary>
        /// 32 characters at up to 3 UTF-8 bytes each gives 96 bytes; the auth key gives 36 * 3 =
        /// 108.
        /// </summary>
        public const int            LOGIN_ID                = 32*BASE_STRING_UNIT_SIZE;
        public const int            LOGIN_PW                = 32*BASE_STRING_UNIT_SIZE;
        public const int			DATADB_AUTHKEY			= 36*BASE_STRING_UNIT_SIZE;
    }
}
