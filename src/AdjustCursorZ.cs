/*
 * Keeps this object on its local z axis just short of whatever the main camera's mouse ray hits
 * within 2 units, or at 1.9 when nothing is hit.
 */
using UnityEngine;

public class AdjustCursorZ : MonoBehaviour
{
    Camera cam = null;
    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
    }

    void Update()
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        Transform camTransform = cam.gameObject.transform;
        Vector3 camPos = camTransform.position;

        if(Physics.Raycast(ray, out hit, 2f))
        {
            Vector3 dist = hit.point - camPos;
            if (dist.magnitude > 2f)
            {
                dist = new Vector3(0, 0, 2f);
            }
            // Example: a hit 1.5 units from the camera gives z = 1.4; capping dist at 2 keeps z at
            // most 1.9.
            transform.localPosition = new Vector3(0, 0, dist.magnitude - 0.1f);
        }
        else
        {
            transform.localPosition = new Vector3(0, 0, 1.9f);
        }
    }
}
