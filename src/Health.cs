using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Its Start and Update bodies are empty, so this component has no effect.
/// </summary>
public class Health : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
