/*
 * An object that, when interacted with in range, opens the Transfer panel, frees the mouse and
 * switches the inventory slots to Transfer mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferTrigger : Interactible
{
    public EnableUI toggleUI;

    public override bool Interact(Transform playerTransform)
    {
        //call base function
        bool hit = base.Interact(playerTransform);

        if (hit)
        {
            Debug.Log("Player beginning Item Transfer");
            toggleUI.TogglePanel("Transfer", true);
            toggleUI.FreeMouse();
            FindObjectOfType<InventoryUI>().SetButtonsMode(InventoryMode.Transfer);
        }
        // Returns false in every case, so InteractionController never enters the grab state for
        // this object.
        return false;
    }
}
