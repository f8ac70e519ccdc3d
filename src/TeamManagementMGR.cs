/*
 * Client-side state for team management, held in one lazily created instance: a working copy of
 * the squad's players, the decoded formation of the selected squad, the training schedule and the
 * team item inventory. getOriFmt decodes the selected squad's stored formation bytes from GameInfo
 * and refills the working player list. setLineupPlayer, setCopySquad and setAutoLineup then edit
 * each player's per-squad formation index. OnLineupApply sends the re-encoded formation and
 * starting IDs to the server, and OnLineupApplyComplete writes the same players and bytes back
 * into GameInfo. Training helpers compute discounted costs, buffed durations and per-slot state
 * and progress for the UI, and the auto-lineup code scores players per position from abilities
 * adjusted by health and condition.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using static FCMGameCommon;
using static CommonUITrainingCenter;
using static CommonUITeamanagement;
using static CommonTableData;
using static CommonUIInventory;

public class TeamManagementMGR
{
	/// <summary>
	/// Equals the length of m_aiSlotState and m_abSlotChange, which are both sized with a literal
	/// 6.
	/// </summary>
	public const int		TR_LIST_MAX = 6;
	public const int		TR_LIST_BASE_MAX = 3;
	
	///////////////////////////////////////////////////////////////////////////
	// values
	///////////////////////////////////////////////////////////////////////////
	private E_SQUAD_TYPE							m_eSquadType;
	public Home_TeamManagement						m_teamMenu;
	public GameObject								m_goCardClone;
	public GameObject								m_goMoveTarget;
	/// <summary>
	/// While this is null, setTrainingPlayer returns without creating a card.
	/// </summary>
	public GameObject								m_TrainingPlayerTarget;
	public UIFcmTrainingGroupList					m_uiRetSlot;	
			
	public int										m_iUpdateCount = 0;

	/// <summary>
	/// Replaced wholesale by getOriFmt, encoded by OnLineupApply and OnLineupApplyComplete;
	/// setAutoLineup reads loc_normal[0] to [10] as the eleven starting positions.
	/// </summary>
	public vsmMatchFormation.FmtFormation			m_fmt = new vsmMatchFormation.FmtFormation();

	public S_TeamManagement_TeamFormt				m_stUseTeamFormt = new S_TeamManagement_TeamFormt();
	/// <summary>
	/// Working player list filled by getOriFmt. aiTeamFormtIndex is indexed by (int)SquadType;
	/// values 0 to 17 are the 18 lineup slots, and 100 marks a player that setAutoLineup has taken
	/// out.
	/// </summary>
	public List<S_TeamManagement_TeamInfo_PlayerList_V2> m_lTeamInfoPlayers = new List<S_TeamManagement_TeamInfo_PlayerList_V2>();

	private Dictionary<int, List<S_TrainingScheduleList>>	m_dicTrainingSchedule = new Dictionary<int, List<S_TrainingScheduleList>>();

	private List< S_TeamItemInvenSlot >				m_ltTeamItemInvenSlot = new List< S_TeamItemInvenSlot >();

	/// <summary>
	/// Searched only by getTrainingPlayer.
	/// </summary>
	private List<S_TeamManagement_TeamInfo_PlayerList_V2> m_lPlayer = new List<S_TeamManagement_TeamInfo_PlayerList_V2>();
	public UIFcmTrainingGroupList.TrainingState[]	m_aiSlotState = new UIFcmTrainingGroupList.TrainingState[6];
	public E_TrainingApplyType						m_eResultType = E_TrainingApplyType.TRAINING_APPLY_ALL;
	public bool[] m_abSlotChange = new bool[6];

	public S_TeamItemInvenSlot						sUseSlotItem = new S_TeamItemInvenSlot();

	public CommonTableData.TeamColorData			m_SelectEquipTeamColor;
	public CommonTableData.TeamColorData			m_SelectListTeamColor;
	
	public enum ePlayerListType
	{
		_MAJOR = 100,
		_MINOR = 200,
		_3RD = 300,
		_ETC = 999,
	}

	
	///////////////////////////////////////////////////////////////////////////
	// values
	///////////////////////////////////////////////////////////////////////////
	#region Singlton
	private static TeamManagementMGR		instance = null;
	public static			TeamManagementMGR		I{
		get {
			if(instance == null) {
				instance = new TeamManagementMGR();
				instance.Init();
			}
			return instance;
		}
	}
	TeamManagementMGR() {}
		
	public void			Init()
	{
		SquadType = E_SQUAD_TYPE._1;
	}
	#endregion
	
	///////////////////////////////////////////////////////////////////////////
	// properties
	///////////////////////////////////////////////////////////////////////////

	public Dictionary<int, List<S_TrainingScheduleList>> dicTrainingSchedule
	{
		get{ return m_dicTrainingSchedule; }
		set{ m_dicTrainingSchedule = value; }
	}
	
	public List< S_TeamItemInvenSlot >	ltTeamItemInvenSlot
	{
		get { return m_ltTeamItemInvenSlot; }
	}

	public List<S_TeamManagement_TeamInfo_PlayerList_V2> lPlayer
	{
		get { return m_lPlayer; }
	}
	
	public E_SQUAD_TYPE					SquadType
	{
		get { return m_eSquadType; }
		set{ m_eSquadType = value; }
	}

	/// <summary>
	/// Starts at -1 and is decremented each time getLineup gives a player with ID 0 an ID, so those
	/// players get -1, -2, ... and the values stay distinct for the instance's lifetime.
	/// </summary>
	private int		nGhostCaptainTempIndexCount = -1;

	public class cExp : CommonBase
	{
		public int		nAtt;
		public int		nTec;
		public int		nMen;
		public int		nPhy;
		public int		nDef;
		public int		nGK;
		public int		iCritical;

		/// <summary>
		/// True once any one of the six values reaches iCritical; e.g. iCritical 100 with nDef 100
		/// returns true. With iCritical 0, all-zero values also return true, since 0 &gt;= 0.
		/// </summary>
		public bool		bIsKeepGrowExpMax	{ get {
				if(nAtt >= iCritical)	return true;
				if(nTec >= iCritical)	return true;
				if(nMen >= iCritical)	return true;
				if(nPhy >= iCritical)	return true;
				if(nDef >= iCritical)	return true;
				if(nGK >= iCritical)	return true;
				return false;
			}
		}
	}

	public cExp			sTeamKeepGrowExp = new cExp();

	///////////////////////////////////////////////////////////////////////////
	// methods
	///////////////////////////////////////////////////////////////////////////
	
	public int			getRefundPlayer(int[] arrnPlayerCost)
	{
		int nValue = 0;
		foreach(int nCost in arrnPlayerCost)
		{
			// Each cost adds 200 * cost + 800; costs {3, 5} give 1400 + 1800 = 3200. An empty
			// array returns 0.
			nValue += (200 * nCost) + 800;
		}
		return nValue;
	}

	public int			getRefundPlayer(int nPlayerCost)
	{
		return getRefundPlayer(new int[] { nPlayerCost });
	}
	
	public int[]		getAbBonusValues(E_PlayerLicenseType_V2 ePlayerLicense, bool bIsClassic)
	{
		// 24 entries, the same count as the player ability arrays used by the auto-lineup code.
		int nCount = 24;
		int[] arrnBonus = new int[nCount];
		int nBonusValue = 0;

		switch (ePlayerLicense)
		{
		case E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2: nBonusValue = 1; break;
		case E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2: nBonusValue = 2; break;
		default: nBonusValue = 0; break;
		}

		for (int i = 0; i < arrnBonus.Length; i++)
		{
		    arrnBonus[i] = nBonusValue;
		}

		// Classic players get one extra point in entries 16 to 19 only; a classic world-star gets
		// 3 there and 2 everywhere else.
		if (bIsClassic)
		{
			arrnBonus[16]++;
			arrnBonus[17]++;
			arrnBonus[18]++;
			arrnBonus[19]++;
		}
		return arrnBonus;
	}
	
	// 팀 선수 데이터를 선수 ID로 리턴해 주는 메서드
	public S_TeamManagement_TeamInfo_PlayerList_V2 getTeamInfoPlayerListV2(int nPlayerID)
	{		
		// Searches GameInfo's player list, not the working copies in m_lTeamInfoPlayers; returns
		// the first ID match, or null if none matches.
		foreach(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 Player in GameInfo.Instance.listTeamInfoPlayers)
		{
			if(Player.iPlayerID == nPlayerID)
			{
			    return Player;
			}
		}
			
		return null;
	}

	public int			getDecreaseTotalCost(int nCost, ref float fDecreaseTotalCostPer)
	{
		short sDayOfWeek = GameInfo.Instance.stTeamInfo.timeServerCurrent.GetDayOfWeek();
		// Day values 0 and 6 give a flat 0.5 discount; any other day gives none.
		float fWeeklyCostDecrease = (((sDayOfWeek==0) || (sDayOfWeek==6)) ? 0.5f : 0);
		int nFacilityTrainingLevel = GameInfo.Instance.stUserBuilding.stBuilding[1].byLevel;	// 훈련센터 건물인덱스는 1번.
		float fFacilityCostDecrease = CommonTableData.I.getFacilityData(nFacilityTrainingLevel).fTrainCenterCostDecrease;
		// The out parameter reports the combined discount as a percentage; the return value
		// applies the same fraction to the cost and floors it. Example: weekend 0.5 plus facility
		// 0.25 with cost 1000 gives 75 and floor(1000 * 0.25) = 250. Nothing clamps the result if
		// the two discounts add up to more than 1.
		fDecreaseTotalCostPer = (fWeeklyCostDecrease+fFacilityCostDecrease)*100.0f;
		
		float fDecreaseTotalCost = ((float)nCost) * (1.0f - (fWeeklyCostDecrease+fFacilityCostDecrease));
		
		return Mathf.FloorToInt(fDecreaseTotalCost);
	}

	public float		getIncreaseTotalEffectPer()
	{	
		// 연맹훈련효과
		float fFederationTrainingBuffEffectValue = FederationMGR.I.getTrainingBuffEffectValue();
				
		int		nFacilityTrainingLevel	= GameInfo.Instance.stUserBuilding.stBuilding[1].byLevel;	// 훈련센터 건물인덱스는 1번.
		float	fFacilityEffectIncrease	= CommonTableData.I.getFacilityData(nFacilityTrainingLevel).fTrainCenterEffectIncrease;

		// Both parts are fractions added together and scaled to a percentage; e.g. a federation
		// buff of 0.05 and a facility increase of 0.25 give about 30.
		float fIncreaseTotalEffectPer = (fFederationTrainingBuffEffectValue + fFacilityEffectIncrease)* 100.0f;

		return fIncreaseTotalEffectPer;
	}


	public float	getTrainingItemBuffPer(eTrainingItemBuff eBuffType, int nItemID)
	{
		float fBuffPer = 0;
		// Item ID 0 means no item and returns 0 without a table lookup.
		if(nItemID == 0) {
			return fBuffPer;
		}
		CommonTableData.GameItem		itemData = CommonTableData.I.getGameItemData(nItemID);
		// Sums every one of the three item parameters whose type matches the requested buff;
		// _EFFECT sums are then scaled by 100, while _TIME sums are returned unscaled.
		if(itemData.nParmaType1 == (int)eBuffType)	fBuffPer += (float) itemData.dParmaValue1;
		if(itemData.nParmaType2 == (int)eBuffType)	fBuffPer += (float) itemData.dParmaValue2;
		if(itemData.nParmaType3 == (int)eBuffType)	fBuffPer += (float) itemData.dParmaValue3;
		
		// effect 일때는 곱해준다.
		if(eBuffType == eTrainingItemBuff._EFFECT)	fBuffPer *= 100.0f;
		return fBuffPer;
	}

	public enum eTrainingItemBuff
	{
		_EFFECT = 102,
		_TIME = 103,
	}
		
	public void setTrainingPlayer(S_TeamManagement_TeamInfo_PlayerList_V2 player)
	{
		if(m_TrainingPlayerTarget == null) {
			return ;
		}
		
		GameObject go = null;
		// A new clone of the training card template is made on every call and then handed to the
		// target slot's component.
		go = UnityEngine.Object.Instantiate(m_teamMenu._scTeamManagementTraining.goCard) as GameObject;
		UIFcmLineUpSmallCard lnCopy = go.GetComponent<UIFcmLineUpSmallCard>();
		lnCopy.setLineUpPlayerInfo(null, string.Empty, string.Empty, string.Empty, player, false);
		
		UIFcmTrainingGroupList trn = m_TrainingPlayerTarget.GetComponent<UIFcmTrainingGroupList>();
		trn.setTrainingPlayerAttach(go);
	}
	
	public void checkTrainingSlotState(GameObject goSlot, S_TrainingScheduleList SlotData, bool bSet = true)
	{
		GameItem itemData	 = 	(SlotData.iItemId == 0) ? null : CommonTableData.I.getGameItemData(SlotData.iItemId);
		TrainingData trainingData = CommonTableData.I.getTrainingData(SlotData.iTrainingId);
		
		UIFcmTrainingGroupList.TrainingState eState = UIFcmTrainingGroupList.TrainingState._TRAINING;

		UIFcmTrainingGroupList trainingList = goSlot.GetComponent<UIFcmTrainingGroupList>();
		//비여있을때
		if(trainingData == null) 
		{
			eState = UIFcmTrainingGroupList.TrainingState._OPEN;
			if (trainingList != null) trainingList.setTrainingList(eState);
			return;
		}
				
		float 		fTrainMinut = getTrainMinute(SlotData, trainingData);
		// Start and end both begin from the schedule's timeStart, shifted from UTC to client time
		// by CommonBase.TimeOffset hours; the end then has the training duration added to it.
		DateTime	tmStartUtc	= SlotData.timeStart.GetDateTime();
		DateTime	tmStartClient	= tmStartUtc.AddHours(CommonBase.TimeOffset);
		DateTime	tmEndUtc	= SlotData.timeStart.GetDateTime();
		DateTime	tmEndClient = tmEndUtc.AddHours(CommonBase.TimeOffset);

		// A zero duration still gets one second, so the end lies after the start.
		if(fTrainMinut <= 0f)
		{
			tmEndClient = tmEndClient.AddSeconds(1f);
		}
		else
		{
			tmEndClient = tmEndClient.AddMinutes(fTrainMinut);	
		}
		
		// A tiny year here means the start time was never set (DateTime year 1). The end is then
		// rebuilt from the local clock plus the duration plus 100 ms, so it lies in the future and
		// the branch below yields _WAIT, or _CANCEL if the slot already shows _CANCEL.
		if(tmEndClient.Year <= 1000)
		{
			eState = (trainingList != null && trainingList.eTrainingState == UIFcmTrainingGroupList.TrainingState._CANCEL) ? UIFcmTrainingGroupList.TrainingState._CANCEL : UIFcmTrainingGroupList.TrainingState._TRAINING;
			
			tmEndClient = System.DateTime.Now;
			if (fTrainMinut == 0) {
				// 아직 진행 가능한 훈련이 없는 경우.
				tmEndClient = tmEndClient.AddSeconds(1).AddMilliseconds(100); // 0에서 value로 적당히 보일 수 있게 1초 처리.
			} else {
				tmEndClient = tmEndClient.AddMinutes(fTrainMinut).AddMilliseconds(100);
			}
		}

		// The order is: past the end gives _END; an unset start gives _WAIT, or _CANCEL if already
		// cancelled; anything else gives _TRAINING.
		if(tmEndClient.Ticks < System.DateTime.Now.Ticks)
		{
			eState = UIFcmTrainingGroupList.TrainingState._END;
		}
		else if(tmStartClient.Year == 1)
		{
			eState = (trainingList != null && trainingList.eTrainingState == UIFcmTrainingGroupList.TrainingState._CANCEL) ? UIFcmTrainingGroupList.TrainingState._CANCEL : UIFcmTrainingGroupList.TrainingState._WAIT;
		}
		else
		{
			eState = UIFcmTrainingGroupList.TrainingState._TRAINING;
		}
		
		if(trainingList != null)
		{		
			// With bSet false, only a _TRAINING to _END change is pushed to the slot, so a
			// periodic refresh does not overwrite other displayed states.
			if(bSet || (trainingList.eTrainingState == UIFcmTrainingGroupList.TrainingState._TRAINING && eState == UIFcmTrainingGroupList.TrainingState._END)) {
				trainingList.setTrainingList(eState);
			}
			
			int nPercent = 0;
			if(eState == UIFcmTrainingGroupList.TrainingState._END)
			{
				nPercent = 100;
			}
			else if (eState == UIFcmTrainingGroupList.TrainingState._WAIT || eState == UIFcmTrainingGroupList.TrainingState._CANCEL)
			{
				nPercent = 0;
			}
			else
			{
				// Elapsed share of the total span; start 10:00, end 10:30 and now 10:15 give 50.
				nPercent  = (int)((System.DateTime.Now.Ticks - tmStartClient.Ticks)*100f/(tmEndClient.Ticks - tmStartClient.Ticks));
			}
			
			// A negative percentage, from a clock that is before the start, is shown as 99.
			if(nPercent <= -1)
				nPercent = 99;
				
			DateTime nowTime = new DateTime(System.DateTime.Now.Ticks);
			DateTime result;
			// Remaining time is held as a DateTime built from tick counts so it can be formatted
			// as HH:mm:ss; once the end has passed, it is zero.
			if (tmEndClient.Ticks < System.DateTime.Now.Ticks) {
				result = new DateTime(0);
			} else {
				result = new DateTime(tmEndClient.Ticks - nowTime.Ticks);
			}
			TimeSpan nowSpanTime = new TimeSpan(result.Ticks);
			
			trainingList.setTrainingProgressLabel(nPercent.ToString(), result.ToString("HH:mm:ss"), (int)nowSpanTime.TotalSeconds);
		}	
		
	}

	/// <summary>
	/// The percentage cut is the federation time buff, plus 10 for the PC-room flag, plus the
	/// item's _TIME parameters in slots 1 and 2. Item parameters of type 108 are subtracted as flat
	/// minutes. Example: nTime 60, buff 5 and PC room give 15%, so 60 - 9 = 51; a flat value of 5
	/// makes it 46. The result is floored at 0.
	/// </summary>
	public float getTrainMinute(S_TrainingScheduleList stSchedule,TrainingData staticData) 
	{
		GameItem itemData	 = 	(stSchedule.iItemId == 0) ? null : CommonTableData.I.getGameItemData(stSchedule.iItemId);
		
		float fBonusAmount = (stSchedule.iIsPCRoom != 0) ? 10f : 0;
		
		float fAmount = (stSchedule.fFederationBuff_Time + fBonusAmount);

		float fReduceMinute = 0f;
		if (itemData != null && itemData.nParmaType1 == (int)eTrainingItemBuff._TIME) fAmount += (float)itemData.dParmaValue1;
		if (itemData != null && itemData.nParmaType2 == (int)eTrainingItemBuff._TIME) fAmount += (float)itemData.dParmaValue2;
		if (itemData != null && itemData.nParmaType1 == 108) fReduceMinute += (float)itemData.dParmaValue1;
		if (itemData != null && itemData.nParmaType2 == 108) fReduceMinute += (float)itemData.dParmaValue2;

		float fTrainMinute = staticData.nTime;

		if (fAmount != 0) fTrainMinute -= (fTrainMinute * fAmount * 0.01f);
		fTrainMinute -= fReduceMinute;
		
		fTrainMinute = System.Math.Max(fTrainMinute, 0);
		return fTrainMinute;
	}

	public S_TeamManagement_TeamInfo_PlayerList_V2	getTrainingPlayer(int playerID)
	{
		// IDs of 0 or below return null without searching, so the negative IDs given out by
		// getLineup never match here.
		if(playerID > 0)
		{	
			foreach(S_TeamManagement_TeamInfo_PlayerList_V2 player in lPlayer)
			{	
				if(player.iPlayerID == playerID) return player;
			}
		}
		return null;
	}
	
	public void			collectTrainingItem(int nItemID)
	{
		// Changes only the first slot with a matching item ID; if no slot matches, nothing
		// happens.
		foreach(S_TeamItemInvenSlot slot in m_ltTeamItemInvenSlot)
		{
			if(slot.iItemId == nItemID)
			{
				slot.iItemCount++;
				break;
			}
		}	
	}

	public void			useTrainingItem(int nItemID)
	{		
		foreach(S_TeamItemInvenSlot slot in m_ltTeamItemInvenSlot)
		{
			if(slot.iItemId == nItemID)
			{
				slot.iItemCount--;
				break;
			}
		}	
	}

	/// <summary>
	/// Returns players from the working list, which are the same objects, so the ID assignment
	/// below changes m_lTeamInfoPlayers too.
	/// </summary>
	public List<S_TeamManagement_TeamInfo_PlayerList_V2> getLineup(E_SQUAD_TYPE eType, int FilterFmtNum)
	{
		List<S_TeamManagement_TeamInfo_PlayerList_V2> result = new List<S_TeamManagement_TeamInfo_PlayerList_V2>();
		foreach(S_TeamManagement_TeamInfo_PlayerList_V2 player in m_lTeamInfoPlayers)
		{
			int nFmtNum = player.aiTeamFormtIndex[(int)(eType)];

			// Filters above 18 keep indices up to and including the filter, so 100 also keeps
			// players marked 100. Filters of 18 or less keep only indices below it, so 11 keeps
			// slots 0 to 10.
			if(18 < FilterFmtNum)
			{
				if(FilterFmtNum < nFmtNum) continue;
			}
			else if(FilterFmtNum <= nFmtNum) continue;
			
			if(player.iPlayerID == 0)
			{
				// Gives ID-0 players a unique negative ID so later ID comparisons can tell them
				// apart.
				player.iPlayerID = nGhostCaptainTempIndexCount--;
			}
			
			result.Add(player);
		}
		
		return result;
	}
	
	public void setLineupPlayer(S_TeamManagement_TeamInfo_PlayerList_V2 player)
	{
		for(int i = 0; i < m_lTeamInfoPlayers.Count; i++)
		{
			// Replaces every non-null entry whose ID matches, not just the first.
			if(m_lTeamInfoPlayers[i] == null) continue;
			
			if(player.iPlayerID == m_lTeamInfoPlayers[i].iPlayerID)
			{
				m_lTeamInfoPlayers[i] = player;
			}
		}			
	}

	public void setCopySquad(E_SQUAD_TYPE eType)
	{
		for(int i = 0; i < m_lTeamInfoPlayers.Count; i++)
		{
			// Copies each player's index for the squad at position 0 into the given squad, so both
			// squads get the same lineup.
			m_lTeamInfoPlayers[i].aiTeamFormtIndex[(int)(eType)] = m_lTeamInfoPlayers[i].aiTeamFormtIndex[0];
		}
	}
	
	public int[] getArrayPlayersID()
	{
		// Slot-indexed ID array: arrayValue[formation index] = player ID. Players at 18 or above
		// are skipped, empty slots stay 0, and if two players share a slot the later one wins.
		int[] arrayValue = new int[18];

		foreach (S_TeamManagement_TeamInfo_PlayerList_V2 player in m_lTeamInfoPlayers)
		{
			int nFmtNum = player.aiTeamFormtIndex[(int)(SquadType)];
			if(nFmtNum >= 18) continue;

			arrayValue[nFmtNum] = player.iPlayerID;
		}
		
		return arrayValue;
	}
	
	public void			getOriFmt(bool bMatch = false)
	{
		// With bMatch true the method does nothing.
		if(bMatch == false)
		{
			var stTeam = GameInfo.Instance.stManagementTeamInfo;
			
			// The lambda is invoked at once; it copies the 1024-byte row of formationTextEncoded
			// for squad _1, _2 or _3 (rows 0, 1, 2) and decodes it.
			m_fmt = new System.Func<vsmMatchFormation.FmtFormation>(
				()=>
				{
					var sz = new byte[1024];
					if(SquadType == E_SQUAD_TYPE._1)
					{
						for(int i = 0; i < 1024; ++i)
							sz[i] = stTeam.formationTextEncoded[0, i];
					}
					else if(SquadType == E_SQUAD_TYPE._2)
					{
						for(int i = 0; i < 1024; ++i)
							sz[i] = stTeam.formationTextEncoded[1, i];
					}
					else if(SquadType == E_SQUAD_TYPE._3)
					{
						for(int i = 0; i < 1024; ++i)
							sz[i] = stTeam.formationTextEncoded[2, i];
					}
					
					return AMisc.FmtDecodeFormation(sz);					
				}
			)();
			
			// 포메이션 팀 정보 얻기
			m_lTeamInfoPlayers.Clear();
			// The working list is rebuilt from GameInfo's players through AMisc.CopyData; edits to
			// it reach GameInfo only through OnLineupApplyComplete.
			foreach(var player in GameInfo.Instance.listTeamInfoPlayers)
			{			
				var cpTeamInfo = AMisc.CopyData<S_TeamManagement_TeamInfo_PlayerList_V2>(player);
				m_lTeamInfoPlayers.Add(cpTeamInfo);				
			}
		}
	}
	
	public void OnLineupApply()
	{
		S_TeamManagement_TeamFormt Command = new S_TeamManagement_TeamFormt();
		
		Command.abyFormationTextEncoded = AMisc.FmtEncodeFormation(m_fmt);
		Command.aiStartingPlayerId  = getArrayPlayersID(); 
		
		// The request takes (int)SquadType + 1 as its squad argument, along with the encoded
		// formation and the 18-slot ID array.
		GameNetST.N.REQUEST2_TeamManagement_TeamFormt_Update((int)SquadType + 1, Command);		
	}
	
	public void OnLineupApplyComplete()
	{
		// Stores the same players and formation that OnLineupApply sent: each working player goes
		// through GameInfo.setPlayer, and the re-encoded bytes go into the squad's row.
		foreach(var player in m_lTeamInfoPlayers)
		{
			GameInfo.Instance.setPlayer(player);
		}
	
		var sz = AMisc.FmtEncodeFormation(m_fmt);
		if(SquadType == E_SQUAD_TYPE._1)
		{
			for(int i = 0; i < 1024; ++i)
				GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[0, i] = sz[i];
		}
		else if(SquadType == E_SQUAD_TYPE._2)
		{
			for(int i = 0; i < 1024; ++i)
				GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[1, i] = sz[i];
		}
		else if(SquadType == E_SQUAD_TYPE._3)
		{
			for(int i = 0; i < 1024; ++i)
				GameInfo.Instance.stManagementTeamInfo.formationTextEncoded[2, i] = sz[i];
		}
	}
	
	// ---------------------------------------------------- 자동 라인업 -----------------------------------
	private float getOverollPlayer(S_TeamManagement_TeamInfo_PlayerList_V2 Player)
	{
	    int[] arrAbData = new int[24];
	    for (int i = 0; i < 24; i++)
            arrAbData[i] = Player.aiAbValues[i] + Player.aiAbValuesEnchant[i];

	    arrAbData = (int[])arrAbData.Clone();
		int[] nArrData = getAbillityToCondition(ref arrAbData, Player.iCondition, Player.iDaily_Condition);
	
		int[] arrAbPoint = new int[6];
		int nAbPoint = 0;
		float OveroolData = 0;
		arrAbPoint[0] += nArrData[0]; 	arrAbPoint[0] += nArrData[1];	arrAbPoint[0] += nArrData[2];	arrAbPoint[0] += nArrData[3];
		arrAbPoint[1] += nArrData[16]; 	arrAbPoint[1] += nArrData[17];	arrAbPoint[1] += nArrData[18];	arrAbPoint[1] += nArrData[19];
		arrAbPoint[2] += nArrData[14];	arrAbPoint[2] += nArrData[12];	arrAbPoint[2] += nArrData[15];	arrAbPoint[2] += nArrData[13];
		arrAbPoint[3] += nArrData[8];	arrAbPoint[3] += nArrData[9];	arrAbPoint[3] += nArrData[10];	arrAbPoint[3] += nArrData[11];
		arrAbPoint[4] += nArrData[6];	arrAbPoint[4] += nArrData[5];	arrAbPoint[4] += nArrData[4];	arrAbPoint[4] += nArrData[7];
		arrAbPoint[5] += nArrData[20];	arrAbPoint[5] += nArrData[22];	arrAbPoint[5] += nArrData[21];	arrAbPoint[5] += nArrData[23];
		
		for(int i = 0; i < 6; i++) nAbPoint += arrAbPoint[i];
		OveroolData = (nAbPoint / 20f);
		return OveroolData;
	}
	
	// 건강상 컨디션 모두 상성에 관계되기 때문에 합춰서 처리
	private int[] getAbillityToCondition(ref int[] arrAbillityData, int nHealth, int nCondition)
	{	
		for(int i = 0; i < arrAbillityData.Length; i++)
		{	
			float fHealth = (100-nHealth) * 0.4f;
			float fCondition = (100 - nCondition) * 0.6f;
			
			float MaxValue = 20 - (20 - arrAbillityData[i]) * 0.6f;
			arrAbillityData[i] = (int)((200 - fHealth - fCondition) / 200 * MaxValue);

			if(arrAbillityData[i] < 1) arrAbillityData[i] = 1; 
		}
		return arrAbillityData;
	}

	// 포지션별 능력치에 맞는 포인트 계산	
	private float getPositionPointOfPlayer(S_TeamManagement_TeamInfo_PlayerList_V2 Player, vsmMatchFormation.FmtLocation Fmt)
	{
	    int[] arrAbData = new int[24];

	    for (int i = 0; i < 24; i++)
	    {
	        arrAbData[i] = Player.aiAbValues[i] + Player.aiAbValuesEnchant[i];
	    }
	    
		arrAbData = (int[])arrAbData.Clone();
		int[] nArrData = getAbillityToCondition(ref arrAbData, Player.iCondition, Player.iDaily_Condition);

		// arrAbData has been adjusted in place by getAbillityToCondition, so the adjusted values
		// are scored here.
		return getPointToPosition(arrAbData, Fmt, Player.afPosAbValues);
	}
	
	/// <summary>
	/// Weights each adjusted ability by the position's gravity, sums the results and scales by
	/// 0.001.
	/// </summary>
	private float getPointToPosition(int[] arrAbillityData, vsmMatchFormation.FmtLocation nFmt, float[] posAb)
	{
		int[] arrAbFinal = new int[24];
		int[] arrPointGravity = new int[24];
		int[] AssortGravity = getPositionGravity(nFmt, ref arrPointGravity);
		
		int nPos = getPosSvrToPosClt(nFmt);

		for(int i = 0; i < arrAbillityData.Length; i++)
		{
			switch(i)
			{
			// Entries 8 to 11 and 18 use the gravity weight alone.
			case 8: case 9: case 10: case 11:
			case 18:
				arrAbFinal[i] = arrAbillityData[i] * AssortGravity[i];
				break;
			default:
				// Other entries are also scaled by posAb[nPos] * 0.6 + 0.4. Example: value 10,
				// weight 100 and posAb 0.5 give 10 * 100 * 0.7 = 700, which adds 0.7 to the
				// result.
				arrAbFinal[i] = (int)(arrAbillityData[i] * AssortGravity[i] * (posAb[nPos] * 0.6f + (1f - 0.6f)));
				break;
			}
		}
		
		int nResult = 0;
		for(int i = 0; i < arrAbillityData.Length; i++)
		{			
			nResult += arrAbFinal[i];
		}
		
		float fFinalMultiply = nResult * 0.001f;
		return fFinalMultiply;
	}	
	
	// 포지션 별 능력치 가치를 리턴
	private int[] getPositionGravity(vsmMatchFormation.FmtLocation Fmt, ref int[] arrGravityData)
	{
		// 포지션 별 구간 리턴
		int nPosition = getPosSvrToPosClt(Fmt);
		
		switch(nPosition)
		{
		case 0:  setGravity(ref arrGravityData, 150,  60,  80, 150,  60,  50,  10,  90,  30,  30,  20,   5,   5,   5,   5,  20, 100,  30,  40,  60,   0,   0,   0,   0); break;
		case 1:	case 2: setGravity(ref arrGravityData,  60,  70, 140,  50,  90,  50, 120,  20,  30,  60,  20,   5,   5,   5,   5,  20, 140,  30,  70,  10,   0,   0,   0,   0); break;
		case 3:  setGravity(ref arrGravityData,  60, 160,  90,  60,  80,  60,  20,  20,  60,  60,  20,   5,   5,   5,   5,  20, 120,  30,  90,  30,   0,   0,   0,   0); break;
		case 4:	case 5: setGravity(ref arrGravityData,  60,  70, 120,  60, 100,  60, 100,  10,  30,  50,  20,   5,   5,   5,   5,  20, 140,  30,  80,  30,   0,   0,   0,   0); break;
		case 6:  setGravity(ref arrGravityData,  30, 100,  60,  30,  80,  80,  20,  20,  60,  60,  20,   5,   5,  50,  80,  20, 100,  30, 100,  50,   0,   0,   0,   0); break;
		case 7: case 8: setGravity(ref arrGravityData,  10,  50,  50,  10,  50,  80,  70,  20,  50,  90,  20,   5,  30,  75,  80,  50, 100,  20, 100,  41,   0,   0,   0,   0); break;
		case 9:  setGravity(ref arrGravityData,  10,  50,  10,   5,  20,  50,  10,  20,  50,  70,  20,   5, 130, 100, 120,  40,  80,  30, 100,  80,   0,   0,   0,   0); break;
		case 10: case 11: setGravity(ref arrGravityData,  10,  50,  20,   5,  20,  50,  60,  20,  50,  90,  20,   5,  60, 120, 100,  50, 100,  20, 100,  50,   0,   0,   0,   0); break;
		case 12: setGravity(ref arrGravityData,   5,  30,   5,   5,  20,  20,   5, 110,  30,  40,  20,  10, 140, 140, 140,  60,  50,  30,  30, 110,   0,   0,   0,   0); break;
		case 13: case 14: setGravity(ref arrGravityData,   5,  30,   5,   5,  20,  30,  50,  30,  50,  90,  20,   5,  80, 130, 130,  50,  80,  30,  80,  80,   0,   0,   0,   0); break;
		case 15: setGravity(ref arrGravityData,   0,   0,   0,   0,   0,   0,   0,   0,  80,  80,  20,  20,   0,   0,   0,   0,  10, 100,  20,  30, 220, 220, 150,  50); break;
		}
		
		return arrGravityData;
	}

	/// <summary>
	/// The parameters are not in array order; e.g. tackle is stored at index 4, dri at 12 and cross
	/// at 15. Any change to the rows above must follow this mapping.
	/// </summary>
	private void setGravity(ref int[] arrGravityData,
		int shoot, int pass, int space, int finish, int tec, int dri, int cross, int head, int deci, int anti,
		int deter, int lead, int mark, int pos, int tackle, int concen, int velo, int agil, int sta, int str,
		int handle, int commu, int reflex, int goalkick)
	{
		arrGravityData[0] = shoot; arrGravityData[1] = pass; arrGravityData[2] = space; arrGravityData[3] = finish; arrGravityData[4] = tackle; 
		arrGravityData[5] = pos; arrGravityData[6] = mark; arrGravityData[7] = concen; arrGravityData[8] = velo; arrGravityData[9] = agil; 
		arrGravityData[10] = sta; arrGravityData[11] = str; arrGravityData[12] = dri; arrGravityData[13] = head; arrGravityData[14] = tec; 
		arrGravityData[15] = cross; arrGravityData[16] = deci; arrGravityData[17] = anti; arrGravityData[18] = deter; arrGravityData[19] = lead; 
		arrGravityData[20] = handle; arrGravityData[21] = commu; arrGravityData[22] = reflex; arrGravityData[23] = goalkick;
	}
		
	private int getPosSvrToPosClt(vsmMatchFormation.FmtLocation Fmt)
	{
		// Position code is line * 5 + seq; the GK line is forced to 25, and anything higher is
		// capped at 25.
		int nPosition = (int)Fmt.line * 5 + (int)Fmt.seq;
		nPosition = Fmt.line == vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalGK ? 25 : nPosition;

		nPosition = nPosition > 25 ? 25 : nPosition;
		int[] nArrPos = { 1, 0, 0, 0, 2, 4,
						3, 3, 3, 5, 7,
						6, 6, 6, 8, 10,
						9, 9, 9, 11, 13,
						12, 12, 12, 14, 15 };
		return nArrPos[nPosition];
	}
	
	public enum eWeightType
	{
		_ABIL,
		_POSABIL,
		_HEALTH,
		_CONDITION,
		_TOTAL
	}
	
	// 자동 품어주기
	public bool setAutoLineup()
	{
		float[] arrWeight = new float[(int)eWeightType._TOTAL];
		
		// AI 관련 일괄처리에 따라서 스탯 관련 가중치는 60으로 고정시킨다.
		for(int i = 0; i < (int)eWeightType._TOTAL; i++)
		{
			arrWeight[i] = 60f;
		}
		
		// A filter of 100 admits every player with an index up to 100, including players already
		// marked out.
		List<S_TeamManagement_TeamInfo_PlayerList_V2> Players = getLineup(SquadType, 100);
		
		S_TeamManagement_TeamInfo_PlayerList_V2[] arrFrontPlayers = new  S_TeamManagement_TeamInfo_PlayerList_V2[11];		// 선발 11명
		
		// Greedy fill of the eleven starting places in formation order. Place 0 takes only players
		// whose best position is GK, and the others take only non-GK players. Candidates must be
		// in a usable state, have contract days left and not repeat an already chosen starter.
		// Because the comparison is strict against 0, a player scoring 0 cannot fill a place.
		for(int i = 0; i < 11 ; i++)
		{
			float MaxValue = 0;
			for(int n = 0; n < Players.Count; n++) 
			{
				S_TeamManagement_TeamInfo_PlayerList_V2 plyer = Players[n];
				if(plyer == null) continue;
				
				if(IsMatchFreeUsedPlayerV2(plyer.ePlayerState) && getLicensePlayerUse(arrFrontPlayers, plyer))		
				{
					if(i != 0 && plyer.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) continue;
					if(i == 0 && plyer.eBestPosAbType != E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) continue;
					
					float Point = getPositionPointOfPlayer(plyer, m_fmt.loc_normal[i]);
					if(MaxValue < Point)
					{
						arrFrontPlayers[i] = plyer;
						MaxValue = Point;
					}
				}
			}
		}
			
		// AI가 선발로 이미 보낸 플레이어는 후보에서 제외
		S_TeamManagement_TeamInfo_PlayerList_V2[] arrBackPlayers = new S_TeamManagement_TeamInfo_PlayerList_V2[7];	// 선발 외 7명
		// Bench places are filled the same way but ranked by overall score: place 0 must be a GK,
		// and anyone already starting is excluded by ID.
		for(int i = 0; i < 7 ; i++)
		{
			float MaxValue = 0;
			for(int n = 0; n < Players.Count; n++) 
			{
				S_TeamManagement_TeamInfo_PlayerList_V2 plyer = Players[n];
				if(plyer == null) continue;
							
				if(IsMatchFreeUsedPlayerV2(plyer.ePlayerState) && getLicensePlayerUse(arrBackPlayers, plyer) && getarrPlayerUse(arrFrontPlayers, plyer))
				{
					if(i != 0 && plyer.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) continue;
					if(i == 0 && plyer.eBestPosAbType != E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK) continue;
							
					float Point = getOverollPlayer(plyer);
					
					if(MaxValue < Point)
					{
						arrBackPlayers[i] = plyer;
						MaxValue = Point;
					}
				}
			}
		}

		List<S_TeamManagement_TeamInfo_PlayerList_V2> arrLineupPlayer = new List<S_TeamManagement_TeamInfo_PlayerList_V2>();

		// Any place left empty aborts with false before any formation index is changed.
		foreach(S_TeamManagement_TeamInfo_PlayerList_V2 front in arrFrontPlayers)
		{
			if(front != null)
			{
				arrLineupPlayer.Add(front);
			}
			else
			{
				return false;
			}
		}
		
		foreach(S_TeamManagement_TeamInfo_PlayerList_V2 back in arrBackPlayers)
		{
			if(back != null)
			{
				arrLineupPlayer.Add(back);
			}
			else
			{
				return false;
			}
		}
		
		// 플레이어들의 번호를 초기화 한다.
		for(int i = 0; i < m_lTeamInfoPlayers.Count; i++)
		{
			if(m_lTeamInfoPlayers[i].aiTeamFormtIndex[(int)SquadType] <= 100)
				m_lTeamInfoPlayers[i].aiTeamFormtIndex[(int)SquadType] = 100;
		}
		
		// The 18 picks get indices in order: 0 to 10 for starters and 11 to 17 for the bench, each
		// written back through setLineupPlayer.
		int Index = 0;
		foreach(S_TeamManagement_TeamInfo_PlayerList_V2 plyer in arrLineupPlayer)
		{
			if(Index >= 18) Index = 100;
			Debug.Log(Index);
			arrLineupPlayer[Index].aiTeamFormtIndex[(int)SquadType] = Index;
			setLineupPlayer(arrLineupPlayer[Index]);
			
			Index++;
		}
	
		return true;	
	}
		
	private bool getLicensePlayerUse(S_TeamManagement_TeamInfo_PlayerList_V2[] arrPlayer, S_TeamManagement_TeamInfo_PlayerList_V2 player)
	{
		// Players with no contract days left are never usable.
		if(player.iLeftContractDays <= 0)
		{
			return false;
		}
			
		// Imaginary-licence players are compared by player ID; all others are rejected if someone
		// in the array already holds the same licence number.
		if(player.eLicenseType == E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)
		{
			foreach(S_TeamManagement_TeamInfo_PlayerList_V2 arrNum in arrPlayer)
			{
				if(arrNum != null && arrNum.iPlayerID == player.iPlayerID)
				{
					return false;
				}
			}
			return true;
		}
		else
		{
			foreach(S_TeamManagement_TeamInfo_PlayerList_V2 arrNum in arrPlayer)
			{
				if(arrNum != null && arrNum.iLicenseNumber == player.iLicenseNumber) 
				{
					return false;
				}
			}
			return true;
		}	
	}
	
	private bool getarrPlayerUse(S_TeamManagement_TeamInfo_PlayerList_V2[] arrPlayer, S_TeamManagement_TeamInfo_PlayerList_V2 player)
	{
		// True only when no non-null entry in the array has the player's ID.
		foreach(S_TeamManagement_TeamInfo_PlayerList_V2 arrNum in arrPlayer)
		{
			if(arrNum != null && arrNum.iPlayerID == player.iPlayerID)
			{
				return false;
			}
		}
		return true;
	}
	
	private bool IsMatchFreeUsedPlayerV2(E_PlayerState_V2 _PlayerState)
	{		
	    // Only the normal and borrowed states count as usable; every other state returns false.
	    if (_PlayerState == E_PlayerState_V2.PLAYER_STATE_NORMAL || _PlayerState == E_PlayerState_V2.PLAYER_STATE_BORROWED_PLAYER) return true;

	    return false;
	}
}
