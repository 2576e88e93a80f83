/*
 * An ItemSlot for the ship list that shows one item kind with a title and a count, starting in
 * Transfer mode. UseButton asks the parent TransferUI to move one unit to the bag and lowers the
 * shown count on success. AddItem(Item, int) and ClearSlot fill or reset the text and the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferButton : ItemSlot
{
    public Text title;
    public Text number;

    TransferUI transfer;

    int count;
    // Start is called before the first frame update
    void Start()
    {
        transfer = GetComponentInParent<TransferUI>();
        mode = InventoryMode.Transfer;
    }

    public override void UseButton()
    {
        
        if (item == null)
            return;

        if(transfer.RemoveItem(item))
        {
            count--;
            // Adding the int to an empty string turns it into text.
            number.text = string.Empty + count;
        }
        else
        {
            Debug.Log("Failed to give bag: " + item.name);
        }
    }

    public void AddItem(Item newItem, int amt)
    {
        item = newItem;
        count = amt;

        title.text = item.name;
        number.text = string.Empty + count;
        icon.sprite = item.icon;
        icon.enabled = true;
    }

    override public void ClearSlot()
    {
        item = null;
        count = 0;

        title.text = string.Empty;
        number.text = "0";
        icon.sprite = null;
        icon.enabled = false;
    }
}
