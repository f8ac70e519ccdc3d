/*
 * Fills a player detail panel from one S_TeamManagement_PlayerInfo_V2. setPlayerInfo fills the
 * text fields, then the position icons, then the ability summary, stores the player in the static
 * PopupPlayerInfo.m_playerInfo and finally draws the big card. The nation-change and
 * contract-renewal confirmations act on that stored player and on the big card's teamPlayerInfo,
 * so they depend on setPlayerInfo having run first. Abilities use a 24-slot array of six four-slot
 * groups, which are averaged per group and drawn as a pentagon that is rebuilt on every call.
 */
using UnityEngine;
using static CommonUITeamanagement;
using static FCMGameCommon;

public class PopupPlayerInfoBase : MonoBehaviour
{
    /// <summary>
    /// Start slots of the six groups in the 24-slot ability array: offense 0-3, defense 4-7,
    /// physical 8-11, technical 12-15, mental 16-19 and goalkeeping 20-23.
    /// </summary>
    public const int OFFENSE_ABILITY = 0;
    public const int DEFENSE_ABILITY = 4;
    public const int PHYSICAL_ABILITY = 8;
    public const int TECHNICAL_ABILITY = 12;
    public const int MENTAL_ABILITY = 16;
    public const int GOALKEEP_ABILITY = 20;
    public const int ABILITY_STEP = 4;
    public UIFcmTeamBigCard _scFcmTeamPlayerInfoBaseCard;
    public UILabel _lbTeamName;
    public UILabel _lbAge;
    public UILabel _lbHeight;
    public UILabel _lbWeight;
    public UILabel _lbContractDays;
    public UILabel _lbBelongLeague;
    public UISprite[] _arrspritePosition;
    public UILabel _lbOffense;
    public UILabel _lbTechnical;
    public UILabel _lbMental;
    public UILabel _lbPhysical;
    public UILabel _lbDefense;
    public UILabel _lbDefense_GK;
    public UIImageButton _btnChange;
    public UIImageButton _btnRenew;
    public GameObject goPentagon;
    public Transform trPentagon;
    GameObject goPentagonMesh = null;
    public GameObject _goResPlayerSmallCard; // 선수카드.
    /// <summary>
    /// Small card instance built for the renewal prompt. popupRenewal destroys the previous
    /// instance before making a new one, so this panel holds at most one.
    /// </summary>
    GameObject m_goInsPlayerSmallCard = null;
    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
        
    }

    public void ResetPentagon()
    {
        // goPentagonMesh is only assigned by setPlayerState, so this needs setPlayerInfo to have
        // run first.
        goPentagonMesh.GetComponent<AbilPentagon>().ResetPentagon();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void eventClickRenewContract()
    {
        popupRenewal();
    }

    public void eventClickChangeNation()
    {
        // Both branches open the same two-button prompt, whose confirm action is
        // reqTeamManagementVirtualPlayerChangeNation. Only the body text differs, chosen by
        // whether the player's nation id is 0.
        if (PopupPlayerInfo.m_playerInfo.iPlayingNationId == 0)
        {
            Popup_Alram_Common popAlram_Train = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(3119), 3119, reqTeamManagementVirtualPlayerChangeNation, 1068, null);
            popAlram_Train.SetMessge(CommonTextData.I.getGameText(21497));
        }
        else
        {
            Popup_Alram_Common popAlram_Train = PopupManager.popupBasic<Popup_Alram_Common>(PopupManager.PopupType._COMMON_ALRAM_BTN_02, CommonTextData.I.getGameText(3119), 3119, reqTeamManagementVirtualPlayerChangeNation, 1068, null);
            popAlram_Train.SetMessge(CommonTextData.I.getGameText(21500));
        }
    }

    public static void reqTeamManagementVirtualPlayerChangeNation()
    {
        // Reads the shared static player, so it acts on whichever player setPlayerInfo stored
        // last.
        GameNetST.N.REQUEST2_TeamManagement_Player_Set_PlayingNationId(PopupPlayerInfo.m_playerInfo.iPlayerID);
    }

    public void setPlayerInfo(S_TeamManagement_PlayerInfo_V2 playerInfo)
    {
        setBaseInfo(playerInfo);
        setExpertPosition(playerInfo);
        setPlayerState(playerInfo);
        // Stored after the helpers run. The helpers read the parameter, while this static copy
        // feeds the nation-change request.
        PopupPlayerInfo.m_playerInfo = playerInfo;
        _scFcmTeamPlayerInfoBaseCard.setBigPlayerInfo(playerInfo, UIFcmTeamBigPreferCard.E_PREFERCARD_TYPE.STAT);
    }

    void popupRenewal()
    {
        if (m_goInsPlayerSmallCard != null)
        {
            GameObject.DestroyObject(m_goInsPlayerSmallCard);
            m_goInsPlayerSmallCard = null;
        }

        m_goInsPlayerSmallCard = Instantiate(_goResPlayerSmallCard) as GameObject;

        UIFcmTeamSmallCard scFTSmallCard = m_goInsPlayerSmallCard.GetComponent<UIFcmTeamSmallCard>();
        // The small card shows the big card's player, and confirming the alert calls
        // PopupPlayerInfo.reqTeamManagementPlayerRenewContract.
        scFTSmallCard.setIconPlayerInfo(_scFcmTeamPlayerInfoBaseCard.teamPlayerInfo);
        
        PopupManager.popupAlertPic(CommonTextData.I.getGameText(65227), // "재계약 하시겠습니까?",
            m_goInsPlayerSmallCard, 
            CommonTextData.I.getGameText(65230),//"재계약",
            PopupPlayerInfo.reqTeamManagementPlayerRenewContract,
            null, 
            null);
    }

    void setBaseInfo(S_TeamManagement_PlayerInfo_V2 playerInfo)
    {
        // The team name is shown only for non-negative ids. strTeamName is a char array converted
        // into a string.
        _lbTeamName.text = playerInfo.iPlayerID > -1 ? new string(playerInfo.strTeamName) : string.Empty;
        _lbAge.text = playerInfo.iAge.ToString() + CommonTextData.I.getGameText(16072);//"세";
        _lbHeight.text = playerInfo.iHeigth.ToString() + "cm";
        _lbWeight.text = playerInfo.iWeight.ToString() + "kg";

        bool isRetired = false;
        // A player counts as retired only when license data exists for its number and the license
        // is not the imaginary type.
        if (CommonTableData.I.getLicensePlayerData(playerInfo.licenseNumber) != null)
        {
            if (playerInfo.eLicenseType == E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2)
            {
                isRetired = false;
            }
            else
            {
                isRetired = CommonTableData.I.getLicensePlayerData(playerInfo.licenseNumber).isRetured;
            }
        }
        if (isRetired)
        {
            _lbContractDays.text = string.Empty;
        }
        else
        {
            // Days left plus a suffix text are shown only for the user's own team, so 12 days
            // shows as 12 followed by text 65312. Other teams show "-", and retired players get an
            // empty label.
            _lbContractDays.text = playerInfo.iTeamID == GameInfo.Instance.stInitMyTeam.iTeamId ?
                playerInfo.iLeftContractDays.ToString() + CommonTextData.I.getGameText(65312) : "-"; // 일
        }

        _lbBelongLeague.text = CommonTextData.I.getNationText(playerInfo.iPlayingNationId, false);

        if (GameInfo.Instance.stInitMyTeam.iTeamId == playerInfo.iTeamID)
        {
            // Both buttons start hidden and are turned on only by the rules below, so a reused
            // panel never keeps buttons from the previous player.
            _btnRenew.gameObject.SetActive(false);
            _btnChange.gameObject.SetActive(false);
            //재계약버튼
            if (playerInfo.iLeftContractDays < 30) //30일
            {
                // Renewal shows only with under 30 days left, when the player is not imaginary
                // with max cost level 1, has a non-negative id and is not retired. For example, 12
                // days, licensed, id 500 shows it, while 30 days never does.
                if ((playerInfo.eLicenseType == E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2 && playerInfo.iMaxCostLevel == 1)//"가상선수는 값이 넉넉"
                    || playerInfo.iPlayerID < 0 
                    || isRetired)   //에이전트는 서버 데이터가 없음.
                {
                    _btnRenew.gameObject.SetActive(false);
                }
                else
                {
                    _btnRenew.gameObject.SetActive(true);
                }
            }
           
            if(playerInfo.eLicenseType == E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2
                && playerInfo.iMaxCostLevel != 1 //"가상선수는 값이 넉넉"
                )
            {
                _btnChange.gameObject.SetActive(true);
            }
        }
        else
        {
            _btnRenew.gameObject.SetActive(false);
            _btnChange.gameObject.SetActive(false);
        }
    }

    void setExpertPosition(S_TeamManagement_PlayerInfo_V2 playerInfo)
    {
        // Sets one sprite per entry of afPosAbValues, so _arrspritePosition needs at least that
        // many entries. Values are scaled by 100 before the lookup, so 0.85 becomes 85.
        for (int i = 0; i < playerInfo.afPosAbValues.Length; i++)
        {
            _arrspritePosition[i].spriteName = TeamManagementLineUp.getSpritePosition(playerInfo.afPosAbValues[i] * 100,true);
			
        }
    }

    void setPlayerState(S_TeamManagement_PlayerInfo_V2 playerInfo)
    {
        int iAbilityCount = 24;
        int[] aiAbvalues = new int[iAbilityCount];
        // Base values, the license bonus and enchant values are combined into a zero-filled
        // 24-slot array with AMisc.sumArrayInt.
        aiAbvalues = AMisc.sumArrayInt(aiAbvalues, playerInfo.aiAbValues);

        bool isRetired = false;
        CommonTableData.LicensePlayerData licensePlayerdata = CommonTableData.I.getLicensePlayerData(playerInfo.licenseNumber);
        if (licensePlayerdata != null)
        {
            // Unlike setBaseInfo, the retired flag here comes from the table for imaginary
            // licenses too, and it selects the bonus set.
            isRetired = licensePlayerdata.isRetured;
        }



        int[] ibonus = TeamManagementMGR.I.getAbBonusValues(playerInfo.eLicenseType, isRetired);
        aiAbvalues = AMisc.sumArrayInt(aiAbvalues, ibonus);
        aiAbvalues = AMisc.sumArrayInt(aiAbvalues, playerInfo.aiAbValuesEnchant);

        int iAverOfffence = getAverAbility(aiAbvalues, OFFENSE_ABILITY, ABILITY_STEP);
        int iAverTechnique = getAverAbility(aiAbvalues, TECHNICAL_ABILITY, ABILITY_STEP);
        int iAverMental = getAverAbility(aiAbvalues, MENTAL_ABILITY, ABILITY_STEP);       
        int iAverPhysical = getAverAbility(aiAbvalues, PHYSICAL_ABILITY, ABILITY_STEP);
        int iAverDefense = getAverAbility(aiAbvalues, DEFENSE_ABILITY, ABILITY_STEP);
        {  
            // For a goalkeeper, the defense label switches string id and shows the goalkeeping
            // average instead. For example, slots 20-23 holding 70, 72, 75 and 74 give 291 / 4 =
            // 72.
            _lbDefense_GK.StringID = playerInfo.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK ? 50004 : 9051;
            if (playerInfo.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
            {
                iAverDefense = getAverAbility(aiAbvalues, GOALKEEP_ABILITY, ABILITY_STEP);
            }

        }        

        _lbOffense.text = iAverOfffence.ToString();
        _lbTechnical.text = iAverTechnique.ToString(); ;
        _lbMental.text = iAverMental.ToString();
        _lbPhysical.text = iAverPhysical.ToString();
        _lbDefense.text = iAverDefense.ToString();

        // The holder is cleared, then a fresh pentagon is parented at zero offset and unit scale
        // and fed the averages in offense, technique, mental, physical, defense order.
        AMisc.ClearTransform(trPentagon);
        goPentagonMesh = Instantiate(goPentagon) as GameObject;
        goPentagonMesh.transform.parent = trPentagon;
        goPentagonMesh.transform.localPosition = Vector3.zero;
        goPentagonMesh.transform.localScale = Vector3.one;
        goPentagonMesh.GetComponent<AbilPentagon>().SetPentagon(iAverOfffence, iAverTechnique, iAverMental, iAverPhysical, iAverDefense);
    }

    /// <summary>
    /// Sums nCount consecutive slots from nIndex and truncates the division. nCount must be
    /// positive and nIndex + nCount must not exceed the array length.
    /// </summary>
    public static int getAverAbility(int[] arrnAbility, int nIndex, int nCount)
    {
        int sum = 0;
        for (int ii = 0; ii < nCount; ii++)
        {
            sum = sum + arrnAbility[nIndex + ii];
        }

        return ((int)sum / nCount);
    }





}
