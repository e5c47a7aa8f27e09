/*
 * Builds the game's main scene by hand from its scripts, plays it with scripted keys and mouse,
 * then prints the outcome. Make and Add create the objects. Main wires up the camera, the player
 * with its stats and UI pieces, the hidden ship and its gun, the start button, three orb templates
 * for the spawner and an enemy. It then calls Engine.Run between input changes. The input steps
 * are ordered: the start click comes first, then flying, shooting, the level cheat, an upgrade key
 * and the orb kill. The last lines report positions, stats, shots and orb counts.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game's main scene: builds it from the scripts, runs it with
/// scripted input and prints what came of it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Sets the tag and the active state before parenting. A parent puts the new object under its
    /// transform, so the Ship made inactive under Player below moves with the player. The defaults
    /// give an active, Untagged root object.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged", bool active = true)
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
    /// Gives each UI piece or effect its own fresh root object, named for it, and returns the
    /// component, so each Stats field below points at a separate object.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    public static void Main()
    {
        Engine.Reset();
        GameObject camera = Make("Main Camera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        // A damp of 0.1 moves the camera a tenth of the way toward the player each step, in the
        // same way as the 0.5 damp traced in PlayerTests.
        camera.AddComponent<CameraFollow>().damp = 0.1f;

        GameObject player = Make("Player", tag: "Player");
        Rigidbody2D body = player.AddComponent<Rigidbody2D>();
        body.drag = 1;
        player.AddComponent<PlayerTimeTrialScript>();
        Movement movement = player.AddComponent<Movement>();
        movement.speedupRate = 0.5f;
        movement.maxspeed = 10;
        Stats stats = player.AddComponent<Stats>();
        // With cheatToThisLevel at 5, the single = press further down lifts the level by one and
        // never past 5.
        stats.cheatToThisLevel = 5;
        stats.ass = player.AddComponent<AudioSource>();
        stats.ass2 = Add<AudioSource>("Low Health Sound");
        stats.HealthSlider = Add<Scrollbar>("Health Bar");
        stats.XPSlider = Add<Scrollbar>("XP Bar");
        stats.healthNumber = Add<Text>("Health Number");
        stats.XPnumber = Add<Text>("XP Number");
        stats.LevelNum = Add<Text>("Level");
        stats.UpgradePointsText = Add<Text>("Upgrade Points");
        stats.healthup = Add<RectTransform>("Health Upgrade Bar");
        stats.speedup = Add<RectTransform>("Speed Upgrade Bar");
        stats.damageup = Add<RectTransform>("Damage Upgrade Bar");
        stats.RoFup = Add<RectTransform>("Fire Rate Upgrade Bar");
        stats.BSpeedup = Add<RectTransform>("Bullet Speed Upgrade Bar");
        stats.Regenup = Add<RectTransform>("Regen Upgrade Bar");
        stats.DeathEffect = Add<ParticleSystem>("Player Death Effect");

        // The flying ship starts inactive under Player, and the start button's player field turns
        // it on once clicked.
        GameObject ship = Make("Ship", player, active: false);
        GameObject gun = Make("Gun", ship);
        gun.transform.position = new Vector3(0, 0.5f, 0);
        ParticleSystem shots = gun.AddComponent<ParticleSystem>();
        WizardSpell spell = gun.AddComponent<WizardSpell>();
        spell.rb = body;
        spell.ass = gun.AddComponent<AudioSource>();

        StartScript start = Make("Start Button").AddComponent<StartScript>();
        start.transform.position = new Vector3(400, 300, 0);
        // The collider is 200 by 80, centred on the button at (400, 300), so it spans x 300 to 500
        // and y 260 to 340. The click at (420, 310) below lands inside it.
        start.gameObject.AddComponent<Collider2D>().size = new Vector2(200, 80);
        start.outline = Make("Start Outline", active: false);
        start.player = ship;
        start.plyrTODELETE = Make("Menu Ship");
        start.start = start.gameObject;
        start.delete = new[] { Make("Title") };
        // The camera's Animation goes into delete1, which the start click destroys, as MenuTests
        // checks.
        start.delete1 = new Component[] { camera.AddComponent<Animation>() };
        start.enable = new Component[] { Add<AudioSource>("Music") };
        start.standardshot = gun;

        OrbSpawner spawner = Make("Orb Spawner").AddComponent<OrbSpawner>();
        ParticleSystem orbDeath = Add<ParticleSystem>("Orb Death Effect");
        // All three orbs are made inactive and tagged Orb, and they share one death effect.
        spawner.Orb1 = MakeOrb("LowOrb 1", player, spawner, orbDeath);
        spawner.Orb2 = MakeOrb("MedOrb", player, spawner, orbDeath);
        spawner.Orb3 = MakeOrb("HighOrb", player, spawner, orbDeath);

        GameObject enemy = Make("Enemy", tag: "Enemy");
        enemy.transform.position = new Vector3(30, 30, 0);
        enemy.AddComponent<Rigidbody2D>().drag = 1;
        AI ai = enemy.AddComponent<AI>();
        ai.health = 100;
        ai.speed = 5;
        ai.howMuchtimeForOneDirection = 2;
        ai.randomSpacificForWander = 45;
        // The enemy's gun is a child so that it follows the enemy, and its particle system becomes
        // the AI's ps.
        ai.AIgun = Make("Enemy Gun", enemy);
        ai.ps = ai.AIgun.AddComponent<ParticleSystem>();
        ai.DeathEffect = Add<ParticleSystem>("Enemy Death Effect");

        // Runs one frame with nothing pressed, then one frame with the left button held over the
        // start button.
        Engine.Run();
        Input.mousePosition = new Vector3(420, 310, 0);
        Input.Press("mouse 0");
        Engine.Run();
        // W and D held together for 100 frames fly up and to the right. The mouse is then held for
        // another 100 frames while the keys are still down.
        Input.Release("mouse 0");
        Input.Press("w");
        Input.Press("d");
        Engine.Run(100);
        Input.Press("mouse 0");
        Engine.Run(100);
        Input.Release("mouse 0");
        Input.Release("w");
        Input.Release("d");
        // = raises the level by one, within cheatToThisLevel. 6 is the health upgrade key, which,
        // as PlayerTests shows, spends a point only if there is one.
        Input.Press("=");
        Engine.Run();
        Input.Release("=");
        Input.Press("6");
        Engine.Run();
        Input.Release("6");

        // Indexing needs at least one object tagged Orb to be found by now, or it throws. The
        // count is taken before the kill loop.
        GameObject orb = GameObject.FindGameObjectsWithTag("Orb")[0];
        int orbsBefore = GameObject.FindGameObjectsWithTag("Orb").Length;
        // Repeats a particle hit on the first orb, one frame each, until the orb compares equal to
        // null, which Unity's Object equality gives once the orb is destroyed.
        while (orb != null)
        {
            gun.SendMessage("OnParticleCollision", orb);
            Engine.Run();
        }
        int orbsAfterKill = GameObject.FindGameObjectsWithTag("Orb").Length;
        // The last count is taken after 300 more frames, so it reflects any respawn in that time.
        Engine.Run(300);

        // Speed is the body's velocity magnitude to two decimals. Shots fired is the gun's count
        // of live particles, not a running total.
        System.Console.WriteLine($"player position {player.transform.position}, speed {body.velocity.magnitude:0.00}");
        System.Console.WriteLine($"health {stats.playerhealth}/{stats.playerhealthmax}, XP {stats.xp}, level {Stats.Level}, upgrade points {Stats.upgradepoints}");
        System.Console.WriteLine($"shots fired {shots.particleCount}, start button shown {start.gameObject.activeSelf}, camera at {camera.transform.position}");
        System.Console.WriteLine($"orbs alive: {orbsBefore} before the kill, {orbsAfterKill} after it, {GameObject.FindGameObjectsWithTag("Orb").Length} after the respawn");
        System.Console.WriteLine($"enemy at {enemy.transform.position}, scene loaded {UnityEngine.SceneManagement.SceneManager.loadedScene}");
    }

    static GameObject MakeOrb(string name, GameObject player, OrbSpawner spawner, ParticleSystem death)
    {
        GameObject orb = Make(name, tag: "Orb", active: false);
        OrbPoints points = orb.AddComponent<OrbPoints>();
        points.player = player;
        points.Orbspawn = spawner.gameObject;
        points.DeathEffect = death;
        return orb;
    }
}
