// Stand-in for the Unity engine, not Unity: the objects, components, frame loop and services that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
  internal bool dead, kept;
  public virtual string name { get; set; }
  public static bool operator ==(Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals(a, b);
  public static bool operator !=(Object a, Object b) => !(a == b);
  internal Object Copy() => (Object)MemberwiseClone();
  public static T Instantiate<T>(T original) where T : Object => Engine.Clone(original, null);
  public static T Instantiate<T>(T original, Transform parent) where T : Object => Engine.Clone(original, parent);
  public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
  {
    T copy = Engine.Clone(original, null);
    (Engine.GameObjectOf(copy).transform.position, Engine.GameObjectOf(copy).transform.rotation) = (position, rotation);
    return copy;
  }
  public static void DontDestroyOnLoad(Object target) => Engine.GameObjectOf(target).kept = true;
  public static void Destroy(Object obj, float t = 0) => Engine.Start(null, Engine.Later(obj, t));
}

public class GameObject : Object
{
  internal readonly List<Component> comps = new List<Component>();
  public string tag = "Untagged";
  public readonly Transform transform;
  public GameObject gameObject => this;
  public bool activeSelf { get; private set; } = true;
  public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
  public GameObject(string name)
  {
    this.name = name;
    transform = AddComponent<Transform>();
    Engine.Objects.Add(this);
  }
  /// <summary>
  /// This stub only sets the flag; Unity also sends OnEnable or OnDisable.
  /// </summary>
  public void SetActive(bool value) => activeSelf = value;
  public Component AddComponent(Type type)
  {
    var c = (Component)Activator.CreateInstance(type);
    c.gameObject = this;
    comps.Add(c);
    return c;
  }
  public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
  public T GetComponent<T>() where T : class => comps.OfType<T>().FirstOrDefault();
  public T GetComponentInChildren<T>() where T : class => GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
  public T GetComponentInParent<T>() where T : class => GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();
  public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
  public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
}

public class Component : Object
{
  internal int life;
  public GameObject gameObject { get; internal set; }
  public Transform transform => gameObject.transform;
  public string tag => gameObject.tag;
  public override string name { get => gameObject.name; set => gameObject.name = value; }
  public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
  public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
}

public class Behaviour : Component { public bool enabled = true; }

public class MonoBehaviour : Behaviour
{
  public void StartCoroutine(IEnumerator routine) => Engine.Start(this, routine);
  public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Repeat(methodName, time, repeatRate));
  IEnumerator Repeat(string methodName, float time, float repeatRate)
  {
    for (var wait = new WaitForSeconds(time); ; wait = new WaitForSeconds(repeatRate))
    {
      yield return wait;
      Engine.Call(this, methodName);
    }
  }
}

public class Transform : Component
{
  internal readonly List<Transform> children = new List<Transform>();
  Transform p;
  public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
  public Quaternion localRotation = Quaternion.identity;
  public Transform parent
  {
    get => p;
    set { p?.children.Remove(this); p = value; value?.children.Add(this); }
  }
  public Vector3 position
  {
    // Parents' scale is ignored here, unlike Unity's world position, which includes it.
    get => p == null ? localPosition : p.rotation * localPosition + p.position;
    set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
  }
  public Quaternion rotation
  {
    get => p == null ? localRotation : p.rotation * localRotation;
    set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
  }
  public Vector3 eulerAngles
  {
    get => rotation.eulerAngles;
    set => rotation = Quaternion.Euler(value.x, value.y, value.z);
  }
  public void Translate(Vector3 translation) => position += rotation * translation;
  public void Rotate(Vector3 eulers) => localRotation *= Quaternion.Euler(eulers.x, eulers.y, eulers.z);
  public void RotateAround(Vector3 point, Vector3 axis, float angle)
  {
    Quaternion q = Quaternion.AngleAxis(angle, axis);
    position = q * (position - point) + point;
    rotation = q * rotation;
  }
}

// The host's side.
public static class Engine
{
  public static readonly List<GameObject> Objects = new List<GameObject>();
  static readonly List<(MonoBehaviour owner, IEnumerator routine, float[] at)> routines = new List<(MonoBehaviour, IEnumerator, float[])>();

