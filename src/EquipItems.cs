/*
 * At start, resolves each configured item ID through InvDatabase and equips a copy with random
 * quality and level on this object's InvEquipment, adding that component if missing. It then
 * removes itself, so this happens once.
 */
using UnityEngine;

/// <summary>
/// Simple script added by the Add Random Item button. Destroys itself upon start.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			int qualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int iid = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(iid);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(iid, bi);
					// Random.Range with integer bounds excludes the maximum, so quality is drawn
					// from 0 to 11.
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + iid);
			}
		}
		Destroy(this);
	}
}
