/*
 * Three checks with fixed inputs. A 4-4-2 formation, changed in a few fields, goes through
 * AMisc.FmtEncodeFormation and back through FmtDecodeFormation, and must keep its positions,
 * captains, overlaps and options. Each simple attack and defence preset, applied through the
 * Tactics_Mgr singleton, must fill personal tactics with values its list can show. Match start
 * bytes built by hand in a BitStream are given to LiveMatchProcess.setMatchData, and its score,
 * team info and players are then read back.
 */
using System;
using System.Text;
using vsmMatchFormation;
using Xunit;
using static vsmDetailTactics;

namespace Client.Tests
{
	public class FormationTests
	{
		const EFmtLocVertical GK = EFmtLocVertical.eFmtLocVerticalGK, DF = EFmtLocVertical.eFmtLocVerticalDF,
			MF = EFmtLocVertical.eFmtLocVerticalMF, FW = EFmtLocVertical.eFmtLocVerticalFW;

		[Fact]
		public void Default442EncodesAndDecodesToTheSamePositionsAndPlayers()
		{
			FmtFormation fmt = vsmMatchFormationSamples.FMT_BASE_442;
			// The captain as Tactics_Assign stores it: line in the low byte, seq in the high byte.
			fmt.iKeyPlayerUniqueIndex[0] = (uint)CommonBase.MAKEWORD((byte)DF, (byte)EFmtLocHorizontal.eFmtLocCenterLeft);
			fmt.iKeyPlayerUniqueIndex[22] = 0xFFFFFFFEu;
			fmt.overlap[3].ovrLoc.line = MF;
			fmt.overlap[3].ovrType = EFmtOverlapType.eFmtOvrTypeAlways;
			fmt.iDetailPersonalSetPieceOption[10, 5] = 15;
			fmt.stAutoChange.iIsAllOptionEnable = 1;
			fmt.stAutoChange.astAutoChangeSet[5].iChangeOption[5] = 48;

			FmtFormation back = AMisc.FmtDecodeFormation(AMisc.FmtEncodeFormation(fmt));

			// The back four and the midfield four take seqs 0, 1, 3 and 4 and leave 2 free, which
			// is the keeper's. The two forwards take 1 and 3.
			EFmtLocVertical[] lines = { GK, DF, DF, DF, DF, MF, MF, MF, MF, FW, FW };
			int[] seqs = { 2, 0, 1, 3, 4, 0, 1, 3, 4, 1, 3 };
			for (int i = 0; i < 11; i++)
			{
				Assert.Equal(lines[i], back.loc_normal[i].line);
				Assert.Equal(seqs[i], (int)back.loc_normal[i].seq);
				Assert.Equal(fmt.overlap[i].ovrLoc.line, back.overlap[i].ovrLoc.line);
				Assert.Equal(fmt.overlap[i].ovrLoc.seq, back.overlap[i].ovrLoc.seq);
				Assert.Equal(fmt.overlap[i].ovrType, back.overlap[i].ovrType);
			}
			Assert.Equal(fmt.iKeyPlayerUniqueIndex, back.iKeyPlayerUniqueIndex);
			// Slot 1 is not set by this test. With the check above, this means the input sample
			// already holds 9999 there and the round trip keeps it.
			Assert.Equal(9999u, back.iKeyPlayerUniqueIndex[1]);
			// Three decimal places are compared, so the encoded rates may lose some precision and
			// still pass.
			Assert.Equal(0.5f, back.defLineAttRate, 3);
			Assert.Equal(0.5f, back.widthRate, 3);
			Assert.Equal(fmt.iDetailPersonalSetPieceOption, back.iDetailPersonalSetPieceOption);
			Assert.Equal(1, back.stAutoChange.iIsAllOptionEnable);
			Assert.Equal(48, back.stAutoChange.astAutoChangeSet[5].iChangeOption[5]);
		}

