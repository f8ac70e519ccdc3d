/*
 * Fills a confirmation popup for one training schedule. It shows the training's name and
 * description, the remaining time with any percentage reduction, the cost after reductions, and
 * the effect bonus. It also places clones of the given training, item and player objects into
 * fixed attach points. OnEnable empties those attach points first, so clones from an earlier
 * opening are removed before setTrainingConfirm adds new ones.
 */
using UnityEngine;

public class PopupTrainingConfirm : MonoBehaviour
{
    public Transform _trTraining;
    public Transform _trItem;
    public Transform[] _arrtrPlayers;

    public UILabel _lbTraningName;
    public UILabel _lbRemainTime;
    public UILabel _lbPerCost;
    public UILabel _lbTraningDetail;
    public UILabel _lbTraningEffect;

    /// <summary>
    /// The total time reduction in percent, used to build the remaining-time label.
    /// </summary>
    float m_fDecreaseTrainingTimePer = 0;

    UIFcmTrainingGroupList m_scTargetTraining;

    /// <summary>
    /// Clears every attach point so each opening starts empty before setTrainingConfirm
    /// instantiates new clones.
    /// </summary>
    void OnEnable()
    {
        AMisc.ClearTransform(_trTraining);
        AMisc.ClearTransform(_trItem);

        foreach (Transform _trPlayer in _arrtrPlayers)
        {
            AMisc.ClearTransform(_trPlayer);
        }
    }

    /// <summary>
    /// Closes the facility table data when the popup is hidden.
    /// </summary>
    void OnDisable()
    {
        CommonTableData.I.closeFacilityData();
    }


    public void setTrainingConfirm(
        CommonUITrainingCenter.S_TrainingScheduleList sTrainingSchedule,
        UIFcmTrainingGroupList scTargetTraining,
        GameObject goTraining,
        GameObject goItem,
        GameObject[] arrgoPlayers)
    {
        m_scTargetTraining = scTargetTraining;

        CommonTableData.TrainingData sTrainingData = CommonTableData.I.getTrainingData(sTrainingSchedule.iTrainingId);
        _lbTraningName.text = CommonTextData.I.getGameText(sTrainingData.nNameID);
        _lbTraningDetail.text = CommonTextData.I.getGameText(sTrainingData.nDescID);

        {
            // Three time reductions are added together: a flat 10 when iPCRoomCode is positive,
            // the federation buff, and the item's time buff.
            float itemBoostTime = GameInfo.Instance.stInitMyTeam.iPCRoomCode > 0 ? 10f : 0f;
            float fedBoostTime = FederationMGR.I.getTrainingBuffTimeValue();
            float dietPlanBoostTime = TeamManagementMGR.I.getTrainingItemBuffPer(TeamManagementMGR.eTrainingItemBuff._TIME, sTrainingSchedule.iItemId);
            m_fDecreaseTrainingTimePer = itemBoostTime + fedBoostTime + dietPlanBoostTime;
            // Totals of 100 or more are capped at 99.99. For example, 10 + 5 + 90 = 105 is shown
            // as "(-99.99%)".
            m_fDecreaseTrainingTimePer = (m_fDecreaseTrainingTimePer >= 100f) ? 99.99f : m_fDecreaseTrainingTimePer;

            if (m_fDecreaseTrainingTimePer > 0)
            {
                // The remaining-time string is copied unchanged from the target training's label.
                // The reduction appears only as the green percentage beside it.
                _lbRemainTime.text = string.Format("{0} : {1}", CommonTextData.I.getGameText(9146)
                    , ColorText.getColorText(ColorText.ColorType._GREEN, string.Format("{0}  (-{1}%)", m_scTargetTraining._lbTimeRemaining.text, m_fDecreaseTrainingTimePer.ToString("n2"))));
            }
            else
            {
                _lbRemainTime.text = string.Format("{0} : {1}", CommonTextData.I.getGameText(9146)
                    , m_scTargetTraining._lbTimeRemaining.text);
            }
        }

        {
            int nCost = sTrainingData.nCost;
            float fDecreaseCostPer = 0;
            // Returns the reduced cost and writes the reduction percentage into fDecreaseCostPer.
            // The percentage is shown only when it is positive.
            nCost = TeamManagementMGR.I.getDecreaseTotalCost(nCost, ref fDecreaseCostPer);

            string strGold = fDecreaseCostPer > 0 ? ColorText.getColorText(ColorText.ColorType._GREEN
                , nCost.ToString() + "G" + string.Format("  (-{0})", fDecreaseCostPer.ToString("n2") + "%")) 
                : nCost.ToString() + "G";
            _lbPerCost.text = string.Format("{0} : {1}", CommonTextData.I.getGameText(9104), strGold);
        }

        {
            float fIncreaseEffectPer = TeamManagementMGR.I.getIncreaseTotalEffectPer();
            fIncreaseEffectPer += TeamManagementMGR.I.getTrainingItemBuffPer(TeamManagementMGR.eTrainingItemBuff._EFFECT, sTrainingSchedule.iItemId);

            // A zero effect bonus is shown plain, and any other value is shown in green.
            string strEffectPer = fIncreaseEffectPer == 0 ? 
                fIncreaseEffectPer.ToString("n2") + "%" : ColorText.getColorText(ColorText.ColorType._GREEN, fIncreaseEffectPer.ToString("n2") + "%");
            _lbTraningEffect.text = string.Format("{0} : {1}", CommonTextData.I.getGameText(65476), strEffectPer);
        }


        if (goTraining != null)
        {
            GameObject goItemTraining = Instantiate(goTraining) as GameObject;
            AMisc.SetAttach(_trTraining, goItemTraining.transform);
        }

        if (goItem != null)
        {
            GameObject goItemItem = Instantiate(goItem) as GameObject;
            AMisc.SetAttach(_trItem, goItemItem.transform);
        }

        int nIndex = 0;
        // nIndex advances even for null entries, so arrgoPlayers[i] always lands in
        // _arrtrPlayers[i] and empty slots stay aligned.
        foreach (GameObject _goPlayer in arrgoPlayers)
        {
            if (_goPlayer != null)
            {
                GameObject goItemPlayer = Instantiate(_goPlayer) as GameObject;
                AMisc.SetAttach(_arrtrPlayers[nIndex], goItemPlayer.transform);
            }
            ++nIndex;
        }        
    }
}
