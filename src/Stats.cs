/*
 * Tracks the player's health, experience, level and upgrade points, shows them on UI scrollbars
 * and text every frame, and spends points on six upgrades that each have a limit. Update works in
 * a fixed order: it checks for death, toggles the low-health audio, handles the debug keys,
 * regenerates health after a delay, levels up, refreshes the UI, and then maps keys 1 to 6 to the
 * upgrade methods. Level, upgradepoints and spell are static, so every Stats instance shares them,
 * and Tutorial reads them. WizardSpell writes htimer when the player is hit, which delays
 * regeneration.
 */
using UnityEngine;
using UnityEngine.UI;


public class Stats : MonoBehaviour {

    public int cheatToThisLevel;
    public bool autoFire;

    public Scrollbar HealthSlider;
    public Scrollbar XPSlider;

    public Text healthNumber;
    public Text XPnumber;
    public Text LevelNum;
    public Text UpgradePointsText;

    public static int Level;

    Movement movement;

    public static WizardSpell spell;
    /// <summary>
    /// A float, so regeneration can add fractional amounts each frame.
    /// </summary>
    public float playerhealth = 100;
    public static int upgradepoints;
    public int xp;

    public string upgradeString = "0";
    public string healthString = "100";
    public float playerhealthmax = 100;

    public ParticleSystem DeathEffect;

    /// <summary>
    /// Seconds left before regeneration resumes; a spell hit resets it to healthregentime.
    /// </summary>
    public float htimer;
    public float healthregentime = 10;
    public float healthregenrate = 1;

    public AudioSource ass;
    public AudioSource ass2;

    public RectTransform healthup;
    /// <summary>
    /// Each bar width grows by 17 per upgrade, so seven upgrades give a width of 119 at a height of
    /// 15.
    /// </summary>
    float healthwidth;
    public RectTransform speedup;
    float speedwidth;
    public RectTransform damageup;
    float damagewidth;
    public RectTransform RoFup;
    float RoFwidth;
    public RectTransform BSpeedup;
    float BSpeedwidth;
    public RectTransform Regenup;
    float Regenwidth;

    int healthuptimes;
    int speeduptimes;
    int damageuptimes;
    int RoFuptimes;
    int BSpeeduptimes;
    int Regenuptimes;


    void Start () {

        // The second source starts paused. It resumes below 40 health and pauses above 45, so
        // between 40 and 45 it keeps its previous state instead of flickering at one threshold.
        ass2.Pause();

        movement = GetComponent<Movement>();
    }

    void Update () {

        

        if (playerhealth <= 0)
        {
            Death();
        }

        if (playerhealth < 40)
        {
            ass2.UnPause();
        }

        if (playerhealth > 45)
        {
            ass2.Pause();
        }

        if (Input.GetKeyDown("="))
        {
            if (Level < cheatToThisLevel)
            {
                // Each press adds 100 xp, which the level-up check below turns into exactly one
                // level in the same frame.
                xp += 100;
            }
        }

        if (Input.GetKeyDown("q"))
        {
            if (autoFire == false)
            {
                autoFire = true;
            }
            else
            {
                autoFire = false;
            }
        }

        //Regen Health
        if (htimer > 0)
        {
            htimer -= Time.deltaTime;
        }

        if (playerhealth < playerhealthmax && htimer <= 0)
        {
            // The rate is per second. For example, a rate of 1 restores 10 health in 10 seconds
            // once htimer has run out.
            playerhealth += healthregenrate * Time.deltaTime; 
        }

        //upgrade
        XPSlider.size = xp * .01f;
        XPnumber.text = xp.ToString();

        if (xp >= 100)
        {
            // Xp resets to 0 instead of having 100 subtracted, so 250 xp still yields a single
            // level.
            xp = 0;
            Level += 1;
            upgradepoints += 1;
            LevelNum.text = Level.ToString();
        }

        upgradeString = upgradepoints.ToString();
        UpgradePointsText.text = upgradeString;

        // For example, 50 health out of a maximum of 100 gives a size of 0.5.
        HealthSlider.size = playerhealth / playerhealthmax;
        healthString = playerhealth.ToString();
        healthNumber.text = healthString;

        // Keys 6 down to 1 trigger health, speed, damage, fire rate, bullet speed and
        // regeneration. Each method checks the points again, so pressing several keys in one frame
        // cannot spend points that are not there.
        if (upgradepoints > 0)
        {
            if (Input.GetKeyDown(KeyCode.Alpha6))
            {
                HealthIncrease();
            }

            if (Input.GetKeyDown(KeyCode.Alpha5))
            {
                SpeedIncrease();
            }

            if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                DamageIncrease();
            }

            if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                RoFIncrease();
            }

