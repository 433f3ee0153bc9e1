// Stands in for the Unity engine, which can't be had here: its value types and maths.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>
    /// This Quaternion holds no components, so identity is an empty default, unlike Unity, where it
    /// is (0, 0, 0, 1).
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static Color green => new Color(0, 1, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color white => new Color(1, 1, 1);

        /// <summary>
        /// Channels are compared exactly here, unlike Unity, which treats colours within a small
        /// tolerance as equal.
        /// </summary>
        public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public override bool Equals(object other) => other is Color color && this == color;
        public override int GetHashCode() => (r, g, b, a).GetHashCode();
    }

    public static class Mathf
    {
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float Clamp(float value, float min, float max) => System.Math.Min(System.Math.Max(value, min), max);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        /// <summary>Hermite interpolation between the keys around time, with their tangents.</summary>
        public float Evaluate(float time)
        {
            if (time <= keys[0].time)
                return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
                    return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * dt * a.outTangent
                        + (3 * t2 - 2 * t3) * b.value + (t3 - t2) * dt * b.inTangent;
                }
            return keys[keys.Length - 1].value;
        }
    }
}
