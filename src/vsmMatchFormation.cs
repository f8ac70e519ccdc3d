/*
 * Types of a team formation: each slot's place on the pitch grid, its overlap target and the
 * automatic substitution sets, gathered in FmtFormation. The constructors of FmtFormation and
 * PLAYER_AUTO_CHANGE create every nested object, so callers such as vsmMatchFormationSamples set
 * slot fields directly, without null checks.
 */
namespace vsmMatchFormation
{
	// Lines from the front: line * 5 + seq is the pitch grid index, the keeper alone on 25.
	public enum EFmtLocVertical
	{
		eFmtLocVerticalFW,
		eFmtLocVerticalAM,
		eFmtLocVerticalMF,
		eFmtLocVerticalDM,
		eFmtLocVerticalDF,
		eFmtLocVerticalGK
	}

	public enum EFmtLocHorizontal
	{
		eFmtLocLeft,
		eFmtLocCenterLeft,
		eFmtLocCenterCenter,
		eFmtLocCenterRight,
		eFmtLocRight
	}

	public enum EFmtOverlapType
	{
		eFmtOvrTypeNone,
		eFmtOvrTypeAlways
	}

	public enum EFmtAttDefLine
	{
	}

	public class FmtLocation
	{
		public EFmtLocVertical line;
		public EFmtLocHorizontal seq;
	}

	public class FmtOverlapping
	{
		/// <summary>
		/// Created with the object, so an overlap's target can be set field by field at once.
		/// </summary>
		public FmtLocation ovrLoc = new FmtLocation();
		public EFmtOverlapType ovrType;
	}

	public class PLAYER_AUTO_CHANGE_SET
	{
		public int iChangeSetEnabled;
		public int[] iChangeOption = new int[6];
	}

	public class PLAYER_AUTO_CHANGE
	{
		public int iIsAllOptionEnable;
		public PLAYER_AUTO_CHANGE_SET[] astAutoChangeSet = new PLAYER_AUTO_CHANGE_SET[6];

		/// <summary>
		/// Fills all six sets, so each set's flag and options start at 0.
		/// </summary>
		public PLAYER_AUTO_CHANGE()
		{
			for (int i = 0; i < astAutoChangeSet.Length; i++)
				astAutoChangeSet[i] = new PLAYER_AUTO_CHANGE_SET();
		}
	}

	/// <summary>
	/// The formation of the 11 starting slots (slot 0 is the keeper) with its tactics, in the field
	/// order and array sizes that AMisc.FmtEncodeFormation writes.
	/// </summary>
	public class FmtFormation
	{
		public FmtLocation[] loc_normal = new FmtLocation[11];
		public FmtOverlapping[] overlap = new FmtOverlapping[11];
		public EFmtAttDefLine attLine;
		public EFmtAttDefLine defLine;
		public float overlapLine;
		public float defLineAttRate;
		public float widthRate;
		public int iAtkSimpleStrategyOption;
		public int iDefSimpleStrategyOption;
		public byte[] iDetailStrategyOption = new byte[40];
		/// <summary>
		/// One row per slot, as in loc_normal, with the same 40 option columns as
		/// iDetailStrategyOption.
		/// </summary>
		public byte[,] iDetailStrategyOptionPersonal = new byte[11, 40];
		public byte[] iDetailTeamSetPieceOption = new byte[6];
		public byte[,] iDetailPersonalSetPieceOption = new byte[11, 6];
		public uint[] iKeyPlayerUniqueIndex = new uint[23];
		public PLAYER_AUTO_CHANGE stAutoChange = new PLAYER_AUTO_CHANGE();

		/// <summary>
		/// One loop creates both per-slot arrays, so loc_normal and overlap must keep the same
		/// length; a shorter overlap array would throw IndexOutOfRangeException.
		/// </summary>
		public FmtFormation()
		{
			for (int i = 0; i < loc_normal.Length; i++)
			{
				loc_normal[i] = new FmtLocation();
				overlap[i] = new FmtOverlapping();
			}
		}
	}
}
