/*
 * Lists the contents of an item package in a scrollable grid with a use button. SetPackageItem
 * clears the grid, adds one row per table entry, lays the rows out and resets the scroll view.
 * OnUse disables the button until the next SetPackageItem.
 */
using UnityEngine;


public class PopupInvenPackage : MonoBehaviour 
{
	public GameObject	goResItem;
	public UIGrid		gridItems;
	
	public UIImageButton	BtnUse;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnUse()
	{
		BtnUse.collider.enabled	= false;
	}
	
	public void SetPackageItem(int nPakageID)
	{
		BtnUse.collider.enabled	= true;
		
		System.Collections.Generic.List<CommonTableData.ItemPackageData> lItemPkgData	= CommonTableData.I.getItemPackageData(nPakageID);
		
		for(int i = 0; i < gridItems.transform.childCount; i++)
		{
			Transform child = gridItems.transform.GetChild(i);
			GameObject go = child.gameObject;
			Destroy(go);
		}
		
		// Destroy only takes effect later, so the children are also detached now to keep
		// Reposition from counting them.
		gridItems.transform.DetachChildren();
		
		foreach(CommonTableData.ItemPackageData sItemPkgData in lItemPkgData)
		{
			GameObject goPkgRef		= (GameObject)Instantiate(goResItem);
			
			goPkgRef.transform.parent		= gridItems.transform;
			goPkgRef.transform.localPosition	= Vector3.zero;
			goPkgRef.transform.localScale		= Vector3.one;
			
			UIFcmItem script 			= goPkgRef.GetComponent<UIFcmItem>();
			script.SetItem(sItemPkgData.iSubItemID, sItemPkgData.nSubItemCount);
		}
		
		gridItems.Reposition();
		
		// A block of its own, as the loop above declares a local of the same name.
		{
			UIDraggablePanel script				= gridItems.transform.parent.GetComponent<UIDraggablePanel>();
			
			if(script != null)
			{
				script.ResetPosition();
			}
		}
	}


	/// <summary>
	/// Shows or hides the whole button object, while OnUse and SetPackageItem only toggle its
	/// collider.
	/// </summary>
	public	bool	UseButActive
	{
		get
		{
			return BtnUse.gameObject.activeSelf;
		}
		set
		{
			BtnUse.gameObject.SetActive(value);
		}
	}
}
