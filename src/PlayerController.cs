using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float thrust;
    private Rigidbody rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        float moveH = Input.GetAxis("Horizontal");
        float moveV = Input.GetAxis("Vertical");
                Vector3 force = new Vector3(moveH, 0, moveV);
        // Axis values run from -1 to 1, so thrust has no effect on the force.
        rb.AddForce(force);

    }
}
