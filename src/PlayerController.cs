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
        rb.AddForce(new Vector3(moveH, 0, moveV) * thrust);

    }
}
