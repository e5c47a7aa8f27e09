/*
 * While TimeTrial.win is set, places the final time into three slots, and larger minute:second
 * values rank higher. A qualifying time shifts the lower slots down, and each changed slot's text
 * is rewritten as m:ss.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoard : MonoBehaviour
{
    public Vector2 one;
    public Text oneText; 
    public Vector2 two;
    public Text twoText;
    public Vector2 three;
    public Text threeText;
    public Vector2 finalTime;

    // Update is called once per frame
    void Update()
    {   
        // The code runs every frame while win stays true. After one insert the time equals a slot,
        // so later frames change nothing.
        if(TimeTrial.win)
        {
        finalTime.x = TimeTrial.minutes; 
        finalTime.y = TimeTrial.seconds;
        
        // The outer test admits ties, and the inner test skips exact ties. This keeps the repeated
        // frames from shifting the board again.
        if(finalTime.x > one.x || finalTime.x == one.x && finalTime.y >= one.y)
        {   
            if(finalTime.x == one.x)
            {
                if(finalTime.y > one.y)
                {
                    three = two;
                    // {1:00} pads seconds, so 3 minutes 7 seconds shows as 3:07.
                    threeText.text = string.Format("{0:0}:{1:00}", three.x, three.y);
                    two = one;
                    twoText.text = string.Format("{0:0}:{1:00}", two.x, two.y);
                    one = finalTime;
                    oneText.text = string.Format("{0:0}:{1:00}", one.x, one.y);
                }
            }
            else
            {
                three = two;
                threeText.text = string.Format("{0:0}:{1:00}", three.x, three.y);
                two = one;
                twoText.text = string.Format("{0:0}:{1:00}", two.x, two.y);
                one = finalTime;
                oneText.text = string.Format("{0:0}:{1:00}", one.x, one.y);
            }
            
        }
        else if(finalTime.x > two.x || finalTime.x == two.x && finalTime.y >= two.y)
        {
            if(finalTime.x == two.x)
            {
                if(finalTime.y > two.y)
                {
                    three = two;
                    threeText.text = string.Format("{0:0}:{1:00}", three.x, three.y);
                    two = finalTime;
                    twoText.text = string.Format("{0:0}:{1:00}", two.x, two.y);
                }
            }
            else
            {
                three = two;
                threeText.text = string.Format("{0:0}:{1:00}", three.x, three.y);
                two = finalTime;
                twoText.text = string.Format("{0:0}:{1:00}", two.x, two.y);
            }
            
        }
        else if(finalTime.x > three.x || finalTime.x == three.x && finalTime.y >= three.y)
        {
            if(finalTime.x == three.x)
            {
                if(finalTime.y > three.y)
                {
                    three = finalTime;
                    threeText.text = string.Format("{0:0}:{1:00}", three.x, three.y);
                }
            }
            else
            {
                three = finalTime;
                threeText.text = string.Format("{0:0}:{1:00}", three.x, three.y);
            }
            
        }   
     }
    }
}
