/// <summary>
/// Builds client requests in the socket's shared send stream and routes server replies to
/// per-message delegate slots. Each request method writes a lead byte, a protocol type and its
/// fields, in order, into _socket.sendBitStream. Send then transmits that stream, resets it and
/// usually shows the loading popup. Receive reads the same header from an incoming stream and
/// unwraps the two dispatcher envelopes; for every other reply it reads an int result and calls the
/// matching slot through CheckDelegate, which hides the popup again. SetCSHandler must run before
/// any request, because most methods use _socket without a null check.
/// </summary>
public class GameNet {
    /// <summary>
    /// Signature of a reply handler. iResult is the int read right after the packet type, or the
    /// envelope's error code for dispatcher replies. val is positioned just past that value, so the
    /// handler reads the payload from there. The 5225 case passes 0 and null instead.
    /// </summary>
    public delegate void ResponseDelegate(int iResult, BitStream val);

    /// <summary>
    /// Handler shape that gets only the stream and no result code.
    /// </summary>
    public delegate void ResponseDelegateDefault(BitStream val);

    /// <summary>
    /// Each public delegate field is one slot that a waiting screen assigns. Receive picks the slot
    /// for the incoming type and calls it through CheckDelegate. Plain assignment replaces any
    /// earlier handler, and a null slot just skips the call.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_Init_CheckMyTeamList;

    /// <summary>
    /// Fed by the main-screen reply type.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_Main;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Main_TeamInfo;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamCreation_TeamName_Check;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamCreation_LicensePlayerList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamCreation_CityList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamCreation_End;

    public GameNet.ResponseDelegate _delegateRESPONSE2_News_List;

    public GameNet.ResponseDelegate _delegateRESPONSE2_News_Read;

    public GameNet.ResponseDelegate _delegateRESPONSE2_News_Delete;

    public GameNet.ResponseDelegate _delegateRESPONSE2_News_SetListRead;

    public GameNet.ResponseDelegate _delegateRESPONSE2_News_DeleteList;

    /// <summary>
    /// Fed with the result int and the stream positioned after it; the handler parses the fund
    /// values itself.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_GetTeamFund;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TodayMissionList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_MissionCheck;

    public GameNet.ResponseDelegate _delegateRESPONSE2_MissionReceiveReward;

    /// <summary>
    /// Receive returns early for the keepalive reply type before reaching any slot, so the
    /// keepalive handling there does not call this field.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_KeepAlive;

    /// <summary>
    /// Fed by a game-server reply type like any other slot; it gets no special handling in Receive.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE_DropNotiByGameServer;

    public GameNet.ResponseDelegate _delegateRESPONSE2_XTrapAlive;

    public GameNet.ResponseDelegate _delegateRESPONSE_ServerBusy;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamReward_List;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamReward_Receive;

    public GameNet.ResponseDelegate _delegateRESPONSE2_SystemMessage;

    public GameNet.ResponseDelegate _delegateRESPONSE2_SecondPWAuth;

    /// <summary>
    /// Two different type values reach this slot: the literal 5218 and
    /// ProtocolGame.RESPONSE2_GetServerTime.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_GetServerTime;

    /// <summary>
    /// Fed by type 5224. It is the only slot called with bReqLoadStop false, so the loading popup
    /// stays as it was.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE_ObsanorCashAmount;

    /// <summary>
    /// Fed by type 5225 with a result of 0 and a null stream; a handler assigned here must not read
    /// val.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamReward_Update;

    public GameNet.ResponseDelegate _delegateRESPONSE2_NationCityList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamReward_List_PCRoom;

    public GameNet.ResponseDelegate _delegateRESPONSE2_CashItemRefundCompleteNoti;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Event_Attendance_List;

    public GameNet.ResponseDelegate _delegateRESPONSE_HBOLoginPCRoomBillUpdate;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Event_Collect_List;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Event_Collect_Reward_Receive;

    public GameNet.ResponseDelegate _delegateRET2_TeamTitle_Info;

    public GameNet.ResponseDelegate _delegateRET2_TeamBuildingList;

    public GameNet.ResponseDelegate _delegateRET2_GoldenballAmount;

    public GameNet.ResponseDelegate _delegateRET2_DailyTeamReward_List;

    public GameNet.ResponseDelegate _delegateRET2_DailyTeamReward_Receive;

    public GameNet.ResponseDelegate _delegateRET3_News_List;

    public GameNet.ResponseDelegate _delegateRET3_News_Read;

    /// <summary>
    /// Slots from here through the training group are keyed by ProtocolTeamManagement reply
    /// constants in Receive.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamInfo_Basic;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamInfo_Best11;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamInfo_TeamHistory;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_UpdateTeamFormation;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerRenewContract;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerReamove;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo_Record;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerChangeName;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerChangeName_Check;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo_Draft;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo_Trial;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo_LicensePlayer;

    public GameNet.ResponseDelegate _delegateRESPONSE2_PlayerInfo_AbilUp;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo_AbilHistory;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_SetAutoSquade;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerTeamKindSet;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerInfo_FA;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerCombine;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_AutoStartingLineupConfig_Set;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamFormt_Update;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamFormt_On;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamFormt_Off;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_TeamColor_Set;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerEnchant;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_PlayerReamove_Exp;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamManagement_Player_Set_PlayingNationId;

    public GameNet.ResponseDelegate _delegateRET2_TeamManagement_ReExperience_Info;

    /// <summary>
    /// Training slots are keyed by PtotocolTraining constants, spelled that way in the protocol
    /// class name.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingMatchDone_Load;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingMatch_Start;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingMatch_Finished;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingScheduleLoad;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingUpdate;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingStart;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingCancel;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingCenter_TrainingFinish;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TrainingMatchTeam_Load;

    /// <summary>
    /// League-center slots use ProtocolLeagueCenter constants.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_SystemGames;

    public GameNet.ResponseDelegate _delegateRET3_LeagueCenter_SystemGames;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_SystemGames_Best11Players;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_SystemGames_PlayerRanking;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_SystemGames_GamesHistory;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_GamesSchedule;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_GamesSchedule_DetailView;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_FriendlyRankingList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_UG_CreateNew;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_UG_Join;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_UG_List;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_UG_Info;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_UG_PlayerRanking;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_UG_TeamRanking;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_BettingMatch;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update;

    /// <summary>
    /// These slots use ProtocolClientToLeague constants and arrive through the ordinary result-int
    /// path, not the league envelope.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE_LeagueServer_MatchOnAirInfo;

    public GameNet.ResponseDelegate _delegateRESPONSE_LeagueServer_MatchEventMessage;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueServer_OnAirList;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueServer_PracticeMatch_TeamLoad;

    public GameNet.ResponseDelegate _delegateRESPONSE2_GMLeagueServerKeepAlive;

    public GameNet.ResponseDelegate _delegateRESPONSE2_GMLeagueServer_MatchServerList;

    public GameNet.ResponseDelegate _delegateRESPONSE_LeagueServer_PeriodicMatchScoreInfo;

    public GameNet.ResponseDelegate _delegateRESPONSE_LeagueServer_ScoreChangeInfo;

    public GameNet.ResponseDelegate _delegateRESPONSE2_LeagueCenter_BettingMatchList;

    /// <summary>
    /// Fed by the literal type 2210 in the main switch, not by the league envelope branch.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_PacketDispatcher_Main_LeagueServer;

    public GameNet.ResponseDelegate _delegateRESPONSE2_TeamTitle_Info_LeagueServer;

    public GameNet.ResponseDelegate _delegateRET2_UFG_Ranking;

    public GameNet.ResponseDelegate _delegateRET_UFG_Offer_Step3;

    public GameNet.ResponseDelegate _delegateRET2_UFG_OfferAcceptReject;

    /// <summary>
    /// Receive handles the game envelope type in its own branch, reading a sub type and an error
    /// code before choosing a slot.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_PacketDispatcher_Main_GameServer;

    /// <summary>
    /// Called from the game envelope branch for the team-info sub type. It runs only when set, so
    /// the popup is not hidden when this slot is empty.
    /// </summary>
    public GameNet.ResponseDelegate _delegateEPT_TEAM_RET_TEAMINFO;

    /// <summary>
    /// Same envelope path and null rule as the team-info slot, for the get-option sub type.
    /// </summary>
    public GameNet.ResponseDelegate _delegateEPT_TEAM_RET_GET_OPTION;

    public GameNet.ResponseDelegate _delegateRESPONSE2_COMPETITION_LG_LIST_OF_MATCH;

    /// <summary>
    /// Fed from the league envelope branch, with the envelope's error code as iResult.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_COMPETITION_LG_MATCH_SCHEDULE;

    /// <summary>
    /// Match-server slots use ProtocolMatchServer constants.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_StartMatch;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_FailMatchLiveBroadcast;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_SuccessMatchLiveBroadcast;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_MatchLiveBroadcastData;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_MatchLiveBroadcastExit;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_MatchTactics;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_UpdatePlayerRollList;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_MatchLiveBroadcastEnd;

    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_MatchLiveBroadcastEnd_V2;

    public GameNet.ResponseDelegate _delegateRESPONSE2_GMMatchServerKeepAlive;

    public GameNet.ResponseDelegate _delegateRESPONSE2_MatchServer_InjuryAnnounce;

    public GameNet.ResponseDelegate _delegateRESPONSE2_ManagerShoutOrder;

    /// <summary>
    /// Fed by the literal type 2616.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE_MatchServer_MatchMobileScoreBoardData;

    /// <summary>
    /// Inventory slots use ProtocolInventory constants.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRESPONSE2_Inventory_Item_Load;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Inventory_Item_Delete;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Inventory_Item_Use;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0;

    public GameNet.ResponseDelegate _delegateRESPONSE2_ItemPresent_List;

    public GameNet.ResponseDelegate _delegateRESPONSE2_ItemPresent_Receive;

    public GameNet.ResponseDelegate _delegateRESPONSE2_ItemPresent_Delete;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Item_UsingPeriod;

    public GameNet.ResponseDelegate _delegateRESPONSE2_PremiumInven_Item_Load;

    public GameNet.ResponseDelegate _delegateRESPONSE2_PremiumInven_Item_MoveToInven;

    public GameNet.ResponseDelegate _delegateRESPONSE2_PremiumInven_Item_Delete;

    public GameNet.ResponseDelegate _delegateRESPONSE2_BonusCard_List;

    public GameNet.ResponseDelegate _delegateRESPONSE2_BonusCard_Delete;

    public GameNet.ResponseDelegate _delegateRESPONSE2_BonusCard_Use;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Inventory_Item_UserResell;

