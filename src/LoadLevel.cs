using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Immediately switches to the scene with build index leveltoload when this object starts.
/// </summary>
public class LoadLevel : MonoBehaviour
{
    public int leveltoload;
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.LoadScene(leveltoload);
    }

}
