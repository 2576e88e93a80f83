/*
 * Drives a fresh Game through text commands for each job and asserts on its scene objects, slot
 * icons, cargo rows and the global cursor state. Each test starts from Play, which builds a new
 * Game and hands each command to Run in the order given, so every command sees the state the
 * earlier ones left. Between steps a test may call Run again, set input or tuning fields directly,
 * or step one Engine.Frame by hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of the game, played through the example's commands and checked on the game's objects.
/// </summary>
public class JobTests
{
    static Game Play(params string[] commands)
    {
        Game game = new Game();
        foreach (string command in commands)
            game.Run(command);
        return game;
    }

    /// <summary>
    /// Adds up the unit counts of every entry whose item name matches, so two entries of one name
    /// sum together and an absent name gives 0.
    /// </summary>
    static int Count(Inventory inventory, string itemName) => inventory.items.Where(p => p.Key.name == itemName).Sum(p => p.Value);

    /// <summary>
    /// One string per slot: the sprite name while the icon is enabled, otherwise "-", so the array
    /// shows both which slots are empty and where items sit.
    /// </summary>
    static string[] Icons(Game game) => game.slots.Select(s => s.icon.enabled ? s.icon.sprite.name : "-").ToArray();

    static PlayerBag Bag(Game game) => game.grunt.GetComponent<PlayerBag>();

    [Fact]
    public void StartShowsTheMenuWithTheCursorFreeAndBothPanelsHidden()
    {
        Game game = Play();

        Assert.True(game.menu.activeInHierarchy);
        Assert.False(game.inventoryPanel.activeSelf || game.transferPanel.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void NewGameDeploysTheGruntWithTheInventoryShownAndTheCursorLocked()
    {
        Game game = Play("new");

        Assert.True(game.grunt.activeSelf);
        Assert.Same(game.grunt.transform, game.canvas.GetComponent<InventoryUI>().GetDeployedChar());
        Assert.True(game.inventoryPanel.activeInHierarchy);
        Assert.False(game.menu.activeInHierarchy);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void WalkFollowsTheFacingAndStopsOnReleaseAndCrouchLowersTheBody()
    {
        // The first walk axis moves the grunt along its starting facing, +z, with no sideways
        // drift; the wait lets it stop after the walk ends.
        Game game = Play("new", "walk 1 0 10", "wait 5");
        Vector3 walked = game.grunt.transform.position;
        Assert.True(walked.z > 0.5f && walked.x == 0f);

        // 18 look units turn the body 90 degrees to face +x, so the second walk axis then carries
        // it back toward -z.
        game.Run("look 18 0");
        game.Run("walk 0 1 10");
        Assert.True(game.grunt.transform.position.z < walked.z - 0.5f);

        game.Run("crouch");
        // Crouching lowers the body to y -0.65 and shrinks the capsule to 0.9; standing restores a
        // height of 1.6.
        Assert.Equal(-0.65f, game.grunt.transform.position.y, 3);
        Assert.Equal(0.9f, game.grunt.GetComponent<CapsuleCollider>().height);
        game.Run("stand");
        Assert.Equal(1.6f, game.grunt.GetComponent<CapsuleCollider>().height);
    }

    [Fact]
    public void LookPitchesWithinNinetyDegreesTurnsTheBodyAndStopsWhileTheCursorIsFree()
    {
        // The asserted values give 5 degrees per look unit: two steps of -10 ask for -100 degrees,
        // but pitch stops at -90, so forward.y is -1.
        Game game = Play("new", "look 0 -10", "look 0 -10");
        Transform camera = game.cursor.transform.parent;
        Assert.Equal(-1f, camera.forward.y, 3);
        game.Run("look 0 40");
        Assert.Equal(1f, camera.forward.y, 3);
        game.Run("look 0 -10");
        // From +90, -10 units is -50 degrees, leaving 40 degrees up, and sin 40 is 0.643.
        Assert.Equal(0.643f, camera.forward.y, 3);
        game.Run("look 0 -24");
        game.Run("look 0 -1.9");
        // 40 - 120 - 9.5 leaves a pitch of -89.5 degrees, and cos 89.5 is about 0.009, so the
        // clamp lets the pitch come within half a degree of straight down without flipping.
        Assert.Equal(0.009f, camera.forward.z, 3);
        camera.GetComponent<LookController>().MaximumX = 60f;
        game.Run("look 0 -10");
        // With the limit lowered to 60, -89.5 - 50 is clamped to -60, and -sin 60 is -0.866.
        Assert.Equal(-0.866f, camera.forward.y, 3);

        game.Run("look 18 0");
        Assert.Equal(1f, game.grunt.transform.forward.x, 3);
        game.Run("inventory");
        // With the inventory toggled open the cursor is free, so this turn is ignored and the body
        // still faces +x.
        game.Run("look 18 0");
        Assert.Equal(1f, game.grunt.transform.forward.x, 3);
    }

    [Fact]
    public void CursorSitsBeforeWhatTheRayHitsAndShowsGrabInteractOrPlain()
    {
        Game game = Play("new");
        SpriteRenderer cursor = game.cursor.GetComponent<SpriteRenderer>();
        Assert.Equal(1.15f, game.cursor.transform.localPosition.z, 3);
        Assert.Equal("interact", cursor.sprite.name);

        // Holding the left button across a single frame starts a grab; releasing it and waiting
        // two frames returns the state to Default.
        Input.mouseButtons[0] = true;
        Engine.Frame();
        Assert.Equal("Grabbing", game.grunt.GetComponent<InteractionController>().currentState);
        Assert.Equal("grab", cursor.sprite.name);
        Input.mouseButtons[0] = false;
        game.Run("wait 2");
        Assert.Equal("Default", game.grunt.GetComponent<InteractionController>().currentState);
        Assert.Equal(1.9f, game.cursor.transform.localPosition.z, 3);
        Assert.Equal("interact", cursor.sprite.name);

        game.Run("look 36 0");
        // A half turn leaves the grunt facing something that is neither grabbable nor usable, so
        // the plain sprite shows.
        Assert.Equal("plain", cursor.sprite.name);
    }

    [Fact]
    public void ClickInteractsOnlyWithinReachAndNotOverTheUI()
    {
        // use 1 with no transfer panel open leaves the first pickup in place; the truth check
        // passes while that pickup still exists.
        Game game = Play("new", "use 1");
        Assert.True(game.pickups[0]);

        // Backing away 19 steps puts the pickup out of reach, so the click picks nothing up.
        game.Run("walk -1 0 19");
        game.Run("click");
        Assert.True(game.pickups[0]);
        Assert.Equal(0, Count(Bag(game), "Wrench"));
    }

    [Fact]
    public void PickupsFillTheBagAndItsSlotsUntilItIsFull()
    {
        Game game = Play("new", "click", "click", "click");
        Assert.Equal(new[] { "Wrench", "Wrench", "Fuse" }, Icons(game));
        Assert.True(game.pickups.Take(3).All(p => p == null));

        // The bag takes three units; after walking to the fourth pickup the click is refused, and
        // the Battery stays in the world.
        game.Run("walk 1 0 12");
        game.Run("click");
        Assert.True(game.pickups[3]);
        Assert.Equal(0, Count(Bag(game), "Battery"));
    }

    [Fact]
    public void RemoveTakesTheSlotsUnitOutAndTheSlotsRedraw()
    {
        // remove 1 takes one Wrench out and the slots close up to Wrench, Fuse, -, so remove 3
        // then hits an empty slot and the Fuse stays.
        Game game = Play("new", "click", "click", "click", "remove 1", "remove 3");

        Assert.Equal(1, Count(Bag(game), "Wrench"));
        Assert.Equal(1, Count(Bag(game), "Fuse"));
        Assert.Equal(new[] { "Wrench", "Fuse", "-" }, Icons(game));
    }

    [Fact]
    public void TheTerminalOpensTheTransferPanelFreesTheCursorAndSetsTheSlotsToTransfer()
    {
        Game game = Play("new", "click", "look 18 0", "click");
        Assert.True(game.transferPanel.activeInHierarchy);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);

        game.Run("use 1");
        Assert.Equal(1, Count(ShipCargo.instance, "Wrench"));
    }

    [Fact]
    public void UseSendsASlotsItemToTheShipUnlessTheHoldIsFullOrTheSlotEmpty()
    {
        // By the asserted end state, use 1 sends a Wrench and use 3 sends the Fuse, leaving the
        // middle Wrench alone; the hold then refuses use 2 and slot 1 is empty by the last use 1.
        Game game = Play("new", "click", "click", "click", "look 18 0", "click", "use 1", "use 3", "use 2", "use 1");

        Assert.Equal(new[] { "Wrench", "Fuse" }, game.rows.Take(2).Select(r => r.title.text));
        Assert.Equal(new[] { "1", "1" }, game.rows.Take(2).Select(r => r.number.text));
        Assert.Equal(1, Count(Bag(game), "Wrench"));
        Assert.Equal(new[] { "-", "Wrench", "-" }, Icons(game));
    }

    [Fact]
    public void CargoTakesAUnitBackUnlessTheRowIsEmptyOrTheBagFull()
    {
        // One Wrench goes to the ship and comes back, leaving its row at "0"; the second cargo 1
        // finds nothing to take.
        Game game = Play("new", "click", "click", "look 18 0", "click", "use 1", "cargo 1", "cargo 1");
        Assert.Equal(2, Count(Bag(game), "Wrench"));
        Assert.Equal(new[] { "Wrench", "Wrench", "-" }, Icons(game));
        Assert.Equal("0", game.rows[0].number.text);

        game.Run("use 1");
        // A bag of one holding one Wrench is full, so the Wrench stays in the hold.
        Bag(game).maxCapacity = 1;
        game.Run("cargo 1");
        Assert.Equal(1, Count(ShipCargo.instance, "Wrench"));
        Assert.Equal(1, Count(Bag(game), "Wrench"));
    }

    [Fact]
    public void ExitClosesTheTransferPanelLocksTheCursorAndUseNoLongerSends()
    {
        // After exit, use 1 no longer sends, so the picked Wrench remains in the bag.
        Game game = Play("new", "click", "look 18 0", "click", "exit", "use 1");

        Assert.False(game.transferPanel.activeInHierarchy);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1, Count(Bag(game), "Wrench"));
    }

    [Fact]
    public void TheDoorOpensOnceAndItsLockSpinsUntilThen()
    {
        Game game = Play("new", "look -18 0");
        Transform doorLock = game.door.transform.Find("Lock");
        // The quaternion's z component grows as the lock turns about z from its start.
        float turned = doorLock.localRotation.z;
        game.Run("wait 5");
        Assert.True(doorLock.localRotation.z > turned);

        // Once opened, the collider and Lock child are gone, the halves settle at 0.4 and -0.5,
        // and a second UnlockDoor call returns false.
        game.Run("click");
        game.Run("wait 60");
        Assert.Null(game.door.GetComponent<BoxCollider>());
        Assert.True(game.door.transform.Find("Lock") == null);
        Assert.Equal(0.4f, game.door.transform.Find("Left").localPosition.x, 3);
        Assert.Equal(-0.5f, game.door.transform.Find("Right").localPosition.x, 3);
        Assert.False(game.door.GetComponent<DoorLock>().UnlockDoor());
    }

    [Fact]
    public void InventoryKeyAndPauseShowAndHideThePanelAndFreeAndLockTheCursor()
    {
        Game game = Play("new", "inventory");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        game.Run("inventory");
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // Pause frees the cursor like the inventory key; a second pause locks it again and leaves
        // the panel hidden until the inventory key shows it.
        game.Run("pause");
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        game.Run("pause");
        Assert.False(game.inventoryPanel.activeInHierarchy);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        game.Run("inventory");
        Assert.True(game.inventoryPanel.activeInHierarchy);
    }
}
