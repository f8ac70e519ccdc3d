using System.Collections.Generic;
using System.Text;

/// <summary>
/// The game's texts by id (CommonTableData's FCMM_STATIC_STRING_LANG) and the names built from
/// ids. Texts made from another id sit in fixed blocks of the text table: nation names at
/// NATION_TEXT + nation id, a nation's league at NATION_LEAGUE_TEXT + nation id, competitions at
/// GAMES_TYPE_TEXT + E_GAMES_TYPE_T, cup rounds at ROUND_TEXT + k for the last 2^k teams, and
/// personal tactic options at PERSONAL_TACTICS_TEXT + type * 20 + value.
/// </summary>
public class CommonTextData
{
	private static CommonTextData instance = null;
	public static CommonTextData I
	{
		get
		{
			if (instance == null)
			{
				instance = new CommonTextData();
			}

			return instance;
		}
	}

	public enum eGameTextID
	{
		GID_2162 = 2162,
		GID_3119 = 3119,
		GID_16068 = 16068,
		GID_41142 = 41142,
	}

	private const int NATION_TEXT = 80000;
	private const int NATION_LEAGUE_TEXT = 80100;
	private const int GAMES_TYPE_TEXT = 80200;
	private const int ROUND_TEXT = 80300;
	private const int PERSONAL_TACTICS_TEXT = 83000;

	// Ability names in E_PlayerAbType_V2 order, the same texts the tactic cards show.
	private static readonly int[] m_aiStatTypeText = {
		4114, 22007, 22008, 22009,		// shoot, pass, off the ball, finish
		22022, 22023, 22024, 22025,		// tackle, positioning, marking, concentration
		22018, 22019, 22020, 22021,		// velocity, agility, stamina, strength
		4113, 22011, 2104, 22013,		// dribble, heading, technique, cross
		22014, 22015, 22016, 22017,		// decision, anticipation, determination, leadership
		22026, 22027, 22028, 22029,		// handling, communication, reflex, goal kick
	};

	public string getGameText(int iID)
	{
		return CommonTableData.I.getGameTextData(iID).Text;
	}

	public string getGameText(eGameTextID eID)
	{
		return getGameText((int)eID);
	}

	/// <summary>
	/// Fills C-style placeholders (%s, %d, %5.2f, ...) in order with the given strings; a
	/// placeholder without a string left becomes empty, and "%%" gives "%".
	/// </summary>
	public string FormatCpp(string strFormat, params string[] astrParam)
	{
		if (string.IsNullOrEmpty(strFormat))
		{
			return string.Empty;
		}

		StringBuilder sb = new StringBuilder();
		int iParam = 0;
		for (int i = 0; i < strFormat.Length; i++)
		{
			if (strFormat[i] != '%' || i + 1 >= strFormat.Length)
			{
				sb.Append(strFormat[i]);
				continue;
			}

			if (strFormat[i + 1] == '%')
			{
				sb.Append('%');
				i++;
				continue;
			}

			int j = i + 1;
			while (j < strFormat.Length && ("-+ #0123456789.".IndexOf(strFormat[j]) >= 0))
			{
				j++;
			}

			if (j < strFormat.Length && "sdiufFeEgGxXc".IndexOf(strFormat[j]) >= 0)
			{
				if (astrParam != null && iParam < astrParam.Length && astrParam[iParam] != null)
				{
					sb.Append(astrParam[iParam]);
				}
				iParam++;
				i = j;
			}
			else
			{
				sb.Append('%');
			}
		}

		return sb.ToString();
	}

	// A text shown as it is, its placeholders dropped.
	public string FormatNoAddMark(string strText)
	{
		return FormatCpp(strText);
	}

	// One line for a label: line breaks, real or written as "\n", become spaces.
	public string getPrintLineDel(string strText)
	{
		if (strText == null)
		{
			return string.Empty;
		}

		return strText.Replace("\\n", " ").Replace("\r\n", " ").Replace("\n", " ");
	}

	public string getNationText(int iNationID, bool bLeague)
	{
		return getGameText((bLeague ? NATION_LEAGUE_TEXT : NATION_TEXT) + iNationID);
	}

	// City ids count from 1 within the nation's rows of the city table.
	public string getCityText(int iNationID, int iCityID)
	{
		List<CommonTableData.CityData> listCity = CommonTableData.I.getCityData(iNationID);
		if (listCity == null || iCityID < 1 || iCityID > listCity.Count)
		{
			return string.Empty;
		}

		return getGameText(listCity[iCityID - 1].nNameID);
	}

	// The competition's name.
	public string getNextMatchText(int iGamesType)
	{
		return getGameText(GAMES_TYPE_TEXT + iGamesType);
	}

	/// <summary>
	/// The competition's name; with a division word, its level and node follow, e.g. "Amateur
	/// League Div. 2-3". The national league is named after its nation.
	/// </summary>
	public string getLeagueNameText(int iGamesType, int iGamesLevel, int iGamesNode, int iNationID, string strDivision)
	{
		if (iGamesType == (int)FCMGameCommon.E_GAMES_TYPE_T.GAMES_TYPE_NATIONALLEAGUE)
		{
			return getNationText(iNationID, true);
		}

		string strName = getNextMatchText(iGamesType);
		if (!string.IsNullOrEmpty(strDivision) && iGamesLevel > 0)
		{
			strName += " " + strDivision + " " + iGamesLevel;
			if (iGamesNode > 0)
			{
				strName += "-" + iGamesNode;
			}
		}

		return strName;
	}

	// The round a cup ended in, from the final place: 1 winner, 2 final, 3-4 semi-finals, ...
	public string getRoundNum(int iTeamRank)
	{
		if (iTeamRank < 1)
		{
			return string.Empty;
		}

		int k = 0;
		while ((1 << k) < iTeamRank)
		{
			k++;
		}

		return getGameText(ROUND_TEXT + k);
	}

	public string getStatTypeName(int iAbType)
	{
		if (iAbType < 0 || iAbType >= m_aiStatTypeText.Length)
		{
			return string.Empty;
		}

		return getGameText(m_aiStatTypeText[iAbType]);
	}

	// Text id of option iValue (from 1) of personal tactic iType.
	public int getPersonalTacticsDetail(int iType, int iValue)
	{
		return PERSONAL_TACTICS_TEXT + iType * 20 + iValue;
	}

	/// <summary>
	/// Counts the outfield players per line, back to front, e.g. "4-2-3-1".
	/// </summary>
	public string getStringOfFormation(vsmMatchFormation.FmtFormation fmt)
	{
		vsmMatchFormation.EFmtLocVertical[] aeLine = {
			vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDF,
			vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDM,
			vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalMF,
			vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalAM,
			vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalFW,
		};

		List<string> listCount = new List<string>();
		foreach (vsmMatchFormation.EFmtLocVertical eLine in aeLine)
		{
			int iCount = 0;
			foreach (vsmMatchFormation.FmtLocation loc in fmt.loc_normal)
			{
				if (loc != null && loc.line == eLine)
				{
					iCount++;
				}
			}

			if (iCount > 0)
			{
				listCount.Add(iCount.ToString());
			}
		}

		return string.Join("-", listCount.ToArray());
	}
}
