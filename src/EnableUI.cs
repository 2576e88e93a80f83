/*
 * Shows and hides UI panels under canvas and switches the cursor and the camera's LookController
 * between locked and free. Update turns each press of the Inventory or Pause axis into one toggle:
 * pressInv and pressPause stay set until the axis returns to zero. A toggle also sets locking, so
 * updateCamera runs once in that frame. FreeMouse and LockMouse set lockMouse and apply it at
 * once; while lockMouse is false, Update skips updateCamera. SetCharacter has to point cam at the
 * deployed character before locking can reach its LookController.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnableUI : MonoBehaviour
{
    public GameObject canvas;
    public Camera cam;

    bool pressInv = false;
    bool pressPause = false;

    bool usingInv = false;
    bool usingPause = false;

    bool locking = false;
    bool isSpawned = false;
    bool lockMouse = true;

    // Update is called once per frame
    void Update()
    {

        // Edge detection: a held key toggles once, not every frame.
        if (!pressInv && Input.GetAxis("Inventory") != 0f)
        {
            GameObject ui = canvas.transform.Find("Inventory").gameObject;
            usingInv = !usingInv;
            ui.SetActive(usingInv);

            pressInv = true;
            locking = true;
        }
        else if (pressInv && Input.GetAxis("Inventory") == 0f)
        {
            pressInv = false;
        }

        if (!pressPause && Input.GetAxis("Pause") != 0f)
        {
            // The Pause press toggles the panel named "Inventory", driven by usingPause rather
            // than usingInv.
            GameObject ui = canvas.transform.Find("Inventory").gameObject;


            pressPause = true;
            usingPause = !usingPause;
            ui.SetActive(usingPause);
            locking = true;
        }
        else if (pressPause && Input.GetAxis("Pause") == 0f)
        {
            pressPause = false;
        }

        if (!locking || !lockMouse)
        {
            return;
        }

        updateCamera();
        locking = false;
    }

    void updateCamera()
    {
        LookController look = null;
        // With no cam, only the cursor state changes.
        if (cam != null)
            look = cam.gameObject.GetComponent<LookController>();


        // Any open panel or a freed mouse unlocks the cursor. Locking leaves Cursor.visible as it
        // is.
        if (usingInv || usingPause || !lockMouse)
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;

            if (look != null)
                look.SetLock(false);
        }
        else
        {
            Cursor.lockState = CursorLockMode.Locked;
            if (look != null)
                look.SetLock(true);
        }
    }

    public void TogglePanel(string pname, bool active)
    {

        // An empty name shows or hides both the Inventory and Transfer panels together.
        if (pname == string.Empty)
        {
            GameObject ui = canvas.transform.Find("Inventory").gameObject;
            GameObject tr = canvas.transform.Find("Transfer").gameObject;

            ui.SetActive(active);
            tr.SetActive(active);
        }
        else
        {
            GameObject ui = canvas.transform.Find(pname).gameObject;

            ui.SetActive(active);
        }
    }

    public void FreeMouse()
    {
        lockMouse = false;
        updateCamera();
    }

    public void LockMouse()
    {
        lockMouse = true;
        updateCamera();
    }

    public void SetCharacter(GameObject newchar)
    {
        cam = newchar.GetComponentInChildren<Camera>();
    }
}
