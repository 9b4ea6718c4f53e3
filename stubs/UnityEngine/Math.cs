// A plain stand-in for the Unity engine: vectors, rotations and Mathf, as far as the scripts use them.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>
        /// magnitude, Cross and AngleAxis are internal here, so scripts cannot call them, unlike
        /// Unity, where they are public.
        /// </summary>
        internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        internal static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * MathF.PI / 360f, s = MathF.Sin(half) / axis.magnitude;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
        }

        // Turns about z first, then about x, then about y, all in degrees.
        public static Quaternion Euler(float x, float y, float z) =>
            AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));

        /// <summary>
        /// This is read-only here, unlike Unity, where setting eulerAngles sets the rotation.
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 right = this * new Vector3(1, 0, 0), up = this * new Vector3(0, 1, 0), forward = this * new Vector3(0, 0, 1);
                float pitch = MathF.Asin(Math.Clamp(-forward.y, -1f, 1f));
                // Looking straight up or down, yaw and roll turn about the same axis: all of it goes to yaw.
                if (MathF.Abs(forward.y) > 0.9999f)
                    return new Vector3(Degrees(pitch), Degrees(MathF.Atan2(-right.z, right.x)), 0);
                return new Vector3(Degrees(pitch), Degrees(MathF.Atan2(forward.x, forward.z)), Degrees(MathF.Atan2(right.y, up.y)));
            }
        }

        static float Degrees(float radians) => (radians * 180f / MathF.PI + 360f) % 360f;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z), twice = Vector3.Cross(axis, point) * 2f;
            return point + twice * rotation.w + Vector3.Cross(axis, twice);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }
}
