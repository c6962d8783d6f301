/*
 * On each click, equips a randomly chosen item from the first InvDatabase list onto the assigned
 * equipment, giving it a random quality and item level.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Get the first equipment database
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		// The int overload excludes its maximum, so the index runs from 0 to Count-1, and an empty
		// list has already returned.
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		// Create a sample item
		InvGameItem item = new InvGameItem( index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip it
		equipment.Equip(item);
	}
}
