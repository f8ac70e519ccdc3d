//@DaemonInclude

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;




/// <summary>
/// Shows the team's players in tabs (major, minor, third, other) through a reusable scroll list and
/// drives the per-player actions: moving a player to another tab, release and contract renewal.
/// Each tab build copies GameInfo.Instance.listTeamInfoPlayers, sorts the copy with the current
/// comparer, keeps the players whose aiTeamFormtIndex[0] matches the tab, and hands the count and a
/// row-binding callback to the scroll control. The selection lives in the static
/// ltSelectPlayerList; the action button opens a single-player popup whose buttons call methods of
/// this component by name, or a multi-select popup for several players. The public set*Chg methods
/// apply a result to GameInfo's list and, when their countdown argument is 0, rebuild the current
/// tab with the current sort.
/// </summary>
public class TeamManagementPlayers : SubMonoBehaviour  {

	public	const	int				SELECT_PLAYER_MAX		= 10;

	public	const	int				POP_INDEX				= 0;

	/// <summary>
	/// _INIT means no tab is built. The setInit* methods skip a tab that is already current, so
	/// callers set _INIT first to force a rebuild.
	/// </summary>
	private	enum PlayerTypeTab {
		_INIT	 = 0,       // 0
		_MAJOR,             // 1
		_MINOR,             // 2
		_3RD,               // 3
        _ETC,               // 4
	};

	public	GameObject				_goResPlayerCheckBoxList;
	public	GameObject				_goResPlayerPic;
	public	UIReuseScrollControl	_scPlayerScrollControl;
	public	UILabel					_lbSortName;
   public   UILabel                 _lbPlayerCount;

	public	UICheckbox				cbStartTap;

	public	UIImageButtonActive		_activeBtnPlayerManage;

	/// <summary>
	/// Static, so every instance shares one selection. Update reads its count for the action
	/// button, single-player actions read element 0, and each tab build empties it.
	/// </summary>
	public static List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltSelectPlayerList = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();

	/// <summary>
	/// The tab currently shown. The setInit* guards compare against it, and setPlayerTypeSort uses
	/// it to rebuild the same tab.
	/// </summary>
	private PlayerTypeTab						m_ePlayerTypeTab;
	/// <summary>
	/// Sorted, filtered copies for the current tab. linkSetTeamInfoPlayer indexes it by scroll item
	/// index, so its count must stay equal to the count given to the scroll control.
	/// </summary>
	private	List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>	m_ltSortClonePlayerList	 = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
	/// <summary>
	/// Replaced by each tab click (contract order) and by each sort option in the sort popup.
	/// </summary>
	private IComparer<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>
												m_sortComparePlayerList	 = new Home_TeamManagement.sortContractPlayer();
	/// <summary>
	/// Holds the card made for the release or renewal confirmation. It is cleared before each new
	/// card, so it keeps at most one.
	/// </summary>
	private	List<UIFcmTeamSmallCard>			m_ltscPlayerSmallCard	 = new List<UIFcmTeamSmallCard>();

	public	GameObject						_goCaptainWarning;

	/// <summary>
	/// Text id for the sort label. A value of 0 is turned into 3005 (contract) when the label is
	/// set.
	/// </summary>
	private int m_nSortStringID;


	public static EventProcess.EventProcessFunction eventReqRepeatFunc = null;
	/// <summary>
	/// Called by setPlayerTeamKindMulti. One of the setPlayerTeamKindMulti* setters must assign it
	/// first. eventReqRepeatFunc is assigned the same handler alongside it.
	/// </summary>
	private EventProcess.EventProcessFunction eventProcessMultiFunc;
	
	private void Awake()
	{
	}
	
 protected virtual void Start()
	{
		base.Start();
	}
	
	private void Update()
	{
		// Runs every frame, so the action button follows the selection count without explicit
		// refresh calls.
		if( ltSelectPlayerList.Count > 0 )
		{
			_activeBtnPlayerManage.setActive( true );
		}
		else
		{
			_activeBtnPlayerManage.setActive( false );
		}
	}
	
