/*
 * Keeps three orb types topped up to their maximum counts at random points in a 200 by 200 area.
 * Start fills every type to its maximum at once. Update then schedules a delayed respawn for each
 * slot below the maximum, and the three spawn methods place the orb when the delay ends.
 */
using UnityEngine;

public class OrbSpawner : MonoBehaviour
{
    public GameObject map;
    public GameObject Orb1;
    public GameObject Orb2;
    public GameObject Orb3;
    public int Orb1Count;
    public int Orb2Count;
    public int Orb3Count;
    public int Orb1Max = 10;
    public int Orb2Max = 5;
    public int Orb3Max = 3;
    public int respawntime = 5;
    // Start is called before the first frame update
    void Start()
    {
        // Fills at once with no delay; counts start from their inspector values.
        while(Orb1Count < Orb1Max)
        {
            Vector3 spawnPos = new Vector3(Random.Range(0f, 200f), Random.Range(0f,200f),0);
            GameObject newOrb = Instantiate(Orb1, spawnPos, transform.rotation);
            newOrb.SetActive(true);
            Orb1Count = Orb1Count + 1;
        }
        while(Orb2Count < Orb2Max)
        {
            Vector3 spawnPos = new Vector3(Random.Range(0f, 200f), Random.Range(0f, 200f), 0);
            GameObject newOrb = Instantiate(Orb2, spawnPos, transform.rotation);
            newOrb.SetActive(true);
            Orb2Count = Orb2Count + 1;

        }
        while(Orb3Count < Orb3Max)
        {
            Vector3 spawnPos = new Vector3(Random.Range(0f, 200f), Random.Range(0f, 200f), 0);
            GameObject newOrb = Instantiate(Orb3, spawnPos, transform.rotation);
            newOrb.SetActive(true);
            Orb3Count = Orb3Count + 1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //orb respawn
        if (Orb1Count < Orb1Max)
        {
            // The count is raised when the respawn is scheduled, not when the orb appears, so one
            // missing orb queues one Invoke instead of one per frame during the respawntime
            // seconds. Example: Orb1Count at 9 of 10 queues one orb1spawn and sets the count to
            // 10.
            Invoke("orb1spawn", respawntime);
            Orb1Count = Orb1Count + 1;
        }
        if (Orb2Count < Orb2Max)
        {
            Invoke("orb2spawn", respawntime);
            Orb2Count = Orb2Count + 1;
        }
        if (Orb3Count < Orb3Max)
        {
            Invoke("orb3spawn", respawntime);
            Orb3Count = Orb3Count + 1;
        }
    }

    /// <summary>
    /// Called only by name through Invoke, so renaming it breaks the respawn without a compile
    /// error.
    /// </summary>
    void orb1spawn()
    {
        Vector3 spawnPos = new Vector3(Random.Range(0f, 200f), Random.Range(0f, 200f), 0);
        GameObject newOrb = Instantiate(Orb1, spawnPos, transform.rotation);
        newOrb.SetActive(true);
    }

    void orb2spawn()
    {
        Vector3 spawnPos = new Vector3(Random.Range(0f, 200f), Random.Range(0f, 200f), 0);
        GameObject newOrb = Instantiate(Orb2, spawnPos, transform.rotation);
        newOrb.SetActive(true);
    }

    void orb3spawn()
    {
        Vector3 spawnPos = new Vector3(Random.Range(0f, 200f), Random.Range(0f, 200f), 0);
        GameObject newOrb = Instantiate(Orb3, spawnPos, transform.rotation);
        newOrb.SetActive(true);
    }
}
