/*
 * A world object that, when interacted with in range, adds its item to the PlayerBag on the
 * player's root. If the bag accepts it, the object destroys itself 0.02 s later.
 */
using UnityEngine;

public class ItemPickup : Interactible
{
    public Item item;
    public LayerMask groundItem = 9;
    public LayerMask heldItem = 2;

    public override bool Interact(Transform playerTransform)
    {
        //call base function
        bool hit = base.Interact(playerTransform);

        if (hit)
        {
            Debug.Log("I got picked up!");
            return Pickup(playerTransform);
        }
        return false;
    }

    public override void StopInteraction()
    {
        Debug.Log("They let go. :(");
    }

    public bool Pickup(Transform playerTransform)
    {
        PlayerBag bag = playerTransform.root.gameObject.GetComponent<PlayerBag>();
        if(bag.AddItem(item))
        {
            Destroy(gameObject, 0.02f);
        }
        // Returns true even when the bag was full, so the controller still enters the grab state.
        return true;
    }
}
