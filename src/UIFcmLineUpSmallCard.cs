/*
 * A draggable player card used on both the lineup screen and the tactics screen, with the mode
 * fixed by setLineUpPlayerInfo. In lineup mode, a drag shows a half-transparent shared clone card
 * that follows the touch. On release the clone is hidden, and 0.1 s later the card snaps back to
 * its starting position unless bIsTarget was set in the meantime. In tactics mode, a drag shows a
 * grid of reference-position buttons and ray-tests the touch against them. It then rotates and
 * stretches an arrow sprite from the card's formation slot to the hovered slot and writes that
 * slot into the tactics manager's overlap table. A click without a drag opens the matching
 * tooltip, wired to the stored target object and message names.
 */
using UnityEngine;
using static FCMGameCommon;

public class UIFcmLineUpSmallCard : UIFcmTeamSmallCard
{
	/// <summary>
	/// Tooltip opened by OnClick in lineup mode; _scTacticsToolTip is used instead when the card is
	/// in tactics mode.
	/// </summary>
	public UIFcmLineUpToolTip _scLineUpToolTip		= null;
	public UIFcmLineUpToolTip _scTacticsToolTip		= null;
	public UISprite _spriteFmt						= null;
	public UISprite _spriteOverlap					= null;

	/// <summary>
	/// Object that the tooltip's three buttons will message, using the three method names stored
	/// below; all four are set together in setLineUpPlayerInfo.
	/// </summary>
	private GameObject m_goSendObject 				= null;
	/// <summary>
	/// Formation slot this card occupies; it is the arrow's start point in setOverlapLine and the
	/// default destination in CheckOverLapLine.
	/// </summary>
	private vsmMatchFormation.FmtLocation m_fmtLoc;

	/// <summary>
	/// Set to the pressed card on press and cleared on release, so it is non-null for the whole
	/// time a card is held down.
	/// </summary>
	public static UIFcmLineUpSmallCard uiDraggingCard = null;

	/// <summary>
	/// Set on press and on drag start, and not cleared anywhere in this class, so it keeps pointing
	/// at the last card touched.
	/// </summary>
	public  static UIFcmLineUpSmallCard scCurLineUpSmallCard = null;

	/// <summary>
	/// Stops OnPressd from running twice before a release resets it.
	/// </summary>
	private bool m_bIsPressOnce						= false;
	/// <summary>
	/// True from the first OnDrag until release; while it is set, OnClick does nothing.
	/// </summary>
	private bool m_bIsDragging						= false;
	/// <summary>
	/// Read by invokeDropCheck 0.1 s after release and then reset; set from outside through
	/// bIsTarget.
	/// </summary>
	private bool m_bIsTarget						= false;

	/// <summary>
	/// Transform moved under the touch during a lineup drag; it belongs to the manager's shared
	/// clone card, not to this card.
	/// </summary>
	private Transform m_trDragTrans					= null;

	private string m_strSendPlayerChange 			= string.Empty;
	private string m_strSendPlayerInfo 				= string.Empty;
	private string m_strSendPositionMove 			= string.Empty;

	/// <summary>
	/// Captured once in Awake; invokeDropCheck restores the card to this position after a failed
	/// drop.
	/// </summary>
	private Vector3  m_vecOriginLocalPos    		= Vector3.zero;

	private bool m_bTactics							= false;
	private Vector3 m_vOverlapPos					= Vector3.zero;
	/// <summary>
	/// Reference buttons in row-major order, five per line: button i stands for seq i % 5 and line
	/// i / 5.
	/// </summary>
	private UIImageButton[] m_aRefPos				= null;

    /// <summary>
    /// Shown while a tactics drag is active and hidden again on release.
    /// </summary>
    private GameObject m_RefPosView					= null;

    /// <summary>
    /// True only between setClone and disClone; OnDrag moves the clone only while it is set.
    /// </summary>
    private bool bSetClone                          = false;

//props--------------------------
	public vsmMatchFormation.FmtLocation fmt
	{
		get { return m_fmtLoc; }
	}

	public bool bIsTarget
	{
		set { m_bIsTarget = value; }
		get { return m_bIsTarget; }
	}

