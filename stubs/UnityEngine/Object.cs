// Stands in for the Unity engine (UnityEngine.dll): the object model, only as far as the game's scripts and the host use it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        static bool Null(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Null(a) ? Null(b) : !Null(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        // 子も含めて複製し、複製内を指す参照は複製先に付け替える(スクリプトの非公開フィールドは保存されないので複製しない)
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var source = original as GameObject ?? (original as Component).gameObject;
            Copy(source, null, map).name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var t = pair.Key.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.IsPublic || t.Assembly == typeof(Object).Assembly))
                    {
                        var v = f.GetValue(pair.Key);
                        f.SetValue(pair.Value, v != null && map.TryGetValue(v, out var m) ? m : v);
                    }
            return (T)map[original];
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<object, object> map)
        {
            var c = new GameObject(g.name) { tag = g.tag, active = g.active };
            (c.transform.position, c.transform.x, c.transform.y, c.transform.z) = (g.transform.position, g.transform.x, g.transform.y, g.transform.z);
            map[g] = c;
            foreach (var k in g.components)
                map[k] = k is Transform ? c.transform : c.AddComponent(k.GetType());
            c.transform.parent = parent;
            foreach (var t in g.transform.children) Copy(t.gameObject, c.transform, map);
            return c;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null) Engine.destroys.Add((obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string name;
        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when a tag not defined in the
        /// project's tag list is set.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// This only sets the flag: unlike Unity, no OnEnable or OnDisable reaches the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        /// <summary>
        /// This is a plain world position: unlike Unity, moving a parent does not move its
        /// children.
        /// </summary>
        public Vector3 position;
        internal Vector3 x = new Vector3(1, 0, 0), y = new Vector3(0, 1, 0), z = new Vector3(0, 0, 1);  //ワールドから見た自身の軸
        internal List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public Vector3 right => x;

        // 自身の軸で回す(Z, X, Y の順)
        public void Rotate(Vector3 eulers)
        {
            Vector3 a = Local(Turn(new Vector3(1, 0, 0), eulers)), b = Local(Turn(new Vector3(0, 1, 0), eulers));
            z = Local(Turn(new Vector3(0, 0, 1), eulers));
            x = a;
            y = b;
        }

        internal Vector3 Local(Vector3 v) => x * v.x + y * v.y + z * v.z;

        static Vector3 Turn(Vector3 v, Vector3 e)
        {
            float r = MathF.PI / 180, s = MathF.Sin(e.z * r), k = MathF.Cos(e.z * r);
            v = new Vector3(v.x * k - v.y * s, v.x * s + v.y * k, v.z);
            s = MathF.Sin(e.x * r); k = MathF.Cos(e.x * r);
            v = new Vector3(v.x, v.y * k - v.z * s, v.y * s + v.z * k);
            s = MathF.Sin(e.y * r); k = MathF.Cos(e.y * r);
            return new Vector3(v.x * k + v.z * s, v.y, v.z * k - v.x * s);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(string methodName) => Engine.Run(this, (IEnumerator)Engine.Method(this, methodName).Invoke(this, null));
        public void Invoke(string methodName, float time) => Engine.Run(this, Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }
}
