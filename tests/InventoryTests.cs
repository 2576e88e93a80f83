using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InventoryTests
{
    [Fact]
    public void CapacityCountsUnitsAndEmptiedItemsAreNotHeld()
    {
        Engine.Reset();
        Item wrench = new Item(), fuse = new Item();
        Inventory bag = new GameObject("bag").AddComponent<Inventory>();
        bag.maxCapacity = 2;
        Assert.True(bag.AddItem(wrench) && bag.AddItem(wrench));
        Assert.False(bag.AddItem(fuse));

        Assert.True(bag.RemoveItem(wrench) && bag.RemoveItem(wrench));
        // Removing the last unit drops the item, so a further remove fails.
        Assert.False(bag.HasItem(wrench));
        Assert.False(bag.RemoveItem(wrench));

        // A negative capacity means no limit: fifty adds all succeed.
        bag.maxCapacity = -1;
        for (int i = 0; i < 50; i++)
            Assert.True(bag.AddItem(fuse));
    }
}
