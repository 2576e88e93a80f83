/// <summary>
/// Chooses what an ItemSlot button does: Transfer sends the item to the ship, while Default makes
/// UseButton do nothing.
/// </summary>
public enum InventoryMode
{
    Default = 0,
    Transfer = 1
}
