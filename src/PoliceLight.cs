/*
 * Turns the light 10 degrees about Y each frame, so its spin rate follows the frame rate.
 */
using UnityEngine;

public class PoliceLight : MonoBehaviour {

    void Update() {
        transform.Rotate(0, 10, 0);
    }
}
