/*
 * Start-screen button that shows an outline while the mouse is over its collider. A click
 * activates the player and removes the placeholder objects and listed components. It also enables
 * AudioSources, sets the static spell to the standard shot, and hides the start screen.
 */
using UnityEngine;

public class StartScript : MonoBehaviour
{
       Vector3 mousepos;
       public GameObject outline;
       public GameObject player;  
       public GameObject plyrTODELETE;
       public GameObject start;
       public GameObject[] delete;
       public Component[] delete1;
       public Component[] enable; 
       public GameObject standardshot;
       
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        mousepos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);
        if(GetComponent<Collider2D>().bounds.Contains (mousepos))
        {
            outline.SetActive(true);
        }
        else
        {
            outline.SetActive(false); 
        }
        // The outline's active state serves as the hover test, so a click away from the button is
        // ignored.
        if(Input.GetMouseButtonDown(0) && outline.activeSelf)
        {
            player.SetActive(true);    
            Destroy(plyrTODELETE);
            for(int i = 0; i < delete.Length; i++)
            {
                Destroy(delete[i]);
            }
            for(int i = 0; i < delete1.Length; i++)
            {
                Destroy(delete1[i]);
            }
            for(int i = 0; i < enable.Length; i++)
            {
                // Each entry's GameObject must have an AudioSource, or this throws.
                enable[i].GetComponent<AudioSource>().enabled = true;
            }
            // Stats.spell is static, so the chosen spell applies wherever Stats reads it.
            Stats.spell = standardshot.GetComponent<WizardSpell>();
            start.SetActive(false);
        }
    }
}
