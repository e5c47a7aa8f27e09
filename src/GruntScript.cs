using UnityEngine;

/// <summary>
/// Turns toward the player and moves forward each frame, pinned to the z = 0 plane.
/// </summary>
public class GruntScript : MonoBehaviour
{
    public float speed;
    public float rotateSpeed;
    public float health;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        // These overwrite any values set in the Inspector.
        rotateSpeed = 4f;
        speed = 4f;
    }

    // Update is called once per frame
    void Update()
    {
        // Chases player
        transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.transform.position - transform.position), rotateSpeed * Time.deltaTime);
        transform.position += transform.forward * Time.deltaTime * speed;
        // Reset z after moving forward so the 3D look rotation cannot carry the grunt off the 2D
        // plane.
        transform.position = new Vector3(transform.position.x, transform.position.y, 0f);
    }
}
