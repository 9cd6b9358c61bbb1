// Stand-in for the Unity engine's objects, scene loading and frame loop, as far as the game's
// scripts use them; it is not Unity. Engine is the stand-in's own entry for the host: it registers
// a builder for each scene in build order, loads one, steps frames and presses keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // One frame's step in seconds, before Time.timeScale.
        public const float Step = 1f / 60f;
        public static readonly List<string> sceneNames = new List<string>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int loaded = -1;
        // How many times a scene has been loaded in this process.
        public static int loads;
        // False once Application.Quit has been called.
        public static bool running;
        static readonly List<Action> builders = new List<Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static int next = -1;
        static KeyCode? pressed;

        class Routine
        {
            public IEnumerator steps;
            public double wait;
        }

        // A new run: no scenes, no objects, time and sound as at start.
        public static void Reset()
        {
            sceneNames.Clear();
            builders.Clear();
            objects.Clear();
            routines.Clear();
            loaded = next = -1;
            pressed = null;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            running = true;
        }

        public static void AddScene(string name, Action builder)
        {
            sceneNames.Add(name);
            builders.Add(builder);
        }

        // Ends the current scene's objects and coroutines, builds the scene and wakes its scripts.
        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            next = -1;
            loaded = index;
            loads++;
            builders[index]();
            foreach (MonoBehaviour script in Scripts())
                Wake(script);
        }

        // Called by Application.LoadLevel; the load happens at the end of the frame.
        public static void Queue(int index, string name)
        {
            if (index < 0 || index >= builders.Count)
                Debug.Log("Scene '" + name + "' couldn't be loaded because it is not in the build order");
            else
                next = index;
        }

        // Input.GetKeyDown returns true for this key during the next frame.
        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        public static void Frame()
        {
            Input.down = pressed;
            pressed = null;
            Time.deltaTime = Step * Time.timeScale;
            MonoBehaviour[] scripts = Scripts();
            foreach (MonoBehaviour script in scripts)
            {
                Wake(script);
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in scripts)
                if (script.gameObject.activeSelf)
                    Call(script, "Update");
            foreach (Routine routine in routines.ToArray())
            {
                routine.wait -= Time.deltaTime;
                if (routine.wait <= 0 && !Advance(routine))
                    routines.Remove(routine);
            }
            Input.down = null;
            if (next >= 0)
                Load(next);
        }

        public static void StartRoutine(IEnumerator steps)
        {
            Routine routine = new Routine { steps = steps };
            if (Advance(routine))
                routines.Add(routine);
        }

        // As in Unity, an exception in a script is logged and the game goes on.
        public static void Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }

        static bool Advance(Routine routine)
        {
            if (!routine.steps.MoveNext())
                return false;
            WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
            routine.wait = wait == null ? 0 : wait.seconds;
            return true;
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
        }

        static void Wake(MonoBehaviour script)
        {
            if (script.awoken)
                return;
            script.awoken = true;
            Call(script, "Awake");
        }

        static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null)
                Invoke(script, method, new object[0]);
        }
    }

    public class GameObject
    {
        public string name;
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        bool active = true;

        // As in Unity, a new object belongs to the scene being built or played.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        // Adds the angles to eulerAngles, each kept below 360; enough for turns about one axis.
        public void Rotate(float x, float y, float z)
        {
            eulerAngles = new Vector3((eulerAngles.x + x) % 360f, (eulerAngles.y + y) % 360f, (eulerAngles.z + z) % 360f);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        public static int loadedLevel
        {
            get { return Engine.loaded; }
        }

        public static string loadedLevelName
        {
            get { return Engine.sceneNames[Engine.loaded]; }
        }

        public static void LoadLevel(string name)
        {
            Engine.Queue(Engine.sceneNames.IndexOf(name), name);
        }

        public static void LoadLevel(int index)
        {
            Engine.Queue(index, "" + index);
        }

        public static void Quit()
        {
            Engine.running = false;
        }

        // There is no browser here, so the address is printed.
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url);
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode? down;

        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
    }
}
