// Stand-in for the Unity engine: only the members that the game's scripts and the example host
// call. There is no rendering or physics simulation; the host registers scenes, runs frames and
// feeds input through Engine and Input.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host side of the stand-in: scenes in build order, the loaded scene's objects and the
    /// frame loop.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<(string name, Action build)> scenes = new();
        public static readonly List<GameObject> objects = new();
        internal static readonly List<Object> destroyed = new();
        internal static readonly List<Coroutine> coroutines = new();
        internal static int frameCount;
        public static bool quit;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>
        /// Runs one frame as Unity does: Awake, then Start, then Update on the behaviours of active
        /// objects, then the coroutines that are due; destroys and a level load take effect at the
        /// end. Returns whether a level was loaded.
        /// </summary>
        public static bool Frame(float deltaTime)
        {
            frameCount++;
            Time.time += deltaTime * Time.timeScale;
            var behaviours = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (var b in behaviours.Where(b => b.enabled && b.started))
            {
                b.Call("Update");
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.Due() && !c.Resume()) coroutines.Remove(c);
            }

            Input.pressedButton = -1;
            Input.pressedKey = KeyCode.None;
            objects.RemoveAll(o => destroyed.Any(d => o.Under(d)));
            destroyed.Clear();
            int level = Application.nextLevel;
            if (level >= 0)
            {
                Application.nextLevel = -1;
                Application.loadedLevel = level;
                objects.Clear();
                scenes[level].build();
            }
            coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
            return level >= 0;
        }
    }

    public class Object
    {
        public string name;

        /// <summary>Removes the object, its children with it, at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        /// <summary>A hidden parent hides its children.</summary>
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Renderer renderer => GetComponent<Renderer>();

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>The first active object with the tag, or null.</summary>
        public static GameObject FindWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        internal bool Under(Object ancestor)
        {
            for (var t = transform; t != null; t = t.parent)
            {
                if (t.gameObject == ancestor) return true;
            }
            return false;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the named IEnumerator method up to its first yield; the frame loop resumes it.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var coroutine = new Coroutine { owner = this, routine = (IEnumerator)Call(methodName) };
            if (coroutine.Resume()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        internal object Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, null);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        int frame;
        float time;

        internal bool Due() => owner.gameObject.activeInHierarchy && Engine.frameCount >= frame && Time.time >= time;

        /// <summary>
        /// Runs to the next yield: null resumes next frame, WaitForSeconds after that much game
        /// time. Returns false when the routine has ended.
        /// </summary>
        internal bool Resume()
        {
            if (!routine.MoveNext()) return false;
            frame = Engine.frameCount + 1;
            time = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public Material[] materials = { new Material() };
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    /// <summary>A blank placeholder: there is no art, only the name.</summary>
    public class Texture : Object
    {
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    /// <summary>Orthographic, looking along +z, one world unit a screen pixel.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray { origin = new Vector3(position.x, position.y, transform.position.z) };
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest enabled collider of an active object ahead of the ray whose unit box
        /// around its position holds the ray's x and y.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var origin = ray.origin;
            hit = new RaycastHit
            {
                collider = Engine.objects
                    .Where(o => o.activeInHierarchy && o.transform.position.z >= origin.z
                        && Math.Abs(o.transform.position.x - origin.x) <= 0.5f
                        && Math.Abs(o.transform.position.y - origin.y) <= 0.5f)
                    .OrderBy(o => o.transform.position.z)
                    .Select(o => o.GetComponent<Collider>())
                    .FirstOrDefault(c => c != null && c.enabled)
            };
            return hit.collider != null;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>Keeps the Euler angles it was made from; nothing here composes rotations.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    /// <summary>The host moves the pointer and presses a button or key for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int pressedButton = -1;
        public static KeyCode pressedKey;

        public static bool GetMouseButtonDown(int button) => button == pressedButton;

        public static bool GetKeyDown(KeyCode key) => key == pressedKey;
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1f;
    }

    /// <summary>Kept in a plain text file in the working directory, one key=value a line.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName => Engine.scenes[loadedLevel].name;
        internal static int nextLevel = -1;

        /// <summary>The current scene's objects go and the new scene is built at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            if (index >= 0 && index < Engine.scenes.Count) nextLevel = index;
            else Debug.Log("Level " + index + " is not in the build");
        }

        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            if (index >= 0) LoadLevel(index);
            else Debug.Log("Level '" + name + "' is not in the build");
        }

        /// <summary>There is no browser here: prints the URL it would open.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() => Engine.quit = true;
    }
}
