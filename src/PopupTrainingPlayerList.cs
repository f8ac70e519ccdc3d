using UnityEngine;
using System.Collections.Generic;

public class PopupTrainingPlayerList : MonoBehaviour 
{
	enum eEnablePos
	{
		_None,

		// Position(포지션) 타입 변경.
		_FW,
		_MF,
		_DF,
		_GK,
		_Except_GK,

		// 추가
		_ALL = 9999
	}

	enum eGradeType
	{
		_ALL,
		_1ST,
		_2ND,
		_3RD,
		_ETC,
		_TOTAL
	}

	public GameObject goPlayerList;
	public UIReuseScrollControl _scScrollTrainingPlayer;
	public UILabel _lbPlayerCount;

	List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> m_lPlayer	 = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
	List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> m_lShowPlayer = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
	eGradeType m_eGrade;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// 트레이닝 팝업 받아오기
	/// </summary>
	CommonTableData.TrainingData m_sTrainingData;
	/// <summary>
	/// Loads the training row first, because errorCheck reads its ID and position type when the
	/// list is rebuilt below.
	/// </summary>
	public void setData( int DataID )
	{
		m_sTrainingData			= CommonTableData.I.getTrainingData( DataID );

		// 팝업 체크박스를 전체 선택으로.
		Transform subtap		= gameObject.transform.FindChild( "pl_subtap" );

		UICheckbox[] arrOption	= subtap.GetComponentsInChildren<UICheckbox>( true );
		foreach( UICheckbox option in arrOption )
		{
			// Only the checkbox whose name holds "01" (the "all grades" tab) is checked. The loop
			// stops at the first match.
			if( option.name.Contains( "01" ) == false )
				continue;

			option.Set( true );
			break;
		}

		// A null sender means "all grades" plus a full reload from the team roster.
		OnSelectGrade( null );
	}
	
	/// <summary>
	/// 팝업 선수 리스트 갱신
	/// </summary>
	void setList( bool bReset = true )
	{
		// 조건에 맞는 선수만 저장시킴.
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> lPlayer = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();

		// Grade(학년) 처리.
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTempPlayer
			= bReset ? GameInfo.Instance.listTeamInfoPlayers : m_lPlayer;

		// 리셋했다면..
		if( bReset )
			m_lPlayer.Clear();

		// On reset every player passes through errorCheck with the grade already set to _ALL.
		// m_lPlayer therefore caches every trainable player, and later grade filters only narrow
		// that cache.
		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stPlayer in ltTempPlayer )
		{
			if( errorCheck( stPlayer ) == false )
				continue;

			lPlayer.Add( stPlayer );

			// 리셋시.
			if( bReset )
				m_lPlayer.Add( stPlayer );
		}

