using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// News detail popup. Mention 109 (matches played while away) lists the match results read from
/// the reply; any other mention shows its table detail texts filled with the news parameters.
/// </summary>
public class PopupNews109 : MonoBehaviour
{
	private const int NEWS_MENT_MATCH_RESULT = 109;

	public UILabel		lbDetail;

	public void setNewsDetail(CommonUIMain.S_NewsList sNews, BitStream val)
	{
		System.Text.StringBuilder sbDetail = new System.Text.StringBuilder();

		if (sNews.sNews.iMentId == NEWS_MENT_MATCH_RESULT)
		{
			CommonUIMain.S_News2_Detail_109 stDetail = new CommonUIMain.S_News2_Detail_109();
			List<CommonUIMain.S_News2_Detail_109_MatchResult> listResult = new List<CommonUIMain.S_News2_Detail_109_MatchResult>();
			AMiscPacket.News_Read_Detail_109(stDetail, listResult, val);

			// One line per match: "MM-dd HH:mm opponent goal : opponent goal", extra-time goals
			// in brackets.
			foreach (CommonUIMain.S_News2_Detail_109_MatchResult stResult in listResult)
			{
				sbDetail.Append(stResult.timeMatchTime.GetDateTime().ToString("MM-dd HH:mm"));
				sbDetail.Append(" ").Append(new string(stResult.strOppTeamName).TrimEnd('\0'));
				sbDetail.Append(" ").Append(stResult.iGoal).Append(" : ").Append(stResult.iOppGoal);
				if (stResult.iIsExtraGoal != 0)
					sbDetail.Append(" (").Append(stResult.iExtraGoal).Append(" : ").Append(stResult.iOppExtraGoal).Append(")");
				sbDetail.Append("\n");
			}
		}
		else
		{
			string[] aParam = (sNews.sParam == null) ? new string[0] : sNews.sParam.Split(';');
			CommonTableData.NewsData nData = CommonTableData.I.getNewsData(sNews.sNews.iMentId);
			if (nData != null)
			{
				foreach (int iDetailID in nData.iDetailID)
				{
					if (iDetailID > 0)
						sbDetail.Append(CommonTextData.I.FormatCpp(CommonTextData.I.getGameText(iDetailID), aParam)).Append("\n");
				}
			}
		}

		lbDetail.text = sbDetail.ToString().TrimEnd('\n');
	}
}
