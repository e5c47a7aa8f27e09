/*
 * Menu button that shows its outline while the mouse is over its collider and reacts to a left
 * click. A click can quit, load the scene `leveltoLoad`, or, for a level switcher, change which
 * level the play button will load. The flags are checked independently, so one button can do
 * several of these.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Button : MonoBehaviour
{
    
    Vector3 mousePos;
    public GameObject outline;
    public bool quitbutton, playbutton, levelSwitcher;
    public GameObject playButton;
    public int leveltoLoad;
    public bool clicked;
    public GameObject[] menuDisable;
    public GameObject[] otherENABLE;
    public GameObject[] highlights;

    // Update is called once per frame
    void Update()
    {
        mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        // The mouse position is tested against the collider's bounds as given, with no camera
        // conversion.
        if( GetComponent<Collider2D>().bounds.Contains (mousePos)) 
        {
            outline.SetActive(true);
            if(Input.GetMouseButtonDown(0))
            {
                buttonClick();
            }
        }
        else
        {
            outline.SetActive(false);
        }
    }

    void buttonClick()
    {
        if(quitbutton)
        {
            Application.Quit();
        }
        if(playbutton)
        {
            SceneManager.LoadScene(leveltoLoad);
        }
        if(levelSwitcher)
        {   
            // The level is stored on the play button, so the next play click loads the chosen
            // level.
            playButton.GetComponent<Button>().leveltoLoad = leveltoLoad;
            // The highlight at index leveltoLoad-1 turns on, and one neighbour turns off. For
            // level 1, index 0 turns on and index 1 turns off. For level 2, index 1 turns on and
            // index 0 turns off.
            highlights[leveltoLoad-1].gameObject.SetActive(true);
            if(leveltoLoad == 2)
            {
                highlights[leveltoLoad-2].gameObject.SetActive(false);
            }
            else
            {
                highlights[leveltoLoad].gameObject.SetActive(false);
            }
           
        }
        else
        {
            // Every button that is not a level switcher, including quit and play buttons, hides
            // menuDisable and shows otherENABLE while clicked is false.
            if(clicked == false)
            {
            for (int i = 0; i < menuDisable.Length; i++)
            {
            menuDisable[i].SetActive(false);
            }
            for (int i = 0; i < otherENABLE.Length; i++)
                {
            otherENABLE[i].SetActive(true);
                }
            }
            
        }
       
    }
}
