/*
 * Moves the player in eight WASD directions at a speed that ramps up while any key is held and
 * down when none is.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Rigidbody2D rb;
    float speed;
    public float speedupRate;
    public float maxspeed;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Example: speedupRate 0.4 and maxspeed 1 give 0.4, 0.8, 1.2, then no further gain;
        // releasing all keys lowers it by 0.4 per frame while it is above 0.
        if (Input.anyKey == true && speed < maxspeed )
        {
            speed += speedupRate;
        }
        if (!Input.anyKey && speed > 0)
        {
            speed -= speedupRate;
        }
        if (Input.GetKey(KeyCode.A))
        {
            rb.velocity = new Vector2(-speed, 0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            rb.velocity = new Vector2(speed, 0);
        }
        if (Input.GetKey(KeyCode.W))
        {
            rb.velocity = new Vector2(0, speed);
        }
        if (Input.GetKey(KeyCode.S))
        {
            rb.velocity = new Vector2(0, -speed);
        }
        // Diagonal checks come last so they overwrite the single-axis velocity, and dividing by
        // the square root of 2 keeps the magnitude equal to speed.
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
        {
            rb.velocity = new Vector2(speed / Mathf.Sqrt(2), -speed / Mathf.Sqrt(2));
        }
        if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
        {
            rb.velocity = new Vector2(-speed / Mathf.Sqrt(2), -speed / Mathf.Sqrt(2));
        }
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
        {
            rb.velocity = new Vector2(speed / Mathf.Sqrt(2), speed / Mathf.Sqrt(2));
        }
        if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
        {
            rb.velocity = new Vector2(-speed / Mathf.Sqrt(2), speed / Mathf.Sqrt(2));
        }
    }
}
