/*
 * The ship's shared inventory, reached through the static instance set by the first ShipCargo to
 * wake. A successful add raises transItemCallback, which TransferUI uses to redraw the ship list;
 * removals do not.
 */
using UnityEngine;

public class ShipCargo : Inventory
{
    public static ShipCargo instance;

    public delegate void OnTransItemChanged();
    public OnTransItemChanged transItemCallback;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A later copy keeps running but does not become the instance.
            Debug.LogWarning("Inventory instance already exists.");
            return;
        }
    }

    public override bool AddItem(Item item)
    {
        if (base.AddItem(item))
        {
            if (transItemCallback != null)
            {
                transItemCallback.Invoke();
            }
            return true;
        }
        return false;
    }

    public override bool RemoveItem(Item item)
    {
        if (base.RemoveItem(item))
        {
            return true;
        }
        return false;
    }
}
