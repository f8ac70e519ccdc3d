/*
 * A news-list row. SetNewsData stores the record and fills the title, the MM-dd date and the read
 * or unread background and icon. Clicking calls OnRead, which lowers the manager's unread counter
 * for an unread item, marks the copy read, redraws the row, makes it the selected news and sends
 * the read request.
 */
using UnityEngine;

public class UINewsList : MonoBehaviour {

    public GameObject[] agoBG;          //백그라운드.  [0] : 안읽음, [1] : 읽음
    public GameObject[] agoIcon;        //아이콘.      [0] : 안읽음, [1] : 읽음
    public UILabel lbDate;              //날짜.
    public UILabel lbTitle;             //타이틀

    CommonUIMain.S_NewsList stBaseData = new CommonUIMain.S_NewsList(); //데이터
    
    void Start () {
	
	}

    void Update () {
	
	}

    void OnClick()
    {
        OnRead();
    }


    //데이터 셋팅.
    public void SetNewsData(CommonUIMain.S_NewsList stNews)
    {
        //데이터 저장.
        stBaseData = stNews;

        //내용 갱신중.
        string strTemp = string.Empty;

        // Ment id 109 uses fixed game text 54032. Every other id looks up its headline text id in
        // the news table and fills its placeholders with the parameters split on ';'.
        if (stNews.sNews.iMentId != 109)
        {
            string[] strParam = stNews.sParam.Split(';');
            CommonTableData.NewsData NData = CommonTableData.I.getNewsData(stNews.sNews.iMentId);
            strTemp = CommonTextData.I.FormatCpp(CommonTextData.I.getGameText(NData.iHeadLineID) , strParam);
        }
        else
        {
            strTemp = CommonTextData.I.getGameText(54032);
        }

        lbTitle.text = strTemp;

        lbDate.text = stNews.sNews.timeReportingTime.GetDateTime().ToString("MM-dd");

        // Any nonzero iIsRead counts as read.
        bool bIsRead = stNews.sNews.iIsRead == 0 ? false : true; 
        agoBG[0].SetActive(!bIsRead);
        agoBG[1].SetActive(bIsRead);

        //뉴스 리스트 아이콘 갱신.
        agoIcon[0].SetActive(!bIsRead);
        agoIcon[1].SetActive(bIsRead);
    }

    void OnRead()
    {
        if (stBaseData.sNews.iIsRead == 0)
        {
            // The counter is only lowered for an item still marked unread and is clamped at zero.
            if (NewsMGR.I.iNotRead > 0)
            {
                NewsMGR.I.iNotRead--;
            }
            else
            {
                NewsMGR.I.iNotRead = 0;
            }
        }


        // Always sets 1, so later clicks on the same row no longer reach the decrement above.
        stBaseData.sNews.iIsRead = stBaseData.sNews.iIsRead == 0 ? 1 : 1;
        SetNewsData(stBaseData);
        CommonTableData.I.closeNewsData();

        NewsMGR.I.SelectNews = stBaseData;

        GameNetST.N.REQ3_News_Read(stBaseData.sNews.iNewsId, stBaseData.sNews.iMentId);
    }
}
