/*
 * On space, emits a burst of 130 particles and a sound, after more than `firerate` seconds since
 * the last burst. Each particle collision takes `spelldamage` off an Orb, Grunt or Enemy, never
 * the player.
 */
using UnityEngine;

public class Pulse : MonoBehaviour
{
    ParticleSystem ps;
    public float firerate = 5f;
    float timer;
    public float spelldamage = 10;
    OrbPoints orb;
    Stats stats;
    Grunt grunt;
    AI ai;
    public AudioSource ass;
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        // Starting at firerate lets the first press work once a frame has passed.
        timer = firerate;
        
    }

    // Update is called once per frame
    
    void Update()
    {
        timer += Time.deltaTime;
        // Space is also read by GruntSpawn and LaserAftereffect, so one press can trigger those
        // too.
        if (Input.GetKeyDown("space")&& timer > firerate)
        {

            ps.Emit(130);
            ass.Play();
            timer = 0;
        }
    }

    void OnParticleCollision(GameObject other)
    {   
        if(other.tag == "Orb")
        {   
            orb = other.GetComponent<OrbPoints>();
            orb.HitByPlayer = true;
            orb.OrbHealth -= spelldamage;
        }
        if(other.tag == "Grunt")
        {
            grunt = other.GetComponent<Grunt>();
            grunt.grunthealth -= spelldamage;
        }
        if(other.tag == "Enemy")
        {
            ai = other.GetComponent<AI>();
            ai.health -= spelldamage;
        }   
    }
}
