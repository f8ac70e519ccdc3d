/*
 * Shows and edits one personal tactic setting for a squad, held in a two-dimensional byte table on
 * the tactics manager. SetData loads the value or a default and wires the button to OnShowList,
 * whose popup choice is written back through OnApply.
 */
using UnityEngine;

public class UITacticsPersonalTactics : MonoBehaviour {

	public UILabel		lbTitle;
	public UILabel		lbCurrent;
	public UIButtonMessage		btnChangeData;
	
	private int m_iSqudNum;
	private int m_iType;
	private int m_iValue;
	private int m_iSelectIndex;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetData( int iTitleID, int iSqudNum, int iType )
	{
		lbTitle.StringID	= iTitleID;
		m_iSqudNum = iSqudNum;
		
		m_iValue	= Tactics_Mgr.I.m_fmt.iDetailStrategyOptionPersonal[iSqudNum,iType];
		
		// Zero marks an unset entry, because real values are 1-based, so a default is computed and
		// written straight into the table.
		if( m_iValue == 0 )
		{
			m_iValue =  SetDefaultData( iType,ref Tactics_Mgr.I.m_fmt.iDetailStrategyOptionPersonal[iSqudNum,iType] );
		}
		
		lbCurrent.StringID = CommonTextData.I.getPersonalTacticsDetail( iType, m_iValue );
		
		m_iType		= iType;
		
		btnChangeData.target		= this.gameObject;
		btnChangeData.functionName	= "OnShowList";
		
		
	}
	
	private int SetDefaultData( int iType, ref byte byIn )
	{
		int iRet = 0;
		
		// Types from INFIGHTING_PRESS to WING_PRIORITY default from the attack option;
		// INFIGHTING_INTERCEPTION also uses it, offset by INFIGHTING_OFFSIDE_TRAP; other types use
		// the defence option with that offset.
		if( iType >= (int)Tactics_Mgr.TACTICS_TYPE.INFIGHTING_PRESS && iType <= (int)Tactics_Mgr.TACTICS_TYPE.WING_PRIORITY )
		{
			byIn = (byte)Tactics_Mgr.I.GetSimpleDetailTactic(false,Tactics_Mgr.I.m_fmt.iAtkSimpleStrategyOption, iType);
		}
		else if( iType == (int)Tactics_Mgr.TACTICS_TYPE.INFIGHTING_INTERCEPTION )
		{
			byIn = (byte)Tactics_Mgr.I.GetSimpleDetailTactic(true,Tactics_Mgr.I.m_fmt.iAtkSimpleStrategyOption, iType - (int)Tactics_Mgr.TACTICS_TYPE.INFIGHTING_OFFSIDE_TRAP);
		}
		else
		{
			byIn = (byte)Tactics_Mgr.I.GetSimpleDetailTactic(true,Tactics_Mgr.I.m_fmt.iDefSimpleStrategyOption, iType - (int)Tactics_Mgr.TACTICS_TYPE.INFIGHTING_OFFSIDE_TRAP);
		}
			
		iRet = byIn;
		
		return iRet;
	}
	
	
	void OnShowList( )
	{
		Popup_Dynamic popup;
		string[] sFunNames;
		int[] iTitleIDs;
		
		int iListCnt;
		// Types at or past INFIGHTING_OFFSIDE_TRAP index the defence counts after subtracting it;
		// lower types index the attack counts directly.
		iListCnt = m_iType >= (int)Tactics_Mgr.TACTICS_TYPE.INFIGHTING_OFFSIDE_TRAP ? Tactics_Mgr.I.m_DefendTacticCnt[m_iType-(int)Tactics_Mgr.TACTICS_TYPE.INFIGHTING_OFFSIDE_TRAP] : Tactics_Mgr.I.m_AttackTacticCnt[m_iType] ;
		
		popup = PopupManager.popupBasic<Popup_Dynamic>( PopupManager.PopupType._COMMON_DYNAMIC, lbTitle.text, 0, OnApply );
		
		// A count of 4 gives three entries, titled for values 1, 2 and 3.
		sFunNames = new string[iListCnt - 1];
		iTitleIDs = new int[iListCnt - 1];
		
		for( int i=0; i<iListCnt-1; i++ )
		{
			sFunNames[i] = "OnClickListPopup";
			
			iTitleIDs[i] = CommonTextData.I.getPersonalTacticsDetail( m_iType, i+1 );
		}
		
		
		popup.SetBtnPopup( this.gameObject, iTitleIDs, sFunNames );
		
		m_iSelectIndex = 0;
		
		UICheckbox[] arrUIcheckBox = popup.getGrid().GetComponentsInChildren<UICheckbox>();
		
		// Value v is ticked at index v - 1.
		arrUIcheckBox[m_iValue-1].Set( true );
		
	}
	
	void OnApply( )
	{
		if( m_iSelectIndex > 0 )
		{
			m_iValue = m_iSelectIndex;
			
			Tactics_Mgr.I.m_fmt.iDetailStrategyOptionPersonal[m_iSqudNum, m_iType] = (byte)m_iSelectIndex;
			
			lbCurrent.StringID = CommonTextData.I.getPersonalTacticsDetail( m_iType, m_iSelectIndex );
			
		}
		
	}
	
	
	void OnClickListPopup( GameObject go )
	{
		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_DYNAMIC );
		// The clicked object's name is parsed as a number and raised by one to match the 1-based
		// stored values.
		m_iSelectIndex = System.Convert.ToInt32( go.name ) + 1;
		OnApply( );
		
		Debug.Log( "OnClickListPopup" );
	}
}
