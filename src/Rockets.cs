/*
 * Aims a particle rocket launcher at the mouse and fires one particle per space press once
 * firerate seconds have passed. On each particle hit it plays a sound, pushes the hit body away
 * from the launcher and subtracts spelldamage from the health field that matches the object's tag.
 */
using UnityEngine;

public class Rockets : MonoBehaviour
{
    private ParticleSystem ps;
    private float timer;
    public float firerate = 5f;
    OrbPoints orb;
    Stats stats;
    Grunt grunt;
    AI ai;
    public int spelldamage = 100000;
    Rigidbody2D rb;
    public float knock = 2f;
    public AudioSource ass;
    public AudioSource ass2;

    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        // Starting at firerate lets the first space press fire without waiting.
        timer = firerate;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        Vector3 direction = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        direction.Normalize();
        float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        // Converts degrees to radians and flips the sign; example: a mouse straight above gives
        // 90, then -π/2, and adding π/2 gives 0.
        rotation = ((-rotation * Mathf.PI) / 180);
        ps.startRotation = rotation + Mathf.PI / 2;
       
        if (Input.GetKeyDown("space") && timer > firerate)
        {
            ps.Emit(1);
            timer = 0;
            ass.Play();
        }
        
    }

    private void OnParticleCollision(GameObject other)          //hit confirm with different types of objects. Knockback done here
    {
        ass2.Play();
        // Every object these particles hit needs a Rigidbody2D for the knockback.
        rb = other.GetComponent<Rigidbody2D>();
        Vector2 dir = other.transform.position - transform.position;
        rb.AddForce(dir.normalized * knock);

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
            stats.htimer = stats.healthregentime;
        }
        if (other.tag == "Grunt")
        {
            grunt = other.GetComponent<Grunt>();
            grunt.grunthealth -= spelldamage;
        }
        if (other.tag == "Enemy")
        {
            ai = other.GetComponent<AI>();
            ai.health -= spelldamage;
        }
    }
}
