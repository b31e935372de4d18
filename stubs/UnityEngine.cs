//stand-in for the Unity engine, not Unity itself: only what the scripts and the example call
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public enum KeyCode { E }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Input
    {
        //keys held this frame, set by the host
        public static HashSet<KeyCode> held = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static bool quitting;

        public static void Quit() => quitting = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class GameObject
    {
        //the scene's objects, in order
        public static List<GameObject> scene = new();

        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        /// <summary>
        /// Only sets the flag; Unity also sends Awake to components when an inactive object is
        /// first activated, which never happens here.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf)
            {
                Engine.Send(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Inactive objects match too; Unity's FindWithTag returns only active ones.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.Find(o => o.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        /// <summary>
        /// Removes at once; Unity destroys after the current frame's updates.
        /// </summary>
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Collider : Component
    {
    }

    public class Animator : Component
    {
        public Dictionary<string, float> floats = new();

        public void SetFloat(string name, float value) => floats[name] = value;
    }

    //the engine's loop and physics, driven by the host
    public static class Engine
    {
        /// <summary>
        /// Only non-public methods are found, so a public Start or Update is never called; Unity
        /// calls either.
        /// </summary>
        internal static void Send(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, args);

        //behaviours of active objects, each looked at when reached
        static IEnumerable<MonoBehaviour> Live() =>
            GameObject.scene.ToList().Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            foreach (var behaviour in Live().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (var behaviour in Live())
            {
                Send(behaviour, "Update");
            }
        }

        //mover steps into trigger's collider
        public static void Enter(GameObject mover, GameObject trigger)
        {
            foreach (var behaviour in trigger.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, "OnTriggerEnter", mover.GetComponent<Collider>());
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        //the scene a script asked for, until the host loads it
        public static string loading;

        public static void LoadScene(string name) => loading = name;
    }
}
