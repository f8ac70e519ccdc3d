// Stand-in for the game servers' wire side: frames as ClientSocket cuts them, replies written with the client's BitStream.
using System;
using System.Collections;
using System.Net.Sockets;
using System.Reflection;

// One client connection. Frames: 3 bytes little-endian L (= bytes after the class byte, minus 1,
// as BaseBitStream.RefreshHeader writes it), the class byte, Int16 command, fields; L + 4 bytes in all.
public class Connection
{
	public readonly Socket Sock;
	public readonly string Service;
	public Account Account;
	readonly object m_lock = new object();

	public Connection(Socket sock, string service)
	{
		Sock = sock;
		Service = service;
	}

	// The next whole frame as a stream whose read cursor sits on the class byte; null when closed.
	public BitStream ReadFrame()
	{
		byte[] head = new byte[4];
		if (!ReadAll(head, 0, 4))
			return null;
		int len = BitConverter.ToInt32(head, 0) & 0xFFFFFF;
		byte[] frame = new byte[len + 4];
		Buffer.BlockCopy(head, 0, frame, 0, 4);
		if (!ReadAll(frame, 4, len))
			return null;
		return new BitStream(frame, frame.Length, false);
	}

	bool ReadAll(byte[] buf, int off, int count)
	{
		try
		{
			while (count > 0)
			{
				int n = Sock.Receive(buf, off, count, SocketFlags.None);
				if (n <= 0)
					return false;
				off += n;
				count -= n;
			}
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	public void Send(BitStream bs)
	{
		byte[] data = bs.GetBytes();
		lock (m_lock)
		{
			try { Sock.Send(data); }
			catch (Exception) { }
		}
	}

	public void Close()
	{
		try { Sock.Shutdown(SocketShutdown.Both); }
		catch (Exception) { }
		Sock.Close();
	}
}

public static class Wire
{
	// A reply: class byte, Int16 command, Int32 result; the body follows.
	public static BitStream Reply(byte cls, short cmd, int result)
	{
		BitStream bs = new BitStream();
		bs.Add(cls);
		bs.Add(cmd);
		bs.Add(result);
		return bs;
	}

	// AddFCMString's layout: Int32 byte count (with the 2-byte end), UTF-16LE, 00 00.
	public static string ReadFCMString(BitStream bs)
	{
		int n = bs.ReadInt();
		return n <= 0 ? string.Empty : bs.ReadString(n).TrimEnd('\0');
	}

	// Writes a placeholder Int32 "structure size" and returns where it is, for EndSize.
	public static int BeginSize(BitStream bs)
	{
		int at = bs.Seek;
		bs.Add(0);
		return at;
	}

	// Fills the size in: the bytes from the size field itself to the end.
	public static void EndSize(BitStream bs, int at)
	{
		bs.ReplaceInt(at, bs.Seek - at);
	}

	public static char[] Chars(string s, int n)
	{
		char[] a = new char[n];
		s.CopyTo(0, a, 0, Math.Min(s.Length, n));
		return a;
	}

	public static SYSTEMTIME Time(DateTime d)
	{
		SYSTEMTIME st = new SYSTEMTIME();
		if (d != default(DateTime))
			st.SetDate(d.Year, d.Month, (int)d.DayOfWeek, d.Day, d.Hour, d.Minute, d.Second, d.Millisecond);
		return st;
	}

	// Writes a record's public fields in the order and sizes CommonBase.Read reads them.
	public static void Write(BitStream bs, object o)
	{
		foreach (FieldInfo f in o.GetType().GetFields())
		{
			if (!f.IsLiteral)
				WriteField(bs, o, f);
		}
	}

	static void WriteField(BitStream bs, object obj, FieldInfo f)
	{
		Type t = f.FieldType;
		object v = f.GetValue(obj);
		if (CommonBase.IsBaseType(t.BaseType.Name))
			WriteBase(bs, v, t.BaseType.Name);
		else if (CommonBase.IsBaseType(t.Name))
			WriteBase(bs, v, t.Name);
		else if (t.Name == "List`1")
		{
			IList list = (IList)v;
			bs.Add((ushort)list.Count);
			foreach (object item in list)
				Write(bs, item);
		}
		else if (v is byte[,] ab)
		{
			for (int i = 0; i < ab.GetLength(0); i++)
				for (int j = 0; j < ab.GetLength(1); j++)
					bs.Add(ab[i, j]);
		}
		else if (v is int[,] ai)
		{
			for (int i = 0; i < ai.GetLength(0); i++)
				for (int j = 0; j < ai.GetLength(1); j++)
					bs.Add(ai[i, j]);
		}
		else if (v is object[] arr)
		{
			foreach (object item in arr)
				Write(bs, item ?? Activator.CreateInstance(t.GetElementType()));
		}
		else
			Write(bs, v);
	}

	// CommonBase.ReadBaseType: bool and enums are 4 bytes, UInt64 is read as 4, String has a UInt16
	// byte count; UInt16 and the names it lacks read nothing, so nothing is written for them.
	static void WriteBase(BitStream bs, object v, string type)
	{
		switch (type)
		{
		case "Enum": case "Int32": bs.Add(Convert.ToInt32(v)); break;
		case "UInt32": bs.Add((uint)v); break;
		case "Int16": bs.Add((short)v); break;
		case "Boolean": bs.Add((bool)v ? 1 : 0); break;
		case "Single": bs.Add((float)v); break;
		case "Int64": bs.Add((long)v); break;
		case "UInt64": bs.Add((uint)(ulong)v); break;
		case "Byte": bs.Add((byte)v); break;
		case "Byte[]": bs.Add((byte[])v); break;
		case "Char[]": bs.Add(new string((char[])v), ((char[])v).Length * 2); break;
		case "String":
			string s = (string)v ?? string.Empty;
			bs.Add((ushort)(s.Length * 2));
			bs.Add(s, s.Length * 2);
			break;
		case "Int32[]": foreach (int i in (int[])v) bs.Add(i); break;
		case "UInt32[]": foreach (uint i in (uint[])v) bs.Add(i); break;
		case "Single[]": foreach (float x in (float[])v) bs.Add(x); break;
		}
	}
}
