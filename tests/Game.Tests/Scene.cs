using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from an empty scene and builds the parts that the tests share.
/// </summary>
static class Scene
{
    public static void Reset()
    {
        Engine.Reset();
        Stats.Level = 0;
        Stats.upgradepoints = 0;
        Stats.spell = null;
        TimeTrial.win = false;
        TimeTrial.minutes = 0;
        TimeTrial.seconds = 0;
    }

    public static GameObject Make(string name, string tag = "Untagged", bool active = true, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        g.SetActive(active);
        if (parent != null)
        {
            g.transform.parent = parent.transform;
        }
        return g;
    }

    /// <summary>
    /// The player, tagged "Player", with Rigidbody2D, Movement, PlayerTimeTrialScript and Stats with
    /// its HUD.
    /// </summary>
    public static Stats Player()
    {
        GameObject p = Make("Player", "Player");
        p.AddComponent<Rigidbody2D>();
        p.AddComponent<Movement>();
        p.AddComponent<PlayerTimeTrialScript>();
        Stats s = p.AddComponent<Stats>();
        s.ass = p.AddComponent<AudioSource>();
        s.ass2 = Make("Low Health Sound").AddComponent<AudioSource>();
        s.HealthSlider = p.AddComponent<Scrollbar>();
        s.XPSlider = p.AddComponent<Scrollbar>();
        s.healthNumber = p.AddComponent<Text>();
        s.XPnumber = p.AddComponent<Text>();
        s.LevelNum = p.AddComponent<Text>();
        s.UpgradePointsText = p.AddComponent<Text>();
        s.healthup = p.AddComponent<RectTransform>();
        s.speedup = p.AddComponent<RectTransform>();
        s.damageup = p.AddComponent<RectTransform>();
        s.RoFup = p.AddComponent<RectTransform>();
        s.BSpeedup = p.AddComponent<RectTransform>();
        s.Regenup = p.AddComponent<RectTransform>();
        s.DeathEffect = Make("Player Death", "Effect").AddComponent<ParticleSystem>();
        return s;
    }

    /// <summary>
    /// The main camera at (0, 0, -10): the screen's centre, 60 pixels to a world unit.
    /// </summary>
    public static Camera Camera()
    {
        GameObject c = Make("Main Camera", "MainCamera");
        c.transform.position = new Vector3(0, 0, -10);
        return c.AddComponent<Camera>();
    }

    public static void Mouse(float worldX, float worldY)
    {
        Input.mousePosition = new Vector3(400 + worldX * 60, 300 + worldY * 60, 0);
    }

    /// <summary>
    /// Presses a key, runs a frame and releases it.
    /// </summary>
    public static void Tap(string key)
    {
        Input.Press(key);
        Engine.Run();
        Input.Release(key);
    }

    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
