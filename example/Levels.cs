/*
 * Fills Engine.levels with one builder per level name, and Engine.Frame runs the builder after it
 * clears the object list, so each builder makes its level from nothing. Every builder first makes
 * a tagged camera, then the script objects, and then it sets their public fields to new objects:
 * Text labels, named blank sprites, animators and prefab originals. Every new GameObject joins the
 * level list as soon as it is made. That is how GameObject.Find, tag searches and the host's
 * commands reach these objects by the names and tags given here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level that the scripts load by name: only the objects and settings that the
/// scripts use, in place of Unity's scenes. Sprites are blank placeholders.
/// </summary>
public static class Levels
{
    /// <summary>
    /// The keys are the names that the scripts pass to LoadLevel, and Engine matches them without
    /// regard to case. Writing through the indexer replaces an entry, so the tests can call this
    /// again from each constructor without error.
    /// </summary>
    public static void Register()
    {
        Engine.levels["Start"] = Start;
        Engine.levels["Option"] = Option;
        Engine.levels["Tips"] = Tips;
        Engine.levels["Interlude"] = Interlude;
        Engine.levels["gradeOne"] = GradeOne;
        Engine.levels["End"] = End;
        Engine.levels["Ranking"] = Ranking;
    }

    static void Start()
    {
        MainCamera();
        new GameObject("startScene").AddComponent<startScene>();
        new GameObject("Button").AddComponent<Button>();
    }

    static void Option()
    {
        MainCamera();
        c_option option = new GameObject("c_option").AddComponent<c_option>();
        option.whichAxis = Label("whichAxis");
        // The tests read testChara's velocity from this Rigidbody2D, so the body has to sit on the
        // same object as the chara script.
        option.testChara = new GameObject("testChara");
        option.testChara.AddComponent<Rigidbody2D>();
        chara testChara = option.testChara.AddComponent<chara>();
        testChara.truehair = Label("hair");
        testChara.showPara = true;
        testChara.ParaText = Label("ParaText");
    }

    static void Tips()
    {
        MainCamera();
        new GameObject("c_tip").AddComponent<c_tip>();
    }

    static void Interlude()
    {
        MainCamera();
        c_interlude interlude = new GameObject("c_interlude").AddComponent<c_interlude>();
        // The interlude test expects its clicks to move the background from bkg0 through bkg1,
        // bkg2 and bkg3.
        interlude.Background = new[] { Blank("bkg0"), Blank("bkg1"), Blank("bkg2"), Blank("bkg3") };
        GameObject background = new GameObject("background");
        // The background is a child of the c_interlude object, so it is active only while that
        // object is active.
        background.transform.SetParent(interlude.transform);
        background.AddComponent<SpriteRenderer>().sprite = interlude.Background[0];
        interlude.CountDown = Label("CountDown");
    }

    static void GradeOne()
    {
        MainCamera();
        gradeOne level = new GameObject("gradeOne").AddComponent<gradeOne>();
        // Prefab takes the original out of the level list, so searches and Screen never count it
        // and no frame runs its scripts. The ddl script added below stays in the original's
        // component list, and Instantiate copies that list, so every clone gets its own ddl script
        // and the ddl tag.
        level.ddl = Engine.Prefab(new GameObject("ddl") { tag = "ddl" });
        level.ddl.AddComponent<ddl>();
        // Pan copies carry only the tag, because this original has no script.
        level.pan = Engine.Prefab(new GameObject("pan") { tag = "pan" });
        level.stopBackground = new GameObject("stopBackground");
        level.stopBackground.AddComponent<SpriteRenderer>().sprite = Blank("stopBackground");
        // Inactive objects are left out of Find and Active, so the pause screen is hidden until a
        // script turns it on. The pause test expects both of these objects to be found after
        // "press stop".
        level.stopBackground.SetActive(false);
        level.stopCanvas = new GameObject("stopCanvas").AddComponent<Canvas>();
        level.stopCanvas.gameObject.SetActive(false);
        // This object has no component; it is found only by name, and the tests read its
        // localScale.y as the time bar.
        new GameObject("time_inner");
        // The tag lets the "hit ddl ground" command find this object.
        new GameObject("ground") { tag = "ground" };

        GameObject player = new GameObject("chara") { tag = "chara" };
        player.AddComponent<Rigidbody2D>();
        chara character = player.AddComponent<chara>();
        count counter = player.AddComponent<count>();
        // The chained assignment gives chara and count the same Text object.
        character.truehair = counter.truehair = Label("hair");
        counter.nowhair = Label("nowhair");
        // Both scripts drive the same two Animators, and the tests find them by the names GPA and
        // Club.
        character.a_GPA = counter.a_GPA = new GameObject("GPA").AddComponent<Animator>();
        character.a_Club = counter.a_Club = new GameObject("Club").AddComponent<Animator>();

        // The object names are the names that the down, up and exit commands use to find their
        // targets.
        new GameObject("OnLeftBtnPressed").AddComponent<OnLeftBtnPressed>();
        new GameObject("OnRightBtnPressed").AddComponent<OnRightBtnPressed>();
        GameObject stayLate = new GameObject("StayLateBtn");
        StayLateBtn button = stayLate.AddComponent<StayLateBtn>();
        button.StayUp_up = Blank("StayUp_up");
        button.StayUp_cd = Blank("StayUp_cd");
        // The Image starts on the StayUp_up sprite, and the stay-late test expects it to change to
        // StayUp_cd while the cooldown runs.
        stayLate.AddComponent<Image>().sprite = button.StayUp_up;
        button.TcountDown = Label("TcountDown");
    }

    static void End()
    {
        MainCamera();
        c_end end = new GameObject("c_end").AddComponent<c_end>();
        // End and Ranking use the same label names without a clash, because only one level's
        // objects exist at a time.
        end.T_hair = Label("T_hair");
        end.T_GPA = Label("T_GPA");
        end.T_Club = Label("T_Club");
    }

    static void Ranking()
    {
        MainCamera();
        c_ranking ranking = new GameObject("c_ranking").AddComponent<c_ranking>();
        ranking.T_hair = Label("T_hair");
        ranking.T_GPA = Label("T_GPA");
        ranking.T_Club = Label("T_Club");
    }

    static void MainCamera()
    {
        // The tag is what Camera.main searches for. The tests expect aspect 1.78 once a frame has
        // run.
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.AddComponent<resolution>();
    }

    static Text Label(string name)
    {
        // Each call makes a separate object, and GameObject.Find returns the first active object
        // that has the name.
        return new GameObject(name).AddComponent<Text>();
    }

    static Sprite Blank(string name)
    {
        // The sprite holds only a name, and Screen and the tests compare that name.
        return new Sprite { name = name };
    }
}
