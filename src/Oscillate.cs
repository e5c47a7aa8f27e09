using UnityEngine;

/// <summary>
/// Makes the scale pulse by tiny amounts each frame.
/// </summary>
public class Oscillate : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Adding a sine each frame makes scale accumulate, so the size depends on frame rate.
        transform.localScale += new Vector3(Mathf.Sin(Time.time*10) *.001f, Mathf.Sin(Time.time*10) * .001f, 0);
    }
}
