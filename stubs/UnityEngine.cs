// Stand-in for the Unity engine, which these machines lack; it is not Unity. It holds only the
// members that the game's scripts, the other stand-ins and the example call, and Engine, the frame
// loop that calls the scripts as Unity does. Transforms keep world values: a parent moves no child.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Engine.Activate(this, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                on = value;
                if (this is MonoBehaviour behaviour && behaviour.awoken)
                {
                    if (value) Engine.Wake(behaviour); else Engine.Sleep(behaviour, false);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
        /// <summary>
        /// If the script has no method of that name, the lookup gives null and the call throws,
        /// whereas Unity logs an error and starts nothing; neither overload returns a Coroutine as
        /// Unity's do.
        /// </summary>
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The host's part of Unity: scenes built by the host under their names, the frame loop, the
    /// coroutines, touching triggers and key presses.
    /// </summary>
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pending;
        static int frame;
        static bool building;
        static KeyCode? pressed;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject trigger, GameObject other)> touching = new List<(GameObject, GameObject)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float wait;
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        /// <summary>Unloads the scene (OnDisable), builds the named one and wakes its active objects.</summary>
        public static void Load(string name)
        {
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy).ToList()) Activate(o, false, false);
            objects.Clear();
            routines.Clear();
            pending = null;
            touching.Clear();
            Application.loadedLevelName = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject o in objects.ToList()) if (o.activeInHierarchy) Activate(o, true, false);
            Debug.Log("Scene loaded: " + name);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / step); i++) Frame();
        }

        /// <summary>One frame: a pending scene load, Start, trigger stays, Update, then coroutines.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            if (pending != null) Load(pending);
            Input.down = pressed;
            pressed = null;
            List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in live)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (var pair in touching.ToList())
            {
                if (pair.trigger.activeInHierarchy && pair.other.activeInHierarchy) Send(pair.trigger, "OnTriggerStay", pair.other);
            }
            foreach (MonoBehaviour b in live) if (b.live && b.started) Call(b, "Update");
            foreach (Routine r in routines.Where(r => r.frame < frame).ToList())
            {
                if (routines.Contains(r) && (r.wait -= Time.deltaTime) <= 0.001f && !Advance(r)) routines.Remove(r);
            }
            Input.down = null;
        }

        public static void Press(KeyCode key) => pressed = key;

        public static void Enter(GameObject trigger, GameObject other)
        {
            if (!trigger.activeInHierarchy || !other.activeInHierarchy) return;
            touching.Add((trigger, other));
            Send(trigger, "OnTriggerEnter", other);
        }

        public static void Exit(GameObject trigger, GameObject other)
        {
            if (touching.Remove((trigger, other)) && trigger.activeInHierarchy) Send(trigger, "OnTriggerExit", other);
        }

        static void Send(GameObject trigger, string message, GameObject other)
        {
            foreach (MonoBehaviour b in trigger.components.OfType<MonoBehaviour>().ToList()) Call(b, message, other.GetComponent<Collider>());
        }

        internal static void Activate(GameObject o, bool on, bool children = true)
        {
            if (building) return;
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Wake(b); else Sleep(b, true);
            }
            if (!children) return;
            for (int i = 0; i < o.transform.childCount; i++)
            {
                GameObject child = o.transform.GetChild(i).gameObject;
                if (child.activeSelf) Activate(child, on);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
            {
                b.live = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Sleep(MonoBehaviour b, bool stopRoutines)
        {
            if (stopRoutines) routines.RemoveAll(r => r.owner == b);
            if (!b.live) return;
            b.live = false;
            Call(b, "OnDisable");
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body, frame = frame };
            if (Advance(routine)) routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return false;
            }
            routine.wait = routine.body.Current is WaitForSeconds wait ? wait.seconds : 0;
            return true;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method;
        }

        /// <summary>Calls a script's message method if it has one; an exception is logged, as Unity does.</summary>
        static void Call(MonoBehaviour target, string name, params object[] args)
        {
            MethodInfo method = Method(target.GetType(), name);
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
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

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            // With a distance of zero and a negative maxDistanceDelta this divides by zero and
            // gives NaN, whereas Unity returns the target.
            return distance <= maxDistanceDelta ? target : current + toTarget * (maxDistanceDelta / distance);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    /// <summary>Only copied from one transform to another, so it keeps the Euler angles.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        Vector3 angles;
        public Vector3 position;

        /// <summary>Like Unity, a pitch between 90 and 270 reads back folded, with yaw and roll turned by 180.</summary>
        public Vector3 eulerAngles
        {
            get => angles.x > 90 && angles.x < 270 ? new Vector3(180 - angles.x, Wrap(angles.y + 180), Wrap(angles.z + 180)) : angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
        public Quaternion rotation { get => new Quaternion { euler = angles }; set => angles = value.euler; }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Adds the angles to the stored Euler angles one by one, whereas Unity composes the turn
        /// with the current rotation about the local axes, so the results can differ once more than
        /// one axis is turned.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = angles + eulers;
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        /// <summary>Turns to face the target: yaw about Y, then pitch about X.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float degrees = 180 / MathF.PI;
            eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * degrees, MathF.Atan2(d.x, d.z) * degrees, 0);
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public class Material : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[0];

        /// <summary>A copy, as in Unity: a change counts only once the array is assigned back.</summary>
        public Material[] materials
        {
            // Only the array is copied and its Material objects are shared, while Unity's getter
            // also gives the renderer its own instances of the materials.
            get => (Material[])slots.Clone();
            set => slots = (Material[])value.Clone();
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class Animation : Behaviour
    {
        /// <summary>
        /// A field that starts true and can be set directly, while Unity's isPlaying is read-only
        /// and tells whether a clip is actually playing.
        /// </summary>
        public bool isPlaying = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>
        /// Changed only by these methods or by assignment, while Unity's isPlaying is read-only and
        /// follows the audio itself, so it also turns false when a clip ends.
        /// </summary>
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }

    /// <summary>Kept in a file beside the program, so progress, settings and purchases last to the next start.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        /// <summary>
        /// A stored value that is not an integer, such as one saved with SetFloat, makes int.Parse
        /// throw here, whereas Unity returns the default for a key of another type.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        /// <summary>
        /// Rewrites the whole file on every change, whereas Unity writes its preferences on quit or
        /// on PlayerPrefs.Save.
        /// </summary>
        static void Save() => File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public static float Floor(float f) => MathF.Floor(f);
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode? down;
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Application
    {
        public static string loadedLevelName;
        /// <summary>
        /// Only logs the link, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class RenderSettings
    {
        public static Color ambientLight, ambientSkyColor, ambientEquatorColor, ambientGroundColor;
        public static Material skybox;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host builds the named scene in place of the loaded one on the next frame.</summary>
        public static void LoadSceneAsync(string sceneName)
        {
            // Returns nothing, unlike Unity's, which returns an AsyncOperation.
            Debug.Log("Loading scene " + sceneName);
            Engine.pending = sceneName;
        }
    }
}
