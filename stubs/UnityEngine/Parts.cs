// Stand-in for the Unity engine, not Unity: the audio, sprite, animation and 2D physics parts that src/ uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class AudioClip : Object { }

public class AudioSource : Behaviour
{
  public float volume = 1;
  public bool mute, ignoreListenerVolume;
  public AudioClip clip;
  public bool isPlaying { get; private set; }
  /// <summary>
  /// Plays nothing here, and isPlaying stays true until Pause; Unity clears it when the clip ends.
  /// </summary>
  public void Play() => isPlaying = true;
  public void Pause() => isPlaying = false;
}

public class SpriteRenderer : Component
{
  public bool flipX;
  public Color color = new Color(1, 1, 1, 1);
  public Bounds bounds;
}

public class Animator : Behaviour
{
  readonly Dictionary<string, bool> values = new Dictionary<string, bool>();
  public void SetBool(string name, bool value) => values[name] = value;
  public bool GetBool(string name) => values.TryGetValue(name, out bool v) && v;
  public void SetTrigger(string name) => values[name] = true;
}

public class Collider2D : Behaviour { }

public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1), offset; }
public class Rigidbody2D : Component { public Vector2 velocity; }

public struct RaycastHit2D
{
  public Collider2D collider;
  public float distance;
  public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D
{
  // The nearest enabled box along the ray within distance; distance 0 when the origin is inside it.
  public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
  {
    direction = direction.normalized;
    var hit = new RaycastHit2D();
    // Only boxes are hit here, and their rotation and scale are ignored; Unity's Raycast tests
    // every 2D collider shape.
    foreach (var box in Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<BoxCollider2D>().Where(b => b.enabled))
    {
      Vector2 min = (Vector2)box.transform.position + box.offset - box.size / 2, max = min + box.size;
      float near = 0, far = distance;
      for (int i = 0; i < 2; i++)
        if (direction[i] == 0) { if (origin[i] < min[i] || origin[i] > max[i]) far = -1; }
        else
        {
          float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
          near = Math.Max(near, Math.Min(a, b));
          far = Math.Min(far, Math.Max(a, b));
        }
      if (near <= far && (hit.collider == null || near < hit.distance)) hit = new RaycastHit2D { collider = box, distance = near };
    }
    return hit;
  }
}
