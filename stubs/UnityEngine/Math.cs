// Stand-in for the Unity engine, not Unity: its vectors, rotations, colours and maths helpers.
using System;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector2
{
  public float x, y;
  public Vector2(float x, float y) { this.x = x; this.y = y; }
  /// <summary>
  /// Any index other than 0 gives y in this stub; Unity throws for an index other than 0 or 1.
  /// </summary>
  public float this[int i] => i == 0 ? x : y;
  public static Vector2 left => new Vector2(-1, 0);
  public static Vector2 right => new Vector2(1, 0);
  public static Vector2 up => new Vector2(0, 1);
  public float magnitude => (float)Math.Sqrt(x * x + y * y);
  /// <summary>
  /// A zero vector gives NaN here; Unity returns the zero vector.
  /// </summary>
  public Vector2 normalized => this / magnitude;
  public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
  public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
  public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
  public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
  public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
  public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
  public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
  public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
}

public struct Vector3
{
  public float x, y, z;
  public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
  public static Vector3 left => new Vector3(-1, 0, 0);
  public static Vector3 right => new Vector3(1, 0, 0);
  public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
  public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
  public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

public struct Quaternion
{
  const float Rad = (float)Math.PI / 180;
  public float x, y, z, w;
  public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
  N.Quaternion Q => new N.Quaternion(x, y, z, w);
  static Quaternion Of(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
  public static Quaternion identity => new Quaternion(0, 0, 0, 1);
  // Unity's order: z, then x, then y.
  public static Quaternion Euler(float x, float y, float z) => Of(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
  public static Quaternion AngleAxis(float angle, Vector3 axis) => Of(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z)), angle * Rad));
  public static Quaternion Inverse(Quaternion q) => Of(N.Quaternion.Inverse(q.Q));
  public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.Q * b.Q);
  public static Vector3 operator *(Quaternion q, Vector3 v)
  {
    N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Q);
    return new Vector3(r.X, r.Y, r.Z);
  }
  public Vector3 eulerAngles => new Vector3(
    Degrees(Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))))),
    Degrees(Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y))),
    Degrees(Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))));
  static float Degrees(double radians) => (float)((radians / Rad % 360 + 360) % 360);
}

public struct Color
{
  public float r, g, b, a;
  public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public struct Bounds { public Vector3 size; }

public static class Mathf
{
  public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
  static readonly System.Random random = new System.Random();
  /// <summary>
  /// Never reaches maxInclusive here, since NextDouble stays below 1; Unity's float Range can
  /// return it.
  /// </summary>
  public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
}
