/*
 * Gives the player a single push when it enters this trigger. The push is `strengthOfAttraction`
 * times the vector from this object to `attractedTo`.
 */
using UnityEngine;

public class GravityPlanet : MonoBehaviour
{
    public GameObject attractedTo;
    public float strengthOfAttraction = 5f;
   
    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.tag == "Player")
        {
            // The direction is not normalized, so a target twice as far away gives twice the
            // force.
            Vector3 direction = attractedTo.transform.position - this.transform.position;
            other.GetComponent<Rigidbody2D>().AddForce(strengthOfAttraction * direction);
        }
    }
}
