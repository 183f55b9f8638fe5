// Stand-in for the Unity engine, not Unity: the event, UI and scene parts that src/ uses.
using System;
using System.Linq;

namespace UnityEngine.Events
{
  public class UnityEventBase { }

  public class UnityEvent : UnityEventBase
  {
    Action calls;
    public void AddListener(Action call) => calls += call;
    public void Invoke() => calls?.Invoke();
  }

  public class UnityEvent<T> : UnityEventBase
  {
    Action<T> calls;
    public void AddListener(Action<T> call) => calls += call;
    public void Invoke(T arg) => calls?.Invoke(arg);
  }
}

namespace UnityEngine.UI
{
  public class Text : Behaviour { public string text = ""; }
  public class InputField : Behaviour { public string text = ""; }
  public class Slider : Behaviour { public float value; }
  public class ToggleGroup : Behaviour { }
  public class Button : Behaviour { public Events.UnityEvent onClick = new Events.UnityEvent(); }

  public class Toggle : Behaviour
  {
    bool on;
    public ToggleGroup group;
    public Events.UnityEvent<bool> onValueChanged = new Events.UnityEvent<bool>();
    // Turning one on turns the others of its group off first, as Unity's ToggleGroup does.
    public bool isOn
    {
      get => on;
      set
      {
        if (on == value) return;
        if (value && group != null)
          foreach (var other in Engine.Objects.SelectMany(g => g.comps).OfType<Toggle>().Where(t => t != this && t.group == group).ToList()) other.isOn = false;
        on = value;
        onValueChanged.Invoke(value);
      }
    }
  }
}

namespace UnityEngine.SceneManagement
{
  public struct Scene { public string name; }

  public static class SceneManager
  {
    internal static Scene active;
    public static Scene GetActiveScene() => active;
    /// <summary>
    /// The scene loads at once here; in Unity the new scene arrives on the next frame.
    /// </summary>
    public static void LoadScene(string sceneName) => Engine.Load(sceneName);
  }
}
