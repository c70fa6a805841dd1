// Stand-in for Unity's engine (UnityEngine), which is not rebuilt: the value types and maths the
// game's scripts call.
using System;
using System.Globalization;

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

        public float magnitude => (float) Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Unity prints a fixed number of decimals; this stub prints at most two and drops trailing
        /// zeros, so (5, 0, 20).
        /// </summary>
        public override string ToString() => "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ", " + Mathf.Text(z) + ")";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => Mathf.Text(x) + " " + Mathf.Text(y) + " " + Mathf.Text(width) + " " + Mathf.Text(height);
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

        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);

        public override string ToString() => "RGBA(" + Mathf.Text(r) + ", " + Mathf.Text(g) + ", " + Mathf.Text(b) + ", " + Mathf.Text(a) + ")";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Min(float a, float b) => Math.Min(a, b);
        /// <summary>
        /// Math.Clamp throws when min exceeds max, unlike Unity's Mathf.Clamp, which returns a
        /// value without throwing.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

        /// <summary>A number as the stand-in prints it: at most two decimals, a point for the separator.</summary>
        public static string Text(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
