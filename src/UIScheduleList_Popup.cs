/*
 * A schedule row for one competition match. setSchedule stores the record and the two flags, fills
 * name, league, shifted time and round, then switches buttons and the state sprite by match state.
 * Only a waiting match hides the score and draws the formation checkboxes. The formation handlers
 * reset the checkboxes, write the chosen number into the stored record, register this row with
 * LeagueMGR and send the update request, so the record and flags must be set by setSchedule before
 * any handler runs.
 */
using UnityEngine;

using static FCMGameCommon;

public class UIScheduleList_Popup : MonoBehaviour {

    PacketStruct.stCompetitionMatchSchedule ScheduleData;

    public UILabel lbClubName;      //팀명.
    public UILabel lbLeagueName;    //리그명.
    public UILabel lbRound;         //라운드.
    public UILabel lbTime;          //시간.1
    public UILabel lbScore;         //스코어.

    public UIImageButton btnBroadCast;          //생중계 보기    
    public UIImageButton btnDetail;             //상세 보기.
    public UIImageButton btnRegister;           //전술 설정.
    public GameObject goScore;                  //스코어.
    public UISprite[] sprState;                 //배경. [0] : 생중계... [1]승 [2] : 무 [3] 패.
    public UIImageButton btnGameInfo;           //시합 소개/편성 정보.

    //편성 정보.
    public UICheckbox[] _arrFmtNum; //편성 번호. [0] : 사은품 편성, [1] : A 편성, [2] : B 편성
    public UISprite[] _arrFmtDisNum; //편성 번호. [0] : 사은품 편성, [1] : A 편성, [2] : B 편성
    /// <summary>
    /// When false, updateScheduleFmtNum leaves the formation checkboxes untouched.
    /// </summary>
    private bool m_bIsActiveFmt = false;
    /// <summary>
    /// Passed as 1 or 0 to the match-result view when the detail button is used.
    /// </summary>
    private bool m_bPreSeason = false;

	void Start () {
	
	}

	void Update () {
	
	}

    void ReqTeamInfo()
    {
        //상대팀 정보 보여주기.
        PopupManager.popupTeamInfo(ScheduleData.iOppTeamId);
    }

    public void setSchedule(PacketStruct.stCompetitionMatchSchedule data ,
        bool bIsActiveFmt = true , bool bPreSeason = false)
    {
        ScheduleData = data;
        m_bIsActiveFmt = bIsActiveFmt;
        m_bPreSeason = bPreSeason;
        
        //팀명 표시.
        lbClubName.text = data.strOppTeamName;
        //우리팀이면 색 다르게 해주기
        if (data.iOppTeamId == GameInfo.Instance.stInitMyTeam.iTeamId)
        {
            lbClubName.color = AMisc.SetColor(255,195,66);  
        }

        lbLeagueName.text = CommonTextData.I.getNextMatchText((int)data.eGamesType);    //리그명

        System.DateTime tempDate = data.timeMatch.GetDateTime();
        // The match time is shifted by CommonBase.TimeOffset hours before formatting, e.g. "03/14
        // 20:30".
        tempDate = tempDate.AddHours(CommonBase.TimeOffset);

        lbTime.text = tempDate.ToString("MM/dd  HH:mm"); ;       //시간

        //라운드 
        if (data.bLg == true)             //디비전
        {
            // Both branches produce the same text, e.g. round 3, match 2 gives "3R-2".
            lbRound.text = string.Format("{0}R-{1}", data.iRoundNum, data.iMatchNum);
        }
        else                                        //토너먼트
        {
            lbRound.text = string.Format("{0}R-{1}", data.iRoundNum, data.iMatchNum);
        }

        // Makes the game-info button send its message to this object, so the handlers below
        // receive it.
        btnGameInfo.GetComponent<UIButtonMessage>().target = gameObject;     //시합정보 && 편성정보.

        // Buttons, score and state sprites are reset first because only the matching state branch
        // turns its parts back on.
        btnBroadCast.gameObject.SetActive(false);
        btnDetail.gameObject.SetActive(false);
        goScore.SetActive(true);

        for (int i = 0; i < sprState.Length; i++)
        {
            sprState[i].gameObject.SetActive(false);
        }

        switch (data.eMatchState)
        {
            //종료
            case CommonLeagueServer.E_MatchState.MATCH_STATE_FINISHED:
                btnDetail.gameObject.SetActive(true);

                switch (data.eMatchResult)
                {
                    case FCMGameCommon.E_MatchResult.MATCH_RESULT_WIN:
                        //몰수승이면, 우리가 아니라 당신 승리라고 표시.
                        if (data.eMatchResultType == E_MatchResultType.MATCH_RESULT_TYPE_UNEARNED)
                        {
                            // For an unearned win, the club label switches to text id 7 and the
                            // detail button is hidden again.
                            lbClubName.StringID = 7;
                            btnDetail.gameObject.SetActive(false);
                        }
                        sprState[1].gameObject.SetActive(true); break;
                    case FCMGameCommon.E_MatchResult.MATCH_RESULT_DRAW:
                        sprState[2].gameObject.SetActive(true); break;
                    case FCMGameCommon.E_MatchResult.MATCH_RESULT_LOSE:
                        sprState[3].gameObject.SetActive(true); break;
                }
                break;
            //진행중
            case CommonLeagueServer.E_MatchState.MATCH_STATE_PLAYING:
                btnBroadCast.gameObject.SetActive(true);
                sprState[0].gameObject.SetActive(true); break;
            
            //대기
            case CommonLeagueServer.E_MatchState.MATCH_STATE_WAIT:
            default:
                goScore.SetActive(false);
                // A waiting match, or any unlisted state, has no score, so the formation choice is
                // shown instead.
                updateScheduleFmtNum(); break;
        }


        if(true == goScore.activeSelf)
        {
            // This local lbScore hides the field of the same name. The score goes to the first
            // UILabel found under goScore as "goals:conceded", e.g. "2:1".
            UILabel lbScore = goScore.GetComponentInChildren<UILabel>();
            if(null != lbScore)
            {
                lbScore.text = data.iGoal.ToString() + ":" + data.iConc.ToString();
            }
        }
    }

