/*
 * Handles grabbing with a mouse button. On press, unless the pointer is over UI or something is
 * already held, it casts from the camera up to 4 units against interactibleMask and calls Interact
 * on any Interactible it hits. A true result stores the item and sets currentState to "Grabbing",
 * which CursorIcon reads. On release, it calls StopInteraction and sets the state to "Default".
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InteractionController : MonoBehaviour
{
    public int InteractKey;
    public int AlternateKey = 1;
    public string currentState = "default";
    public LayerMask interactibleMask;

    Camera cam;

    bool holdingItem = false;
    Interactible heldItem;

    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponentInChildren<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        // The early return also skips the release check, so a held item stays held while the
        // pointer is over UI.
        if (EventSystem.current.IsPointerOverGameObject())
            return;

        if (Input.GetMouseButtonDown(InteractKey))
        {
            if (holdingItem)
            {
                return;
            }

            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit, 4f, interactibleMask))
            {
                Interactible item = hit.collider.GetComponent<Interactible>();
                if (item != null && Grab(item)) {
                    heldItem = item;
                    holdingItem = true;
                    currentState = "Grabbing";
                }
            }
            else
            {
                Debug.Log(hit);
            }
        }
        else if(holdingItem && Input.GetMouseButtonUp(InteractKey)) {
            heldItem.StopInteraction();
            Drop();
            currentState = "Default";
        }
    }

    bool Grab(Interactible item) {
        // The camera's first child stands for the player's position in the distance check, so the
        // camera needs at least one child.
        return item.Interact(cam.gameObject.transform.GetChild(0));
    }

    void Drop() {
        holdingItem = false;
    }
}