  public static void Run(int frames)
  {
    for (; frames > 0; frames--)
    {
      // Awake waits for the next Run here and skips disabled scripts; Unity calls it on creation,
      // even for a disabled script. LateUpdate, OnEnable and trigger messages are never sent here.
      Each("Awake", 1);
      Each("Start", 2);
      Each("FixedUpdate", 0);
      // This is the only physics in the stub: each frame adds velocity × 0.02 to the position,
      // with no gravity or collisions, unlike Unity's Rigidbody2D.
      foreach (var body in Live().OfType<Rigidbody2D>())
        body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
      Each("Update", 0);
      for (int i = 0; i < routines.Count; i++) // Destroy's routines too, those started here among them
        if (routines[i].owner?.dead == true || Time.time + 1e-4f >= routines[i].at[0] && !Step(routines[i].routine, routines[i].at)) routines.RemoveAt(i--);
      Time.time += Time.deltaTime;
    }
  }
  static List<Component> Live() => Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).ToList();
  // Awake and Start once each, then FixedUpdate or Update, on live components.
  static void Each(string method, int life)
  {
    foreach (var c in Live())
      if (!c.dead && c.gameObject.activeInHierarchy && (c as Behaviour)?.enabled != false && c.life == (life > 0 ? life - 1 : 2))
      {
        c.life = Math.Max(c.life, life);
        Call(c, method);
      }
  }
  internal static void Call(object target, string method) =>
    target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
  internal static void Start(MonoBehaviour owner, IEnumerator routine)
  {
    var at = new float[1];
    if (Step(routine, at)) routines.Add((owner, routine, at));
  }
  static bool Step(IEnumerator routine, float[] at)
  {
    if (!routine.MoveNext()) return false;
    at[0] = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 1e-3f);
    return true;
  }
  internal static IEnumerator Later(Object obj, float t)
  {
    yield return new WaitForSeconds(t);
    Kill(obj);
  }
  internal static void Kill(Object obj)
  {
    if (obj.dead) return;
    obj.dead = true;
    if (!(obj is GameObject g)) return;
    foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
    g.transform.parent = null;
    foreach (var c in g.comps)
    {
      c.dead = true;
      if (c.life > 0) Call(c, "OnDestroy");
    }
    Objects.Remove(g);
  }
  internal static void Load(string scene)
  {
    // Loading happens at once here and drops every coroutine, including those of kept objects;
    // Unity loads on the next frame and keeps coroutines on DontDestroyOnLoad objects.
    Objects.Where(g => !g.kept).ToList().ForEach(Kill);
    routines.Clear();
    (Time.time, SceneManagement.SceneManager.active.name) = (0, scene);
  }
  internal static GameObject GameObjectOf(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;
  // A new, active copy with children and components; references inside it point into the copy.
  internal static T Clone<T>(T original, Transform parent) where T : Object
  {
    var map = new Dictionary<object, object>();
    Copy(GameObjectOf(original).transform, parent, map);
    foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
      for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        {
          object v = f.GetValue(c);
          if (v != null && map.TryGetValue(v, out object n)) f.SetValue(c, n);
          else if (v is Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
        }
    return (T)map[original];
  }
  static void Copy(Transform t, Transform parent, Dictionary<object, object> map)
  {
    // The copy here is always active and keeps the original's name; in Unity it keeps the
    // original's active state and gets "(Clone)" added to its name.
    var g = new GameObject(t.name) { tag = t.tag };
    map[t.gameObject] = g;
    map[t] = g.transform;
    g.transform.parent = parent;
    (g.transform.localPosition, g.transform.localRotation, g.transform.localScale) = (t.localPosition, t.localRotation, t.localScale);
    foreach (var c in t.gameObject.comps.Skip(1))
    {
      // MemberwiseClone is shallow, so arrays and lists stay shared with the original, whereas
      // Unity gives the clone its own copies of serialized arrays.
      var copy = (Component)c.Copy();
      (copy.gameObject, copy.life) = (g, 0);
      g.comps.Add(copy);
      map[c] = copy;
    }
    foreach (var child in t.children) Copy(child, g.transform, map);
  }
}

public static class Time
{
  public static float time { get; internal set; }
  /// <summary>
  /// Fixed in this stub; Unity's deltaTime varies with the frame rate.
  /// </summary>
  public static float deltaTime => 0.02f;
}

public static class Debug
{
  public static void Log(object message) => Console.Error.WriteLine(message);
}

public static class PlayerPrefs
{
  static readonly Dictionary<string, float> values = new Dictionary<string, float>();
  public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out float v) ? v : defaultValue;
  public static void DeleteAll() => values.Clear();
  public static void SetFloat(string key, float value) => values[key] = value;
}

public static class Resources
{
  static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
  // Builds Resources/<path>.prefab, one component type a line, once, into an inactive object outside the scene.
  public static Object Load(string path)
  {
    if (loaded.TryGetValue(path, out GameObject g)) return g;
    loaded[path] = g = new GameObject(Path.GetFileName(path));
    g.SetActive(false);
    Engine.Objects.Remove(g);
    // A missing file throws here; Unity's Resources.Load returns null.
    foreach (string type in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
      g.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).First(t => t != null));
    return g;
  }
}

public class WaitForSeconds
{
  internal readonly float seconds;
  public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Input
{
  static readonly Dictionary<string, float> values = new Dictionary<string, float>();
  public static void Set(string name, float value) => values[name] = value; // the host's side
  /// <summary>
  /// A name that was never set reads 0 here; Unity throws for an axis not set up in the Input
  /// Manager.
  /// </summary>
  public static float GetAxis(string axisName) => values.TryGetValue(axisName, out float v) ? v : 0;
  public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
}
