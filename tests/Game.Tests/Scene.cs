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
        p.AddComponent<Collider2D>();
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

    // The main camera at (0, 0, -10): the screen's centre, 60 pixels to a world unit.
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

    public static void Tap(string key)
    {
        Input.Press(key);
        Engine.Run();
        Input.Release(key);
    }

    public static void Is(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.ToString(), actual.ToString());
    }

    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// An inactive orb, player, mine and grunt, and an active enemy that stands still, each with a
    /// Rigidbody2D and its tag.
    /// </summary>
    public static (OrbPoints orb, Stats player, Mine mine, Grunt grunt, AI enemy) Targets()
    {
        OrbPoints orb = Make("Orb", "Orb", false).AddComponent<OrbPoints>();
        Stats player = Make("Player", "Player", false).AddComponent<Stats>();
        Mine mine = Make("Mine", "Mine", false).AddComponent<Mine>();
        Grunt grunt = Make("Grunt", "Grunt", false).AddComponent<Grunt>();
        AI enemy = Make("Enemy", "Enemy").AddComponent<AI>();
        enemy.health = 100;
        foreach (Component c in new Component[] { orb, player, mine, grunt, enemy })
        {
            c.gameObject.AddComponent<Rigidbody2D>();
        }
        return (orb, player, mine, grunt, enemy);
    }

    /// <summary>
    /// Delivers one particle hit from the weapon to each of the targets, the enemy at (3, 4), and
    /// returns what is left: the orb's hit flag and health, the player's health and htimer, then the
    /// mine's, the grunt's and the enemy's health.
    /// </summary>
    public static (bool, float, float, float, float, float, float) HitAll(Component weapon)
    {
        var (orb, player, mine, grunt, enemy) = Targets();
        enemy.transform.position = new Vector3(3, 4, 0);
        foreach (Component t in new Component[] { orb, player, mine, grunt, enemy })
        {
            weapon.gameObject.SendMessage("OnParticleCollision", t.gameObject);
        }
        return (orb.HitByPlayer, orb.OrbHealth, player.playerhealth, player.htimer, mine.minehealth, grunt.grunthealth, enemy.health);
    }

    public static T Template<T>(string name, string tag) where T : Component, new()
    {
        GameObject g = Make(name, tag, false);
        g.AddComponent<AudioSource>();
        g.AddComponent<Rigidbody2D>();
        return g.AddComponent<T>();
    }
}
