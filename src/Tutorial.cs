using UnityEngine;

/// <summary>
/// Shows one hint at a time: move, then shoot, then spend an upgrade point.
/// </summary>
public class Tutorial : MonoBehaviour {

    public GameObject start;
    public GameObject WASDtoMove;
    public GameObject clicktoShoot;
    public GameObject upgradePoints;
    public GameObject goodJob;

    bool done;
    bool done2;
    bool done3;

    void Update () {
        if (start.activeSelf == false)
        {
            if (WASDtoMove.activeSelf == false && done == false)
            {
                WASDtoMove.SetActive(true);
            }

            if (WASDtoMove.activeSelf == true)
            {
                if (Input.GetKeyDown("w") || Input.GetKeyDown("a") || Input.GetKeyDown("s") || Input.GetKeyDown("d"))
                {
                    WASDtoMove.SetActive(false);
                    done = true;
                }
            }

            if (WASDtoMove.activeSelf == false && done == true && done2 == false)
            {
                clicktoShoot.SetActive(true);
            }
            if (clicktoShoot.activeSelf == true && Input.GetMouseButton(0))
            {
                clicktoShoot.SetActive(false);
                done2 = true;
            }

            // Level above the points left means at least one point has been spent, so the hint is
            // done.
            if (Stats.Level > 0 && done3 == false)
            {
                upgradePoints.SetActive(true);
                if (Stats.Level > Stats.upgradepoints)
                {
                    upgradePoints.SetActive(false);
                    goodJob.SetActive(true);
                    Destroy(goodJob, 3f);
                    done3 = true;
                }
            }
        }

    }
}
