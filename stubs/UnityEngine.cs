// Stand-in for the Unity engine: a plain scene; Engine runs the frames.
global using Vector3 = System.Numerics.Vector3;
using System.Collections;
using System.Reflection;
namespace UnityEngine;

public class Object
{
    public string name;
    /// <summary>
    /// Removes a GameObject at once and throws for any other Object, unlike Unity, which also
    /// destroys components and waits until the frame ends.
    /// </summary>
    public static void Destroy(Object obj) => Engine.scene.Remove((GameObject)obj);
    public static T FindObjectOfType<T>() => Engine.Active<T>().FirstOrDefault();
}
public class GameObject : Object
{
    internal List<Component> components = [];
    public bool activeSelf = true;
    public string tag;
    public Transform transform;
    public GameObject() { Engine.scene.Add(this); transform = AddComponent<Transform>(); }
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;
}
public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public bool CompareTag(string tag) => gameObject.tag == tag;
}
public class Transform : Component { public Vector3 position, forward = Vector3.UnitZ; }
public class Behaviour : Component { public bool enabled = true; }
public class Camera : Behaviour { }
public class Animator : Component { public void SetBool(string name, bool value) { } }
public class Collider : Component { }
public class AudioClip : Object { }
public class AudioSource : Component { public void PlayOneShot(AudioClip clip, float volume) => Console.WriteLine($"{clip.name} {volume}"); }
public class HideInInspector : Attribute { }
public class WaitForSeconds(float seconds) { public float seconds = seconds; }
public struct RaycastHit { public Transform transform; }
public static class Physics
{
    /// <summary>
    /// Treats each collider as a 0.5-radius sphere at its position, unlike Unity, which tests the
    /// collider's real shape.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
    {
        direction = Vector3.Normalize(direction);
        float Ahead(Collider c) => Vector3.Dot(c.transform.position - origin, direction);
        hit = new() { transform = Engine.Active<Collider>().Where(c => Ahead(c) > 0
            && Vector3.Distance(origin + direction * Ahead(c), c.transform.position) <= 0.5f).MinBy(Ahead)?.transform };
        return hit.transform != null;
    }
}
public class MonoBehaviour : Behaviour { public void StartCoroutine(IEnumerator routine) => Engine.Run(routine); }
public static class Engine
{
    public static float time;
    internal static List<GameObject> scene = [];
    static List<(float at, IEnumerator routine)> waiting = [];
    static HashSet<MonoBehaviour> started = [];
    internal static IEnumerable<T> Active<T>() => scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>());
    internal static void Run(IEnumerator routine) { if (routine.MoveNext()) waiting.Add((time + ((WaitForSeconds)routine.Current).seconds, routine)); }
    public static void Frame(float seconds)
    {
        time += seconds;
        var behaviours = Active<MonoBehaviour>().Where(b => b.enabled).ToList();
        foreach (var b in behaviours) if (started.Add(b)) Call(b, "Start");
        foreach (var b in behaviours) Call(b, "Update");
        foreach (var w in waiting.Where(w => w.at <= time).ToList()) { waiting.Remove(w); Run(w.routine); }
    }
    /// <summary>
    /// Only non-public Start and Update methods run here, while Unity also calls public ones.
    /// </summary>
    static void Call(MonoBehaviour b, string name) => b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(b, null);
    public static void Clear() { scene.Clear(); waiting.Clear(); started.Clear(); }
}
