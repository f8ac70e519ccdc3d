/*
 * A training-item slot that stores its item id and count on SetItem before passing them to the
 * base item. Clicking it records this slot in the static scTrainingItem, which Awake clears, and
 * shows the item's description in the selection popup.
 */
using UnityEngine;



public class UIFcmTrainingItem : UIFcmItem
{
    private int m_nItemID;
    private int m_nItemCount;

    public static UIFcmTrainingItem scTrainingItem = null;

    #region property
    public int nItemID
    {
        get { return m_nItemID; }
    }

    public int nItemCount
    {
        get { return m_nItemCount; }
    }
    #endregion property

    private void Awake()
    {
        UIFcmTrainingItem.scTrainingItem = null;
    }

    protected override void Update()
    {
        base.Update();
    }

    private void OnClick()
    {
        UIFcmTrainingItem.scTrainingItem = this;

        PopupTrainingItemSelect.setItemDescription(m_nItemID);
    }

    public override void SetItem(int iItemID, int iItemCount)
    {
        m_nItemID = iItemID;
        m_nItemCount = iItemCount;

        base.SetItem(iItemID, iItemCount);
    }
}
