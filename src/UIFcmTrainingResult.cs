/*
 * Shows one player's training outcome. Each setData overload builds a player card from the
 * caller's prefab under trCard, and the overloads other than the condition-exp one also build a
 * result panel under trResult. They then fill stat rows by child name, based on
 * TeamManagementMGR.I.m_eResultType. The card is created hidden and is shown only by
 * OnEffectFinish, which runs directly when there is no bonus or as the finish callback of the
 * bonus scale tween. setCard hides sprLock, and OnDisable empties both containers and shows
 * sprLock again, so each reuse starts from an empty view.
 */
using UnityEngine;


public class UIFcmTrainingResult : MonoBehaviour
{
    /// <summary>
    /// Effect group shown only while a bonus animation plays; OnEffectFinish hides it again.
    /// </summary>
    public GameObject goEffectGroup;
    public UISprite sprLock;
    public Transform trCard;
    public Transform trResult;

    /// <summary>
    /// Card component kept from setCard so OnEffectFinish can reveal it after the effect.
    /// </summary>
    UIFcmTeamSmallCard scViewCard;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnDisable()
    {
        if (trCard.childCount > 0)
        {
            AMisc.ClearTransform(trCard);
        }

        if (trResult.childCount > 0)
        {
            AMisc.ClearTransform(trResult);
        }


        if (sprLock != null)
        {
            sprLock.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Handles both ability and position results. Up to five type/value pairs come from the report,
    /// and each type is used as an index into the player's ability arrays.
    /// </summary>
    public void setData(CommonUITrainingCenter.S_TrainingReportAbilPos sData, GameObject goRefCard, GameObject goRefResult)
	{
		CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player = 
            GameInfo.Instance.getPlayer(sData.iPlayerId);


        setCard(player,goRefCard);

		GameObject goResult = setResult(goRefResult);

		int[] aiType = new int[] {sData.iType1, sData.iType2, sData.iType3, sData.iType4, sData.iType5};

		int[] aiValue = new int[]{sData.iValue1, sData.iValue2, sData.iValue3, sData.iValue4, sData.iValue5};

        
        // Ability mode hides the experience bar and shows one row per raised stat in slots
        // lb_stat00..04 and lb_statName00..04.
        if (TeamManagementMGR.I.m_eResultType == CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_ABIL)
        {
			Transform trExpBarGroup = goResult.transform.FindChild("bar_exp_percent");
			if(trExpBarGroup != null)
			{
				trExpBarGroup.gameObject.SetActive(false);
			}

			int nName = 0;
            for (int j = 0; j < 5; j++)
            {
				trExpBarGroup = goResult.transform.FindChild("lb_stat"+nName.ToString("00"));
				
                UILabel lbStat = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
				
				trExpBarGroup = goResult.transform.FindChild("lb_statName"+nName.ToString("00"));
				
                UILabel lbStatName = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
				
				if(lbStat != null)
				{
					lbStat.gameObject.SetActive(false);
				}

				if(lbStatName != null)
				{
					lbStatName.gameObject.SetActive(false);
				}

                // A row appears only when the value is positive, because iSrc < iDist holds only
                // then. For example, ability 50 with value 3 gives "50->53[+3]", while a value of
                // 0 or less leaves the row hidden.
                if (j < aiValue.Length && aiValue[j] != 0  )
                {
                    int iSrc = player.aiAbValues[aiType[j]];
                    int iDist = player.aiAbValues[aiType[j]] + aiValue[j];
                    
                    if (iSrc < iDist)
                    {
                        lbStat.gameObject.SetActive(true);
						lbStatName.gameObject.SetActive(true);
                        lbStatName.text = CommonTextData.I.getStatTypeName(aiType[j]);
                        lbStat.text = iSrc + "->" + iDist + "[+" + aiValue[j] + "]";
					}
                }
                else
                {
                    lbStat.gameObject.SetActive(false);
                    lbStatName.gameObject.SetActive(false);
                }
                nName++;

            }
        }

        else if (TeamManagementMGR.I.m_eResultType == CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_POS)
        {
            // The first pass hides all three position rows, so the second pass can fill them from
            // the top.
            for (int j = 0; j < 3; j++)
            {
                Transform trExpBarGroup = goResult.transform.FindChild("lb_stat_" + j.ToString("00"));
                
                UILabel lbStat = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
                trExpBarGroup = goResult.transform.FindChild("lb_statName" + j.ToString("00"));
                UILabel lbStatName = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
                
                trExpBarGroup = goResult.transform.FindChild("spr_pos" + j.ToString("00"));
                UISprite sprPos = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UISprite>();
                
                if(lbStat != null) 
                {
                    lbStat.gameObject.SetActive(false);
                }
                
                if(lbStatName != null)
                {
                    lbStatName.gameObject.SetActive(false);
                }
                
                if(sprPos != null)
                {
                    sprPos.gameObject.SetActive(false);
                }
                
            }
            
            
            // nName advances only when a row is shown, so skipped entries leave no gaps and shown
            // rows are packed into the lowest slots. Only the first three pairs are considered.
            int nName = 0;
            for (int j = 0; j < 3; j++)
            {
                Transform trExpBarGroup = goResult.transform.FindChild("lb_stat_" + nName.ToString("00"));
                
                UILabel lbStat = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
                trExpBarGroup = goResult.transform.FindChild("lb_statName" + nName.ToString("00"));
                UILabel lbStatName = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
                
                trExpBarGroup = goResult.transform.FindChild("spr_pos" + nName.ToString("00"));
                UISprite sprPos = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UISprite>();
                if (j < aiValue.Length && aiValue[j] != 0  )
                {
                    // Position ability is stored as a fraction and the gain in thousandths. For
                    // example, 0.5 with value 20 shows "50.0 >> 52.0 [+2.0]". A row is skipped
                    // once the source has reached 100.
                    float fSrc = player.afPosAbValues[aiType[j]]*100f;
                    float fDist = fSrc+(float)(aiValue[j]*(0.001f))*100f;

                    if (fSrc < fDist && fSrc < 100f)
                    {
                        lbStat.gameObject.SetActive(true);
                        lbStatName.gameObject.SetActive(true);
                        sprPos.gameObject.SetActive(true);
                        lbStatName.text = CommonTextData.I.getStatTypeName(aiType[j]);
                        lbStat.text = fSrc.ToString("N1") + " >> "+ fDist.ToString("N1") + " [+" + (fDist-fSrc).ToString("N1") + "]";
                        sprPos.spriteName = UIFcmSmallCard.getSpritePosition((FCMGameCommon.E_PlayerPosAbType)aiType[j]);
                        nName++;
                    }
                }
            }
        }
        // No effect in this mode, so the card is revealed at once.
        setEffect(false);
    }

    /// <summary>
    /// The condition-exp report only shows the card: no result panel is created and setEffect is
    /// not called, so the card stays hidden.
    /// </summary>
    public void setData(CommonUITrainingCenter.S_TrainingReportConExp sData, GameObject goRefCard, GameObject goRefResult)
    {
        CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player =
            GameInfo.Instance.getPlayer(sData.iPlayerId);


        setCard(player,goRefCard);
    }

    /// <summary>
    /// Shows the experience bar for one ability category plus any stat rows it raised. The bonus
    /// effect plays only if at least one stat went up.
    /// </summary>
    public void setData(CommonUITrainingCenter.S_TrainingReportAbilExp sData, GameObject goRefCard, GameObject goRefResult)
    {
        CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player =
            GameInfo.Instance.getPlayer(sData.iPlayerId);


        setCard(player,goRefCard);

        GameObject goResult = setResult( goRefResult);

        // Four pairs here, while the row loops run over five slots; the j < aiValue.Length check
        // stops at the fifth.
        int[] aiType = new int[] {sData.iType1, sData.iType2, sData.iType3, sData.iType4};

        int[] aiValue = new int[]{sData.iValue1, sData.iValue2, sData.iValue3, sData.iValue4};

        bool isBounus = false;

        Transform trExpBarGroup = goResult.transform.FindChild("bar_exp_percent");
        
        if(trExpBarGroup != null)
        {
            trExpBarGroup.gameObject.SetActive(true);
        }
        
        UISlider slExpBarRef = trExpBarGroup.GetComponent<UISlider>();
        
        UILabel lbExpInfoRef = trExpBarGroup.FindChild("lb_EXP").GetComponent<UILabel>();
        
        UILabel lbExpIntRef = trExpBarGroup.FindChild("lb_EXPint").GetComponent<UILabel>();
        int eExp = 0;
        int iupExp = sData.iUpExp;
        int[] aiAbValues = new int[4];
        // Each category picks its label text id and current experience, and copies four
        // consecutive ability values starting at offset ATT 0, DEF 4, PHY 8, TEC 12, MEN 16, GK
        // 20. Any other type keeps eExp at 0 and all four values at 0.
        switch (TeamManagementMGR.I.m_eResultType)
        {
           case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_ATT:
                lbExpInfoRef.StringID = 9050;
                eExp =  player.iAtt_Exp;
                System.Array.Copy(player.aiAbValues,0,aiAbValues,0,aiAbValues.Length);
                break;
            case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_TEC:
                lbExpInfoRef.StringID = 9053;
                eExp =  player.iTec_Exp;
                System.Array.Copy(player.aiAbValues,12,aiAbValues,0,aiAbValues.Length);
                break;
            case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_MEN:
                lbExpInfoRef.StringID = 9052;
                eExp =  player.iMen_Exp;
                System.Array.Copy(player.aiAbValues,16,aiAbValues,0,aiAbValues.Length);
                break;
            case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_PHY:
                lbExpInfoRef.StringID = 9054;
                eExp =  player.iPhy_Exp;
                System.Array.Copy(player.aiAbValues,8,aiAbValues,0,aiAbValues.Length);
                break;
            case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_DEF:
                lbExpInfoRef.StringID = 9051;
                eExp =  player.iDef_Exp;
                System.Array.Copy(player.aiAbValues,4,aiAbValues,0,aiAbValues.Length);
                break;
            case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_GK:
                lbExpInfoRef.StringID = 50004;
                eExp =  player.iGk_Exp;
                System.Array.Copy(player.aiAbValues,20,aiAbValues,0,aiAbValues.Length);
                break;
            default:
                lbExpInfoRef.StringID = 9080;
                break;
        }

        int nTargetExpSum = 0;

        int iAverageValue = 0;
        // iAverageValue holds the plain sum of the four copied values and is used as the lookup
        // key for the target experience.
        foreach(int value in aiAbValues)
        {
            iAverageValue += value;
        }


        if(iAverageValue > 0)
        {
            nTargetExpSum = CommonTableData.I.getTransData(iAverageValue).iTargetExp;
        }
        else
        {
            nTargetExpSum = 0;
        }
        // The bar shows experience after the gain. For example, eExp 120, iUpExp 30 and target 300
        // give 0.5.
        slExpBarRef.sliderValue = (eExp+iupExp)/(float)nTargetExpSum;

        // The text shows the pre-gain experience over the target, followed by the gain in red,
        // e.g. "120/300" then " [+30]".
        lbExpIntRef.text = eExp+"/"+"" + nTargetExpSum + ((ColorText.getColorText(ColorText.ColorType._RED , " [+"+sData.iUpExp+"]")));

        // Hides all five rows first so the next loop can pack the raised stats into the lowest
        // slots.
        for (int j = 0; j < 5; j++)
        {
         
            trExpBarGroup = goResult.transform.FindChild("lb_stat"+j.ToString("00"));
            UILabel lbStat = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
            trExpBarGroup = goResult.transform.FindChild("lb_statName"+j.ToString("00"));
            UILabel lbStatName = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
            if(lbStat != null)
            {
                lbStat.gameObject.SetActive(false);
            }

            if(lbStatName != null)
            {
                lbStatName.gameObject.SetActive(false);
            }

        }

        int nName = 0;
        for (int j = 0; j < 5; j++)
        {
            trExpBarGroup = goResult.transform.FindChild("lb_stat"+nName.ToString("00"));
            
            UILabel lbStat = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();
            trExpBarGroup = goResult.transform.FindChild("lb_statName"+nName.ToString("00"));
            UILabel lbStatName = trExpBarGroup==null?null:trExpBarGroup.GetComponent<UILabel>();


            if (j < aiValue.Length && aiValue[j] != 0  )
            {
                int iSrc = player.aiAbValues[aiType[j]];
                int iDist = player.aiAbValues[aiType[j]]+aiValue[j];
            
                if (iSrc < iDist)
                {
                    lbStat.gameObject.SetActive(true);
                    lbStatName.gameObject.SetActive(true);
                    // Any raised stat turns on the bonus effect.
                    isBounus = true;
                    lbStatName.text = CommonTextData.I.getStatTypeName(aiType[j]);
                    lbStat.text = iSrc + "->" + iDist + "[+" + aiValue[j] + "]";
                    nName++;
                }
            }
        }

        setEffect(isBounus);
    }



    /// <summary>
    /// Replaces any previous card with a fresh instance filled from the player record. It stays
    /// hidden until OnEffectFinish.
    /// </summary>
    void setCard(CommonUITeamanagement.S_TeamManagement_TeamInfo_PlayerList_V2 player,GameObject goRefCard)
    {
        AMisc.ClearTransform(trCard);

        GameObject go = Instantiate(goRefCard) as GameObject;

        AMisc.SetAttach(trCard, go.transform, 0, 1);

        scViewCard = go.GetComponent<UIFcmTeamSmallCard>();

        scViewCard.setIconPlayerInfo(player,false); 

        scViewCard.gameObject.SetActive(false);
        
        if (sprLock != null)
        {
            sprLock.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Replaces any previous result panel with a fresh instance and returns it, so the caller can
    /// look up its rows by child name.
    /// </summary>
    GameObject setResult(GameObject goRefResult)
    {
        AMisc.ClearTransform(trResult);

        GameObject go = Instantiate(goRefResult) as GameObject;

        AMisc.SetAttach(trResult, go.transform, 0, 1);

        return go;
    }



    /// <summary>
    /// With a bonus, the scale tween on sprite_move_on is restarted and set to call OnEffectFinish
    /// on this object when done. That callback is what reveals the card on this path. The alpha
    /// tween on sprite_loadingEf02 plays without a callback.
    /// </summary>
    void setEffect(bool isBounus)
    {
        goEffectGroup.gameObject.SetActive(isBounus);

        if (isBounus == true)
        {
            Transform tr = goEffectGroup.transform.FindChild("sprite_move_on");

            if (tr != null)
            {
                tr.GetComponent<TweenScale>().Reset();
                tr.GetComponent<TweenScale>().Play(true);

                if (isBounus == true)
                {
                    tr.GetComponent<TweenScale>().eventReceiver = this.gameObject;
                    tr.GetComponent<TweenScale>().callWhenFinished = "OnEffectFinish";
                }
            }

            tr = goEffectGroup.transform.FindChild("sprite_loadingEf02");

            if (tr != null)
            {
                tr.GetComponent<TweenAlpha>().Reset();
                tr.GetComponent<TweenAlpha>().Play(true);
            }
        }
        else
        {
            OnEffectFinish();
        }
    }

    /// <summary>
    /// Ends the reveal by showing the stored card and hiding the effect group; safe to call before
    /// any card exists.
    /// </summary>
    void OnEffectFinish()
    {
        if (scViewCard != null)
        {
            scViewCard.gameObject.SetActive(true);
        }

        goEffectGroup.gameObject.SetActive(false);
    }
}
