// Stands in for the Unity engine's player: loads a scene, runs frames of 1/60 s and passes typed clicks and keys to the scripts.
// One command a line on standard input: click NAME METHOD, key escape, mouse X Y, press, wait SECONDS, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main(string[] args)
    {
        Open(args.Length > 0 ? args[0] : "title");
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
    }

    public static void Open(string scene)
    {
        Engine.scenes = Scenes.Build;
        Engine.Load(scene);
    }

    // 一行のコマンドを実行し、少なくとも1フレーム進める
    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        try
        {
            switch (w.FirstOrDefault())
            {
                case "click" when w.Length > 2: Click(string.Join(" ", w[1..^1]), w[^1]); break;
                case "key" when w.Length == 2 && w[1] == "escape": Input.escape = true; break;
                case "mouse" when w.Length == 3: Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
                case "press": Input.button = true; break;
                case "wait" when w.Length == 2: frames = Math.Max(1, (int)Math.Round(Number(w[1]) * 60)); break;
                case "show": Show(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (FormatException) { Console.WriteLine("not a number: " + line); }
        // Every frame here is exactly 1/60 s before timeScale, whereas Unity's frame time varies.
        // A wait is rounded to whole frames, so 0.05 s is 3 frames and 0.01 s is 1.
        for (int i = 0; i < frames; i++) Engine.Frame(1 / 60f);
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // UI ボタンのクリックと同じく、オブジェクトのコンポーネントの public メソッドを呼ぶ
    static void Click(string name, string method)
    {
        var go = GameObject.Find(name);
        // A Unity Button calls the handlers in its onClick list. This instead calls the named
        // public parameterless method on the first component that has one.
        var target = go?.components.FirstOrDefault(c => c.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (go == null) Console.WriteLine("no active object: " + name);
        else if (target == null) Console.WriteLine($"{name} has no {method}");
        else
            try { target.GetType().GetMethod(method, Type.EmptyTypes).Invoke(target, null); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.Message); }
    }

    // 画面の代わりにシーンを書き出す
    static void Show()
    {
        foreach (var g in Engine.Active())
        {
            var line = g.name + " " + g.transform.position;
            if (g.GetComponent<Text>() is Text t) line += $" text=\"{t.text}\"";
            if (g.GetComponent<Image>() is Image i) line += $" alpha={i.color.a:F2}";
            if (g.GetComponent<Animator>() is Animator a) line += string.Concat(a.parameters.Select(p => $" {p.Key}={p.Value}"));
            Console.WriteLine(line);
        }
        var gm = GameManager.Instance;
        Console.WriteLine($"money={GameManager.money} temp={gm.temp} fuman={gm.fuman} haiki={gm.haiki:0.##} tempspeed={gm.tempspeed} paynum={gm.paynum:0.##} " +
            $"payment={gm.payment} grade={gm.grade} cleartime={GameManager.cleartime} main={gm.isMainWindowOpen} sub={gm.isSubWindowOpen} subsub={gm.isSubSubWindowOpen}");
    }
}
