/*
 * Tests the non-player world, using the same reset-per-test scene helpers: enemy ship AI and its
 * spawner, enemy fire, the chasing grunt, orb spawning and xp, map generation, asteroid belts and
 * drifting asteroids, black holes, planet gravity and small visual effects. Each test places
 * objects, calls trigger or collision handlers directly with SendMessage, advances the engine a
 * set number of steps and checks positions, angles, velocities, counts or stats. Several checks
 * allow a range or compare printed strings because the behaviour uses randomness or floating-point
 * rotation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies, orbs and the world: AI ships, their spawner and fire, orbs, the map and its bodies.
/// </summary>
public class WorldTests
{
    public WorldTests()
    {
        Scene.Reset();
    }

    /// <summary>
    /// Adds a fresh Collider2D to the component's object and returns it, so a test can pass that
    /// object to trigger handlers.
    /// </summary>
    static Collider2D Collider(Component c) => c.gameObject.AddComponent<Collider2D>();

    [Fact]
    public void AiWandersTowardItsStartGiveOrTakeItsAngle()
    {
        AI ai = Scene.Targets().enemy;
        // With a short interval per direction and a spread of 10, the wander heading is re-picked
        // often and stays within about 10 degrees of the line back to the start.
        ai.howMuchtimeForOneDirection = 1;
        ai.randomSpacificForWander = 10;
        Engine.Run();
        // The ship is moved to (10, 0). Heading back toward the origin means about 180 degrees,
        // and the check allows 170 to 190.
        ai.transform.position = new Vector3(10, 0, 0);
        Engine.Run(53);
        Assert.InRange(ai.transform.rotation.eulerAngles.z, 170f, 190f);
        ai.speed = 50;
        Engine.Run(2);
        // At speed 50 the velocity's x lies between -1 and -0.98, so the ship moves almost
        // straight along -x.
        Assert.InRange(ai.GetComponent<Rigidbody2D>().velocity.x, -1f, -0.98f);
    }

    [Fact]
    public void AiFiresAtOrbsChasesPlayersWandersWhenTheTargetIsGoneAndDiesForXp()
    {
        Stats player = Scene.Player();
        player.transform.position = new Vector3(0, 10, 0);
        OrbPoints orb = Scene.Targets().orb;
        orb.transform.position = new Vector3(10, 0, 0);
        AI ai = Scene.Targets().enemy;
        ai.speed = 50;
        // The long direction interval keeps the wander heading from changing during the test.
        ai.howMuchtimeForOneDirection = 100;
        ai.AIgun = Scene.Make("Enemy Gun");
        ai.ps = ai.AIgun.AddComponent<ParticleSystem>();
        ai.DeathEffect = Scene.Make("Enemy Death", "Effect").AddComponent<ParticleSystem>();
        ai.gameObject.SendMessage("OnTriggerEnter2D", Collider(orb));
        Engine.Run(30);
        // Once an orb has entered its trigger, the ship fires one particle within 30 steps and
        // stands still while it shoots.
        Assert.Equal((1, 0f), (ai.ps.particleCount, ai.GetComponent<Rigidbody2D>().velocity.magnitude));
        Assert.Equal(270f, ai.AIgun.transform.rotation.eulerAngles.z, 2);
        ai.gameObject.SendMessage("OnTriggerStay2D", Collider(orb));
        // A player in range takes priority over the orb. The ship turns to 90 degrees toward the
        // player at (0, 10), moves at (0, 1), and its gun's world angle returns to 0.
        ai.gameObject.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>());
        Engine.Run(2);
        Scene.Is(new Vector2(0, 1), ai.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal((90f, 0f), (ai.transform.rotation.eulerAngles.z, ai.AIgun.transform.rotation.eulerAngles.z));
        ai.gameObject.SendMessage("OnTriggerExit2D", player.GetComponent<Collider2D>());
        Engine.Run(2);
        // When the player leaves, the ship's heading is back at 270 within two steps.
        Assert.Equal(270f, ai.transform.rotation.eulerAngles.z, 2);
        ai.health = 0;
        Engine.Run(2);
        Assert.True(ai == null);
        // At zero health the ship is destroyed, the player reaches level 1, and the death effect
        // adds to the Effect count.
        Assert.Equal((1, 3), (Stats.Level, Scene.Count("Effect")));
    }

    [Fact]
    public void AiSpawnFillsMissingShipsHumanFirstAndGetsASpawnBackAfterTheLastIsGone()
    {
        AIspawn spawn = Scene.Make("Spawner").AddComponent<AIspawn>();
        spawn.humanAI = Scene.Make("Human", "Human");
        spawn.AlienAI = Scene.Make("Alien", "Alien");
        spawn.phumanship = Scene.Make("Placed Human", "Human");
        // One spawn allowance with a one-second spawn time: after two steps two Alien-tagged and
        // two Human-tagged objects exist and the allowance is used up.
        spawn.spawnNum = 1;
        spawn.spawnTime = 1;
        Engine.Run(2);
        Assert.Equal((2, 2, 0), (Scene.Count("Alien"), Scene.Count("Human"), spawn.spawnNum));
        Object.Destroy(spawn.phumanship);
        // The placed human ship and one alien are destroyed, leaving one ship of each kind after
        // 45 steps.
        Object.Destroy(GameObject.FindGameObjectsWithTag("Alien")[1]);
        Engine.Run(45);
        Assert.Equal((1, 1), (Scene.Count("Alien"), Scene.Count("Human")));
        Engine.Run(10);
        // Ten steps later a second human is back and spawnNum is 0 again.
        Assert.Equal((1, 2, 0), (Scene.Count("Alien"), Scene.Count("Human"), spawn.spawnNum));
    }

    [Fact]
    public void EnemyFireDamagesOrbsThePlayerWithItsSoundAndMinesByATenth()
    {
        EnemyDamage fire = Scene.Make("Enemy Fire").AddComponent<EnemyDamage>();
        fire.ass = fire.gameObject.AddComponent<AudioSource>();
        // Unlike the player weapons, the first element is false, and the fourth value differs by
        // the one-tenth mine damage the test's name refers to.
        Assert.Equal((false, 90f, 90f, 10f, 49f, 50f, 100f), Scene.HitAll(fire));
        Assert.True(fire.ass.isPlaying);
    }

    [Fact]
    public void GruntScriptTurnsTowardThePlayerAndMovesOnTheFlatPlane()
    {
        GruntScript grunt = Scene.Make("Chaser").AddComponent<GruntScript>();
        grunt.player = Scene.Player().gameObject;
        grunt.player.transform.position = new Vector3(10, 0, 0);
        Engine.Run(50);
        Vector3 p = grunt.transform.position;
        // The chaser moves only along x, keeping y and z at 0, and after 50 steps it is somewhere
        // between 3 and 8 toward the player at (10, 0, 0).
        Assert.Equal((0f, 0f), (p.y, p.z));
        Assert.InRange(p.x, 3f, 8f);
        // Its forward vector points at the player along +x, within two decimals.
        Assert.Equal(1f, grunt.transform.forward.x, 2);
    }

    [Fact]
    public void OrbSpawnerFillsEachTypeAndRespawnsWhatDiesAndOrbsGiveXpOnlyWhenHitByThePlayer()
    {
        Stats player = Scene.Player();
        OrbSpawner spawner = Scene.Make("Orb Spawner").AddComponent<OrbSpawner>();
        spawner.respawntime = 1;
        ParticleSystem death = Scene.Make("Orb Death", "Effect").AddComponent<ParticleSystem>();
        // The three orb types are created with the third argument false, and this test's count of
        // 18 does not include them.
        GameObject[] types = { Scene.Make("LowOrb 1", "Orb", false), Scene.Make("MedOrb", "Orb", false), Scene.Make("HighOrb", "Orb", false) };
        foreach (GameObject t in types)
        {
            OrbPoints points = t.AddComponent<OrbPoints>();
            (points.player, points.Orbspawn, points.DeathEffect) = (player.gameObject, spawner.gameObject, death);
        }
        (spawner.Orb1, spawner.Orb2, spawner.Orb3) = (types[0], types[1], types[2]);
        Engine.Run(2);
        GameObject[] orbs = GameObject.FindGameObjectsWithTag("Orb");
        Assert.Equal(18, orbs.Length);
        // This box has its centre at (100, 100) and size 200, so every orb lies in the square from
        // 0 to 200 on x and y.
        Assert.All(orbs, o => Assert.True(new Bounds(new Vector3(100, 100, 0), new Vector3(200, 200, 0)).Contains(o.transform.position)));
        OrbPoints low = orbs[0].GetComponent<OrbPoints>();
        (low.OrbHealth, low.HitByPlayer) = (0, true);
        OrbPoints high = orbs[17].GetComponent<OrbPoints>();
        high.OrbHealth = 0;
        Engine.Run();
        Assert.Equal((16, 4, 100), (Scene.Count("Orb"), Scene.Count("Effect"), player.xp));
        Engine.Run(60);
        // Within 60 steps both dead orbs are replaced and the count is back to 18. Player xp now
        // reads 0.
        Assert.Equal((18, 0), (Scene.Count("Orb"), player.xp));
    }

    [Fact]
    public void MapGenerationLaysTheGridAndPlacesTheSunPlanetsBlackHolesGoldenOrbsAndABelt()
    {
        MapGeneration gen = Scene.Make("Generator").AddComponent<MapGeneration>();
        gen.map = Scene.Make("Map");
        gen.terrainSize = new Vector2(3, 2);
        gen.AsteroidV1 = gen.AsteroidV2 = Scene.Make("Asteroid", "Asteroid");
        gen.BackGV1 = gen.BackGV2 = gen.BackGV3 = gen.BackGV4 = Scene.Make("Background", "Background");
        gen.Spawnpoints = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            gen.Spawnpoints[i] = Scene.Make("Corner");
            // i % 2 picks the column and i / 2 picks the row, so the corners land at (10, 10),
            // (190, 10), (10, 190) and (190, 190).
            gen.Spawnpoints[i].transform.position = new Vector3(10 + 180 * (i % 2), 10 + 180 * (i / 2), 0);
        }
        (gen.sun, gen.mars, gen.saturn) = (Scene.Make("Sun", "Sun"), Scene.Make("Mars", "Planet"), Scene.Make("Saturn", "Planet"));
        gen.blackHoles = new[] { Scene.Make("Black Hole"), Scene.Make("Black Hole"), Scene.Make("Black Hole"), Scene.Make("Black Hole") };
        gen.goldenOrbAmount = 4;
        gen.goldenorbPrefab = Scene.Make("Golden Orb", "Orb", false);
        gen.asterBeltSpawns = new[] { Scene.Make("Belt Spawn"), Scene.Make("Belt Spawn"), Scene.Make("Belt Spawn") };
        gen.asterPrefab = Scene.Make("Belt", "Belt");
        Engine.Run();
        GameObject[] cells = GameObject.FindGameObjectsWithTag("Background");
        // Seven Background objects: the shared background template plus a 3 by 2 grid of six
        // cells. cells[6] sits at (-16, -8, 0) under the map.
        Assert.Equal(7, cells.Length);
        Scene.Is(new Vector3(-16, -8, 0), cells[6].transform.position);
        Assert.True(cells[6].transform.parent == gen.map.transform);
        // Index 1 skips the sun template. The placed sun must sit exactly on one of the corner
        // spawn points, and the comparison uses printed strings.
        Assert.Contains(GameObject.FindGameObjectsWithTag("Sun")[1].transform.position.ToString(), gen.Spawnpoints.Select(c => c.transform.position.ToString()));
        // Subtracting 2 removes the Mars and Saturn templates from the planet count.
        Assert.Equal((2, 2), (Scene.Count("Planet") - 2, Scene.Count("Belt")));
        // Every black hole ends up more than 10 units from the origin.
        Assert.All(gen.blackHoles, b => Assert.True(b.transform.position.magnitude > 10));
        GameObject[] orbs = GameObject.FindGameObjectsWithTag("Orb");
        Assert.Equal(4, orbs.Length);
        // All four golden orbs fall in the same quadrant around (100, 100) as the first one.
        Assert.All(orbs, o => Assert.Equal((orbs[0].transform.position.x > 100, orbs[0].transform.position.y > 100), (o.transform.position.x > 100, o.transform.position.y > 100)));
    }

    [Fact]
    public void AstBeltMakesAsteroidsOneAtATimeUpToItsMaxAndKeepsThemCircling()
    {
        AstBelt belt = Scene.Make("Belt").AddComponent<AstBelt>();
        belt.transform.position = new Vector3(5, 5, 0);
        (belt.radius, belt.maxAsteroids, belt.rotationSpeed, belt.maxmin) = (3, 3, 90, new Vector2(0.1f, 0.2f));
        belt.asteroidPrefab = Scene.Make("Asteroid", "Asteroid");
        Engine.Run(5);
        Assert.Single(belt.asterArray);
        // sin(a + PI/2) equals cos(a), so the expected point lies on the radius-3 circle around
        // (5, 5) at an angle of PI/20, or 9 degrees, after five steps.
        Scene.Is(new Vector3(5 + 3 * Mathf.Sin(Mathf.PI / 20 + Mathf.PI / 2), 5 + 3 * Mathf.Sin(Mathf.PI / 20), 0), belt.asterArray[0].transform.position);
        Engine.Run(100);
        Assert.Equal(3, belt.asterArray.Count);
        // After 100 more steps the belt has reached its maximum of three, and each asteroid stays
        // at radius 3 to within three decimals.
        Assert.All(belt.asterArray, a => Assert.Equal(3f, (a.transform.position - belt.transform.position).magnitude, 3));
    }

    [Fact]
    public void AsteroidsDriftAtRandomAndTurnBackOnlyAtTheEndOfTheMap()
    {
        AsteroidRand rock = Scene.Make("Asteroid").AddComponent<AsteroidRand>();
        rock.gameObject.AddComponent<Rigidbody2D>();
        Engine.Run(30);
        // A random drag between 1 and 4 and a nonzero random rotation are set in the first steps.
        Assert.InRange(rock.rb.drag, 1f, 4f);
        Assert.NotEqual(0f, rock.transform.rotation.eulerAngles.z);
        Vector2 drift = rock.rb.velocity;
        rock.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Make("Wall")));
        Engine.Run(30);
        // A positive dot product with the earlier drift means a collision with an ordinary wall
        // leaves the direction unchanged.
        Assert.True((drift.x * rock.rb.velocity.x + drift.y * rock.rb.velocity.y) > 0);
        rock.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Scene.Make("End Of Map Collider")));
        Engine.Run(60);
        // Only the end-of-map collider turns it around, and the dot product turns negative.
        Assert.True((drift.x * rock.rb.velocity.x + drift.y * rock.rb.velocity.y) < 0);
    }

    [Fact]
    public void BlackHoleSpinsShrinksAPlayerInsideAndSendsItToTheOtherHole()
    {
        blackhole hole = Scene.Make("Black Hole").AddComponent<blackhole>();
        (hole.blackholeSpinner, hole.spinSpeed, hole.howLongInBH) = (Scene.Make("Spinner"), new Vector3(0, 0, 2), 0.1f);
        hole.otherBlackhole = Scene.Make("Other Black Hole");
        hole.otherBlackhole.transform.position = new Vector3(50, 50, 0);
        Collider2D player = Scene.Player().GetComponent<Collider2D>();
        Engine.Run();
        // A spin speed of 2 on z gives the spinner an angle of 2 degrees after one step.
        Assert.Equal(2f, hole.blackholeSpinner.transform.rotation.eulerAngles.z, 3);
        hole.gameObject.SendMessage("OnTriggerEnter2D", player);
        hole.gameObject.SendMessage("OnTriggerStay2D", player);
        // Enter followed by stay scales the player down to 0.995 on x and y, leaving z at 1.
        Scene.Is(new Vector3(0.995f, 0.995f, 1), player.transform.localScale);
        hole.gameObject.SendMessage("OnTriggerExit2D", player);
        // Leaving the hole restores full scale.
        Scene.Is(new Vector3(1, 1, 1), player.transform.localScale);
        hole.gameObject.SendMessage("OnTriggerEnter2D", player);
        for (int i = 0; i < 6; i++)
        {
            Engine.Run();
            hole.gameObject.SendMessage("OnTriggerStay2D", player);
        }
        // With howLongInBH at 0.1, six step-and-stay rounds carry the player to the other hole at
        // (50, 50, 0) with scale restored. The strings are compared so that differences below
        // printed precision are ignored.
        Assert.Equal((new Vector3(50, 50, 0).ToString(), new Vector3(1, 1, 1).ToString()), (player.transform.position.ToString(), player.transform.localScale.ToString()));
    }

    [Fact]
    public void PlanetsPullThePlayerOnceOnEntryOrEachStepInside()
    {
        Stats player = Scene.Player();
        player.transform.position = new Vector3(3, 0, 0);
        GravityPlanet gravity = Scene.Make("Gravity").AddComponent<GravityPlanet>();
        gravity.attractedTo = Scene.Make("Centre");
        gravity.attractedTo.transform.position = new Vector3(1, 2, 0);
        gravity.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        // A non-player collider also enters. The check below reads only the player's body.
        gravity.gameObject.SendMessage("OnTriggerEnter2D", Scene.Make("Rock").AddComponent<Collider2D>());
        Engine.Run();
        Rigidbody2D rb = player.GetComponent<Rigidbody2D>();
        // One step after the player enters, its velocity is (0.1, 0.2), with the pull centre at
        // (1, 2) and the player at (3, 0).
        Scene.Is(new Vector2(0.1f, 0.2f), rb.velocity);
        rb.velocity = new Vector2(0, 0);
        Planet planet = Scene.Make("Planet").AddComponent<Planet>();
        planet.pullSpeed = -2;
        planet.gameObject.SendMessage("OnTriggerStay2D", player.GetComponent<Collider2D>());
        Engine.Run();
        // With a pull speed of -2, a single trigger-stay and one step leave the player's x
        // velocity at -0.12.
        Assert.Equal(-0.12f, rb.velocity.x, 3);
    }

    [Fact]
    public void EffectsBlinkOscillateAndRotate()
    {
        GameObject g = Scene.Make("Effects");
        SpriteRenderer sprite = g.AddComponent<SpriteRenderer>();
        g.AddComponent<Blink>();
        g.AddComponent<Oscillate>();
        rotatez spin = Scene.Make("Spin").AddComponent<rotatez>();
        slowRotate slow = Scene.Make("Slow").AddComponent<slowRotate>();
        (spin.rotateSpeed, slow.rotateSpeed) = (5, 3);
        Engine.Run();
        // After one step the Blink alpha is sin(0.04) and the Oscillate scale is 1 + sin(0.2) *
        // 0.001 on x and y.
        Assert.Equal(Mathf.Sin(0.04f), sprite.color.a, 4);
        Assert.Equal((1 + Mathf.Sin(0.2f) * 0.001f, 1 + Mathf.Sin(0.2f) * 0.001f), (g.transform.localScale.x, g.transform.localScale.y));
        // Either 5 or 355 is accepted, because the same turn of 5 degrees reads differently in
        // each spin direction.
        Assert.Contains(spin.transform.rotation.eulerAngles.z, new[] { 5f, 355f });
        Assert.Equal(3f, slow.transform.rotation.eulerAngles.z, 3);
    }
}