            if (Input.GetKeyDown(KeyCode.Alpha2))
            {                
                BullSpeedIncrease();
            }

            if (Input.GetKeyDown(KeyCode.Alpha1))
            {             
                RegenIncrease();
            }
        }
    }

    void Death()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // The 200 xp goes to whichever object carries the Player tag.
        player.GetComponent<Stats>().xp += 200;
        ParticleSystem particles = Instantiate(DeathEffect, transform.position, Quaternion.identity);
        // The spawned effect is removed after one second.
        Destroy(particles.gameObject, 1f);
        Destroy(gameObject);
    }

    public void HealthIncrease()
    {
        // All six upgrade methods follow the same pattern. Each needs a point and fewer than seven
        // earlier uses, spends one point, changes a stat, widens its bar by 17 and plays ass.
        // Health raises both the current and the maximum value, so 50/100 becomes 65/115.
        if (upgradepoints >0 && healthuptimes < 7)
        {
            healthwidth += 17;
            upgradepoints--;
            playerhealth += 15;
            playerhealthmax += 15;
            healthup.sizeDelta = new Vector2(healthwidth, 15);
            healthuptimes++;
            ass.Play();
        }
    }

    public void SpeedIncrease()
    {
        if (upgradepoints > 0 && speeduptimes < 7)
        {
            speedwidth += 17;
            upgradepoints--;
            movement.maxspeed += .75f;
            movement.speedupRate += .1f;
            speedup.sizeDelta = new Vector2(speedwidth, 15);
            speeduptimes++;
            ass.Play();
        }
    }

    public void DamageIncrease()
    {
        if (upgradepoints > 0 && damageuptimes < 7)
        {
            damagewidth += 17;
            upgradepoints--;
            // spell is static and is never assigned inside Stats, so it must already reference a
            // WizardSpell before the damage, fire-rate and bullet-speed upgrades run.
            spell.spelldamage += 3;
            damageup.sizeDelta = new Vector2(damagewidth, 15);
            damageuptimes++;
            ass.Play();
        }
    }

    public void RoFIncrease()
    {
        if (upgradepoints > 0 && RoFuptimes < 7)
        {
            RoFwidth += 17;
            upgradepoints--;
            // Seven upgrades reduce the default cooldown from 0.5 to 0.15 seconds between shots.
            spell.firerate -= .05f;
            RoFup.sizeDelta = new Vector2(RoFwidth, 15);
            RoFuptimes++;
            ass.Play();
        }
    }

    public void BullSpeedIncrease()
    {
        if (upgradepoints > 0 && BSpeeduptimes < 7)
        {
            BSpeedwidth += 17;
            upgradepoints--;
            spell.bulletspeed += 1;
            BSpeedup.sizeDelta = new Vector2(BSpeedwidth, 15);
            BSpeeduptimes++;
            ass.Play();
        }
    }

    public void RegenIncrease()
    {
        if (upgradepoints > 0 && Regenuptimes < 7)
        {
            Regenwidth += 17;
            upgradepoints--;
            // Seven upgrades take the delay from 10 to 3 seconds and the rate from 1 to 8.
            healthregentime -= 1;
            healthregenrate += 1;
            Regenup.sizeDelta = new Vector2(Regenwidth, 15);
            Regenuptimes++;
            ass.Play();
        }
    }
}
