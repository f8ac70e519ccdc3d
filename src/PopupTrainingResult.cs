/*
 * Fills the result popup's slots from a list of training reports whose element type depends on the
 * kind of training applied, and records that kind in TeamManagementMGR. Ability and position
 * reports, condition and expert reports, and expert-ability reports each form one group of cases.
 * Each group walks the list in order and places every non-null report into the next slot, sharing
 * goRefCard and choosing a template from goRefResult.
 */
using UnityEngine;
using System.Collections;

public class PopupTrainingResult : MonoBehaviour 
{
	public GameObject goRefCard;
	public UIFcmTrainingResult[] uiTRSlot;
	public GameObject[] goRefResult;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setData( CommonUITrainingCenter.E_TrainingApplyType eType, System.Collections.ArrayList arrData )
	{
		// An empty list returns before the type is recorded, so m_eResultType keeps its earlier
		// value.
		if( arrData.Count <= 0 )
			return;

		// Recorded before any slot is filled, even for a type that no case below handles.
		TeamManagementMGR.I.m_eResultType = eType;

		// Advances only for non-null reports, so the filled slots stay packed: reports [A, null,
		// B] put A in slot 0 and B in slot 1.
		int nSlot = 0;
		switch( eType )
		{
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_ABIL	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_POS		:
				// Ability results use template 0 and position results use template 1; the other
				// groups always use template 0.
				int nResult = (eType == CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_ABIL ? 0 : 1);
				// The foreach casts each element to this group's report type, so an element of
				// another type throws InvalidCastException.
				foreach( CommonUITrainingCenter.S_TrainingReportAbilPos stTR in arrData )
				{
					if( stTR == null )
						continue;

					uiTRSlot[ nSlot ].setData( stTR, goRefCard, goRefResult[ nResult ] );
					nSlot++;
				}
				break;

			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_CON 		:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ATT	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_DEF	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_MEN	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_TEC	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_PHY	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_GK		:
				foreach( CommonUITrainingCenter.S_TrainingReportConExp stTR in arrData )
				{
					if( stTR == null )
						continue;

					uiTRSlot[ nSlot ].setData( stTR, goRefCard, goRefResult[ 0 ] );
					nSlot++;
				}
				break;

			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_ATT	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_DEF	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_MEN	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_TEC	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_PHY	:
			case CommonUITrainingCenter.E_TrainingApplyType.TRAINING_APPLY_EXP_ABIL_GK	:
				foreach( CommonUITrainingCenter.S_TrainingReportAbilExp stTR in arrData )
				{
					if( stTR == null )
						continue;

					uiTRSlot[ nSlot ].setData( stTR, goRefCard, goRefResult[ 0 ] );
					nSlot++;
				}
				break;
		}
	}
}
