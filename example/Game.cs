using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part, which Unity's editor and player would do: builds the scene in code, runs frames
/// of 1/60 s and turns typed commands into input and button clicks.
/// </summary>
public class Game
{
    public const string help = "commands: new, load, settings, walk V H N, crouch, stand, look X Y, click, inventory, pause, use N, remove N, cargo N, exit, wait N, show";
    const int interactibleLayer = 8;

    public GameObject canvas, menu, inventoryPanel, transferPanel, grunt, neck, cursor, door;
    public ItemSlot[] slots = new ItemSlot[3];
    public TransferButton[] rows = new TransferButton[3];
    public ItemPickup[] pickups;
    Button newButton, loadButton, settingsButton, exitButton;
    EventSystem events;

    public Game()
    {
        // The engine's state is static, so each Game clears it first; the tests build a new Game
        // for every fact.
        Engine.Reset();
        // The hold takes 2 units in all, so a third unit sent to the ship is refused.
        new GameObject("Ship").AddComponent<ShipCargo>().maxCapacity = 2;
        events = new GameObject("EventSystem").AddComponent<EventSystem>();

        // The UI: InventoryUI first, so that GetComponent<InventoryUI> finds it before TransferUI.
        canvas = new GameObject("Canvas");
        InventoryUI inventoryUI = canvas.AddComponent<InventoryUI>();
        TransferUI transferUI = canvas.AddComponent<TransferUI>();
        MainMenu mainMenu = canvas.AddComponent<MainMenu>();
        EnableUI enableUI = canvas.AddComponent<EnableUI>();
        enableUI.canvas = canvas;
        transferUI.toggleUI = enableUI;
        mainMenu.viewController = enableUI;

        inventoryPanel = inventoryUI.container = Make("Inventory", canvas);
        for (int i = 0; i < slots.Length; i++)
        {
            GameObject slot = Make("Slot" + i, inventoryPanel);
            slots[i] = slot.AddComponent<ItemSlot>();
            slots[i].icon = Make("Icon", slot).AddComponent<Image>();
            // A slot starts empty: no icon, and a Remove button that is not interactable, which
            // Click ignores.
            slots[i].icon.enabled = false;
            slots[i].removeButton = MakeButton("Remove", slot, slots[i].RemoveItem);
            slots[i].removeButton.interactable = false;
            // The slot object is its own Button, which "use N" finds by GetComponent; the Remove
            // button sits on a child.
            slot.AddComponent<Button>().onClick = slots[i].UseButton;
        }
        transferPanel = transferUI.container = Make("Transfer", canvas);
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject row = Make("Row" + i, transferPanel);
            rows[i] = row.AddComponent<TransferButton>();
            rows[i].title = Make("Title", row).AddComponent<Text>();
            rows[i].number = Make("Number", row).AddComponent<Text>();
            rows[i].icon = Make("Icon", row).AddComponent<Image>();
            row.AddComponent<Button>().onClick = rows[i].UseButton;
        }
        exitButton = MakeButton("Exit", transferPanel, transferUI.OnExit);
        // MainMenu shows and hides the menu's parent.
        menu = mainMenu.menu = Make("Buttons", Make("Menu", canvas));
        newButton = MakeButton("New Game", menu, mainMenu.onNewGame);
        loadButton = MakeButton("Load Game", menu, mainMenu.onLoadGame);
        settingsButton = MakeButton("Settings", menu, mainMenu.onSettings);

        // The player: neck, camera, and the cursor as the camera's first child.
        grunt = mainMenu.grunt = Make("grunt", null);
        // The bag holds as many units as there are slots, three, so a fourth pickup is refused.
        grunt.AddComponent<PlayerBag>().maxCapacity = slots.Length;
        grunt.AddComponent<InteractionController>().interactibleMask = 1 << interactibleLayer;
        grunt.AddComponent<MovementController>();
        grunt.AddComponent<Rigidbody>();
        grunt.AddComponent<CapsuleCollider>().height = 1.6f;
        neck = Make("neck", grunt);
        GameObject camera = Make("Camera", neck);
        camera.AddComponent<Camera>();
        camera.AddComponent<LookController>();
        cursor = Make("Cursor", camera);
        cursor.AddComponent<SpriteRenderer>();
        cursor.AddComponent<AdjustCursorZ>();
        CursorIcon cursorIcon = cursor.AddComponent<CursorIcon>();
        cursorIcon.interactibleMask = 1 << interactibleLayer;
        cursorIcon.cursorList = Make("Cursors", cursor).transform;
        foreach (string sprite in new[] { "grab", "cursor1", "cursor2", "interact", "plain" })
            Make(sprite, cursorIcon.cursorList.gameObject).AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        grunt.SetActive(false);

        // The world: pickups in a row ahead, the terminal to the right, the door to the left.
        Item wrench = NewItem("Wrench");
        // One Item object serves both wrenches, so they are held as one entry of two units. The
        // pickups stand 1 apart from z 1.5 straight ahead.
        pickups = new[] { Pickup(wrench, 1.5f), Pickup(wrench, 2.5f), Pickup(NewItem("Fuse"), 3.5f), Pickup(NewItem("Battery"), 4.5f) };
        Interactible(Make("Terminal", null, 3f, 0f, 0f), new Vector3(0.5f, 2f, 0.5f)).AddComponent<TransferTrigger>().toggleUI = enableUI;
        door = Interactible(Make("Door", null, -3f, 0f, 0f), new Vector3(0.5f, 2f, 2f));
        door.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
        door.AddComponent<DoorLock>();
        Make("Left", door, 0.2f, 0f, 0f);
        Make("Right", door, -0.2f, 0f, 0f);
        Make("Lock", door).tag = "RemoveOnSuccess";

