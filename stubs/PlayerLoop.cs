// Stand-in for the engine's player loop, which the host (the example, the tests) drives a frame at
// a time, and for its scene loading: the host registers a builder for each scene index, since scene
// files are not written.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static int loadedLevel, sceneToLoad = -1;

        internal class Routine
        {
            internal MonoBehaviour owner;
            internal string name;
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal float due;
        }

        // One frame: a scene load asked for, Awake then Start of the scripts newly active, Update,
        // the Invokes and coroutines that are due, then the Destroys of the frame.
        public static void RunFrame(float seconds)
        {
            if (sceneToLoad >= 0) Load();
            Time.time += seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy).ToArray())
            {
                if (!behaviour.gameObject.activeInHierarchy) continue;
                behaviour.awoken = true;
                Send(behaviour, "Awake", null);
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.awoken || behaviour.started || !behaviour.enabled || !behaviour.gameObject.activeInHierarchy) continue;
                behaviour.started = true;
                Send(behaviour, "Start", null);
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
                if (behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy) Send(behaviour, "Update", null);
            foreach (Routine routine in routines.ToArray())
                if (routines.Contains(routine) && Time.time + 1e-4f >= routine.due && !Step(routine)) routines.Remove(routine);
            foreach (GameObject gameObject in destroying.ToArray()) Kill(gameObject);
            destroying.Clear();
        }

        // Destroys every object, kept ones too, and forgets the saved prefs: a new run.
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray()) Kill(gameObject);
            destroying.Clear();
            PlayerPrefs.ints.Clear();
            Time.time = 0;
            Time.timeScale = 1f;
            sceneToLoad = -1;
        }

        static void Load()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                Transform root = gameObject.transform;
                while (root.parent != null) root = root.parent;
                if (!root.gameObject.kept) Kill(gameObject);
            }
            loadedLevel = sceneToLoad;
            sceneToLoad = -1;
            scenes[loadedLevel]();
        }

        static void Kill(GameObject gameObject)
        {
            foreach (Transform child in gameObject.transform.Children) Kill(child.gameObject);
            gameObject.destroyed = true;
            gameObject.transform.parent = null;
            objects.Remove(gameObject);
            behaviours.RemoveAll(b => b.gameObject == gameObject);
            routines.RemoveAll(r => r.owner.gameObject == gameObject);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator enumerator, string name = null)
        {
            Routine routine = new Routine { owner = owner, name = name };
            routine.stack.Push(enumerator);
            routines.Add(routine);
            if (!Step(routine)) routines.Remove(routine);
        }

        // Runs a coroutine to its next wait; false once it has ended.
        static bool Step(Routine routine)
        {
            try
            {
                while (routine.stack.Count > 0)
                {
                    if (!routine.stack.Peek().MoveNext())
                    {
                        routine.stack.Pop();
                        continue;
                    }
                    object current = routine.stack.Peek().Current;
                    if (current is IEnumerator nested)
                    {
                        routine.stack.Push(nested);
                        continue;
                    }
                    routine.due = Time.time + ((current as WaitForSeconds)?.seconds ?? 0);
                    return true;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return false;
        }

        public static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).FirstOrDefault(m => m.Name == name);

        internal static object Call(object target, MethodInfo method, object value)
        {
            ParameterInfo[] parameters = method.GetParameters();
            object[] arguments = parameters.Length == 0 ? null
                : new[] { value is IConvertible && parameters[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, parameters[0].ParameterType) : value };
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        // Calls a script's method if it has one; what it throws is printed, as the engine's
        // console shows it, and play goes on.
        internal static bool Send(object target, string name, object value)
        {
            MethodInfo method = Method(target, name);
            if (method == null) return false;
            try
            {
                Call(target, method, value);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            return true;
        }
    }
}
