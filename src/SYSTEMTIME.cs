using System;

/// <summary>
/// Win32 SYSTEMTIME as the server sends it: eight little-endian UInt16 (year, month, day of week,
/// day, hour, minute, second, milliseconds) in 16 raw bytes. abyDate must stay the only public
/// field, because CommonBase reads packet records field by field.
/// </summary>
[Serializable]
public class SYSTEMTIME
{
	public byte[] abyDate = new byte[16];

	public static SYSTEMTIME New()
	{
		return new SYSTEMTIME();
	}

	private int getWord(int iIndex)
	{
		return abyDate[iIndex * 2] | (abyDate[iIndex * 2 + 1] << 8);
	}

	private void setWord(int iIndex, int iValue)
	{
		abyDate[iIndex * 2] = (byte)(iValue & 0xff);
		abyDate[iIndex * 2 + 1] = (byte)((iValue >> 8) & 0xff);
	}

	public void SetDate(int iYear, int iMonth, int iDayOfWeek, int iDay, int iHour, int iMinute, int iSecond, int iMilliseconds)
	{
		int[] aiValue = { iYear, iMonth, iDayOfWeek, iDay, iHour, iMinute, iSecond, iMilliseconds };
		for (int i = 0; i < aiValue.Length; i++)
			setWord(i, aiValue[i]);
	}

	public byte[] GetBytes()
	{
		return abyDate;
	}

	public int GetYear()	{ return getWord(0); }
	public int GetMonth()	{ return getWord(1); }
	public short GetDayOfWeek()	{ return (short)getWord(2); }
	public int GetDay()		{ return getWord(3); }
	public int GetHour()	{ return getWord(4); }
	public int GetMinute()	{ return getWord(5); }

	/// <summary>
	/// An unset or invalid date (year 0, month 0) gives DateTime.MinValue; the time parts are added
	/// as a span, so a millisecond value above 999 carries into the seconds.
	/// </summary>
	public DateTime GetDateTime()
	{
		int iYear = GetYear(), iMonth = GetMonth(), iDay = GetDay();
		if (iYear < 1 || iMonth < 1 || iMonth > 12 || iDay < 1 || iDay > DateTime.DaysInMonth(iYear, iMonth))
			return DateTime.MinValue;

		return new DateTime(iYear, iMonth, iDay).Add(new TimeSpan(0, GetHour(), GetMinute(), getWord(6), getWord(7)));
	}

	public string ToString(string strFormat)
	{
		return GetDateTime().ToString(strFormat);
	}
}
