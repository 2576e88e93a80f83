using UnityEngine;

public class LookController : MonoBehaviour
{
    public float XSensitivity = 2f;
    public float YSensitivity = 2f;
    public bool lockCursor = true;

    public bool clampVerticalRotation = true;
    public float MinimumX = -90F;
    public float MaximumX = 90F;

    bool isLocked = true;

    Transform neck;
    GameObject plr;
    Camera cam;

    float total = 0;

    // Start is called before the first frame update
    void Start()
    {
        neck = transform.parent;
        plr = neck.parent.gameObject;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = true;
    }

    // Update is called once per frame
    void Update()
    {
        float horz = Input.GetAxis("Mouse X");
        float vert = Input.GetAxis("Mouse Y");

        // Mouse Y is negated so that moving the mouse up pitches the view up. The 2.5 scales
        // sensitivity, so the default 2 gives 5 degrees per axis unit.
        float yRot = -vert * YSensitivity * 2.5f;
        // total accumulates pitch. Reaching MaximumX or MinimumX snaps the neck and total to the
        // limit instead of rotating further.
        if (isLocked && clampVerticalRotation && (total + yRot >= MaximumX))
        {
            neck.localRotation = Quaternion.Euler(new Vector3(MaximumX, 0, 0));
            total = MaximumX;
        }
        else if (isLocked && clampVerticalRotation && (total + yRot <= MinimumX))
        {
            neck.localRotation = Quaternion.Euler(new Vector3(MinimumX, 0, 0));
            total = MinimumX;
        }
        else if(isLocked)
        {
            total += yRot;
            neck.Rotate(new Vector3(yRot, 0, 0));
        }

        if (isLocked)
        {
            // Yaw turns the whole player body, so walking follows the facing direction.
            plr.GetComponent<MovementController>().SetDirection(horz, XSensitivity * 2.5f);
        }
    }

    public void SetLock(bool makeLocked)
    {
        isLocked = makeLocked;
    }
}
