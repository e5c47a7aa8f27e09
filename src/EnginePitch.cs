using UnityEngine;

/// <summary>
/// Raises engine pitch with the player's speed: speed 10 gives pitch 2.
/// </summary>
public class EnginePitch : MonoBehaviour
{
    Rigidbody2D rb;
    public AudioSource engine;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged Player present at start.
        rb = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {

            engine.pitch = 1 + rb.velocity.magnitude * .1f;
       
        
    }
}
