// Stand-in for Unity's maths (UnityEngine.Vector3, Quaternion, Time, Random), in Unity's
// conventions: y up, z forward, degrees for Euler angles and Quaternion.RotateTowards, radians for
// Vector3.RotateTowards. System.Numerics does the quaternion work.
using System;
using Numerics = System.Numerics;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 zero => new Vector3(0, 0, 0);
    public static Vector3 forward => new Vector3(0, 0, 1);
    public static Vector3 up => new Vector3(0, 1, 0);

    public float magnitude => MathF.Sqrt(Dot(this, this));
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

    static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        Vector3 toTarget = target - current;
        float distance = toTarget.magnitude;
        return distance <= maxDistanceDelta ? target : current + toTarget / distance * maxDistanceDelta;
    }

    // Turns current toward target by at most maxRadiansDelta, and moves its length toward
    // target's by at most maxMagnitudeDelta.
    public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
    {
        float length = current.magnitude + Math.Clamp(target.magnitude - current.magnitude, -maxMagnitudeDelta, maxMagnitudeDelta);
        Vector3 from = current.normalized, to = target.normalized;
        float cos = Dot(from, to);
        if (MathF.Acos(Math.Clamp(cos, -1, 1)) <= maxRadiansDelta)
            return to * length;
        Vector3 side = (to - from * cos).normalized;
        if (side.magnitude == 0)
            side = new Vector3(from.z, 0, -from.x).normalized; // straight behind: turn about up
        return (from * MathF.Cos(maxRadiansDelta) + side * MathF.Sin(maxRadiansDelta)) * length;
    }

    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
    const float Radians = MathF.PI / 180;
    Numerics.Quaternion m_Value;

    Quaternion(Numerics.Quaternion value) => m_Value = value;

    public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

    // Unity's order: z, then x, then y.
    public static Quaternion Euler(float x, float y, float z) =>
        new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));

    public Vector3 eulerAngles
    {
        get
        {
            Numerics.Quaternion q = m_Value;
            float x = MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1));
            float y = MathF.Atan2(2 * (q.X * q.Z + q.W * q.Y), 1 - 2 * (q.X * q.X + q.Y * q.Y));
            float z = MathF.Atan2(2 * (q.X * q.Y + q.W * q.Z), 1 - 2 * (q.X * q.X + q.Z * q.Z));
            return new Vector3(Degrees(x), Degrees(y), Degrees(z));
        }
    }

    static float Degrees(float radians) => (radians / Radians % 360 + 360) % 360;

    // Forward along forward, up as near Vector3.up as it can be.
    public static Quaternion LookRotation(Vector3 forward) =>
        Euler(-MathF.Asin(forward.y / forward.magnitude) / Radians, MathF.Atan2(forward.x, forward.z) / Radians, 0);

    public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
    {
        float angle = 2 * MathF.Acos(Math.Min(Math.Abs(Numerics.Quaternion.Dot(from.m_Value, to.m_Value)), 1)) / Radians;
        return angle == 0 ? to : new Quaternion(Numerics.Quaternion.Slerp(from.m_Value, to.m_Value, Math.Min(1, maxDegreesDelta / angle)));
    }

    public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation.m_Value));

    public static Quaternion operator *(Quaternion lhs, Quaternion rhs) => new Quaternion(lhs.m_Value * rhs.m_Value);

    public static Vector3 operator *(Quaternion rotation, Vector3 point)
    {
        Numerics.Vector3 rotated = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), rotation.m_Value);
        return new Vector3(rotated.X, rotated.Y, rotated.Z);
    }
}

public static class Time
{
    public static float time { get; internal set; }
    /// <summary>
    /// Fixed at 0.02 s a frame here; Unity measures the time each frame actually took.
    /// </summary>
    public static float deltaTime => 0.02f;
}

public static class Random
{
    static readonly System.Random s_Random = new System.Random();

    public static int Range(int minInclusive, int maxExclusive) => s_Random.Next(minInclusive, maxExclusive);
}
