/*
 * Spins about Z by rotateSpeed degrees per frame in a direction chosen at random.
 */
using UnityEngine;

public class rotatez : MonoBehaviour {

    public float rotateSpeed;
    private int randDirection;

    void Start()
    {
        // The integer overload returns 0 or 1, which maps to -1 or 1.
        randDirection = Random.Range(0, 2) * 2 - 1;
    }

    void Update()
    {
        transform.Rotate(0, 0, rotateSpeed * randDirection);
    }
}
