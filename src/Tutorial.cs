/*
 * Shows tutorial prompts once the start object is hidden. The WASD prompt stays until a movement
 * key is pressed, and then the click prompt stays until the left mouse button is held. Separately,
 * once Stats.Level rises above zero, the upgrade prompt stays until a point is spent, and then
 * goodJob shows for three seconds. The boolean flags keep each prompt from coming back.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public GameObject start;
    public GameObject WASDtoMove;
    public GameObject clicktoShoot;
    public GameObject upgradePoints;
    public GameObject goodJob;

    bool moveDone;
    bool shootDone;
    bool upgradeDone;

    void Update () {
        if (start.activeSelf == false)
        {
            if (WASDtoMove.activeSelf == false && moveDone == false)
            {
                WASDtoMove.SetActive(true);
            }

            if (WASDtoMove.activeSelf == true)
            {
                if (Input.GetKeyDown("w") || Input.GetKeyDown("a") || Input.GetKeyDown("s") || Input.GetKeyDown("d"))
                {
                    WASDtoMove.SetActive(false);
                    moveDone = true;
                }
            }

            // moveDone keeps the WASD prompt hidden after it has been cleared, and shootDone keeps
            // the click prompt from coming back.
            if (WASDtoMove.activeSelf == false && moveDone == true && shootDone == false)
            {
                clicktoShoot.SetActive(true);
            }
            if (clicktoShoot.activeSelf == true && Input.GetMouseButton(0))
            {
                clicktoShoot.SetActive(false);
                shootDone = true;
            }

            if (Stats.Level > 0 && upgradeDone == false)
            {
                upgradePoints.SetActive(true);
                // Each level-up adds one level and one point, so Level can only exceed
                // upgradepoints after a point is spent. For example, level 1 with 0 points means
                // done.
                if (Stats.Level > Stats.upgradepoints)
                {
                    upgradePoints.SetActive(false);
                    goodJob.SetActive(true);
                    Destroy(goodJob, 3f);
                    upgradeDone = true;
                }
            }
        }

    }
}
