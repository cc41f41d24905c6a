// Stand-in for the Unity engine: only the members that src/ and the player call, each doing the plain thing.
// PlayerLoop.Frame runs one frame on a clock of its own: nothing sleeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object { public string name; }

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public bool activeSelf { get; private set; } = true;
    public GameObject(string name) { this.name = name; scene.Add(this); }
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => scene.Find(o => o.activeSelf && o.name == name);
    public void SendMessage(string methodName, object value)
    {
        foreach (var component in components.ToArray())
            component.GetType().GetMethod(methodName, PlayerLoop.Any)?.Invoke(component, new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Coroutine
{
    internal IEnumerator routine;
    internal float wake;
    internal bool Step()
    {
        if (!routine.MoveNext()) return false;
        // Waits are measured against PlayerLoop.time, which only Frame advances, rather than
        // against real elapsed time as in Unity.
        wake = PlayerLoop.time + ((routine.Current as WaitForSecondsRealtime)?.seconds ?? 0);
        return true;
    }
}

public class MonoBehaviour : Component
{
    internal bool started;
    internal List<Coroutine> coroutines = new List<Coroutine>();
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine { routine = routine };
        if (coroutine.Step()) coroutines.Add(coroutine);
        return coroutine;
    }
    public void StopCoroutine(IEnumerator routine) => coroutines.RemoveAll(c => c.routine == routine);
}

public static class PlayerLoop
{
    internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static float time;
    public static void Frame(float seconds)
    {
        time += seconds;
        foreach (var o in GameObject.scene.ToArray())
            foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!o.activeSelf) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.GetType().GetMethod("Start", Any)?.Invoke(behaviour, null);
                }
                foreach (var coroutine in behaviour.coroutines.ToArray())
                    if (coroutine.wake <= time && !coroutine.Step()) behaviour.coroutines.Remove(coroutine);
            }
    }
}

public class WaitForSecondsRealtime
{
    internal float seconds;
    public WaitForSecondsRealtime(float time) => seconds = time;
}

public class RectTransform : Component { }
public class Sprite : Object { }

public struct Color { public static Color blue, white; }

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
    /// <summary>
    /// Errors print exactly like ordinary logs, with no error marking as in Unity's console.
    /// </summary>
    public static void LogError(object message) => Log(message);
}

public static class PlayerPrefs
{
    /// <summary>
    /// Values come from environment variables instead of stored preferences, so nothing is ever
    /// saved.
    /// </summary>
    public static string GetString(string key, string defaultValue) => Environment.GetEnvironmentVariable(key) ?? defaultValue;
}

public static class Screen
{
    /// <summary>
    /// The size is fixed at 1080 by 1920, unlike Unity, which reports the actual display.
    /// </summary>
    public static int width = 1080, height = 1920;
}

public delegate void AndroidJavaRunnable();

// Unity's bridge to Java, here to the classes of the same full name in stubs/Android.cs.
public class AndroidJavaObject
{
    protected object target;
    protected Type type;
    public AndroidJavaObject(object target) { this.target = target; type = target?.GetType(); }
    public void Call(string methodName, params object[] args) => Invoke(methodName, args);
    protected object Invoke(string methodName, object[] args) => type.GetMethod(methodName).Invoke(target, args);
}

public class AndroidJavaClass : AndroidJavaObject
{
    public AndroidJavaClass(string className) : base(null) => type = Type.GetType(className);
    public T GetStatic<T>(string fieldName) => (T)type.GetField(fieldName).GetValue(null);
    public void CallStatic(string methodName, params object[] args) => Call(methodName, args);
    public T CallStatic<T>(string methodName, params object[] args) => (T)Invoke(methodName, args);
}
