/*
 * The player's inventory. Every successful AddItem raises itemCallback, which InventoryUI uses to
 * redraw. Removals raise no callback, so callers redraw themselves.
 */
using UnityEngine;

public class PlayerBag : Inventory
{
    public delegate void OnItemChanged();
    public OnItemChanged itemCallback;

    public override bool AddItem(Item item)
    {
        if (base.AddItem(item))
        {
            if (itemCallback != null)
            {
                itemCallback.Invoke();
            }
            return true;
        }
        return false;
    }

    public override bool RemoveItem(Item item)
    {
        if(base.RemoveItem(item))
        {
            return true;
        }
        return false;
    }
}