	void Awake()
	{
		// Caches the clone transform early if the clone already exists; setClone reassigns it
		// anyway when a drag starts.
		if (TeamManagementMGR.I.m_goCardClone != null && m_trDragTrans == null)
		{
			m_trDragTrans = TeamManagementMGR.I.m_goCardClone.transform;
		}

		m_vecOriginLocalPos = transform.localPosition;
	}

//Events-----------------------------
	protected override void OnClick()
	{
		// A card that is being dragged must not also open its tooltip.
		if(m_bIsDragging == true)
			return;

		// The player ID is published to the tooltip's static field and to the tactics manager
		// before the tooltip opens.
		UIFcmLineUpToolTip.nCurPlayerID = teamPlayerInfo.iPlayerID;
		Tactics_Mgr.I.PlayerID = teamPlayerInfo.iPlayerID;

		UIFcmLineUpToolTip scToolTip = m_bTactics ? _scTacticsToolTip : _scLineUpToolTip;
		scToolTip.setToolTipProcess(m_goSendObject, m_strSendPlayerChange, m_strSendPlayerInfo, m_strSendPositionMove);
	}

	void OnDrag(Vector2 delta)
	{
		// The first OnDrag call starts the drag; every later call only updates the drag position.
		if(m_bIsDragging == false)
		{
			scCurLineUpSmallCard = this;

			m_bIsDragging = true;
            // Closes any open tooltip so it does not stay over the dragged card.
            UIFcmLineUpToolTip.cancelLineUpToolTip();

			if ( !m_bTactics )
			{
				setClone();
				
				TeamManagementMGR.I.m_teamMenu._scTeamManagementLineUp.showExpertPosition();
			}
			else if (teamPlayerInfo.eBestPosAbType != E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
			{
				// Goalkeeper cards get no reference grid, and setOverlapLine also refuses to draw
				// an arrow for them.
				m_RefPosView.SetActive(true);
			}		
		}
		else
		{
			UICamera.MouseOrTouch MOT = UICamera.currentTouch;
			
			if ( !m_bTactics && bSetClone)
			{
				// The clone's depth is the card's world z scaled by 1.5; for example, z = -2 gives
				// -3.
				float fCamZValue = this.transform.position.z * 1.5f;

				Vector3 vecCardPosition = UICamera.currentCamera.ScreenToWorldPoint(MOT.pos);

				vecCardPosition.z = fCamZValue;
				m_trDragTrans.position = vecCardPosition;
			}
			else
			{
				// Tactics drags, and lineup drags whose clone is not set, ray-test the touch
				// against the reference grid instead of moving a clone.
				CheckOverLapLine(MOT.pos);
			}	
		}		
	}

	void OnPress(bool isPressed)
	{
		if (isPressed == true)
		{
			OnPressd();
		}
		else
		{
			OnReleased();
		}
	}
	
	void OnPressd()
	{
		// Only the first press before a release counts, so repeated press events do not reassign
		// the statics.
		if (m_bIsPressOnce == true)
			return;
		
		scCurLineUpSmallCard = this;
		
		m_bIsPressOnce = true;
		uiDraggingCard = this;
	}

	public void OnReleased()
	{
        // The null check covers cards that setOverRefPosArray never configured.
        if (m_RefPosView != null)
        {
            m_RefPosView.SetActive(false);
        }

		m_bIsPressOnce = false;
		m_bIsDragging = false;		
		uiDraggingCard = null;

        if ( !m_bTactics)
        {
            disClone();
        }

        // The drop check is delayed by 0.1 s so a drop target has time to set bIsTarget before the
        // card decides whether to snap back.
        Invoke("invokeDropCheck", 0.1f);	
	}

	void invokeDropCheck()
	{
		// A lineup card that was not dropped on a target returns to its Awake position, and the
		// lineup view hides its clone. Tactics cards are left where they are.
		if ( !m_bIsTarget && !m_bTactics)
		{
			transform.localPosition = m_vecOriginLocalPos;
			TeamManagementMGR.I.m_teamMenu._scTeamManagementLineUp.hideClone();
		}
		
		// Cleared unconditionally so the next drag starts without a stale target flag.
		m_bIsTarget = false;
	}

//Methods-----------------------------
	public void setLineUpPlayerInfo(
		GameObject goSendObject,
		string strSendPlayerChange, 
		string strSendPlayerInfo, 
		string strSendPositionMove,
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 teamPlayerInfo, bool bTactics = false)
	{
		// These targets and method names are passed to the tooltip on each click.
		m_goSendObject 			= goSendObject;
		m_strSendPlayerChange 	= strSendPlayerChange;
		m_strSendPlayerInfo 	= strSendPlayerInfo;
		m_strSendPositionMove 	= strSendPositionMove;

		setIconPlayerInfo(teamPlayerInfo);

		m_bTactics = bTactics;



		// The overlap arrow is visible only in tactics mode.
		if (_spriteOverlap != null)
			_spriteOverlap.gameObject.SetActive(m_bTactics);


		// A card is blacked out when no contract days remain, that is, when the count is 0 or
		// below.
		bool bIsBlind = (teamPlayerInfo.iLeftContractDays > 0)? false: true;

		if (_spriteBlack != null)
			_spriteBlack.gameObject.SetActive(bIsBlind);
	}


    /// <summary>
    /// Prepares the shared clone card for a lineup drag: it shows the clone, copies this player's
    /// icon onto it and hides the clone's own arrow. It keeps the clone's x and y, sets its depth,
    /// and makes it half transparent.
    /// </summary>
    private void setClone()
    {
        // The clone's alpha tween is switched off before its panel alpha is forced to 0.5 below.
        TweenAlpha scAlpha = TeamManagementMGR.I.m_goCardClone.GetComponent<TweenAlpha>();
        scAlpha.enabled = false;
        TeamManagementMGR.I.m_goCardClone.SetActive(true);
        UIFcmLineUpSmallCard scCard = TeamManagementMGR.I.m_goCardClone.GetComponent<UIFcmLineUpSmallCard>();
        scCard.setIconPlayerInfo(teamPlayerInfo);

        scCard._spriteOverlap.gameObject.SetActive(false);

        m_trDragTrans = TeamManagementMGR.I.m_goCardClone.transform;
        float fCamZValue = this.transform.position.z * 1.5f;

        Vector3 vecCardPosition = new Vector3(m_trDragTrans.position.x, m_trDragTrans.position.y, fCamZValue);

        m_trDragTrans.position = vecCardPosition;
        float fAlphaVaule = 0.5f;

        UIPanel scPanel = TeamManagementMGR.I.m_goCardClone.GetComponent<UIPanel>();
        if (scPanel != null)
        {
            scPanel.alpha = fAlphaVaule;
        }


        // The child named "pl_bg" has its own panel, so it gets the same 0.5 alpha; without this
        // it would keep its own alpha.
        Transform trBg = TeamManagementMGR.I.m_goCardClone.transform.FindChild("pl_bg");
        if (trBg != null)
        {
            trBg.GetComponent<UIPanel>().alpha = fAlphaVaule;
        }
        bSetClone = true;
    }

    /// <summary>
    /// Hides the shared clone if it exists and clears bSetClone so OnDrag stops moving it.
    /// </summary>
    private void disClone()
    {
        if (TeamManagementMGR.I.m_goCardClone != null)
        {
            TeamManagementMGR.I.m_goCardClone.SetActive(false);
        }
        bSetClone = false;
    }

	/// <summary>
	/// Finds which reference button lies under the screen point and passes that slot to
	/// setOverlapLine.
	/// </summary>
	public void CheckOverLapLine(Vector3 vPos)
	{
		if (m_aRefPos == null)
			return;

		// The destination starts as the card's own slot, so when the ray misses every button the
		// destination equals the source and the arrow hides.
		vsmMatchFormation.FmtLocation fmtLoc = new vsmMatchFormation.FmtLocation();

		fmtLoc.seq = m_fmtLoc.seq;
		fmtLoc.line = m_fmtLoc.line;

		Ray ray = UICamera.currentCamera.ScreenPointToRay(vPos);

		for (int i = 0 ; i < m_aRefPos.Length ; i++)
		{	
			// Every button is tested, so if several overlap, the highest index that is hit wins.
			if (m_aRefPos[i].collider.bounds.IntersectRay(ray) == true)
			{
				fmtLoc.seq = (vsmMatchFormation.EFmtLocHorizontal)(i % 5);
				fmtLoc.line = (vsmMatchFormation.EFmtLocVertical)(i / 5);
			}
		}

		setOverlapLine(m_fmtLoc, fmtLoc);
	}

	/// <summary>
	/// Draws the arrow from src to dest on a grid with 120 units per seq and 150 units per line. It
	/// then stores dest in the overlap entry for this player's slot.
	/// </summary>
	public void setOverlapLine(vsmMatchFormation.FmtLocation src, vsmMatchFormation.FmtLocation dest)
	{
		Vector2 vSrcPos = Vector2.zero;
		Vector2 vDestPos = Vector2.zero;

		vSrcPos.Set(((int)src.seq * 120 ), ((int)src.line * 150));
		vDestPos.Set(((int)dest.seq * 120), ((int)dest.line * 150));


		if ((int)dest.seq < 0 || (int)dest.seq >= 5)
		{
			_spriteOverlap.gameObject.SetActive(false);
			return;
		}
		if ((int)dest.line < 0 ||(int)dest.line >= 6)
		{
			_spriteOverlap.gameObject.SetActive(false);
			return;
		}		

		// Goalkeepers also return without updating the overlap table.
		if (teamPlayerInfo.eBestPosAbType == E_PlayerPosAbType.PLAYER_POS_AB_TYPE_GK)
		{
			_spriteOverlap.gameObject.SetActive(false);
			return;
		}
		
		// When dest equals src the arrow is hidden, but the method still falls through and writes
		// dest as the overlap location.
		if (src.line == dest.line && src.seq == dest.seq)
		{
			_spriteOverlap.gameObject.SetActive(false);
		}
		else
		{
			float fDistance = Vector2.Distance(vSrcPos, vDestPos); 
            float angle = Vector2.Angle(vSrcPos, vDestPos);

            // delta
            vDestPos.x -= vSrcPos.x;
            vDestPos.y -= vSrcPos.y;

            // invert y
            vDestPos.y *= -1;

            // calc angle
            // arctangent
            if (vDestPos.x < 0.0f)
                angle = 360.0f - Mathf.Atan2(vDestPos.x, vDestPos.y) * Mathf.Rad2Deg * -1.0f;
            else
                angle = Mathf.Atan2(vDestPos.x, vDestPos.y) * Mathf.Rad2Deg;

            // The sprite rotates clockwise by the angle and is stretched along y to the grid
            // distance; for example, one seq step to the right gives 90° and a length of 120.
            _spriteOverlap.transform.localEulerAngles = new Vector3(0, 0, -angle);
            _spriteOverlap.transform.localScale = new Vector3(_spriteOverlap.transform.localScale.x, fDistance, _spriteOverlap.transform.localScale.z);
            _spriteOverlap.gameObject.SetActive(true);
		}

		// The player's index within the current squad's formation selects which overlap entry
		// receives the new destination.
		int iPlayerIndex = teamPlayerInfo.aiTeamFormtIndex[(int)Tactics_Mgr.I.SquadType];

		Tactics_Mgr.I.m_fmt.overlap[iPlayerIndex].ovrLoc = dest;

	}

	/// <summary>
	/// Must be called before a tactics drag; until then CheckOverLapLine returns at once and no
	/// reference grid can be shown.
	/// </summary>
	public void setOverRefPosArray(GameObject go,UIImageButton[] arrRefPos)
	{
        m_RefPosView = go;
		m_aRefPos = arrRefPos;
	}

	/// <summary>
	/// Sets the slot and uses a caller-supplied suitability value for the position sprite.
	/// </summary>
	public void setLineUpFmt(vsmMatchFormation.FmtLocation fmt, float fLineUpValue)
	{
		m_fmtLoc = fmt;
		_spriteFmt.spriteName = TeamManagementLineUp.getSpritePosition(fLineUpValue, false);
	}

	/// <summary>
	/// Sets the slot and derives the sprite from the player's own ability for that slot; for
	/// example, an ability of 0.8 becomes 80 for getSpritePosition.
	/// </summary>
	public void setLineUpFmt(vsmMatchFormation.FmtLocation fmt)
	{
		m_fmtLoc = fmt;

		int nIndex = getExpertFmtIndex(fmt.line, fmt.seq);		
		float fAbilityValue = getExpertLineUpPosition(teamPlayerInfo.afPosAbValues)[nIndex] * 100;	

		_spriteFmt.spriteName = TeamManagementLineUp.getSpritePosition(fAbilityValue, false);
	}

	/// <summary>
	/// Maps a line and seq to an index into the 26-entry array from getExpertLineUpPosition, with
	/// five entries per line. For example, line value 2 with CenterLeft gives 10 + 1 = 11. The GK
	/// line always uses offset 0, and a seq outside the five cases adds nothing.
	/// </summary>
	private int getExpertFmtIndex(vsmMatchFormation.EFmtLocVertical eLine, vsmMatchFormation.EFmtLocHorizontal eSeq)
	{
		int nLine = (int)eLine;
		int iFmtIndex = nLine * 5;

		if(eLine != vsmMatchFormation.EFmtLocVertical.eFmtLocVerticalGK)
		{
            switch(eSeq)
			{
                case vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterCenter:
                    iFmtIndex = iFmtIndex + 0;
                    break;
                case vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterLeft:
                    iFmtIndex = iFmtIndex + 1;
                    break;
                case vsmMatchFormation.EFmtLocHorizontal.eFmtLocCenterRight:
                    iFmtIndex = iFmtIndex + 2;
                    break;
                case vsmMatchFormation.EFmtLocHorizontal.eFmtLocLeft:
                    iFmtIndex = iFmtIndex + 3;
                    break;
                case vsmMatchFormation.EFmtLocHorizontal.eFmtLocRight:
                    iFmtIndex = iFmtIndex + 4;
                    break;
			}
		}

		return iFmtIndex;
	}

	/// <summary>
	/// Expands the player's first 16 position-ability values into 26 slot entries, so several slots
	/// share one source value. For example, slots 0–2 all read entry 0, and slots 5–7 all read
	/// entry 3. The input must hold at least 16 values.
	/// </summary>
	private float[] getExpertLineUpPosition(float[] arrfPosAbValues)
	{
		float[] arrfPosValues = new float[26]; 

		arrfPosValues[0] = arrfPosAbValues[0];
		arrfPosValues[1] = arrfPosAbValues[0];
		arrfPosValues[2] = arrfPosAbValues[0];

		arrfPosValues[3] = arrfPosAbValues[1];
		arrfPosValues[4] = arrfPosAbValues[2];
		arrfPosValues[5] = arrfPosAbValues[3];
		arrfPosValues[6] = arrfPosAbValues[3];
		arrfPosValues[7] = arrfPosAbValues[3];
		arrfPosValues[8] = arrfPosAbValues[4];

		arrfPosValues[9] = arrfPosAbValues[5];
		arrfPosValues[10] = arrfPosAbValues[6];
		arrfPosValues[11] = arrfPosAbValues[6];
		arrfPosValues[12] = arrfPosAbValues[6];
		arrfPosValues[13] = arrfPosAbValues[7];
		arrfPosValues[14] = arrfPosAbValues[8];
		arrfPosValues[15] = arrfPosAbValues[9];
		arrfPosValues[16] = arrfPosAbValues[9];
		arrfPosValues[17] = arrfPosAbValues[9];

		arrfPosValues[18] = arrfPosAbValues[10];
		arrfPosValues[19] = arrfPosAbValues[11];
		arrfPosValues[20] = arrfPosAbValues[12];
		arrfPosValues[21] = arrfPosAbValues[12];
		arrfPosValues[22] = arrfPosAbValues[12];
		arrfPosValues[23] = arrfPosAbValues[13];
		arrfPosValues[24] = arrfPosAbValues[14];
		arrfPosValues[25] = arrfPosAbValues[15];

		return arrfPosValues;
	}
}
