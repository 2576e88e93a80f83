/*
 * Runs the start menu. Start frees the mouse, hides the Inventory and Transfer panels, and shows
 * the menu's parent. onNewGame deploys grunt, if one is assigned: it hands grunt to InventoryUI,
 * activates it, points EnableUI at its camera, shows Inventory, hides the menu and locks the mouse
 * again.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject menu;
    public EnableUI viewController;
    public GameObject grunt;
    public GameObject navigator;
    public GameObject captain;
    public GameObject mechanic;
    public GameObject drone;

    // Start is called before the first frame update
    void Start()
    {
        viewController.FreeMouse();
        viewController.TogglePanel(string.Empty, false);
        menu.transform.parent.gameObject.SetActive(true);
    }

    public void onNewGame()
    {
        if(grunt != null)
        {
            GetComponent<InventoryUI>().SetDeployedChar(grunt.transform);
            grunt.SetActive(true);
            // SetCharacter comes before LockMouse so that the lock reaches the new character's
            // LookController.
            viewController.SetCharacter(grunt);
            viewController.TogglePanel("Inventory", true);
            menu.transform.parent.gameObject.SetActive(false);
            viewController.LockMouse();
        }
    }

    public void onLoadGame()
    {

    }

    public void onSettings()
    {

    }
}
