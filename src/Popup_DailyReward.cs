/*
 * Handles a daily-reward choice popup with five item slots. OnEnable collects the child slots
 * item_00 to item_04, and SetItemData fills them from a reward record. OnSelect keeps one unlocked
 * slot highlighted. OnReciveItem sends the chosen slot number to the server and closes the popup
 * through its close button's tween.
 */
using UnityEngine;

public class Popup_DailyReward : MonoBehaviour {
    /// <summary>
    /// The slot currently highlighted. It stays null until one is chosen.
    /// </summary>
    GameObject mSelectItem;
    /// <summary>
    /// Slot transforms in the order item_00 to item_04. SetItemData indexes them 0 to 4.
    /// </summary>
    System.Collections.Generic.List<Transform> ltrItem = new System.Collections.Generic.List<Transform>();

    void Awake() {
    }
    void OnEnable()
    {
        for (int i = 0; i < 5; i++)
        {
            string _name = "item_0"+i;
            Transform _trTemp = transform.FindChild(_name);
            UIImageButton _Btn = _trTemp.GetComponent<UIImageButton>();
            // Each slot's sprite is reset to its normal sprite so the popup opens with no slot
            // looking pressed.
            _Btn.target.spriteName = _Btn.normalSprite;
            if (_trTemp != null)
                ltrItem.Add(_trTemp);
        }
    }
	// Use this for initialization
	void Start () {
	
	}

    void OnSelect(GameObject go)
    {
        if (mSelectItem != null)
        {
            // Choosing the slot that is already selected changes nothing.
            if (mSelectItem == go)
            {
                return;
            }
        }

        Transform _temptr;
        _temptr = go.transform.FindChild("sprite_lock_slot");
        if (_temptr != null)
        {
            // A slot whose lock sprite is active can't be selected.
            if (_temptr.gameObject.activeSelf == true)
            {
                return;
            }
        }

        // Every slot's highlight is turned off before the chosen one is turned on, so at most one
        // stays highlighted.
        foreach (Transform __temp in ltrItem)
        {
            _temptr = __temp.FindChild("sprite_btn_bg_m5_selected");
            if (_temptr != null)
            {
                _temptr.gameObject.SetActive(false);
            }
        }

        _temptr = go.transform.FindChild("sprite_btn_bg_m5_selected");
        if (_temptr != null)
        {
            _temptr.gameObject.SetActive(true);
        }
        mSelectItem = go;
    }

    

    void OnReciveItem()
    {
        if (mSelectItem == null)
        {
            // Without a selection the popup shows a toast for 3 seconds and stays open.
            Toast.ToastMsg(CommonTextData.I.getGameText(65458), 3f);
            return;
        }
        int idx = 0;
        // The slot number comes from the object's name. "item_03" gives 3, and "item_00" matches
        // no branch and stays 0.
        if (mSelectItem.name.Contains("01"))
        {
            idx = 1;
        }
        else if (mSelectItem.name.Contains("02"))
        {
            idx = 2;
        }
        else if (mSelectItem.name.Contains("03"))
        {
            idx = 3;
        }
        else if (mSelectItem.name.Contains("04"))
        {
            idx = 4;
        }

        // The request uses slot numbers 1 to 5, so idx is sent with one added.
        GameNetST.N.REQUEST2_TeamReward_Receive(GameInfo.Instance.stInitMyTeam.iTeamId, idx + 1);

        ClosePopup();
    }

    void OnLaterReciveItem() {
        ClosePopup();
    }

    void ClosePopup() {
        Transform tr = transform.FindChild("btn_X");
        tr.GetComponent<UIButtonTween>().Play(true);
    }

    /// <summary>
    /// Slots 1 to 5 of the record map to ltrItem[0] to ltrItem[4]. The list must already have been
    /// filled by OnEnable. The item table is closed after all five are set.
    /// </summary>
    public void SetItemData(CommonUIMain.S_TeamReward_List_V2 Data)
    {
        CommonTableData.GameItem tempItem = CommonTableData.I.getGameItemData(Data.iItemSlot1);
        ltrItem[0].GetComponent<popup_DailyItem>().SetItemImg(tempItem);
        tempItem = CommonTableData.I.getGameItemData(Data.iItemSlot2);
        ltrItem[1].GetComponent<popup_DailyItem>().SetItemImg(tempItem);
        tempItem = CommonTableData.I.getGameItemData(Data.iItemSlot3);
        ltrItem[2].GetComponent<popup_DailyItem>().SetItemImg(tempItem);
        tempItem = CommonTableData.I.getGameItemData(Data.iItemSlot4);
        ltrItem[3].GetComponent<popup_DailyItem>().SetItemImg(tempItem);
        tempItem = CommonTableData.I.getGameItemData(Data.iItemSlot5);
        ltrItem[4].GetComponent<popup_DailyItem>().SetItemImg(tempItem);

        CommonTableData.I.closeGameItemData();
 
    }
}