		[Fact]
		public void EverySimplePresetGivesPersonalTacticsTheListCanShow()
		{
			Tactics_Mgr mgr = Tactics_Mgr.I;
			// Presets 0 to 5 are tried, each for attack and defence together.
			for (int p = 0; p < 6; p++)
			{
				FmtFormation fmt = new FmtFormation();
				fmt.iAtkSimpleStrategyOption = p;
				fmt.iDefSimpleStrategyOption = p;
				mgr.SetChkPrivateTacticAtt(ref fmt, true);
				mgr.SetChkPrivateTacticDef(ref fmt, true);
				for (int col = 0; col < 29; col++)
				{
					// Columns 0 to 13 are counted by m_AttackTacticCnt[col] and columns 20 to 28
					// by m_DefendTacticCnt[col - 20]. For example, column 22 reads
					// m_DefendTacticCnt[2]. Columns 14 to 19 are skipped.
					if (col > 13 && col < 20)
						continue;
					// UITacticsPersonalTactics lists count - 1 choices and ticks choice value - 1.
					int count = col < 20 ? mgr.m_AttackTacticCnt[col] : mgr.m_DefendTacticCnt[col - 20];
					int value = fmt.iDetailStrategyOptionPersonal[4, col];
					// With a count of 4, only the values 1, 2 and 3 pass.
					Assert.InRange(value, 1, count - 1);
				}
			}
		}

		[Fact]
		public void MatchStartDataGivesEachPlayerHisFormationSlot()
		{
			// Each team gets a 50-character UTF-16 name, 20 ints, the encoded formation and 18
			// players. Each player has an id, a 50-character name, a byte and 8 ints. After both
			// teams come the two scores and the half flag.
			BitStream bs = new BitStream(false);
			for (int t = 0; t < 2; t++)
			{
				bs.Add(Encoding.Unicode.GetBytes(("Team" + t).PadRight(50, '\0')));
				for (int i = 0; i < 20; i++)
					bs.Add(t * 100 + i);
				bs.Add(AMisc.FmtEncodeFormation(vsmMatchFormationSamples.FMT_BASE_442));
				for (int p = 0; p < 18; p++)
				{
					// Team 1's player 10 gets the id 1000 * 2 + 10 = 2010, which is the id looked
					// up below.
					bs.Add(1000 * (t + 1) + p);
					bs.Add(Encoding.Unicode.GetBytes(("P" + p).PadRight(50, '\0')));
					bs.Add((byte)p);
					for (int k = 0; k < 8; k++)
						bs.Add(k);
				}
			}
			// Score 2 to 1, then a first-half flag of 1.
			bs.Add(2);
			bs.Add(1);
			bs.Add(1);

			LiveMatchProcess.I.setMatchData(bs.GetBytes());

			GSIM_VSM_RESULT_T res = LiveMatchProcess.I.resultData;
			Assert.Equal(new int[] { 2, 1 }, res.score);
			Assert.Equal(1, res.bIsFirstHalf);
			Assert.Equal("Team1", new string(res.teamResult[1].m_TeamInfo.name).TrimEnd('\0'));
			// 119 is team 1's last header int, 1 * 100 + 19.
			Assert.Equal(119, res.teamResult[1].m_TeamInfo.emblem.l4_y);
			CFCMPlayerInfo right = LiveMatchProcess.I.getPlayer(2010);
			Assert.Equal("P10", new string(right.name).TrimEnd('\0'));
			// 7 is the last of the eight ints 0 to 7 written for each player.
			Assert.Equal(7, right.ab_dailyCondition);
			// The byte written for player 10 is 10. In the first test's tables, loc_normal[10] of
			// the 4-4-2 is the forward with seq 3, checked here as CenterRight.
			FmtLocation loc = res.teamResult[1].m_TeamInfo.fmt.loc_normal[right.sqnum];
			Assert.Equal(FW, loc.line);
			Assert.Equal(EFmtLocHorizontal.eFmtLocCenterRight, loc.seq);
			// Team 0 lists all 18 players written for it.
			Assert.Equal(18, LiveMatchProcess.I.m_dicPlayer[0].Count);
		}
	}
}
