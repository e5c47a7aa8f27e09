/*
 * Runs a spinning settings gear that grows while the pointer is over its collider. A click there
 * toggles the open flag that drives the bars animator, and ExitClicked loads the scene at build
 * index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Gear : MonoBehaviour
{
    private Vector3 mousePos;

    public bool open;
    public GameObject bars;
    Animator anim;
    int openStateHash;

    public GameObject barPos;

    public Slider volumeSlider;
    public AudioSource volumeAudio;

    void Start()
    {
        anim = bars.GetComponent<Animator>();
        // Snaps the bars to the barPos marker before any animation plays.
        bars.transform.position = barPos.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        // Sent every frame, so a click's toggle reaches the animator on the next Update.
        anim.SetBool("Open", open);
        transform.Rotate(0, 0, 1);

        if (GetComponent<Collider2D>().bounds.Contains(mousePos))
        {
            transform.localScale = new Vector3(1.2f, 1.2f, 0);      // Make bigger when mouse is hovering

            if (Input.GetMouseButtonDown(0))
            {
                if (open == false)
                {
                    openMenu();
                }
                else if (open == true)
                {
                    closeMenu();
                }
            }
        }
        else
        {
            transform.localScale = new Vector3(1, 1, 0);
        }
    }

    void openMenu()
    {
        open = true;
    }

    void closeMenu()
    {
        open = false;
    }

    // Brings player to main menu
    public void ExitClicked()
    {
        SceneManager.LoadScene(0);
    }
}
