/*
 * Fades the sprite's alpha along sin(2·time), which repeats about every 3.14 seconds.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
    private void Update()
    {
        Color color = transform.GetComponent<SpriteRenderer>().color;
        color.a = Mathf.Sin(Time.time * 2f);
        transform.GetComponent<SpriteRenderer>().color = color;
        
    }
}
