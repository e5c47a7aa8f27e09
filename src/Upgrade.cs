/*
 * Runs an upgrade panel that plays UpgradeSlideIn once when Stats.Level equals levelnum. Every
 * frame it tests the mouse against up to three 2D collider bounds, highlights the matching
 * outline, and on a click activates that entry of upgradeObjects and slides the panel out. Unless
 * finalUP is set, the keys i, o and p select exactly one of the three objects. The three arrays
 * correspond by index.
 */
using UnityEngine;

public class Upgrade : MonoBehaviour {

    public GameObject[] upgradeObjects;
    public GameObject[] upgradeCols;
    public GameObject[] upgradeOutlines;
    public bool playedT1;
    public bool playedT2;
    public int levelnum;
    public bool finalUP;

    Vector3 mousePos;

    void Update () {

        // playedT1 stops the animation from restarting every frame while the level stays at
        // levelnum.
        if (Stats.Level == levelnum && playedT1 == false)
        {
            GetComponent<Animation>().Play("UpgradeSlideIn");
            playedT1 = true;
        }

        // The mouse position is in screen pixels and is compared with the bounds without any
        // camera conversion. A hit therefore registers only when the collider bounds use the same
        // pixel coordinates.
        mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

        Bounds bnds = upgradeCols[0].GetComponent<Collider2D>().bounds;
        if (bnds.Contains(mousePos))
        {
            upgradeOutlines[0].SetActive(true);
            if (Input.GetMouseButtonDown(0))
            {
                upgrade(0);
            }
        }
        else
        {
            upgradeOutlines[0].SetActive(false);
        }
        // A single collider means only index 0 is checked; otherwise indices 1 and 2 are both
        // expected.
        if (upgradeCols.Length > 1)
        {
            Bounds bnds2 = upgradeCols[1].GetComponent<Collider2D>().bounds;
            if (bnds2.Contains(mousePos))
            {
                upgradeOutlines[1].SetActive(true);
                if (Input.GetMouseButtonDown(0))
                {
                    upgrade(1);
                }
            }
            else
            {
                upgradeOutlines[1].SetActive(false);
            }
            Bounds bnds3 = upgradeCols[2].GetComponent<Collider2D>().bounds;
            if (bnds3.Contains(mousePos))
            {
                upgradeOutlines[2].SetActive(true);
                if (Input.GetMouseButtonDown(0))
                {
                    upgrade(2);
                }
            }
            else
            {
                upgradeOutlines[2].SetActive(false);
            }
        }
        if (finalUP == false)
        {
            if (Input.GetKeyDown("i"))
            {
                upgradeObjects[0].SetActive(true);
                upgradeObjects[1].SetActive(false);
                upgradeObjects[2].SetActive(false);

            }

            if (Input.GetKeyDown("o"))
            {
                upgradeObjects[0].SetActive(false);
                upgradeObjects[1].SetActive(true);
                upgradeObjects[2].SetActive(false);

            }

            if (Input.GetKeyDown("p"))
            {
                upgradeObjects[0].SetActive(false);
                upgradeObjects[1].SetActive(false);
                upgradeObjects[2].SetActive(true);
            }
        }
    }
    void upgrade(int upgradeNumber)
    {
        Debug.Log(upgradeNumber);
        // Activates the chosen object without deactivating the others, unlike the i, o and p keys.
        upgradeObjects[upgradeNumber].gameObject.SetActive(true);
        GetComponent<Animation>().Play("UpgradeSlideOut");
    }
}
