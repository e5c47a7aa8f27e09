/*
 * Counts down startTime seconds from the moment the existing player object (pHS or pAS) becomes
 * active, and shows the remaining time as m:ss. The lose text appears when the player's health
 * reaches zero or time runs out. The static win flag is set outside this file; while it is true,
 * Win shows the win UI, destroys savecom and timeee, and switches audio and renderers in disable
 * according to which player object exists. timer.x holds the start time and timer.y the elapsed
 * time.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeTrial : MonoBehaviour {

    public Text timeText;
    public GameObject pHS;
    public GameObject pAS;

    public float startTime = 5;
    public Vector2 timer;

    public static bool win;
    public GameObject winText;
    public GameObject loseText;
    public GameObject finalTime;
    public string niceTime;
    public GameObject savecom;
    public GameObject timeee;

    public static int seconds;
    public static int minutes;

    /// <summary>
    /// Entries 0 to 2 are used when pAS exists and entries 3 to 5 otherwise.
    /// </summary>
    public Component[] disable;

    void Win()
    {
        winText.SetActive(true);
        finalTime.SetActive(true);
        Destroy(savecom);
        Destroy(timeee);

        if (pAS != null)
        {
            disable[0].GetComponent<AudioSource>().enabled = false;
            disable[1].GetComponent<Renderer>().enabled = false;
            disable[2].GetComponent<Renderer>().enabled = true;
        }
        else
        {
            disable[3].GetComponent<AudioSource>().enabled = false;
            disable[4].GetComponent<Renderer>().enabled = false;
            disable[5].GetComponent<Renderer>().enabled = true;
        }
    }

    void Lose()
    {
        loseText.SetActive(true);
    }


    void Update () {

        if (win == true)
        {
            Win();
            // Copies the time once, while the text is still "0". Elapsed time stops updating once
            // win is true, so niceTime stays frozen.
            if (finalTime.GetComponent<Text>().text == "0")
            {
                finalTime.GetComponent<Text>().text = niceTime;
            }
            
        }


        if (!win && (GameObject.FindGameObjectWithTag("Player").GetComponent<Stats>().playerhealth <= 0 || timer.y >= startTime))
        {
            Lose();
        }

        if (!win && (pHS == null && pAS.gameObject.activeSelf == true || pAS == null && pHS.gameObject.activeSelf == true))
        {
            // A zero timer.x means the countdown has not started, so Time.time is recorded only
            // once.
            if (timer.x == 0)
            {
                timer.x = Time.time;
            }
            timer.y = Time.time - timer.x;
        }

        // For example, startTime 90 with 25.4 seconds elapsed leaves 64.6, which gives minutes 1
        // and seconds 4, shown as "1:04".
        minutes = Mathf.FloorToInt((startTime - timer.y) / 60);
        seconds = Mathf.FloorToInt((startTime - timer.y) - (minutes * 60));
        niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);
        if (timeText != null)
        {
            timeText.text = niceTime;
        }
        
	}
}
