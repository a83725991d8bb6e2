/*
 * Drives an orb forward at a constant speed and moves it between three lanes when two UI buttons
 * are clicked. A click sets a flag; Update turns it into sideways velocity and locks control, and
 * the stopSlide coroutine clears both after half a second. Keys step the orb's size, and otherwise
 * its scale drifts back to its starting value while unlocked. Touching tagged objects loads an end
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class moveOrb : MonoBehaviour
{
    public KeyCode moveL = KeyCode.A;
    public KeyCode moveR = KeyCode.D;
    public KeyCode grow = KeyCode.W;
    public KeyCode shrink = KeyCode.X;
    /// <summary>
    /// Lane index, kept within 1 to 3 by the checks in Update and the click handlers.
    /// </summary>
    public int laneNum = 2;
    public Button buttonLeft;
    private bool leftPressed=false;
    public Button buttonRight;
    private bool rightPressed=false;
    /// <summary>
    /// "n" lets a lane change start; "y" blocks new ones while a slide is under way.
    /// </summary>
    public string controlLocked = "n";
    public float horizVel;
    float sizeFactor = 0.1f;
    float minScale = 0.1f;
    float originalScale;
    float maxScale = 2f;
    float scaleRate = 0.025f;

    // Start is called before the first frame update
    void Start()
    {
        originalScale = transform.localScale.x;
        buttonLeft.onClick.AddListener(LTaskOnClick);
        buttonRight.onClick.AddListener(RTaskOnClick);

    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is rewritten every frame, so a horizVel set below applies from the next frame.
        GetComponent<Rigidbody>().velocity = new Vector3(horizVel, 0, 2);
        if(leftPressed&&laneNum>1&&(controlLocked=="n")) {
            horizVel = -2.0f;
            StartCoroutine(stopSlide());
            laneNum--;
            controlLocked = "y";
            leftPressed = false;
        }
        if(rightPressed && (laneNum < 3)&&(controlLocked=="n")) {
            horizVel = 2.0f;
            StartCoroutine(stopSlide());
            laneNum++;
            controlLocked = "y";
            rightPressed = false;
        }
        if(Input.GetKeyDown(grow) && (transform.localScale.x <= maxScale)) {
            transform.localScale += new Vector3(sizeFactor, sizeFactor, sizeFactor);
        }
        else if(Input.GetKeyDown(shrink) && (transform.localScale.x >= minScale)) {
            transform.localScale -= new Vector3(sizeFactor, sizeFactor, sizeFactor);
        }
        else if(controlLocked=="n") {
            if(transform.localScale.x < originalScale) {
                // Drifts 0.1 × 0.025 = 0.0025 per axis each frame toward originalScale.
                transform.localScale += new Vector3(sizeFactor, sizeFactor, sizeFactor)*scaleRate;
            }
            else if(transform.localScale.x > originalScale) {
                transform.localScale -= new Vector3(sizeFactor, sizeFactor, sizeFactor)*scaleRate;
            }
        }

    }
    private void OnCollisionEnter(Collision other) {
        if(other.gameObject.tag=="lethal") {
            Destroy(gameObject);
            SceneManager.LoadScene("Game over");
        }
        else if(other.gameObject.tag=="victory") {
            SceneManager.LoadScene("Victory");
        }
    }
    IEnumerator stopSlide() {
        // At 2 units per second, half a second moves the orb about one unit sideways.
        yield return new WaitForSeconds(0.5f);
        horizVel = 0f;
        controlLocked = "n";
    }

    void LTaskOnClick() {
        // The click registers only if a lane exists on that side.
        leftPressed = laneNum > 1;
    }
    void RTaskOnClick() {
        rightPressed = laneNum < 3;
    }
}
