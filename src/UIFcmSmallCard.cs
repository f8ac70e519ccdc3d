/*
 * Base small player card holding sprite, label and texture slots, a web image loader polled each
 * frame, and static helpers that turn license type, position and nation into sprite names.
 * setSmallPlayerInfo first copies the image id and nation from the license table into the entry.
 * It then fills the shared fields through setBaseInfo, which subclasses can also call, and finally
 * sets the background and the flag.
 */
using UnityEngine;

public class UIFcmSmallCard
    : MonoBehaviour
{

    public const int POTEN_MAX = 9;

    public UISprite _spriteBg;

    public UISprite _spriteCondition;

    public UISprite _spriteCountry;

    public UISprite _spriteHealth;

    public UISprite _spritePositon;

    public UISprite _spritePositionScore;

    public UISprite _spriteReinforced;

    public UISprite _spriteLevelUP;

    public UISprite _spriteStarFull;

    public UITexture _texPlayer;

    public UILabel _lbCurStar;

    public UILabel _lbPlayerName;

    public UIImageButton _btnDelete;

    protected WebImageLoad m_webImageLoad = new WebImageLoad();

    protected virtual void Start() { }

    /// <summary>
    /// Subclasses that override Update must still call this, or downloaded player images never
    /// replace the texture set when the load was requested.
    /// </summary>
    protected virtual void Update()
    {
        m_webImageLoad.wwwUpdate(setWWWUpdatePlayerImage);
    }

    public void setSmallPlayerInfo(CommonUIMain.S_TeamCreation_PlayerList_V2 teamPlayerInfo)
    {
		CommonTableData.LicensePlayerData pdata = CommonTableData.I.getLicensePlayerData(teamPlayerInfo.iLicenseNumber);
		// A missing license entry counts as neither rookie nor retired.
		bool isRookie = pdata != null ? pdata.isRookie : false;
		bool isRetired = pdata != null ? pdata.isRetured : false;
        CommonTableData.LicensePlayerData sPlayerData = CommonTableData.I.getLicensePlayerData(teamPlayerInfo.iLicenseNumber);	// 선수 트레이드 cm 에서 받아올 때 정보가 없어서 테이블데이타에서 선수 리소스 받아와야함
        // When the entry is found, the table's image id and nation replace the entry's values
        // before the calls below use them.
        if(sPlayerData != null)
        {
            teamPlayerInfo.iResImgId = sPlayerData.iOriginID;
            teamPlayerInfo.iPlayingNationId = sPlayerData.sInfo.iPlayingNationId;
        }
		// With bBig and isVirtual both false, this loads the small image, enables the country
		// sprite and colors the name white only when the player is retired.
		setBaseInfo(teamPlayerInfo.iCostLevel, teamPlayerInfo.strPlayerName, teamPlayerInfo.iBestPosAbType, teamPlayerInfo.iResImgId, false, isRetired, false);
		_spriteBg.spriteName = getSpriteBg((FCMGameCommon.E_PlayerLicenseType_V2)teamPlayerInfo.iLicenseType, isRookie, isRetired);
        // This toggles the country GameObject, while setBaseInfo toggles the sprite's enabled
        // flag; both must be on for the flag to show.
        if (teamPlayerInfo.iPlayingNationId > 0)
        {
            _spriteCountry.gameObject.active = true;
            _spriteCountry.spriteName = getSpriteCountry(teamPlayerInfo.iPlayingNationId);
        }
        else
        {
            _spriteCountry.gameObject.active = false;
        }
    }

	public void setAlpha(float fAlpha = 1.0f)
	{
		// GetComponentsInChildren without includeInactive skips sprites on inactive objects, so
		// those keep their old alpha. The texture is set separately because it is not a UISprite.
		UISprite[] arrSp = GetComponentsInChildren<UISprite>();

		for(int n = 0; n < arrSp.Length; ++n) {

			arrSp[n].alpha = fAlpha;
		}

		_texPlayer.alpha = fAlpha;
	}

    private void setWWWUpdatePlayerImage(Texture texWebImage)
    {
        _texPlayer.mainTexture = texWebImage;
    }

    protected void setBaseInfo(int nCostLevel, string strPlayerName, FCMGameCommon.E_PlayerPosAbType eBestPosAbType, int nResImgId, bool bBig, bool isRetired, bool isVirtual)
    {
        _lbCurStar.text = nCostLevel.ToString();

        // The name is wrapped in NGUI color tags: white when big or retired, black otherwise.
        if (!bBig)
        {
            if (isRetired)
            {
                _lbPlayerName.text = "[ffffff]" + strPlayerName + "[-]";
            }
            else
            {
                _lbPlayerName.text = "[000000]" + strPlayerName + "[-]";
            }
        }
        else
        {
            _lbPlayerName.text = "[ffffff]" + strPlayerName + "[-]";
        }
        _spritePositon.spriteName = getSpritePosition(eBestPosAbType);

        if (bBig)
        {
            _texPlayer.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER, nResImgId, isVirtual);
        }
        else
        {
            _texPlayer.mainTexture = m_webImageLoad.getWebImageLoad(WebImageLoad.WebImageLoadState._PLAYER_S, nResImgId, isVirtual);
        }

        if (isVirtual)
        {
            _spriteCountry.enabled = false;
        }
        else
        {
            _spriteCountry.enabled = true;
        }
    }

    /// <summary>
    /// Rookie overrides every license type. Retired switches real, all-star and world-star to a
    /// classic sprite, and an unlisted license gives an empty string. For example, all-star and
    /// retired gives "card_s_allstar_classic", but with isRookie also true the result is
    /// "card_s_rookie".
    /// </summary>
    static public string getSpriteBg(FCMGameCommon.E_PlayerLicenseType_V2 eLicense, bool isRookie = false, bool isRetired = false)
    {
        string strSprite = string.Empty;

        switch (eLicense)
        {
            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_IMAGINARY_V2:
                strSprite = "card_2_star_01";
                break;

            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_REAL_V2:
                if (isRetired)
                {
                    strSprite = "card_s_star_classic";
                }
                else
                {
                    strSprite = "card_s_star_02";
                }
                break;

            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_ALLSTAR_V2:
                if (isRetired)
                {
                    strSprite = "card_s_allstar_classic";
                }
                else
                {
                    strSprite = "card_s_allstar";
                }
                break;

            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_WORLDSTAR_V2:
                if (isRetired)
                {
                    strSprite = "card_s_star_classic";
                }
                else
                {
                    strSprite = "card_s_wstar";
                }
                break;

            case FCMGameCommon.E_PlayerLicenseType_V2.PLAYER_LICENSE_TYPE_CAPTAIN_V2:
                strSprite = "card_s_captain";
                break;
        }

        if (isRookie)
        {
            strSprite = "card_s_rookie";
        }

        return strSprite;
    }

    static public string getSpritePosition(FCMGameCommon.E_PlayerPosAbType ePosition)
    {
        // The enum's integer value indexes the 16 names, so 3 gives "big_position_cam". A value
        // outside 0 to 15 throws IndexOutOfRangeException.
        int old = (int)ePosition;
        string[] strStage = { "st", "lwf", "rwf", "cam", "lwm", "rwm", "cm", "lm", "rm", "cdm", "lwb", "rwb", "cb", "lb", "rb", "gk" };
        string strPos = "big_position_" + strStage[old];
        return strPos;
    }

    static public string getSpriteCountry(int nCountry)
    {
        // Zero returns a single space. Any other id, negatives included, is appended as it is,
        // which is why setSmallPlayerInfo checks for a positive id first.
        if (nCountry == 0)
        {
            return " ";
        }

        string strCountry = "country_bs_" + nCountry;
        return strCountry;
    }
}
