/*
 * Tests each part of the game as a player reaches it. Each test uses Program.Command and
 * Program.Run, as the console does, and asserts level names, labels, velocities, counts and saved
 * PlayerPrefs. Engine, PlayerPrefs, Time and the gyroscope are static and carry over from one test
 * to the next. The constructor resets only the quit flag and the tilt, so a test that depends on
 * saved values or on timeScale sets them itself or loads Start first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job as a player reaches it: the levels as the host builds them, driven by its commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every test.
    /// </summary>
    public GameTests()
    {
        Levels.Register();
        Engine.quit = false;
        // A Theory row leaves its tilt in place, and without this reset the tilt would change how
        // later tests move the character.
        Input.gyro.attitude = Quaternion.identity;
    }

    static void Load(string level)
    {
        Application.LoadLevel(level);
        // One frame builds the level and runs Start and one Update on its scripts.
        Program.Run(Program.Step);
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    static string Label(string name)
    {
        // Find sees active objects only, so reading a hidden label fails the test with an
        // exception.
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    static float Velocity(string name = "chara")
    {
        return GameObject.Find(name).GetComponent<Rigidbody2D>().velocity.x;
    }

    static int Count(string tag)
    {
        // Only active objects are counted, and the prefab originals are never among them.
        return GameObject.FindGameObjectsWithTag(tag).Length;
    }

    [Fact]
    public void StartResetsTheRunAndItsButtonsLoadEachLevel()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("hair", 7);
        // The Start level is expected to set GPA 5, hair 100, club 0 and axis -1, and to set
        // timeScale back to 1, even after a paused run.
        Time.timeScale = 0;
        Load("Start");
        Assert.Equal((5f, 100, 0, -1, 1f), (PlayerPrefs.GetFloat("GPA"), PlayerPrefs.GetInt("hair"), PlayerPrefs.GetInt("club"), PlayerPrefs.GetInt("axis"), Time.timeScale));
        // The test expects an axis that is already saved to survive a new Start.
        PlayerPrefs.SetInt("axis", 1);
        Load("Start");
        Assert.Equal(1, PlayerPrefs.GetInt("axis"));
        foreach ((string button, string level) in new[] { ("StartBtn", "Interlude"), ("OptionBtn", "Option"), ("TipsBtn", "Tips"), ("goToGradeOne", "gradeOne") })
        {
            // Start is built again for each button. The press runs one frame, and Command's extra
            // frame then builds the level that the button asks for.
            Load("Start");
            Play("press " + button);
            Assert.Equal(level, Application.loadedLevelName);
        }
        Load("Start");
        Play("press exitBtn");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void OptionSavesTheAxisAndSetsTheTestCharacter()
    {
        PlayerPrefs.SetInt("axis", 1);
        Load("Option");
        Assert.EndsWith("Z", Label("whichAxis"));
        foreach ((string button, int axis, string label) in new[] { ("XBtn", 0, "X"), ("YBtn", -1, "Y"), ("ZBtn", 1, "Z") })
        {
            Play("press " + button);
            Assert.Equal(axis, PlayerPrefs.GetInt("axis"));
            // The test character's axis must follow the saved value after each button.
            Assert.Equal(axis, GameObject.Find("testChara").GetComponent<chara>().axis);
            Assert.EndsWith(label, Label("whichAxis"));
        }
        Play("press StartBtn");
        Assert.Equal("Interlude", Application.loadedLevelName);
        Load("Option");
        Play("press BackBtn");
        Assert.Equal("Start", Application.loadedLevelName);
    }

    [Fact]
    public void TipsLatchesAnEarlyClickAndTheNextReturnsToStart()
    {
        Load("Tips");
        // The first click only registers in Tips, and the test expects the second click to leave
        // for Start.
        Play("click");
        Assert.Equal("Tips", Application.loadedLevelName);
        Play("click");
        Assert.Equal("Start", Application.loadedLevelName);
    }

    [Fact]
    public void InterludeShowsTheBackgroundsThenCountsDownIntoGradeOne()
    {
        Load("Interlude");
        SpriteRenderer background = GameObject.Find("background").GetComponent<SpriteRenderer>();
        foreach (string sprite in new[] { "bkg1", "bkg2", "bkg3" })
        {
            Play("click");
            Assert.Equal(sprite, background.sprite.name);
        }
        // Each "wait 1" runs 50 frames, and each label is checked before the wait that follows it,
        // so the level changes only after the fourth second.
        foreach (string text in new[] { "3", "2", "1", "START" })
        {
            Assert.Equal(text, Label("CountDown"));
            Play("wait 1");
        }
        Assert.Equal("gradeOne", Application.loadedLevelName);
    }

    [Fact]
    public void GradeOneDropsDeadlinesAndPansFor30SecondsThenEnds()
    {
        Load("gradeOne");
        Play("wait 15");
        // After 15 of the level's 30 seconds the test expects the bar at half height, compared to
        // 2 decimal places.
        Assert.Equal(0.5f, GameObject.Find("time_inner").transform.localScale.y, 2);
        Assert.True(Count("ddl") > 5 && Count("pan") > 2);
        Assert.All(GameObject.FindGameObjectsWithTag("ddl"), d => Assert.InRange(d.transform.position.x, -7.2f, 7.2f));
        // The level has run about 30.1 seconds here. The falling count must then hold for 2.8
        // seconds, and the End level must follow within 0.2 seconds after that.
        Play("wait 15.1");
        int falling = Count("ddl") + Count("pan");
        Play("wait 2.8");
        Assert.Equal(("gradeOne", falling), (Application.loadedLevelName, Count("ddl") + Count("pan")));
        Play("wait 0.2");
        Assert.Equal("End", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesTheLevelUntilResumeBackOrAgain()
    {
        Load("gradeOne");
        // Frames keep calling Update during the pause, but deltaTime is 0 while timeScale is 0, so
        // the bar and the deadlines are expected not to change.
        Play("wait 2", "press stop");
        float bar = GameObject.Find("time_inner").transform.localScale.y;
        int deadlines = Count("ddl");
        Play("wait 5");
        Assert.Equal((0f, bar, deadlines), (Time.timeScale, GameObject.Find("time_inner").transform.localScale.y, Count("ddl")));
        Assert.NotNull(GameObject.Find("stopCanvas"));
        Assert.NotNull(GameObject.Find("stopBackground"));
        Play("press resume");
        Assert.Equal(1, Time.timeScale);
        // Find returns null for inactive objects, so null means the pause canvas is hidden again.
        Assert.Null(GameObject.Find("stopCanvas"));
        Assert.True(GameObject.Find("time_inner").transform.localScale.y < bar);
        Play("press stop", "press back");
        Assert.Equal(("Start", 1f), (Application.loadedLevelName, Time.timeScale));
        Load("gradeOne");
        Play("press stop", "press again");
        Assert.Equal(("gradeOne", 1f), (Application.loadedLevelName, Time.timeScale));
    }

    [Fact]
    public void ArrowsAndTiltMoveTheCharacterUpToFourTimesItsSpeed()
    {
        PlayerPrefs.SetInt("axis", -1);
        Load("gradeOne");
        // Each "key right 0.02" holds the key for one frame, and the test expects 5 more velocity
        // per frame.
        Play("key right 0.02");
        Assert.Equal(5, Velocity());
        Play("key right 0.02");
        Assert.Equal(10, Velocity());
        // With no tilt, |Z - 90| adds 8 to the left.
        Play("key left 0.02");
        Assert.Equal(-13, Velocity(), 3);
        Play("key left 1");
        // The expected speed limit is 20, four times the 5 that one frame of a held arrow adds.
        Assert.Equal(-20, Velocity());
        Play("tilt 20 30 90");
        Assert.Equal(5, Velocity(), 3);
        Play("wait 1");
        Assert.Equal(20, Velocity());
    }

    [Fact]
    public void RushButtonsPushEveryFrameWhileHeld()
    {
        Load("gradeOne");
        // The down command's own frame and the five frames of the wait make six frames; 24 is 4
        // added in each.
        Play("down OnRightBtnPressed", "wait 0.1");
        Assert.Equal(24, Velocity(), 3);
        Play("up OnRightBtnPressed", "wait 0.1");
        Assert.Equal(24, Velocity(), 3);
        // Only the down command's frame pushes left, from 24 to 20, because the exit is handed in
        // before the next frame runs.
        Play("down OnLeftBtnPressed", "exit OnLeftBtnPressed", "wait 0.1");
        Assert.Equal(20, Velocity(), 3);
    }

    [Fact]
    public void StayLateClearsTheDeadlinesForHairThenCoolsDown()
    {
        Load("gradeOne");
        Play("wait 3");
        Assert.True(Count("ddl") > 0);
        Image button = GameObject.Find("StayLateBtn").GetComponent<Image>();
        Play("down StayLateBtn");
        // One press is expected to clear every deadline, take 10 hair and start a countdown shown
        // as "7".
        Assert.Equal((0, 90, "90", "StayUp_cd", "7"), (Count("ddl"), PlayerPrefs.GetInt("hair"), Label("hair"), button.sprite.name, Label("TcountDown")));
        // A press during the cooldown must cost nothing.
        Play("wait 2", "down StayLateBtn");
        Assert.Equal(90, PlayerPrefs.GetInt("hair"));
        Play("wait 6");
        Assert.Equal(("StayUp_up", ""), (button.sprite.name, Label("TcountDown")));
        // A press while the game is paused must neither start the cooldown nor take hair.
        Play("press stop", "down StayLateBtn");
        Assert.Equal(("StayUp_up", 90), (button.sprite.name, PlayerPrefs.GetInt("hair")));
        Play("press resume", "down StayLateBtn");
        Assert.Equal(80, PlayerPrefs.GetInt("hair"));
    }

    [Fact]
    public void HitsCostHairAndGpaOrAddClubAndDeadlinesLand()
    {
        Load("Start");
        // Loading through Start saves 100 hair and GPA 5, so the costs below can be counted from
        // those values.
        Play("press goToGradeOne", "wait 4.5");
        int deadlines = Count("ddl");
        Play("hit ddl chara");
        // A hit by a deadline is expected to cost 1 hair and 0.12 GPA: 100 becomes 99, and 5
        // becomes 4.88.
        Assert.Equal((deadlines - 1, 99, 4.88f), (Count("ddl"), PlayerPrefs.GetInt("hair"), PlayerPrefs.GetFloat("GPA")));
        Animator gpa = GameObject.Find("GPA").GetComponent<Animator>();
        Assert.NotEqual(0, gpa.GetInteger("isChange"));
        // A hit by a pan is also expected to cost 1 hair, to add 5 club and to leave the GPA as it
        // was.
        Play("hit pan chara");
        Animator club = GameObject.Find("Club").GetComponent<Animator>();
        Assert.Equal((98, 5, 4.88f), (PlayerPrefs.GetInt("hair"), PlayerPrefs.GetInt("club"), PlayerPrefs.GetFloat("GPA")));
        Assert.NotEqual(0, club.GetInteger("isChange"));
        Play("wait 0.5");
        Assert.Equal((0, 0), (gpa.GetInteger("isChange"), club.GetInteger("isChange")));
        deadlines = Count("ddl");
        // A deadline that lands on the ground is removed and costs no hair.
        Play("hit ddl ground");
        Assert.Equal((deadlines - 1, 98), (Count("ddl"), PlayerPrefs.GetInt("hair")));
    }

    static void LoadResults(string level)
    {
        PlayerPrefs.SetInt("hair", 88);
        PlayerPrefs.SetFloat("GPA", 4.76f);
        PlayerPrefs.SetInt("club", 15);
        Load(level);
        // The results labels are expected to round the GPA to one decimal: 4.76 is shown as "4.8".
        Assert.Equal(("88", "4.8", "15"), (Label("T_hair"), Label("T_GPA"), Label("T_Club")));
    }

    [Fact]
    public void EndShowsTheResultsAndAClickAfterTheDelayLoadsRanking()
    {
        LoadResults("End");
        // The click comes after the 0.4-second delay, and its frame then loads Ranking.
        Play("wait 0.4", "click");
        Assert.Equal("Ranking", Application.loadedLevelName);
    }

    [Fact]
    public void RankingShowsTheResultsAndItsButtonsWork()
    {
        LoadResults("Ranking");
        Play("press AgainBtn");
        // Playing again from Ranking is expected to keep the saved hair of 88.
        Assert.Equal(("gradeOne", 88), (Application.loadedLevelName, PlayerPrefs.GetInt("hair")));
        Load("Ranking");
        Play("press BackBtn");
        Assert.Equal("Start", Application.loadedLevelName);
        Load("Ranking");
        Play("press ExitBtn");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheMainCameraIsSixteenByNine()
    {
        Load("Tips");
        // Assert.Equal on floats is exact here, so the aspect must be exactly 1.78f and not 16/9.
        Assert.Equal(1.78f, Camera.main.aspect);
    }

    [Fact]
    public void AnUnknownCommandChangesNothing()
    {
        Load("Tips");
        float time = Time.time;
        // "fly" falls to the default case and "press Nothing" makes First throw. Both return
        // before any frame runs, so Time.time does not change.
        Play("fly", "press Nothing");
        Assert.Equal(("Tips", time), (Application.loadedLevelName, Time.time));
    }

    /// <summary>
    /// Each row gives an axis button, a tilt in Euler degrees and the expected sign of the test
    /// character's velocity: -1 for left, 1 for right and 0 for no movement. For example, on Z a
    /// tilt of 90 is neutral, 200 moves right and 300 moves left.
    /// </summary>
    [Theory]
    [InlineData("XBtn", 20, 0, 90, -1)]
    [InlineData("XBtn", 50, 0, 90, 1)]
    [InlineData("XBtn", 320, 0, 90, 1)]
    [InlineData("XBtn", 0, 0, 90, 0)]
    [InlineData("YBtn", 0, 300, 90, -1)]
    [InlineData("YBtn", 0, 40, 90, 1)]
    [InlineData("YBtn", 0, 180, 90, 0)]
    [InlineData("ZBtn", 0, 0, 300, -1)]
    [InlineData("ZBtn", 0, 0, 200, 1)]
    [InlineData("ZBtn", 0, 0, 90, 0)]
    public void EachAxisHasItsLeftAndRightTiltBands(string button, float x, float y, float z, int direction)
    {
        Load("Option");
        Play("press " + button, $"tilt {x} {y} {z}");
        // The velocity has had the press frame and the tilt frame to change.
        Assert.Equal(direction, System.Math.Sign(Velocity("testChara")));
    }
}
