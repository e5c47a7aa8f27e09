/*
 * Points the particle system's start rotation toward the mouse every frame. Pressing F, once the
 * cooldown allows, turns emission on the `afps` system on. Emission turns off again after the
 * timer passes one second. Each particle collision plays `ass2` and takes the integer
 * `spelldamage` off any Orb, Player, Grunt or Enemy it touches.
 */
using UnityEngine;

public class RocketStorm : MonoBehaviour
{
    
    ParticleSystem ps;
    public ParticleSystem afps;
    public float firerate = .5f;
    float timer;
    public int spelldamage = 10;
    OrbPoints orb;
    Stats stats;
    Grunt grunt;
    AI ai;
    public AudioSource ass;
    public AudioSource ass2;
    float rot_z;
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        afps.enableEmission = false;
        timer = firerate;
    }

    // Update is called once per frame
    void Update()
    {   
        timer += Time.deltaTime;
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        difference.Normalize();
        rot_z = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        rot_z = (-rot_z * (Mathf.PI)) / 180;
        // The angle is in radians with the sign flipped, plus π/2. A mouse straight to the right
        // gives 0 + π/2.
        ps.startRotation = rot_z + Mathf.PI / 2;
        
         if(Input.GetKeyDown("f")&& timer > firerate)
        {
            // Resetting the timer here starts the one-second emission window that the check below
            // ends.
            afps.enableEmission = true;
            timer = 0;
            ass.Play();
            
        } 
        // For example, with firerate 0.5, emission lasts until the timer passes 1. A new press is
        // possible from 0.5 seconds onward.
        if(timer > 1)
        {
            afps.enableEmission = false;
        }
    }

    void OnParticleCollision(GameObject other)
    {   
        ass2.Play();
        if(other.tag == "Orb")
        {   
            orb = other.GetComponent<OrbPoints>();
            orb.HitByPlayer = true;
            orb.OrbHealth -= spelldamage;
        }

        if(other.tag == "Player")
        {   
            stats = other.GetComponent<Stats>();
            stats.playerhealth -= spelldamage;
            // A player hit also sets htimer back to healthregentime.
            stats.htimer = stats.healthregentime;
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
