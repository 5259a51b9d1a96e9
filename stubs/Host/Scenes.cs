// Stands in for the game's scene files: builds the title and game scenes' objects in code, wired as the scripts need them.
// Prefabs are blank placeholders (named objects with their scripts, fields and children, no art), kept out of the scene.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    static List<GameObject> prefabs = new List<GameObject>();

    public static void Build(string name)
    {
        if (name == "title") Title();
        else if (name == "main") Game();
        else Console.WriteLine("no scene: " + name);
        // Unity prefabs are assets outside any scene. These are built as scene objects and then
        // removed from Engine.objects with their children, so Find and Active miss them until they
        // are cloned.
        prefabs.ForEach(Engine.Prefab);
        prefabs.Clear();
    }

    static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, z);
        go.transform.parent = parent?.transform;
        return go;
    }

    static GameObject Prefab(string name, float x = 0, float y = 0, float z = 0)
    {
        var go = Obj(name, x, y, z);
        prefabs.Add(go);
        return go;
    }

    // 閉じるスクリプト(DesCanvas に自身)を持つウインドウのプレハブ
    static Canvas Window(string name, Type close)
    {
        var go = Prefab(name);
        var script = go.AddComponent(close);
        close.GetField("DesCanvas").SetValue(script, go);
        return go.AddComponent<Canvas>();
    }

    static T Button<T>(string name, Component window) where T : Component => Obj(name, parent: window.gameObject).AddComponent<T>();

    static GameObject MainCamera(float y, float z)
    {
        var cam = Obj("Main Camera", 0, y, z);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    static void Title()
    {
        MainCamera(0, 0);
        var screen = Obj("TitleScreen");
        screen.AddComponent<TitleAllReSet>();
        var title = screen.AddComponent<TitleClick>();
        title.Title = Obj("Title", 0, 300);
        title.MainCanvas = Obj("tutorial_c");
        title.MainCanvas.SetActive(false);
        title.StartButton = Obj("StartButton", -200, -100);
        title.StartBord = Obj("StartBord", -200, -100);
        title.StartText = Obj("StartText", -200, -100);
        title.TutorialButton = Obj("TutorialButton", 200, -100);
        title.TutorialBord = Obj("TutorialBord", 200, -100);
        title.TutorialText = Obj("TutorialText", 200, -100);
        title.DifCanvas = Prefab("DifCanvas");
        title.DifCanvas.AddComponent<SceneMove>();
    }

    static void Game()
    {
        MainCamera(10, 20).AddComponent<grade_save>();
        Obj("Right").AddComponent<cam_rotate>();
        Obj("ground", 0, -9.77f).AddComponent<Collider>().size = new Vector3(200, 2, 200);

        //風車の設置
        var machine = Window("maschine_c", typeof(CloseMainCanvas));
        var maschine = machine.gameObject.AddComponent<Maschine>();
        maschine.PowerPosRed = Prefab("PowerPos");
        maschine.Propeller = Prefab("Propeller");
        Obj("put").AddComponent<OpenMainCanvas>()._canvas = machine;

        //メニュー
        var jorei = Obj("Jorei").AddComponent<Jorei>();
        jorei.walk_woman = Prefab("walker");
        jorei.walk_woman.AddComponent<walk_woman>();
        jorei.tree = Prefab("tree");
        jorei.Over_Box = Prefab("Over_Box");
        jorei.OverRed = Prefab("OverRed");
        var build = Obj("BuildJob").AddComponent<BuildJob>();
        build.BookStore = Prefab("BookStore", -15, -8.77f, -10);
        build.SuperMarket = Prefab("SuperMarket", 15, -8.77f, -10);
        var grade = Obj("car_grade_plus");
        grade.AddComponent<car_grade_plus>().point = grade.AddComponent<Text>();

        var menu = Window("menu_c", typeof(CloseMainCanvas));
        Obj("menu").AddComponent<OpenMainCanvas>()._canvas = menu;
        Button<OpenSubCanvas>("jourei_b", menu)._canvas = Window("jourei_c", typeof(CloseSubCanvas));
        Button<OpenSubCanvas>("build_b", menu)._canvas = Window("build_c", typeof(CloseSubCanvas));
        Button<OpenSubCanvas>("car_b", menu)._canvas = Window("car_c", typeof(CloseSubCanvas));
        var job = Window("job_c", typeof(CloseSubCanvas));
        job.gameObject.AddComponent<des_obj>();
        Button<OpenSubCanvas>("job_b", menu)._canvas = job;
        var jobs = Obj("job", parent: job.gameObject).transform;

        //発注(食品は画面上のスキャナーの周りに出る)
        var store = Window("store_c", typeof(CloseSubSubCanvas));
        Button<OpenSubSubCanvas>("store_b", jobs)._canvas = store;
        var scanner = Obj("barcode (1)", 960, 540, 0, store.gameObject);
        scanner.tag = "barcode";
        scanner.AddComponent<Collider>().size = new Vector3(80, 80, 80);
        var code = scanner.AddComponent<barcode>();
        code.text = scanner.AddComponent<Text>();
        code.Parent = Obj("food_c", 960, 540, 0, store.gameObject);
        for (int i = 1; i <= 10; i++)
        {
            var food = Prefab("food" + i, 400, 540);
            food.AddComponent<Collider>().size = new Vector3(60, 60, 60);
            food.AddComponent<AudioSource>();
            food.AddComponent<parent>().audioClip1 = new AudioClip();
            typeof(barcode).GetField("food" + i).SetValue(code, food);
        }

        //書類
        var paper = Window("paper_c", typeof(CloseSubSubCanvas));
        Button<OpenSubSubCanvas>("paper_b", jobs)._canvas = paper;
        var change = paper.gameObject.AddComponent<paper_change>();
        change.num_p = Obj("num_p", parent: paper.gameObject).AddComponent<Text>();
        change.pap = Obj("newpaper", parent: paper.gameObject);
        change.InkanPrefab = Prefab("Inkan_upper");
        change.InkanPrefab2 = Prefab("Inkan_lower");

        //ゲームの進行
        Obj("Money").AddComponent<Money>();
        var temp = Obj("Temp").AddComponent<Temp>();
        temp.Over = Prefab("Over_c");
        temp.Clear = Obj("HaikiGameClear").AddComponent<HaikiGameClear>().Clear = Prefab("Clear_c");
        var speed = Obj("DoubleSpeed");
        speed.AddComponent<DoubleSpeed>().SpeedText = speed.AddComponent<Text>();
        speed.GetComponent<Text>().text = "倍速 / x1";
        Obj("SceneMove").AddComponent<SceneMove>();

        //町(x -28 から 28、地面 y -8.77、駅 x -7)
        Obj("walk", -10, -8.77f, -16).AddComponent<walk>();
        Obj("walk_woman", 5, -8.77f, -16).AddComponent<walk_woman>();
        var runner = Obj("run", 15, -8.77f, -16);
        runner.tag = "run_woman";
        runner.AddComponent<run>();
        var kouji = Prefab("kouji_c").AddComponent<des_kouji>();
        kouji.gameObject.AddComponent<Canvas>();
        kouji.AfterCar = Obj("AfterCar", parent: kouji.gameObject).AddComponent<Image>();
        kouji.AfterCar.color = new Color(1, 1, 1, 0);
        kouji.Penki = Obj("Penki", parent: kouji.gameObject);
        var newcar = Prefab("newcar").AddComponent<car_setting>();
        (newcar.newcar, newcar.kouji) = (newcar.gameObject, kouji.GetComponent<Canvas>());
        foreach (var (name, x, z, right) in new[] { ("car_r", -20f, -14f, true), ("car_l", 20f, -18f, false) })
        {
            var car = Obj(name, x, -8.45f, z).AddComponent<car_setting>();
            (car.isRightMove, car.newcar, car.kouji) = (right, newcar.gameObject, kouji.GetComponent<Canvas>());
        }
        Obj("train", 13, -8, -22).AddComponent<train_anim>();
        var door = Obj("door", -7, -8, -22);
        door.AddComponent<Animator>();
        door.AddComponent<open_door>();
    }
}
