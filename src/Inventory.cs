/*
 * Counts items per Item asset in a dictionary. A negative maxCapacity means no limit; otherwise
 * the sum of all counts may not exceed it. Subclasses override AddItem and RemoveItem to raise
 * change callbacks.
 */
using System.Collections.Generic;
using UnityEngine;



public class Inventory : MonoBehaviour
{
    public int maxCapacity = -1;
    public Dictionary<Item, int> items = new  Dictionary<Item, int>();

    public bool HasItem(Item item)
    {
        int count = 0;
        if (items.TryGetValue(item, out count))
        {
            if(count > 0)
                return true;
        }
        return false;
    }

    public virtual bool AddItem(Item item)
    {
        int count = 0;
        items.TryGetValue(item, out count);

        // Example: with maxCapacity 3, holding two of one item and one of another gives
        // AvailableSpace 0, so the add fails.
        if (maxCapacity < 0 || AvailableSpace() > 0)
        {
            items[item] = count + 1;
            return true;
        }

        return false;
    }

    public virtual bool RemoveItem(Item item)
    {
        int count = 0;
        // A missing key leaves count at 0, so removing an absent item returns false. Entries that
        // fall to 0 stay in the dictionary.
        items.TryGetValue(item, out count);

        if (count > 0)
        {
            Debug.Log("found matches: " + count);
            items[item] = count - 1;
            return true;
        }
        return false;
    }

    public virtual int AvailableSpace()
    {
        // With no limit, it reports 99999999.
        if (maxCapacity < 0)
            return 99999999;
        
        int count = 0;

        foreach (KeyValuePair<Item, int> pair in items)
        {
            count += pair.Value;
        }
        return maxCapacity - count;
    }
}
