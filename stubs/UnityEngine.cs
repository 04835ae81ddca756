// Stand-in for the Unity engine (UnityEngine): not Unity itself, only the members that the scripts
// in src/ call, with no rendering, sound or physics. The host builds a scene with Host.Load, runs
// frames with Host.Frame and passes contacts on with GameObject.SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Time moves only by the deltaTime each Host.Frame is given, not by the clock, and the only
    /// messages the stub sends by itself are Awake, Start, Update and coroutine steps: Unity's
    /// OnEnable, OnDisable, OnDestroy, FixedUpdate and LateUpdate never run.
    /// </summary>
    public class Object
    {
        string nome;
        internal bool destroyed;

        public virtual string name { get { return nome; } set { nome = value; } }

        internal virtual bool Gone { get { return destroyed; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.Gone;
            bool bNull = ReferenceEquals(b, null) || b.Gone;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other == null ? this == null : other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            // A component passed in throws InvalidCastException here, where Unity clones its whole
            // GameObject and returns the matching component of the copy.
            GameObject go = (GameObject)(Object)original;
            return (T)(Object)Host.Clone(go, go.transform.position, go.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)Host.Clone((GameObject)(Object)original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
            {
                Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, Host.time + t));
            }
        }

        /// <summary>
        /// Does nothing here, and Host.Load destroys every scene object, where Unity keeps the
        /// target alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool asset;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.Attach(this);
            Host.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform.parent;
                return !destroyed && !asset && activeSelf && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
            }
        }

        public bool active { get { return activeInHierarchy; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
            {
                Host.AwakeTree(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            if (found != null)
            {
                return found;
            }
            foreach (Transform child in transform.children)
            {
                found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.Attach(this);
            Host.AwakeTree(this);
            return c;
        }

        /// <summary>
        /// A message that no component takes is dropped silently here, where Unity's default
        /// options log an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components.ToArray())
            {
                MethodInfo m = Host.Method(c.GetType(), methodName, 1);
                if (m != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                {
                    Host.Call(c, m, value);
                }
            }
        }

        /// <summary>
        /// Matches the whole name only, where Unity also takes a path with slashes to look down the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Host.Scene(go => go.name == name).FirstOrDefault();
        }

        /// <summary>
        /// Any tag is accepted and an unused one gives null here, where Unity throws for a tag not
        /// defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Scene(go => go.tag == tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Scene(go => go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        GameObject owner;

        internal override bool Gone { get { return destroyed || owner.destroyed; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public string tag { get { return owner.tag; } }

        internal void Attach(GameObject go)
        {
            owner = go;
            go.components.Add(this);
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        Transform padre;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Neither getter nor setter applies the parents' localScale, where Unity scales the local
        /// position by the parent's scale.
        /// </summary>
        public Vector3 position
        {
            get { return ReferenceEquals(padre, null) ? localPosition : padre.position + padre.rotation * localPosition; }
            set { localPosition = ReferenceEquals(padre, null) ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(padre, null) ? localRotation : padre.rotation * localRotation; }
            set { localRotation = ReferenceEquals(padre, null) ? value : Quaternion.Inverse(padre.rotation) * value; }
        }

        public Transform parent
        {
            get { return padre; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                SetParent(value);
                position = p;
                rotation = r;
            }
        }

        internal void SetParent(Transform value)
        {
            if (!ReferenceEquals(padre, null))
            {
                padre.children.Remove(this);
            }
            padre = value;
            if (!ReferenceEquals(value, null))
            {
                value.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Looks at direct children by whole name only, where Unity also takes a slash path to
        /// deeper ones.
        /// </summary>
        public Transform Find(string n)
        {
            return children.Find(child => child.name == n);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), Space.Self);
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.Self)
            {
                localRotation = localRotation * Quaternion.Euler(eulers);
            }
            else
            {
                rotation = Quaternion.Euler(eulers) * rotation;
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.x == 0 && d.y == 0 && d.z == 0)
            {
                return;
            }
            // Yaw then pitch turn the forward axis (0, 0, 1) onto the target, with no roll.
            float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
            float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
            rotation = Quaternion.Euler(pitch, yaw, 0f);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(string methodName)
        {
            // A name with no parameterless method throws NullReferenceException here, where Unity
            // logs that the coroutine couldn't be started.
            MethodInfo m = Host.Method(GetType(), methodName, 0);
            Host.Step(this, (IEnumerator)m.Invoke(this, null));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public enum RuntimePlatform
    {
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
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

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return a + (b - a) * t;
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion Euler(float x, float y, float z)
        {
            // Unity turns around z first, then x, then y.
            return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        // The angles that Euler turns back into this rotation, each from 0 to 360.
        public Vector3 eulerAngles
        {
            get
            {
                double ax = Math.Asin(Math.Clamp(2f * (w * x - y * z), -1f, 1f));
                double ay = Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
                double az = Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
                return new Vector3(Gradi(ax), Gradi(ay), Gradi(az));
            }
        }

        static float Gradi(double radianti)
        {
            float gradi = (float)(radianti * 180 / Math.PI);
            return gradi < 0f ? gradi + 360f : gradi;
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static System.Random generatore = new System.Random();

        public static void InitState(int seed)
        {
            generatore = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            return max > min ? generatore.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // Draws from 1,000,001 evenly spaced values between min and max inclusive, a coarser
            // grain than Unity's.
            return min + (float)(generatore.Next(0, 1000001) / 1000000.0) * (max - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        // The host says which phone it plays as.
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        // The setting PERSISTENT_DATA_PATH moves the save folder.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Prints the address to standard output instead of opening it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("(opens " + url + ")");
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        /// <summary>
        /// isPlaying stays true until a script clears it, where Unity sets it back to false when
        /// the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("(sound " + name + ")");
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                // Does not check that the camera is enabled, where Unity returns only an enabled
                // one.
                GameObject go = Host.Scene(o => o.tag == "MainCamera" && o.GetComponent<Camera>() != null).FirstOrDefault();
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class ParticleSystem : Component
    {
        public void Clear()
        {
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// The host's side of the stand-in: loads a scene, keeps prefabs, runs frames.
    /// </summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        // Each running coroutine, with its behaviour and the time it resumes at.
        static readonly Dictionary<IEnumerator, KeyValuePair<MonoBehaviour, float>> coroutines = new Dictionary<IEnumerator, KeyValuePair<MonoBehaviour, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static float time;
        static bool loading;

        /// <summary>
        /// Replaces the scene with the one that build makes, then wakes it as Unity does on load.
        /// </summary>
        public static void Load(Action build)
        {
            foreach (GameObject go in scene)
            {
                go.destroyed = true;
            }
            scene.Clear();
            prefabs.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            time = 0f;
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in scene.ToArray())
            {
                if (ReferenceEquals(go.transform.parent, null))
                {
                    AwakeTree(go);
                }
            }
        }

        /// <summary>
        /// An asset: never in the scene, found by name for network Instantiate.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.asset = true;
            prefabs[name] = go;
            return go;
        }

        /// <summary>
        /// One frame: Start where due, the input the host passes on, Update, coroutines due, then
        /// the destructions due.
        /// </summary>
        public static void Frame(float deltaTime, Action input = null)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            bool started = true;
            while (started)
            {
                started = false;
                foreach (MonoBehaviour b in Behaviours())
                {
                    if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
                    {
                        b.started = true;
                        started = true;
                        Call(b, Method(b.GetType(), "Start", 0));
                    }
                }
            }
            if (input != null)
            {
                Try(input);
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, Method(b.GetType(), "Update", 0));
                }
            }
            foreach (KeyValuePair<IEnumerator, KeyValuePair<MonoBehaviour, float>> c in coroutines.ToArray())
            {
                if (c.Value.Value <= time + 1e-5f)
                {
                    coroutines.Remove(c.Key);
                    if (c.Value.Key.gameObject.activeInHierarchy)
                    {
                        Step(c.Value.Key, c.Key);
                    }
                }
            }
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (d.Value <= time + 1e-5f)
                {
                    destroyQueue.Remove(d);
                    Remove(d.Key);
                }
            }
        }

        static void Remove(Object obj)
        {
            GameObject go = obj as GameObject;
            if (ReferenceEquals(go, null))
            {
                // A destroyed component only gets its flag set and stays in its object's list:
                // GetComponent may return it, equal to null, ahead of a live one of the same type,
                // and a destroyed MonoBehaviour still gets Update, where Unity removes the
                // component.
                obj.destroyed = true;
                return;
            }
            go.transform.SetParent(null);
            Bury(go);
        }

        static void Bury(GameObject go)
        {
            go.destroyed = true;
            scene.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Bury(child.gameObject);
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (Try(() => routine.MoveNext()))
            {
                // Anything yielded besides WaitForSeconds, a nested IEnumerator included, counts
                // as no wait: the routine resumes at the next coroutine pass, which for one
                // started in Start or Update is later in the same Frame, where Unity waits a frame
                // and runs a yielded coroutine to its end first.
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                coroutines[routine] = new KeyValuePair<MonoBehaviour, float>(owner, time + (wait == null ? 0f : wait.seconds));
            }
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            AwakeTree(copy);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name);
            go.tag = original.tag;
            go.activeSelf = original.activeSelf;
            go.transform.SetParent(parent);
            go.transform.localPosition = original.transform.localPosition;
            go.transform.localRotation = original.transform.localRotation;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (Component c in original.components)
            {
                if (!(c is Transform))
                {
                    Component n = (Component)Activator.CreateInstance(c.GetType());
                    n.Attach(go);
                    map[c] = n;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        // Public fields are what Unity serializes, so they are what a clone gets; references into
        // the cloned hierarchy point at the clones.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Only public fields are copied, and a List or other non-array object stays one
            // instance shared with the original, where Unity also copies [SerializeField] private
            // fields and gives the clone its own copy of serializable lists and classes.
            foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsInitOnly)
                {
                    continue;
                }
                object value = f.GetValue(from);
                Array array = value as Array;
                if (array != null)
                {
                    array = (Array)array.Clone();
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(Remap(array.GetValue(i), map), i);
                    }
                    value = array;
                }
                f.SetValue(to, Remap(value, map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Object copy;
            return !ReferenceEquals(o, null) && map.TryGetValue(o, out copy) ? copy : value;
        }

        internal static void AwakeTree(GameObject go)
        {
            if (loading || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, Method(b.GetType(), "Awake", 0));
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                AwakeTree(child.gameObject);
            }
        }

        // Scene objects active in the hierarchy, in the order they were made.
        internal static IEnumerable<GameObject> Scene(Predicate<GameObject> match)
        {
            return scene.Where(go => go.activeInHierarchy && match(go)).ToArray();
        }

        public static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
            {
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour b)
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; found == null && t != typeof(Component); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length == parameters)
                        {
                            found = m;
                        }
                    }
                }
                methods[key] = found;
            }
            return found;
        }

        internal static void Call(object target, MethodInfo m, params object[] args)
        {
            if (m != null)
            {
                Try(() => m.Invoke(target, args));
            }
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        static bool Try(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null)
                {
                    e = e.InnerException;
                }
                Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
                return false;
            }
        }

        static void Try(Action action)
        {
            Try(() => { action(); return true; });
        }
    }
}

namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.SocialPlatforms
{
}
