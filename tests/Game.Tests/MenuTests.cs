/*
 * xUnit tests that drive the menu and mode scripts frame by frame. Each test places objects, sets
 * the mouse position and keys, runs frames, then checks which objects are active, what text shows
 * and which scene loaded. The constructor calls Scene.Reset, and xUnit runs it before every test
 * because it builds a new instance for each. Clickable and Click work as a pair: Clickable puts a
 * 100 by 50 collider at a point, and Click taps the left button there. Several tests set static
 * game state such as Stats.Level or TimeTrial.win directly in place of play.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Menus and modes: buttons, the gear, the start button, the tutorial, upgrades, the time trial and
/// its leaderboard.
/// </summary>
public class MenuTests
{
    public MenuTests()
    {
        Scene.Reset();
    }

    /// <summary>
    /// With a 100 by 50 collider around (x, y), a button at y 300 takes clicks from y 275 to 325,
    /// so buttons placed 100 apart never overlap.
    /// </summary>
    static T Clickable<T>(float x, float y, bool active = true) where T : Component, new()
    {
        GameObject g = Scene.Make(typeof(T).Name, active: active);
        g.transform.position = new Vector3(x, y, 0);
        g.AddComponent<Collider2D>().size = new Vector2(100, 50);
        return g.AddComponent<T>();
    }

    static void Click(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0);
        Scene.Tap("mouse 0");
    }

    /// <summary>
    /// Encodes the active flags as a string, 1 for active, so "001" means only the third object is
    /// on.
    /// </summary>
    static string Active(GameObject[] objects) => string.Concat(objects.Select(o => o.activeSelf ? 1 : 0));

    static Button MakeButton(float y)
    {
        Button b = Clickable<Button>(400, y);
        b.outline = Scene.Make("Outline");
        b.menuDisable = new[] { Scene.Make("Menu") };
        b.otherENABLE = new[] { Scene.Make("Other", active: false) };
        return b;
    }

    [Fact]
    public void ButtonsShowTheirOutlineOnHoverAndQuitPlaySwitchLevelsOrSwapPanels()
    {
        Button play = MakeButton(100);
        (play.playbutton, play.leveltoLoad) = (true, 1);
        Button quit = MakeButton(200);
        quit.quitbutton = true;
        Button two = MakeButton(300);
        (two.levelSwitcher, two.leveltoLoad, two.playButton) = (true, 2, play.gameObject);
        two.highlights = new[] { Scene.Make("Level 1"), Scene.Make("Level 2", active: false) };
        Button one = MakeButton(400);
        (one.levelSwitcher, one.leveltoLoad, one.playButton, one.highlights) = (true, 1, play.gameObject, two.highlights);
        // The click at (400, 300) hits only two, the level switcher. Its outline shows and play's
        // stays off. It writes 2 into play's leveltoLoad and swaps the highlights, but leaves its
        // own menu up.
        Click(400, 300);
        Assert.Equal((true, false, 2), (two.outline.activeSelf, play.outline.activeSelf, play.leveltoLoad));
        Assert.Equal((false, true, true), (two.highlights[0].activeSelf, two.highlights[1].activeSelf, two.menuDisable[0].activeSelf));
        // Play then loads the level that two chose, 2, hides its menu and shows its other panel.
        Click(400, 100);
        Assert.Equal((2, false, true), (SceneManager.loadedScene, play.menuDisable[0].activeSelf, play.otherENABLE[0].activeSelf));
        // one shares two's highlights, so clicking it sets play back to level 1 and swaps the
        // highlights back.
        Click(400, 400);
        Assert.Equal((1, true, false), (play.leveltoLoad, two.highlights[0].activeSelf, two.highlights[1].activeSelf));
        Click(400, 200);
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void GearSpinsGrowsOnHoverTogglesTheBarsAndExits()
    {
        Gear gear = Clickable<Gear>(400, 300);
        gear.bars = Scene.Make("Bars");
        Animator bars = gear.bars.AddComponent<Animator>();
        gear.barPos = Scene.Make("Bar Position");
        gear.barPos.transform.position = new Vector3(7, 8, 0);
        // After three frames with no click, the bars sit at barPos, the gear keeps scale 1 and it
        // has turned 3 degrees about z.
        Engine.Run(3);
        Assert.Equal((new Vector3(7, 8, 0).ToString(), "(1.00, 1.00, 0.00)"), (gear.bars.transform.position.ToString(), gear.transform.localScale.ToString()));
        Assert.Equal(3f, gear.transform.rotation.eulerAngles.z, 3);
        // The first click sets the bars' Open flag and, with the mouse over the gear, scales it to
        // 1.2. The second click clears the flag.
        Click(400, 300);
        Engine.Run();
        Assert.Equal((true, "(1.20, 1.20, 0.00)"), (bars.GetBool("Open"), gear.transform.localScale.ToString()));
        Click(400, 300);
        Engine.Run();
        Assert.False(bars.GetBool("Open"));
        // ExitClicked is called directly and loads scene 0.
        gear.ExitClicked();
        Assert.Equal(0, SceneManager.loadedScene);
    }

    [Fact]
    public void StartButtonStartsTheGameWhenClickedUnderTheMouse()
    {
        StartScript start = Clickable<StartScript>(400, 300);
        start.outline = Scene.Make("Outline", active: false);
        start.player = Scene.Make("Ship", active: false);
        start.plyrTODELETE = Scene.Make("Menu Ship", "Menu");
        start.start = start.gameObject;
        start.delete = new[] { Scene.Make("Title", "Menu") };
        start.delete1 = new Component[] { Scene.Make("Intro").AddComponent<Animation>() };
        AudioSource music = Scene.Make("Music").AddComponent<AudioSource>();
        music.enabled = false;
        start.enable = new Component[] { music };
        start.standardshot = Scene.Make("Gun", active: false);
        WizardSpell spell = start.standardshot.AddComponent<WizardSpell>();
        // (100, 100) misses the button at (400, 300), so nothing changes and both Menu-tagged
        // objects remain. (420, 310) is inside the button and starts the game.
        Click(100, 100);
        Assert.Equal((false, false, 2), (start.player.activeSelf, start.outline.activeSelf, Scene.Count("Menu")));
        Click(420, 310);
        Assert.Equal((true, 0, true, false), (start.player.activeSelf, Scene.Count("Menu"), music.enabled, start.gameObject.activeSelf));
        // A destroyed component compares equal to null, so this checks that delete1's Animation
        // was destroyed. The gun's spell becomes the static Stats.spell.
        Assert.True(start.delete1[0] == null);
        Assert.Same(spell, Stats.spell);
    }

    [Fact]
    public void LoadLevelLoadsItsSceneAtStart()
    {
        // leveltoload is set before the first frame, and that frame loads scene 3.
        Scene.Make("Loader").AddComponent<LoadLevel>().leveltoload = 3;
        Engine.Run();
        Assert.Equal(3, SceneManager.loadedScene);
    }

    [Fact]
    public void TutorialShowsOneHintAtATimeOnceStartIsHidden()
    {
        Tutorial t = Scene.Make("Tutorial").AddComponent<Tutorial>();
        t.start = Scene.Make("Start");
        (t.WASDtoMove, t.clicktoShoot, t.upgradePoints) = (Scene.Make("Move", active: false), Scene.Make("Shoot", active: false), Scene.Make("Points", active: false));
        t.goodJob = Scene.Make("Good Job", active: false);
        // While start is still shown, the first frame shows no hint.
        Engine.Run();
        Assert.False(t.WASDtoMove.activeSelf);
        t.start.SetActive(false);
        // Once start is hidden, a mouse tap shows the move hint. A movement key swaps it for the
        // shoot hint, and another mouse tap then hides that one.
        Scene.Tap("mouse 0");
        Assert.Equal((true, false), (t.WASDtoMove.activeSelf, t.clicktoShoot.activeSelf));
        Scene.Tap("a");
        Assert.Equal((false, true), (t.WASDtoMove.activeSelf, t.clicktoShoot.activeSelf));
        Scene.Tap("mouse 0");
        Assert.False(t.clicktoShoot.activeSelf);
        (Stats.Level, Stats.upgradepoints) = (1, 1);
        // A point at level 1 shows the upgrade hint. Spending it down to 0 hides the hint and
        // shows goodJob, which is destroyed within 160 more frames.
        Engine.Run();
        Assert.True(t.upgradePoints.activeSelf);
        Stats.upgradepoints = 0;
        Engine.Run();
        Assert.Equal((false, true), (t.upgradePoints.activeSelf, t.goodJob.activeSelf));
        Engine.Run(160);
        Assert.True(t.goodJob == null);
    }

    [Fact]
    public void UpgradeSlidesInAtItsLevelAndPicksByClickOrKeyUnlessFinal()
    {
        Upgrade up = Scene.Make("Upgrades").AddComponent<Upgrade>();
        Animation slide = up.gameObject.AddComponent<Animation>();
        up.levelnum = 2;
        up.upgradeObjects = new[] { Scene.Make("Laser", active: false), Scene.Make("Pulse", active: false), Scene.Make("Rockets", active: false) };
        up.upgradeCols = new[] { Clickable<Collider2D>(100, 100).gameObject, Clickable<Collider2D>(300, 100).gameObject, Clickable<Collider2D>(500, 100).gameObject };
        up.upgradeOutlines = new[] { Scene.Make("Outline"), Scene.Make("Outline"), Scene.Make("Outline") };
        // At level 1 the panel stays put. Reaching levelnum, 2, plays UpgradeSlideIn.
        Stats.Level = 1;
        Engine.Run();
        Assert.False(slide.IsPlaying("UpgradeSlideIn"));
        Stats.Level = 2;
        Engine.Run();
        Assert.True(slide.IsPlaying("UpgradeSlideIn"));
        // Clicking the middle collider at (300, 100) picks index 1, plays the slide-out and hides
        // the first outline.
        Click(300, 100);
        Engine.Run();
        Assert.Equal((true, true, false), (slide.IsPlaying("UpgradeSlideOut"), up.upgradeObjects[1].activeSelf, up.upgradeOutlines[0].activeSelf));
        // Keys also choose: p picks the third upgrade and i the first. Once finalUP is set, o
        // leaves the choice unchanged.
        Scene.Tap("p");
        Assert.Equal("001", Active(up.upgradeObjects));
        Scene.Tap("i");
        Assert.Equal("100", Active(up.upgradeObjects));
        up.finalUP = true;
        Scene.Tap("o");
        Assert.Equal("100", Active(up.upgradeObjects));
    }

    [Fact]
    public void TimeTrialClocksLosesAtTheEndOrAtNoHealthAndShowsTheWinOnce()
    {
        Stats player = Scene.Player();
        // With Stats disabled its Update doesn't run, so the zero health set further down is only
        // read by the trial.
        player.enabled = false;
        TimeTrial trial = Scene.Make("Time Trial").AddComponent<TimeTrial>();
        trial.timeText = trial.gameObject.AddComponent<Text>();
        (trial.pHS, trial.pAS, trial.startTime) = (Scene.Make("Human Ship"), Scene.Make("Alien Ship"), 90);
        (trial.winText, trial.loseText, trial.finalTime) = (Scene.Make("Win", active: false), Scene.Make("Lose", active: false), Scene.Make("Final", active: false));
        trial.finalTime.AddComponent<Text>().text = "0";
        (trial.savecom, trial.timeee) = (Scene.Make("Comrade"), Scene.Make("Clock"));
        Renderer[] renderers = { Scene.Make("Ship").AddComponent<Renderer>(), Scene.Make("Ship").AddComponent<Renderer>() };
        renderers[1].enabled = false;
        trial.disable = new Component[] { Scene.Make("Music").AddComponent<AudioSource>(), renderers[0], renderers[1] };
        // A startTime of 90 shows as 1:30 after 50 frames. Sixty more frames, with the human ship
        // destroyed, bring the clock to 1:28 and show no loss.
        Engine.Run(50);
        Assert.Equal("1:30", trial.timeText.text);
        Object.Destroy(trial.pHS);
        Engine.Run(60);
        Assert.Equal(("1:28", false), (trial.timeText.text, trial.loseText.activeSelf));
        // Zero player health shows the lose text.
        player.playerhealth = 0;
        Engine.Run();
        Assert.True(trial.loseText.activeSelf);
        // A win shows the win text, copies the clock into finalTime and destroys savecom and
        // timeee. It also flips each component in disable: the enabled music and renderer go off,
        // while the renderer that was already off comes on.
        TimeTrial.win = true;
        Engine.Run();
        Assert.Equal((true, "1:28"), (trial.winText.activeSelf, trial.finalTime.GetComponent<Text>().text));
        Assert.True(trial.savecom == null && trial.timeee == null);
        Assert.Equal((false, false, true), (((AudioSource)trial.disable[0]).enabled, renderers[0].enabled, renderers[1].enabled));
        // After the win the clock stays at 1:28 for 50 more frames. With loseText hidden, 5000
        // frames don't bring it back.
        Engine.Run(50);
        Assert.Equal(("1:28", "1:28"), (trial.timeText.text, trial.finalTime.GetComponent<Text>().text));
        trial.loseText.SetActive(false);
        Engine.Run(5000);
        Assert.False(trial.loseText.activeSelf);
    }

    [Fact]
    public void ComradePromptsWhileThePlayerIsNearIsPickedUpWithEAndABaseHealsAndWins()
    {
        Collider2D player = Scene.Player().GetComponent<Collider2D>();
        Stats stats = player.GetComponent<Stats>();
        HelpComrade comrade = Scene.Make("Comrade").AddComponent<HelpComrade>();
        comrade.prsE = Scene.Make("Press E", active: false);
        PlayerBases home = Scene.Make("Base").AddComponent<PlayerBases>();
        home.isTimeTrial = true;
        // Trigger messages are sent by hand: entering shows Press E and leaving hides it.
        comrade.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.True(comrade.prsE.activeSelf);
        comrade.gameObject.SendMessage("OnTriggerExit2D", player);
        Assert.False(comrade.prsE.activeSelf);
        stats.playerhealth = 20;
        // The base heals the player from 20 to 100 but gives no win without the comrade.
        home.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.Equal((100f, false), (stats.playerhealth, TimeTrial.win));
        // With e held, the stay message sent on both sides of a frame picks the comrade up. The
        // player's PlayerTimeTrialScript records it, and both the comrade and its prompt are
        // destroyed.
        comrade.gameObject.SendMessage("OnTriggerStay2D", player);
        Input.Press("e");
        Engine.Run();
        comrade.gameObject.SendMessage("OnTriggerStay2D", player);
        Engine.Run();
        Assert.True(player.GetComponent<PlayerTimeTrialScript>().hasComrade);
        Assert.True(comrade == null && comrade.prsE == null);
        // Reaching the base now gives the win.
        home.gameObject.SendMessage("OnTriggerEnter2D", player);
        Assert.True(TimeTrial.win);
    }

    [Fact]
    public void LeaderBoardPutsAWonTimeInTheFirstSlotItBeats()
    {
        LeaderBoard board = Scene.Make("Leaderboard").AddComponent<LeaderBoard>();
        (board.oneText, board.twoText, board.threeText) = (Scene.Make("1").AddComponent<Text>(), Scene.Make("2").AddComponent<Text>(), Scene.Make("3").AddComponent<Text>());
        (board.one, board.two, board.three) = (new Vector2(2, 30), new Vector2(1, 10), new Vector2(0, 50));
        (TimeTrial.minutes, TimeTrial.seconds) = (3, 0);
        // The slots hold (minutes, seconds), 2:30, 1:10 and 0:50, and a longer time ranks higher.
        // Before a win nothing is written, so the first text stays empty.
        Engine.Run();
        Assert.Equal("", board.oneText.text);
        TimeTrial.win = true;
        // Traced: 2:10 beats 1:10 and pushes it down, giving 2:30, 2:10, 1:10. Then 3:00 beats
        // 2:30, giving 3:00, 2:30, 2:10. Finally 0:55 beats none of them.
        foreach (var (minutes, seconds) in new[] { (2, 10), (3, 0), (0, 55) })
        {
            (TimeTrial.minutes, TimeTrial.seconds) = (minutes, seconds);
            Engine.Run(2);
        }
        Assert.Equal(("3:00", "2:30", "2:10"), (board.oneText.text, board.twoText.text, board.threeText.text));
    }
}