        Engine.Frame();
    }

    static GameObject Make(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static Button MakeButton(string name, GameObject parent, Action onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        button.onClick = onClick;
        return button;
    }

    static Item NewItem(string name) => new Item { name = name, icon = new Sprite { name = name } };

    static GameObject Interactible(GameObject made, Vector3 size)
    {
        made.layer = interactibleLayer;
        made.AddComponent<BoxCollider>().size = size;
        return made;
    }

    static ItemPickup Pickup(Item item, float z)
    {
        ItemPickup pickup = Interactible(Make(item.name, null, 0f, 0f, z), new Vector3(0.5f, 2f, 0.5f)).AddComponent<ItemPickup>();
        pickup.item = item;
        return pickup;
    }

    /// <summary>
    /// Plays one command; anything else, or a bad number, prints the commands.
    /// </summary>
    public void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Words that are not numbers become NaN and fail the check below instead of throwing; the
        // invariant culture reads "1.9" the same on any machine.
        float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
        // How many numbers each command takes; more or fewer prints the help. An empty line gives
        // null here, which falls to 0.
        int needed = words.FirstOrDefault() switch { "walk" => 3, "look" => 2, "use" or "remove" or "cargo" or "wait" => 1, _ => 0 };
        if (words.Length == 0 || n.Length != needed || n.Any(float.IsNaN) || !Play(words[0], n))
            Console.WriteLine(help);
    }

    bool Play(string command, float[] n)
    {
        // 1-based to 0-based; the cast truncates, so "use 1.9" picks slot 1, and "use 0" gives -1,
        // which the range checks refuse.
        int index = n.Length > 0 ? (int)n[0] - 1 : 0;
        switch (command)
        {
            case "new": return Click(newButton);
            case "load": return Click(loadButton);
            case "settings": return Click(settingsButton);
            case "exit": return Click(exitButton);
            // The range check comes first, so a bad index never reaches slots[index]; it returns
            // false, which prints the help.
            case "use": return index >= 0 && index < slots.Length && Click(slots[index].GetComponent<Button>());
            case "remove": return index >= 0 && index < slots.Length && Click(slots[index].removeButton);
            case "cargo": return index >= 0 && index < rows.Length && Click(rows[index].GetComponent<Button>());
            case "walk":
                // n[2] is truncated to whole frames; 0 or less holds for none but still runs the
                // release frame.
                Hold((int)n[2], ("Vertical", n[0]), ("Horizontal", n[1]));
                return true;
            case "look":
                Hold(1, ("Mouse X", n[0]), ("Mouse Y", n[1]));
                return true;
            case "crouch":
            case "stand":
                // The Jump axis stays at -1 until "stand", unlike Hold, which releases its axes.
                Input.axes["Jump"] = command == "crouch" ? -1f : 0f;
                Engine.Frame();
                return true;
            case "inventory":
            case "pause":
                // Held one frame and released, so each command is one press and two in a row
                // toggle back.
                Hold(1, (command == "pause" ? "Pause" : "Inventory", 1f));
                return true;
            case "click":
                Press(null);
                return true;
            case "wait":
                // Compared as a float: "wait 2.5" runs 3 frames.
                for (int i = 0; i < n[0]; i++)
                    Engine.Frame();
                return true;
            case "show":
                Show();
                return true;
        }
        return false;
    }

    // Axes held for some frames, then released for one.
    void Hold(int frames, params (string axis, float value)[] held)
    {
        foreach ((string axis, float value) in held)
            Input.axes[axis] = value;
        for (int i = 0; i < frames; i++)
            Engine.Frame();
        foreach ((string axis, float value) in held)
            Input.axes[axis] = 0f;
        Engine.Frame();
    }

    // A click on a UI button: the pointer is over the UI while it is pressed and released, and a
    // button that is hidden or not interactable does nothing.
    bool Click(Button button)
    {
        // Over the UI during the press, so the world under the cursor takes no click.
        events.pointerOverUI = true;
        // Checked before the press; a hidden or non-interactable button still counts as a command,
        // so no help is printed.
        Press(button.interactable && button.gameObject.activeInHierarchy ? button.onClick : null);
        events.pointerOverUI = false;
        return true;
    }

    // The interact button down for a frame, then up for one; onRelease runs as it is let go.
    void Press(Action onRelease)
    {
        Input.mouseButtons[0] = true;
        Engine.Frame();
        Input.mouseButtons[0] = false;
        onRelease?.Invoke();
        Engine.Frame();
    }

    void Show()
    {
        Console.WriteLine($"menu {Shown(menu)}, Inventory {Shown(inventoryPanel)}, Transfer {Shown(transferPanel)}");
        Console.WriteLine("slots: " + string.Join(", ", slots.Select((s, i) => $"{i + 1} {(s.icon.enabled ? s.icon.sprite.name : "-")}")));
        Console.WriteLine("cargo: " + string.Join(", ", rows.Select((r, i) => $"{i + 1} {(r.title.text == string.Empty ? "-" : r.title.text + " " + r.number.text)}")));
        Console.WriteLine($"cursor {Cursor.lockState}, sprite {cursor.GetComponent<SpriteRenderer>().sprite?.name ?? "none"} at {cursor.transform.localPosition}");
        Console.WriteLine($"grunt {Shown(grunt)} at {grunt.transform.position}, facing {cursor.transform.parent.forward}, capsule {grunt.GetComponent<CapsuleCollider>().height:F2}");
        Transform doorLock = door.transform.Find("Lock");
        Console.WriteLine($"door Left {door.transform.Find("Left").localPosition}, Right {door.transform.Find("Right").localPosition}, Lock {(doorLock ? doorLock.localRotation.z.ToString("F3") : "gone")}");
    }

    static string Shown(GameObject panel) => panel.activeInHierarchy ? "shown" : "hidden";
}
