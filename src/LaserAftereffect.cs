/*
 * On space, fires a burst of 200 particles and a sound, provided more than `firerate` seconds have
 * passed since the last burst. Each particle collision deals `spelldamage` to an Orb or an Enemy.
 */
using UnityEngine;

public class LaserAftereffect : MonoBehaviour
{
    ParticleSystem ps;
    public float firerate = .5f;
    float timer;
    public float spelldamage = 10;
    OrbPoints orb;
    Stats stats;
    AI ai;
    public AudioSource ass;
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        // Starting at firerate lets the first press work once any time has passed, because the
        // test is strictly greater than.
        timer = firerate;
    }

    void Update()
    {
        timer += Time.deltaTime;
        if (Input.GetKeyDown("space") && timer > firerate)
        {
            ps.Emit(200);
            ass.Play();
            timer = 0;
        }
    }

    void OnParticleCollision(GameObject other)
    {   
         Debug.Log("Hit");
        if(other.tag == "Orb")
        {   
            orb = other.GetComponent<OrbPoints>();
            // HitByPlayer makes OrbPoints grant XP when the orb dies.
            orb.HitByPlayer = true;
            orb.OrbHealth -= spelldamage;
        }
        if(other.tag == "Enemy")
        {
            ai = other.GetComponent<AI>();
            ai.health -= spelldamage;
        }   
        
    }
}
