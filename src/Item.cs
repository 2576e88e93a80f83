/*
 * An asset describing one kind of item, created from the Inventory/Item asset menu. Inventory uses
 * the asset itself as its dictionary key.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Inventory/Item")]
public class Item : ScriptableObject
{
    /// <summary>
    /// new hides the name inherited from UnityEngine.Object.
    /// </summary>
    public new string name = "Default Item";
    public Sprite icon;
    public bool isDefaultItem = false;

    public ItemPickup pickup;
}
