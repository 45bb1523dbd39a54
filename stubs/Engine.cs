// A stand-in for the Unity engine, not the engine: the scene objects, their components and the
// frame loop that the game's scripts call, kept as plain as the scripts allow. See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; } = "";

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Copy(original);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Copy(original);
            Transform t = copy is GameObject go ? go.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
                Engine.destroyed.Add(obj);
        }

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject()
        {
            // Every new object here gets a RectTransform as its first component. In Unity, an
            // object made with new GameObject gets a plain Transform.
            components.Add(new RectTransform { gameObject = this });
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes here. Unity also calls OnEnable or OnDisable, and calls Awake the
        /// first time an inactive object is turned on.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            // As the engine's serializer leaves them, a behaviour's public lists start empty, not null.
            foreach (FieldInfo f in typeof(T).GetFields())
                if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null)
                    f.SetValue(c, Activator.CreateInstance(f.FieldType));
            if (!Engine.loading)
                Engine.Send(c, "Awake");
            return c;
        }

        /// <summary>Active objects only; "Parent/Child" names the object by its parents too.</summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            return Engine.objects.FirstOrDefault(go => go.activeInHierarchy && Engine.Named(go.transform, names, names.Length - 1));
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        // A copy made by Instantiate points its references into the copy, as the engine does.
        internal virtual void Copied(Dictionary<Object, Object> map) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        /// <summary>
        /// Each frame resumes the routine once, whatever it yields, and it keeps running after its
        /// object is destroyed or made inactive. In Unity, WaitForSeconds waits its time, and
        /// destroying or deactivating the object stops its coroutines.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.routines.Add(routine);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        /// <summary>
        /// The position is stored as given and is never combined with the parent's. In Unity,
        /// position is in world space and follows the parent chain.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles => rotation.eulerAngles;
        public int childCount => children.Count;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
        public void Rotate(Vector3 eulers) => rotation = new Quaternion { eulerAngles = rotation.eulerAngles + eulers };
        public void Rotate(Vector3 axis, float angle) => Rotate(axis * angle);
        public void Translate(Vector3 translation) => position = position + translation;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(position.x, position.y);
            set => position = new Vector3(value.x, value.y, position.z);
        }

        public Vector3 anchoredPosition3D { get => position; set => position = value; }
    }

    /// <summary>
    /// The player's part: the scenes the host registers, the frame loop, clicks and keys.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyed = new List<Object>();
        internal static List<IEnumerator> routines = new List<IEnumerator>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static bool loading;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string next;
        internal static string scene = "";

        /// <summary>The last exception a script threw; the engine logs it and goes on, as Unity does.</summary>
        public static Exception error;

        public static IEnumerable<GameObject> Objects => objects.ToArray();

        public static void Register(string name, Action layout) => scenes[name] = layout;

        internal static void LoadScene(string name)
        {
            if (scenes.ContainsKey(name))
                next = name;
            else
                Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build");
        }

        public static void Load(string name)
        {
            objects.Clear();
            destroyed.Clear();
            routines.Clear();
            next = null;
            scene = name;
            Debug.Log("Loaded scene " + name);
            loading = true;
            scenes[name]();
            loading = false;
            foreach (MonoBehaviour b in Behaviours())
                Send(b, "Awake");
            StartAll();
        }

        static void StartAll()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        /// <summary>Takes the object and its children out of the scene, to be handed to a field.</summary>
        public static T Prefab<T>(T obj) where T : Object
        {
            Unlist(obj is GameObject go ? go.transform : ((Component)(Object)obj).transform);
            return obj;
        }

        public static void Frame()
        {
            StartAll();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && Live(b)))
                Send(b, "Update");
            foreach (IEnumerator r in routines.ToArray())
                if (!Run(() => r.MoveNext()))
                    routines.Remove(r);
            keys.Clear();
            foreach (Object o in destroyed.ToArray())
            {
                if (o is GameObject go)
                {
                    go.transform.SetParent(null);
                    Unlist(go.transform);
                }
                else if (o is Component c)
                    c.gameObject.components.Remove(c);
            }
            destroyed.Clear();
            while (next != null)
                Load(next);
        }

        /// <summary>Runs frames for that much game time at the frame rate.</summary>
        public static void Wait(float seconds)
        {
            for (float t = 0; t < seconds; t += 1f / Time.frameRate)
                Frame();
        }

        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>A mouse click: the object's Button, or OnMouseDown where an enabled Collider takes it.</summary>
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
                return false;
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                if (!button.enabled)
                    return false;
                button.onClick.Invoke();
                return true;
            }
            Collider collider = go.GetComponent<Collider>();
            if (collider == null || !collider.enabled)
                return false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
                Send(b, "OnMouseDown");
            return true;
        }

        internal static Object Copy(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().ToArray())
                c.Copied(map);
            // This Awake reaches behaviours on inactive copies as well. Unity calls Awake only on
            // copies whose object is active.
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
                Send(b, "Awake");
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject { name = source.name, tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.rotation = source.transform.rotation;
            go.transform.localScale = source.transform.localScale;
            go.transform.SetParent(parent);
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone leaves lists and other reference fields shared with the
                // original. Unity's Instantiate gives the copy its own serialized lists.
                var copy = (Component)c.Clone();
                copy.gameObject = go;
                if (copy is MonoBehaviour b)
                    b.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
                CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static bool Named(Transform t, string[] names, int i) =>
            i < 0 || (t != null && t.name == names[i] && (i == 0 || Named(t.parent, names, i - 1)));

        static void Unlist(Transform root)
        {
            foreach (Transform t in Tree(root))
                objects.Remove(t.gameObject);
        }

        static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.children.SelectMany(Tree));

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();

        static bool Live(MonoBehaviour b) => b.enabled && objects.Contains(b.gameObject) && b.gameObject.activeInHierarchy;

        /// <summary>Calls an engine message found by name on the type or its base types, private or public.</summary>
        internal static void Send(Component c, string message)
        {
            for (Type t = c.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    Run(() => m.Invoke(c, null));
                    return;
                }
            }
        }

        internal static bool Run(Func<object> call)
        {
            try
            {
                return call() is bool more && more;
            }
            catch (Exception e)
            {
                error = e is TargetInvocationException ? e.InnerException : e;
                Console.Error.WriteLine(error);
                return false;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
