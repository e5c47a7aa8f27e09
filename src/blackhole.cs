using UnityEngine;

/// <summary>
/// Shrinks a player who stays inside, then moves them to the paired black hole after howLongInBH
/// seconds.
/// </summary>
public class blackhole : MonoBehaviour
{
    public GameObject blackholeSpinner;
    public Vector3 spinSpeed;
    public GameObject otherBlackhole;
    public Vector2 timer;
    public float howLongInBH;
    public bool teleported;

    void Update()
    {
        blackholeSpinner.transform.Rotate(spinSpeed);
    }

    void OnTriggerEnter2D(Collider2D coll)      //Start Timer
    {
        if (coll.gameObject.tag == "Player")
        {
            // Entry time is kept in timer.x, and time inside in timer.y.
            timer.x = Time.time;
        }
    }

    void OnTriggerStay2D(Collider2D coll)        //Check for how long the player has been in. If true then teleport
    {
        if(coll.gameObject.tag == "Player")
        {
            timer.y = Time.time - timer.x;

            coll.gameObject.transform.localScale -= new Vector3(0.005f, 0.005f, 0f);        //Make the player small

            if (timer.y > howLongInBH)
            {
                // Arriving inside otherBlackhole's trigger starts that hole's timer, so staying
                // there sends the player back.
                coll.gameObject.transform.position = otherBlackhole.transform.position;
                timer.y = 0f;
                //Make player big
                coll.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            
        }
    }

    void OnTriggerExit2D(Collider2D coll)        //if player exits before timer is up
    {
        if (coll.gameObject.tag == "Player")
        {
            timer.y = 0f;
            // Leaving early also restores full scale.
            coll.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

}
