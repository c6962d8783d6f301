// Replacement for NGUI 3's example inventory classes (InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot): a small working stand-in written from this project's callers (UIEquipmentSlot, EquipItems, EquipRandomItem in src/).
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulder, Bracers, Boots, Trinket }

	public int id;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

[Serializable]
public class InvGameItem
{
	public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

	[SerializeField] int mBaseItemID;
	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;
	InvBaseItem mBaseItem;

	public InvGameItem(int id) { mBaseItemID = id; }
	public InvGameItem(int id, InvBaseItem bi) { mBaseItemID = id; mBaseItem = bi; }

	public int baseItemID { get { return mBaseItemID; } }

	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null)
				mBaseItem = InvDatabase.FindByID(mBaseItemID);
			return mBaseItem;
		}
	}
}

/// <summary>A list of item definitions; every live database is in <see cref="list"/>.</summary>
public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> s_list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list
	{
		get
		{
			s_list.RemoveAll(d => d == null);
			return s_list.ToArray();
		}
	}

	void Awake() { if (!s_list.Contains(this)) s_list.Add(this); }
	void OnDestroy() { s_list.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item != null && item.id == id)
					return item;
		return null;
	}
}

/// <summary>The items worn, one per slot.</summary>
public class InvEquipment : MonoBehaviour
{
	[SerializeField] InvGameItem[] mItems;

	/// <summary>Puts the item into its slot and gives back what was there.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None)
			return item;
		int index = (int)slot - 1;
		if (mItems == null)
			mItems = new InvGameItem[Enum.GetValues(typeof(InvBaseItem.Slot)).Length - 1];
		InvGameItem prev = mItems[index];
		mItems[index] = item;
		return prev;
	}

	public bool Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null)
			return false;
		Replace(item.baseItem.slot, item);
		return true;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		int index = (int)slot - 1;
		return slot != InvBaseItem.Slot.None && mItems != null && index < mItems.Length ? mItems[index] : null;
	}
}

/// <summary>Base of a slot that shows one item; subclasses say which item and how it is swapped.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);
}
