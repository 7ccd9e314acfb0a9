// Stand-in for Unity's vector and quaternion math (UnityEngine.Vector3, Vector2, Quaternion, Mathf,
// Random): real math with Unity's conventions (left-handed, Euler order Z then X then Y, degrees).
using System;
using SN = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Mathf.Clamp01(t);
            return a + (b - a) * t;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        internal SN.Vector3 Num => new SN.Vector3(x, y, z);
        internal static Vector3 From(SN.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        internal SN.Quaternion Num => new SN.Quaternion(x, y, z, w);
        internal static Quaternion From(SN.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        static SN.Quaternion Axis(SN.Vector3 axis, float degrees) => SN.Quaternion.CreateFromAxisAngle(axis, degrees * Mathf.Deg2Rad);

        /// <summary>Rotates z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z) =>
            From(Axis(SN.Vector3.UnitY, y) * Axis(SN.Vector3.UnitX, x) * Axis(SN.Vector3.UnitZ, z));
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

        /// <summary>Angles in [0,360), read back from the rotation in the same Z, X, Y order.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                var m = SN.Matrix4x4.CreateFromQuaternion(Num);
                // System.Numerics matrices are row-vector: element Mij is the rotation matrix's (j,i).
                float r12 = m.M32, r02 = m.M31, r22 = m.M33, r10 = m.M12, r11 = m.M22, r00 = m.M11, r20 = m.M13;
                float ex = MathF.Asin(Math.Clamp(-r12, -1f, 1f)), ey, ez;
                if (MathF.Abs(r12) < 0.99999f) { ey = MathF.Atan2(r02, r22); ez = MathF.Atan2(r10, r11); }
                else { ey = MathF.Atan2(-r20, r00); ez = 0; }
                return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
            }
            set { this = Euler(value); }
        }

        static float Wrap(float a)
        {
            a %= 360f;
            if (a < 0) a += 360f;
            return a >= 360f ? 0f : a;
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            float flat = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler(MathF.Atan2(-forward.y, flat) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Num * b.Num);
        public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(SN.Vector3.Transform(v.Num, q.Num));
        internal Quaternion Inverse => From(SN.Quaternion.Inverse(Num));
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public const float Rad2Deg = 180f / MathF.PI;
        public static float Abs(float f) => MathF.Abs(f);
        public static float Sign(float f) => f >= 0f ? 1f : -1f;
        public static float Min(float a, float b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static float Clamp(float f, float min, float max) => f < min ? min : f > max ? max : f;
        public static float Clamp01(float f) => f < 0 ? 0 : f > 1 ? 1 : f;
    }

    public static class Random
    {
        static readonly System.Random r = new System.Random();
        /// <summary>Integers: max exclusive (min when they meet).</summary>
        public static int Range(int min, int max) => max <= min ? min : r.Next(min, max);
        /// <summary>Floats: both ends inclusive.</summary>
        public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
        public static int RandomRange(int min, int max) => Range(min, max);
        /// <summary>
        /// NextDouble stays below 1, so this never returns 1, whereas Unity's Random.value includes
        /// both 0 and 1.
        /// </summary>
        public static float value => (float)r.NextDouble();
    }
}
