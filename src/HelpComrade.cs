/*
 * Shows the `prsE` prompt while the player is inside this trigger. Pressing E there sets the
 * player's `hasComrade` flag, which PlayerBases checks to win a time trial. It then removes the
 * prompt and this object.
 */
using UnityEngine;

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
                // GetKey, since a stay callback runs on physics steps, not on the frame of the press.
                if(Input.GetKey("e"))
                {
                    // The player object must have a PlayerTimeTrialScript, or this line throws.
                    coll.gameObject.GetComponent<PlayerTimeTrialScript>().hasComrade = true;
                    Destroy(prsE);
                    Destroy(gameObject);
                }
            }
        }
}
