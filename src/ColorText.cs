/*
 * Wraps text in bracketed color markup: getColorText uses the enum's integer value as an index
 * into a hex color table, prefixes "[color]" and appends the "[-]" closing tag.
 */
using UnityEngine;

public class ColorText
{
    public enum ColorType
    {
        /// <summary>
        /// _INIT and _WHITE both equal 0, so they pick the same first table entry.
        /// </summary>
        _INIT = 0,
        _WHITE = 0,
        _GRAY,
        _VIOLET,
        _BLUE,
        _BLACK,
        _SKY_BLUE,
        _GREEN,
        _RED,
        _YELLOW,
    }

    static string[] m_arrstrColor = new string[]
        {
	        "ffffff",
	        "969696",
	        "a7b1fa",
	        "0044cd",
            "000000",
	        "73e0ff",
	        "72d757",
	        "ff5757",
	        "ffc342",
        };

    static public string getColorText(ColorType eColorType, string strText)
    {
        int nTypeIndex = (int)eColorType;

        string strHead = string.Format("[{0}]", m_arrstrColor[nTypeIndex] );
        string szResult = strHead + strText + "[-]";

        return szResult;
    }
}
