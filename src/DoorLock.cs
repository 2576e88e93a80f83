/*
 * A door that opens only once. Interact first checks range through the base class, then UnlockDoor
 * marks the door used, removes its BoxCollider and its children tagged RemoveOnSuccess, and sets
 * inUse. While inUse is set, Update slides the Left and Right children. Until then, Update spins
 * the child named Lock, if there is one, every frame.
 */
using UnityEngine;

public class DoorLock : Interactible
{
    Transform Left;
    Transform Right;
    bool used = false;
    bool inUse;

    public float openSpeed = 0.5f;

    bool repaired = true;

    // Start is called before the first frame update
    void Start()
    {
        Left = transform.Find("Left");
        Right = transform.Find("Right");
    }

    // Update is called once per frame
    void Update()
    {
        if (inUse)
        {
            // inUse clears once Left's local x is at least 1.1, but the move below still runs
            // during this frame.
            if (Left.localPosition.x >= 1.1f)
                inUse = false;

            Vector3 leftPos = Left.localPosition;
            Vector3 rightPos = Right.localPosition;

            // MoveTowards limits each step to openSpeed * deltaTime; with 0.5 at 60 fps, that is
            // about 0.0083 units a frame.
            Left.localPosition = Vector3.MoveTowards(leftPos, new Vector3(0.4f, leftPos.y, leftPos.z), openSpeed * Time.deltaTime);
            Right.localPosition = Vector3.MoveTowards(rightPos, new Vector3(-0.5f, rightPos.y, rightPos.z), openSpeed * Time.deltaTime);
        }
        else
        {
            if(transform.Find("Lock"))
                transform.Find("Lock").Rotate(new Vector3(0, 0, 0.3f));
        }
    }

    public override bool Interact(Transform playerTransform)
    {
        if (!base.Interact(playerTransform))
            return false;

        return UnlockDoor();
    }

    public bool AddPart(Item item)
    {
            
        return false;
    }

    public bool UnlockDoor()
    {
        // used makes this one-shot, so any later call returns false.
        if (repaired && !used)
        {
            used = true;
            Debug.Log("The door works!");
            inUse = true;
            // With the collider gone, later mouse raycasts no longer hit this object's collider.
            Destroy(GetComponent<BoxCollider>());
            foreach (Transform child in transform)
            {
                if (child.gameObject.tag == "RemoveOnSuccess")
                {
                    Destroy(child.gameObject);
                }
            }
            return true;
        }
        return false;
    }
}
