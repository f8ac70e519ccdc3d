/*
 * Shows the team's news list and opens a news item's detail popup from server replies. Start
 * requests the list, and RET3_News_List decodes the entries into m_lNews and calls setList.
 * setList rebuilds the grid rows and the unread count in NewsMGR. RET3_News_Read builds the
 * headline for NewsMGR.I.SelectNews, passes the reply to a popup and refreshes the title.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Home_News : BaseScene
{
	public GameObject	goResNewsList;
	public UIGrid		grid;
	public UILabel		lbTitle;
	public GameObject	goNoNews;
	
	List<CommonUIMain.S_NewsList> m_lNews = new List<CommonUIMain.S_NewsList>();

    protected override void Awake()
    {
        base.Awake();
        base.initTeamInfo();
        initGameNetLink();
    }

    void Start()
    {
		base.Start();
		GameNetST.N.REQ3_News_List(0);
	}
	
	protected override void Update() 
    {
        base.Update();
    }

	/// <summary>
	/// Rebuilds every row from m_lNews and counts its unread entries into NewsMGR.I.iNotRead.
	/// </summary>
	void setList()
	{
		// The unread count is recomputed from zero on each rebuild, so it matches the rows just
		// created.
		NewsMGR.I.iNotRead = 0;
		// 생성된 프리팹 제거
		AMisc.ClearTransform(grid.transform);
		
		foreach(CommonUIMain.S_NewsList sNews in m_lNews)
		{
			GameObject goNewsList 		= (GameObject)Instantiate(goResNewsList);
			AMisc.SetAttach(grid.transform, goNewsList.transform, 0, 1.0f);
			UINewsList script = goNewsList.GetComponent<UINewsList>();
			script.SetNewsData(sNews);
			
			if(sNews.sNews.iIsRead == 0)
			{
				NewsMGR.I.iNotRead++;
			}
			
			
			UIPanel panel = goNewsList.GetComponent<UIPanel>();
			
			if( panel != null)
			{
				Destroy(panel);
			}
			
			
			
		}
		
		// The title is text 52 followed by unread over total: 3 unread of 10 gives "(3/10)".
		lbTitle.text = CommonTextData.I.getGameText(52) + "(" + NewsMGR.I.iNotRead + "/" + m_lNews.Count + ")";
		
		CommonTableData.I.closeNewsData();
		
		grid.Reposition();
		
		goNoNews.SetActive(m_lNews.Count == 0 ? true : false);
	}

	public override void RET3_News_List(int iResult, BitStream val)
	{
		base.RET3_News_List(iResult, val);
		
		if(iResult != 0)
			return;
		
		int iMaxNews			= val.ReadInt();
		int iSize				= val.ReadInt();
		
		for(int i = 0; i < iSize; i++)
		{
			CommonUIMain.S_NewsList sNews 	= new CommonUIMain.S_NewsList();
			
			sNews.sNews.Read(val);
			
			int iParamSize					= 0;
			// The count is in UTF-16 characters of two bytes each, which Encoding.Unicode decodes;
			// a count of 0 leaves sParam unset.
			iParamSize 						= val.ReadInt() * 2;
			if(iParamSize > 0)
			{
				byte[] sChar 				= val.ReadBytes(iParamSize);
				sNews.sParam				= System.Text.Encoding.Unicode.GetString(sChar);
			}
			
			// Entries with no news table row are dropped. Kept ones are inserted at the front, so
			// the list ends up in reverse of the received order.
			CommonTableData.NewsData nData  = CommonTableData.I.getNewsData(sNews.sNews.iMentId);
			if(nData != null)
			{
				m_lNews.Insert(0, sNews);
			}
		}
		
		setList();
	}
	
	public override void RET3_News_Read(int iResult, BitStream val)
	{
		base.RET3_News_Read(iResult, val);
		
		if(iResult != 0)
			return;
		
		int iSize	= val.ReadInt();
		
		Debug.Log("size : " + iSize);
		
		string strNews = string.Empty;
		
        CommonUIMain.S_NewsList sNews = NewsMGR.I.SelectNews;
        // Mention 109 takes fixed text 54032; every other mention fills its headline text with the
        // ';'-separated parameters.
        if (109 != sNews.sNews.iMentId)
        {
            string[] aParam = sNews.sParam.Split(';');
            CommonTableData.NewsData nData = CommonTableData.I.getNewsData(sNews.sNews.iMentId);
            strNews = CommonTextData.I.FormatCpp(CommonTextData.I.getGameText(nData.iHeadLineID), aParam);
        }
        else
        {
            strNews = CommonTextData.I.getGameText(54032);
        }
        PopupNews109 popup = PopupManager.popupBasic<PopupNews109>(PopupManager.PopupType._NEWS_NEWS, strNews, 16055, null, 168, null);
        // The popup gets the stream positioned just after the size field.
        popup.setNewsDetail(sNews, val);
		
		lbTitle.text = CommonTextData.I.getGameText(52) + "(" + NewsMGR.I.iNotRead + "/" + m_lNews.Count + ")";

		CommonTableData.I.closeNewsData();
	}
}
