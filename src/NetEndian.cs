using System;

/// <summary>
/// The wire is little-endian. IsBigEndian tells whether this machine's BitConverter order differs
/// from it, in which case the bit streams swap every value with the helpers below.
/// </summary>
public class NetEndian
{
	public static bool IsBigEndian
	{
		get { return !BitConverter.IsLittleEndian; }
	}

	public static Int16 SwapInt16(Int16 v)		{ return (Int16)SwapUInt16((UInt16)v); }
	public static UInt16 SwapUInt16(UInt16 v)	{ return (UInt16)((v >> 8) | (v << 8)); }
	public static Int32 SwapInt32(Int32 v)		{ return (Int32)SwapUInt32((UInt32)v); }
	public static UInt32 SwapUInt32(UInt32 v)
	{
		return (v >> 24) | ((v >> 8) & 0xff00) | ((v << 8) & 0xff0000) | (v << 24);
	}
	public static Int64 SwapInt64(Int64 v)		{ return (Int64)SwapUInt64((UInt64)v); }
	public static UInt64 SwapUInt64(UInt64 v)
	{
		return ((UInt64)SwapUInt32((UInt32)v) << 32) | SwapUInt32((UInt32)(v >> 32));
	}
}