	private void OnEnable()
	{
		// Skips setup until the inherited m_bIsStartFunc flag is true.
		if( !m_bIsStartFunc)
		{
			return;
		}

		//	default 주전
		m_ePlayerTypeTab = PlayerTypeTab._INIT;
		// Because the tab was just reset to _INIT, setInitMajor's guard does not skip. The major
		// list is rebuilt on every enable, even if it was the last tab shown.
		eventClickMajor();

		if( TeamManagementMGR.I.m_goCardClone != null )
		{
			TeamManagementMGR.I.m_goCardClone.gameObject.SetActive( false );
		}

		setPlayerCount();

		TutorialManager.showInitialTutorial( TutorialManager.TutorialType._PLAYER, null, 0.3f );

		// 경고 해제
		_goCaptainWarning.SetActive(false);
		Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._MANAGEMENT;
	}

    private void setPlayerCount()
    {
        if (_lbPlayerCount != null)
        {
            // Shows the roster size against the maximum, e.g. 18 players of 25 gives "18 / 25".
            _lbPlayerCount.text = GameInfo.Instance.listTeamInfoPlayers.Count + " / " + GameInfo.Instance.stTeamInfo.iMaxPlayerCount;
        }
    }

	// 주전
	public void eventClickMajor()
	{
		// Ticks the first tab's checkbox so the tab UI matches when this is called from code, as
		// OnEnable does.
		cbStartTap.Set( true );

		// Every tab switch restarts from contract order.
		m_sortComparePlayerList	 = new Home_TeamManagement.sortContractPlayer();

		setInitMajor();
	}

	// 후보
	public void eventClickMinor()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortContractPlayer();

