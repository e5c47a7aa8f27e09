/*
 * Tests each player weapon by building it on a fresh object, driving it through simulated input
 * and engine steps, and checking its particle output, sound and knockback. Every test starts from
 * a scene emptied by the constructor, and the tests read results from the same Scene, Engine and
 * Input helpers. Scene.HitAll returns a seven-value tuple for each weapon, and the test compares
 * it whole, so any change in what that weapon's hits do fails the test. The spawned weapons, mines
 * and grunts are built from template objects, and their spawner counters are checked as their
 * instances die.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The player's weapons: how each fires and what its hits do.
/// </summary>
public class WeaponTests
{
    public WeaponTests()
    {
        // xUnit creates a new instance for every test, so this reset runs before each one and no
        // objects carry over between tests.
        Scene.Reset();
    }

    /// <summary>
    /// Builds a bare weapon. The new object takes the weapon type's name, and it gets a
    /// ParticleSystem and an AudioSource before the weapon component, so both exist from the moment
    /// the weapon is attached.
    /// </summary>
    static T Weapon<T>() where T : Component, new()
    {
        GameObject g = Scene.Make(typeof(T).Name);
        g.AddComponent<ParticleSystem>();
        g.AddComponent<AudioSource>();
        return g.AddComponent<T>();
    }

    [Fact]
    public void WizardSpellAimsFiresOncePerFirerateWithKnockbackAndHits()
    {
        Scene.Camera();
        Stats stats = Scene.Player();
        WizardSpell spell = Weapon<WizardSpell>();
        spell.transform.position = new Vector3(0, 1, 0);
        // The knockback target is the player's body, so the velocity check below reads the
        // player's movement.
        spell.rb = stats.GetComponent<Rigidbody2D>();
        spell.ass = spell.GetComponent<AudioSource>();
        ParticleSystem ps = spell.GetComponent<ParticleSystem>();
        Scene.Mouse(1, 2);
        Input.Press("mouse 0");
        Engine.Run(24);
        // The expected -PI/4 matches the 45-degree offset (1, 1) from the spell at (0, 1) to the
        // mouse point (1, 2). After 24 steps with the button held nothing has been emitted yet.
        Assert.Equal((0, -Mathf.PI / 4, 4f), (ps.particleCount, ps.startRotation, ps.startSpeed));
        // Two more steps bring the first shot: one particle, the sound playing, and the body
        // pushed to (0, -0.8).
        Engine.Run(2);
        Assert.Equal(1, ps.particleCount);
        Assert.True(spell.ass.isPlaying);
        Scene.Is(new Vector2(0, -0.8f), spell.rb.velocity);
        Input.Release("mouse 0");
        // After the button is released, 30 steps pass with no new particle, so firing needs the
        // button or autoFire.
        Engine.Run(30);
        Assert.Equal(1, ps.particleCount);
        stats.autoFire = true;
        // Turning on the stats' autoFire fires a second shot in one step with no button held.
        Engine.Run();
        Assert.Equal(2, ps.particleCount);
        Assert.Equal((true, 90f, 90f, 10f, 40f, 50f, 90f), Scene.HitAll(spell));
    }

    [Fact]
    public void LaserAimsAndItsAftereffectBurstsOncePerFirerateAndHits()
    {
        Scene.Camera();
        LaserScript laser = Weapon<LaserScript>();
        laser.afps = Scene.Make("Laser Aftereffect").AddComponent<ParticleSystem>();
        LaserAftereffect after = laser.afps.gameObject.AddComponent<LaserAftereffect>();
        after.ass = laser.afps.gameObject.AddComponent<AudioSource>();
        ParticleSystem ps = laser.GetComponent<ParticleSystem>();
        Scene.Mouse(0, 1);
        Engine.Run();
        // Aiming at (0, 1) from the origin is a 90-degree offset, so the expected rotation is
        // -PI/2. The aftereffect emitter stays off until the weapon fires.
        Assert.Equal((-Mathf.PI / 2, 4f, false), (ps.startRotation, ps.startSpeed, laser.afps.enableEmission));
        Scene.Tap("space");
        // The two taps have no step between them, so the 200 particles come from one firing and
        // the second tap falls inside the fire interval.
        Scene.Tap("space");
        Assert.Equal(200, laser.afps.particleCount);
        Assert.True(after.ass.isPlaying);
        Assert.Equal((true, 90f, 100f, 0f, 50f, 50f, 90f), Scene.HitAll(after));
    }

    [Fact]
    public void PulseBurstsOncePerFiveSecondsAndHits()
    {
        Pulse pulse = Weapon<Pulse>();
        pulse.ass = pulse.GetComponent<AudioSource>();
        ParticleSystem ps = pulse.GetComponent<ParticleSystem>();
        Engine.Run();
        Scene.Tap("space");
        // The taps are 240 steps apart. The test's name ties this check to a five-second interval.
        Engine.Run(240);
        Scene.Tap("space");
        Assert.Equal(130, ps.particleCount);
        Assert.True(pulse.ass.isPlaying);
        Assert.Equal((true, 90f, 100f, 0f, 50f, 40f, 90f), Scene.HitAll(pulse));
    }

    [Fact]
    public void RocketsFireOncePerFirerateAndPushAndDamageWhatTheyHit()
    {
        Scene.Camera();
        Rockets rockets = Weapon<Rockets>();
        // Both audio slots share one source, so the component never holds a null for either of
        // them.
        rockets.ass = rockets.ass2 = rockets.GetComponent<AudioSource>();
        rockets.spelldamage = 10;
        ParticleSystem ps = rockets.GetComponent<ParticleSystem>();
        Engine.Run();
        Scene.Tap("space");
        Scene.Tap("space");
        Assert.Equal(1, ps.particleCount);
        Assert.Equal((true, 90f, 90f, 10f, 50f, 40f, 90f), Scene.HitAll(rockets));
        Engine.Run();
        // One more step after the hit gives the enemy body a velocity of (0.024, 0.032). That
        // vector has magnitude 0.04 and a 3:4 direction.
        Scene.Is(new Vector2(0.024f, 0.032f), GameObject.FindWithTag("Enemy").GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void RocketStormOpensOncePerFirerateClosesAfterASecondAndHits()
    {
        Scene.Camera();
        RocketStorm storm = Weapon<RocketStorm>();
        storm.afps = Scene.Make("Storm").AddComponent<ParticleSystem>();
        storm.ass = storm.ass2 = storm.GetComponent<AudioSource>();
        Engine.Run();
        // The storm emitter is off until the "f" key fires.
        Assert.False(storm.afps.enableEmission);
        Scene.Tap("f");
        Assert.True(storm.afps.enableEmission);
        Engine.Run(5);
        // The second tap comes five steps after the first, inside the fire interval.
        Scene.Tap("f");
        Engine.Run(40);
        Assert.True(storm.afps.enableEmission);
        Engine.Run(10);
        // Emission is still on 45 steps after the first tap and off by 55. This is the close the
        // test's name places one second after opening.
        Assert.False(storm.afps.enableEmission);
        Assert.Equal((true, 90f, 90f, 10f, 50f, 40f, 90f), Scene.HitAll(storm));
    }

    [Fact]
    public void WindshieldWiperFiresOncePerFirerateAndHits()
    {
        WindshieldWiper wiper = Weapon<WindshieldWiper>();
        ParticleSystem ps = wiper.GetComponent<ParticleSystem>();
        Engine.Run();
        Scene.Tap("f");
        Scene.Tap("f");
        Assert.Equal(1, ps.particleCount);
        // The first element of the tuple is false here, unlike the other player weapons.
        Assert.Equal((false, 90f, 100f, 0f, 40f, 40f, 90f), Scene.HitAll(wiper));
    }

    [Fact]
    public void MagnetoBombHitsWithItsSound()
    {
        MagnetoBomb bomb = Weapon<MagnetoBomb>();
        bomb.ass = bomb.GetComponent<AudioSource>();
        // No engine step runs first, so the hit effects and the sound come straight from the hit
        // handling.
        Assert.Equal((true, 90f, 90f, 10f, 50f, 40f, 90f), Scene.HitAll(bomb));
        Assert.True(bomb.ass.isPlaying);
    }

    [Fact]
    public void MinesAreLaidUpToTheirMaxAndEachWayOfExplodingFreesOnePlace()
    {
        minespawn spawner = Scene.Make("Mine Spawner").AddComponent<minespawn>();
        spawner.transform.position = new Vector3(5, 5, 0);
        // The template is a separate object, and FindGameObjectsWithTag does not count it, as the
        // check of three below shows.
        Mine template = Scene.Template<Mine>("Mine", "Mine");
        template.minespawner = spawner.gameObject;
        template.explosion = Scene.Make("Explosion", "Effect");
        template.lifetime = 2;
        spawner.mine = template.gameObject;
        // Four taps against a maximum of three: the fourth is refused, and both the found count
        // and minenumber stay at 3.
        for (int i = 0; i < 4; i++)
        {
            Scene.Tap("space");
        }
        GameObject[] mines = GameObject.FindGameObjectsWithTag("Mine");
        Assert.Equal((3, 3), (mines.Length, spawner.minenumber));
        // New mines appear at the spawner's position.
        Scene.Is(new Vector3(5, 5, 0), mines[0].transform.position);

        var (orb, player, _, _, enemy) = Scene.Targets();
        // This covers two of the ways a mine can end: mines[0] collides with the orb and mines[1]
        // is set to zero health. One step then removes both and takes minenumber from 3 to 1.
        mines[0].SendMessage("OnCollisionEnter2D", new Collision2D(orb.gameObject));
        mines[1].GetComponent<Mine>().minehealth = 0;
        Engine.Run();
        Assert.Equal((1, 3, 1), (spawner.minenumber, Scene.Count("Effect"), Scene.Count("Mine")));
        Assert.Equal((true, 30f), (orb.HitByPlayer, orb.OrbHealth));
        // The lifetime is 2, and after 100 steps the last mine has expired on its own, which also
        // gives its place back.
        Engine.Run(100);
        Assert.Equal((0, 0), (spawner.minenumber, Scene.Count("Mine")));
        Scene.Tap("space");
        Scene.Tap("space");
        Engine.Run();
        mines = GameObject.FindGameObjectsWithTag("Mine");
        mines[0].SendMessage("OnCollisionEnter2D", new Collision2D(player.gameObject));
        mines[1].SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        Engine.Run();
        // Both mines are removed and each target is left at 30 health.
        Assert.Equal((0, 30f, 30f), (spawner.minenumber, player.playerhealth, enemy.health));
    }

    [Fact]
    public void GruntsLaunchUpToTheirMaxFlyTurnToTargetsAndExplodeOnHits()
    {
        GruntSpawn spawner = Scene.Make("Grunt Spawner").AddComponent<GruntSpawn>();
        // The spawner is turned 90 degrees about z, and the grunts launch along world +y, reaching
        // (0, 1.3, 0) after ten steps at speed 5.
        spawner.transform.rotation = Quaternion.Euler(0, 0, 90);
        Grunt template = Scene.Template<Grunt>("Grunt", "Grunt");
        template.grunterspawner = spawner.gameObject;
        template.explosion = Scene.Make("Explosion", "Effect");
        template.ass = template.GetComponent<AudioSource>();
        template.speed = 5;
        spawner.grunt = template.gameObject;
        for (int i = 0; i < 4; i++)
        {
            Scene.Tap("space");
        }
        GameObject[] grunts = GameObject.FindGameObjectsWithTag("Grunt");
        Assert.Equal((3, 3), (grunts.Length, spawner.gruntnumber));
        Engine.Run(10);
        Scene.Is(new Vector3(0, 1.3f, 0), grunts[0].transform.position);

        var (orb, _, _, _, enemy) = Scene.Targets();
        // The enemy is put level with the grunt and off to its right, so turning toward it lowers
        // the z angle from 90.
        enemy.transform.position = new Vector3(10, 1.3f, 0);
        Collider2D target = enemy.gameObject.AddComponent<Collider2D>();
        grunts[0].SendMessage("OnTriggerStay2D", target);
        // One trigger-stay call turns the grunt only part of the way: the angle must drop below
        // 89.9 but stay at 80 or above.
        Assert.InRange(grunts[0].transform.rotation.eulerAngles.z, 80f, 89.9f);
        grunts[0].SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        grunts[1].SendMessage("OnCollisionEnter2D", new Collision2D(orb.gameObject));
        // A plain wall also makes a grunt explode, so all three grunts are gone after the next
        // step and the counter is back to 0.
        grunts[2].SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Make("Wall")));
        Engine.Run();
        Assert.Equal((0, 0, 4), (spawner.gruntnumber, Scene.Count("Grunt"), Scene.Count("Effect")));
        Assert.Equal((90f, true, 90f), (enemy.health, orb.HitByPlayer, orb.OrbHealth));
        Scene.Tap("space");
        // Dying from zero health also frees its place in the spawner's count.
        GameObject.FindGameObjectsWithTag("Grunt")[0].GetComponent<Grunt>().grunthealth = 0;
        Engine.Run();
        Assert.Equal((0, 0), (spawner.gruntnumber, Scene.Count("Grunt")));
    }
}
