// A plain stand-in for the Unity engine: vectors, rotations, matrices and rects, with only the
// members that the scripts and the example call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The plain number types that the scripts use; Matrix4x4 here has only its sixteen fields and
    /// an inverse, which copies them into System.Numerics.Matrix4x4 in the same order, inverts that
    /// and copies the result back.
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

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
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

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public struct Matrix4x4
    {
        public float m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33;

        // The full 4x4 inverse; the zero matrix for a matrix that has none.
        public Matrix4x4 inverse
        {
            get
            {
                System.Numerics.Matrix4x4 m = new System.Numerics.Matrix4x4(
                    m00, m01, m02, m03, m10, m11, m12, m13, m20, m21, m22, m23, m30, m31, m32, m33);
                if (!System.Numerics.Matrix4x4.Invert(m, out System.Numerics.Matrix4x4 r)) { return new Matrix4x4(); }
                return new Matrix4x4
                {
                    m00 = r.M11, m01 = r.M12, m02 = r.M13, m03 = r.M14,
                    m10 = r.M21, m11 = r.M22, m12 = r.M23, m13 = r.M24,
                    m20 = r.M31, m21 = r.M32, m22 = r.M33, m23 = r.M34,
                    m30 = r.M41, m31 = r.M42, m32 = r.M43, m33 = r.M44,
                };
            }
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

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
    }
}
