/*
 * Turns about Z by rotateSpeed degrees each frame, so the speed depends on the frame rate.
 */
using UnityEngine;

public class slowRotate : MonoBehaviour {

    public float rotateSpeed;

    void Update()
    {
        transform.Rotate(0, 0, rotateSpeed);
    }
}
