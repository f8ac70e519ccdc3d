/*
 * Declares two sequential, byte-packed data classes for team-game offers and rankings. With Pack =
 * 1 the fields sit with no padding, so their declaration order fixes the layout.
 */
using System.Runtime.InteropServices;

public class UIUFG
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class S_UFG_Offer_Step3 : CommonBase
    {
        public int offerTeamGamesType = 0;
        public int offerTeamGamesLevel = 0;
        public long bettingMoneyAmount = 0L;
        /// <summary>
        /// Each new instance gets a fixed 50-character buffer.
        /// </summary>
        public char[] offerTeamName = new char[50];
        public SYSTEMTIME matchTime = new SYSTEMTIME();
    }


    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public class S_UFG_Ranking_GameInfo : CommonBase
    {
        /// <summary>
        /// Reordering these fields changes the packed layout.
        /// </summary>
        public int[] teamId = new int[2];
        public char[] teamName1 = new char[50];
        public char[] teamName2 = new char[50];
        public int[] rankingPoint = new int[2];
        public int[] rank = new int[2];
        public SYSTEMTIME matchTime = new SYSTEMTIME();
    }
}
