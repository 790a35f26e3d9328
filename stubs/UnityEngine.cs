// A stand-in for Unity's UnityEngine and UnityEngine.SceneManagement: only what the scripts, the host's part and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only null is false here; in Unity a destroyed object also counts as false.
        /// </summary>
        public static implicit operator bool(Object obj) { return obj is object; }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name) { this.name = name; }

        public GameObject gameObject { get { return this; } }
        public bool active { get { return activeSelf; } }
        /// <summary>
        /// Only the flag changes; Unity would also call OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : MonoBehaviour { return (T)AddComponent(typeof(T)); }

        public MonoBehaviour AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>())
            {
                if (components.Find(required.m_Type0.IsInstanceOfType) == null) AddComponent(required.m_Type0);
            }
            // Unity calls Awake as soon as a script is added to an active object; this stub calls
            // nothing, so the host and the tests send Awake and Start themselves.
            MonoBehaviour component = (MonoBehaviour)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : MonoBehaviour { return (T)components.Find(c => c is T); }

        // Calls the method of that name on every script of the object, private ones too, as Unity does for Awake and Start.
        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour component in components.ToArray())
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
            }
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : MonoBehaviour { return gameObject.GetComponent<T>(); }

        public void StartCoroutine(IEnumerator routine) { Time.Resume(routine); }
    }

    public class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The game clock: it moves only when the host's part or a test calls Advance, and coroutines wait on it.
    public static class Time
    {
        static float time;
        static List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>>();

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                waiting.Add(new KeyValuePair<float, IEnumerator>(time + (wait == null ? 0 : wait.seconds), routine));
            }
        }

        public static void Advance(float seconds)
        {
            time += seconds;
            List<KeyValuePair<float, IEnumerator>> due = waiting.FindAll(w => w.Key <= time);
            waiting.RemoveAll(due.Contains);
            foreach (KeyValuePair<float, IEnumerator> w in due) Resume(w.Value);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * random.Next(0x1000001) / 0x1000000; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // No scene is loaded for real: the one asked for is recorded as the active scene.
    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            Debug.Log("Scene loaded: " + sceneName);
        }
    }
}
