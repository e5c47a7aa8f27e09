/*
 * Aims the particle system at the mouse on each physics step and applies `bulletspeed` as the
 * particle start speed. It also switches off emission on the `afps` system at start.
 */
using UnityEngine;

public class LaserScript : MonoBehaviour
{
    ParticleSystem ps;
    public ParticleSystem afps;
    public GameObject AfterEffect;
    public float bulletspeed = 4;
    public float firerate = .5f;
    float timer;
    OrbPoints orb;
    Stats stats;
    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        afps.enableEmission = false;
        timer = firerate;
    }

    void FixedUpdate()
    {
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Normalizing does not change the angle that Atan2 returns.
        difference.Normalize();
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        // Degrees become radians with the sign flipped. For a mouse straight above, 90° becomes
        // -π/2.
        rotZ = (-rotZ * (Mathf.PI)) / 180;
        ps.startRotation = rotZ;
        timer += Time.deltaTime;
        ps.startSpeed = bulletspeed;
    }
}
