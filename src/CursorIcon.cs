/*
 * Sets this SpriteRenderer's cursor sprite each frame from the children of cursorList, read by
 * index. It uses the first child while the root's InteractionController reports "Grabbing", the
 * fourth when the mouse ray hits interactibleMask within 4 units, and the fifth otherwise. The
 * children are read only once in Start, so cursorList needs at least five children with
 * SpriteRenderers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CursorIcon : MonoBehaviour
{
    public LayerMask interactibleMask;
    public Transform cursorList;

    InteractionController ic;
    SpriteRenderer sr;
    Camera cam;

    List<SpriteRenderer> cursors = new List<SpriteRenderer>{};
    // Start is called before the first frame update
    void Start()
    {
        ic = transform.root.gameObject.GetComponent<InteractionController>();
        sr = GetComponent<SpriteRenderer>();
        cam = transform.parent.gameObject.GetComponent<Camera>();
        for(int i = 0; i < cursorList.childCount; i++)
        {
            cursors.Add(cursorList.GetChild(i).gameObject.GetComponent<SpriteRenderer>());
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The string must match exactly what InteractionController sets. Returning here skips the
        // raycast while an item is held.
        if (ic.currentState == "Grabbing")
        {
            sr.sprite = cursors[0].sprite;
            return;
        }
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, 4f, interactibleMask))
        {
            sr.sprite = cursors[3].sprite;
        }
        else
        {
            sr.sprite = cursors[4].sprite;
        }
    }
}
