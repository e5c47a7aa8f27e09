using UnityEngine;

/// <summary>
/// Rotates this object about z so its local x axis points at the mouse.
/// </summary>
public class Aim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate ()
    {
        // look at mouse position

        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        // Atan2 takes y first; a mouse straight above gives 90 degrees.
        float rotZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(0, 0, rotZ);
    }
}
