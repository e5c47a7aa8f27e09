/*
 * Drives an enemy ship that wanders near its spawn point until a trigger gives it a target. It
 * then turns its gun toward that target and fires particles at it. Trigger callbacks write the
 * shared target field, and Update reads it each frame to pick chase-and-shoot for a player,
 * shoot-only for an orb, or Wander when there is none. At zero health the ship gives the tagged
 * player 200 xp, leaves a one-second death effect and destroys itself.
 */
using UnityEngine;

public class AI : MonoBehaviour
{
    private GameObject target;
    private Vector3 startPos;
    public float health;
    public float speed;
    public int howMuchtimeForOneDirection;
    //variable for die fx and killstat/score counter
    public GameObject AIgun;
    public ParticleSystem DeathEffect;
    /// <summary>
    /// Wander's clock: x holds the time the current heading was chosen, y holds the latest time,
    /// and y set to 0 means a new heading is due.
    /// </summary>
    public Vector2 timer;
    public ParticleSystem ps;
    float fireTimer;
    public float firerate = 0.5f;
    public int humanshipAim90;
    public int randomSpacificForWander;

    void Start()
    {
        startPos = gameObject.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            Death();
        }
        // fireTimer counts the seconds since the last shot.
        fireTimer += Time.deltaTime;
        // A target that has been destroyed compares equal to null, so the ship drops back to
        // wandering.
        if(target != null)
        {
            if(target.gameObject.tag == "Player")
            {
                follow();
                Aim();
                Fire();
            }
            else if (target.gameObject.tag == "Orb")
            {
                Aim();
                Fire();
            }
        }
        
        if (target == null)
        {
            Wander();
        }
        
    }

    void Wander()
    {
        if(timer.y == 0)
        {
            timer.x = Time.time;
            // Integer Range excludes the top, so with randomSpacificForWander 30 the offset runs
            // from -30 to 29 degrees.
            int RandomDirection = Random.Range(-randomSpacificForWander, randomSpacificForWander);
            Vector3 direction = startPos - transform.position;
            direction.Normalize();

            float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.Euler(0, 0, rotation + RandomDirection);

        }

        timer.y = Time.time;
        gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(Vector2.right * speed);

        // Example: a heading chosen at 10 s with howMuchtimeForOneDirection 3 is kept until just
        // past 13 s, when y is cleared and the next call picks a new heading.
        if (timer.y - timer.x > howMuchtimeForOneDirection)
        {
            timer.y = 0;
        }
    }

    void follow()
    {
        Vector3 direction = target.transform.position - transform.position;
        direction.Normalize();

        float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, rotation);
        gameObject.GetComponent<Rigidbody2D>().AddRelativeForce(Vector2.right * speed);
    }

    void Aim()
    {
        Vector3 direction = target.transform.position - transform.position;
        direction.Normalize();
        float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        AIgun.transform.rotation = Quaternion.Euler(0, 0, rotation - 90 + humanshipAim90);
    }

    void Fire()
    {
        if (fireTimer > firerate)
        {
            ps.enableEmission = true;
            ps.Emit(1);
            fireTimer = 0;
        }
    }

    void OnTriggerEnter2D(Collider2D col)       //calls method to follow if player enters the radius
    {
        if (col.gameObject.tag == "Player")
        {
            target = col.gameObject;
        }
        else if(col.gameObject.tag == "Orb")
        {
            target = col.gameObject;
        }
    }

    /// <summary>
    /// Only players are taken again here, so a player who stays in range replaces an orb target.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)    //keeps following the player if they remain in the radius. 
    {
        if(col.gameObject.tag == "Player")
        {
            target = col.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D col)    //stops following a target that leaves the radius
    {
        if(col.gameObject == target)
        {
            target = null;
        }
    }

    void Death()        //death effect, kill stat and score counter
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        player.GetComponent<Stats>().xp += 200;

        ParticleSystem particle = Instantiate(DeathEffect, transform.position, Quaternion.identity);
        Destroy(particle.gameObject, 1f);
        Destroy(gameObject);
    }
}
