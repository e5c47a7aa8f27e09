using UnityEngine;

/// <summary>
/// A comrade pickup: shows a prompt while the player is nearby and, on E, marks the player as
/// carrying the comrade.
/// </summary>
public class HelpComrade : MonoBehaviour
{
     public GameObject prsE;
     private void OnTriggerEnter2D(Collider2D coll) {
         if(coll.gameObject.tag == "Player")
         {
             prsE.SetActive(true);
         }
     }
        private void OnTriggerExit2D(Collider2D coll) {
          if(coll.gameObject.tag == "Player")
         {
             prsE.SetActive(false);
         }
            
        }
        private void OnTriggerStay2D(Collider2D coll) {
            if(coll.gameObject.tag == "Player")
            {
                // GetKeyDown inside a stay callback only works if the press lands on a physics
                // step where the player is inside the trigger.
                if(Input.GetKeyDown("e"))
                {
                    // The player must carry PlayerTimeTrialScript; a base checks this flag to
                    // finish the time trial.
                    coll.gameObject.GetComponent<PlayerTimeTrialScript>().hasComrade = true;
                    // The prompt is destroyed too, since the exit callback will not run after this
                    // object is gone.
                    Destroy(prsE);
                    Destroy(gameObject);
                }
            }
        }
}
