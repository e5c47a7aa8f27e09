using UnityEngine;

/// <summary>
/// Smoothly moves the camera toward the first object tagged "Player".
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform player;
    private GameObject playerObject;
    public float damp;

    // Start is called before the first frame update
    void Start()
    {
        playerObject = GameObject.FindWithTag("Player");
        player = playerObject.GetComponent<Transform>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Vector3 playerPos = player.position;
        // z is fixed at -10 so the camera stays in front of the 2D plane.
        playerPos.z = -10;

        // damp is a fraction per physics step: 0 never moves, and 1 snaps straight to the player.
        transform.position = Vector3.Lerp(transform.position, playerPos, damp);
    }
}
