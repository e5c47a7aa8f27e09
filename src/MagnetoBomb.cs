/*
 * Handles collisions from this object's particle system, taking `spelldamage` off each Orb,
 * Player, Grunt or Enemy it touches. A sound plays on every collision, even one with an untagged
 * object.
 */
using UnityEngine;

public class MagnetoBomb : MonoBehaviour
{
    public float spelldamage = 10;
    OrbPoints orb;
    Stats stats;
    Grunt grunt;
    AI ai;
    public AudioSource ass;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnParticleCollision(GameObject other)
    {   
        ass.Play();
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
