/*
 * While the player stays in this trigger, applies a force each physics step.
 */
using UnityEngine;

public class Planet : MonoBehaviour
{
    public float pullSpeed;
    private void OnTriggerStay2D(Collider2D other) 
    {   
        Debug.Log("here");
        if(other.tag=="Player")
	    {
        Debug.Log("here");
        Vector3 playerDifference = other.gameObject.transform.position - transform.position;

        // The force is pullSpeed times the vector from planet to player. A positive value pushes
        // the player away, a negative one pulls it in, and the force grows with distance.
        other.GetComponent<Rigidbody2D>().AddForce(pullSpeed * playerDifference);

        }
    }
}
