// Stand-in for NGUI's example inventory classes (InvBaseItem, InvGameItem, InvDatabase, InvEquipment,
// UIItemSlot, UIItemStorage), with what the project's equip and slot scripts call.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket, _LastDoNotUse }

    public int id16;
    public string name;
    public Slot slot = Slot.None;
    public GameObject attachment;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Magical, Glowing, Blessed, Ancient, Legendary, Epic, _LastDoNotUse }

    public int itemID;
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;
    public InvBaseItem baseItem { get; private set; }

    public InvGameItem(int id, InvBaseItem bi) { itemID = id; baseItem = bi; }
}

public class InvDatabase : MonoBehaviour
{
    public static List<InvDatabase> list = new List<InvDatabase>();
    public int databaseID;
    public List<InvBaseItem> items = new List<InvBaseItem>();

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    // An ID holds the database in its high 16 bits and the item's id16 in the low ones.
    public static InvBaseItem FindByID(int id)
    {
        InvDatabase db = list.FirstOrDefault(d => d.databaseID == (id >> 16));
        return db == null ? null : db.items.FirstOrDefault(i => i.id16 == (id & 0xFFFF));
    }
}

public class InvEquipment : MonoBehaviour
{
    readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

    public InvGameItem Equip(InvGameItem item) { return item == null || item.baseItem == null ? item : Replace(item.baseItem.slot, item); }

    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (item != null && item.baseItem != null && item.baseItem.slot != slot) return item;
        InvGameItem previous = GetItem(slot);
        if (item == null) items.Remove(slot); else items[slot] = item;
        // The item's model goes on the attachment points of its slot under the equipment, or leaves
        // them; the project holds InvAttachmentPoint, so it is found by its name
        foreach (dynamic point in GetComponentsInChildren<MonoBehaviour>().Where(b => b.GetType().Name == "InvAttachmentPoint"))
            if (point.slot == slot) point.Attach(item != null && item.baseItem != null ? item.baseItem.attachment : null);
        return previous;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }
}

public abstract class UIItemSlot : MonoBehaviour
{
    public UILabel label;

    protected abstract InvGameItem observedItem { get; }
    protected abstract InvGameItem Replace(InvGameItem item);

    // The item held by the pointer: a click swaps it with the slot's item
    static InvGameItem heldItem;

    void OnClick() { heldItem = Replace(heldItem); }

    void Update()
    {
        InvGameItem item = observedItem;
        if (label != null) label.text = item != null && item.baseItem != null ? item.baseItem.name : string.Empty;
    }
}

public class UIItemStorage : MonoBehaviour
{
    public int maxItemCount = 8;
    readonly List<InvGameItem> items = new List<InvGameItem>();

    public InvGameItem GetItem(int slot) { return slot < items.Count ? items[slot] : null; }

    public InvGameItem Replace(int slot, InvGameItem item)
    {
        if (slot >= maxItemCount) return item;
        while (items.Count <= slot) items.Add(null);
        InvGameItem previous = items[slot];
        items[slot] = item;
        return previous;
    }
}
