using UnityEngine;

/// <summary>
/// Spawns grunts on space and caps how many are alive; grunts decrement gruntnumber themselves when
/// they die.
/// </summary>
public class GruntSpawn : MonoBehaviour
{
    public int gruntnumber;
    public GameObject grunt;
    public int gruntmax = 3;
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("space"))
        {
            // With gruntmax 3, a fourth press does nothing until one of the three has died.
            if(gruntnumber < gruntmax)
            {
               GameObject gru = Instantiate (grunt, transform.position, transform.rotation);
               // Activated explicitly so the template can sit disabled in the scene.
               gru.SetActive(true);
               gruntnumber++;
            }
            
        } 
    }
}
