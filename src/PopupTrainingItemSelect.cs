/*
 * Shows the player's training items as a selectable list with a name and description panel.
 * setTrainingItem stores the inventory slots and the mode, clears the old entries and builds new
 * ones 0.2 s later. The mode decides whether only items with parameter type 107 or only the other
 * items are listed. setItemDescription is static and reaches the labels through the instance set
 * in Awake, so that Awake must have run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupTrainingItemSelect : SubMonoBehaviour
{
	public UIGrid			_gridTrainingItemList;
	public GameObject		_goResTrainingItem;

	public UILabel			_lbItemName;
	public UILabel			_lbItemDesc;
	
	List<UIFcmTrainingItem>	m_ltTrainingItem = new List<UIFcmTrainingItem>();
	List<CommonUIInventory.S_TeamItemInvenSlot>	m_ltTrainingItemSlot = new List<CommonUIInventory.S_TeamItemInvenSlot>();

	/// <summary>
	/// Set in Awake; setItemDescription reaches the labels through it.
	/// </summary>
	public static PopupTrainingItemSelect	m_Ins = null;


	/// <summary>
	/// _INIT and _TRAINING_ITEM share the value 0, so the default mode lists the ordinary items;
	/// _SLOT_ITEM is 1.
	/// </summary>
	public enum eTrainingType
	{
		_INIT = 0,
		_TRAINING_ITEM = 0,
		_SLOT_ITEM,
	}


	eTrainingType	m_eTrainingType;
	/// <summary>
	/// Records the grid's starting position values so clearTrainingItem can restore them, then
	/// leaves both labels empty.
	/// </summary>
	void Awake()
	{
		m_Ins = this;

		getGridInitPos( _gridTrainingItemList, ref m_fInitDragY, ref m_fInitCenterY );

		setItemDescription(0);
		_lbItemDesc.text = string.Empty;
		_lbItemName.text = string.Empty;
	}
	/// <summary>
	/// Hides the base Start with new and forwards to it.
	/// </summary>
	protected new void Start ()
	{

		base.Start();
	}

	void clearTrainingItem()
	{
		setGridInitPos( _gridTrainingItemList, m_fInitDragY, m_fInitCenterY );
		AMisc.clearMonoBehaviourList( ref m_ltTrainingItem );
	}
	
	/// <summary>
	/// Both modes skip slots whose item isn't in the table or whose count is 0. They differ only in
	/// whether parameter type 107 is kept or dropped. Each entry's checkbox uses the grid as its
	/// radio root, so the entries act as one radio group.
	/// </summary>
	void createTrainingItem()
	{	

		switch( m_eTrainingType )
		{
			// 일반적인 아이템
			case eTrainingType._TRAINING_ITEM:
			{
				foreach( CommonUIInventory.S_TeamItemInvenSlot TrainigItemSlot in m_ltTrainingItemSlot )
				{
					CommonTableData.GameItem gameItem = CommonTableData.I.getGameItemData( TrainigItemSlot.iItemId );
					if( gameItem == null ) continue;

					if( gameItem.nParmaType1 == 107 )  continue; // 누적 훈련의 파라미터타입이 107(누적 훈련 초기화 아이템)
					if( TrainigItemSlot.iItemCount == 0 ) continue;

					GameObject TrainingItem = (GameObject)Instantiate( _goResTrainingItem );
					AMisc.SetAttach( _gridTrainingItemList.transform, TrainingItem.transform );

					UICheckbox ck = TrainingItem.GetComponent<UICheckbox>();
					ck.radioButtonRoot = _gridTrainingItemList.transform;

			
					UIFcmTrainingItem scTrainingItem = TrainingItem.GetComponent<UIFcmTrainingItem>();
					scTrainingItem.SetItem( TrainigItemSlot.iItemId, TrainigItemSlot.iItemCount );

					m_ltTrainingItem.Add( scTrainingItem );
				}
			} break;

			// 누적훈련 초기화 아이템
			case eTrainingType._SLOT_ITEM:
			{
				foreach( CommonUIInventory.S_TeamItemInvenSlot TrainigItemSlot in m_ltTrainingItemSlot )
				{
					CommonTableData.GameItem gameItem = CommonTableData.I.getGameItemData( TrainigItemSlot.iItemId );
					if( gameItem == null )							continue;
					if( gameItem.nParmaType1 != 107 ) 				continue;
					if( TrainigItemSlot.iItemCount == 0 ) 			continue;
					
					GameObject TrainingItem = (GameObject)Instantiate( _goResTrainingItem );
					AMisc.SetAttach( _gridTrainingItemList.transform, TrainingItem.transform );
					
					UICheckbox ck = TrainingItem.GetComponent<UICheckbox>();
					ck.radioButtonRoot = _gridTrainingItemList.transform;
					
					
					UIFcmTrainingItem scTrainingItem = TrainingItem.GetComponent<UIFcmTrainingItem>();
					scTrainingItem.SetItem( TrainigItemSlot.iItemId, TrainigItemSlot.iItemCount );
					
					m_ltTrainingItem.Add( scTrainingItem );
				}
			} break;
		}

		_gridTrainingItemList.Reposition();
	}
	
	/// <summary>
	/// The list is kept by reference, not copied. Creation is delayed through Invoke with the
	/// method name as a string, so renaming createTrainingItem stops it from being called.
	/// </summary>
	public void setTrainingItem( eTrainingType eTrainingType, List<CommonUIInventory.S_TeamItemInvenSlot> ltTrainingItemSlot )
	{
		_lbItemDesc.text = string.Empty;
		_lbItemName.text = string.Empty;

		m_eTrainingType = eTrainingType;

		m_ltTrainingItemSlot = ltTrainingItemSlot;
		clearTrainingItem();
		Invoke( "createTrainingItem", 0.2f );
	}

	/// <summary>
	/// An ID not found in the item table empties both labels. Otherwise the name loses its line
	/// breaks and the description text is formatted for display.
	/// </summary>
	public static void setItemDescription( int nItemID )
	{
		CommonTableData.GameItem Item = CommonTableData.I.getGameItemData( nItemID );
		if( Item == null )
		{
			m_Ins._lbItemName.text = string.Empty;
			m_Ins._lbItemDesc.text = string.Empty;
			return;
		}

		m_Ins._lbItemName.text = CommonTextData.I.getGameText( Item.nItemNameID ).Replace("\n", string.Empty);
		m_Ins._lbItemDesc.text = CommonTextData.I.getPrintLineDel( CommonTextData.I.FormatNoAddMark( CommonTextData.I.getGameText( Item.nDescID ) ) );
	}
}
