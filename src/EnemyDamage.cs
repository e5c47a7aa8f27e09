using UnityEngine;

/// <summary>
/// Enemy particle hits: damages orbs, players and mines, and resets the player's health regen
/// timer.
/// </summary>
public class EnemyDamage : MonoBehaviour
{
    OrbPoints orb;
    Stats stats;
    Mine mine;
    public int spelldamage = 10;
    public AudioSource ass;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnParticleCollision(GameObject other)      //Hit confirmation for the different types of objects that the enemy can shoot
    {
        if (other.tag == "Orb")
        {
            orb = other.GetComponent<OrbPoints>();
            orb.OrbHealth -= spelldamage;
        }
        if (other.tag == "Player")
        {
            ass.Play();
            stats = other.GetComponent<Stats>();
            stats.playerhealth -= spelldamage;
            // Each hit restarts the regen countdown.
            stats.htimer = stats.healthregentime;
        }
        if (other.tag == "Mine")
        {
            mine = other.GetComponent<Mine>();
            // Integer division: 10 damage removes 1 mine health, and under 10 removes none.
            mine.minehealth -= spelldamage / 10;
        }
    }
}
