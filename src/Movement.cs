/*
 * Pushes the player with WASD forces and turns it to face its velocity. `speed` grows by
 * `speedupRate` each frame while any key is held and drops to zero when none is. With maxspeed 10
 * and rate 3, speed runs 0, 3, 6, 9, 12 and stops there.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public Rigidbody2D rb;
    Vector3 direction;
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
        // The increase is per frame, not scaled by deltaTime, so the ramp depends on frame rate.
        if(Input.anyKey && speed < maxspeed)
        {
            speed += speedupRate;
        }
        if(!Input.anyKey && speed > 0)
        {
            speed = 0;
        }
         
        if(Input.GetKey("s") && Input.GetKey("d"))
        {   
        // Dividing each axis by √2 keeps the diagonal force at speed. For example, speed 10 gives
        // (7.07, -7.07), whose length is 10.
        direction =  new Vector3(speed/Mathf.Sqrt(2), -speed/Mathf.Sqrt(2), 0);
		rb.AddForce(direction);
        // Setting transform.up to the velocity points the ship the way it is moving.
        transform.up = rb.velocity;
        }

        if(Input.GetKey("s") && Input.GetKey("a"))
        {   
        direction =  new Vector3(-speed/Mathf.Sqrt(2), -speed/Mathf.Sqrt(2), 0);
		rb.AddForce(direction);
        transform.up = rb.velocity;
        }

        if(Input.GetKey("w") && Input.GetKey("a"))
        {   
        direction =  new Vector3(-speed/Mathf.Sqrt(2), speed/Mathf.Sqrt(2), 0);
		rb.AddForce(direction);
        transform.up = rb.velocity;
        }

        if(Input.GetKey("w") && Input.GetKey("d"))
        {   
        direction =  new Vector3(speed/Mathf.Sqrt(2), speed/Mathf.Sqrt(2), 0);
		rb.AddForce(direction);
        transform.up = rb.velocity;
        }
        //Single axis movement/////////////

        if(Input.GetKey("a") && !Input.GetKey("s") && !Input.GetKey("w"))
        {   
            direction =  new Vector3(-speed, 0, 0);
		    rb.AddForce(direction);
            transform.up = rb.velocity;
        }

         if(Input.GetKey("d") && !Input.GetKey("s") && !Input.GetKey("w"))
        {   
            direction =  new Vector3(speed, 0, 0);
		    rb.AddForce(direction);
            transform.up = rb.velocity;
        }

         if(Input.GetKey("w") && !Input.GetKey("a") && !Input.GetKey("d"))
        {   
            direction =  new Vector3(0, speed, 0);
		    rb.AddForce(direction);
            transform.up = rb.velocity;
        }

         if(Input.GetKey("s") && !Input.GetKey("a") && !Input.GetKey("d"))
        {   
            direction =  new Vector3(0, -speed, 0);
		    rb.AddForce(direction);
            transform.up = rb.velocity;
        }
        
    }
}
