/*
 * Mirrors the deployed character's PlayerBag into the ItemSlot children of container and moves
 * items from the bag to ShipCargo. SetDeployedChar must run before the other methods. It sets bag,
 * forwards the character to the TransferUI on the same object, and subscribes UpdateUI to the
 * bag's callback. UpdateUI gives one slot to each unit, not each item kind, and clears the
 * remaining slots.
 */
using System.Collections.Generic;
using UnityEngine;

public class InventoryUI : MonoBehaviour
{
    public GameObject container;

    protected PlayerBag bag;
    protected ShipCargo ship;

    private ItemSlot[] slots;

    private bool press_Inv = false;


    // Start is called before the first frame update
    void Start()
    {
        // ShipCargo sets instance in its Awake, which runs before Start for scene objects.
        ship = ShipCargo.instance;
        slots = container.GetComponentsInChildren<ItemSlot>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!press_Inv && Input.GetAxis("Inventory") > 0f)
        {
            press_Inv = true;
        }
        else if (press_Inv && Input.GetAxis("Inventory") <= 0f)
        {
            press_Inv = false;
        }
    }

    public virtual void SetDeployedChar(Transform newChar)
    {
        bag = newChar.gameObject.GetComponent<PlayerBag>();
        GetComponent<TransferUI>().SetDeployedChar(newChar);
        bag.itemCallback += UpdateUI;
    }

    public Transform GetDeployedChar()
    {
        return bag.gameObject.transform.root;
    }

    public virtual bool RemoveItem(Item item)
    {
        // PlayerBag raises no callback on removal, so the redraw is done here. The method returns
        // true even if the bag held none.
        bag.RemoveItem(item);
        UpdateUI();
        return true;
    }

    public virtual bool TransferItem(Item item)
    {
        // The ship takes the item first, so a full ship moves nothing. The bag's removal raises no
        // callback, so the slots are not redrawn here.
        if (bag.HasItem(item) && ship.AddItem(item))
        {
            bag.RemoveItem(item);
            return true;
        }
        return false;
    }

    public virtual void UpdateUI()
    {
        int slotIndex = 0;
        foreach (KeyValuePair<Item, int> pair in bag.items)
        {
            // Example: two of A and one of B fill slots 0 to 2 as A, A, B. The bag's total count
            // has to fit in slots.
            for(int i = 0; i < pair.Value; i++)
            {
                slots[slotIndex].AddItem(pair.Key);
                slotIndex++;
            }
        }
        // Slots past the last unit are emptied.
        for (; slotIndex < slots.Length; slotIndex++)
        {
            slots[slotIndex].ClearSlot();
        }
    }

    public void SetButtonsMode(InventoryMode newMode)
    {
        for(int i = 0; i < slots.Length; i++)
        {
            slots[i].SetUsageMode(newMode);
        }
    }
}
