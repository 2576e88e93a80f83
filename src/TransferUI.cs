using System.Collections.Generic;
using UnityEngine;

public class TransferUI : InventoryUI
{
    public EnableUI toggleUI;

    private TransferButton[] shipSlots;

    public bool windowActive = false;

    // Start is called before the first frame update
    void Start()
    {
        ship = ShipCargo.instance;
        // Redraws the cargo rows whenever the ship gains an item.
        ship.transItemCallback += UpdateUI;

        shipSlots = container.GetComponentsInChildren<TransferButton>();
    }

    public void OnExit()
    {
        toggleUI.LockMouse();
        toggleUI.TogglePanel("Transfer", false);

        // Switches the slots back to Default mode, so clicks stop sending items.
        GetComponent<InventoryUI>().SetButtonsMode(InventoryMode.Default);
    }

    public override void SetDeployedChar(Transform newChar)
    {
        bag = newChar.gameObject.GetComponent<PlayerBag>();
    }

    public override bool RemoveItem(Item item) {
        // Only an item the ship holds. The bag takes it first, so a full bag leaves the ship's count
        // unchanged.
        if (ship.HasItem(item) && bag.AddItem(item))
        {
            ship.RemoveItem(item);
            return true;
        }
        return false;
    }

    public override void UpdateUI()
    {
        int slotIndex = 0;
        // One row per distinct item with its count. Kinds past the last row are not shown.
        foreach (KeyValuePair<Item, int> pair in ship.items)
        {
            if (slotIndex >= shipSlots.Length)
                break;
            shipSlots[slotIndex].AddItem(pair.Key, pair.Value);
            slotIndex++;
        }
    }
}
