// Stands in for the Unity engine (UnityEngine.dll): vectors, colliders, raycasts and the camera, without a renderer.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Any index other than 0 or 1 gives z in this stub, unlike Unity's indexer, which throws
        /// for an index outside 0 to 2.
        /// </summary>
        internal float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color operator +(Color a, Color b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction * (1 / MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z));
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    // 自身の位置を中心とする箱の当たり判定
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // レイが最初に当たる箱を探す
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            bool found = false;
            foreach (var g in Engine.Active())
            {
                var c = g.GetComponent<Collider>();
                if (c == null) continue;
                // Since near starts at 0, a box that contains the ray's origin counts as a hit at
                // distance 0, unlike Unity, whose raycasts skip colliders they start inside.
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float o = ray.origin[i] - g.transform.position[i], d = ray.direction[i], h = c.size[i] / 2;
                    if (d == 0) { if (Math.Abs(o) > h) near = float.MaxValue; continue; }
                    near = Math.Max(near, Math.Min((-h - o) / d, (h - o) / d));
                    far = Math.Min(far, Math.Max((-h - o) / d, (h - o) / d));
                }
                if (near > far) continue;
                found = true;
                maxDistance = near;
                hit.point = ray.origin + ray.direction * near;
            }
            return found;
        }
    }

    // 画面 1920x1080、縦の視野角 60 度のピンホールカメラ
    public class Camera : Component
    {
        internal const float width = 1920, height = 1080;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float h = MathF.Tan(MathF.PI / 6);
            var dir = new Vector3((pos.x / width * 2 - 1) * h * width / height, (pos.y / height * 2 - 1) * h, 1);
            return new Ray(transform.position, transform.Local(dir));
        }
    }

    public class Canvas : Component { }

    public class Animator : Component
    {
        internal System.Collections.Generic.Dictionary<string, bool> parameters = new System.Collections.Generic.Dictionary<string, bool>();
        /// <summary>
        /// Any name is stored in this stub, unlike Unity, which warns when the parameter does not
        /// exist.
        /// </summary>
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    // 音の出る機器はないので、再生中の印だけを付ける
    public class AudioSource : Component
    {
        public AudioClip clip;
        internal bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object { }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
    public class Image : Component { public Color color = new Color(1, 1, 1, 1); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;  //フレームの終わりに読み込む
    }
}
