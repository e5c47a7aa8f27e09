/*
 * A mine explodes when its health drops to zero, when `lifetime` seconds pass, or on its first
 * collision. The collision path deals `minedamage` to a Player, Orb or Enemy. Every explosion
 * decrements the spawner's `minenumber`.
 */
using UnityEngine;

public class Mine : MonoBehaviour
{
    public GameObject minespawner;
    public GameObject explosion;
    public float minehealth = 50f;
    public float minedamage = 70f;
    OrbPoints orb;
    Stats stats;
    AI ai;
    minespawn Minespawn;
    public int lifetime = 20;
    float timer;
    // Start is called before the first frame update
    void Start()
    {
        // minespawner must be set before Start, or every minenumber update throws.
        Minespawn = minespawner.GetComponent<minespawn>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // With lifetime 20, the mine explodes in the first frame where the accumulated time
        // reaches 20 seconds.
        if(minehealth <= 0 || timer >= lifetime)
        {
            Minespawn.minenumber--;
            GameObject vfx = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(vfx, 2);
            Destroy(gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // A spent mine is disabled, so a second contact before it is gone counts nothing.
        if(!enabled)
        {
            return;
        }
        if(collision.gameObject.tag == "Player")
        {   
            stats = collision.gameObject.GetComponent<Stats>();
            stats.playerhealth -= minedamage;
            stats.htimer = stats.healthregentime;
        }
        if(collision.gameObject.tag == "Orb")
        {   
            orb = collision.gameObject.GetComponent<OrbPoints>();
            orb.HitByPlayer = true;
            orb.OrbHealth -= minedamage;
        }
        if(collision.gameObject.tag == "Enemy")
        {
            ai = collision.gameObject.GetComponent<AI>();
            ai.health -= minedamage;
        }
         // Any collider triggers the explosion, tagged or not. Only the three tags above take
         // damage.
         Minespawn.minenumber--;
         GameObject vfx = Instantiate(explosion, transform.position, transform.rotation);
         Destroy(vfx, 2);
         Destroy(gameObject);
         // Destroy is deferred to the end of the frame. Disabling also stops Update, so the
         // lifetime check cannot decrement minenumber a second time.
         enabled = false;
        
    }
}
