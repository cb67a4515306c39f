// A plain stand-in for the Unity engine, not Unity: what the BeachRun scripts call, and a Host that plays frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
  public float x = x, y = y, z = z;
  public static Vector3 forward => new Vector3(0, 0, 1);
  public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
  public static float Distance(Vector3 a, Vector3 b) => (a + -b).magnitude;
  public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
  public static Vector3 operator -(Vector3 a) => a * -1;
  public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
  public override string ToString() => $"({Show(x)}, {Show(y)}, {Show(z)})";
  static string Show(float f) => (MathF.Round(f, 2) + 0f).ToString();
}
public struct Vector2
{
  public float x, y;
  public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
  public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
}
public struct Quaternion
{
  /// <summary>
  /// Holds only a yaw angle, unlike Unity's full four-component rotation.
  /// </summary>
  internal float yaw;
  public static Quaternion LookRotation(Vector3 forward) => new Quaternion { yaw = MathF.Atan2(forward.x, forward.z) };
  public static Quaternion RotateTowards(Quaternion from, Quaternion to, float degrees)
  {
    float most = degrees * MathF.PI / 180;
    return new Quaternion { yaw = from.yaw + Math.Clamp(MathF.IEEERemainder(to.yaw - from.yaw, MathF.Tau), -most, most) };
  }
}
public static class Mathf
{
  public static float Abs(float f) => MathF.Abs(f);
  public static float Floor(float f) => MathF.Floor(f);
  public static float MoveTowards(float from, float to, float step) => from + Math.Clamp(to - from, -step, step);
}
public static class Random
{
  static System.Random random = new();
  public static int Range(int min, int max) => random.Next(min, max);
  public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
}
public static class Time { public static float deltaTime, fixedDeltaTime = 0.02f, timeScale = 1; }
public static class Input
{
  public static Vector3 mousePosition;
  internal static bool down, held;
  /// <summary>
  /// The button number is ignored here, while Unity reports each button separately.
  /// </summary>
  public static bool GetMouseButtonDown(int button) => down;
  public static bool GetMouseButton(int button) => held;
}
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Application
{
  public static void LoadLevel(string name) => Console.WriteLine("load " + name);
  public static void Quit() => Console.WriteLine("quit");
}
public class WaitForSeconds(float seconds) { internal float seconds = seconds; }
public enum ForceMode { Impulse }
public struct Bounds { public Vector3 extents; }
public struct AnimatorStateInfo { }
public class Collision { public Collider collider; }
public class StateMachineBehaviour { public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { } }

public class Object
{
  public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
  {
    var copy = new GameObject(original.tag);
    copy.transform.position = position;
    copy.transform.rotation = rotation;
    // Components are shallow copies, so their references still point at the original's objects,
    // where Unity redirects them to the clone.
    foreach (var part in original.parts.Skip(1)) copy.Add((Component)part.MemberwiseClone());
    return copy;
  }
  /// <summary>
  /// Removes the object at once, whereas Unity destroys it after the current frame.
  /// </summary>
  public static void Destroy(GameObject gameObject) => Host.objects.Remove(gameObject);
}
public class GameObject : Object
{
  public string tag;
  public Transform transform;
  public bool activeSelf { get; private set; } = true;
  internal List<Component> parts = new();
  /// <summary>
  /// The string becomes the tag, while Unity's constructor takes a name.
  /// </summary>
  public GameObject(string tag = "Untagged", bool prefab = false)
  {
    this.tag = tag;
    transform = AddComponent<Transform>();
    if (!prefab) Host.objects.Add(this);
  }
  public void SetActive(bool value) => activeSelf = value;
  public T GetComponent<T>() => parts.OfType<T>().FirstOrDefault();
  public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
  internal Component Add(Component part) { part.gameObject = this; parts.Add(part); Host.Call(part, "Awake"); return part; }
  public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag);
}
public class Component : Object
{
  public GameObject gameObject { get; internal set; }
  public Transform transform => gameObject.transform;
  public string tag => gameObject.tag;
  public T GetComponent<T>() => gameObject.GetComponent<T>();
}
public class Transform : Component
{
  public Vector3 position;
  public Transform parent;
  public Quaternion rotation;
  public Vector3 forward => TransformDirection(Vector3.forward);
  public Vector3 right => TransformDirection(new Vector3(1, 0, 0));
  public Vector3 TransformDirection(Vector3 d) => new Vector3(d.x * MathF.Cos(rotation.yaw) + d.z * MathF.Sin(rotation.yaw), d.y, d.z * MathF.Cos(rotation.yaw) - d.x * MathF.Sin(rotation.yaw));
}
public class Collider : Component { public Bounds bounds; }
public class CapsuleCollider : Collider { public float height; public Vector3 center; }
public class Rigidbody : Component
{
  /// <summary>
  /// Nothing integrates this velocity or adds gravity, unlike Unity's physics.
  /// </summary>
  public Vector3 velocity;
  public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
}
public class Animator : Component
{
  public Dictionary<string, float> floats = new();
  public string trigger;
  public void SetFloat(string name, float value) => floats[name] = value;
  /// <summary>
  /// Only the last trigger name is kept, and no state machine runs.
  /// </summary>
  public void SetTrigger(string name) => trigger = name;
}
public class MonoBehaviour : Component
{
  public void StartCoroutine(IEnumerator routine)
  {
    var steps = Steps(routine).GetEnumerator();
    if (steps.MoveNext()) Host.routines.Add((gameObject, steps));
  }
  static IEnumerable<bool> Steps(IEnumerator routine)
  {
    while (routine.MoveNext())
    {
      float wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
      do yield return true; while ((wait -= Time.deltaTime) > 0);
    }
  }
}
public static class Host
{
  public static List<GameObject> objects = new();
  internal static List<(GameObject owner, IEnumerator<bool> steps)> routines = new();
  static HashSet<Component> started = new();
  internal static void Call(Component part, string method) => part.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(part, null);
  /// <summary>
  /// Unlike Unity's loop, this runs Start and Update even on inactive objects and never runs
  /// physics or collision callbacks.
  /// </summary>
  public static void Frame(float seconds = 0.02f)
  {
    Time.deltaTime = seconds * Time.timeScale;
    var parts = objects.SelectMany(o => o.parts).ToList();
    var waiting = routines.ToList();
    foreach (var part in parts) if (started.Add(part)) Call(part, "Start");
    foreach (var part in parts) Call(part, "Update");
    foreach (var r in waiting) if (!objects.Contains(r.owner) || !r.steps.MoveNext()) routines.Remove(r);
  }
  public static void Swipe(float dx, float dy)
  {
    Input.down = Input.held = true;
    Frame();
    Input.down = false;
    Input.mousePosition = Input.mousePosition + new Vector3(dx, dy, 0);
    Frame();
    Input.held = false;
  }
}
