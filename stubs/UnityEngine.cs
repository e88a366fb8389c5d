// Stand-in for the Unity engine's scripting API (UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement): only the members that the game's scripts call. It draws, plays and
// simulates nothing: a component keeps the values set on it. PlayerLoop.cs beside it runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        GameObject Owner => this as GameObject ?? ((Component)this).gameObject;

        // As in the engine, a destroyed or missing object tests false.
        public static implicit operator bool(Object obj) => obj != null && !obj.Owner.destroyed;

        /// <summary>
        /// Only a GameObject is accepted here: a Component fails the cast, while Unity would remove
        /// just that component.
        /// </summary>
        public static void Destroy(Object obj) => PlayerLoop.destroying.Add((GameObject)obj);

        public static void DontDestroyOnLoad(Object target) => target.Owner.kept = true;

        // A copy of the object with its components, at the root.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            // Only the object's own components are copied, and shallowly; its children are left
            // behind, while Unity copies the whole hierarchy.
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // This calls no OnEnable or OnDisable, which Unity does when the active state changes.
            activeSelf = value;
            // Coroutines end with their object.
            if (!value) PlayerLoop.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Awake waits for the next RunFrame here, while Unity calls it inside AddComponent on an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour) PlayerLoop.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // To every script on the object that has the method, private ones too.
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                received |= PlayerLoop.Send(behaviour, methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        // These see only objects that are active in the hierarchy.
        public static GameObject Find(string name) => FindAll(g => g.name == name).FirstOrDefault();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) => FindAll(g => g.tag == tag).ToArray();

        /// <summary>
        /// Names must match whole, so a path with '/' finds nothing, while Unity's Find follows
        /// such a path down the hierarchy.
        /// </summary>
        static IEnumerable<GameObject> FindAll(Func<GameObject, bool> match) => PlayerLoop.objects.Where(g => g.activeInHierarchy && match(g));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(this, routine);

        // By method name, private methods too; an int argument reaches a float parameter.
        public void StartCoroutine(string methodName, object value = null) =>
            PlayerLoop.Run(this, (IEnumerator)PlayerLoop.Call(this, PlayerLoop.Method(this, methodName), value), methodName);

        // Stops the coroutines that this script started by that name.
        public void StopCoroutine(string methodName) => PlayerLoop.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            PlayerLoop.Send(this, methodName, null);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        // A child follows its parent by translation only.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// localRotation and rotation are one field here; in Unity they differ under a rotated
        /// parent.
        /// </summary>
        public Quaternion localRotation { get => rotation; set => rotation = value; }

        // The child keeps its place in the world when its parent changes.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        internal IEnumerable<Transform> Children => children.ToArray();

        // A direct child by name, active or not.
        public Transform FindChild(string name) => children.FirstOrDefault(c => c.name == name);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// C#'s % keeps the sign, so a negative t gives a result outside 0..length, where Unity's
        /// stays within it.
        /// </summary>
        public static float PingPong(float t, float length) => length - Math.Abs(t % (2 * length) - length);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is exclusive.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel => PlayerLoop.loadedLevel;

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    // In game time: it stalls while Time.timeScale is 0.
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class CapsuleCollider : Collider { }

    public class Material
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    // Keeps the state last played and the parameters set.
    public class Animator : Behaviour
    {
        public string state;
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>
        /// Only the state name is kept: no clip runs and no animation event fires, unlike Unity.
        /// </summary>
        public void Play(string stateName) => state = stateName;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class NavMeshAgent : Behaviour
    {
        /// <summary>
        /// The agent never moves, so remainingDistance stays as set, unlike Unity's agent.
        /// </summary>
        public float remainingDistance, stoppingDistance, speed;
    }

    public class Camera : Behaviour { }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This plays no sound, unlike Unity.
        /// </summary>
        public void Play() { }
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
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene is swapped at the start of the next frame.
        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.sceneToLoad = sceneBuildIndex;
    }
}