    //편성 정보.
    public void updateScheduleFmtNum()
    {
        if(false == m_bIsActiveFmt)
            return;

        // All three slots start with their disabled sprite. The next loop swaps the first
        // iTeamFormtCount slots to an unchecked checkbox.
        for (int i = 0; i < 3; ++i) {
            _arrFmtDisNum [i].gameObject.SetActive (true);
        }

        // iTeamFormtCount must not exceed 3, the size of the arrays used here.
        for (int j = 0; j < ScheduleData.iTeamFormtCount; ++j) {
            _arrFmtNum[j].gameObject.SetActive(true);
            _arrFmtNum[j].isChecked = false;
            _arrFmtDisNum[j].gameObject.SetActive(false);
        }
        
        // Slots 1 and 2 whose formation is switched off in the team info lose their collider and
        // show the disabled sprite again. Slot 0 is never locked here.
        for (int k = 1; k < 3; ++k) {
            if(GameInfo.Instance.stManagementTeamInfo.isFormtOn [k] == 0){
                _arrFmtNum[k].gameObject.GetComponent<BoxCollider>().enabled = false;
                _arrFmtDisNum[k].gameObject.SetActive(true);
            }
        }

        // iTeamFormtNum is 1-based and must be 1 to 3. For example, number 2 checks slot 1.
        _arrFmtNum[ScheduleData.iTeamFormtNum - 1].isChecked = true;
    }



    //상세 정보.
    void OnShowDetail()
    {
        // Opens the stored match's result using its games and schedule ids, with the preseason
        // flag as 1 or 0.
        GameInfo.MatchResult.I.OnShowMatchResult(ScheduleData.iGamesId , ScheduleData.iScheduleId , m_bPreSeason ? 1 : 0);
    }

    //생중계 정보.
    void OnBroadcast()
    {
        // Every games type, listed or not, currently shows the same alert using text ids 41282 and
        // 37023.
        switch (ScheduleData.eGamesType)
        {
            case E_GAMES_TYPE_T.GAMES_TYPE_RANKINGLEAGUE:
            case E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_USER:
            case E_GAMES_TYPE_T.GAMES_TYPE_FEDERATION_SYSTEM:
            case E_GAMES_TYPE_T.GAMES_TYPE_SINGLE:
            case E_GAMES_TYPE_T.GAMES_TYPE_USER:
            case E_GAMES_TYPE_T.GAMES_TYPE_USER_FRIENDLY:
                PopupManager.popupAlert(CommonTextData.I.getGameText(41282), CommonTextData.I.getGameText(37023), null);
                break;

            default:
                PopupManager.popupAlert(CommonTextData.I.getGameText(41282), CommonTextData.I.getGameText(37023), null);
            break;
        }
    }

    void reqGamescheduleTeamFmtUpdate(int nFmtNum)
    {
        //편성 정보.
        CommonUILeagueCenter.S_GamesSchedule_TeamFormtNum_Update scQuery = new CommonUILeagueCenter.S_GamesSchedule_TeamFormtNum_Update();
        // All ten entries are created so none is null, but only the first carries this match's ids
        // and formation.
        for (int i = 0; i < 10; i++)
        {
            scQuery.sched[i] = new CommonUILeagueCenter.S_GamesSchedule_TeamFormtNum_Update.SCHED();
        }
        scQuery.sched[0].iGamesId = ScheduleData.iGamesId;
        scQuery.sched[0].iScheduleId = ScheduleData.iScheduleId;
        // The chained assignment also stores the new number in the local record, so later checkbox
        // updates use it.
        scQuery.sched[0].iTeamFormtNum = ScheduleData.iTeamFormtNum = nFmtNum;

        // Registers this row with the league manager before the request is sent.
        LeagueMGR.I.m_ltUpdateScheduleList.Add(this);
        GameNetST.N.REQUEST2_LeagueCenter_GamesSchedule_TeamFormt_Update(scQuery);
    }

    /// <summary>
    /// Runs before the new number is stored, so it re-checks the previously saved formation and
    /// unchecks the rest.
    /// </summary>
    void CheckBoxOnOff()
    {
        // 선택하지 않은 체크박스는 선택 처리를 막는다.
        for (int i = 0; i < 3; ++i) {
            // iTeamFormtNum is 1-based, so it is compared with the 0-based index plus one.
            if (i == ScheduleData.iTeamFormtNum - 1) {
                _arrFmtNum[i].isChecked = true;
            } else {
                _arrFmtNum[i].isChecked = false;
            }
        }
    }

    // [0] : 사은품 편성, [1] : A 편성, [2] : B 편성

    void OnTeamFmtUpdateA()
    {
        // Sends formation number 1, which maps to checkbox index 0.
        CheckBoxOnOff();
        reqGamescheduleTeamFmtUpdate (1); 
    }

    void OnTeamFmtUpdateB()
    {
        // Sends formation number 2, which maps to checkbox index 1.
        CheckBoxOnOff();
        reqGamescheduleTeamFmtUpdate (2); 
    }

    void OnTeamFmtUpdateC()
    {
        // Sends formation number 3, which maps to checkbox index 2.
        CheckBoxOnOff();
        reqGamescheduleTeamFmtUpdate (3); 
    }
}
