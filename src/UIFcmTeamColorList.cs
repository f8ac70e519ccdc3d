/*
 * Fills one row of the team color list. SetData writes a level-prefixed name and a description
 * trimmed per line, sets the image through UIFcmTeamColorImg and shows or hides the detail button.
 * OnShowDetail opens the team color popup with the stored id and squad type. setCheck swaps the
 * background and selection sprites.
 */
using UnityEngine;

public class UIFcmTeamColorList : MonoBehaviour {
	public UILabel lbName;
	public UILabel lbDesc;

	public UITexture texImg;

	public UISprite sprSelect;
	public UISprite sprBG;

	public UIImageButton btnDetail;

	private CommonUITeamanagement.E_SQUAD_TYPE		m_eSquadType;

	public CommonTableData.TeamColorData TeamColorData = new CommonTableData.TeamColorData();

	private bool m_bEnableSelect;

	// Use this for initialization
	void Start () {
		sprBG.gameObject.SetActive(true);
		sprSelect.gameObject.SetActive(false);
	}
	
	public void setCheck(bool bActive)
	{
		sprBG.gameObject.SetActive(!bActive);
		sprSelect.gameObject.SetActive(bActive);
	}

	void OnShowDetail()
	{
		PopupTeamColorInfo popDlg = PopupManager.popupBasic<PopupTeamColorInfo>(PopupManager.PopupType._TEAM_MANAGEMENT_TEAMCOLOR_PLAYERS);
		popDlg.setData(TeamColorData.nID, m_eSquadType);
	}

	public void SetData(CommonTableData.TeamColorData Data, bool bEnable = true, bool bSelect = false, bool bDetail = true)
	{
		// Null data hides the labels, image and detail button and keeps the previous
		// TeamColorData.
		if(Data==null)
		{
			lbName.gameObject.SetActive(false);
			lbDesc.gameObject.SetActive(false);
			texImg.gameObject.SetActive(false);
			btnDetail.gameObject.SetActive(false);
			return;
		}

		TeamColorData = Data;

		string sLevel = "Lv." + TeamColorData.iLevel.ToString();

		lbName.text = sLevel + " " + CommonTextData.I.getGameText(TeamColorData.nNameID).Replace("\n", string.Empty);

		string sDesc = string.Empty;
		// Each description line is cut to 50 characters and the lines are rejoined with the
		// platform newline. The newline is added before the cut, so it counts toward the 50.
		string[] Strs = CommonTextData.I.getGameText(TeamColorData.iDescID).Split('\n');
		for (int i = 0; i < Strs.Length; i++)
		{
			if (i > 0)
			{
				Strs[i]	= System.Environment.NewLine + Strs[i];
			}
		
			if (Strs[i].Length > 50)
			{
				Strs[i]	= Strs[i].Substring(0, 50);
			}
			
			sDesc += Strs[i];
		}
		
		lbDesc.text = sDesc;

		texImg.GetComponent<UIFcmTeamColorImg>().SetImg(TeamColorData.iResID, bEnable);

		// A disabled row dims only the name to half alpha, while SetImg switches the image to its
		// alternate state.
		lbName.alpha = bEnable ? 1f : 0.5f;

		lbName.gameObject.SetActive(true);
		lbDesc.gameObject.SetActive(true);
		texImg.gameObject.SetActive(true);
		btnDetail.gameObject.SetActive(bDetail);
		m_bEnableSelect = bSelect;
	}

	public CommonUITeamanagement.E_SQUAD_TYPE SquadType 
	{
		get { return m_eSquadType; }
		set { m_eSquadType = value; }
	}
}
