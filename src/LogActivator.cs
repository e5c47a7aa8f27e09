using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds log references and a name; its trigger callbacks do nothing.
/// </summary>
public class LogActivator : MonoBehaviour
{
     public GameObject[] logs;
    public GameObject theLog;
    public string nname;
    // Start is called before the first frame update
    void Start()
    {   
    }

    void OnTriggerEnter2D (Collider2D col)
    {
    }

    void OnTriggerExit2D (Collider2D col)
    {
    }
}