    public GameNet.ResponseDelegate _delegateRESPONSE2_ItemPresent_ReceiveAll;

    public GameNet.ResponseDelegate _delegateRESPONSE2_Inventory_Item_Use_PlayerCard_Exp;

    /// <summary>
    /// Shopping slots use ProtocolShopping constants.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRET2_ShoppingCenter_TeamFund_Load;

    public GameNet.ResponseDelegate _delegateRET2_ShoppingCenter_Item_Buy;

    public GameNet.ResponseDelegate _delegateRET2_ShoppingCenter_GiftRecvTeamSearch;

    /// <summary>
    /// Federation slots use ProtocolFederation constants.
    /// </summary>
    public GameNet.ResponseDelegate _delegateRET2_Federation_Buff_List;

    public GameNet.ResponseDelegate _delegateRET2_Federation_MemberList;

    /// <summary>
    /// Scratch stream for dispatcher sub-packets. A method writes a short sub type and its fields
    /// here, then copies DataSize and the bytes into the main send stream, sends, and calls ReUse
    /// so the next sub-packet starts empty. Because it is one shared field, only one sub-packet can
    /// be under construction at a time.
    /// </summary>
    public BitStream m_sendBitStreamSub = new BitStream(false);

    /// <summary>
    /// Connection whose sendBitStream every request appends to. Send reads PacketSize from the same
    /// stream and resets it, so requests and Send share one buffer per connection.
    /// </summary>
    public ClientSocket _socket;

    /// <summary>
    /// Only place in this class that assigns _socket, so requests before this call find it null.
    /// </summary>
    public void SetCSHandler(ClientSocket cs) {
        this._socket = cs;
    }

    /// <summary>
    /// Calls the handler if one is set, then hides the loading popup that Send showed, unless
    /// bReqLoadStop is false. The popup is hidden even when the slot is empty, so a reply nobody
    /// listens for still ends the wait. The handler runs before Receive calls ReUse on val, so it
    /// must finish reading during the call.
    /// </summary>
    private void CheckDelegate(GameNet.ResponseDelegate delegateResponse, int iResult, BitStream val, bool bReqLoadStop = true) {
        if (delegateResponse != null) {
            delegateResponse(iResult, val);
        }
        // In the shown calls only the 5224 case passes false; every other caller passes true.
        if (bReqLoadStop) {
            PopupManager.ReqLoading(false, 1f, string.Empty);
        }
    }

