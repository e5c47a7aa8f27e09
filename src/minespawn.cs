/*
 * Spawns an active copy of mine at this transform when space is pressed. Because minenumber is
 * never decreased, minemax limits the total number ever spawned.
 */
using UnityEngine;

public class minespawn : MonoBehaviour {

    public int minenumber;
    public GameObject mine;
    public int minemax = 3;

	void Start () {
		
	}

    void Update()
    {
        if (Input.GetKeyDown("space") && minenumber < minemax)
        {
            minenumber += 1;
            GameObject mi = Instantiate(mine, this.transform.position, this.transform.rotation);
            mi.SetActive(true);
        }
    }
}
