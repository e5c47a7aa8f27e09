/*
 * Emits one particle when F is pressed, at most once every firerate seconds, and subtracts
 * spelldamage from targets tagged Orb, Grunt, Mine or Enemy that it hits. The timer starts at
 * firerate, so the first press fires immediately.
 */
using UnityEngine;

public class WindshieldWiper : MonoBehaviour {

    ParticleSystem ps;
    OrbPoints orb;
    Grunt grunt;
    Mine mine;
    AI ai;
    float timer;
    public float firerate = 0.5f;
    public int spelldamage = 10;


    void Start () {
        ps = GetComponent<ParticleSystem>();
        timer = firerate;
    }
	

	void Update () {
        timer += Time.deltaTime;

        if (Input.GetKeyDown("f") && timer > firerate)
        {
            ps.Emit(1);
            timer = 0;
        }
	}

    void OnParticleCollision(GameObject other)
    {
        // Each tag is checked on its own, and the target component is looked up again on every
        // hit.
        if (other.tag == "Orb")
        {
            orb = other.GetComponent<OrbPoints>();
            orb.OrbHealth -= spelldamage;
        }
        if (other.tag == "Grunt")
        {
            grunt = other.GetComponent<Grunt>();
            grunt.grunthealth -= spelldamage;
        }
        if (other.tag == "Mine")
        {
            mine = other.GetComponent<Mine>();
            mine.minehealth -= spelldamage;
        }
        if (other.tag == "Enemy")
        {
            ai = other.GetComponent<AI>();
            ai.health -= spelldamage;
        }
    }
}
