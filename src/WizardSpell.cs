/*
 * Aims its particle emitter at the mouse on every physics step. It fires one particle while the
 * left mouse button is held or autoFire is on, once per firerate, plays a sound and pushes rb away
 * from the spell. Each particle hit subtracts spelldamage from the tagged target. Player hits also
 * restart that Stats instance's regeneration delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class WizardSpell : MonoBehaviour {

    ParticleSystem ps;
    float timer;
    public int spelldamage = 10;
    public float firerate = 0.5f;
    public float bulletspeed = 4;

    public Rigidbody2D rb;
    public float knock = 40;

    OrbPoints orb;
    Stats stats;
    Mine mine;
    AI ai;

    public ParticleSystem explosion;
    public AudioSource ass;

    

    void Start () {
        ps = GetComponent<ParticleSystem>();
        // Needs an object tagged Player that has Stats, because autoFire is read from it every
        // step.
        stats = GameObject.FindGameObjectWithTag("Player").GetComponent<Stats>();

    }

    void FixedUpdate()
    {
        Vector3 rot = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;

        rot.Normalize();

        float rotZ = Mathf.Atan2(rot.y, rot.x) * Mathf.Rad2Deg;
        // startRotation takes radians, so the angle is converted back and negated. For example,
        // aiming straight up gives 90 degrees, which becomes -π/2.
        rotZ = -rotZ * (Mathf.PI / 180);
        ps.startRotation = rotZ;
        // Inside FixedUpdate, deltaTime returns the fixed step, so the cooldown advances per
        // physics step.
        timer += Time.deltaTime;
        ps.startSpeed = bulletspeed;

        if ((Input.GetMouseButton(0) || stats.autoFire) && timer > firerate)
        {
            ps.Emit(1);
            ass.Play();
            // The push points from the spell toward rb, away from the shot.
            Vector2 knockback = (Vector2)rb.transform.position - (Vector2)transform.position; //this thing makes the player get knocked back when shooting
            rb.AddForce(knockback.normalized * knock);
            timer = 0;
        }
    }

    void OnParticleCollision(GameObject other)
    {
        if (other.tag == "Orb")
        {
            orb = other.GetComponent<OrbPoints>();
            orb.HitByPlayer = true;
            orb.OrbHealth -= spelldamage;
        }
        if (other.tag == "Player")
        {
            stats = other.GetComponent<Stats>();
            stats.playerhealth -= spelldamage;
            // Restarts the delay before health regenerates.
            stats.htimer = stats.healthregentime;
        }
        if (other.tag == "Mine")
        {
            
            mine = other.GetComponent<Mine>();
            mine.minehealth -= spelldamage;
        }

        if(other.tag == "Enemy")
        {
            ai = other.GetComponent<AI>();
            ai.health -= spelldamage;
        }
    }

    
}
