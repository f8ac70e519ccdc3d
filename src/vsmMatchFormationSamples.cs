using vsmMatchFormation;

public class vsmMatchFormationSamples
{
	/// <summary>
	/// A plain 4-4-2 (keeper, four defenders, four midfielders, two forwards, left to right) with no
	/// overlaps and no key players (9999). Each read gives a new copy, since callers change it.
	/// </summary>
	public static FmtFormation FMT_BASE_442
	{
		get
		{
			EFmtLocVertical[] aLine = { EFmtLocVertical.eFmtLocVerticalGK,
				EFmtLocVertical.eFmtLocVerticalDF, EFmtLocVertical.eFmtLocVerticalDF, EFmtLocVertical.eFmtLocVerticalDF, EFmtLocVertical.eFmtLocVerticalDF,
				EFmtLocVertical.eFmtLocVerticalMF, EFmtLocVertical.eFmtLocVerticalMF, EFmtLocVertical.eFmtLocVerticalMF, EFmtLocVertical.eFmtLocVerticalMF,
				EFmtLocVertical.eFmtLocVerticalFW, EFmtLocVertical.eFmtLocVerticalFW };
			EFmtLocHorizontal[] aSeq = { EFmtLocHorizontal.eFmtLocCenterCenter,
				EFmtLocHorizontal.eFmtLocLeft, EFmtLocHorizontal.eFmtLocCenterLeft, EFmtLocHorizontal.eFmtLocCenterRight, EFmtLocHorizontal.eFmtLocRight,
				EFmtLocHorizontal.eFmtLocLeft, EFmtLocHorizontal.eFmtLocCenterLeft, EFmtLocHorizontal.eFmtLocCenterRight, EFmtLocHorizontal.eFmtLocRight,
				EFmtLocHorizontal.eFmtLocCenterLeft, EFmtLocHorizontal.eFmtLocCenterRight };

			FmtFormation fmt = new FmtFormation();
			for (int i = 0; i < 11; i++)
			{
				fmt.loc_normal[i].line = aLine[i];
				fmt.loc_normal[i].seq = aSeq[i];
				fmt.overlap[i].ovrLoc.line = aLine[i];
				fmt.overlap[i].ovrLoc.seq = aSeq[i];
				fmt.overlap[i].ovrType = EFmtOverlapType.eFmtOvrTypeNone;
			}
			fmt.defLineAttRate = 0.5f;
			fmt.widthRate = 0.5f;
			for (int i = 0; i < fmt.iKeyPlayerUniqueIndex.Length; i++)
				fmt.iKeyPlayerUniqueIndex[i] = 9999;

			return fmt;
		}
	}
}
