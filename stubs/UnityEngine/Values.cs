/*
 * Stand-in for the Unity engine's value types: vectors, rectangles, colours and bounds.
 */
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Plain value types with public fields; Bounds tests overlap on each axis by comparing the
    /// distance between centres with half the summed sizes.
    /// </summary>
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
        }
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
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        /// <summary>
        /// Boxes that touch at an edge intersect.
        /// </summary>
        public bool Intersects(Bounds other)
        {
            return Overlap(center.x, size.x, other.center.x, other.size.x)
                && Overlap(center.y, size.y, other.center.y, other.size.y)
                && Overlap(center.z, size.z, other.center.z, other.size.z);
        }

        static bool Overlap(float center, float size, float otherCenter, float otherSize)
        {
            return Math.Abs(center - otherCenter) <= (size + otherSize) / 2;
        }
    }
}
