/*
 * Drives the team-management line-up screen, where the starting eleven are shown as small cards on
 * a pitch grid and can be swapped, moved and reformed. On enable, the line-up list is pulled from
 * TeamManagementMGR, and showLineup attaches one card per player to the transform for its
 * formation line and seq. Dragging a card tweens it, and CardMoveComplete reparents it and writes
 * the new locations back into the manager's shared m_fmt. Formation presets, player-swap popups,
 * formation on/off requests and the captain warning hang off the same state. The static
 * UIFcmLineUpSmallCard.scCurLineUpSmallCard and TeamManagementMGR.I.m_goMoveTarget carry the drag
 * between calls.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using vsmMatchFormation;
using static FCMGameCommon;

public class TeamManagementLineUp : SubMonoBehaviour {       

	/// <summary>
	/// Preset formations offered by the formation popup. The integer value of each entry is passed
	/// as the formation type to the lookup in getFormationTypeChg, so the order of entries matters.
	/// _FMT_NONE (0) marks that no choice is pending.
	/// </summary>
	public enum LineUpFmtType {
		_FMT_NONE,
		_FMT_442,
		_FMT_433,
		_FMT_451,
		_FMT_343,
		_FMT_352,
		_FMT_361,
		_FMT_532,
		_FMT_541,
		_FMT_424,
		_FMT_334,
		_FMT_244,
		_FMT_253
	}

	// 출전 선수 총 수
	const int LINE_UP_STARTING_MAX = 11;
	// 총 라인업 가능한 포지션 수 (11 + 7)
	const int LINE_UP_MAX = 18;

	// inspector variable
	public Transform _trFormationGK;
	/// <summary>
	/// Slot transforms for each outfield line, indexed by the horizontal seq value of a formation
	/// location. initLineupPosition walks all five arrays using the FW array's length, so each
	/// array needs at least that many entries.
	/// </summary>
	public Transform[] _arrtrFormationFW;
	public Transform[] _arrtrFormationAM;
	public Transform[] _arrtrFormationMF;
	public Transform[] _arrtrFormationDM;
	public Transform[] _arrtrFormationDF;
	public GameObject _goResLineUpPlayerCard;
	/// <summary>
	/// One marker per expert-position value; showExpertPosition fills as many entries as
	/// getExpertLineUpPosition returns (26), so this array needs at least 26.
	/// </summary>
	public UISprite[] _arrspriteExpertPosition;
	public UILabel _lbFormationTypeName;
	public UITexture[] atexTeamColor; // 유니폼 이미지용

	// member variable
	vsmMatchFormation.FmtFormation m_fmtRenewLineUp = new vsmMatchFormation.FmtFormation();
	/// <summary>
	/// Starting players for the current squad, reloaded from TeamManagementMGR with
	/// LINE_UP_STARTING_MAX; the captain checks index its first 11 entries.
	/// </summary>
	List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> m_lLineupPlayer = new List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2>();
	/// <summary>
	/// Cards built by the last showLineup call; rebuilt every time it runs, and used to turn card
	/// colliders off and on around a position move.
	/// </summary>
	List<UIFcmLineUpSmallCard> m_lPlayerCards = new List<UIFcmLineUpSmallCard>();
	// private inspector variable
	private LineUpFmtType m_lineUpFmtType;

	// inspector variable
	public GameObject _goCaptainWarning;
	
	// Use this for initialization
	void Awake () {
	}

	/// <summary>
	/// Hooks the tab group's add and remove buttons for tabs B and C to this screen, then builds
	/// one hidden copy card for use when switching tabs. The copy is attached under the nearest
	/// UIAnchor and has its alpha tween disabled, so it stays invisible until something else shows
	/// it.
	/// </summary>
	protected override void Start () {
		base.Start ();

		TeamManagementMGR.I.m_teamMenu._scTabGroup._eventPlusTabB = linkReqOnLineUpB;
		TeamManagementMGR.I.m_teamMenu._scTabGroup._eventTacticsDelTabBtn = linkReqOffLineUpB;
		TeamManagementMGR.I.m_teamMenu._scTabGroup._eventPlusTabC = linkReqOnLineUpC;
		TeamManagementMGR.I.m_teamMenu._scTabGroup._eventTacticsDelTabBtnC = linkReqOffLineUpC;

		TeamManagementMGR.I.m_teamMenu._scTabGroup._eventHideExpertPosition = hideClone;

		// 복사용 라인업 카드(포메이션 전술 탭 전환시 사용)
		TeamManagementMGR.I.m_goCardClone = GameObject.Instantiate(_goResLineUpPlayerCard) as GameObject;
		AMisc.SetAttach(NGUITools.FindInParents<UIAnchor>(this.gameObject).transform, TeamManagementMGR.I.m_goCardClone.transform);
		TweenAlpha scTweenAlpha = TeamManagementMGR.I.m_goCardClone.GetComponent<TweenAlpha>();
		scTweenAlpha.enabled = false;
		TeamManagementMGR.I.m_goCardClone.SetActive(false);

	}

	// 디버그용 임시 업데이트
	void Update() {
		// While any popup is open the captain warning is forced off; otherwise it is recomputed
		// every frame through captainMSG.
		if(PopupManager.getEnablePopupCCount() >= 1) {
			_goCaptainWarning.SetActive(false);
		} else {
			captainMSG();
		}
	}

	/// <summary>
	/// Expert markers are hidden first so that stale markers from a previous visit never show. The
	/// line-up is only built once m_bIsStartFunc is set, so an enable that comes before start
	/// leaves the pitch empty.
	/// </summary>
	void OnEnable() {
		
		// 특수능력 클론 숨김
		hideExpertPosition();
		
		// 라인업 카드 및 필드 생성
		if(!m_bIsStartFunc) {
			return;
		}
		initLineUp();
		showLineup();

		// 튜토리얼 체크
		TutorialManager.showInitialTutorial(TutorialManager.TutorialType._LINE_UP, null, 0.3f);

		// 주장 체크
		captainMSG();

		// 방향 변경
		Home_TeamManagement.teamManagementType = Home_TeamManagement.TeamManagementType._LINE_UP;
	}

	/// <summary>
	/// Cards are destroyed on disable, so each OnEnable rebuilds them from current manager data.
	/// </summary>
	void OnDisable() {
		// 출전 선수 위치 삭제
		initLineupPosition();
	}

	// 라인업 초기화
	void initLineUp() {
		// 라인업은 리스트 형식으로 주기 때문에 그대로 받아서 사용.
		// 팀 외형 능력치 수집은 라인업 리스트 순서가 변경전의 포지션 순서로 관리되기 때문에 반드시 포지션순으로 정렬된라인업으로 사용하여야 함.
		TeamManagementMGR.I.getOriFmt();
		// getOriFmt runs before getLineup, so the formation that showLineup reads from m_fmt
		// matches the list fetched here.
		m_lLineupPlayer = TeamManagementMGR.I.getLineup(TeamManagementMGR.I.SquadType, LINE_UP_STARTING_MAX);
	}

	// 라인업 선수 변경(각 팀 슬롯별 라인업 변경)
	public void changeLineup() {

		TeamManagementMGR.I.getOriFmt();
		// Same reload as initLineUp; called from outside when the selected team slot changes.
		m_lLineupPlayer = TeamManagementMGR.I.getLineup(TeamManagementMGR.I.SquadType, LINE_UP_STARTING_MAX);
		// 라인업 표시
		showLineup();
	}

	// 라인업 표시
	public void showLineup() {
		// 포지션 위치 초기화
		initLineupPosition();

		// 라인업 밸리스트 클리어
		m_lPlayerCards.Clear();

		// Each player's slot index for the current squad selects its location in m_fmt.loc_normal,
		// and that line and seq pick the parent transform. For example, index 4 with line MF and
		// seq 2 attaches the card under _arrtrFormationMF[2].
		foreach(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 m_sLineupPlayer in m_lLineupPlayer) {
			// 라인업 카드
			int nIndex = m_sLineupPlayer.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
			
			// 라인업 선수 정보 카드 등록
			GameObject goLineUpPlayerCard = GameObject.Instantiate(_goResLineUpPlayerCard) as GameObject;
			UIFcmLineUpSmallCard scFcmLineUpPlayerCard = goLineUpPlayerCard.GetComponent<UIFcmLineUpSmallCard>();
			// The three names are event method names on this object, so they must match
			// eventClickPlayerChange, eventClickPlayerInfo and eventClickPositionMove exactly.
			scFcmLineUpPlayerCard.setLineUpPlayerInfo(this.gameObject, "eventClickPlayerChange", "eventClickPlayerInfo", "eventClickPositionMove", m_sLineupPlayer);
			m_lPlayerCards.Add(scFcmLineUpPlayerCard);
			
			// 라인업 선수 포지션 수정
			vsmMatchFormation.FmtLocation locationFormation = TeamManagementMGR.I.m_fmt.loc_normal[nIndex];
			// 선수 카드에 라인업 정보 표시
			Debug.Log(new string(m_sLineupPlayer.strPlayerName)+"-----");
			scFcmLineUpPlayerCard.setLineUpFmt(locationFormation);

			// 선수 카드 위치 등록
			Transform trLineup = getLineUpPosition(locationFormation.line, locationFormation.seq);
			AMisc.SetAttach(trLineup, scFcmLineUpPlayerCard.transform);
		}

		// 포메이션 정보 등록
		_lbFormationTypeName.text = CommonTextData.I.getStringOfFormation(TeamManagementMGR.I.m_fmt);

		// 유니폼 등록
		int bufferindex = 0;
		// The uniform buffer is fed the full 18-slot list (starters plus reserves), not just the
		// starting eleven held in m_lLineupPlayer.
		List<CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2> l_lineup = TeamManagementMGR.I.getLineup(TeamManagementMGR.I.SquadType, LINE_UP_MAX); 
		// Two uniform slots are shown. Their colour IDs come from the row of nTeamColorID for
		// squad _1, _2 or _3; any other squad type leaves both IDs at 0, which hides both
		// textures.
		for(int i = 0; i < 2; i++) {
			atexTeamColor[i].gameObject.SetActive(false);
			int[] teamcolorID = new Func<int[]>( () => {
				int[] buf = new int[2];
				if(TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._1) {
					buf[0] = GameInfo.Instance.stTeamColor.nTeamColorID[0, 0];
					buf[1] = GameInfo.Instance.stTeamColor.nTeamColorID[0, 1];
				}
				else if(TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._2) {
					buf[0] = GameInfo.Instance.stTeamColor.nTeamColorID[1, 0];
					buf[1] = GameInfo.Instance.stTeamColor.nTeamColorID[1, 1];
				}
				else if(TeamManagementMGR.I.SquadType == CommonUITeamanagement.E_SQUAD_TYPE._3) {
					buf[0] = GameInfo.Instance.stTeamColor.nTeamColorID[2, 0];
					buf[1] = GameInfo.Instance.stTeamColor.nTeamColorID[2, 1];
				}
				return buf;
			})();
			// 해당 팀 슬롯 위치 번호로 저장한 유니폼 없으면 안 보임
			if(teamcolorID[i] > 0) {
				atexTeamColor[i].gameObject.SetActive(true);
				// 라인업 정보로 해당 팀의 사용하는 유니폼만 링크버퍼 생성
				bool bViewAltImg = TeamColorMgr.I.SetUseTeamColorBuffer(l_lineup, teamcolorID[i], ref bufferindex);
				CommonTableData.TeamColorData sTable = CommonTableData.I.getFindTeamColorData(teamcolorID[i]);
				atexTeamColor[i].gameObject.GetComponent<UIFcmTeamColorImg>().SetImg(sTable.iResID, bViewAltImg);
			}
		}

		// 주장 경고메시지 체크
		captainMSG();
	}

	// 주장 경고 문구
	private void captainMSG() {
		// The warning is shown only when the starting eleven holds at least one captain-licensed
		// player and none of them is the registered captain. With no captain-licensed starters it
		// stays hidden.
		bool bCheck = false;
	
		// 저장되어 있는 주장 체크
		int nEnchant = 0;
		int nCaptainID = getRegistredCaptainId(ref nEnchant);
		// 주장 가능한 선수가 있는지 체크
		int[] iStartingCaptainIDs = getCaptainInStarting();
		if(iStartingCaptainIDs.Length > 0) {
			bCheck = true;
			// 주장 가능한 선수가 라인업에 있는지 체크
			for(int i = 0; i < iStartingCaptainIDs.Length; i++) {
				if(iStartingCaptainIDs[i] == nCaptainID) {
					bCheck = false;
					break;
				}
			}
		}
		// 결과
		_goCaptainWarning.SetActive(bCheck);
	}

	// 저장된 포메이션 데이터에서 주장 ID를 가져옴
	private int getRegistredCaptainId(ref int nEnchant) {
		// The registered captain is read from the saved, encoded formation of the current squad,
		// not from the live m_fmt, so unsaved drag changes do not affect this check.
		vsmMatchFormation.FmtFormation fmt = new vsmMatchFormation.FmtFormation();
		byte[] dat = new byte[1024];
		for(int i=0; i<1024; i++) {
			dat[i] = GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[(int)TeamManagementMGR.I.SquadType, i];
		}
		fmt = AMisc.FmtDecodeFormation(dat);

		// 주장 없음 체크
		uint nGkUnique = fmt.iKeyPlayerUniqueIndex[0];
		// A first key-player value of 9999 is returned as the ID unchanged, so it can never match
		// a real player in captainMSG.
		if(9999 == nGkUnique) {
			return (int)nGkUnique;
		}
		
		// 주장 위치값(Line:8bit + Seq:8bit)
		ushort loc = (ushort)fmt.iKeyPlayerUniqueIndex[0];
		byte lineID = (byte)(loc & 0x00FF);
		byte seqID = (byte)(loc >> 8);
		int nFormation = 1;
		int nPlayerID = 0;
		// The captain's slot is the normal location with that line and seq. The player whose
		// formation index equals that slot number supplies the ID and enchant level. If no slot
		// matches, 0 is returned and nEnchant is unchanged.
		for(int i = 0; i < LINE_UP_STARTING_MAX; i++) {
			if(lineID == (int)fmt.loc_normal[i].line && seqID == (int)fmt.loc_normal[i].seq) {
				for(int j=0; j < GameInfo.Instance.listTeamInfoPlayers.Count; j++) {
					nFormation = m_lLineupPlayer[j].aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
					if(i == nFormation) {
						nPlayerID = m_lLineupPlayer[j].iPlayerID;
						nEnchant = m_lLineupPlayer[j].iEnchantLevel;
						break;
					}
				}
			}
		}
		return nPlayerID;
	}

	// 출전 선수로 등록된 주장 선수
	private int[] getCaptainInStarting() {
		// Captain-licensed starters are packed to the front of an 11-slot buffer. The copy then
		// stops at the first 0, so the result holds exactly the IDs collected, in line-up order.
		int[] iCaptainIDs = new int[LINE_UP_STARTING_MAX];
		int j = 0;
		// 입장 가능한 주장 선수 수집
		for(int i = 0; i < LINE_UP_STARTING_MAX; i++) {
			// Reads indexes 0–10, so the line-up list must contain at least 11 players.
			if(m_lLineupPlayer[i].eLicenseType == E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2) {
				CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player = m_lLineupPlayer[i];
				iCaptainIDs[j++] = player.iPlayerID;
			}
		}

		int[] iArrCaptainIDs = new int[iCaptainIDs.Length];
		int nLength = 0;
		for(nLength = 0; nLength < iCaptainIDs.Length; nLength++) {
			if(iCaptainIDs[nLength] == 0) {
				break;
			}
		}
		iArrCaptainIDs = new int[nLength];
		for(int i = 0; i < nLength; i++) {
			iArrCaptainIDs[i] = iCaptainIDs[i];
		}
		return iArrCaptainIDs;
	}

	// 출전 선수 위치 삭제
	private void initLineupPosition() {
		// Removes every card under the goalkeeper slot and all outfield slots before a rebuild or
		// on disable.
		AMisc.ClearTransform<UIFcmLineUpSmallCard>(_trFormationGK);
		for(int i=0; i<_arrtrFormationFW.Length; i++) {
			AMisc.ClearTransform<UIFcmLineUpSmallCard>(_arrtrFormationFW[i]);
			AMisc.ClearTransform<UIFcmLineUpSmallCard>(_arrtrFormationAM[i]);
			AMisc.ClearTransform<UIFcmLineUpSmallCard>(_arrtrFormationMF[i]);
			AMisc.ClearTransform<UIFcmLineUpSmallCard>(_arrtrFormationDM[i]);
			AMisc.ClearTransform<UIFcmLineUpSmallCard>(_arrtrFormationDF[i]);
		}
	}

	// 라인업 출전 선수 루플 자동 생성
	private void initLineUpFormationType(LineUpFmtType lineUpFmtType) {
		// Replaces the shared m_fmt with the preset layout and redraws every card, so the players
		// keep their slot indexes but move to the preset's locations.
		TeamManagementMGR.I.m_fmt = getFormationTypeChg(TeamManagementMGR.I.m_fmt, lineUpFmtType);
		_lbFormationTypeName.text = CommonTextData.I.getStringOfFormation(TeamManagementMGR.I.m_fmt);
		showLineup();
	}

	// 특수능력 위치값과 실제 위치값 순서가 다르기때문에 변환 함수 사용 eFmtLocHorizontal
	private void setLineUpFmt(UIFcmLineUpSmallCard scFcmLineUpSmallCard, vsmMatchFormation.FmtLocation fmt) {
		// The expert grid index for the card's location selects one of the 26 expanded ability
		// values. It is scaled by 100 before display, so 0.83 becomes 83.
		int nExpertIndex = getExpertFmtIndex(fmt.line, fmt.seq);
		float fPosition = getExpertLineUpPosition(scFcmLineUpSmallCard.teamPlayerInfo.afPosAbValues)[nExpertIndex] * 100f;
		scFcmLineUpSmallCard.setLineUpFmt(fmt, fPosition);
	}

	private int getExpertFmtIndex(vsmMatchFormation.EFmtLocVertical eLine, vsmMatchFormation.EFmtLocHorizontal eSeq) {
		int nLine = (int)eLine;
		int nIndex = nLine * 5;
		if(eLine != vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalGK) {
			switch(eSeq) {
				case vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterCenter:
					nIndex = nIndex;
					break;
				case vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterLeft:
					nIndex += 1;
					break;
				case vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterRight:
					nIndex += 2;
					break;
				case vsmMatchFormation.EFmtLocHorizontal.eFmtLocLeft:
					nIndex += 3;
					break;
				case vsmMatchFormation.EFmtLocHorizontal.eFmtLocRight:
					nIndex += 4;
					break;
			}
		}
		return nIndex; 
	}

	// 라인업 출전 선수(위치값), 실제 포메이션 선수 카드 Transform
	private Transform getLineUpPosition(vsmMatchFormation.EFmtLocVertical eVert, vsmMatchFormation.EFmtLocHorizontal eHori) {
		// The horizontal enum value indexes the line's transform array directly; the goalkeeper
		// has a single transform, so seq is ignored for it.
		int nHori = (int)eHori;
		Transform trFormation = null;
		switch(eVert) {
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalMF:
				trFormation = _arrtrFormationMF[nHori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalAM:
				trFormation = _arrtrFormationAM[nHori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDF:
				trFormation = _arrtrFormationDF[nHori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDM:
				trFormation = _arrtrFormationDM[nHori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalFW:
				trFormation = _arrtrFormationFW[nHori].transform;
				break;
			case vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalGK:
				trFormation = _trFormationGK;
				break;
		}

		return trFormation;
	}

	// 선수 드래그 시작 체크 시 선수 정보 ToolTip 비활성 시킴
	private void setClickOffLineUpPlayerCard() {
		// Turning off each card's collider stops further clicks and tooltips on the cards while a
		// position move is being chosen.
		foreach(UIFcmLineUpSmallCard scFcmLineUpSmallCard in m_lPlayerCards) {
			if(scFcmLineUpSmallCard.collider != null) {
				scFcmLineUpSmallCard.collider.enabled = false;
			}
		}
	}

	// 선수 드래그 종료후 선수 정보 ToolTip 활성
	private void setClickOnLineUpPlayerCard() {
		// 선수 아이디값 초기화
		PopupLineUpPlayer.nCurPlayerID = 0;
		foreach(UIFcmLineUpSmallCard scFcmLineUpSmallCard in m_lPlayerCards) {
			if(scFcmLineUpSmallCard.collider != null) {
				scFcmLineUpSmallCard.collider.enabled = true;
			}
		}
	}

	// 라인업 선수 변경
	public void setLineUpPlayerSwap(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sCurSwapPlayer, CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 sTargetSwapPlayer) {
		// LCM-3780 : 출전선수로 추가시 골키퍼 끼리만 교체가 가능하도록 수정
		if(sCurSwapPlayer.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && sTargetSwapPlayer.eBestPosAbType != E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) {
			return;
		}
		else if(sTargetSwapPlayer.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK && sCurSwapPlayer.eBestPosAbType != E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) {
			return;
		}
		if(sCurSwapPlayer.iPlayerID == sTargetSwapPlayer.iPlayerID) {
			return;
		}
		// 라인업 인덱스 정보 스왑
		int nCurSwapIndex = sCurSwapPlayer.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
		int nTargetSwapIndex = sTargetSwapPlayer.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
		sCurSwapPlayer.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType] = nTargetSwapIndex;
		sTargetSwapPlayer.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType] = nCurSwapIndex;
		// 객체 스왑
		int nCurPosIndex = PopupLineUpPlayer.ltScrollLineupPlayers.IndexOf(sCurSwapPlayer);
		// Both players must be in the popup's scroll list; their entries trade places so the list
		// order follows the new slot indexes.
		int nTargetPosIndex = PopupLineUpPlayer.ltScrollLineupPlayers.IndexOf(sTargetSwapPlayer);
		PopupLineUpPlayer.ltScrollLineupPlayers[nTargetPosIndex] = sCurSwapPlayer;
		PopupLineUpPlayer.ltScrollLineupPlayers[nCurPosIndex] = sTargetSwapPlayer;
		// 팝업에 표시할 정보 수정
		PopupLineUpPlayer.setLineupPlayer(sCurSwapPlayer);
		PopupLineUpPlayer.setLineupPlayer(sTargetSwapPlayer);
	}

	// 라인업 각 포지션 위치값 정보 교체
	private vsmMatchFormation.FmtFormation getFormationTypeChg(vsmMatchFormation.FmtFormation targetFormation, LineUpFmtType lineUpFmtType) {
		// Every starting slot is filled by name-keyed calls through GetInterface().CallFunction,
		// passing the formation type and a 1-based slot number (i+1). The float results are
		// truncated to int and cast to the location enums. The passed formation is changed in
		// place and also returned.
		int nFormationType = (int)lineUpFmtType;
		for(int i=0; i<LINE_UP_STARTING_MAX; i++) {
			targetFormation.loc_normal[i].line = (vsmMatchFormation.EFmtLocVertical) (int)TelneDor.Instance.GetInterface().CallFunction<float, int, int>("GetLoc_NormalLine_Line",nFormationType,i+1);
			targetFormation.loc_normal[i].seq = (vsmMatchFormation.EFmtLocHorizontal) (int)TelneDor.Instance.GetInterface().CallFunction<float, int, int>("GetLoc_NormalLine_Seq",nFormationType,i+1);
			targetFormation.overlap[i].ovrLoc.line = (vsmMatchFormation.EFmtLocVertical) (int)TelneDor.Instance.GetInterface().CallFunction<float, int, int>("GetLoc_Overlap_ovrLoc_Line",nFormationType,i+1);
			targetFormation.overlap[i].ovrLoc.seq = (vsmMatchFormation.EFmtLocHorizontal) (int)TelneDor.Instance.GetInterface().CallFunction<float, int, int>("GetLoc_Overlap_ovrLoc_Seq",nFormationType,i+1);
			targetFormation.overlap[i].ovrType = (vsmMatchFormation.EFmtOverlapType) (int)TelneDor.Instance.GetInterface().CallFunction<float, int, int>("GetLoc_Overlap_ovrType",nFormationType,i+1);
		}

		// 겹침 세로 선 
		targetFormation.overlapLine = TelneDor.Instance.GetInterface().CallFunction<float, int>("GetOverlapLine",nFormationType);

		// 수비선별 공격적전환 비율
		targetFormation.defLineAttRate = TelneDor.Instance.GetInterface().CallFunction<float, int>("GetDefLineAttRate",nFormationType);

		// 가로폭
		targetFormation.widthRate = TelneDor.Instance.GetInterface().CallFunction<float, int>("GetWidthRate",nFormationType);

		return targetFormation;
	}

	// 특수능력 각 위치별 포지션 표시용
	private float[] getExpertLineUpPosition(float[] arrfPosAbValues) {
		// Expands 16 position ability values into a 26-entry grid that matches getExpertFmtIndex.
		// Within each group of five, the three centre cells share one value and the left and right
		// cells take the next two. For example, entries 0–2 all take value 0, entry 3 takes value
		// 1, and entry 25 takes value 15. The input needs at least 16 values.
		float[] arrPosAbValues = new float[] {
			arrfPosAbValues[0], arrfPosAbValues[0],  arrfPosAbValues[0],
			arrfPosAbValues[1],
			arrfPosAbValues[2],
			arrfPosAbValues[3], arrfPosAbValues[3], arrfPosAbValues[3],
			arrfPosAbValues[4],
			arrfPosAbValues[5],
			arrfPosAbValues[6], arrfPosAbValues[6], arrfPosAbValues[6],
			arrfPosAbValues[7],
			arrfPosAbValues[8],
			arrfPosAbValues[9], arrfPosAbValues[9], arrfPosAbValues[9],
			arrfPosAbValues[10],
			arrfPosAbValues[11],
			arrfPosAbValues[12], arrfPosAbValues[12],arrfPosAbValues[12],
			arrfPosAbValues[13],
			arrfPosAbValues[14],
			arrfPosAbValues[15]
		};
		
		return arrPosAbValues;
	}

	// 선수 포지션 변경 시에 기존 선수와 스왑
	private void setFormationChg(UIFcmLineUpSmallCard scCurLineUp, UIFcmLineUpSmallCard scTargetLineUp) {
		// With a target card, both cards' new locations are read from their current parent
		// transforms and written at their own slot indexes. Without one, only the moved card is
		// updated. Either way, the caller must reparent the cards first or the old locations are
		// stored again.
		if(scTargetLineUp != null) {
			// 라인업 인덱스 정보 스왑
			int nCurFormationIndex = scCurLineUp.teamPlayerInfo.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
			int nTargetFormationIndex = scTargetLineUp.teamPlayerInfo.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
			// 라인업 포지션 정보 스왑
			vsmMatchFormation.FmtLocation curFmtLocation = getFmtLocation(scCurLineUp);
			vsmMatchFormation.FmtLocation targetFmtLocation = getFmtLocation(scTargetLineUp);
			TeamManagementMGR.I.m_fmt.loc_normal[nCurFormationIndex] = curFmtLocation;
			TeamManagementMGR.I.m_fmt.loc_normal[nTargetFormationIndex] = targetFmtLocation;
			// 포지션 번호 변경
			setLineUpFmt(scCurLineUp, curFmtLocation);
			setLineUpFmt(scTargetLineUp, targetFmtLocation);
		}
		else {
			int nFormationIndex = scCurLineUp.teamPlayerInfo.aiTeamFormtIndex[(int)TeamManagementMGR.I.SquadType];
			vsmMatchFormation.FmtLocation FmtLocation = getFmtLocation(scCurLineUp);
			TeamManagementMGR.I.m_fmt.loc_normal[nFormationIndex] = FmtLocation;

			setLineUpFmt(scCurLineUp, FmtLocation);
		}
		// The formation name is recomputed because moving a card changes how many players stand on
		// each line.
		_lbFormationTypeName.text = CommonTextData.I.getStringOfFormation(TeamManagementMGR.I.m_fmt);
	}

	// 현재 포메이션 위치별 라인 얻기
	private vsmMatchFormation.FmtLocation getFmtLocation(UIFcmLineUpSmallCard scLineUp) {
		// Lines are searched in the order FW, AM, DF, DM, MF. A card whose parent is in none of
		// them, such as the goalkeeper slot, keeps the default line and seq 0.
		int i = 0;
		vsmMatchFormation.FmtLocation loc = new vsmMatchFormation.FmtLocation();
		if(getLocationSeq(_arrtrFormationFW, scLineUp.transform.parent, ref i)) {
			loc.line = vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalFW;
		}
		else if(getLocationSeq(_arrtrFormationAM, scLineUp.transform.parent, ref i)) {
			loc.line = vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalAM;
		}
		else if(getLocationSeq(_arrtrFormationDF, scLineUp.transform.parent, ref i)) {
			loc.line = vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDF;
		}
		else if(getLocationSeq(_arrtrFormationDM, scLineUp.transform.parent, ref i)) {
			loc.line = vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalDM;
		}
		else if(getLocationSeq(_arrtrFormationMF, scLineUp.transform.parent, ref i)) {
			loc.line = vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalMF;
		}
		loc.seq = (vsmMatchFormation.EFmtLocHorizontal)i;
		
		return loc;
	}

	// 특정 포지션의 위치 정보 얻기
	private vsmMatchFormation.FmtLocation getFmtLocation(Transform tr) {
		vsmMatchFormation.FmtLocation loc = new vsmMatchFormation.FmtLocation();
		int i = 0;
		int n = -1;

		List<Transform[]> lt = new List<Transform[]>();
		lt.Add(_arrtrFormationFW);
		lt.Add(_arrtrFormationAM);
		lt.Add(_arrtrFormationMF);
		lt.Add(_arrtrFormationDM);
		lt.Add(_arrtrFormationDF);

		foreach(Transform[] arrtr in lt) {
			foreach(Transform t in arrtr) {
				if(t.Equals(tr)) {
					n = i;
					break;
				}
				// The break above skips this increment, so n is the flat index of the matching
				// transform itself.
				i++;
			}
			// 위치의 포지션를 찾으면 나감
			if(n > -1) {
				break;
			}
		}

		if(n < 0) {
			// A transform found in none of the arrays, such as the goalkeeper slot, returns a
			// default location.
			return loc;
		}
		
		loc.seq = (vsmMatchFormation.EFmtLocHorizontal)(n % 5);
		loc.line = (vsmMatchFormation.EFmtLocVertical)(n / 5);
		
		return loc;
	}

	// transform의 라인별 위치 얻기 (가로 좌표)
	private bool getLocationSeq(Transform[] arrtrFormation, Transform trFormation, ref int nSeq) {
		int i = 0;
		foreach(Transform tr in arrtrFormation) {
			if(trFormation == tr) {
				nSeq = i;
				return true;
			}
			i++;
		}
		return false;
	}



	// [내부 실행 및 팝업 표시 함수] ---------------------------------------------------
	
		// 라인업 포메이션 형식 초기화
		void setFmtType442() {
			// Each preset handler records its choice, closes the formation popup and applies the
			// choice right away.
			m_lineUpFmtType = LineUpFmtType._FMT_442;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType433() {
			m_lineUpFmtType = LineUpFmtType._FMT_433;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType451() {
			m_lineUpFmtType = LineUpFmtType._FMT_451;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType343() {
			m_lineUpFmtType = LineUpFmtType._FMT_343;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType352() {
			m_lineUpFmtType = LineUpFmtType._FMT_352;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType361() {
			m_lineUpFmtType = LineUpFmtType._FMT_361;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType532() {
			m_lineUpFmtType = LineUpFmtType._FMT_532;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType541() {
			m_lineUpFmtType = LineUpFmtType._FMT_541;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType424() {
			m_lineUpFmtType = LineUpFmtType._FMT_424;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType334() {
			m_lineUpFmtType = LineUpFmtType._FMT_334;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType244() {
			m_lineUpFmtType = LineUpFmtType._FMT_244;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		void setFmtType253() {
			m_lineUpFmtType = LineUpFmtType._FMT_253;
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_DYNAMIC);
			setFmtTypeChg();
		}
		
		// 포메이션 변경
		void setFmtTypeChg() {
			// Nothing is applied when no choice is pending. The choice is reset after applying, so
			// the popup's own confirm callback, which also calls this method, does nothing a
			// second time.
			if(m_lineUpFmtType == LineUpFmtType._FMT_NONE) {
				return;
			}
			
			initLineUpFormationType(m_lineUpFmtType);
			m_lineUpFmtType = LineUpFmtType._FMT_NONE;
		}

		void setFmtTypeNone() {
			m_lineUpFmtType = LineUpFmtType._FMT_NONE;
		}
		
		// 라인업 포메이션 형식
		void popupTeamFormationType() {
			// The text IDs and method names are parallel arrays: button k shows text k and calls
			// method k by name. Their order must match, and each name must match a setFmtType
			// method exactly.
			int[] arrtxtFormation = 
				new int[] {41220, 41221, 41222, // 442, 433, 451
				41223, 41224, 41225, 41226, // 343, 352, 361, 532
				41227, 41228, 41229, // 541, 424, 334
				41230, 41231}; // 244, 253
			string[] arrstrFormation =
				new string[] {"setFmtType442", "setFmtType433", "setFmtType451",
				"setFmtType343", "setFmtType352", "setFmtType361", "setFmtType532",
				"setFmtType541", "setFmtType424", "setFmtType334",
				"setFmtType244", "setFmtType253"};
			// The confirm callback applies a pending choice, while the other two callbacks only
			// clear it, so closing the popup without picking a preset changes nothing.
			Popup_Dynamic popup = PopupManager.popupBasic<Popup_Dynamic>
				(PopupManager.PopupType._COMMON_DYNAMIC, 
				 CommonTextData.I.getGameText(65460), 0, 
				 new EventProcess.EventProcessFunction(setFmtTypeChg),	0,
				 new EventProcess.EventProcessFunction(setFmtTypeNone),
				 0, null, 0, null,
				 new EventProcess.EventProcessFunction(setFmtTypeNone));
			popup.SetBtnPopup(this.gameObject, arrtxtFormation, arrstrFormation);
		}
		
		// 라인업 선수 팝업
		void popupLineUpPlayerList() {
			// The player list popup reports back through linkLineUpPlayerChg, which reloads the
			// starters and rebuilds the cards after any swap.
			PopupLineUpPlayer.LineupType = 0;
			PopupManager.popupLineUpPlayerList(CommonTextData.I.getGameText(16068), new EventProcess.EventProcessFunction(linkLineUpPlayerChg));
		}
		
		// 라인업 선수 Swap 후에 선수 라인업의 선수들의 정보 변경
		void linkLineUpPlayerChg() {
			m_lLineupPlayer = TeamManagementMGR.I.getLineup(TeamManagementMGR.I.SquadType, LINE_UP_STARTING_MAX);
			showLineup();
		}
		
		// 특수능력 위치 송시
		public void showExpertPosition() {
			// Does nothing without a selected card. Otherwise each grid value is scaled by 100 and
			// shown as a grade sprite, using the view-style prefix.
			if(UIFcmLineUpSmallCard.scCurLineUpSmallCard == null) {
				return;
			}
			float[] arrfExpertPosition = getExpertLineUpPosition(UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo.afPosAbValues);
			for(int i = 0; i < arrfExpertPosition.Length; i++) {
				_arrspriteExpertPosition[i].spriteName = TeamManagementLineUp.getSpritePosition(arrfExpertPosition[i] * 100f, true);
				_arrspriteExpertPosition[i].gameObject.SetActive(true);
			}
		}
		
		// 포메이션 특수능력 비표시
		void hideExpertPosition() {
			for(int i = 0; i < _arrspriteExpertPosition.Length; i++) {
				_arrspriteExpertPosition[i].gameObject.SetActive(false);
			}
		}
		
		// 라인업 탭 전환시 복사 카드 해제
		public void hideClone() {
			// A card that is still being dragged is released first, so switching tabs does not
			// leave a card stuck in mid-drag.
			if(UIFcmLineUpSmallCard.uiDraggingCard != null) {
				UIFcmLineUpSmallCard.uiDraggingCard.OnReleased();
			}
			
			// 특수능력 위치 클론 숨김
			hideExpertPosition();
		}
		
		// [포메이션 상세 정보]
		// 포메이션 전술 요청
		public void linkReqOnLineUpB() {
			// Team formation slot B is requested with 2, and slot C with 3.
			hideClone();
			Home_TeamManagement.reqTeamFormationOn(2);
		}
		
		public void linkReqOnLineUpC() {
			hideClone();
			Home_TeamManagement.reqTeamFormationOn(3);
		}
		
		// 포메이션 전술 해제 요청
		public void linkReqOffLineUpB() {
			hideClone();
			// Removing a formation tab first asks for confirmation; only the confirm button
			// reaches OffReqLineUpB, which sends the request and closes the popup.
			Popup_Alram_Common popupOffLineUpB = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(82), 
				3119, new EventProcess.EventProcessFunction(OffReqLineUpB), 
				1068, null);
			popupOffLineUpB.SetMessge(CommonTextData.I.getGameText(65011));
		}
		
		void OffReqLineUpB() {
			hideClone();
			Home_TeamManagement.reqTeamFormationOff(2);
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
		}
		
		public void linkReqOffLineUpC() {
			hideClone();
			// Same confirmation flow as tab B, with its own message and OffReqLineUpC as the
			// confirm action.
			Popup_Alram_Common popupOffLineUpC = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(82), 
				3119, new EventProcess.EventProcessFunction(OffReqLineUpC), 
				1068, null);
			popupOffLineUpC.SetMessge(CommonTextData.I.getGameText(65194));
		}
		
		void OffReqLineUpC() {
			hideClone();
			Home_TeamManagement.reqTeamFormationOff(3);
			PopupManager.ClosePopup(PopupManager.PopupType._COMMON_ALRAM_BTN_02);
		}
		
		// [event action] ----------------------------------------
		
		// 선수의 포지션을 변경할 수 있는 포지션 리스트 보여 줌.
		public void eventClickPositionMove() {
			// The tooltip is cancelled before any checks, so it closes even when the move is
			// refused for a missing card or a goalkeeper.
			UIFcmLineUpToolTip.cancelLineUpToolTip();
			if(UIFcmLineUpSmallCard.scCurLineUpSmallCard == null) {
				return;
			}
			
			if(UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo == null) {
				return;
			}
			
			// GK는 포지션 이동이 불가함.
			if(UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) {
				// "골키퍼는 포지션을 변경할 수 없습니다"
				Toast.ToastMsg(1030, 1.0f);
				return;
			}
			
			// Card clicks stay off until eventClickCancelBack or CardMoveComplete turns them back
			// on.
			setClickOffLineUpPlayerCard();
			showExpertPosition();
		}

		// 현재 해당 슬롯에 등록된 선수 정보를 작은 카드 형태로 표시함.
		public void eventClickPlayerChange() {
			// The tooltip's player ID is copied into the popup before it opens, so the list starts
			// from that player; eventClickReserve passes 0 instead.
			PopupLineUpPlayer.nCurPlayerID = UIFcmLineUpToolTip.nCurPlayerID;
			popupLineUpPlayerList();
			UIFcmLineUpToolTip.cancelLineUpToolTip();
		}

		// 선수 정보창을 표시함.
		public void eventClickPlayerInfo() {
			if(UIFcmLineUpSmallCard.scCurLineUpSmallCard == null) {
				return;
			}
			// The selected card's player data and this screen are handed to the player info popup.
			PopupPlayerInfo popup = PopupManager.popupBasic<PopupPlayerInfo>(PopupManager.PopupType._COMMON_PLAYER_INFO, CommonTextData.I.getGameText(4109));
			popup.setPlayerInfoBase(UIFcmLineUpSmallCard.scCurLineUpSmallCard.teamPlayerInfo, this);
			UIFcmLineUpToolTip.cancelLineUpToolTip();
		}
		
		// 후보 설정 리스트 표시.
		public void eventClickReserve() {
			// 아이디값 없이 교체 리스트 표시용
			PopupLineUpPlayer.nCurPlayerID = 0;
			popupLineUpPlayerList();
		}

		// 포메이션 변경
		public void eventClickFormationType() {
			popupTeamFormationType();
		}

		// 라인업 등록 요청
		public void eventClickConfirm() {
			// 라인업 적용 요청
			TeamManagementMGR.I.OnLineupApply();
		}

		// 라인업 선수 변경 취소
		public void eventClickCancelBack() {
			// Undoes eventClickPositionMove: card clicks come back, the expert markers are hidden
			// and the tooltip is closed.
			setClickOnLineUpPlayerCard();
			hideExpertPosition();
			UIFcmLineUpToolTip.cancelLineUpToolTip();
		}
		
		// 자동 대형 조합
		public void OnAutoLineup() {
			// The line-up is only reloaded and redrawn when the manager reports that the automatic
			// line-up succeeded.
			if(TeamManagementMGR.I.setAutoLineup()) {
				m_lLineupPlayer = TeamManagementMGR.I.getLineup(TeamManagementMGR.I.SquadType, LINE_UP_STARTING_MAX);
				showLineup();
			}
		}

	// [퍼블리싱 기본 기능 함수(TweenControl)] ---------------------------------------------------

	// 타겟팅 시 선수 0 warning 표시 메시지
	public void setTargetPosition(GameObject goTarget) {
		// Called while a card is dragged over a target. The target object is kept in the manager
		// for CardMoveComplete. Dropping onto the card's own slot clears bIsTarget and starts no
		// tween.
		if(UIFcmLineUpSmallCard.scCurLineUpSmallCard == null) {
			return;
		}
		
		TeamManagementMGR.I.m_goMoveTarget = goTarget;
		
		Transform trCurTarget = UIFcmLineUpSmallCard.scCurLineUpSmallCard.transform.parent;
		Transform trMoveTarget = TeamManagementMGR.I.m_goMoveTarget.transform.parent;
		
		// 드래그 하는 카드의 주변 위치값이나 선수 카드가 아니면 동작하지 않음.(드래그 중인 곳으로)
		if(trCurTarget.Equals(trMoveTarget)) {
			UIFcmLineUpSmallCard.scCurLineUpSmallCard.bIsTarget = false;
			return;
		}
		
		// 현재 드래그 중인 객체
		UIFcmLineUpSmallCard scCurCard = UIFcmLineUpSmallCard.scCurLineUpSmallCard;
		
		// 변경될 객체
		UIFcmLineUpSmallCard scTargetCard = trMoveTarget.GetComponentInChildren<UIFcmLineUpSmallCard>();
		
		// 현재 드래그 중인 객체 카드의 원래 위치
		vsmMatchFormation.FmtLocation fromLocation = getFmtLocation(trCurTarget);
		
		// 현재 드래그 중인 객체 카드의 이동할 위치
		vsmMatchFormation.FmtLocation toLocation = getFmtLocation(trMoveTarget);
		
		// The dragged card tweens by the offset between its slot and the target slot, and
		// CardMoveComplete runs when that tween finishes.
		TweenPosition scTweenPos = scCurCard.GetComponent<TweenPosition>();
		scTweenPos.enabled = true;
		scTweenPos.Reset();
		scTweenPos.eventReceiver = this.gameObject;
		scTweenPos.callWhenFinished = "CardMoveComplete";
		scTweenPos.to = getCardMoveTo(fromLocation, toLocation);
		
		// 변경될 객체카드가 있을 경우
		if(scTargetCard != null) {
			// 변경될 객체 카드 움직여야할 위치와 현재 움직이고 있는 객체 카드가 다를 경우에만 실행
			if(scTargetCard != scCurCard) {
				// A card already in the target slot is given the opposite offset, so both cards
				// head for each other's slot.
				TweenPosition scTweenPos2 = scTargetCard.GetComponent<TweenPosition>();
				scTweenPos2.enabled = true;
				scTweenPos2.Reset();
				scTweenPos2.to = getCardMoveTo(toLocation, fromLocation);
			}
		}
		
		scTweenPos.Play(true);
	}
	
	// 카드 이동 완료 액션
	void CardMoveComplete() {
		// 현재 드래그 중인 객체의 현재 카드 위치
		Transform trCurTarget = UIFcmLineUpSmallCard.scCurLineUpSmallCard.transform.parent;
		// 원하는 이동 객체의 현재 카드 위치
		Transform trMoveTarget = TeamManagementMGR.I.m_goMoveTarget.transform.parent;
		
		// 현재 드래그 중인 객체
		UIFcmLineUpSmallCard scCurCard = UIFcmLineUpSmallCard.scCurLineUpSmallCard;
		// 변경될 객체
		UIFcmLineUpSmallCard scTargetCard = trMoveTarget.GetComponentInChildren<UIFcmLineUpSmallCard>();
		
		// 이동 대상 카드(변경될 카드 객체가 현재 선수 포지션에 있음)가 반드시 이동이 필요한 곳.
		TweenPosition scTweenPos = scCurCard.GetComponent<TweenPosition>();
		// Tweens are turned off before reparenting, so the cards settle in their new slots.
		scTweenPos.enabled = false;
		
		// 객체 교체
		if(scTargetCard != null) {
			if(scTargetCard != scCurCard) {
				TweenPosition scTweenPos2 = scTargetCard.GetComponent<TweenPosition>();
				scTweenPos2.enabled = false;
				AMisc.SetAttach(trMoveTarget, scCurCard.transform);
				AMisc.SetAttach(trCurTarget, scTargetCard.transform);
			}
		}
		else {
			AMisc.SetAttach(trMoveTarget, scCurCard.transform);
		}
		
		// 카드 위치 교체에 따른 라인 업 위치값 변경
		setFormationChg(scCurCard, scTargetCard);
		setClickOnLineUpPlayerCard();
		hideExpertPosition();
	}
	
	private Vector2 getCardMoveTo(vsmMatchFormation.FmtLocation fromLoc, vsmMatchFormation.FmtLocation toLoc) {
		Vector2 vec = new Vector2(0f, 0f);
		
		int nLineToLine = ((int)fromLoc.line - (int)toLoc.line);
		int nSeqToSeq = ((int)toLoc.seq - (int)fromLoc.seq);
		
		vec.y = nLineToLine * 150;
		vec.x = nSeqToSeq * 120;
		
		return vec;
	}
	
	// 각 특수 포지션의 값을 포지션 값에 맞게 스프라이트를 얻어옴.
	public static string getSpritePosition(float fPosValue, bool bView = false) {
		// Grades a 0–100 value: 90 and above gives a, 70–89 b, 50–69 c, 30–49 d, and anything
		// lower e. For example, 75 with bView true gives "c_po_b".
		string strSprite = bView ? "c_po_" : "po_";
		if(90f <= fPosValue) {
			strSprite += "a";
		}
		else if(70f <= fPosValue && 90f > fPosValue) {
			strSprite += "b";
		}
		else if(50f <= fPosValue && 70f > fPosValue) {
			strSprite += "c";
		}
		else if(30f <= fPosValue && 50f > fPosValue) {
			strSprite += "d";
		}
		else {
			strSprite += "e";
		}
		
		return strSprite;
	}
}
