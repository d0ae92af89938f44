// Stand-in for the Unity engine (UnityEngine.dll and UnityEngine.Events), which these machines lack.
// A plain in-memory scene graph with Unity's documented behaviour for the members the app uses:
// objects and components, messages and coroutines run by StandIn.Host, simulated time, input set
// by the host, real HTTP for WWW, PNG/JPEG textures, PlayerPrefs kept in a file, and device
// stand-ins of an Android phone (camera picture, clipboard, screen 1080x1920 with one display).
// Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using StandIn;

namespace UnityEngine
{
    public class UnityException : Exception { public UnityException(string m) : base(m) { } }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class Object
    {
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] string m_Name = "";
        public virtual string name { get => m_Name; set => m_Name = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj) { if (!ReferenceEquals(obj, null)) Host.QueueDestroy(obj); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Host.Clone(original);
            // The rotation argument is ignored and position goes to localPosition, whereas Unity
            // gives the clone that world position and rotation.
            if (copy is GameObject g) g.transform.localPosition = position;
            else if (copy is Component c) c.transform.localPosition = position;
            return copy;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject == null ? null : m_GameObject.transform;
        public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && m_GameObject != null && m_GameObject.activeInHierarchy && mb.m_Awoken)
                    Host.SendMessage(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabled && m_GameObject != null && m_GameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_Started;

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => Host.StartCoroutineByName(this, methodName, new object[0]);
        public Coroutine StartCoroutine(string methodName, object value) => Host.StartCoroutineByName(this, methodName, new[] { value });
        public void StopCoroutine(string methodName) => Host.StopCoroutines(this, c => c.methodName == methodName);
        public void StopCoroutine(Coroutine routine) { if (routine != null) Host.StopCoroutines(this, c => ReferenceEquals(c, routine)); }
        public void StopCoroutine(IEnumerator routine) => Host.StopCoroutines(this, c => c.Holds(routine));
        public void StopAllCoroutines() => Host.StopCoroutines(this, c => true);
        public static void print(object message) => Debug.Log(message);
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_Active = true;
        /// <summary>Stands for an object of the missing scene: Transform.Find makes a missing child
        /// and GetComponent adds a missing component, but no second UI control: a button is no
        /// input field.</summary>
        [NonSerialized] internal bool m_Placeholder;
        [NonSerialized] readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            m_Transform = new RectTransform { m_GameObject = this };
            m_Components.Add(m_Transform);
            if (register) Host.Register(this);
        }