    /// <summary>
    /// Decodes one incoming packet along one of four paths. Keepalive and type 5244 return early.
    /// The league and game envelope types unwrap a sub type and an error code. Every other type
    /// reads an int result and goes through the switch. A reply type with no case still hides the
    /// popup through the default branch.
    /// </summary>
    public void Receive(BitStream val) {
        // The lead byte is read only to move past it; its value is never checked.
        val.ReadByte();
        int nPacketType = val.ReadShort();
        // Every type except keepalive and 5244 is logged. 5244 returns here with no log, no
        // handler and no change to the popup.
        if (nPacketType != ProtocolGame.RESPONSE2_KeepAlive) {
            if (nPacketType == 5244) {
                return;
            }
            UnityEngine.Debug.Log(nPacketType);
        }
        // Keepalive replies only log the game time and DataSize. No delegate runs and the popup is
        // not touched, which is why REQUEST2_KeepAlive sends with bReqLoad false: nothing here
        // would hide a popup it showed.
        if (nPacketType == ProtocolGame.RESPONSE2_KeepAlive) {
            UnityEngine.Debug.Log("KeepAlive " + UnityEngine.Time.time + " size " + val.DataSize);
            return;
        }
        // League envelope layout: an int that is read and discarded, a short sub type, then an int
        // error code, followed by the sub payload.
        if (nPacketType == ProtocolClientToLeague.RESPONSE2_PacketDispatcher_Main_LeagueServer) {
            val.ReadInt();
            ProtocolClientToGamePacketDispatcher.PACKETTYPE eProtocolSub = (ProtocolClientToGamePacketDispatcher.PACKETTYPE)val.ReadShort();
            int iErrorCode = val.ReadInt();
            UnityEngine.Debug.Log("eProtocolSub " + eProtocolSub + " iErrorCode " + iErrorCode);
            switch (eProtocolSub) {
            case ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_COMPETITION_RET_COMPETITION_LG_LIST_OF_MATCH:
                // List-of-match replies bypass the delegate slots. The stream is broadcast to
                // components under the GameObject named Root, and DontRequireReceiver makes a
                // missing receiver harmless. If no object named Root exists, Find returns null and
                // the call throws. This path does not hide the popup.
                UnityEngine.GameObject.Find("Root").BroadcastMessage("EPT_COMPETITION_RET_COMPETITION_LG_LIST_OF_MATCH2", val, UnityEngine.SendMessageOptions.DontRequireReceiver);
                break;
            case ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_COMPETITION_RET_COMPETITION_LG_MATCH_SCHEDULE:
                // The envelope's error code stands in for the result int the main path would read.
                this.CheckDelegate(this._delegateRESPONSE2_COMPETITION_LG_MATCH_SCHEDULE, iErrorCode, val, true);
                break;
            default:
                break;
            }
            // Flush ends this envelope for every sub type, including unhandled ones that fall
            // through the default case.
            val.Flush();
            return;
        }
        // Game envelope: same leading fields as the league one, but the size int is kept for the
        // log line.
        if (nPacketType == ProtocolClientToGamePacketDispatcher.RESPONSE2_PacketDispatcher_Main_GameServer) {
            int iSubSize = val.ReadInt();
            ProtocolClientToGamePacketDispatcher.PACKETTYPE eProtocolSub2 = (ProtocolClientToGamePacketDispatcher.PACKETTYPE)val.ReadShort();
            int iErrorCode2 = val.ReadInt();
            UnityEngine.Debug.Log(iSubSize + " eProtocolSub " + eProtocolSub2 + " iErrorCode " + iErrorCode2);
            switch (eProtocolSub2) {
            case ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_RET_TEAMINFO:{
                // Copied to a local and null-checked before CheckDelegate. With no handler,
                // CheckDelegate is skipped and the popup stays up, unlike the main switch.
                GameNet.ResponseDelegate delegateEPT_TEAM_RET_TEAMINFO = this._delegateEPT_TEAM_RET_TEAMINFO;
                if (delegateEPT_TEAM_RET_TEAMINFO != null) {
                    this.CheckDelegate(delegateEPT_TEAM_RET_TEAMINFO, iErrorCode2, val, true);
                }
                break;
            }
            case ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_RET_GET_OPTION:{
                GameNet.ResponseDelegate delegateEPT_TEAM_RET_GET_OPTION = this._delegateEPT_TEAM_RET_GET_OPTION;
                if (delegateEPT_TEAM_RET_GET_OPTION != null) {
                    this.CheckDelegate(delegateEPT_TEAM_RET_GET_OPTION, iErrorCode2, val, true);
                }
                break;
            }
            default:
                break;
            }
            // This path returns without calling ReUse or Flush on val.
            return;
        }
        // The 7-byte minimum is 1 lead byte plus a 2-byte type plus a 4-byte result. A shorter
        // packet returns before ReadInt, with no handler run and the popup left as is.
        if (7 > val.DataSize) {
            return;
        }
        // Every reply that reaches here carries an int result right after the type; handlers start
        // reading at the byte after it.
        int iResult = val.ReadInt();
        // C# requires distinct case labels, so each literal below (5218, 5224, 5225, 2210, 2616)
        // is a different type from every named constant in this switch.
        switch (nPacketType) {
        case ProtocolGame.RESPONSE2_Init_CheckMyTeamList:
            this.CheckDelegate(this._delegateRESPONSE2_Init_CheckMyTeamList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_Main:
            this.CheckDelegate(this._delegateRESPONSE2_Main, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_Main_TeamInfo:
            this.CheckDelegate(this._delegateRESPONSE2_Main_TeamInfo, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamCreation_TeamName_Check:
            this.CheckDelegate(this._delegateRESPONSE2_TeamCreation_TeamName_Check, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamCreation_LicensePlayerList:
            this.CheckDelegate(this._delegateRESPONSE2_TeamCreation_LicensePlayerList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamCreation_CityList:
            this.CheckDelegate(this._delegateRESPONSE2_TeamCreation_CityList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamCreation_End:
            this.CheckDelegate(this._delegateRESPONSE2_TeamCreation_End, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_News_List:
            this.CheckDelegate(this._delegateRESPONSE2_News_List, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_News_Delete:
            this.CheckDelegate(this._delegateRESPONSE2_News_Delete, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_News_Read:
            this.CheckDelegate(this._delegateRESPONSE2_News_Read, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_News_SetListRead:
            this.CheckDelegate(this._delegateRESPONSE2_News_SetListRead, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_News_DeleteList:
            this.CheckDelegate(this._delegateRESPONSE2_News_DeleteList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_GetTeamFund:
            this.CheckDelegate(this._delegateRESPONSE2_GetTeamFund, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TodayMissionList:
            this.CheckDelegate(this._delegateRESPONSE2_TodayMissionList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_MissionCheck:
            this.CheckDelegate(this._delegateRESPONSE2_MissionCheck, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_MissionReceiveReward:
            this.CheckDelegate(this._delegateRESPONSE2_MissionReceiveReward, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE_DropNotiByGameServer:
            this.CheckDelegate(this._delegateRESPONSE_DropNotiByGameServer, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_XTrapAlive:
            this.CheckDelegate(this._delegateRESPONSE2_XTrapAlive, iResult, val, true);
            break;
        // A second type value feeding the server-time slot; the named constant case further down
        // feeds the same slot.
        case 5218:
            this.CheckDelegate(this._delegateRESPONSE2_GetServerTime, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamReward_List:
            this.CheckDelegate(this._delegateRESPONSE2_TeamReward_List, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamReward_Receive:
            this.CheckDelegate(this._delegateRESPONSE2_TeamReward_Receive, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_SystemMessage:
            this.CheckDelegate(this._delegateRESPONSE2_SystemMessage, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_SecondPWAuth:
            this.CheckDelegate(this._delegateRESPONSE2_SecondPWAuth, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_GetServerTime:
            this.CheckDelegate(this._delegateRESPONSE2_GetServerTime, iResult, val, true);
            break;
        case 5224:
            // Calls the handler but keeps the popup, because bReqLoadStop is false.
            this.CheckDelegate(this._delegateRESPONSE_ObsanorCashAmount, iResult, val, false);
            break;
        case 5225:
            // Passes 0 and null instead of iResult and val, so the int already read is discarded
            // and the handler gets no payload.
            this.CheckDelegate(this._delegateRESPONSE2_TeamReward_Update, 0, null, true);
            break;
        case ProtocolGame.RESPONSE2_NationCityList:
            this.CheckDelegate(this._delegateRESPONSE2_NationCityList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_TeamReward_List_PCRoom:
            this.CheckDelegate(this._delegateRESPONSE2_TeamReward_List_PCRoom, iResult, val, true);
            break;
        case ProtocolGame.RET2_TeamBuildingList:
            this.CheckDelegate(this._delegateRET2_TeamBuildingList, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_CashItemRefundCompleteNoti:
            this.CheckDelegate(this._delegateRESPONSE2_CashItemRefundCompleteNoti, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_Event_Attendance_List:
            this.CheckDelegate(this._delegateRESPONSE2_Event_Attendance_List, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE_HBOLoginPCRoomBillUpdate:
            this.CheckDelegate(this._delegateRESPONSE_HBOLoginPCRoomBillUpdate, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_Event_Collect_List:
            this.CheckDelegate(this._delegateRESPONSE2_Event_Collect_List, iResult, val, true);
            break;
        case ProtocolGame.RESPONSE2_Event_Collect_Reward_Receive:
            this.CheckDelegate(this._delegateRESPONSE2_Event_Collect_Reward_Receive, iResult, val, true);
            break;
        case ProtocolGame.RET2_TeamTitle_Info:
            this.CheckDelegate(this._delegateRET2_TeamTitle_Info, iResult, val, true);
            break;
        case ProtocolGame.RET2_GoldenballAmount:
            this.CheckDelegate(this._delegateRET2_GoldenballAmount, iResult, val, true);
            break;
        case ProtocolGame.RET2_DailyTeamReward_Receive:
            this.CheckDelegate(this._delegateRET2_DailyTeamReward_Receive, iResult, val, true);
            break;
        case ProtocolGame.RET3_News_List:
            this.CheckDelegate(this._delegateRET3_News_List, iResult, val, true);
            break;
        case ProtocolGame.RET3_News_Read:
            this.CheckDelegate(this._delegateRET3_News_Read, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamInfo_Basic:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamInfo_Basic, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamInfo_Best11:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamInfo_Best11, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamInfo_TeamHistory:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamInfo_TeamHistory, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamManagement_PlayerContractInfo, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_UpdateTeamFormation:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_UpdateTeamFormation, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerRenewContract:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerRenewContract, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerReamove:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerReamove, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_Record:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo_Record, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerChangeName:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerChangeName, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerChangeName_Check:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerChangeName_Check, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_Draft:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo_Draft, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_Trial:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo_Trial, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_LicensePlayer:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo_LicensePlayer, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_PlayerInfo_AbilUp:
            this.CheckDelegate(this._delegateRESPONSE2_PlayerInfo_AbilUp, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_AbilHistory:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo_AbilHistory, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_SetAutoSquade:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_SetAutoSquade, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerTeamKindSet:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerTeamKindSet, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerInfo_FA:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerInfo_FA, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerList:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerList, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerCombine:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerCombine, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerAgeLockSlot_SetPlayer, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_AutoStartingLineupConfig_Set:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_AutoStartingLineupConfig_Set, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamFormt_Update:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamFormt_Update, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamFormt_On:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamFormt_On, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamFormt_Off:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamFormt_Off, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_TeamColor_Set:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_TeamColor_Set, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerEnchant:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerEnchant, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_PlayerReamove_Exp:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_PlayerReamove_Exp, iResult, val, true);
            break;
        case ProtocolTeamManagement.RESPONSE2_TeamManagement_Player_Set_PlayingNationId:
            this.CheckDelegate(this._delegateRESPONSE2_TeamManagement_Player_Set_PlayingNationId, iResult, val, true);
            break;
        case ProtocolTeamManagement.RET2_TeamManagement_ReExperience_Info:
            this.CheckDelegate(this._delegateRET2_TeamManagement_ReExperience_Info, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_SystemGames, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RET3_LeagueCenter_SystemGames:
            this.CheckDelegate(this._delegateRET3_LeagueCenter_SystemGames, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_Best11Players:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_SystemGames_Best11Players, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_PlayerRanking:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_SystemGames_PlayerRanking, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_GamesHistory:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_SystemGames_GamesHistory, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_SystemGames_AllCityGamesLevel, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_GamesSchedule:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_GamesSchedule, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_GamesSchedule_DetailView:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_GamesSchedule_DetailView, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_FriendlyRankingList:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_FriendlyRankingList, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_UG_CreateNew:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_UG_CreateNew, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_UG_Join:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_UG_Join, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_UG_List:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_UG_List, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_UG_Info:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_UG_Info, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_UG_PlayerRanking:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_UG_PlayerRanking, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_UG_TeamRanking:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_UG_TeamRanking, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_BettingMatch:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_BettingMatch, iResult, val, true);
            break;
        case ProtocolLeagueCenter.RESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_GamesSchedule_TeamFormt_Update, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE_LeagueServer_MatchOnAirInfo:
            this.CheckDelegate(this._delegateRESPONSE_LeagueServer_MatchOnAirInfo, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE_LeagueServer_MatchEventMessage:
            this.CheckDelegate(this._delegateRESPONSE_LeagueServer_MatchEventMessage, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE2_LeagueServer_OnAirList:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueServer_OnAirList, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE2_LeagueServer_PracticeMatch_TeamLoad:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueServer_PracticeMatch_TeamLoad, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE2_GMLeagueServerKeepAlive:
            this.CheckDelegate(this._delegateRESPONSE2_GMLeagueServerKeepAlive, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE2_GMLeagueServer_MatchServerList:
            this.CheckDelegate(this._delegateRESPONSE2_GMLeagueServer_MatchServerList, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE_LeagueServer_PeriodicMatchScoreInfo:
            this.CheckDelegate(this._delegateRESPONSE_LeagueServer_PeriodicMatchScoreInfo, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE_LeagueServer_ScoreChangeInfo:
            this.CheckDelegate(this._delegateRESPONSE_LeagueServer_ScoreChangeInfo, iResult, val, true);
            break;
        case ProtocolClientToLeague.RESPONSE2_LeagueCenter_BettingMatchList:
            this.CheckDelegate(this._delegateRESPONSE2_LeagueCenter_BettingMatchList, iResult, val, true);
            break;
        // Packets whose type equals
        // ProtocolClientToLeague.RESPONSE2_PacketDispatcher_Main_LeagueServer never get here,
        // because the envelope branch above returns first.
        case 2210:
            this.CheckDelegate(this._delegateRESPONSE2_PacketDispatcher_Main_LeagueServer, iResult, val, true);
            break;
        case ProtocolGameUFG.RET2_UFG_Ranking:
            this.CheckDelegate(this._delegateRET2_UFG_Ranking, iResult, val, true);
            break;
        case ProtocolGameUFG.RET_UFG_Offer_Step3:
            this.CheckDelegate(this._delegateRET_UFG_Offer_Step3, iResult, val, true);
            break;
        case ProtocolGameUFG.RET2_UFG_OfferAcceptReject:
            this.CheckDelegate(this._delegateRET2_UFG_OfferAcceptReject, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Inventory_Item_Load:
            this.CheckDelegate(this._delegateRESPONSE2_Inventory_Item_Load, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Inventory_Item_Delete:
            this.CheckDelegate(this._delegateRESPONSE2_Inventory_Item_Delete, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Inventory_Item_Use:
            this.CheckDelegate(this._delegateRESPONSE2_Inventory_Item_Use, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0:
            this.CheckDelegate(this._delegateRESPONSE2_Inventory_Item_Use_TeamUniformChangeCard_0, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_ItemPresent_List:
            this.CheckDelegate(this._delegateRESPONSE2_ItemPresent_List, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_ItemPresent_Receive:
            this.CheckDelegate(this._delegateRESPONSE2_ItemPresent_Receive, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_ItemPresent_Delete:
            this.CheckDelegate(this._delegateRESPONSE2_ItemPresent_Delete, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Item_UsingPeriod:
            this.CheckDelegate(this._delegateRESPONSE2_Item_UsingPeriod, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_PremiumInven_Item_Load:
            this.CheckDelegate(this._delegateRESPONSE2_PremiumInven_Item_Load, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_PremiumInven_Item_MoveToInven:
            this.CheckDelegate(this._delegateRESPONSE2_PremiumInven_Item_MoveToInven, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_PremiumInven_Item_Delete:
            this.CheckDelegate(this._delegateRESPONSE2_PremiumInven_Item_Delete, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_BonusCard_List:
            this.CheckDelegate(this._delegateRESPONSE2_BonusCard_List, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_BonusCard_Delete:
            this.CheckDelegate(this._delegateRESPONSE2_BonusCard_Delete, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_BonusCard_Use:
            this.CheckDelegate(this._delegateRESPONSE2_BonusCard_Use, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Inventory_Item_UserResell:
            this.CheckDelegate(this._delegateRESPONSE2_Inventory_Item_UserResell, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_ItemPresent_ReceiveAll:
            this.CheckDelegate(this._delegateRESPONSE2_ItemPresent_ReceiveAll, iResult, val, true);
            break;
        case ProtocolInventory.RESPONSE2_Inventory_Item_Use_PlayerCard_Exp:
            this.CheckDelegate(this._delegateRESPONSE2_Inventory_Item_Use_PlayerCard_Exp, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_StartMatch:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_StartMatch, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_FailMatchLiveBroadcast:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_FailMatchLiveBroadcast, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_SuccessMatchLiveBroadcast:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_SuccessMatchLiveBroadcast, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastData:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_MatchLiveBroadcastData, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastExit:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_MatchLiveBroadcastExit, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_MatchTactics:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_MatchTactics, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_UpdatePlayerRollList:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_UpdatePlayerRollList, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastEnd:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_MatchLiveBroadcastEnd, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE_MatchServer_MatchLiveBroadcastEnd_V2:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_MatchLiveBroadcastEnd_V2, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE2_GMMatchServerKeepAlive:
            this.CheckDelegate(this._delegateRESPONSE2_GMMatchServerKeepAlive, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE2_MatchServer_InjuryAnnounce:
            this.CheckDelegate(this._delegateRESPONSE2_MatchServer_InjuryAnnounce, iResult, val, true);
            break;
        case ProtocolMatchServer.RESPONSE2_ManagerShoutOrder:
            this.CheckDelegate(this._delegateRESPONSE2_ManagerShoutOrder, iResult, val, true);
            break;
        // Literal type feeding the mobile scoreboard slot.
        case 2616:
            this.CheckDelegate(this._delegateRESPONSE_MatchServer_MatchMobileScoreBoardData, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingMatchDone_Load:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingMatchDone_Load, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingMatch_Start:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingMatch_Start, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingMatch_Finished:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingMatch_Finished, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingScheduleLoad:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingScheduleLoad, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingUpdate:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingUpdate, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingStart:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingStart, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingCancel:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingCancel, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingCenter_TrainingFinish:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingCenter_TrainingFinish, iResult, val, true);
            break;
        case PtotocolTraining.RESPONSE2_TrainingMatchTeam_Load:
            this.CheckDelegate(this._delegateRESPONSE2_TrainingMatchTeam_Load, iResult, val, true);
            break;
        case ProtocolShopping.RET2_ShoppingCenter_TeamFund_Load:
            this.CheckDelegate(this._delegateRET2_ShoppingCenter_TeamFund_Load, iResult, val, true);
            break;
        case ProtocolShopping.RET2_ShoppingCenter_Item_Buy:
            this.CheckDelegate(this._delegateRET2_ShoppingCenter_Item_Buy, iResult, val, true);
            break;
        case ProtocolShopping.RET2_ShoppingCenter_GiftRecvTeamSearch:
            this.CheckDelegate(this._delegateRET2_ShoppingCenter_GiftRecvTeamSearch, iResult, val, true);
            break;
        case ProtocolFederation.RET2_Federation_Buff_List:
            this.CheckDelegate(this._delegateRET2_Federation_Buff_List, iResult, val, true);
            break;
        case ProtocolFederation.RET2_Federation_MemberList:
            this.CheckDelegate(this._delegateRET2_Federation_MemberList, iResult, val, true);
            break;
        // Unknown types read their result and are dropped, but the popup is still hidden so a
        // stray reply ends any wait.
        default:
            PopupManager.ReqLoading(false, 1f, string.Empty);
            break;
        }
        // Runs after the handler returns, so any reads a handler defers until later would see the
        // reset stream.
        val.ReUse();
    }

    /// <summary>
    /// Each game request follows this pattern. It writes the lead byte 120, then a type from the
    /// protocol class, then the fields in the exact order the server reads them, and Send transmits
    /// and resets the stream. This method returns silently when no socket is set; most requests
    /// lack that check and would throw.
    /// </summary>
    public void REQUEST2_Init_CheckMyTeamList(int iIsDevLogin, uint uiloginServerBindX, uint uiloginServerIdentity, string strUserId, uint uiWorldId) {
        if (this._socket == null) {
            return;
        }
        // The cast pins the value to one byte so the byte overload of Add is used.
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Init_CheckMyTeamList);
        this._socket.sendBitStream.Add(iIsDevLogin);
        this._socket.sendBitStream.Add(uiloginServerBindX);
        this._socket.sendBitStream.Add(uiloginServerIdentity);
        // Strings go through AddFCMString, which every request here uses for strings except the
        // password in REQUEST2_LeagueCenter_UG_Info.
        this._socket.sendBitStream.AddFCMString(strUserId);
        this._socket.sendBitStream.Add(uiWorldId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same layout as the first version with its own type value and a trailing PID string. The user
    /// ID field is filled from LoginInfo.strLoginID.
    /// </summary>
    public void REQUEST2_Init_CheckMyTeamList_V2(int iIsDevLogin, uint uiloginServerBindX, uint uiloginServerIdentity, string strUserId, uint uiWorldId, string strPID) {
        if (this._socket == null) {
            return;
        }
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Init_CheckMyTeamList_V2);
        this._socket.sendBitStream.Add(iIsDevLogin);
        this._socket.sendBitStream.Add(uiloginServerBindX);
        this._socket.sendBitStream.Add(uiloginServerIdentity);
        this._socket.sendBitStream.AddFCMString(LoginInfo.strLoginID);
        this._socket.sendBitStream.Add(uiWorldId);
        this._socket.sendBitStream.AddFCMString(strPID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Writes lead byte 130 and sub type 101 as a short, then the team, nation and city IDs from
    /// stInitMyTeam and the caller's name. REQ2_RegChattingChannel writes the same header but takes
    /// its values from LoginInfo and stTeamInfo.
    /// </summary>
    public void REQUEST_RegChattingChannel(string sTeamName) {
        this._socket.sendBitStream.Add((byte)130);
        this._socket.sendBitStream.AddShort(101);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iTeamId);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iNationId);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iCityId);
        this._socket.sendBitStream.AddFCMString(sTeamName);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same 130 lead byte with short sub type 120; only the federation ID follows.
    /// </summary>
    public void REQ_JoinFederationChannel(int nFederationID) {
        this._socket.sendBitStream.Add((byte)130);
        this._socket.sendBitStream.AddShort(120);
        this._socket.sendBitStream.Add(nFederationID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The header alone, 130 then short 121, makes up the whole packet.
    /// </summary>
    public void REQ_ExitFederationChannel() {
        this._socket.sendBitStream.Add((byte)130);
        this._socket.sendBitStream.AddShort(121);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// World ID goes as uint and team ID as int, in that order.
    /// </summary>
    public void REQUEST2_Main(uint uiINIT_worldId, int iINIT_teamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Main);
        this._socket.sendBitStream.Add(uiINIT_worldId);
        this._socket.sendBitStream.Add(iINIT_teamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only request. Lead byte and type still make PacketSize positive, so Send goes
    /// through.
    /// </summary>
    public void REQUEST2_Main_TeamInfo() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Main_TeamInfo);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The name is the only field after the header.
    /// </summary>
    public void REQUEST2_TeamCreation_TeamName_Check(string strTeamName) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamCreation_TeamName_Check);
        this._socket.sendBitStream.AddFCMString(strTeamName);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Another of the three requests that return quietly when no socket is set.
    /// </summary>
    public void REQUEST2_TeamCreation_LicensePlayerList(int iNationId, int iPlayingClubId) {
        if (this._socket == null) {
            return;
        }
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamCreation_LicensePlayerList);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iPlayingClubId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only, and its type constant differs from the one REQUEST2_NationCityList sends.
    /// </summary>
    public void REQUEST2_TeamCreation_NationCityList() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamCreation_NationCityList);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The squad box and the formation buffer are each preceded by a caller-given length, written
    /// as passed rather than taken from the arrays. The emblem, uniform and preferred-player arrays
    /// are appended with no length field, so the receiver must know their sizes.
    /// </summary>
    public void REQUEST2_TeamCreation_End_V2(int iNationId, int iCityId, string strTeamName, int nsqudlength, byte[] abySquadBox, int nbufferlength, byte[] abyFormationBuffer, byte[] abyTeamEmblem, byte[] abyTeamUniform, byte[] abyPreferPlayers) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamCreation_End_V2);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iCityId);
        this._socket.sendBitStream.AddFCMString(strTeamName);
        this._socket.sendBitStream.Add(nsqudlength);
        this._socket.sendBitStream.Add(abySquadBox);
        this._socket.sendBitStream.Add(nbufferlength);
        this._socket.sendBitStream.Add(abyFormationBuffer);
        this._socket.sendBitStream.Add(abyTeamEmblem);
        this._socket.sendBitStream.Add(abyTeamUniform);
        this._socket.sendBitStream.Add(abyPreferPlayers);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only news list request.
    /// </summary>
    public void REQUEST2_News_List() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_News_List);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Versioned list request that also carries a news ID.
    /// </summary>
    public void REQ3_News_List(int inewsId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQ3_News_List);
        this._socket.sendBitStream.Add(inewsId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// News ID then the per-entry ID, the same pair REQUEST2_News_Read sends under another type.
    /// </summary>
    public void REQUEST2_News_Delete(int inewsId, int inewsMentId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_News_Delete);
        this._socket.sendBitStream.Add(inewsId);
        this._socket.sendBitStream.Add(inewsMentId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The two log lines read GameInfo and the arguments but do not touch the stream being built.
    /// </summary>
    public void REQUEST2_News_Read(int inewsId, int inewsMentId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_News_Read);
        this._socket.sendBitStream.Add(inewsId);
        this._socket.sendBitStream.Add(inewsMentId);
        UnityEngine.Debug.Log(GameInfo.Instance.stInitMyTeam.iTeamId);
        UnityEngine.Debug.Log(inewsId + "," + inewsMentId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same fields as REQUEST2_News_Read with its own type value and no logging.
    /// </summary>
    public void REQ3_News_Read(int inewsId, int inewsMentId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQ3_News_Read);
        this._socket.sendBitStream.Add(inewsId);
        this._socket.sendBitStream.Add(inewsMentId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The SYSTEMTIME goes as the raw bytes GetBytes returns, with no length prefix;
    /// REQUEST2_LeagueCenter_BettingMatchList writes a length before its date.
    /// </summary>
    public void REQUEST2_News2_SetListRead(SYSTEMTIME lastNewsTime) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_News2_SetListRead);
        this._socket.sendBitStream.Add(lastNewsTime.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same date layout as the set-read request, under the delete-list type.
    /// </summary>
    public void REQUEST2_News2_DeleteList(SYSTEMTIME lastNewsTime) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_News2_DeleteList);
        this._socket.sendBitStream.Add(lastNewsTime.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID is the only field.
    /// </summary>
    public void REQUEST2_GetTeamFund(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_GetTeamFund);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID is the only field.
    /// </summary>
    public void REQUEST2_TodayMissionList(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TodayMissionList);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID, the three mission identifiers, then two generic parameters, all as ints.
    /// </summary>
    public void REQUEST2_MissionCheck(int iTeamId, int imMissionId, int isMissionLv, int idMissionId, int iparam1, int iparam2) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_MissionCheck);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(imMissionId);
        this._socket.sendBitStream.Add(isMissionLv);
        this._socket.sendBitStream.Add(idMissionId);
        this._socket.sendBitStream.Add(iparam1);
        this._socket.sendBitStream.Add(iparam2);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same first four fields as the mission check, followed by the chosen item ID.
    /// </summary>
    public void REQUEST2_MissionReceiveReward(int iTeamId, int imMissionId, int isMissionLv, int idMissionId, int iselectItemId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_MissionReceiveReward);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(imMissionId);
        this._socket.sendBitStream.Add(isMissionLv);
        this._socket.sendBitStream.Add(idMissionId);
        this._socket.sendBitStream.Add(iselectItemId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Sent with bReqLoad false because Receive returns on the keepalive reply without hiding the
    /// popup; showing it here would leave it up.
    /// </summary>
    public void REQUEST2_KeepAlive() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_KeepAlive);
        this.Send(this._socket.sendBitStream.GetBytes(), false);
    }

    /// <summary>
    /// Header-only ping that, unlike the keepalive, shows the loading popup.
    /// </summary>
    public void REQUEST2_XTrapAlive() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_XTrapAlive);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The size is written as passed, not derived from aBuffers, before the raw buffer.
    /// </summary>
    public void REQUEST2_XTrapAliveResp(int iSize, byte[] aBuffers) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_XTrapAliveResp);
        this._socket.sendBitStream.Add(iSize);
        this._socket.sendBitStream.Add(aBuffers);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_TeamReward_List(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamReward_List);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then the slot number to collect.
    /// </summary>
    public void REQUEST2_TeamReward_Receive(int iTeamId, int iItemSlot) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamReward_Receive);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iItemSlot);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// User ID, retry count and password in that order; the count is sent as the caller supplies
    /// it.
    /// </summary>
    public void REQUEST2_SecondPWAuth(string strUserId, int icurRetryCount, string strPW) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_SecondPWAuth);
        this._socket.sendBitStream.AddFCMString(strUserId);
        this._socket.sendBitStream.Add(icurRetryCount);
        this._socket.sendBitStream.AddFCMString(strPW);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only. Its replies can arrive under either of the two type values Receive maps to the
    /// server-time slot.
    /// </summary>
    public void REQUEST2_GetServerTime() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_GetServerTime);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only nation and city list request.
    /// </summary>
    public void REQUEST2_NationCityList() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_NationCityList);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then the caller's type selector.
    /// </summary>
    public void REQUEST2_TeamReward_List_PCRoom(int iTeamId, int iType) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_TeamReward_List_PCRoom);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iType);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_Event_Attendance_List(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Event_Attendance_List);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_Event_Collect_List(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Event_Collect_List);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then the item ID to collect.
    /// </summary>
    public void REQUEST2_Event_Collect_Reward_Receive(int iTeamId, int iItemId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQUEST2_Event_Collect_Reward_Receive);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iItemId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQ2_TeamBuildingList(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQ2_TeamBuildingList);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only list request.
    /// </summary>
    public void REQ2_DailyTeamReward_List() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQ2_DailyTeamReward_List);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Only the reward index follows the header.
    /// </summary>
    public void REQ2_DailyTeamReward_Receive(int iRewardIndex) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGame.REQ2_DailyTeamReward_Receive);
        this._socket.sendBitStream.Add(iRewardIndex);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only; the reply goes through the ProtocolTeamManagement cases.
    /// </summary>
    public void REQUEST2_TeamManagement(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Wraps a sub-packet in the game envelope. The short sub type and the team ID go into
    /// m_sendBitStreamSub, whose DataSize is written as an int before its bytes. For example, a
    /// 2-byte type plus a 4-byte ID gives a 6-byte sub payload. The reply comes back through the
    /// game envelope branch in Receive.
    /// </summary>
    public void REQUEST2_TEAMINFO(int TeamID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolClientToGamePacketDispatcher.REQUEST2_PacketDispatcher_Main_GameServer);
        this.m_sendBitStreamSub.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_REQ_TEAMINFO);
        this.m_sendBitStreamSub.Add(TeamID);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.DataSize);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
        // ReUse comes after Send so the sub bytes are already copied; without it the next
        // sub-packet would start with these bytes.
        this.m_sendBitStreamSub.ReUse();
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_TeamInfo_Basic(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamInfo_Basic);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_TeamInfo_Best11(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamInfo_Best11);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_TeamInfo_TeamHistory(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamInfo_TeamHistory);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_TeamManagement_PlayerContractInfo(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamManagement_PlayerContractInfo);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The log line is a fixed string and does not affect the packet. Both arrays are appended raw,
    /// with no length fields.
    /// </summary>
    public void REQUEST2_TeamManagement_UpdateTeamFormation(int iTeamId, byte[] abySquadBox, byte[] abyFormationBuffer) {
        UnityEngine.Debug.Log("<<dragon>> °³ÀÎÀüŒúÆÐÅ¶ÀüŒÛ");
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_UpdateTeamFormation);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(abySquadBox);
        this._socket.sendBitStream.Add(abyFormationBuffer);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_Player_Set_PlayingNationId(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_Player_Set_PlayingNationId);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID then the contract length as an int.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerRenewContract(int iPlayerID, int icontractDays) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerRenewContract);
        this._socket.sendBitStream.Add(iPlayerID);
        this._socket.sendBitStream.Add(icontractDays);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The refund is a long, so it takes eight bytes after the two int IDs.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerReamove(int iTeamId, int iPlayerID, long i64Refund) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerReamove);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iPlayerID);
        this._socket.sendBitStream.Add(i64Refund);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team and player IDs, without the refund field of the plain remove request.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerReamove_Exp(int iTeamId, int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerReamove_Exp);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo_Record(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_Record);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The name bytes are appended raw after the player ID, with no length prefix.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerChangeName(int iPlayerID, byte[] abyLayerName) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerChangeName);
        this._socket.sendBitStream.Add(iPlayerID);
        this._socket.sendBitStream.Add(abyLayerName);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same layout as the change-name request under the check type.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerChangeName_Check(int iPlayerID, byte[] abyPlayerName) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerChangeName_Check);
        this._socket.sendBitStream.Add(iPlayerID);
        this._socket.sendBitStream.Add(abyPlayerName);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo_Draft(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_Draft);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo_Trial(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_Trial);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Sends a license ID rather than a player ID.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo_LicensePlayer(int iLicenseID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_LicensePlayer);
        this._socket.sendBitStream.Add(iLicenseID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The enum is cast to int, so its numeric value goes on the wire as four bytes.
    /// </summary>
    public void REQUEST2_PlayerInfo_AbilUp(int iPlayerID, FCMGameCommon.E_PlayerAb_Category_V2 eAbCategory) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_PlayerInfo_AbilUp);
        this._socket.sendBitStream.Add(iPlayerID);
        this._socket.sendBitStream.Add((int)eAbCategory);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo_AbilHistory(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_AbilHistory);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The bool goes straight to Add, so its width follows that overload.
    /// </summary>
    public void REQUEST2_TeamManagement_SetAutoSquade(int iTeamId, bool bOn) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_SetAutoSquade);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(bOn);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Formation number, player ID, then the kind value.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerTeamKindSet(int iteamFormtNum, int iPlayerID, int iIteamKind) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerTeamKindSet);
        this._socket.sendBitStream.Add(iteamFormtNum);
        this._socket.sendBitStream.Add(iPlayerID);
        this._socket.sendBitStream.Add(iIteamKind);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Player ID only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerInfo_FA(int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerInfo_FA);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only player list request.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerList() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerList);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The count is fixed at exactly five player IDs, each written as an int.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerCombine(int iPlayerID_1, int iPlayerID_2, int iPlayerID_3, int iPlayerID_4, int iPlayerID_5) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerCombine);
        this._socket.sendBitStream.Add(iPlayerID_1);
        this._socket.sendBitStream.Add(iPlayerID_2);
        this._socket.sendBitStream.Add(iPlayerID_3);
        this._socket.sendBitStream.Add(iPlayerID_4);
        this._socket.sendBitStream.Add(iPlayerID_5);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Slot number then the player ID to place in it.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerAgeLockSlot_SetPlayer(int iSlotNum, int iPlayerID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerAgeLockSlot_SetPlayer);
        this._socket.sendBitStream.Add(iSlotNum);
        this._socket.sendBitStream.Add(iPlayerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Slot number only.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove(int iSlotNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerProtectAbilDeclineSlot_Remove);
        this._socket.sendBitStream.Add(iSlotNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Formation number, a flag, then four priority values, all as ints in this order.
    /// </summary>
    public void REQUEST2_TeamManagement_AutoStartingLineupConfig_Set(int iteamFormtNum, int iselectInTheWhole1stLineup, int iabilPrio, int iposPrio, int iphyPrio, int icondPrio) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_AutoStartingLineupConfig_Set);
        this._socket.sendBitStream.Add(iteamFormtNum);
        this._socket.sendBitStream.Add(iselectInTheWhole1stLineup);
        this._socket.sendBitStream.Add(iabilPrio);
        this._socket.sendBitStream.Add(iposPrio);
        this._socket.sendBitStream.Add(iphyPrio);
        this._socket.sendBitStream.Add(icondPrio);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Writes the encoded formation text, then every starting player ID. The count comes from the
    /// array length and is not itself sent, so an array of 3 IDs adds exactly 12 bytes.
    /// </summary>
    public void REQUEST2_TeamManagement_TeamFormt_Update(int iteamFormtNum, CommonUITeamanagement.S_TeamManagement_TeamFormt stTeamFormt) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamFormt_Update);
        this._socket.sendBitStream.Add(iteamFormtNum);
        this._socket.sendBitStream.Add(stTeamFormt.abyFormationTextEncoded);
        for (int i = 0; i < stTeamFormt.aiStartingPlayerId.Length; i++) {
            this._socket.sendBitStream.Add(stTeamFormt.aiStartingPlayerId[i]);
        }
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    public void REQUEST2_TeamManagement_TeamFormt_On(int iteamFormtNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamFormt_On);
        this._socket.sendBitStream.Add(iteamFormtNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    public void REQUEST2_TeamManagement_TeamFormt_Off(int iteamFormtNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamFormt_Off);
        this._socket.sendBitStream.Add(iteamFormtNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Walks the 3×2 array row by row: [0,0], [0,1], [1,0], [1,1], [2,0], [2,1]. An array with
    /// fewer rows or columns throws.
    /// </summary>
    public void REQUEST2_TeamManagement_TeamColor_Set(CommonUITeamanagement.S_TeamManagement_TeamColor stTeamColor) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_TeamColor_Set);
        for (int i = 0; i < 2; i++) {
            this._socket.sendBitStream.Add(stTeamColor.nTeamColorID[0, i]);
        }
        for (int j = 0; j < 2; j++) {
            this._socket.sendBitStream.Add(stTeamColor.nTeamColorID[1, j]);
        }
        for (int k = 0; k < 2; k++) {
            this._socket.sendBitStream.Add(stTeamColor.nTeamColorID[2, k]);
        }
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Three IDs, then six category enums cast to int in the order att, tec, men, phy, def, gk.
    /// </summary>
    public void REQUEST2_TeamManagement_PlayerEnchant(int iTeamId, int iPlayerId, int iPlayerIdVictim, FCMGameCommon.E_PlayerAbType_V2 att_Category, FCMGameCommon.E_PlayerAbType_V2 tec_Category, FCMGameCommon.E_PlayerAbType_V2 men_Category, FCMGameCommon.E_PlayerAbType_V2 phy_Category, FCMGameCommon.E_PlayerAbType_V2 def_Category, FCMGameCommon.E_PlayerAbType_V2 gk_Categor) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQUEST2_TeamManagement_PlayerEnchant);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iPlayerId);
        this._socket.sendBitStream.Add(iPlayerIdVictim);
        this._socket.sendBitStream.Add((int)att_Category);
        this._socket.sendBitStream.Add((int)tec_Category);
        this._socket.sendBitStream.Add((int)men_Category);
        this._socket.sendBitStream.Add((int)phy_Category);
        this._socket.sendBitStream.Add((int)def_Category);
        this._socket.sendBitStream.Add((int)gk_Categor);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQ2_TeamManagement_ReExperience_Info(int nTeamID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolTeamManagement.REQ2_TeamManagement_ReExperience_Info);
        this._socket.sendBitStream.Add(nTeamID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingMatchDone_Load(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingMatchDone_Load);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID, star level, then match number.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingMatch_Start(int iTeamId, int iMatchStarLevel, int iMatchNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingMatch_Start);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iMatchStarLevel);
        this._socket.sendBitStream.Add(iMatchNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same three fields as the start request plus the win value.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingMatch_Finished(int iTeamId, int iMatchStarLevel, int iMatchNum, int iWin) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingMatch_Finished);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iMatchStarLevel);
        this._socket.sendBitStream.Add(iMatchNum);
        this._socket.sendBitStream.Add(iWin);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    public void REQUEST2_TrainingCenter_TrainingScheduleLoad(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingScheduleLoad);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Writes a byte count of 4 × iPlayerCount before the IDs. For example, 3 players write 12 and
    /// then three ints. aiPlayerList must hold at least iPlayerCount entries or the loop throws.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingUpdate(int iTeamId, int iTrainingSlotNum, int iTrainingId, int iItemId, int iPlayerCount, int[] aiPlayerList) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingUpdate);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iTrainingSlotNum);
        this._socket.sendBitStream.Add(iTrainingId);
        this._socket.sendBitStream.Add(iItemId);
        this._socket.sendBitStream.Add(4 * iPlayerCount);
        for (int i = 0; i < iPlayerCount; i++) {
            this._socket.sendBitStream.Add(aiPlayerList[i]);
        }
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then slot number, the same pair cancel and finish use.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingStart(int iTeamId, int iTrainingSlotNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingStart);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iTrainingSlotNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then slot number.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingCancel(int iTeamId, int iTrainingSlotNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingCancel);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iTrainingSlotNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then slot number.
    /// </summary>
    public void REQUEST2_TrainingCenter_TrainingFinish(int iTeamId, int iTrainingSlotNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingCenter_TrainingFinish);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iTrainingSlotNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Only the team level is sent.
    /// </summary>
    public void REQUEST2_TrainingMatchTeam_Load(int iTeamLevel) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(PtotocolTraining.REQUEST2_TrainingMatchTeam_Load);
        this._socket.sendBitStream.Add(iTeamLevel);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The name is written only when the size is positive. For example, a size of 0 sends just that
    /// 0, and the games type follows it directly. The size is what the caller passes, not measured
    /// from the string.
    /// </summary>
    public void REQUEST2_LeagueCenter_SystemGames(int iSearchTeamNameSize, string strSearchTeamName, FCMGameCommon.E_GAMES_TYPE_T enGamesType, int iNationId, int iCityId, int iGamesLevel, int iGamesNode, int iLgToSpecIndex, int iMatchNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames);
        this._socket.sendBitStream.Add(iSearchTeamNameSize);
        if (0 < iSearchTeamNameSize) {
            this._socket.sendBitStream.AddFCMString(strSearchTeamName);
        }
        this._socket.sendBitStream.Add((int)enGamesType);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iCityId);
        this._socket.sendBitStream.Add(iGamesLevel);
        this._socket.sendBitStream.Add(iGamesNode);
        this._socket.sendBitStream.Add(iLgToSpecIndex);
        this._socket.sendBitStream.Add(iMatchNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same layout and conditional name as the REQUEST2 version, under its own type.
    /// </summary>
    public void REQ3_LeagueCenter_SystemGames(int iSearchTeamNameSize, string strSearchTeamName, FCMGameCommon.E_GAMES_TYPE_T enGamesType, int iNationId, int iCityId, int iGamesLevel, int iGamesNode, int iLgToSpecIndex, int iMatchNum) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQ3_LeagueCenter_SystemGames);
        this._socket.sendBitStream.Add(iSearchTeamNameSize);
        if (0 < iSearchTeamNameSize) {
            this._socket.sendBitStream.AddFCMString(strSearchTeamName);
        }
        this._socket.sendBitStream.Add((int)enGamesType);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iCityId);
        this._socket.sendBitStream.Add(iGamesLevel);
        this._socket.sendBitStream.Add(iGamesNode);
        this._socket.sendBitStream.Add(iLgToSpecIndex);
        this._socket.sendBitStream.Add(iMatchNum);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Games type as int, then nation, city, level and node.
    /// </summary>
    public void REQUEST2_LeagueCenter_SystemGames_Best11Players(FCMGameCommon.E_GAMES_TYPE_T enGamesType, int iNationId, int iCityId, int iGamesLevel, int iGamesNode) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_Best11Players);
        this._socket.sendBitStream.Add((int)enGamesType);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iCityId);
        this._socket.sendBitStream.Add(iGamesLevel);
        this._socket.sendBitStream.Add(iGamesNode);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same five fields as the best-eleven request.
    /// </summary>
    public void REQUEST2_LeagueCenter_SystemGames_PlayerRanking(FCMGameCommon.E_GAMES_TYPE_T enGamesType, int iNationId, int iCityId, int iGamesLevel, int iGamesNode) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_PlayerRanking);
        this._socket.sendBitStream.Add((int)enGamesType);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iCityId);
        this._socket.sendBitStream.Add(iGamesLevel);
        this._socket.sendBitStream.Add(iGamesNode);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same five fields as the best-eleven request.
    /// </summary>
    public void REQUEST2_LeagueCenter_SystemGames_GamesHistory(FCMGameCommon.E_GAMES_TYPE_T enGamesType, int iNationId, int iCityId, int iGamesLevel, int iGamesNode) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_GamesHistory);
        this._socket.sendBitStream.Add((int)enGamesType);
        this._socket.sendBitStream.Add(iNationId);
        this._socket.sendBitStream.Add(iCityId);
        this._socket.sendBitStream.Add(iGamesLevel);
        this._socket.sendBitStream.Add(iGamesNode);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Nation ID only.
    /// </summary>
    public void REQUEST2_LeagueCenter_SystemGames_AllCityGamesLevel(int iNationId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_SystemGames_AllCityGamesLevel);
        this._socket.sendBitStream.Add(iNationId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then the previous-season value as an int.
    /// </summary>
    public void REQUEST2_LeagueCenter_GamesSchedule(int iTeamId, int iPrevSeasonRecord) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_GamesSchedule);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iPrevSeasonRecord);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Games ID, schedule ID, then the previous-season value.
    /// </summary>
    public void REQUEST2_LeagueCenter_GamesSchedule_DetailView(int iGamesId, int iScheduleId, int iPrevSeasonRecord) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_GamesSchedule_DetailView);
        this._socket.sendBitStream.Add(iGamesId);
        this._socket.sendBitStream.Add(iScheduleId);
        this._socket.sendBitStream.Add(iPrevSeasonRecord);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Year then month as ints.
    /// </summary>
    public void REQUEST2_LeagueCenter_FriendlyRankingList(int iYear, int iMonth) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_FriendlyRankingList);
        this._socket.sendBitStream.Add(iYear);
        this._socket.sendBitStream.Add(iMonth);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Copies the struct's fields in a fixed order: both enums cast to int, the start time as raw
    /// SYSTEMTIME bytes, and the password last as an FCM string. Reordering any line changes what
    /// the server reads.
    /// </summary>
    public void REQUEST2_LeagueCenter_UG_CreateNew(CommonUILeagueCenter.S_LeagueCenter_UG_CreateNew_V2 stCreateNew) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_UG_CreateNew);
        this._socket.sendBitStream.Add(stCreateNew.iTeamId);
        this._socket.sendBitStream.AddFCMString(stCreateNew.strGamesTitle);
        this._socket.sendBitStream.Add(stCreateNew.iMaxTeamCount);
        this._socket.sendBitStream.Add((int)stCreateNew.enMinTeamGamesType);
        this._socket.sendBitStream.Add(stCreateNew.iMinTeamGamesLevel);
        this._socket.sendBitStream.Add((int)stCreateNew.enMaxTeamGamesType);
        this._socket.sendBitStream.Add(stCreateNew.iMaxTeamGamesLevel);
        this._socket.sendBitStream.Add(stCreateNew.iEntranceFee);
        this._socket.sendBitStream.Add(stCreateNew.timeStartTime.GetBytes());
        this._socket.sendBitStream.Add(stCreateNew.bCreatorTeamJoin);
        this._socket.sendBitStream.Add(stCreateNew.bPrizeSet);
        this._socket.sendBitStream.Add(stCreateNew.iPrizeRank1);
        this._socket.sendBitStream.Add(stCreateNew.iPrizeRank2);
        this._socket.sendBitStream.Add(stCreateNew.iPrizeRank3);
        this._socket.sendBitStream.Add(stCreateNew.iPrizeRank4);
        this._socket.sendBitStream.Add(stCreateNew.iPrizeTopGoal);
        this._socket.sendBitStream.Add(stCreateNew.iPrizeTopAssist);
        this._socket.sendBitStream.Add(stCreateNew.bPremiumUGOpenItemUse);
        this._socket.sendBitStream.AddFCMString(stCreateNew.strPw);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Only the target ID follows the header.
    /// </summary>
    public void REQUEST2_LeagueCenter_UG_Join(int iUgId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_UG_Join);
        this._socket.sendBitStream.Add(iUgId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only list request.
    /// </summary>
    public void REQUEST2_LeagueCenter_UG_List() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_UG_List);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The caller's length goes first. The password uses plain Add rather than AddFCMString, unlike
    /// every other string in this class.
    /// </summary>
    public void REQUEST2_LeagueCenter_UG_Info(int iUgId, int ipwLen, string strPw) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_UG_Info);
        this._socket.sendBitStream.Add(iUgId);
        this._socket.sendBitStream.Add(ipwLen);
        this._socket.sendBitStream.Add(strPw);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Games ID only.
    /// </summary>
    public void REQUEST2_LeagueCenter_UG_PlayerRanking(int iGamesId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_UG_PlayerRanking);
        this._socket.sendBitStream.Add(iGamesId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Games ID then the index value.
    /// </summary>
    public void REQUEST2_LeagueCenter_UG_TeamRanking(int iGamesId, int iLgToSpecIndex) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_UG_TeamRanking);
        this._socket.sendBitStream.Add(iGamesId);
        this._socket.sendBitStream.Add(iLgToSpecIndex);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Six ints in order: games, schedule, star count, team, seat, amount.
    /// </summary>
    public void REQUEST2_LeagueCenter_BettingMatch(int iGamesId, int iScheduleId, int iMatchStarCount, int iBettingTeamId, int iBettingSeat, int iBettingAmount) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_BettingMatch);
        this._socket.sendBitStream.Add(iGamesId);
        this._socket.sendBitStream.Add(iScheduleId);
        this._socket.sendBitStream.Add(iMatchStarCount);
        this._socket.sendBitStream.Add(iBettingTeamId);
        this._socket.sendBitStream.Add(iBettingSeat);
        this._socket.sendBitStream.Add(iBettingAmount);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Always writes 10 entries of three ints (games, schedule, formation number), so sched needs
    /// at least 10 elements or the loop throws.
    /// </summary>
    public void REQUEST2_LeagueCenter_GamesSchedule_TeamFormt_Update(CommonUILeagueCenter.S_GamesSchedule_TeamFormtNum_Update stUpdateInfo) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolLeagueCenter.REQUEST2_LeagueCenter_GamesSchedule_TeamFormt_Update);
        for (int i = 0; i < 10; i++) {
            this._socket.sendBitStream.Add(stUpdateInfo.sched[i].iGamesId);
            this._socket.sendBitStream.Add(stUpdateInfo.sched[i].iScheduleId);
            this._socket.sendBitStream.Add(stUpdateInfo.sched[i].iTeamFormtNum);
        }
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// League requests use lead byte 110 with ProtocolClientToLeague types; the reply comes through
    /// the main switch with a result int.
    /// </summary>
    public void REQUEST_LeagueServer_MatchOnAirInfo(int iTeamId) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST_LeagueServer_MatchOnAirInfo);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only, under lead byte 110.
    /// </summary>
    public void REQUEST2_LeagueServer_OnAirList(int iTeamId) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_LeagueServer_OnAirList);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID only, under lead byte 110.
    /// </summary>
    public void REQUEST2_LeagueServer_PracticeMatch_TeamLoad(int iTeamId) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_LeagueServer_PracticeMatch_TeamLoad);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same layout as the on-air info request, under its own type.
    /// </summary>
    public void REQUEST_LeagueServer_MatchOnAirInfo_FriendlyMatch(int iTeamId) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST_LeagueServer_MatchOnAirInfo_FriendlyMatch);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only and, unlike the game keepalive, sent with the popup, which its CheckDelegate
    /// case later hides.
    /// </summary>
    public void REQUEST2_GMLeagueServerKeepAlive() {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_GMLeagueServerKeepAlive);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only, under lead byte 110.
    /// </summary>
    public void REQUEST2_GMLeagueServer_MatchServerList() {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_GMLeagueServer_MatchServerList);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Unlike the news date requests, writes the date length before the date bytes.
    /// </summary>
    public void REQUEST2_LeagueCenter_BettingMatchList(SYSTEMTIME dateMatch) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_LeagueCenter_BettingMatchList);
        this._socket.sendBitStream.Add(dateMatch.abyDate.Length);
        this._socket.sendBitStream.Add(dateMatch.abyDate);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Sends a caller-built league sub-packet. The length comes from aBuffers.Length, so it always
    /// matches the bytes that follow.
    /// </summary>
    public void REQUEST2_PacketDispatcher_Main_LeagueServer(byte[] aBuffers) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_PacketDispatcher_Main_LeagueServer);
        this._socket.sendBitStream.Add(aBuffers.Length);
        this._socket.sendBitStream.Add(aBuffers);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Sends a caller-built game sub-packet. This method does not call ReUse on bitSubStream, so
    /// the caller owns that stream and must reset it before reusing it.
    /// </summary>
    public void REQ2_PacketDispatcher_Main_GameServer(BitStream bitSubStream) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolClientToGamePacketDispatcher.REQUEST2_PacketDispatcher_Main_GameServer);
        this._socket.sendBitStream.Add(bitSubStream.DataSize);
        this._socket.sendBitStream.Add(bitSubStream.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same envelope construction as REQUEST2_TEAMINFO with the get-option sub type; the reply
    /// reaches _delegateEPT_TEAM_RET_GET_OPTION through the game envelope branch.
    /// </summary>
    public void EPT_TEAM_REQ_GET_OPTION(int nTeamID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolClientToGamePacketDispatcher.REQUEST2_PacketDispatcher_Main_GameServer);
        this.m_sendBitStreamSub.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_TEAM_REQ_GET_OPTION);
        this.m_sendBitStreamSub.Add(nTeamID);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.DataSize);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
        this.m_sendBitStreamSub.ReUse();
    }

    /// <summary>
    /// League envelope built in the shared sub stream, with the sub type taken from the
    /// ProtocolClientToGamePacketDispatcher enum. The reply is broadcast to Root rather than given
    /// to a slot.
    /// </summary>
    public void REQUEST2_COMPETITION_LG_LIST_OF_MATCH(int iGamesId, int iLgToSpecIndex) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_PacketDispatcher_Main_LeagueServer);
        this.m_sendBitStreamSub.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_COMPETITION_REQ_COMPETITION_LG_LIST_OF_MATCH);
        this.m_sendBitStreamSub.Add(iGamesId);
        this.m_sendBitStreamSub.Add(iLgToSpecIndex);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.DataSize);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
        this.m_sendBitStreamSub.ReUse();
    }

    /// <summary>
    /// The bool becomes the int 1 or 0, so it takes four bytes in the sub payload.
    /// </summary>
    public void REQUEST2_COMPETITION_LG_MATCH_SCHEDULE(int iKeyTeam, bool isPrevSeasonRecord) {
        this._socket.sendBitStream.Add((byte)110);
        this._socket.sendBitStream.Add(ProtocolClientToLeague.REQUEST2_PacketDispatcher_Main_LeagueServer);
        this.m_sendBitStreamSub.Add((short)ProtocolClientToGamePacketDispatcher.PACKETTYPE.EPT_COMPETITION_REQ_COMPETITION_LG_MATCH_SCHEDULE);
        this.m_sendBitStreamSub.Add(iKeyTeam);
        this.m_sendBitStreamSub.Add(isPrevSeasonRecord ? 1 : 0);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.DataSize);
        this._socket.sendBitStream.Add(this.m_sendBitStreamSub.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
        this.m_sendBitStreamSub.ReUse();
    }

    /// <summary>
    /// Team ID only.
    /// </summary>
    public void REQUEST2_Inventory_Item_Load(int iTeamId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_Inventory_Item_Load);
        this._socket.sendBitStream.Add(iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID, slot number, then item ID.
    /// </summary>
    public void REQUEST2_Inventory_Item_Delete(int iTeamId, int iSlotNum, int iItemId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_Inventory_Item_Delete);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iSlotNum);
        this._socket.sendBitStream.Add(iItemId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// After the common fields, the extra payload depends on the item type. Most types add 160 zero
    /// bytes. The two player-targeted types add a player ID and 152 zero bytes. The age-lock type
    /// adds nothing.
    /// </summary>
    public void REQUEST2_Inventory_Item_Use(int iTeamId, int iSlotNum, int iItemId, FCMGameCommon.E_ItemType_V2 eItemType, object obj = null) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_Inventory_Item_Use);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iSlotNum);
        this._socket.sendBitStream.Add(iItemId);
        this._socket.sendBitStream.Add((int)eItemType);
        // new byte[n] is zero-filled, so these blocks are all zero padding.
        byte[] value = null;
        switch (eItemType) {
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD:
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD_IMAGINARY:
            value = new byte[160];
            this._socket.sendBitStream.Add(value);
            break;
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_DAILY_CONDITION_UP: {
            // The log does not stop the method. With a null obj, the cast or the field read after
            // it throws before anything is sent.
            if (obj == null) {
                UnityEngine.Debug.Log("ITEM_TYPE_DAILY_CONDITION_UP use Error");
            }
            CommonUIInventory.S_ItemUseParam_PlayerName stPlayerParam = (CommonUIInventory.S_ItemUseParam_PlayerName)obj;
            this._socket.sendBitStream.Add(stPlayerParam.iPlayerId);
            // 152 zero bytes follow the four-byte player ID.
            value = new byte[152];
            this._socket.sendBitStream.Add(value);
            break;
        }
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PACKAGE_ITEM:
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_NORMAL_MONEY_PCROOM:
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_RAND_MONEY:
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_NORMAL_MONEY:
            value = new byte[160];
            this._socket.sendBitStream.Add(value);
            break;
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_ABIL_RESET: {
            if (obj == null) {
                UnityEngine.Debug.Log("ITEM_TYPE_PLAYER_ABIL_RESET use Error");
            }
            // Same null behaviour and layout as the condition-up case above.
            CommonUIInventory.S_ItemUseParam_PlayerName stPlayerParam = (CommonUIInventory.S_ItemUseParam_PlayerName)obj;
            this._socket.sendBitStream.Add(stPlayerParam.iPlayerId);
            value = new byte[152];
            this._socket.sendBitStream.Add(value);
            break;
        }
        // No extra bytes at all; the packet ends after the item type.
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_AGE_LOCK:
            break;
        // Types not listed get the same 160 zero bytes as the money and package types.
        default:
            value = new byte[160];
            this._socket.sendBitStream.Add(value);
            break;
        }
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Same header fields as REQUEST2_Inventory_Item_Use, under its own type, and only the two
    /// player-card types are accepted.
    /// </summary>
    public void REQUEST2_Inventory_Item_Use_PlayerCard_Exp(int iTeamId, int iSlotNum, int iItemId, FCMGameCommon.E_ItemType_V2 eItemType, object obj = null) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_Inventory_Item_Use_PlayerCard_Exp);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iSlotNum);
        this._socket.sendBitStream.Add(iItemId);
        this._socket.sendBitStream.Add((int)eItemType);
        byte[] value;
        switch (eItemType) {
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD:
        case FCMGameCommon.E_ItemType_V2.ITEM_TYPE_PLAYER_CARD_IMAGINARY:
            value = new byte[160];
            break;
        // Any other item type returns before Send, so nothing is transmitted and no popup is
        // shown.
        default:
            return;
        }
        this._socket.sendBitStream.Add(value);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only present list request.
    /// </summary>
    public void REQUEST2_ItemPresent_List() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_ItemPresent_List);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Present ID, item ID, then the registration date as raw SYSTEMTIME bytes.
    /// </summary>
    public void REQUEST2_ItemPresent_Receive(int iPresentId, int iItemId, SYSTEMTIME timeRegdate) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_ItemPresent_Receive);
        this._socket.sendBitStream.Add(iPresentId);
        this._socket.sendBitStream.Add(iItemId);
        this._socket.sendBitStream.Add(timeRegdate.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only load request.
    /// </summary>
    public void REQUEST2_PremiumInven_Item_Load() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_PremiumInven_Item_Load);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The buy-request time, item ID, count, then the buy time, with both times as raw SYSTEMTIME
    /// bytes.
    /// </summary>
    public void REQUEST2_PremiumInven_Item_MoveToInven(CommonUIInventory.S_TeamItemPremiumInvenSlot stSlot) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_PremiumInven_Item_MoveToInven);
        this._socket.sendBitStream.Add(stSlot.timeBuyReq.GetBytes());
        this._socket.sendBitStream.Add(stSlot.iItemId);
        this._socket.sendBitStream.Add(stSlot.iItemCount);
        this._socket.sendBitStream.Add(stSlot.timeBuy.GetBytes());
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only list request.
    /// </summary>
    public void REQUEST2_BonusCard_List() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_BonusCard_List);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Games ID, schedule ID, then the bonus card ID.
    /// </summary>
    public void REQUEST2_BonusCard_Use(int iGamesId, int iScheduleId, int iBonusCardId) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_BonusCard_Use);
        this._socket.sendBitStream.Add(iGamesId);
        this._socket.sendBitStream.Add(iScheduleId);
        this._socket.sendBitStream.Add(iBonusCardId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team, slot, item, count, then price, all as ints.
    /// </summary>
    public void REQUEST2_Inventory_Item_UserResell(int iTeamId, int iSlotNum, int iItemId, int iResellCount, int iResellPrice) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQUEST2_Inventory_Item_UserResell);
        this._socket.sendBitStream.Add(iTeamId);
        this._socket.sendBitStream.Add(iSlotNum);
        this._socket.sendBitStream.Add(iItemId);
        this._socket.sendBitStream.Add(iResellCount);
        this._socket.sendBitStream.Add(iResellPrice);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only receive-all request.
    /// </summary>
    public void REQ2_ItemPresent_ReceiveAll() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolInventory.REQ2_ItemPresent_ReceiveAll);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Search range only.
    /// </summary>
    public void REQ2_UFG_Ranking(int iSearchRange) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGameUFG.REQ2_UFG_Ranking);
        this._socket.sendBitStream.Add(iSearchRange);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Search range then the betting flag as an int.
    /// </summary>
    public void REQ3_UFG_Ranking(int iSearchRange, int isBetting) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGameUFG.REQ3_UFG_Ranking);
        this._socket.sendBitStream.Add(iSearchRange);
        this._socket.sendBitStream.Add(isBetting);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The amount goes as a long. Sent with bReqLoad false, so no loading popup appears for this
    /// reply.
    /// </summary>
    public void REQ2_UFG_OfferAcceptReject(int iReply, int iOfferTeamID, SYSTEMTIME sMatchTime, long lBettingMoneyAmount) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolGameUFG.REQ2_UFG_OfferAcceptReject);
        this._socket.sendBitStream.Add(iReply);
        this._socket.sendBitStream.Add(iOfferTeamID);
        this._socket.sendBitStream.Add(sMatchTime.GetBytes());
        this._socket.sendBitStream.Add(lBettingMoneyAmount);
        this.Send(this._socket.sendBitStream.GetBytes(), false);
    }

    /// <summary>
    /// Nine fields in order; the item name and the gift message are the two FCM strings, placed
    /// second and last among the fields.
    /// </summary>
    public void REQ2_ShoppingCenter_Item_Buy(int iTeamID, int iItemID, string strItemName, int iItemUnitPrice, int iBuyCount, int iMoneyType, int iGift, int iGiftRecvTeamID, string strGiftMsg) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolShopping.REQ2_ShoppingCenter_Item_Buy);
        this._socket.sendBitStream.Add(iTeamID);
        this._socket.sendBitStream.Add(iItemID);
        this._socket.sendBitStream.AddFCMString(strItemName);
        this._socket.sendBitStream.Add(iItemUnitPrice);
        this._socket.sendBitStream.Add(iBuyCount);
        this._socket.sendBitStream.Add(iMoneyType);
        this._socket.sendBitStream.Add(iGift);
        this._socket.sendBitStream.Add(iGiftRecvTeamID);
        this._socket.sendBitStream.AddFCMString(strGiftMsg);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Search text is the only field.
    /// </summary>
    public void REQ2_ShoppingCenter_GiftRecvTeamSearch(string strTeamSearch) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolShopping.REQ2_ShoppingCenter_GiftRecvTeamSearch);
        this._socket.sendBitStream.AddFCMString(strTeamSearch);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Header-only request.
    /// </summary>
    public void REQ2_ShoppingCenter_CashAmount_Load() {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolShopping.REQ2_ShoppingCenter_CashAmount_Load);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// The local is declared as a short so the short overload of Add writes the sub type, matching
    /// the AddShort call in REQUEST_RegChattingChannel. The team name comes from a char array
    /// turned into a string.
    /// </summary>
    public void REQ2_RegChattingChannel() {
        byte protocolType = 130;
        short protocolSub = 101;
        this._socket.sendBitStream.Add(protocolType);
        this._socket.sendBitStream.Add(protocolSub);
        this._socket.sendBitStream.Add(LoginInfo.iTeamId);
        this._socket.sendBitStream.Add(GameInfo.Instance.stTeamInfo.iNationId);
        this._socket.sendBitStream.Add(GameInfo.Instance.stTeamInfo.iCityId);
        this._socket.sendBitStream.AddFCMString(new string(GameInfo.Instance.stTeamInfo.strTeamName));
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Match-server requests use lead byte 111. The team ID is written twice, before the name and
    /// again before the game and schedule IDs. MatchServerID is stored in LiveMatchProcess only
    /// after Send returns.
    /// </summary>
    public void REQUEST_MatchServer_MatchLiveBroadcast(int MatchServerID, int GameID, int ScheduleID) {
        this._socket.sendBitStream.Add((byte)111);
        this._socket.sendBitStream.Add((short)2507);
        this._socket.sendBitStream.Add(MatchServerID);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iTeamId);
        this._socket.sendBitStream.AddFCMString(new string(GameInfo.Instance.stTeamInfo.strTeamName));
        this._socket.sendBitStream.Add((int)GameInfo.Instance.stTeamInfo.eGamesType);
        this._socket.sendBitStream.Add(GameInfo.Instance.stTeamInfo.iGamesLevel);
        this._socket.sendBitStream.AddFCMString(LoginInfo.strID);
        this._socket.sendBitStream.AddFCMString(LoginInfo.strCPID);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iTeamId);
        this._socket.sendBitStream.Add(GameID);
        this._socket.sendBitStream.Add(ScheduleID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
        LiveMatchProcess.I.m_MatchServerID = MatchServerID;
    }

    /// <summary>
    /// Identical to REQUEST_MatchServer_MatchLiveBroadcast except for the short type value written
    /// after the lead byte.
    /// </summary>
    public void REQUEST_MatchServer_MatchLiveBroadcast_Friendly(int MatchServerID, int GameID, int ScheduleID) {
        this._socket.sendBitStream.Add((byte)111);
        this._socket.sendBitStream.Add((short)2508);
        this._socket.sendBitStream.Add(MatchServerID);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iTeamId);
        this._socket.sendBitStream.AddFCMString(new string(GameInfo.Instance.stTeamInfo.strTeamName));
        this._socket.sendBitStream.Add((int)GameInfo.Instance.stTeamInfo.eGamesType);
        this._socket.sendBitStream.Add(GameInfo.Instance.stTeamInfo.iGamesLevel);
        this._socket.sendBitStream.AddFCMString(LoginInfo.strID);
        this._socket.sendBitStream.AddFCMString(LoginInfo.strCPID);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iTeamId);
        this._socket.sendBitStream.Add(GameID);
        this._socket.sendBitStream.Add(ScheduleID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
        LiveMatchProcess.I.m_MatchServerID = MatchServerID;
    }

    /// <summary>
    /// Only the match server ID follows the 111 header.
    /// </summary>
    public void REQUEST_MatchServer_MobileScoreInfo(int MatchServerID) {
        this._socket.sendBitStream.Add((byte)111);
        this._socket.sendBitStream.Add((short)2509);
        this._socket.sendBitStream.Add(MatchServerID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Sends the initial team ID under the 111 header.
    /// </summary>
    public void REQUEST_MatchServer_MatchLiveBroadcastExit() {
        this._socket.sendBitStream.Add((byte)111);
        this._socket.sendBitStream.Add((short)2501);
        this._socket.sendBitStream.Add(GameInfo.Instance.stInitMyTeam.iTeamId);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Federation ID only.
    /// </summary>
    public void REQ2_Federation_Buff_List(int nFederationID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolFederation.REQ2_Federation_Buff_List);
        this._socket.sendBitStream.Add(nFederationID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Federation ID only.
    /// </summary>
    public void REQ2_Federation_MemberList(int nFederationID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolFederation.REQ2_Federation_MemberList);
        this._socket.sendBitStream.Add(nFederationID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Team ID then federation ID.
    /// </summary>
    public void REQ2_Federation_Report_Online(int nTeamID, int nFederationID) {
        this._socket.sendBitStream.Add((byte)120);
        this._socket.sendBitStream.Add(ProtocolFederation.REQ2_Federation_Report_Online);
        this._socket.sendBitStream.Add(nTeamID);
        this._socket.sendBitStream.Add(nFederationID);
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }

    /// <summary>
    /// Transmits the bytes the caller got from the shared stream, then resets that stream for the
    /// next request. When bReqLoad is true, it shows the loading popup that CheckDelegate later
    /// hides.
    /// </summary>
    public void Send(byte[] data, bool bReqLoad = true) {
        // The caller calls GetBytes before this check runs. An empty stream returns here without
        // sending, resetting or showing the popup.
        if (0 >= this._socket.sendBitStream.PacketSize) {
            return;
        }
        this._socket.Send(data);
        // Without this reset, the next request would append to the bytes just sent.
        this._socket.sendBitStream.ReUse();
        if (bReqLoad) {
            PopupManager.ReqLoading(true, 1f, string.Empty);
        }
    }

    /// <summary>
    /// Sends whatever is already in the shared stream, for callers that write to
    /// _socket.sendBitStream directly, and shows the popup.
    /// </summary>
    public void Send() {
        this.Send(this._socket.sendBitStream.GetBytes(), true);
    }
}
