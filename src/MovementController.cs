using UnityEngine;

public class MovementController : MonoBehaviour
{
    public float walkSpeed = 5f;
    public int walkPower = 10;
    public int crouchPower = 1;

    /// <summary>
    /// Starts at 10, matching the walkPower default, until the first crouch change sets it.
    /// </summary>
    int spdMult = 10;

    Quaternion m_CharacterTargetRot;

    bool crouching = false;
    Rigidbody rb;
    CapsuleCollider cc;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        cc = GetComponent<CapsuleCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        float v = Input.GetAxis("Vertical");
        float h = Input.GetAxis("Horizontal");

        Vector3 inputDir = (transform.forward) * v + (transform.right) * h;

        // A negative Jump axis crouches: the body drops 0.65 and the capsule shrinks to 0.9.
        float c = Input.GetAxis("Jump");
        if (!crouching && c < 0f)
        {
            crouching = true;
            transform.Translate(0, -0.65f, 0);
            cc.height = 0.9f;
            spdMult = crouchPower;
        }
        else if (crouching && c >= 0f)
        {
            crouching = false;
            cc.height = 1.6f;
            spdMult = walkPower;
        }

        // With no input, horizontal drift is cancelled outright once the speed is above 0.5, and no
        // force is added that frame. The vertical speed is kept, so gravity still acts.
        if(v == 0f && h == 0f)
        {
            if(rb.velocity.magnitude > 0.5f)
            {
                rb.velocity = new Vector3(0f, rb.velocity.y, 0f);
                return;
            }
        }
        // Input is flattened and normalised, so diagonals are no faster. The velocity change is
        // scaled by deltaTime.
        rb.AddForce((new Vector3(inputDir.x, 0, inputDir.z)).normalized * spdMult * walkSpeed * Time.deltaTime, ForceMode.VelocityChange);
    }

    public void SetDirection(float h, float sensitivity)
    {
        transform.Rotate(0f, h * sensitivity, 0f);
    }
}
