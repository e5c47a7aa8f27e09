/*
 * xUnit tests of the player ship's scripts, each run on a fresh scene from Scene.Reset, mostly
 * with a player from Scene.Player. Each test drives keys and frames, then checks velocities,
 * transforms, pitch and stats. Movement and PlayerMovement are tested apart: the first builds up a
 * force on the body, while the second sets the velocity straight from the keys. The Stats tests
 * read the static Level, upgradepoints and spell alongside fields of the instance.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The player's ship: its movement, aim, camera, engine sound and stats.
/// </summary>
public class PlayerTests
{
    public PlayerTests()
    {
        Scene.Reset();
    }

    [Fact]
    public void MovementBuildsSpeedUpToMaxAlongTheKeysWithTheNoseAlongTheVelocity()
    {
        Movement m = Scene.Player().GetComponent<Movement>();
        m.speedupRate = 1;
        m.maxspeed = 3;
        Input.Press("w");
        Engine.Run(10);
        // Forces 1, 2, then 3 a frame; the last frame's force moves the body in the next step.
        Assert.Equal(0.48f, m.rb.velocity.y, 3);
        // Only w is held, so x stays 0.
        Assert.Equal(0f, m.rb.velocity.x, 3);
        Input.Release("w");
        Input.Press("d");
        Engine.Run(10);
        Assert.True(m.rb.velocity.x > 0.5f);
        // With d held, x grows and the ship's up axis turns along the velocity.
        Scene.Is(m.rb.velocity.normalized, m.transform.up);
        Input.Release("d");
        Engine.Run(2);
        Vector2 before = m.rb.velocity;
        Input.Press("d");
        Engine.Run(2);
        // After a release, holding d again adds only 0.02 to x over two frames, far below the
        // earlier climb, which checks that the push starts again from the bottom of the ramp.
        Assert.Equal(0.02f, m.rb.velocity.x - before.x, 3);
    }

    [Fact]
    public void PlayerMovementRampsSpeedAndGoesInEightDirections()
    {
        GameObject p = Scene.Make("Player", "Player");
        Rigidbody2D rb = p.AddComponent<Rigidbody2D>();
        PlayerMovement m = p.AddComponent<PlayerMovement>();
        m.speedupRate = 1;
        m.maxspeed = 4;
        Input.Press("w");
        // With a rate of 1, speed climbs by 1 a frame, so three frames give (0, 3).
        Engine.Run(3);
        Scene.Is(new Vector2(0, 3), rb.velocity);
        Engine.Run(3);
        Input.Release("w");
        Engine.Run(2);
        // Part of the speed built with w is kept, so one frame of s gives (0, -3) rather than (0,
        // -1).
        Input.Press("s");
        Engine.Run();
        Scene.Is(new Vector2(0, -3), rb.velocity);
        Engine.Run();
        Input.Release("s");
        // Diagonals are scaled so that speed stays at the max of 4: each part is 4 / √2 ≈ 2.83.
        float d = 4 / Mathf.Sqrt(2);
        var directions = new (string keys, Vector2 velocity)[]
        {
            ("a", new Vector2(-4, 0)), ("d", new Vector2(4, 0)), ("w", new Vector2(0, 4)), ("s", new Vector2(0, -4)),
            ("wd", new Vector2(d, d)), ("wa", new Vector2(-d, d)), ("sd", new Vector2(d, -d)), ("sa", new Vector2(-d, -d))
        };
        // The keys of each entry are held together for one frame, and every check expects full
        // speed 4 after that one frame.
        foreach (var (keys, velocity) in directions)
        {
            foreach (char k in keys)
            {
                Input.Press(k.ToString());
            }
            Engine.Run();
            Scene.Is(velocity, rb.velocity);
            foreach (char k in keys)
            {
                Input.Release(k.ToString());
            }
        }
    }

    [Fact]
    public void AimTurnsItsXAxisToTheMouse()
    {
        Scene.Camera();
        Aim aim = Scene.Make("Gun").AddComponent<Aim>();
        aim.transform.position = new Vector3(1, 1, 0);
        Scene.Mouse(2, 2);
        Engine.Run();
        // The direction from (1, 1) to the mouse at (2, 2) is (1, 1), so the x axis turns 45
        // degrees about z.
        Assert.Equal(45f, aim.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void CameraFollowMovesTowardThePlayerByDampEachStep()
    {
        Scene.Player().transform.position = new Vector3(10, 4, 3);
        CameraFollow follow = Scene.Camera().gameObject.AddComponent<CameraFollow>();
        follow.damp = 0.5f;
        // A damp of 0.5 moves x and y halfway each step, with z fixed at -10. x goes 0 + (10 - 0)
        // × 0.5 = 5, then 5 + (10 - 5) × 0.5 = 7.5, and y goes 2, then 3. The player's z of 3 is
        // ignored.
        Engine.Run();
        Scene.Is(new Vector3(5, 2, -10), follow.transform.position);
        Engine.Run();
        Scene.Is(new Vector3(7.5f, 3, -10), follow.transform.position);
    }

    [Fact]
    public void EnginePitchRisesWithThePlayersSpeed()
    {
        Scene.Player().GetComponent<Rigidbody2D>().velocity = new Vector2(3, 4);
        EnginePitch pitch = Scene.Make("Engine").AddComponent<EnginePitch>();
        pitch.engine = pitch.gameObject.AddComponent<AudioSource>();
        // A velocity of (3, 4) is a speed of 5, which gives a pitch of 1.5.
        Engine.Run();
        Assert.Equal(1.5f, pitch.engine.pitch, 3);
    }

    [Fact]
    public void StatsLevelUpAtHundredXpCheatUpToTheirLevelAndToggleAutoFire()
    {
        Stats s = Scene.Player();
        s.cheatToThisLevel = 2;
        s.xp = 100;
        // 100 XP gives level 1 and one point and resets XP to 0, and the texts and sliders show
        // the new values.
        Engine.Run();
        Assert.Equal((1, 1, 0), (Stats.Level, Stats.upgradepoints, s.xp));
        Assert.Equal(("100", "1", "1", "100", 1f, 1f), (s.XPnumber.text, s.LevelNum.text, s.UpgradePointsText.text, s.healthNumber.text, s.XPSlider.size, s.HealthSlider.size));
        // = raises the level one at a time up to cheatToThisLevel, 2, and a third tap does
        // nothing.
        Scene.Tap("=");
        Scene.Tap("=");
        Assert.Equal((2, 2), (Stats.Level, Stats.upgradepoints));
        Scene.Tap("=");
        Engine.Run();
        Assert.Equal((2, 0), (Stats.Level, s.xp));
        // Each tap of q flips autoFire.
        Scene.Tap("q");
        Assert.True(s.autoFire);
        Scene.Tap("q");
        Assert.False(s.autoFire);
    }

    [Fact]
    public void StatsRegenerateOnlyOnceHtimerRunsOutAndSoundTheLowHealthAlarm()
    {
        Stats s = Scene.Player();
        s.playerhealth = 30;
        s.htimer = 0.11f;
        s.healthregenrate = 50;
        // An htimer of 0.11 holds back regen for the first 5 frames. Over 12 more frames, health
        // climbs from 30 to 42 at rate 50.
        Engine.Run(5);
        Assert.Equal(30f, s.playerhealth);
        Assert.True(s.ass2.isPlaying);
        Engine.Run(12);
        Assert.Equal(42f, s.playerhealth, 3);
        Assert.True(s.ass2.isPlaying);
        // The low-health sound keeps playing through the next 4 frames and stops on the frame
        // after.
        Engine.Run(4);
        Assert.True(s.ass2.isPlaying);
        Engine.Run();
        Assert.False(s.ass2.isPlaying);
    }

    [Fact]
    public void StatsAtNoHealthLeaveTheDeathEffectAndAreDestroyed()
    {
        Stats s = Scene.Player();
        s.playerhealth = 0;
        Engine.Run();
        // A destroyed Stats compares equal to null, and two Effect objects are counted afterwards.
        Assert.True(s == null);
        Assert.Equal(2, Scene.Count("Effect"));
    }

    [Fact]
    public void StatsUpgradesSpendAPointEachAndStopAtSeven()
    {
        Stats s = Scene.Player();
        Movement m = s.GetComponent<Movement>();
        Stats.spell = Scene.Make("Gun", active: false).AddComponent<WizardSpell>();
        Engine.Run();
        // Six points and the keys 1 to 6 buy one level of each upgrade, and each bar becomes 17
        // wide.
        Stats.upgradepoints = 6;
        foreach (string key in new[] { "1", "2", "3", "4", "5", "6" })
        {
            Scene.Tap(key);
        }
        Assert.Equal(0, Stats.upgradepoints);
        Assert.Equal((9f, 2f), (s.healthregentime, s.healthregenrate));
        Assert.Equal((5f, 0.45f, 13), (Stats.spell.bulletspeed, Stats.spell.firerate, Stats.spell.spelldamage));
        Assert.Equal((0.75f, 0.1f), (m.maxspeed, m.speedupRate));
        // Max health starts at 100 and gains 15 a level, so it is 115 after one.
        Assert.Equal((115f, 115f), (s.playerhealth, s.playerhealthmax));
        foreach (RectTransform bar in new[] { s.Regenup, s.BSpeedup, s.RoFup, s.damageup, s.speedup, s.healthup })
        {
            Scene.Is(new Vector2(17, 15), bar.sizeDelta);
        }
        // With no points left, 6 changes nothing.
        Scene.Tap("6");
        Assert.Equal(115f, s.playerhealthmax);
        Stats.upgradepoints = 10;
        // With 10 points, 7 taps buy only 6 levels, because health stops at level 7. That gives
        // 100 + 7 × 15 = 205 max health and a bar of 7 × 17 = 119, and leaves 4 points.
        for (int i = 0; i < 7; i++)
        {
            Scene.Tap("6");
        }
        Assert.Equal((205f, 4), (s.playerhealthmax, Stats.upgradepoints));
        Scene.Is(new Vector2(119, 15), s.healthup.sizeDelta);
    }
}
