using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// MD5 of a string's code page 949 bytes (the login server's text encoding, as for the user id the
/// same request sends), as 32 lowercase hex digits.
/// </summary>
public class T3MD5
{
	public static string Md5Sum(string strText)
	{
		byte[] abyHash = MD5.HashData(Encoding.GetEncoding(BaseProtocol.CODEPAGE).GetBytes(strText));
		return Convert.ToHexString(abyHash).ToLowerInvariant();
	}
}
