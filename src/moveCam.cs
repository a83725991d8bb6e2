using UnityEngine;

public class moveCam : MonoBehaviour
{
    public Vector3 myPos;
    public Transform myBall;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(myBall != null) {
            // Keeps a fixed offset from the ball; once the ball is destroyed the camera stops
            // where it is.
            transform.position = myBall.position + myPos;
        }
    }
}
