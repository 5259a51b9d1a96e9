// Stands in for the Unity engine (UnityEngine.dll): the player loop, time, input and the small statics the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // エンジンのフレーム処理(ホストから呼ぶ)
    internal static class Engine
    {
        internal static Action<string> scenes;                                  //シーンを組み立てるホストの処理
        internal static List<GameObject> objects = new List<GameObject>();     //シーン上のオブジェクト
        internal static List<(Object obj, double at)> destroys = new List<(Object, double)>();
        internal static string nextScene;
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static int frame;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);
        internal static IEnumerable<GameObject> Tree(GameObject g) => g.transform.children.SelectMany(c => Tree(c.gameObject)).Prepend(g);

        // プレハブはシーンの外に置く
        internal static void Prefab(GameObject g) => objects.RemoveAll(Tree(g).Contains);

        internal static void Load(string name)
        {
            objects.ToList().ForEach(Kill);
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            scenes(name);
        }

        internal static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var live = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in live.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in live.Where(Alive)) Call(b, "Update");
            foreach (var r in routines.ToList())
                if (r.frame < frame && Due(r.at) && Alive(r.owner)) Step(r);
            // Unity sends trigger messages in its physics step before Update. Here they come after
            // Start, Update and the coroutines of the frame.
            Triggers();
            foreach (var d in destroys.Where(d => Due(d.at)).ToList()) { destroys.Remove(d); Kill(d.obj); }
            routines.RemoveAll(r => r.owner.destroyed);
            Input.escape = Input.button = false;
            frame++;
            if (nextScene != null) { Load(nextScene); nextScene = null; }
        }

        static bool Due(double at) => Time.time + 1e-6 >= at;  //1/60 秒の積み重ねの誤差を許す

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.gameObject.activeInHierarchy;

        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var k in Tree(g).ToList()) { k.destroyed = true; objects.Remove(k); k.components.ForEach(c => c.destroyed = true); }
                g.transform.parent = null;
            }
            else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
        }

        // 重なり始めた当たり判定に OnTriggerEnter を送る
        static void Triggers()
        {
            // Here any two overlapping box colliders on active objects get OnTriggerEnter. Unity
            // also needs isTrigger and a Rigidbody.
            var cols = Active().Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (Enumerable.Range(0, 3).Any(n => Math.Abs(a.transform.position[n] - b.transform.position[n]) * 2 > a.size[n] + b.size[n])) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter", b);
                    foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter", a);
                }
            touching = now;
        }

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal static void Call(MonoBehaviour target, string name, params object[] args)
        {
            try { Method(target, name)?.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(target, name, e.InnerException); }
        }

        static void Report(MonoBehaviour target, string name, Exception e) =>
            Console.WriteLine($"{e.GetType().Name}: {e.Message} ({target.GetType().Name}.{name})");

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(r.owner, "coroutine", e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        internal static double time;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool escape, button;
        public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape && escape;
        /// <summary>
        /// Only button 0 can read as pressed here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Input.button;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // max は含まない。min > max なら (max, min] から選ぶ
        public static int Range(int min, int max) => min == max ? min : min < max ? random.Next(min, max) : random.Next(max + 1, min + 1);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }  //描画するものはない
    }
}
