/*
 * Each frame, checks whether the orb's health has run out. If it has, it decrements the spawner
 * counter that matches the orb's name prefix and plays a death effect. It then adds `xpgain` to
 * the player's XP if a player weapon hit it, and destroys the orb.
 */
using UnityEngine;

public class OrbPoints : MonoBehaviour
{
    public GameObject player;
    public GameObject Orbspawn;
    public ParticleSystem DeathEffect;
    Stats stats;
    OrbSpawner orbspawn;
    public bool HitByPlayer;
    public float OrbHealth = 100;
    public int xpgain = 100;
    // Start is called before the first frame update
    void Start()
    {
        // player and Orbspawn must be set before Start, since the death path uses both.
        stats = player.GetComponent<Stats>();
        orbspawn = Orbspawn.GetComponent<OrbSpawner>();
        
    }

    // Update is called once per frame
    void Update()
    {   
        if(OrbHealth <=0)
        {
            // StartsWith lets suffixed names still match. A name matching no prefix changes no
            // counter.
            if(gameObject.name.StartsWith("LowOrb 1"))
            {
               orbspawn.Orb1Count--; 
            }
            if(gameObject.name.StartsWith("MedOrb"))
            {
               orbspawn.Orb2Count--; 
            }
            if(gameObject.name.StartsWith("HighOrb"))
            {
               orbspawn.Orb3Count--; 
            }
            ParticleSystem vfx = Instantiate(DeathEffect, transform.position, Quaternion.identity);
            Destroy(vfx.gameObject, 2);
            // Only a damage source that sets HitByPlayer earns XP.
            if(HitByPlayer)
            {
            stats.xp += xpgain;
            }
            
            Destroy(gameObject);
        }
    }
}
