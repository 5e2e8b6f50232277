// Stand-in for the Unity engine (namespace UnityEngine), not Unity's code: only the members that the
// scripts in src/ call, plus what the example needs to build a level (Engine). It runs the frame loop,
// the messages, coroutines, objects, transforms, box triggers, ray casts and input for real, plainly;
// art and sound are named placeholders, and what would be drawn or heard is printed.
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
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Copies every instance field of each component, private ones too, with references into
        /// the copied object redirected to the copies; Unity copies only serialized fields and
        /// leaves the rest at their defaults.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
        public static void Destroy(Object obj) => Engine.doomed.Add(obj);
        public static void DontDestroyOnLoad(Object target) => (target as GameObject ?? ((Component)target).gameObject).keep = true;
    }

    public class Material : Object { }
    public class Texture : Object { }
    public class AudioClip : Object { }
    public class GUISkin : Object { }
    public class GUILayoutOption { }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Mouse0, Mouse1, Mouse2
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, keep;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Camera camera => GetComponent<Camera>();
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
        }

        /// <summary>
        /// A message that no method receives is dropped silently, while Unity by default logs an
        /// error.
        /// </summary>
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);
        /// <summary>
        /// Matches the exact name only; Unity's Find also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public AudioSource audio => gameObject.audio;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Camera camera => gameObject.camera;
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal List<Transform> children = new List<Transform>();
        Transform up;

        // Keeps the local position and rotation, which the example sets after it.
        public Transform parent
        {
            get => up;
            // Unity's parent setter keeps the world position and rotation instead.
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => up is null ? localPosition : up.position + up.rotation * localPosition;
            set => localPosition = up is null ? value : Quaternion.Inverse(up.rotation) * (value - up.position);
        }

        public Quaternion rotation
        {
            get => up is null ? localRotation : up.rotation * localRotation;
            set => localRotation = up is null ? value : Quaternion.Inverse(up.rotation) * value;
        }

        public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value); }
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(float x, float y, float z) => localRotation *= Quaternion.Euler(x, y, z);
        public void Rotate(Vector3 eulerAngles) => Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    // A box around its object, in world axes.
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        Vector3 force;

        public void AddForce(Vector3 f) => force += f;

        /// <summary>
        /// Gravity and force act as on a unit mass, but nothing here stops a body or resolves
        /// contacts, while Unity's physics does for bodies with colliders.
        /// </summary>
        internal void Step()
        {
            if (isKinematic) return;
            velocity += (new Vector3(0, -9.81f, 0) + force) * Time.deltaTime;
            force = Vector3.zero;
            transform.position += velocity * Time.deltaTime;
        }
    }

    // Orthographic: a ray through a pixel runs along the camera's forward.
    public class Camera : Component
    {
        public float orthographicSize = 5;
        public static Camera main => Engine.objects.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.camera;
        public static Camera mainCamera => main;
        float Half(int pixels) => orthographicSize * pixels / Screen.height;

        public Ray ScreenPointToRay(Vector3 p) => new Ray(
            transform.position + transform.rotation * new Vector3((p.x * 2 / Screen.width - 1) * Half(Screen.width), (p.y * 2 / Screen.height - 1) * Half(Screen.height), 0),
            transform.rotation * Vector3.forward);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((l.x / Half(Screen.width) + 1) * Screen.width / 2, (l.y / Half(Screen.height) + 1) * Screen.height / 2, l.z);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            // Only sets isPlaying and prints, and isPlaying stays true until Stop; Unity clears it
            // once a non-looping clip ends.
            Engine.Print(clip.name + " started");
        }

        public void Stop()
        {
            if (isPlaying) Engine.Print(clip.name + " stopped");
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip sound) => Engine.Print("sound " + sound.name);

        public static void PlayClipAtPoint(AudioClip sound, Vector3 position) => Engine.Print("sound " + sound.name);
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// Each frame lasts a fixed 0.02 seconds, so time is the frame count times that; Unity's
        /// deltaTime varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time => Engine.frame * deltaTime;
    }

    public static class Screen
    {
        static bool locked;
        /// <summary>
        /// A fixed 1024 by 768 pixels; Unity reports the real window size.
        /// </summary>
        public static int width => 1024;
        public static int height => 768;

        public static bool lockCursor
        {
            get => locked;
            set { locked = value; Engine.Print(value ? "cursor locked" : "cursor freed"); }
        }
    }

    // Fed by the example's commands: keys held, axes, the mouse's pixel.
    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition;
        static HashSet<KeyCode> last = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        internal static void Edges()
        {
            down = new HashSet<KeyCode>(held.Except(last));
            up = new HashSet<KeyCode>(last.Except(held));
            last = new HashSet<KeyCode>(held);
        }

        /// <summary>
        /// Any button name other than Fire1 reads as Space here, whereas Unity throws for a name
        /// its input settings do not define.
        /// </summary>
        static KeyCode Button(string name) => name == "Fire1" ? KeyCode.Mouse0 : KeyCode.Space;
        public static bool anyKey => held.Count > 0;
        /// <summary>
        /// An axis never set reads 0, and a set one holds its value with no smoothing; Unity throws
        /// for an undefined axis name and eases keyboard axes.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
        public static bool GetButton(string name) => held.Contains(Button(name));
        public static bool GetButtonDown(string name) => down.Contains(Button(name));
        public static bool GetButtonUp(string name) => up.Contains(Button(name));
    }

    public static class Physics
    {
        // The nearest box that the ray enters; a box that holds the ray's origin is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity)
        {
            hit = default;
            foreach (var c in Engine.Live<Collider>())
            {
                Vector3 lo = c.transform.position - c.size / 2, hi = lo + c.size;
                float t0 = float.NegativeInfinity, t1 = float.PositiveInfinity;
                for (int k = 0; k < 3; k++)
                {
                    float o = ray.origin[k], d = ray.direction[k], a = (lo[k] - o) / d, b = (hi[k] - o) / d;
                    if (Math.Abs(d) < 1e-6f) (a, b) = o < lo[k] || o > hi[k] ? (float.PositiveInfinity, float.PositiveInfinity) : (t0, t1);
                    t0 = Math.Max(t0, Math.Min(a, b));
                    t1 = Math.Min(t1, Math.Max(a, b));
                }
                if (t0 > 0 && t0 <= t1 && t0 < maxDistance)
                {
                    maxDistance = t0;
                    hit = new RaycastHit { point = ray.origin + ray.direction * t0, transform = c.transform };
                }
            }
            return hit.transform is not null;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        /// <summary>
        /// These GUI calls only record what would be drawn, ignore position and scale mode, and
        /// also work outside OnGUI, where Unity throws.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => Engine.Draw("texture " + image.name);
        public static void Label(Rect position, string text) => Engine.Draw("label \"" + text + "\"");
        public static void Box(Rect position, string text) => Engine.Draw("box \"" + text + "\"");
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void Label(string text, params GUILayoutOption[] options) => GUI.Label(default, text);

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            Engine.Draw("button \"" + text + "\"");
            // Reports a click when the example's gui command named this exact text; Unity needs a
            // real click inside the button.
            return Engine.pressed == text;
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            // A typed text replaces the field's contents whole, whereas Unity edits them key by
            // key.
            text = Engine.typed ?? text;
            Engine.typed = null;
            Engine.Draw("field \"" + text + "\"");
            return text;
        }
    }

    public static class Application
    {
        public static bool isLoadingLevel => Engine.pending >= 0;
        public static void LoadLevel(int index) => Engine.pending = index;
        /// <summary>
        /// Only printed here; no page script runs.
        /// </summary>
        public static void ExternalEval(string script) => Engine.Print("page eval: " + script);
        public static void ExternalCall(string functionName, params object[] args) =>
            Engine.Print("page call: " + functionName + "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a)) + ")");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print("" + message);
    }

    // Not a Unity class: the host's part of the stand-in, used by the example.
    public static class Engine
    {
        public static TextWriter Out = Console.Out;
        public static Action<int> Build;
        public static List<GameObject> objects = new List<GameObject>();
        public static string pressed, typed;
        public static int frame, pending = -1;
        internal static List<Object> doomed = new List<Object>();
        static List<(Component owner, IEnumerator it, float at)> routines = new List<(Component, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<string> screen = new List<string>();
        static GameObject hovered;
        static string shown = "", last;
        static int lastFrame;

        // Each line starts with the game time; a line repeated frame after frame prints once.
        public static void Print(string line, bool always = false)
        {
            if (!always && line == last && frame <= lastFrame + 1) { lastFrame = frame; return; }
            (last, lastFrame) = (line, frame);
            Out.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + line);
        }

        internal static void Draw(string item) => screen.Add(item.Replace("\n", "\\n"));

        public static GameObject Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (var child in g.transform.children) Prefab(child.gameObject);
            return g;
        }

        public static void Load(int level)
        {
            foreach (var g in objects.ToList())
            {
                var root = g.transform;
                while (root.parent is not null) root = root.parent;
                if (!root.gameObject.keep) Kill(g);
            }
            int first = objects.Count;
            Build(level);
            foreach (var c in objects.Skip(first).SelectMany(g => g.components).ToList()) Call(c, "Awake");
            Print("level " + level + " loaded");
        }

        public static void Frame()
        {
            Input.Edges();
            foreach (var c in Live<MonoBehaviour>().Where(c => !c.started))
            {
                c.started = true;
                Call(c, "Start");
                Call(c, "Main");
            }
            foreach (var body in Live<Rigidbody>()) body.Step();
            Triggers();
            var camera = Camera.main;
            var over = camera && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out var hit) ? hit.transform.gameObject : null;
            if (hovered && hovered != over) Send(hovered, "OnMouseExit");
            if (hovered = over) Send(over, "OnMouseOver");
            foreach (var c in Live<MonoBehaviour>()) Call(c, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner) routines.Remove(r);
                else if (r.at <= Time.time + 1e-4f && routines.Remove(r)) Run(r.owner, r.it);
            }
            screen.Clear();
            foreach (var c in Live<MonoBehaviour>()) Call(c, "OnGUI");
            pressed = typed = null;
            var drawn = string.Join(" | ", screen);
            if (drawn != shown) Print("screen: " + (shown = drawn));
            foreach (var o in doomed.Where(o => o).ToList())
            {
                if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); continue; }
                var g = (GameObject)o;
                g.transform.parent = null;
                Kill(g);
                Print("destroyed " + g.name);
            }
            doomed.Clear();
            if (pending >= 0) { Load(pending); pending = -1; }
            frame++;
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (var c in g.components) c.destroyed = true;
            foreach (var child in g.transform.children) Kill(child.gameObject);
        }

        internal static List<T> Live<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        // Pairs of overlapping boxes, one of them a trigger: leaving first, then entering and staying.
        static void Triggers()
        {
            var boxes = Live<Collider>();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if ((boxes[i].isTrigger || boxes[j].isTrigger) && Enumerable.Range(0, 3).All(k =>
                        Math.Abs(boxes[i].transform.position[k] - boxes[j].transform.position[k]) < (boxes[i].size[k] + boxes[j].size[k]) / 2))
                        now.Add((boxes[i], boxes[j]));
            foreach (var (a, b) in pairs.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
            {
                Send(a.gameObject, "OnTriggerExit", b);
                Send(b.gameObject, "OnTriggerExit", a);
            }
            foreach (var (a, b) in now)
            {
                var message = pairs.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
            pairs = now;
        }

        internal static void Send(GameObject g, string message, object value = null)
        {
            if (g && g.activeInHierarchy) foreach (var c in g.components.ToList()) Call(c, message, value);
        }

        // Finds a message by name, public or private; one that returns an IEnumerator runs as a coroutine.
        static void Call(Component c, string message, object value = null)
        {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) Run(c, routine);
            }
            catch (TargetInvocationException e)
            {
                Print("exception in " + c.GetType().Name + "." + message + ": " + e.InnerException.Message);
            }
        }

        // Runs the coroutine up to its next yield: WaitForSeconds resumes it after that much game time, anything else next frame.
        internal static void Run(Component owner, IEnumerator it)
        {
            try
            {
                if (it.MoveNext()) routines.Add((owner, it, Time.time + (it.Current is WaitForSeconds w ? w.seconds : 0.01f)));
            }
            catch (Exception e)
            {
                Print("exception in " + owner.GetType().Name + " coroutine: " + e.Message);
            }
        }

        // A copy with its children, named NAME(Clone); references inside the copy point at the copies.
        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var g = Copy(original as GameObject ?? ((Component)original).gameObject, null, map);
            g.name += "(Clone)";
            g.transform.localPosition = position;
            g.transform.localRotation = rotation;
            foreach (var (from, to) in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            Print("created " + g.name);
            foreach (var c in map.Values.OfType<MonoBehaviour>().ToList()) Call(c, "Awake");
            return map[original];
        }

        static GameObject Copy(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(g.name) { tag = g.tag, active = g.active };
            map[g] = copy;
            map[g.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = g.transform.localPosition;
            copy.transform.localRotation = g.transform.localRotation;
            foreach (var c in g.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = copy;
                copy.components.Add(n);
                map[c] = n;
            }
            foreach (var child in g.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (!(value is Object[] array)) return value;
            var result = (Object[])array.Clone();
            for (int i = 0; i < result.Length; i++) result[i] = (Object)Remap(result[i], map);
            return result;
        }
    }
}
