using UnityEngine;

/// <summary>
/// Simple script showcasing how item generation can be done quickly by simply cloning an existing item and changing its values.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Create a completely random item and equip it.
	/// </summary>

	void OnClick ()
	{
		// Without a target equipment the click is ignored.
		if (equipment == null) return;

		// List of all items in the game
		var dbItems = InvDatabase.list[0].items;

		// Make sure there is at least one item to grab onto
		if (dbItems.Count == 0) return;
		
		// Integer Random.Range below excludes this bound, so quality is 0 to 11.
		int qualityCount = 12;

		// Select a random item
		var index = Random.Range(0, dbItems.Count);
		// The integer upper bound is excluded, so index stays within dbItems; the list index also
		// serves as the new item's id.
		InvBaseItem baseItem = dbItems[index];

		// Create the item from this database item
		InvGameItem newItem = new InvGameItem(index, baseItem);

		// Give it a random quality (this is more of an example as obviously in this case all custom-made items will have quality of 1, but it can easily be used for a loot generation system)
		newItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);

		// Optionally: give it a drop of randomized item level
		newItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip this item on the player
		equipment.Equip(newItem);
	}
}