		setInitMinor();
	}

	// 3군
	public void eventClick3rd()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortContractPlayer();

		setInit3rd();
	}

    // 기타
	public void eventClickEtc()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortContractPlayer();

		setInitEtc();
	}

	/// <summary>
	/// No selection does nothing; exactly one player opens the single-action popup; two or more
	/// open the multi-select popup.
	/// </summary>
	public void eventClickAction()
	{
		int		nSelectPlayers	= ltSelectPlayerList.Count;

		if( nSelectPlayers == 0 )
		{
			return;
		}

		if( nSelectPlayers > 1 )
		{
			popupPlayerTeamMultiSelect();
		}
		else
		{
			popupPlayerTeamKindOnce();
		}
	}

	public void eventClickSort()
	{
		popupPlayerTypeSort();
	}

	private void setMajorPlayersList()
	{
		setPlayersList( TeamManagementMGR.ePlayerListType._MAJOR, m_sortComparePlayerList );
	}

	private void setMinorPlayersList()
	{
		setPlayersList( TeamManagementMGR.ePlayerListType._MINOR, m_sortComparePlayerList );
	}

	private void set3rdPlayersList()
	{
		setPlayersList( TeamManagementMGR.ePlayerListType._3RD, m_sortComparePlayerList );
	}

    private void setEtcPlayersList()
    {
        setPlayersList(TeamManagementMGR.ePlayerListType._ETC, m_sortComparePlayerList);
    }

    private void setInitMajor()
	{
		// Clicking the tab already shown neither clears nor rebuilds it.
		if( m_ePlayerTypeTab == PlayerTypeTab._MAJOR )
		{
			return;
		}

		clearPlayersList();

		// The list is cleared at once and rebuilt 0.1 s later through Invoke. The string must
		// match the method name exactly, or the rebuild silently never runs. The tab is marked
		// current before that delayed call fires.
		Invoke( "setMajorPlayersList", 0.1f );

		m_ePlayerTypeTab = PlayerTypeTab._MAJOR;
	}

	private void setInitMinor()
	{
		if( m_ePlayerTypeTab == PlayerTypeTab._MINOR )
		{
			return;
		}

		clearPlayersList();

		Invoke( "setMinorPlayersList", 0.1f );

		m_ePlayerTypeTab = PlayerTypeTab._MINOR;
	}

	private void setInit3rd()
	{
		if( m_ePlayerTypeTab == PlayerTypeTab._3RD )
		{
			return;
		}

		clearPlayersList();

		Invoke( "set3rdPlayersList", 0.1f );

		m_ePlayerTypeTab = PlayerTypeTab._3RD;
	}

    private void setInitEtc()
    {
        if (m_ePlayerTypeTab == PlayerTypeTab._ETC)
        {
            return;
        }

        clearPlayersList();

        Invoke("setEtcPlayersList", 0.1f);

        m_ePlayerTypeTab = PlayerTypeTab._ETC;
    }
	/**	
	* 선수 리스트를 분류해서 셋팅한다. 
	* @param ePlayerListType	분류 타입
	**/
	private void setPlayersList( TeamManagementMGR.ePlayerListType ePlayerListType, IComparer<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> sortPlayerList )
	{
		// The enum's numeric value is compared directly with each player's first formation index.
		int			nPlayerListType = (int)ePlayerListType;
		int			nTeamFormationIndex;                         // 쿼리를 돌면서 팀포메이션 인덱스를 담을 변수

		m_ltSortClonePlayerList.Clear();
		// Rebuilding a tab drops the whole selection, so switching tabs or re-sorting unchecks
		// everyone.
		ltSelectPlayerList.Clear();

        // Sorting the returned list leaves the order of GameInfo's own list untouched.
        List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltClonePlayers = cloneTeamInfoPlayers( GameInfo.Instance.listTeamInfoPlayers ); //클론 리스트 가져오자
        ltClonePlayers.Sort( sortPlayerList );

		// 원하는 타입만 새롭게 만든 리스트에 넣자.
        foreach ( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stClonePlayers in ltClonePlayers )
		{
			nTeamFormationIndex = stClonePlayers.aiTeamFormtIndex[0];
			// A list type whose value is 100 keeps every player with index 100 or below. Any other
			// type keeps only an exact match, e.g. type 2 keeps players whose index[0] is 2.
			if( nPlayerListType == 100 )
			{
				if( nTeamFormationIndex > 100 )			// 100보다 높으면 나감
				{
					continue;
				}
			}
			else if( nPlayerListType != nTeamFormationIndex )		// 전달파라미터에 해당되지 않는 포메이션인덱스면 나감
			{
				continue;
			}

			m_ltSortClonePlayerList.Add( stClonePlayers );
		}

		// 새롭게 만든 리스트에 데이터가 있는 상태에서 ScrollControl에 필요한 갯수만큼 셋팅하자
		_scPlayerScrollControl.Init( _goResPlayerCheckBoxList, m_ltSortClonePlayerList.Count, linkSetTeamInfoPlayer );
	}

	/// <summary>
	/// Binds one row to its player and, when that player is found in ltSelectPlayerList by Equals,
	/// marks the row as selected. Rows are re-bound this way after setCheckClear calls UpdateShow.
	/// </summary>
	private void linkSetTeamInfoPlayer( ref GameObject goItem, int nItemIndex )
	{
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stClonePlayers = m_ltSortClonePlayerList[ nItemIndex ];

		UIFcmPlayersPlayerList	ucTeamFormation	 = goItem.GetComponent<UIFcmPlayersPlayerList>();
		ucTeamFormation.setPlayersPlayerList( stClonePlayers );

        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stSelectPlayers in ltSelectPlayerList)
		{
			if( stSelectPlayers.Equals( ucTeamFormation.teamPlayerInfo ) )
			{
				ucTeamFormation.useSelect();
			}
		}
	}

    /// <summary>
    /// Returns a new list with one AMisc.CopyData result per entry, in the same order.
    /// </summary>
    private List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> cloneTeamInfoPlayers( List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTeamInfoPlayers )
    {
        List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltCloneTeamInfoPlayers = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
        ltCloneTeamInfoPlayers.Clear();

        //팀 구성원 정보
        foreach (CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamInfoPlayer in ltTeamInfoPlayers)
        {
            CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 playerInfo = AMisc.CopyData<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>(teamInfoPlayer);

            ltCloneTeamInfoPlayers.Add(playerInfo);
        }

        return ltCloneTeamInfoPlayers;
    }

	private void clearPlayersList()
	{	
		_scPlayerScrollControl.Clear();
	}

	private void clearPlayersSmallCardList()
	{	
		AMisc.clearMonoBehaviourList<UIFcmTeamSmallCard>( ref m_ltscPlayerSmallCard );
	}

	/// <summary>
	/// Empties the shared selection and re-binds the visible rows so their selection marks drop.
	/// </summary>
	public void setCheckClear()
	{
		ltSelectPlayerList.Clear();

		_scPlayerScrollControl.UpdateShow();
	}

	/// <summary>
	/// Moves the first player whose id matches to nTeamKind by writing all three formation slots;
	/// the tab filter reads slot 0. A nonzero nRefreshCountDown skips the rebuild, so a batch of
	/// changes can refresh once, on the call that passes 0.
	/// </summary>
	public void setPlayerKindChg( int nPlayerID, int nTeamKind, int nRefreshCountDown = 0 )
	{
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTargetList	 = GameInfo.Instance.listTeamInfoPlayers;

		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stPlayer in ltTargetList )
		{
			if( nPlayerID == stPlayer.iPlayerID )
			{
				stPlayer.aiTeamFormtIndex[0] = nTeamKind;
				stPlayer.aiTeamFormtIndex[1] = nTeamKind;
				stPlayer.aiTeamFormtIndex[2] = nTeamKind;
				break;
			}
		}

		if( nRefreshCountDown == 0 )
		{
			setPlayerTypeSort();
		}
	}

	public void setPlayerReleaseChg( int nPlayerID, int nRefreshCountDown = 0 )
	{
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTargetList	 = GameInfo.Instance.listTeamInfoPlayers;

		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stPlayer in ltTargetList )
		{
			if( nPlayerID == stPlayer.iPlayerID )
			{
				// break immediately follows Remove, so the loop stops before the enumerator moves
				// over the changed list.
				ltTargetList.Remove( stPlayer );
				break;
			}
		}

		if( nRefreshCountDown == 0 )
		{
			// The roster count label is refreshed only for a release, since only a release changes
			// the list length.
			setPlayerCount();
			setPlayerTypeSort();
			TeamManagementMGR.I.m_teamMenu._scTeamManagementPlayers.setCheckClear();
		}
	}

	public void setPlayerRenewalChg( int iPlayerID, int nRefreshCountDown = 0 )
	{
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTargetList	 = GameInfo.Instance.listTeamInfoPlayers;

		foreach( CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stPlayer in ltTargetList )
		{
			if( iPlayerID == stPlayer.iPlayerID )
			{
				// Renewal extends the contract by 30 days and raises condition by 20, e.g. 5 days
				// left becomes 35. It also resets the state to normal.
				stPlayer.iLeftContractDays	+= 30;
				stPlayer.iDaily_Condition	+= 20;
				stPlayer.ePlayerState		 = FCMGameCommon.E_PlayerState_V2.PLAYER_STATE_NORMAL;
				break;
			}
		}

		if( nRefreshCountDown == 0 )
		{
			setPlayerTypeSort();
			TeamManagementMGR.I.m_teamMenu._scTeamManagementPlayers.setCheckClear();
		}
	}

	private List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> getSelectTeamInfoPlayer( List<UIFcmPlayersPlayerList> ltSelectPlayerList )
	{
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> ltTeamInfoPlayer	 = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
		ltTeamInfoPlayer.Clear();

		foreach( UIFcmPlayersPlayerList ucPlayersPlayerList in ltSelectPlayerList )
		{
			ltTeamInfoPlayer.Add( ucPlayersPlayerList.teamPlayerInfo );
		}

		return ltTeamInfoPlayer;
	}

	//============= [이벤트] 선수 정렬 타입 ==============
	private	void setContract()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortContractPlayer();
		m_nSortStringID			 = 3005;
	}

	private	void setAge()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortAgePlayer();
		m_nSortStringID			 = 3006;
	}

	private	void setLevel()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortLevelPlayer();
		m_nSortStringID			 = 3007;
	}

	private	void setPotential()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortPotenPlayer();
		m_nSortStringID			 = 3008;
	}
	private	void setLeague()
	{
		m_sortComparePlayerList	 = new Home_TeamManagement.sortLeaguePlayer();
		m_nSortStringID			 = 32082;
	}

	//============= Basic 정렬 타입 실행 ==============
	private void setPlayerTypeSort()
	{
		// The tab is reset to _INIT so the matching setInit* call rebuilds instead of returning
		// early. If no tab was shown, nothing is rebuilt and the tab stays _INIT.
		PlayerTypeTab ePlayerTypeTab  = m_ePlayerTypeTab;
		m_ePlayerTypeTab              = PlayerTypeTab._INIT;

		switch( ePlayerTypeTab )
		{
		case PlayerTypeTab._MAJOR:
			setInitMajor();
			break;
		case PlayerTypeTab._MINOR:
			setInitMinor();
			break;
		case PlayerTypeTab._3RD:
			setInit3rd();
			break;
        case PlayerTypeTab._ETC:
            setInitEtc();
            break;
		}

		// 3005 is the contract label, matching the comparer that tab clicks install.
		if( m_nSortStringID == 0 )
		{
			m_nSortStringID = 3005;
		}

		// The label is updated right away, even though the rebuild itself runs 0.1 s later.
		_lbSortName.StringID = m_nSortStringID;
	}

	//============= [팝업] 정렬타입 메뉴============
	private void popupPlayerTypeSort()
	{
		// Each option installs one comparer and label id. setPlayerTypeSort, passed last, is the
		// step that rebuilds the tab and label from whatever option ran.
		PopupManager.popupMenu05
			( CommonTextData.I.getGameText( 65461 )
			, CommonTextData.I.getGameText( 3005 ), new EventProcess.EventProcessFunction(setContract)
			, CommonTextData.I.getGameText( 3006 ), new EventProcess.EventProcessFunction(setAge)
			, CommonTextData.I.getGameText( 3007 ), new EventProcess.EventProcessFunction(setLevel)
			, CommonTextData.I.getGameText( 3008 ), new EventProcess.EventProcessFunction(setPotential)
			, CommonTextData.I.getGameText( 32082 ), new EventProcess.EventProcessFunction(setLeague), new EventProcess.EventProcessFunction(setPlayerTypeSort)
			);
	}

	//============= Action Button ==============

	private	bool ErrorCheck( PopupPlayersMultiSelect.eMultiWorkType eWorkType, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player )
	{
		int		nErrCode	 = PopupPlayersMultiSelect.ErrorCheck( eWorkType, Player );
		string	strErrTxt	 = string.Empty;

		if( nErrCode != 0 )
		{
			switch( nErrCode )
			{
			case 1:		// 일정 조건 이상 일 때 선택 불가.
				strErrTxt = CommonTextData.I.getGameText( 65440 );
				break;

			case 2:
				strErrTxt = CommonTextData.I.getGameText( 65441 );
				break;

			case 3:
				strErrTxt = CommonTextData.I.getGameText( 65442 );
				break;

			case 4:
				strErrTxt = CommonTextData.I.getGameText( 65443 );
				break;

			case 5:
				strErrTxt = CommonTextData.I.getGameText( 65444 );
				break;

			case 6:
				strErrTxt = CommonTextData.I.getGameText( 65445 );
				break;

			case 7:
				strErrTxt = CommonTextData.I.getGameText( 65446 );
				break;

			case 8:		// 일정 조건 이하 일 때 선택 불가.
				strErrTxt = CommonTextData.I.getGameText( 1011 );
				break;

			case 9:
				strErrTxt = CommonTextData.I.getGameText( 1010 );
				break;

			case 10:
				strErrTxt = CommonTextData.I.getGameText( 1009 );
				break;

			case 11:
				strErrTxt = CommonTextData.I.getGameText( 65447 );
				break;

			case 12:
				strErrTxt = CommonTextData.I.getGameText( 65448 );
				break;

			case 13:
				strErrTxt = CommonTextData.I.getGameText( 65441 );
				break;
			case 14:
				strErrTxt = CommonTextData.I.getGameText( 21003 );
				break;
			case 15:
				strErrTxt = CommonTextData.I.getGameText( 1010 );
				break;
			case 16:
				strErrTxt = CommonTextData.I.getGameText( 3009 );
				break;
			}

			PopupManager.popupAlert( CommonTextData.I.getGameText( 41282 ), strErrTxt );

			setCheckClear();
			return true;
		}

		return false;
	}

	//============= 선수 팀 분류 단일 선택 ==============
	private void reqPlayerKindOnceMajor()
	{
		reqPlayerKindOnce( TeamManagementMGR.ePlayerListType._MAJOR );
    }

	private void reqPlayerKindOnceMinor()
	{
		reqPlayerKindOnce( TeamManagementMGR.ePlayerListType._MINOR );
	}

	private void reqPlayerKindOnce3rd()
	{
		reqPlayerKindOnce( TeamManagementMGR.ePlayerListType._3RD );
	}

    private void reqPlayerKindOnceEtc()
    {
        reqPlayerKindOnce(TeamManagementMGR.ePlayerListType._ETC);
    }

	/// <summary>
	/// Acts only on ltSelectPlayerList[0]. It checks the move with the work type for the target tab
	/// and sends the request only when the check passes.
	/// </summary>
	private void reqPlayerKindOnce( TeamManagementMGR.ePlayerListType playerListType )
	{
		if( ltSelectPlayerList.Count == 0 )
		{
			return;
		}

		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	stSelectPlayers	= ltSelectPlayerList[ 0 ];

		switch( playerListType )
		{
		case TeamManagementMGR.ePlayerListType._MAJOR:
			if( ErrorCheck( PopupPlayersMultiSelect.eMultiWorkType._1ST, stSelectPlayers ) )
			{
				return;
			}
			break;

		case TeamManagementMGR.ePlayerListType._MINOR:
			if( ErrorCheck( PopupPlayersMultiSelect.eMultiWorkType._2ND, stSelectPlayers ) )
			{
				return;
			}
			break;

		case TeamManagementMGR.ePlayerListType._3RD:
			if( ErrorCheck( PopupPlayersMultiSelect.eMultiWorkType._3RD, stSelectPlayers ) )
			{
				return;
			}
			break;

        case TeamManagementMGR.ePlayerListType._ETC:
            if (ErrorCheck(PopupPlayersMultiSelect.eMultiWorkType._ETC, stSelectPlayers))
            {
                return;
            }
            break;
		}

		Home_TeamManagement.reqTeamkindSet( 1, stSelectPlayers.iPlayerID, playerListType );
	}

	//============= 선수 삭제 단일 선택 ==============
	/**
	* 방출 버튼 누름
	* 서버로 선수 방출을 요청한다.
	**/
	private void reqPlayerRelease()
	{
		if( ltSelectPlayerList.Count == 0 )
		{
			return;
		}

		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	stSelectPlayers	= ltSelectPlayerList[ 0 ];

		Home_TeamManagement.reqPlayerRemove( LoginInfo.iTeamId, stSelectPlayers.iPlayerID, stSelectPlayers.iCostLevel );

		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_ALRAM_BTN_02 );
	}

	private void popupGrowExpMax()
	{
		// When this flag is set, the release waits for a second confirmation whose accept button
		// calls reqPlayerRelease. Otherwise the release is sent at once.
		bool bKeepGrowExpMax =  TeamManagementMGR.I.sTeamKeepGrowExp.bIsKeepGrowExpMax;  

		if(bKeepGrowExpMax)
		{
			//성장치가 넘치고 있습니다. 정말 방출하시겠습니까? iMsgID = 3119 
			Popup_Alram_Common popupAlram = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText (41282), 3119, new EventProcess.EventProcessFunction(reqPlayerRelease), 1068 );	//방출
			popupAlram.SetMessge (CommonTextData.I.getGameText (65470));
		}
		else
		{
			reqPlayerRelease();
		}
	}
	
	/**
	* 선수 방출
	* 팝업을 엶
	**/
	private void popupPlayerRelease()
	{
		// Checks the first selected player for release, builds a card for the confirmation popup,
		// and picks the accept handler from the team's byIsRelease option.
		if( ltSelectPlayerList.Count == 0 )
		{
			return;
		}

		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	stSelectPlayers	= ltSelectPlayerList[ 0 ];
		if( ErrorCheck( PopupPlayersMultiSelect.eMultiWorkType._REMOVE, stSelectPlayers ) )
		{
			return;
		}

		clearPlayersSmallCardList();
		GameObject goRes	 = Instantiate( _goResPlayerPic ) as GameObject;
		UIFcmTeamSmallCard ucTeamSmallCard	 = goRes.GetComponent<UIFcmTeamSmallCard>();
		ucTeamSmallCard.setIconPlayerInfo( stSelectPlayers, false );		// 레포지션은 빼고
		m_ltscPlayerSmallCard.Add( ucTeamSmallCard );

		int		nGrowBudgetType	= GameInfo.Instance.stTeamOption.byIsRelease;
		// The count is always 1 here, since the card list was cleared just before one card was
		// added.
		string	strMsg			= CommonTextData.I.FormatCpp(CommonTextData.I.getGameText( 1060 ), new string[] { m_ltscPlayerSmallCard.Count.ToString() }) + "\n";

		if( nGrowBudgetType == 1 )
		{
			// The refund is formatted with "#,##", e.g. 12500 prints as "12,500G" and a refund of
			// 0 prints as just "G".
			strMsg += (ColorText.getColorText( ColorText.ColorType._RED, CommonTextData.I.getGameText( 1014 ) + " : " + TeamManagementMGR.I.getRefundPlayer( stSelectPlayers.iCostLevel ).ToString( "#,##" ) + "G" ));
		}

		EventProcess.EventProcessFunction eventPlayerRelease = null;

		// With byIsRelease 0, accepting goes through the grow-exp check first. Any other value
		// sends the release directly.
		if( nGrowBudgetType == 0 )
		{
			eventPlayerRelease = popupGrowExpMax;
		}
		else
		{
			eventPlayerRelease = reqPlayerRelease;
		}

		PopupManager.popupAlertPic( CommonTextData.I.getGameText( 41282 ),		// 선수 방출
									ucTeamSmallCard.gameObject, 				// 컴포넌트 오브젝트
									strMsg,										// 텍스트 메시지
									eventPlayerRelease,						// 연결할 매서드
									null,
									null
									);

		// Closes the single-player action menu once its confirmation popup is open.
		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_DYNAMIC );
	}


	//============= 선수 재계약 단일 선택 ==============
	/**
	* 재계약 버튼 누름
	* 서버로 재계약을 요청한다.
	**/
	private void reqPlayerRenewal()
	{
		if( ltSelectPlayerList.Count == 0 )
		{
			return;
		}

		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2	stSelectPlayers	= ltSelectPlayerList[ 0 ];

		Home_TeamManagement.reqTeamManagementPlayerRenewContract(stSelectPlayers.iPlayerID);
	}

	/**
	* 선수 재계약
	* 팝업을 엶
	**/
	private void popupPlayerRenewal()
	{
		// Works like the release popup but uses the renewal check and a fixed message, and
		// accepting calls reqPlayerRenewal.
		if( ltSelectPlayerList.Count == 0 )
		{
			return;
		}

		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 stSelectPlayers	= ltSelectPlayerList[ 0 ];
		if( ErrorCheck( PopupPlayersMultiSelect.eMultiWorkType._RENEW, stSelectPlayers ) )
		{
			return;
		}

		clearPlayersSmallCardList();
		GameObject goRes					= Instantiate( _goResPlayerPic ) as GameObject;
		UIFcmTeamSmallCard ucTeamSmallCard	= goRes.GetComponent<UIFcmTeamSmallCard>();
		ucTeamSmallCard.setIconPlayerInfo( stSelectPlayers, false );		// 레포지션은 빼고
		m_ltscPlayerSmallCard.Add( ucTeamSmallCard );

		PopupManager.popupAlertPic( CommonTextData.I.getGameText( 65227 ),		// 선수 재계약
									ucTeamSmallCard.gameObject,					// 컴포넌트 오브젝트
									CommonTextData.I.getGameText( 65230 ),		// 텍스트 메시지
									reqPlayerRenewal,							// 연결할 매서드
									null,
									null
									);

		PopupManager.ClosePopup( PopupManager.PopupType._COMMON_DYNAMIC );
	}

	// 선수 분류 버튼을 처리하기 위한 Method들.
	private void setPlayerKindOnceMajor()
	{
		reqPlayerKindOnceMajor();
	}

	private void setPlayerKindOnceMinor()
	{
		reqPlayerKindOnceMinor();
	}

	private void setPlayerKindOnce3rd()
	{
		reqPlayerKindOnce3rd();
	}

	private void setPlayerKindOnceEtc()
	{
		reqPlayerKindOnceEtc();
	}

	private void setPlayerOnceRelease()
	{
		popupPlayerRelease();
	}

	private void setPlayerOnceRenewal()
	{
		popupPlayerRenewal();
	}

	/**
	* 팀 상세 분류 단일 선수 액션
	**/
	private void popupPlayerTeamKindOnce()
	{
		// The two arrays pair up by index, so button i shows text arrBtnsText[i] and calls
		// arrBtnsMethods[i] on this component's gameObject. Both must stay the same length and
		// order.
		int[]		arrBtnsText		= { 1051, 1052, 1100, 1053, 1056, 65227 };
		string[]	arrBtnsMethods	= { "setPlayerKindOnceMajor", "setPlayerKindOnceMinor", "setPlayerKindOnce3rd", "setPlayerKindOnceEtc", "setPlayerOnceRelease", "setPlayerOnceRenewal" };

        Popup_Dynamic popup = PopupManager.popupBasic<Popup_Dynamic>(PopupManager.PopupType._COMMON_DYNAMIC, CommonTextData.I.getGameText(41099));
        popup.SetBtnPopup(gameObject, arrBtnsText, arrBtnsMethods);
	}

	//============= 선수 팀 분류 다중 선택 ==============
	private void setPlayerTeamKindMultiMajor()
	{
		eventProcessMultiFunc	 = reqPlayerKindOnceMajor;
		eventReqRepeatFunc		 = reqPlayerKindOnceMajor;
	}

	private void setPlayerTeamKindMultiMinor()
	{
		eventProcessMultiFunc	 = reqPlayerKindOnceMinor;
		eventReqRepeatFunc		 = reqPlayerKindOnceMinor;
	}

	private void setPlayerTeamKindMulti3rd()
	{
		eventProcessMultiFunc	 = reqPlayerKindOnce3rd;
		eventReqRepeatFunc		 = reqPlayerKindOnce3rd;
	}

	private void setPlayerTeamKindMultiEtc()
	{
		eventProcessMultiFunc	 = reqPlayerKindOnceEtc;
		eventReqRepeatFunc		 = reqPlayerKindOnceEtc;
	}

	private void setPlayerTeamKindMultiRelease()
	{
		eventProcessMultiFunc	 = reqPlayerRelease;
		eventReqRepeatFunc		 = reqPlayerRelease;
	}

	private void setPlayerTeamKindMultiRenwal()
	{
		eventProcessMultiFunc	 = reqPlayerRenewal;
		eventReqRepeatFunc		 = reqPlayerRenewal;
	}

	private void setPlayerTeamKindMulti()
	{
		eventProcessMultiFunc();
	}

	private void popupPlayerTeamMultiSelect()
	{
		// The popup receives the shared static list itself rather than a copy.
		PopupPlayersMultiSelect		popup = PopupManager.popupBasic<PopupPlayersMultiSelect>( PopupManager.PopupType._TEAM_MANAGEMENT_PLAYER_MULTI_SELECT );
		popup.setPlayersMultiSelect( ltSelectPlayerList );
	}



}
