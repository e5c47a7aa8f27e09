/*
 * Refills the player's health when it enters this base. In a time trial, it also sets
 * TimeTrial.win when the player carries a comrade.
 */
using UnityEngine;

public class PlayerBases : MonoBehaviour
{
    public bool isTimeTrial;
    private void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "Player")
        {
            // Adding max minus current sets health to max. For example, 30 of 100 gains 70.
            col.gameObject.GetComponent<Stats>().playerhealth += col.gameObject.GetComponent<Stats>().playerhealthmax - col.gameObject.GetComponent<Stats>().playerhealth;
            if(isTimeTrial)
            { 
                if(col.gameObject.GetComponent<PlayerTimeTrialScript>().hasComrade == true)
                {
                    // LeaderBoard reads this static flag to record the final time.
                    TimeTrial.win = true;
                }
            }
        }
    }
}
