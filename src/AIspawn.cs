/*
 * Spawns a human or alien AI at this object's position whenever the matching ship reference is
 * gone, with spawnNum as the count of spawns left; the human check wins when both are gone.
 */
using UnityEngine;

public class AIspawn : MonoBehaviour
{
    public GameObject humanAI;
    public GameObject AlienAI;
    private GameObject ai;
    public bool humanspawn;
    public GameObject phumanship;
    public GameObject palienship;
    public int spawnNum;
    private float timer;
    public float spawnTime = 8;

    void Spawn()
    {

        if (humanspawn)
        {
            ai = Instantiate(humanAI, gameObject.transform.position, gameObject.transform.rotation);
        }
        else
        {
            ai = Instantiate(AlienAI, gameObject.transform.position, gameObject.transform.rotation);
        }
        
    }

    void Update()
    {
        if (phumanship == null && spawnNum != 0)
        {
            humanspawn = true;
            Spawn();
            spawnNum--;
        }
        else if (palienship == null && spawnNum != 0)
        {
            humanspawn = false;
            Spawn();
            spawnNum--;
        }

        // With the count spent, waiting starts only after the last spawned AI is destroyed, and
        // spawnTime seconds later one more spawn is allowed.
        if(spawnNum == 0)
        {
            if(ai == null)
            {
                timer += Time.deltaTime;
                if(timer > spawnTime)
                {
                    spawnNum++;
                    timer = 0;
                }
            }
            
        }
    }
}
