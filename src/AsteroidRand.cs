/*
 * Gives an asteroid a random spin and a steady random push each frame, and reverses the push when
 * it hits the map edge collider.
 */
using UnityEngine;

public class AsteroidRand : MonoBehaviour
{
    private Vector3 randrot;
    private Vector3 randmove;
    public Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        randrot = new Vector3(0, 0, Random.Range(-1f, 1f));
        randmove = new Vector3(Random.Range(-3f, 3f), Random.Range(-3f, 3f), 0);
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(randrot);
        rb.AddForce(randmove);
        // Integer Range gives 1 to 4, drawn again every frame.
        rb.drag = Random.Range(1, 5);
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name == "End Of Map Collider")
        {
            randmove *= -1f;
        }
        
    }
}