		// The shown list is replaced by the new filtered list, never merged into it.
		m_lShowPlayer.Clear();
		m_lShowPlayer = lPlayer;
	}



	/// <summary>
	/// 트레이닝 가능한 선수인지 확인
	/// </summary>
	bool errorCheck( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stPlayer )
	{
		// 능력치
		if( m_sTrainingData.nID < 100 )
		{
			// Ability programs (ID below 100) skip players already at their maximum cost level.
			if( stPlayer.iMaxCostLevel == stPlayer.iCostLevel )
				return false;
		}

		// 성장
		if( m_sTrainingData.nID > 100 && m_sTrainingData.nID < 500 )
		{
			// Growth programs (IDs 101 to 499) accept only players aged 20 or under with cost
			// level 4 or lower. ID 100 and IDs of 500 and up get neither this check nor the one
			// above.
			if( stPlayer.iAge > 20 || stPlayer.iCostLevel > 4 )
				return false;
		}

		// 선수 포지션.
		if( CheckPosition( (eEnablePos)m_sTrainingData.nPosType, stPlayer.eBestPosAbType ) == false )
			return false;

		// 스쿼드 선수는 불가능
		if( stPlayer.isSqudPlayer() )
			return false;

		// 계약기간이 3일 이하 남은 선수는 불가능
		if( stPlayer.iLeftContractDays < 3 )
			return false;

		// 정상 상태가 아닐 경우 팝업 출력시키지 않음. (000030605)
		if( stPlayer.ePlayerState != FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_NORMAL )
			return false;

		// Grade(학년) 처리.
		switch( m_eGrade )
		{
			// Grade is read from the first team formation index: 100, 200 and 300 for the three
			// years, 999 for others. _ALL and _TOTAL filter nothing.
			case eGradeType._1ST : if( stPlayer.aiTeamFormtIndex[0] !=  100 ) return false;	break;
			case eGradeType._2ND : if( stPlayer.aiTeamFormtIndex[0] !=  200 ) return false;	break;
			case eGradeType._3RD : if( stPlayer.aiTeamFormtIndex[0] !=  300 ) return false;	break;
			case eGradeType._ETC : if( stPlayer.aiTeamFormtIndex[0] !=  999 ) return false;	break;
		}

		return true;
	}

	/// <summary>
	/// 선수 포지션 체크
	/// </summary>
	bool CheckPosition( eEnablePos eEnablePosType, FCMGameCommon.E_PlayerPosAbType posType )
	{
		// The position ranges depend on the declared order of E_PlayerPosAbType: forwards up to
		// CF, midfielders AMC to MC, defenders CD to SWP, then GK last.
		switch( eEnablePosType )
		{
			// 전체
			case eEnablePos._ALL		: return true;

			// 공격수.
			case eEnablePos._FW			: if( posType <= FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_CF ) return true; break;

			// 미드필더.
			case eEnablePos._MF			: if( posType >=  FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_AMC && posType <= FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_MC ) return true; break;
						
			// 수비수.
			case eEnablePos._DF			: if( posType >= FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_CD && posType <= FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_SWP ) return true; break;
							
			// 골키퍼.
			case eEnablePos._GK			: if( posType == FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ) return true; break;

			// DF + MF + FW
			case eEnablePos._Except_GK	: if( posType < FCMGameCommon.E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ) return true; break;
		}

		// _None and any position type missing from eEnablePos exclude every player.
		return false;
	}

	/// <summary>
	/// 팝업 선수 리스트 갱신
	/// </summary>
	void showList()
	{
		_scScrollTrainingPlayer.Clear();
		// The reuse scroll creates rows lazily and calls linkSetTraningPlayer with an index into
		// m_lShowPlayer.
		_scScrollTrainingPlayer.Init( goPlayerList, m_lShowPlayer.Count, new UIReuseScrollControl.delegateSetItemInfo( linkSetTraningPlayer ), 0.3f );

		// 선수 수 표시.
		_lbPlayerCount.text = m_lShowPlayer.Count + " / " + GameInfo.Instance.stTeamInfo.iMaxPlayerCount;
	}

	/// <summary>
	/// 선수 리스트 셋팅.
	/// </summary>
	void linkSetTraningPlayer( ref GameObject goItem, int nItemIndex )
	{
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stTeamInfo = m_lShowPlayer[ nItemIndex ];
		UIFcmLineupPlayerList uiPlayer = goItem.GetComponent<UIFcmLineupPlayerList>();
		uiPlayer.setLineUpPlayerList( stTeamInfo, UIFcmLineupPlayerList.ClickType._PLAYER_TRAINING );
	}

	/// <summary>
	/// 팝입 그레이드 선택.
	/// </summary>
	void OnSelectGrade( GameObject go )
	{
		// 기존값.
		eGradeType eSelect = eGradeType._ALL;

		// 전체 선택.
		if( go != null )
		{
			// Tab names "02" to "05" map to 1st, 2nd, 3rd and other grades. Any other name falls
			// back to _ALL without a reload.
			if( go.name.Contains( "02" ) )
				eSelect = eGradeType._1ST;

			else if( go.name.Contains( "03" ) )
				eSelect = eGradeType._2ND;

			else if( go.name.Contains( "04" ) )
				eSelect = eGradeType._3RD;

			else if( go.name.Contains( "05" ) )
				eSelect = eGradeType._ETC;
		}

		m_eGrade = eSelect;

		// 신규로 가져오지 말고 기존 리스트에서만 변경해서 표시시킴.
		// 리셋일 경우 신규로 리스트를 불러옴.
		setList( go == null );
		showList();
	}

}