        public Transform transform => m_Transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_Active;
        public bool activeInHierarchy => m_Active && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy);
        /// <summary>Deprecated in Unity; reads as activeInHierarchy.</summary>
        public bool active { get => activeInHierarchy; set => SetActive(value); }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            var before = Host.ActiveSnapshot(this);
            m_Active = value;
            Host.ActiveChanged(this, before);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            if (typeof(UI.Selectable).IsAssignableFrom(type) && m_Components.Any(c => c is UI.Selectable)) return null;
            return m_Placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract ? AddComponent(type) : null;
        }
        public bool TryGetComponent<T>(out T component)
        {
            component = m_Components.OfType<T>().FirstOrDefault(c => !((Component)(object)c).m_Destroyed);
            return component != null;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            if (typeof(Transform).IsAssignableFrom(type)) return m_Transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Host.ComponentAdded(c);
            return c;
        }

        /// <summary>Finds an active object by name, or by a path "a/b" read from the end.</summary>
        public static GameObject Find(string name) => Host.FindActive(name);
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_Parent;
        [NonSerialized] internal readonly List<Transform> m_Children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        /// <summary>
        /// Reads the local angles and ignores any parent, while Unity's eulerAngles is the world
        /// rotation; the two agree only under unrotated parents.
        /// </summary>
        public Vector3 eulerAngles { get => localEulerAngles; set => localEulerAngles = value; }
        public Transform parent { get => m_Parent; set => SetParent(value); }
        public void SetParent(Transform p) => SetParent(p, true);
        /// <summary>
        /// worldPositionStays is ignored and localPosition is kept as it is, while Unity, when the
        /// flag is true, changes the local values so that the world position stays.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var before = Host.ActiveSnapshot(gameObject);
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);
            Host.ActiveChanged(gameObject, before);
        }
        public int childCount => m_Children.Count;
        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }
        public void SetSiblingIndex(int index)
        {
            if (m_Parent == null) return;
            var list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                var next = t.m_Children.FirstOrDefault(c => c.name == part);
                if (next == null && t.gameObject.m_Placeholder)
                {
                    var go = new GameObject(part, Host.InScene(t.gameObject)) { m_Placeholder = true };
                    go.transform.SetParent(t);
                    next = go.transform;
                }
                if (next == null) return null;
                t = next;
            }
            return t;
        }
        public IEnumerator GetEnumerator() => m_Children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        /// <summary>
        /// Maps straight onto localPosition, as if the anchors met at the pivot; Unity measures it
        /// from the anchor reference point, so with other anchors the values differ there.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    // ---------------------------------------------------------------- values

    [Serializable]
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        /// <summary>
        /// Exact float comparison; Unity's Vector2 == is true whenever the squared length of the
        /// difference is below 1e-10, so values off by a rounding error still match there.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) => a.x == b.x && a.y == b.y;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override bool Equals(object o) => o is Vector2 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode();
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    [Serializable]
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Exact here too, while Unity's Vector3 == uses the same 1e-10 squared-distance tolerance.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && v == this;
        public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    [Serializable]
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        /// <summary>
        /// Exact per channel; Unity compares colors as Vector4 with a small tolerance, so nearly
        /// equal colors count as equal there.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object o) => o is Color c && c == this;
        public override int GetHashCode() => r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode();
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    [Serializable]
    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        static byte B(float v) => (byte)Mathf.Clamp(Mathf.RoundToInt(v * 255), 0, 255);
        public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
    }

    public static class ColorUtility
    {
        public static string ToHtmlStringRGB(Color color)
        {
            Color32 c = color;
            return $"{c.r:X2}{c.g:X2}{c.b:X2}";
        }
    }

    public struct Mathf
    {
        public static float Ceil(float f) => (float)Math.Ceiling(f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0, 1);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            float deltaTime = Time.deltaTime;
            smoothTime = Math.Max(0.0001f, smoothTime);
            float omega = 2f / smoothTime, x = omega * deltaTime;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target, originalTo = target;
            target = current - change;
            float temp = (currentVelocity + omega * change) * deltaTime;
            currentVelocity = (currentVelocity - omega * temp) * exp;
            float output = target + (change + temp) * exp;
            if (originalTo - current > 0f == output > originalTo)
            {
                output = originalTo;
                currentVelocity = deltaTime > 0 ? (output - originalTo) / deltaTime : 0;
            }
            return output;
        }
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27 }
    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public enum RuntimePlatform { Android = 11 }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, DXT1 = 10, DXT5 = 12, PVRTC_RGB4 = 32 }

    // ---------------------------------------------------------------- engine services

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message == null ? "Null" : message.ToString());
        public static void Log(object message, Object context) => Log(message);
        /// <summary>
        /// Written as a plain log line, while Unity records it with the warning log type.
        /// </summary>
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Host.Write("Error: " + message);
        public static void LogException(Exception e)
        {
            Host.Exceptions.Add(e);
            Host.Write(e.GetType().Name + ": " + e.Message + "\n" + string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(4)));
        }
    }

    public sealed class Time
    {
        internal static double s_Time, s_Realtime;
        public static float time => (float)s_Time;
        public static float realtimeSinceStartup => (float)s_Realtime;
        /// <summary>
        /// A fixed frame of a sixtieth of a second scaled by timeScale, e.g. 1/60 ≈ 0.0167 s at
        /// timeScale 1 and 0 at timeScale 0; Unity measures the real time since the last frame.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
    }

    public sealed class Input
    {
        internal static bool s_Held, s_Down, s_Up;
        internal static Vector3 s_LastFramePosition;
        internal static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>(), s_KeysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; internal set; }
        public static DeviceOrientation deviceOrientation { get; internal set; } = DeviceOrientation.Unknown;
        /// <summary>
        /// Only button 0 is tracked; buttons 1 and 2, which Unity also reports, always read false
        /// here.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && s_Held;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_Down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_Up;
        public static bool GetKey(KeyCode key) => s_Keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key);
        /// <summary>"Mouse X"/"Mouse Y": the pointer's movement since the last frame, with Unity's
        /// default sensitivity of 0.1.</summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Mouse X" => (mousePosition.x - s_LastFramePosition.x) * 0.1f,
            "Mouse Y" => (mousePosition.y - s_LastFramePosition.y) * 0.1f,
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup.")
        };
    }

    public sealed class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        /// <summary>
        /// Setting it only stores the value: width and height stay as they are, while on a real
        /// device Unity rotates the screen and reports the swapped size.
        /// </summary>
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        /// <summary>
        /// Takes effect at once and ignores fullscreen; Unity applies the switch when the current
        /// frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public sealed class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public struct RenderBuffer { internal int m_Id; }

    public sealed class Display
    {
        public int systemWidth => 1080;
        public int systemHeight => 1920;
        public RenderBuffer colorBuffer => new RenderBuffer { m_Id = 1 };
        public RenderBuffer depthBuffer => new RenderBuffer { m_Id = 2 };
        public static Display[] displays { get; } = { new Display() };
    }

    public sealed class Camera : Behaviour
    {
        public RenderBuffer targetColorBuffer, targetDepthBuffer;
        public void SetTargetBuffers(RenderBuffer colorBuffer, RenderBuffer depthBuffer)
        {
            targetColorBuffer = colorBuffer;
            targetDepthBuffer = depthBuffer;
        }
    }

    /// <summary>
    /// A fixed 2048 MB, whatever the machine has; Unity reports the device's memory.
    /// </summary>
    public sealed class SystemInfo { public static int systemMemorySize => 2048; }

    public sealed class QualitySettings
    {
        /// <summary>
        /// Both overloads do nothing, so the quality level never changes, unlike Unity.
        /// </summary>
        public static void SetQualityLevel(int index) { }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { }
    }

    public class AsyncOperation : YieldInstruction { public bool isDone => true; }

    public sealed class Resources
    {
        /// <summary>
        /// Unloads nothing and returns an operation that is already done; Unity's unload runs over
        /// later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    public sealed class Application
    {
        /// <summary>
        /// Only stored: no frame pacing reads it, and Time.deltaTime stays fixed whatever it holds.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>
        /// Always 0, whatever has been loaded; Unity gives the index of the loaded scene.
        /// </summary>
        public static int loadedLevel => 0;
        /// <summary>The device stand-in is an Android phone.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(Host.DataPath); return Host.DataPath; }
        }
        /// <summary>Destroys the scene at the end of the frame and rebuilds it with the builder the
        /// host registered; PlayerPrefs survive.</summary>
        public static void LoadLevel(int index) => Host.RequestReload();
        /// <summary>Device stand-in for the browser: the URL is logged and kept.</summary>
        public static void OpenURL(string url)
        {
            Host.OpenedUrls.Add(url);
            Debug.Log("OpenURL: " + url);
        }
        public static void Quit() => Host.QuitRequested = true;
    }

    /// <summary>Kept in prefs.json under Application.persistentDataPath, so a restart keeps them.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_Values;
        static string s_Path;
        static Dictionary<string, string> Values
        {
            get
            {
                var path = Path.Combine(Host.DataPath, "prefs.json");
                if (s_Values == null || s_Path != path)
                {
                    s_Path = path;
                    s_Values = File.Exists(path)
                        ? System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                        : new Dictionary<string, string>();
                }
                return s_Values;
            }
        }
        static void Write(string key, string value)
        {
            if (value == null) Values.Remove(key); else Values[key] = value;
            Directory.CreateDirectory(Host.DataPath);
            File.WriteAllText(s_Path, System.Text.Json.JsonSerializer.Serialize(Values));
        }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) => Write(key, value ?? "");
        /// <summary>
        /// Parses whatever string the key holds, so after SetString("k", "42") GetInt("k") gives
        /// 42; Unity keeps the type each key was set with and returns defaultValue for a key set as
        /// a string.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static void SetInt(string key, int value) => Write(key, value.ToString());
        public static void DeleteKey(string key) => Write(key, null);
        /// <summary>
        /// Does nothing, because every set and delete here already rewrites prefs.json; Unity
        /// writes prefs to disk on Save or when the application quits.
        /// </summary>
        public static void Save() { }
    }

    public class GUIUtility
    {
        /// <summary>Device stand-in: the system clipboard, kept in memory.</summary>
        public static string systemCopyBuffer { get => AndroidJavaObject.s_Clipboard; set => AndroidJavaObject.s_Clipboard = value ?? ""; }
    }

    /// <summary>Device stand-in for the Android Java bridge: only the clipboard class the app calls
    /// exists, and it keeps the text in memory.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal static string s_Clipboard = "";
        readonly string m_ClassName;
        public AndroidJavaObject(string className)
        {
            if (className != "jp.ne.donuts.uniclipboard.Clipboard") throw new Exception("java.lang.ClassNotFoundException: " + className);
            m_ClassName = className;
        }
        public void CallStatic(string methodName, params object[] args)
        {
            if (methodName != "setText") throw new Exception("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName);
            s_Clipboard = (string)args[0] ?? "";
        }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName != "getText") throw new Exception("java.lang.NoSuchMethodError: " + m_ClassName + "." + methodName);
            return (T)(object)s_Clipboard;
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }

    // ---------------------------------------------------------------- animation and rendering

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        public float normalizedTime;
        public bool IsName(string name) => m_Name == name;
    }

    /// <summary>Stores the played state, bools and ints; no clips run, so animation events are
    /// called by the host.</summary>
    public sealed class Animator : Behaviour
    {
        [NonSerialized] internal readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
        public string currentState;
        public float currentNormalizedTime;
        public void Play(string stateName, int layer, float normalizedTime) { currentState = stateName; currentNormalizedTime = normalizedTime; }
        /// <summary>
        /// Always passes 0, restarting the state even when it is already the current one; in Unity
        /// a state that is already playing carries on from its current time.
        /// </summary>
        public void Play(string stateName) => Play(stateName, -1, 0);
        /// <summary>
        /// normalizedTime is whatever Play set and never advances; in Unity it grows as the state
        /// plays.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { m_Name = currentState, normalizedTime = currentNormalizedTime };
        /// <summary>
        /// Any name is stored and read back; Unity ignores names the controller does not define and
        /// warns that the parameter does not exist.
        /// </summary>
        public void SetBool(string name, bool value) => m_Parameters[name] = value;
        public bool GetBool(string name) => m_Parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetInteger(string name, int value) => m_Parameters[name] = value;
        public int GetInteger(string name) => m_Parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
    }

    public class Material : Object { public Texture mainTexture; }
    public class Renderer : Component
    {
        [NonSerialized] Material m_Material;
        public Material material { get => m_Material ??= new Material(); set => m_Material = value; }
    }
    public sealed class MeshRenderer : Renderer { }
    public sealed class Mesh : Object { public Vector2[] uv = new Vector2[0]; }
    public sealed class MeshFilter : Component
    {
        [NonSerialized] Mesh m_Mesh;
        public Mesh mesh { get => m_Mesh ??= new Mesh(); set => m_Mesh = value; }
    }

    // ---------------------------------------------------------------- textures

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
    }

    /// <summary>Pixels kept in memory, row 0 at the bottom as in Unity. LoadImage decodes PNG/JPEG;
    /// bytes that are no image give Unity's 8x8 error texture.</summary>
    public sealed class Texture2D : Texture
    {
        internal int m_Width, m_Height;
        internal Color32[] m_Pixels;
        public TextureFormat format;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            format = textureFormat;
            Resize(width, height);
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(255, 255, 255, 255);
        }
        void Resize(int w, int h) { m_Width = w; m_Height = h; m_Pixels = new Color32[w * h]; }
        public override int width => m_Width;
        public override int height => m_Height;

        public bool LoadImage(byte[] data) => LoadImage(data, false);
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            try
            {
                // format keeps its old value and markNonReadable is ignored; Unity switches the
                // format (RGB24 for JPG, ARGB32 for PNG) and, when asked, makes the pixels
                // unreadable.
                var img = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                Resize(img.Width, img.Height);
                for (int y = 0; y < img.Height; y++)
                    for (int x = 0; x < img.Width; x++)
                    {
                        int s = ((img.Height - 1 - y) * img.Width + x) * 4;
                        m_Pixels[y * img.Width + x] = new Color32(img.Data[s], img.Data[s + 1], img.Data[s + 2], img.Data[s + 3]);
                    }
                return true;
            }
            catch (Exception)
            {
                Resize(8, 8);
                for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(255, 0, 255, 255);
                return false;
            }
        }

        public Color[] GetPixels() => GetPixels(0, 0, m_Width, m_Height);
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (x < 0 || y < 0 || x + blockWidth > m_Width || y + blockHeight > m_Height)
                throw new ArgumentException("Texture rectangle is out of bounds");
            var result = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                    result[j * blockWidth + i] = m_Pixels[(y + j) * m_Width + x + i];
            return result;
        }
        public Color32[] GetPixels32() => (Color32[])m_Pixels.Clone();
        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = color;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors.Length != m_Pixels.Length) throw new ArgumentException("Array size must be at least width*height");
            for (int i = 0; i < colors.Length; i++) m_Pixels[i] = colors[i];
        }
        public void Apply() { }

        byte[] TopDownRgba()
        {
            var data = new byte[m_Width * m_Height * 4];
            for (int y = 0; y < m_Height; y++)
                for (int x = 0; x < m_Width; x++)
                {
                    var p = m_Pixels[(m_Height - 1 - y) * m_Width + x];
                    int d = (y * m_Width + x) * 4;
                    data[d] = p.r; data[d + 1] = p.g; data[d + 2] = p.b; data[d + 3] = p.a;
                }
            return data;
        }
        public byte[] EncodeToJPG() => EncodeToJPG(75);
        public byte[] EncodeToJPG(int quality)
        {
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WriteJpg(TopDownRgba(), m_Width, m_Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms, quality);
            return ms.ToArray();
        }
        public byte[] EncodeToPNG()
        {
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(TopDownRgba(), m_Width, m_Height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    /// <summary>Device stand-in for the camera: its frames are the picture file the host names
    /// (StandIn.Host.CameraPicture); until the host names one there is no camera.</summary>
    public sealed class WebCamTexture : Texture
    {
        [NonSerialized] Texture2D m_Frame;
        public string deviceName;
        public bool isPlaying { get; private set; }
        public int videoRotationAngle => 0;
        public WebCamTexture() { }
        public WebCamTexture(int requestedWidth, int requestedHeight, int requestedFPS) { }
        public static WebCamDevice[] devices => Host.CameraPicture == null
            ? new WebCamDevice[0]
            : new[] { new WebCamDevice { name = "Camera" } };
        public void Play()
        {
            if (devices.Length == 0) { Debug.LogError("Couldn't find a supported mode"); return; }
            m_Frame = new Texture2D(2, 2);
            m_Frame.LoadImage(File.ReadAllBytes(Host.CameraPicture));
            isPlaying = true;
        }
        public void Stop() => isPlaying = false;
        public override int width => m_Frame == null ? 16 : m_Frame.width;
        public override int height => m_Frame == null ? 16 : m_Frame.height;
        public Color[] GetPixels() => m_Frame == null ? new Color[16 * 16] : m_Frame.GetPixels();
        public Color32[] GetPixels32() => m_Frame == null ? new Color32[16 * 16] : m_Frame.GetPixels32();
    }

    // ---------------------------------------------------------------- yield instructions

    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float m_Until;
        public WaitForSecondsRealtime(float time) { m_Until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < m_Until;
    }

    /// <summary>A running coroutine; yielding it waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal Func<bool> waitFor;
        internal int resumeFrame;
        internal bool endOfFrame, finished;
        internal bool Holds(IEnumerator e) => stack.Contains(e);
    }

    // ---------------------------------------------------------------- networking

    public class WWWForm
    {
        readonly List<(string name, string value, byte[] data, string file, string mime)> m_Fields = new List<(string, string, byte[], string, string)>();
        readonly string m_Boundary = "----UnityForm" + Guid.NewGuid().ToString("N");
        public void AddField(string fieldName, string value) => m_Fields.Add((fieldName, value ?? "", null, null, null));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) =>
            m_Fields.Add((fieldName, null, contents, fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
        bool Multipart => m_Fields.Any(f => f.data != null);
        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            ["Content-Type"] = Multipart ? "multipart/form-data; boundary=\"" + m_Boundary + "\"" : "application/x-www-form-urlencoded"
        };
        public byte[] data
        {
            get
            {
                if (!Multipart)
                    return Encoding.UTF8.GetBytes(string.Join("&", m_Fields.Select(f => Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(f.value))));
                var ms = new MemoryStream();
                void W(string s) { var b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                foreach (var f in m_Fields)
                {
                    W("--" + m_Boundary + "\r\n");
                    if (f.data == null) W($"Content-Disposition: form-data; name=\"{f.name}\"\r\n\r\n{f.value}\r\n");
                    else
                    {
                        W($"Content-Disposition: form-data; name=\"{f.name}\"; filename=\"{f.file}\"\r\nContent-Type: {f.mime}\r\n\r\n");
                        ms.Write(f.data, 0, f.data.Length);
                        W("\r\n");
                    }
                }
                W("--" + m_Boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }

    /// <summary>Does the real request when created (file:/// reads a file), so it is always done
    /// by the time it is yielded; a non-2xx answer sets error and keeps the body in text.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Requests here give up after 10 seconds and report the connection error; Unity's WWW sets
        /// no timeout of its own.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string url { get; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
        public bool isDone => true;
        public override bool keepWaiting => false;
        public string text => Encoding.UTF8.GetString(bytes);

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    bytes = File.ReadAllBytes("/" + url.Substring(5).TrimStart('/'));
                    return;
                }
                var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                string contentType = null;
                if (headers != null)
                    foreach (var h in headers)
                        if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
                        else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
                }
                using var response = s_Client.Send(request);
                bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                foreach (var h in response.Headers.Concat(response.Content.Headers)) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                // Every other failure, a malformed URL or a timeout included, gets this one
                // message, while Unity's error text varies with the cause.
                error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + url : "Cannot connect to destination host";
            }
        }

        /// <summary>A new texture on every read, as in Unity.</summary>
        public Texture2D texture
        {
            get
            {
                var t = new Texture2D(2, 2);
                t.LoadImage(bytes);
                return t;
            }
        }
        public void Dispose() { }
        public override string ToString() => "UnityEngine.WWW";
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>The scene's persistent calls, as the Inspector wires them: a script's method by
    /// name with fixed arguments. They run before the runtime listeners; Instantiate copies them
    /// and points them at the copy. RemoveAllListeners leaves them, as in Unity.</summary>
    public abstract class UnityEventBase
    {
        internal readonly List<(MonoBehaviour target, string method, object[] args)> m_Persistent = new List<(MonoBehaviour, string, object[])>();
        public void AddPersistentCall(MonoBehaviour target, string method, params object[] args) => m_Persistent.Add((target, method, args));
        protected void InvokePersistent() { foreach (var (target, method, args) in m_Persistent.ToList()) StandIn.Host.Call(target, method, args); }
    }

    /// <summary>Runtime listeners are not copied by Instantiate, as in Unity.</summary>
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void RemoveAllListeners() => m_Calls.Clear();
        public void Invoke() { InvokePersistent(); foreach (var c in m_Calls.ToList()) c(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);
        public void RemoveAllListeners() => m_Calls.Clear();
        public void Invoke(T0 arg0) { InvokePersistent(); foreach (var c in m_Calls.ToList()) c(arg0); }
    }
}

namespace UnityEngine.SceneManagement { internal static class SceneManagementNamespace { } }
namespace UnityEngine.Networking { internal static class NetworkingNamespace { } }
