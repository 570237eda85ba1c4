// Stand-in for the Unity engine's scripting API: objects, components and their lifecycle,
// driven by a frame loop that the host (the example or the tests) steps through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c ? c.gameObject.name : objectName; }
            set { if (this is Component c) c.gameObject.name = value; else objectName = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return ReferenceEquals(this, o); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destroys the whole GameObject even when given a single component, and ignores any other
        /// Object; Unity removes only that component, and destroys assets such as textures too.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) Engine.Destroy(go);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        /// <summary>
        /// Only takes a GameObject, so passing a component throws here, where Unity clones the
        /// component's GameObject and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone((GameObject)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Refresh(copy);
            return copy;
        }

        internal Object Copy() { return (Object)MemberwiseClone(); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroyOnLoad;
        internal string scene;
        bool active = true;

        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            Engine.Deserialize(c);
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        /// <summary>
        /// Returns the object's own component even when the object is inactive; Unity's form
        /// without includeInactive returns a component only from an active GameObject.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
                if (child.gameObject.activeInHierarchy && (found = child.gameObject.GetComponentInChildren<T>()) != null) return found;
            return default(T);
        }

        /// <summary>
        /// Searches inactive parents too, unlike Unity's form without includeInactive, which looks
        /// only at active GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Compares only object names, where Unity also accepts a path of parent and child names
        /// joined by a slash.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// localEulerAngles and rotation are separate fields here, so setting one does not change
        /// the other as it does in Unity.
        /// </summary>
        public Vector3 localEulerAngles;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// World position is the sum of local positions up the hierarchy, ignoring the parents'
        /// rotation and scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = world;
            Engine.Refresh(gameObject);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; if (this is MonoBehaviour m) Engine.Refresh(m); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, on, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, time = Time.time + time });
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.Resume(c);
            return c;
        }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            MethodInfo m = Engine.Method(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float until;
    }

    public class YieldInstruction { }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's part that the host drives: scenes, frames, input and messages.</summary>
    public static class Engine
    {
        internal class Call { public MonoBehaviour owner; public string method; public float time; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Call> invokes = new List<Call>();
        /// <summary>Answers of outside services, given at the end of the frame.</summary>
        internal static readonly List<Action> answers = new List<Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static AsyncOperation pendingAsync;
        static int pendingScene = -1;
        static bool inFrame, loading;
        internal static string activeScene = "";
        internal static int activeIndex = -1;

        const float frameTime = 1f / 60f;

        /// <summary>Registers a scene under its name; its build index is the order of registration.</summary>
        public static void AddScene(string name, Action build) { scenes.Add(Tuple.Create(name, build)); }

        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }

        /// <summary>Destroys every object and forgets scenes, timers, input and saved values.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) DestroyNow(go);
            invokes.Clear(); answers.Clear(); coroutines.Clear(); toDestroy.Clear(); scenes.Clear(); touching.Clear();
            held.Clear(); down.Clear(); up.Clear();
            pendingScene = -1; pendingAsync = null; activeScene = ""; activeIndex = -1;
            Time.time = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1;
            SocialPlatforms.Local.Reset();
        }

        public static void Steps(int frames) { for (int i = 0; i < frames; i++) Step(); }

        public static void Step()
        {
            inFrame = true;
            Time.realtimeSinceStartup += frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour m in Behaviours().Where(b => b.on && !b.started).ToList())
            {
                if (!m.on || m.started) continue;
                m.started = true;
                if (Send(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
            }
            // Runs FixedUpdate exactly once per frame while timeScale is above zero, where Unity
            // runs as many fixed steps as the elapsed time needs, possibly none.
            if (Time.timeScale > 0)
            {
                SendAll("FixedUpdate");
                Collisions();
            }
            SendAll("Update");
            foreach (Call call in invokes.Where(c => c.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            RunCoroutines(false);
            RunCoroutines(true);
            foreach (Action answer in answers.ToList()) { answers.Remove(answer); answer(); }
            inFrame = false;
            DestroyPending();
            if (pendingAsync != null && pendingAsync.allowSceneActivation)
            {
                Load(pendingAsync.index, false);
                pendingAsync.isDone = true;
                pendingAsync = null;
            }
            else if (pendingAsync != null) pendingAsync.progress = 0.9f;
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; Load(s, false); }
            down.Clear(); up.Clear();
        }

        public static void Broadcast(string message, object value = null)
        {
            foreach (MonoBehaviour m in Behaviours().ToList()) if (m.gameObject.activeInHierarchy) Send(m, message, value);
        }

        internal static int SceneIndex(string name)
        {
            int i = scenes.FindIndex(s => s.Item1 == name);
            if (i < 0) throw new ArgumentException("Scene '" + name + "' is not registered");
            return i;
        }

        internal static string SceneName(int index) { return scenes[index].Item1; }

        internal static void LoadScene(int index, bool additive)
        {
            // Outside a frame a single-mode load happens at once here, and additive loads are
            // never deferred; Unity's SceneManager.LoadScene completes in the next frame in both
            // modes.
            if (inFrame && !additive) pendingScene = index;
            else Load(index, additive);
        }

        static void Load(int index, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.dontDestroyOnLoad).ToList()) DestroyNow(go);
                activeScene = scenes[index].Item1;
                activeIndex = index;
            }
            int first = objects.Count;
            loading = true;
            try { scenes[index].Item2(); }
            finally { loading = false; }
            foreach (GameObject go in objects.Skip(first).ToList()) Refresh(go);
            DestroyPending();
            if (!additive) Broadcast("OnLevelWasLoaded", index);
        }

        internal static void Register(GameObject go)
        {
            go.scene = activeScene;
            objects.Add(go);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>();
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour m in Behaviours().ToList()) if (m.on && m.started) Send(m, message);
        }

        /// <summary>Runs Awake, OnEnable and OnDisable as the object's state asks, down its hierarchy.</summary>
        internal static void Refresh(GameObject go)
        {
            if (loading || go.destroyed) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) Refresh(m);
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static void Refresh(MonoBehaviour m)
        {
            if (loading || m.destroyed) return;
            bool active = m.gameObject.activeInHierarchy;
            if (active && !m.awoken)
            {
                m.awoken = true;
                Send(m, "Awake");
            }
            bool on = m.gameObject.activeInHierarchy && m.enabled && !m.destroyed;
            if (on && !m.on) { m.on = true; Send(m, "OnEnable"); }
            else if (!on && m.on) { m.on = false; Send(m, "OnDisable"); }
        }

        internal static void Destroy(GameObject go)
        {
            // Outside a frame or scene load the object goes at once; Unity always delays
            // Object.Destroy until after the current Update loop.
            if (inFrame || loading) { if (!toDestroy.Contains(go)) toDestroy.Add(go); }
            else DestroyNow(go);
        }

        static void DestroyPending()
        {
            foreach (GameObject go in toDestroy.ToList()) DestroyNow(go);
            toDestroy.Clear();
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>())
            {
                if (m.on) { m.on = false; Send(m, "OnDisable"); }
                if (m.awoken) Send(m, "OnDestroy");
            }
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            if (parent != null) copy.transform.SetParent(parent);
            copy.SetActive(original.activeSelf);
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // Component fields are copied shallowly, so references into the original hierarchy
                // still point at the original objects, where Unity's Instantiate redirects them to
                // the copies; child rotations are not copied either.
                Component clone = (Component)c.Copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour m) m.awoken = m.on = m.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>Gives the serialized fields that are still empty the values a loaded scene gives them:
        /// new events and serializable classes, empty arrays and strings.</summary>
        internal static void Deserialize(object target)
        {
            for (Type t = target.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(target) != null) continue;
                    Type type = f.FieldType;
                    if (type == typeof(string)) f.SetValue(target, "");
                    else if (type.IsArray) f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                    else if (type.IsClass && !typeof(Object).IsAssignableFrom(type) && (type.IsDefined(typeof(SerializableAttribute), false) || type.Namespace == "UnityEngine.Events")
                        && type.GetConstructor(Type.EmptyTypes) != null) f.SetValue(target, Activator.CreateInstance(type));
                }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length <= 1);
                methods[key] = found;
            }
            return found;
        }

        /// <summary>Calls a message on a behaviour by name, as the engine does; an exception is logged and the frame goes on.</summary>
        internal static object Send(MonoBehaviour m, string message, object value = null)
        {
            MethodInfo method = Method(m.GetType(), message);
            if (method == null) return null;
            try
            {
                return method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void Resume(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e); more = false; }
            coroutines.Remove(c);
            if (!more) return;
            // Any yielded value other than WaitForSeconds and WaitForEndOfFrame, including a
            // Coroutine or nested enumerator, only waits one frame here; Unity waits for a yielded
            // coroutine or enumerator to finish.
            c.wait = c.routine.Current;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
            coroutines.Add(c);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (endOfFrame != c.wait is WaitForEndOfFrame) continue;
                if (c.wait is WaitForSeconds && c.until > Time.time) continue;
                Resume(c);
            }
        }

        static void Collisions()
        {
            List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two enabled colliders with different roots whose bounds overlap get
                    // OnCollisionEnter2D without a Rigidbody2D, which Unity requires, and
                    // OnCollisionStay2D and OnCollisionExit2D, which Unity also sends, never come.
                    if (a.transform.root == b.transform.root || !a.bounds.Intersects(b.bounds)) continue;
                    Tuple<Collider2D, Collider2D> pair = Tuple.Create(a, b);
                    now.Add(pair);
                    if (touching.Contains(pair)) continue;
                    Touch(a, b);
                    Touch(b, a);
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Touch(Collider2D self, Collider2D other)
        {
            Collision2D collision = new Collision2D { collider = other, otherCollider = self };
            foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (self.gameObject.activeInHierarchy) Send(m, "OnCollisionEnter2D", collision);
        }

        internal static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D best = new RaycastHit2D();
            Vector2 dir = direction.normalized;
            foreach (Collider2D c in objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled))
            {
                Bounds b = c.bounds;
                float near = 0, far = distance;
                if (!Slab(origin.x, dir.x, b.min.x, b.max.x, ref near, ref far) || !Slab(origin.y, dir.y, b.min.y, b.max.y, ref near, ref far)) continue;
                if (!best.collider || near < best.distance) best = new RaycastHit2D { collider = c, distance = near, point = origin + dir * near };
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public static class Time
    {
        public static float time, deltaTime, realtimeSinceStartup;
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Engine.up.Contains(key); }
        public static bool anyKey { get { return Engine.held.Count > 0; } }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Holds ten keys, with values that differ from Unity's, where Space, for example, is 32.
        /// </summary>
        None, Escape, Space, A, D, R, W, UpArrow, RightArrow, LeftArrow
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Holds only ints, in memory, and Save writes nothing, so values are lost when the process
        /// ends, where Unity keeps them between runs and also stores floats and strings.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>
        /// Always false here, where Unity gives true while the splash screen shows.
        /// </summary>
        public static bool isShowingSplashScreen { get { return false; } }
        public static void OpenURL(string url) { Debug.Log("Application: open " + url); }
        /// <summary>
        /// Logs and sends OnApplicationQuit but keeps running; a Unity player quits, and the editor
        /// ignores the call.
        /// </summary>
        public static void Quit()
        {
            Debug.Log("Application: quit");
            Engine.Broadcast("OnApplicationQuit");
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
        /// <summary>
        /// Can never return max, as NextDouble stays below one, while Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static float value { get { return (float)random.NextDouble(); } }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Ceil(float f) { return (float)Math.Ceiling(f); }
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Clamp01(float f) { return Math.Max(0, Math.Min(1, f)); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class ContextMenu : Attribute { public ContextMenu(string item) { } }
}
