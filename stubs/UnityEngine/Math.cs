// Stand-in for the Unity engine: vectors, rotations, colours and small maths.
using System;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 zero => new Vector2(0f, 0f);
    public static Vector2 one => new Vector2(1f, 1f);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
}

/// <summary>
/// As a record, == compares exactly here, whereas Unity's Vector3 == treats very close vectors as
/// equal.
/// </summary>
public record struct Vector3(float x, float y, float z)
{
    public static Vector3 zero => new Vector3(0f, 0f, 0f);
    public static Vector3 one => new Vector3(1f, 1f, 1f);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
}

// Keeps the Euler angles that it was made from.
public record struct Quaternion(Vector3 eulerAngles)
{
    public static Quaternion Euler(Vector3 euler) => new Quaternion(euler);
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color white => new Color(1f, 1f, 1f, 1f);

    public static Color Lerp(Color a, Color b, float t)
    {
        t = Math.Clamp(t, 0f, 1f);
        return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}

public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}

public static class Random
{
    private static readonly System.Random random = new System.Random();

    public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
}
