// Stand-in for the Unity engine (UnityEngine), which cannot run here. It holds only the members the
// scripts call, working in memory: object lifecycle, GameObject/Transform hierarchy, Invoke, an
// immediate-mode GUI that records its labels, Application, Time and PlayerPrefs kept in a file.
// The Host class at the end is the engine's own side: the console host in example/ and the tests
// call it to load a scene, run Start, advance time, run OnGUI passes and quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>Copies the GameObject of a component (or a GameObject) and returns the copy's match.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a Component or a GameObject can be copied here; any other Object, such as an
            // AudioClip, fails the cast, whereas Unity's Instantiate copies it.
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            GameObject copy = source.Clone(position, rotation);
            return original is Component ? (Object)copy.GetComponent(original.GetType()) : copy;
        }

        public static void Destroy(Object o)
        {
            // Removal happens at once here, whereas Unity's Destroy waits until the end of the
            // current frame; other Object kinds, such as an AudioClip, are left as they are.
            if (o is Component) ((Component)o).gameObject.RemoveComponent((Component)o);
            else if (o is GameObject) ((GameObject)o).DestroyNow();
        }

        /// <summary>
        /// Does nothing here, while Unity keeps the object alive through the next scene load;
        /// LoadLevel here unloads nothing, so no object is lost either way.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) { }

        internal Object CloneObject() { return (Object)MemberwiseClone(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Host.Schedule(this, methodName, Time.time + time); }
        public void CancelInvoke(string methodName) { Host.Unschedule(this, methodName); }

        /// <summary>Calls a message method (Awake, Start, OnGUI...) by name as the engine does.</summary>
        internal void Send(string message)
        {
            MethodInfo m = null;
            for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m == null) return;
            try { m.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        private bool activeSelfFlag = true;
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            all.Add(this);
        }

        public bool activeSelf { get { return activeSelfFlag; } }
        public bool activeInHierarchy { get { return activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        public void SetActive(bool value) { Host.ChangeActivation(() => activeSelfFlag = value); }

        public void SetActiveRecursively(bool value) { Host.ChangeActivation(() => SetRecursively(value)); }

        private void SetRecursively(bool value)
        {
            activeSelfFlag = value;
            foreach (Transform child in transform.children) child.gameObject.SetRecursively(value);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Wake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }

        public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }


        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour && activeInHierarchy) ((MonoBehaviour)c).Send("OnDisable");
            if (c is MonoBehaviour) ((MonoBehaviour)c).Send("OnDestroy");
            components.Remove(c);
            c.destroyed = true;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            SetActive(false);
            foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyNow();
            // Every behaviour gets OnDestroy here, even one on an object that was never active and
            // so never awoke; Unity sends OnDestroy only to objects that were once active.
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) b.Send("OnDestroy");
            transform.parent = null;
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            all.Remove(this);
        }

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            // The copy keeps the source's name, where Unity appends (Clone), and child objects are
            // not copied, where Unity copies the whole hierarchy.
            GameObject copy = new GameObject(name);
            copy.activeSelfFlag = false;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                Component cc = (Component)c.CloneObject();
                cc.gameObject = copy;
                if (cc is MonoBehaviour) ((MonoBehaviour)cc).awoken = ((MonoBehaviour)cc).started = false;
                copy.components.Add(cc);
            }
            copy.SetActive(activeSelfFlag);
            return copy;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Host.ChangeActivation(() =>
                {
                    if (parentTransform != null) parentTransform.children.Remove(this);
                    parentTransform = value;
                    if (value != null) value.children.Add(this);
                });
            }
        }

        /// <summary>
        /// Only a direct child with that exact name is found; a path such as "a/b", which Unity's
        /// Transform.Find follows, gives null here.
        /// </summary>
        public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool ignoreListenerVolume;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; Debug.Log("[Audio] " + name + " plays " + (clip ? clip.name : "its clip")); }
        public void Stop() { isPlaying = false; Debug.Log("[Audio] " + name + " stops"); }
        public void PlayOneShot(AudioClip oneShot) { Debug.Log("[Audio] " + name + " plays " + (oneShot ? oneShot.name : "a sound") + " once"); }
    }

    public class GUIStyle { }

    public class GUISkin : Object
    {
        public GUIStyle window = new GUIStyle();
    }

    /// <summary>Each OnGUI pass records the labels it draws; a button answers true to a queued click on its label.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        internal static readonly List<string> labels = new List<string>();
        internal static string queuedClick;
        internal static int queuedSkips;

        /// <summary>
        /// The rectangle is ignored here and the button is matched against a queued click by its
        /// text alone, while Unity draws it in that rectangle.
        /// </summary>
        public static bool Button(Rect position, string text) { return GUILayout.Button(text); }

        internal static bool Draw(string text)
        {
            labels.Add(text);
            // A click names the label, or its first line when the label has several; skipped
            // buttons with that label pass it on to the next.
            if (queuedClick == null || (queuedClick != text && queuedClick != text.Split('\n')[0]) || queuedSkips-- > 0) return false;
            queuedClick = null;
            return true;
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text) { return GUI.Draw(text); }
        public static void Label(string text) { GUI.labels.Add(text); }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void EndArea() { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("EXCEPTION: " + exception); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static readonly List<string> openedURLs = new List<string>();
        public static readonly List<string> loadedLevels = new List<string>();

        /// <summary>Where PlayerPrefs and ghost runs are saved; PERSISTENT_DATA_PATH overrides it.</summary>
        public static string persistentDataPath { get; set; } = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity-stand-in");

        public static NetworkReachability internetReachability
        {
            // Any available network counts as a local area network here, so a carrier data
            // connection, which Unity reports on mobile, is never reported.
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void OpenURL(string url) { openedURLs.Add(url); Debug.Log("[Application] OpenURL " + url); }
        /// <summary>
        /// Both only record and print here: no page opens and no scene loads, so the current
        /// scene's objects stay, whereas Unity's LoadLevel replaces them.
        /// </summary>
        public static void LoadLevel(string levelName) { loadedLevels.Add(levelName); Debug.Log("[Application] LoadLevel " + levelName); }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, assignable numbers here; Unity reports the real screen's size and does
        /// not let width and height be assigned.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public static class Input
    {
        public static DeviceOrientation deviceOrientation = DeviceOrientation.Unknown;
    }

    public static class SystemInfo
    {
        public static string operatingSystem = Environment.OSVersion.ToString();
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    /// <summary>Saved settings: in memory, loaded from and saved to PlayerPrefs.txt in persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        private static Dictionary<string, string> Values
        {
            get
            {
                // persistentDataPath can be reassigned here, unlike Unity's; a new path reloads
                // from its own file and drops any values not yet saved.
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(FilePath)
                        ? File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '\t' }, 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { Values.Remove(key); }
        public static void DeleteAll() { Values.Clear(); }

        public static int GetInt(string key, int defaultValue = 0) { string v; return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { string v; return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    /// <summary>The engine's own side, driven by the console host and the tests.</summary>
    public static class Host
    {
        private class Scheduled { public MonoBehaviour target; public string method; public float due; }
        private static readonly List<Scheduled> scheduled = new List<Scheduled>();
        private static readonly Queue<Action> messages = new Queue<Action>();
        private static bool loading;

        /// <summary>A fresh start: every object destroyed, nothing scheduled, time at 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null).ToList()) go.DestroyNow();
            scheduled.Clear();
            messages.Clear();
            Time.time = 0;
            Time.timeScale = 1f;
            GUI.queuedClick = null;
            Application.openedURLs.Clear();
            Application.loadedLevels.Clear();
        }

        /// <summary>Builds a scene as loading one does: fields are set first, then Awake and OnEnable run.</summary>
        public static void LoadScene(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (GameObject go in GameObject.all.Where(g => g.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Wake(b);
        }

        /// <summary>Runs Start on every active, enabled behaviour that has not started yet.</summary>
        public static void Start()
        {
            foreach (MonoBehaviour b in ActiveBehaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
        }

        /// <summary>Moves time on: plug-in messages are delivered, then the Invokes that fall due run.</summary>
        public static void Advance(float seconds)
        {
            Deliver();
            // No Update, LateUpdate or FixedUpdate is ever sent here, though Unity sends them
            // every frame; time moves in one step of seconds times timeScale and pauses only where
            // an Invoke falls due.
            float end = Time.time + seconds * Time.timeScale;
            while (true)
            {
                Scheduled next = scheduled.Where(s => s.due <= end).OrderBy(s => s.due).FirstOrDefault();
                if (next == null) break;
                scheduled.Remove(next);
                Time.time = Math.Max(Time.time, next.due);
                if (next.target) next.target.Send(next.method);
                Start();
                Deliver();
            }
            Time.time = end;
            Start();
        }

        private static void Deliver()
        {
            while (messages.Count > 0) messages.Dequeue()();
        }

        /// <summary>Whether a button took the click queued on the last OnGUI pass.</summary>
        public static bool clickTaken;

        /// <summary>
        /// One OnGUI pass; a click may be queued on a label first, "label #n" for the n-th button
        /// drawn with it. Returns the labels drawn.
        /// </summary>
        public static List<string> OnGUI(string click = null)
        {
            Match numbered = Regex.Match(click ?? string.Empty, @"^(.*) #(\d+)$");
            GUI.queuedClick = numbered.Success ? numbered.Groups[1].Value : click;
            GUI.queuedSkips = numbered.Success ? int.Parse(numbered.Groups[2].Value) - 1 : 0;
            GUI.labels.Clear();
            // OnGUI runs once per pass here, while Unity calls it several times per frame, once
            // for layout and again for each input and repaint event.
            foreach (MonoBehaviour b in ActiveBehaviours()) b.Send("OnGUI");
            clickTaken = GUI.queuedClick == null;
            GUI.queuedClick = null;
            return GUI.labels.ToList();
        }

        /// <summary>Quitting: OnApplicationQuit on every behaviour, then PlayerPrefs saved.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in ActiveBehaviours()) b.Send("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        /// <summary>A plug-in's answer, delivered when time next moves on, as native messages arrive a frame later.</summary>
        internal static void Post(Action message) { messages.Enqueue(message); }

        internal static void Schedule(MonoBehaviour target, string method, float due)
        {
            scheduled.Add(new Scheduled { target = target, method = method, due = due });
        }

        internal static void Unschedule(MonoBehaviour target, string method)
        {
            scheduled.RemoveAll(s => s.target == target && s.method == method);
        }

        private static List<MonoBehaviour> ActiveBehaviours()
        {
            return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || loading || !b.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                b.Send("Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy) b.Send("OnEnable");
        }

        /// <summary>Applies a change, then runs Awake/OnEnable or OnDisable where it changed activation.</summary>
        internal static void ChangeActivation(Action change)
        {
            HashSet<GameObject> before = new HashSet<GameObject>(GameObject.all.Where(g => g.activeInHierarchy));
            change();
            if (loading) return;
            foreach (GameObject go in GameObject.all.ToList())
            {
                bool was = before.Contains(go);
                if (was == go.activeInHierarchy) continue;
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                {
                    if (go.activeInHierarchy) Wake(b);
                    else if (b.enabled && b.awoken) b.Send("OnDisable");
                }
            }
        }
    }
}
