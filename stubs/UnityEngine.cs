// Stand-in for the Unity engine (UnityEngine): not Unity, only the members that the game's
// scripts and the host example call, and a frame step (Engine) that lets a host play the
// Unity player's part: it runs Start, Update, Invoke and coroutines, destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Carried out at the end of the frame, as Unity does.
        public static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !Engine.destroys.Contains(obj)) Engine.destroys.Add(obj);
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                // Only disabling has an effect here: it calls OnDisable. Turning a script back on
                // calls no OnEnable, unlike Unity.
                if (!value && this is MonoBehaviour) Engine.Call(this, "OnDisable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        readonly List<KeyValuePair<float, string>> invokes = new List<KeyValuePair<float, string>>();
        readonly List<KeyValuePair<float, IEnumerator>> coroutines = new List<KeyValuePair<float, IEnumerator>>();

        public void Invoke(string methodName, float time) { invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName)); }

        // Runs the routine to its first yield now, then on from the frame it waits for.
        public void StartCoroutine(IEnumerator routine) { Resume(routine); }

        /// <summary>
        /// Any yielded value other than WaitForSeconds, a nested coroutine included, resumes on the
        /// next step here. Unity waits for a nested coroutine to finish.
        /// </summary>
        void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            coroutines.Add(new KeyValuePair<float, IEnumerator>(Time.time + (wait == null ? 0.0001f : wait.seconds), routine));
        }

        internal void RunDue()
        {
            foreach (KeyValuePair<float, string> invoke in invokes.ToArray())
                if (invoke.Key <= Time.time + 0.00001f && !destroyed) { invokes.Remove(invoke); Engine.Call(this, invoke.Value, null); }
            foreach (KeyValuePair<float, IEnumerator> routine in coroutines.ToArray())
                if (routine.Key <= Time.time + 0.00001f && !destroyed) { coroutines.Remove(routine); Engine.Guard(() => Resume(routine.Value)); }
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// This matches the exact name of any live object, with no path lookup, unlike Unity, which
        /// reads '/' as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.Find(o => !o.destroyed && o.name == name); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // Also adds what the type's [RequireComponent] names and the object lacks, as Unity does.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)component);
            return component;
        }

        public Component GetComponent(Type type) { return components.Find(c => !c.destroyed && type.IsInstanceOfType(c)); }
        public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
        public T[] GetComponents<T>() where T : Component { return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)c).ToArray(); }

        internal void Remove(Component component) { components.Remove(component); }

        // Calls the method on every script of the object, private ones too; a method that
        // returns IEnumerator starts as a coroutine.
        public void SendMessage(string methodName, object value = null)
        {
            // A script without the method is skipped silently here, while Unity's SendMessage by
            // default logs an error when no script receives it.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>()) Engine.Call(behaviour, methodName, value);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position is the parent's position plus the local one. Parent rotation and
            // scale are ignored here, unlike Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return parentTransform; }
            set { Vector3 world = position; parentTransform = value; position = world; }
        }

        /// <summary>
        /// Rotate adds Euler angles and Translate adds to localPosition unrotated, while Unity's
        /// default Space.Self rotates and moves along the object's own axes.
        /// </summary>
        public void Rotate(Vector3 eulerAngles) { localEulerAngles += eulerAngles; }
        public void Translate(Vector3 translation) { localPosition += translation; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    // Screen points are world points here.
    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Input
    {
        // Set by the host where its typed drag puts the mouse.
        public static Vector3 mousePosition { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        /// <summary>
        /// There is no clamp to the range 0 to length here, unlike Unity's Repeat, which clamps its
        /// result.
        /// </summary>
        public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        // The named level replaces the scene at the end of the frame; the host builds it.
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        /// <summary>
        /// Each renderer gets its own Material here, so a change through one sharedMaterial never
        /// reaches another renderer, as it can in Unity.
        /// </summary>
        public Material sharedMaterial = new Material();
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Vector2 GetTextureOffset(string name) { Vector2 offset; offsets.TryGetValue(name, out offset); return offset; }
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
    }

    public class BoxCollider : Component { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    // The host's part: the loaded scene's objects and the frame step.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static string pendingLevel;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // Builds the named level's objects; set by the host.
        public static Action<string> SceneLoader;
        public static string loadedLevel { get; private set; }

        // Start once before a behaviour's first Update, Update on enabled behaviours, due
        // Invokes and coroutines, then the destroys and a pending level load.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] frame = behaviours.ToArray();
            foreach (MonoBehaviour b in frame)
                if (!b.destroyed && b.enabled && !b.started) { b.started = true; Call(b, "Start", null); }
            foreach (MonoBehaviour b in frame)
                if (!b.destroyed && b.enabled && b.started) Call(b, "Update", null);
            foreach (MonoBehaviour b in frame) b.RunDue();
            EndOfFrame();
        }

        public static void EndOfFrame()
        {
            while (destroys.Count > 0)
            {
                Object obj = destroys[0];
                destroys.RemoveAt(0);
                GameObject go = obj as GameObject;
                // Destroying a GameObject here removes only its own components, and its child
                // objects stay. Unity destroys the children too.
                if (go != null) { foreach (Component c in go.GetComponents<Component>()) DestroyNow(c); go.destroyed = true; objects.Remove(go); }
                else DestroyNow((Component)obj);
            }
            if (pendingLevel == null) return;
            string level = pendingLevel;
            pendingLevel = null;
            // A level load here only marks the old objects destroyed, with none of the OnDisable
            // or OnDestroy calls that Unity makes when a scene unloads.
            foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.GetComponents<Component>()) c.destroyed = true; }
            objects.Clear();
            behaviours.Clear();
            loadedLevel = level;
            SceneLoader(level);
        }

        static void DestroyNow(Component c)
        {
            if (c.destroyed) return;
            // Only OnDisable is called here, while Unity also calls OnDestroy.
            if (c is MonoBehaviour && ((Behaviour)c).enabled) Call(c, "OnDisable", null);
            c.destroyed = true;
            c.gameObject.Remove(c);
            behaviours.Remove(c as MonoBehaviour);
        }

        internal static void Call(Component target, string methodName, object value)
        {
            MethodInfo method = Find(target.GetType(), methodName, value == null ? 0 : 1);
            if (method == null) return;
            object[] args = value == null ? null : new[] { Convert.ChangeType(value, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            Guard(() =>
            {
                IEnumerator routine = method.Invoke(target, args) as IEnumerator;
                if (routine != null) ((MonoBehaviour)target).StartCoroutine(routine);
            });
        }

        static MethodInfo Find(Type type, string methodName, int parameters)
        {
            string key = type.FullName + "." + methodName + "/" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == methodName && m.GetParameters().Length == parameters) { found = m; break; }
            methods[key] = found;
            return found;
        }

        // An exception in a script is logged and the frame goes on, as in Unity.
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n')[0].Trim());
            }
        }
    }
}

// Unity's UI module: PuzzleController has its using.
namespace UnityEngine.UI
{
    class Text { }
}
