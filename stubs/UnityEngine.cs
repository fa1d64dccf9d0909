// Stand-in for the Unity engine: what src/ calls, and the host's part (Engine, constructors,
// AddComponent, SetInt, Feed).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Vector2 position, Quaternion rotation)
    {
        // In this stub the clone is a new, empty object that copies only the name, position and
        // rotation, unlike Unity, which also copies the original's components and children.
        var t = new GameObject(original.name + "(Clone)").transform;
        (t.position, t.rotation) = (position, rotation);
        return t.gameObject;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public Transform transform;

    public GameObject(string name, Transform parent = null)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        parent?.children.Add(transform);
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
}

public class Transform : Component
{
    internal List<Transform> children = new();
    public Vector2 position;
    public Quaternion rotation;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
}

public record struct Vector2(float x, float y);

// Keeps the angles as given, in degrees.
public struct Quaternion
{
    public (float x, float y, float z) eulerAngles;
    public static readonly Quaternion identity = new();
    /// <summary>
    /// Unlike Unity, where eulerAngles reads back in 0 to 360 degrees, this keeps negatives, so a
    /// needle at -36 reads -36 rather than 324.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = (x, y, z) };
}

public static class Random
{
    static System.Random azar = new();
    public static int Range(int min, int max) => azar.Next(min, max);
    public static float Range(float a, float b) => a + (float)azar.NextDouble() * (b - a);
}

public record WaitForSeconds(float seconds);

public static class PlayerPrefs
{
    static Dictionary<string, int> valores = new();
    public static int GetInt(string key) => valores.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => valores[key] = value;
}

public class AudioClip : Object
{
    internal float[] data;
    public int samples => data.Length;

    public void GetData(float[] data, int offsetSamples)
    {
        for (int i = 0; i < data.Length; i++) data[i] = this.data[(offsetSamples + i) % samples];
    }
}

public class AudioSource : Component
{
    public AudioClip clip;
    public bool loop;
    public bool isPlaying { get; private set; }
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

// A device: it records, in a loop, the samples that the host feeds it.
public static class Microphone
{
    static AudioClip grabacion;
    static int posicion;

    public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
    {
        posicion = 0;
        return grabacion = new() { data = new float[lengthSec * frequency] };
    }

    public static int GetPosition(string deviceName) => posicion;

    public static void Feed(float[] samples)
    {
        foreach (float s in samples) (grabacion.data[posicion], posicion) = (s, (posicion + 1) % grabacion.samples);
    }
}

// The host: runs frames on simulated time.
public static class Engine
{
    public static List<GameObject> objects = new();
    static List<(float, IEnumerator)> esperando = new();
    static float time;

    public static void NewScene() { objects.Clear(); esperando.Clear(); time = 0; }

    public static void Frame(float deltaTime)
    {
        time += deltaTime;
        foreach (var m in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
        {
            if (!m.started) Call(m, "Start");
            m.started = true;
            Call(m, "Update");
        }
        var listas = esperando.FindAll(e => e.Item1 <= time);
        esperando.RemoveAll(listas.Contains);
        listas.ForEach(e => Resume(e.Item2));
    }

    internal static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext()) esperando.Add((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
    }

    static void Call(MonoBehaviour m, string method) =>
        m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(m, null);
}
