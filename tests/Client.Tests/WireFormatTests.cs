/*
 * Round-trips a match-result record through BitStream by writing its fields in the record's order,
 * reading them back, and checking each value and the final read position.
 */
using System;
using Xunit;

namespace Client.Tests
{
	public class WireFormatTests
	{
		[Fact]
		public void CommonBaseReadsAPacketRecordFieldByField()
		{
			SYSTEMTIME when = new SYSTEMTIME();
			// The arguments follow SYSTEMTIME order (year, month, day of week, day, hour, minute,
			// second, milliseconds), so the 2 is absent from the expected date.
			when.SetDate(2014, 3, 2, 18, 20, 45, 7, 0);
			BitStream bs = new BitStream();
			bs.Add(4);
			bs.Add(when.GetBytes());
			bs.Add(77);
			// The name fills a fixed 100-wide field, so the read-back text is trimmed of its '\0'
			// padding.
			bs.Add("Lions", 100);
			for (int i = 1; i <= 8; i++)
				bs.Add(i * 10);
			BitStream rd = new BitStream(null, 0, false);
			rd.SetBuffer(bs.GetBytes());

			CommonUIMain.S_News2_Detail_109_MatchResult rec = new CommonUIMain.S_News2_Detail_109_MatchResult();
			rec.Read(rd);

			Assert.Equal(4, rec.iGamesType);
			Assert.Equal(new DateTime(2014, 3, 18, 20, 45, 7), rec.timeMatchTime.GetDateTime());
			Assert.Equal(77, rec.iOppTeamId);
			Assert.Equal("Lions", new string(rec.strOppTeamName).TrimEnd('\0'));
			Assert.Equal(new[] { 10, 20, 30, 40, 50, 60, 70, 80 }, new[] { rec.iOppGoal, rec.iGoal, rec.iMatchResult, rec.iIncome,
				rec.iIsLeftSideTeam, rec.iIsExtraGoal, rec.iExtraGoal, rec.iOppExtraGoal });
			// The read position must equal the sum of the written field widths, including 16 for
			// the time and 100 for the name.
			Assert.Equal(3 + 4 + 16 + 4 + 100 + 32, rd.Seek);
		}
	}
}
