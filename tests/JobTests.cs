/*
 * Runs the game's jobs, purchases and endings from end to end. Each test loads a scene built by
 * Scenes through Player and feeds it the text commands a user would type (click, mouse, press,
 * key, wait). It then inspects active objects by name along with the GameManager figures. Clones
 * from Instantiate carry "(Clone)" on the root only, so their children keep their own names.
 * GameManager's figures, Time.timeScale and Input.mousePosition are statics that survive scene
 * loads and earlier tests, which is why parallel runs are disabled and some tests reset such
 * values first.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// shared/JOBS.md の仕事を、ホストの組んだシーンでホストのコマンドから動かす
public class JobTests
{
    static GameManager GM => GameManager.Instance;

    /// <summary>
    /// Player.Command runs at least one frame per command, so commands in one call act on
    /// successive frames. Each command sees what Start, Update and the coroutines did after the one
    /// before.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (var line in lines) Player.Command(line);
    }

    /// <summary>
    /// This sees only active objects, so an inactive or destroyed object gives null.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// Destroyed objects have left Engine.objects and inactive ones are filtered out, so neither is
    /// counted.
    /// </summary>
    static int Count(string name) => Engine.Active().Count(g => g.name == name);
    /// <summary>
    /// This throws NullReferenceException when no active object has the name or the object has no
    /// Text.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<Text>().text;

    // タイトルで値を設定してから、ゲームのシーンを読み込む
    static void Game()
    {
        Player.Open("title");
        // 0.05 s rounds to 3 frames and 0.1 s to 6. Player.Open rebuilds the scene without running
        // a frame, so only these waits let each scene's scripts start.
        Run("wait 0.05");
        Player.Open("main");
        Run("wait 0.1");
    }

    [Fact]
    public void Title_sets_the_figures_and_Start_leads_into_the_game()
    {
        // These values and a doubled timeScale are set before the title loads, so the assert below
        // shows the title overwriting each of them.
        GameManager.money = 500;
        GM.fuman = 40;
        Time.timeScale = 2;
        Player.Open("title");
        // Tutorial is clicked one frame after Start. The first choice is expected to win:
        // tutorial_c stays inactive, and the difficulty canvas is cloned within the 90 frames of
        // the 1.5 s wait.
        Run("click TitleScreen StartClickButton", "click TitleScreen TutorialClickButton", "wait 1.5");
        Assert.Equal((0, 0, 3f, 10, 30, 20, 20, 50f, 1f), (GameManager.money, GM.fuman, GM.haiki, GM.tempspeed, GM.temp, GameManager.cleartime, GM.payment, GM.paynum, Time.timeScale));
        Assert.NotNull(Find("DifCanvas(Clone)"));
        Assert.Null(Find("StartButton"));
        Assert.Null(Find("tutorial_c"));
        // Only Scenes.Game builds Temp, so finding it shows that the main scene has loaded.
        Run("click DifCanvas(Clone) MainMove", "wait 0.1");
        Assert.NotNull(Find("Temp"));
    }

    [Fact]
    public void Tutorial_shows_its_canvas_and_then_the_difficulty()
    {
        Player.Open("title");
        Run("click TitleScreen TutorialClickButton", "click TitleScreen StartClickButton", "wait 1.5");
        Assert.NotNull(Find("tutorial_c"));
        Assert.Null(Find("DifCanvas(Clone)"));
        Run("click TitleScreen TutorialDif");
        Assert.NotNull(Find("DifCanvas(Clone)"));
    }

    [Fact]
    public void Windows_open_one_of_a_kind_and_close()
    {
        Game();
        // jourei_b, job_b, build_b and car_b are children of the menu_c prefab, so they can be
        // clicked only inside its clone. Likewise, store_b and paper_b live under the job_c clone.
        Run("click menu Opencanvas", "click menu Opencanvas", "click job_b Opencanvas", "click jourei_b Opencanvas",
            "click store_b Opencanvas", "click paper_b Opencanvas");
        // One clone per window is expected. The second menu click adds nothing, jourei_c is
        // refused while job_c holds the sub level, and paper_c is refused while store_c holds the
        // sub-sub level.
        Assert.Equal((1, 1, 0, 1, 0), (Count("menu_c(Clone)"), Count("job_c(Clone)"), Count("jourei_c(Clone)"), Count("store_c(Clone)"), Count("paper_c(Clone)")));
        // The escape flag lasts one frame because Engine.Frame clears it, and that single frame
        // should close all three levels and clear their flags.
        Run("key escape");
        Assert.Equal((0, 0, 0), (Count("menu_c(Clone)"), Count("job_c(Clone)"), Count("store_c(Clone)")));
        Assert.False(GM.isMainWindowOpen || GM.isSubWindowOpen || GM.isSubSubWindowOpen);
        // Closing build_c through its own Closecanvas should clear only the sub level, leaving the
        // menu open.
        Run("click menu Opencanvas", "click build_b Opencanvas", "click build_c(Clone) Closecanvas");
        Assert.Null(Find("build_c(Clone)"));
        Assert.False(GM.isSubWindowOpen);
        Assert.True(GM.isMainWindowOpen);
    }

    [Fact]
    public void Store_order_pays_1000_after_20_foods()
    {
        Game();
        // A paynum of -5 brings no timed income (see the income test), so the 1000 asserted at the
        // end comes from the order alone.
        GM.paynum = -5;
        // The cursor is reset first because Input.mousePosition keeps wherever an earlier test
        // left it. The 1.1 s (66 frames) passes before a food clone is looked for.
        Run("mouse 0 0", "click menu Opencanvas", "click job_b Opencanvas", "click store_b Opencanvas", "wait 1.1");
        var food = Food();
        Run($"mouse {food.transform.position.x} {food.transform.position.y}");
        // One frame after the cursor reaches the food, its sound is expected to be playing.
        Assert.True(food.GetComponent<AudioSource>().isPlaying);
        Run("wait 0.2");
        // The food must still exist 13 frames after the cursor reached it (1 frame plus 12 for 0.2
        // s) and be gone by frame 22 (9 more for 0.15 s). The engine's == reads a destroyed object
        // as equal to null.
        Assert.False(food == null);
        Run("wait 0.15");
        Assert.True(food == null);
        // The scanner's text is its total_food count followed by 点.
        Assert.Equal(Find("barcode (1)").GetComponent<barcode>().total_food + "点", Text("barcode (1)"));
        // Each round is 22 frames with a food (mouse plus 0.35 s) or 27 frames without one (0.1 s
        // plus 0.35 s). The loop runs at most 400 rounds and stops once store_c's clone has
        // closed.
        for (int i = 0; i < 400 && Find("store_c(Clone)") != null; i++)
        {
            food = Food();
            Run(food == null ? "wait 0.1" : $"mouse {food.transform.position.x} {food.transform.position.y}", "wait 0.35");
        }
        Assert.Equal(1000, GameManager.money);
        Assert.False(GM.isSubSubWindowOpen);
    }

    /// <summary>
    /// Only clones match, so neither the food_c holder nor the food prefabs are picked.
    /// </summary>
    static GameObject Food() => Engine.Active().FirstOrDefault(g => g.name.StartsWith("food") && g.name.EndsWith("(Clone)"));

    [Fact]
    public void Paperwork_pays_2000_after_10_papers()
    {
        Game();
        Run("click menu Opencanvas", "click job_b Opencanvas", "click paper_b Opencanvas");
        Run("click paper_c(Clone) ClickUpperButton", "click paper_c(Clone) ClickLowerButton");
        // num_p is found in the window's clone, and Instantiate points the copied
        // paper_change.num_p at that copy, so the shown count is the open window's.
        Assert.Equal("1", Text("num_p"));
        for (int i = 1; i < 10; i++) Run("click paper_c(Clone) ClickUpperButton", "click paper_c(Clone) ClickLowerButton");
        // After the tenth pair, the window and its newpaper child are expected gone. Only about 29
        // frames (0.48 s) of main time have passed by then, well before any timed income, so the
        // 2000 comes from the papers.
        Assert.Null(Find("paper_c(Clone)"));
        Assert.Null(Find("newpaper"));
        Assert.Equal(2000, GameManager.money);
        Assert.False(GM.isSubSubWindowOpen);
    }

    [Fact]
    public void Buildings_cost_money_and_calm_the_town()
    {
        Game();
        GameManager.money = 8000;
        // From 8000, the two buildings together are expected to use all the money, lower paynum
        // from the reset 50 to 45, and leave fuman at 0.
        Run("click BuildJob BookStoreBuild", "click BuildJob SuperMarketBuild");
        Assert.NotNull(Find("BookStore(Clone)"));
        Assert.NotNull(Find("SuperMarket(Clone)"));
        Assert.Equal((0, 0, 45f), (GameManager.money, GM.fuman, GM.paynum));
    }

    [Fact]
    public void Ordinances_change_the_figures_and_fuman_100_ends_the_game()
    {
        Game();
        Run("click menu Opencanvas", "click jourei_b Opencanvas", "wait 0.1");
        var runner = Find("run").transform.position;
        Run("click Jorei Dash");
        Assert.Null(Find("run"));
        // The walker clone is expected 3/60 = 0.05 left of where the runner stood, which is one
        // frame's movement at timeScale 1, checked to three decimals.
        Assert.Equal(runner.x - 3 / 60f, Find("walker(Clone)").transform.position.x, 3);
        Run("click Jorei Volunteer");
        Assert.Equal(4, Count("tree(Clone)"));
        // Dash and Volunteer together move the reset figures (fuman 0, haiki 3, tempspeed 10,
        // paynum 50) to 35, 2.6, 14 and 35. haiki is rounded because float steps drift.
        Assert.Equal((35, 2.6f, 14, 35f), (GM.fuman, MathF.Round(GM.haiki, 2), GM.tempspeed, GM.paynum));
        Run("click Jorei ReiDan", "wait 0.1");
        // ReiDan adds 90 fuman (35 to 125). Past 100, the fuman ending is expected: half speed,
        // the red overlay, 15 boxes and the ordinance window closed.
        Assert.Equal((125, 2f, 20, 10f), (GM.fuman, MathF.Round(GM.haiki, 2), GM.tempspeed, GM.paynum));
        Assert.Equal(0.5f, Time.timeScale);
        Assert.NotNull(Find("OverRed(Clone)"));
        Assert.Equal(15, Count("Over_Box(Clone)"));
        Assert.Null(Find("jourei_c(Clone)"));
    }

    [Fact]
    public void Five_car_upgrades_replace_the_cars()
    {
        Game();
        GameManager.money = 5000;
        // Five clicks run one frame each, and the 5000 set here is expected to pay for exactly
        // five upgrades.
        for (int i = 0; i < 5; i++) Run("click car_grade_plus plus");
        Assert.Equal("改良 5 / 5", Text("car_grade_plus"));
        Run("wait 0.1");
        // From the reset haiki of 3 and tempspeed of 10, five upgrades should give 2.5 and 15.
        Assert.Equal((0, 5, 2.5f, 15), (GameManager.money, GM.grade, MathF.Round(GM.haiki, 2), GM.tempspeed));
        Assert.Null(Find("car_r"));
        Assert.Null(Find("car_l"));
        var cars = Engine.Active().Where(g => g.name == "newcar(Clone)").Select(g => g.GetComponent<car_setting>().isRightMove);
        // OrderBy(r => !r) puts true first, so one new car must move each way, matching car_r
        // (true) and car_l (false) from Scenes.
        Assert.Equal(new[] { true, false }, cars.OrderBy(r => !r));
        Assert.Equal(2, Count("kouji_c(Clone)"));
        // In Scenes, AfterCar starts at alpha 0 and Penki's right axis has y 0, so both asserts
        // show that the construction canvas changed them.
        Assert.True(Find("AfterCar").GetComponent<Image>().color.a > 0);
        Assert.NotEqual(0, Find("Penki").transform.right.y);
        Run("wait 3");
        Assert.Null(Find("kouji_c(Clone)"));
    }

    [Fact]
    public void Wind_machine_is_put_where_the_mouse_points()
    {
        Game();
        GameManager.money = 1000;
        // The first Right click turns the camera, and the second one near the end should bring its
        // right axis back to x 1.
        Run("click Right click", "click put MaschineOpenCanvas", "mouse 960 540", "wait 0.1");
        var marker = Find("PowerPos(Clone)").transform.position;
        Assert.Equal(0, marker.x, 3);
        // -8.77 is the top of the ground collider, which is centred at -9.77 with height 2.
        Assert.Equal(-8.77f, marker.y);
        Run("press");
        Assert.Equal(-2.5f, Find("Propeller(Clone)").transform.position.x, 3);
        // The machine should spend the whole 1000, raise tempspeed from 10 to 11 and lower haiki
        // from 3 to 2.8.
        Assert.Equal((0, 11, 2.8f), (GameManager.money, GM.tempspeed, MathF.Round(GM.haiki, 2)));
        Run("mouse 0 540", "wait 0.1");
        Assert.Equal(0f, Find("PowerPos(Clone)").transform.position.x, 3);
        Run("key escape");
        Assert.Null(Find("PowerPos(Clone)"));
        Assert.Null(Find("maschine_c(Clone)"));
        Run("click Right click");
        Assert.Equal(1, Find("Main Camera").transform.right.x, 3);
    }

    [Fact]
    public void Income_comes_every_5_seconds_by_paynum_bracket()
    {
        Game();
        // Nothing is expected by 5.0 s of main time (0.1 s in Game plus 4.9 s), and 25 is expected
        // by 5.2 s with the reset paynum of 50. After that, a paynum of -5 adds nothing over 5 s,
        // and a paynum of 15 adds 5 (25 to 30).
        Run("wait 4.9");
        Assert.Equal(0, GameManager.money);
        Run("wait 0.2");
        Assert.Equal(25, GameManager.money);
        GM.paynum = -5;
        Run("wait 5");
        Assert.Equal(25, GameManager.money);
        GM.paynum = 15;
        Run("wait 5");
        Assert.Equal(30, GameManager.money);
    }

    [Fact]
    public void Temperature_rises_and_the_clear_comes_after_cleartime_seconds()
    {
        Game();
        // The reset temp is 30, yet 31 is expected right after Game, and another 10 s should give
        // 32.
        Assert.Equal(31, GM.temp);
        Run("wait 10");
        Assert.Equal(32, GM.temp);
        // With cleartime at 20 and Game's 0.1 s included, 19.8 s of main time shows no clear yet,
        // but 20.2 s does.
        Run("wait 9.7");
        Assert.Null(Find("Clear_c(Clone)"));
        Run("wait 0.4");
        Assert.NotNull(Find("Clear_c(Clone)"));
        Assert.Null(Find("Over_c(Clone)"));
    }

    [Fact]
    public void Endings_at_50_degrees_haiki_0_and_fuman_100()
    {
        Game();
        // At 49 the game is not expected to end at once, but the over screen should appear within
        // the next 10 s.
        GM.temp = 49;
        Run("wait 0.1");
        Assert.Null(Find("Over_c(Clone)"));
        Run("wait 10");
        Assert.NotNull(Find("Over_c(Clone)"));
        // A fresh load follows: haiki 0.1 does not clear but 0 does, and fuman 99 brings no red
        // overlay but 100 does.
        Game();
        GM.haiki = 0.1f;
        Run("wait 0.1");
        Assert.Null(Find("Clear_c(Clone)"));
        GM.haiki = 0;
        Run("wait 0.1");
        Assert.NotNull(Find("Clear_c(Clone)"));
        GM.fuman = 99;
        Run("wait 0.1");
        Assert.Null(Find("OverRed(Clone)"));
        GM.fuman = 100;
        Run("wait 0.1");
        Assert.NotNull(Find("OverRed(Clone)"));
    }

    [Fact]
    public void Speed_cycles_x2_x05_x1()
    {
        Game();
        // SpeedUp goes from 1 to 2, then to 0.5, and back to 1, with the label showing the new
        // factor.
        Run("click DoubleSpeed SpeedUp");
        Assert.Equal((2f, "倍速 / x2"), (Time.timeScale, Text("DoubleSpeed")));
        Run("click DoubleSpeed SpeedUp");
        Assert.Equal((0.5f, "倍速 / x0.5"), (Time.timeScale, Text("DoubleSpeed")));
        Run("click DoubleSpeed SpeedUp");
        Assert.Equal((1f, "倍速 / x1"), (Time.timeScale, Text("DoubleSpeed")));
    }

    [Fact]
    public void Back_to_the_title_sets_the_figures_again()
    {
        Game();
        GameManager.money = 999;
        Run("click SceneMove TitleMove", "wait 0.1");
        Assert.NotNull(Find("TitleScreen"));
        // The title scene resets the figures again, so the 999 set above is expected to be back at
        // 0.
        Assert.Equal(0, GameManager.money);
    }

    [Fact]
    public void Town_moves_and_the_train_opens_its_door_at_the_station()
    {
        Game();
        Assert.Equal("door=True", string.Concat(Find("door").GetComponent<Animator>().parameters.Select(p => $"door={p.Value}")));
        Find("walk").transform.position = new Vector3(28.5f, -8.77f, -16);
        Run("wait 1");
        // walk starts past the town's right end at 28.5 and is expected at -24.5 after 1 s. The
        // other x values are shifts from the starts in Scenes over 1.1 s of main time: walk_woman
        // 5 to 1.7 (about 3 a second), run 15 to 6.2 (about 8), car_r -20 to -3.5 and car_l 20 to
        // 3.5 (about 15).
        Assert.Equal(-24.5f, Find("walk").transform.position.x, 1);
        Assert.Equal(1.7f, Find("walk_woman").transform.position.x, 1);
        Assert.Equal(6.2f, Find("run").transform.position.x, 1);
        Assert.Equal(-3.5f, Find("car_r").transform.position.x, 1);
        Assert.Equal(3.5f, Find("car_l").transform.position.x, 1);
        var door = Find("door").GetComponent<Animator>();
        Run("wait 6.5");
        Assert.False(door.parameters["door"]);
        var train = Find("train").transform;
        // Each 0.01 s wait rounds to one frame, so this steps frame by frame, for at most 10 s,
        // until the train reaches x -7, where the door stands.
        for (int i = 0; i < 600 && train.position.x != -7; i++) Run("wait 0.01");
        Assert.True(door.parameters["door"]);
        // The door is expected to stay open through 4.9 s and be closed by 5.1 s.
        Run("wait 4.9");
        Assert.True(door.parameters["door"]);
        Run("wait 0.2");
        Assert.False(door.parameters["door"]);
    }

    [Fact]
    public void Purchases_upgrades_and_machines_are_refused_without_the_money()
    {
        Game();
        GameManager.money = 999;
        // With 999, the store, the upgrade and the machine window are all refused, and the press
        // after the retry places no propeller.
        Run("click BuildJob BookStoreBuild", "click car_grade_plus plus", "click put MaschineOpenCanvas");
        Assert.Null(Find("maschine_c(Clone)"));
        Run("click Right click", "click put MaschineOpenCanvas", "wait 0.1", "press");
        Assert.Null(Find("BookStore(Clone)"));
        Assert.Null(Find("Propeller(Clone)"));
        Assert.Equal((999, 0, "改良 0 / 5"), (GameManager.money, GM.grade, Text("car_grade_plus")));
    }

    [Fact]
    public void Ordinances_buildings_and_stamps_work_once()
    {
        Game();
        GameManager.money = 6000;
        Run("click Jorei Dash", "click Jorei Dash", "click BuildJob BookStoreBuild", "click BuildJob BookStoreBuild");
        // Each pair of clicks is expected to act once: 3000 of the 6000 is spent, fuman stays at 0
        // and paynum ends at 55.
        Assert.Equal((3000, 0, 55f), (GameManager.money, GM.fuman, GM.paynum));
        Run("click menu Opencanvas", "click job_b Opencanvas", "click paper_b Opencanvas");
        Run("click paper_c(Clone) ClickUpperButton", "click paper_c(Clone) ClickUpperButton");
        Assert.Equal(1, Count("Inkan_upper(Clone)"));
        // Two upper stamps should leave a single stamp clone and no count yet. The text may be
        // null, hence ?? "".
        Assert.Equal("", Text("num_p") ?? "");
    }
}
