using System.Collections.Generic;

/// <summary>
/// Texts by id in every language, for the ids the Lua tables hold (TelneDor.GetString). They come
/// from the text table FCMM_STATIC_STRING_LANG, whose columns after the id are Korean, English
/// and Japanese; this build shows English, the column CommonTableData reads.
/// </summary>
public class Locale
{
	public class LocaleText
	{
		public string sKorean = string.Empty;
		public string sEnglish = string.Empty;
		public string sJapanese = string.Empty;
	}

	private static Locale instance = null;
	public static Locale Instance()
	{
		if (instance == null)
		{
			instance = new Locale();
		}

		return instance;
	}

	private const int LOCALE_ENGLISH = 2;

	public Dictionary<int, LocaleText> _dicData = new Dictionary<int, LocaleText>();

	// 1 Korean, 2 English, 3 Japanese.
	public int getLocaleType()
	{
		return LOCALE_ENGLISH;
	}

	public void Init()
	{
		_dicData.Clear();

		string[] astrLine = StaticTableLoader.Instance.ReadTable("FCMM_STATIC_STRING_LANG.dat_u");
		if (astrLine == null)
		{
			return;
		}

		// Like CommonTableData, the first (header) and the last line are not rows.
		for (int i = 1; i < astrLine.Length - 1; i++)
		{
			List<string> listCell = splitRow(astrLine[i]);
			int iID;
			if (listCell.Count < 4 || !int.TryParse(listCell[0], out iID))
			{
				continue;
			}

			LocaleText text = new LocaleText();
			text.sKorean = listCell[1];
			text.sEnglish = listCell[2];
			text.sJapanese = listCell[3];
			_dicData[iID] = text;
		}
	}

	// Comma-separated cells; a cell in double quotes may hold commas.
	private static List<string> splitRow(string strRow)
	{
		List<string> listCell = new List<string>();
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		bool bQuoted = false;
		foreach (char c in strRow)
		{
			if (c == '"')
			{
				bQuoted = !bQuoted;
			}
			else if (c == ',' && !bQuoted)
			{
				listCell.Add(sb.ToString());
				sb.Length = 0;
			}
			else
			{
				sb.Append(c);
			}
		}
		listCell.Add(sb.ToString());

		return listCell;
	}
}
