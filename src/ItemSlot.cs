/*
 * One inventory UI cell that holds a single Item reference. AddItem shows its icon and enables the
 * remove button, and ClearSlot hides both. UseButton acts only in Transfer mode: it asks the
 * parent InventoryUI to move the item to the ship and clears the slot on success. RemoveItem
 * clears first, then has the parent take the item out of the bag and redraw.
 * InventoryUI.SetButtonsMode sets the mode for every slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemSlot : MonoBehaviour
{
    public bool empty = true;
    public Image icon;            
    public Button removeButton;   

    protected Item item;
    protected InventoryMode mode;

    public virtual void AddItem(Item newItem)
    {
        item = newItem;

        icon.sprite = item.icon;
        icon.enabled = true;

        if (removeButton != null)
            removeButton.interactable = true;
    }

    public virtual void ClearSlot()
    {
        item = null;

        icon.sprite = null;
        icon.enabled = false;

        if (removeButton != null)
            removeButton.interactable = false;
    }

    public virtual void UseButton()
    {
        if (item == null)
            return;

        if (mode == InventoryMode.Transfer)
        {
            InventoryUI invUI = GetComponentInParent<InventoryUI>();
            if (invUI.TransferItem(item)) {
                ClearSlot();
            }
            else
            {
                Debug.Log("Failed to give ship: " + item.name);
            }
        }
    }

    /// <summary>
    /// Empties the slot, then takes one unit of its item out of the bag, whose redraw refills the
    /// slots.
    /// </summary>
    public virtual void RemoveItem()
    {
        InventoryUI invUI = GetComponentInParent<InventoryUI>();
        // The item is kept in a local because ClearSlot nulls the field before it is passed on.
        Item removed = item;
        ClearSlot();
        invUI.RemoveItem(removed);
    }

    public void SetUsageMode(InventoryMode newMode)
    {
        mode = newMode;
    }
}
