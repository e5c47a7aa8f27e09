/*
 * Allied grunt that flies forward and turns toward enemies or orbs inside its trigger. It explodes
 * on contact with an Enemy, Orb or untagged collider, or once its health drops to zero. Every
 * death path decrements the spawner's `gruntnumber`, so GruntSpawn can make a new grunt. The grunt
 * damages only Enemy and Orb targets.
 */
using UnityEngine;

public class Grunt : MonoBehaviour
{
   public Collider2D ParentShip;
   public Rigidbody2D rb;
   public GameObject explosion;
   public float grunthealth = 50f;
   public float gruntdamage = 10f;
   public float speed;
   public GameObject grunterspawner;
   public AudioSource ass;
   OrbPoints orb;
   Stats stats;
   public GruntSpawn gruntspawn;
   AI ai;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // grunterspawner must be assigned before Start, or every later gruntnumber update throws.
        gruntspawn = grunterspawner.GetComponent<GruntSpawn>();
        ass.Play();

    }

     void FixedUpdate()
    {   
        // The grunt moves along its local right axis, matching the angle that OnTriggerStay2D
        // computes with Atan2.
        transform.Translate(Vector3.right * speed * Time.deltaTime);
        // Health is lowered from outside, by the Pulse, MagnetoBomb and RocketStorm particle hits.
        // The death check runs here on each physics step.
        if(grunthealth <= 0)
        {
            gruntspawn.gruntnumber--;
            GameObject vfx = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(vfx, 2);
            Destroy(gameObject);
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Enemy")
        {
            ai = collision.gameObject.GetComponent<AI>();
            ai.health -= gruntdamage;
            gruntspawn.gruntnumber--;
            GameObject vfx = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(vfx, 2);
            Destroy(gameObject);
        
        }
            if(collision.gameObject.tag == "Orb")
        {
            orb = collision.gameObject.GetComponent<OrbPoints>();
            // HitByPlayer makes the orb award XP when it dies.
            orb.HitByPlayer = true;
            orb.OrbHealth -= gruntdamage;
            gruntspawn.gruntnumber--;
            GameObject vfx = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(vfx, 2);
            Destroy(gameObject);
        
        }
        // Untagged colliders destroy the grunt without dealing damage. Colliders with any other
        // tag are ignored.
        if(collision.gameObject.tag == "Untagged")
        {
            gruntspawn.gruntnumber--;
            GameObject vfx = Instantiate(explosion, transform.position, transform.rotation);
            Destroy(vfx, 2);
            Destroy(gameObject);
        }
    }

        void OnTriggerStay2D(Collider2D other) {
        if(other.tag=="Enemy"||other.tag=="Orb") 
	        {  
                Debug.Log("Triggered");               
                var goHere = other.transform.position - transform.position;
                var getRot = Mathf.Atan2(goHere.y, goHere.x) * Mathf.Rad2Deg;
                var letRot = Quaternion.AngleAxis(getRot, Vector3.forward);
                // Slerp with t = deltaTime·speed turns the grunt part of the way each step. For
                // example, t = 0.02·5 = 0.1 covers about a tenth of the remaining angle.
                transform.rotation = Quaternion.Slerp(transform.rotation, letRot, Time.deltaTime * speed);
                transform.Translate(Vector3.forward * speed * Time.deltaTime);
            }
	}
}
