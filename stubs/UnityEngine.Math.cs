// Stand-in for the Unity engine's math types (UnityEngine, not served here): the vectors, the
// column-major Matrix4x4 (inverse handed on to System.Numerics) and Mathf, real where the scripts
// compute through them.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static Vector3 up
        {
            get { return new Vector3(0f, 1f, 0f); }
        }

        public void Normalize()
        {
            var length = (float)Math.Sqrt(Dot(this, this));
            // Only an exact zero length gives zero here; Unity's Normalize also gives zero for any
            // length at or below 1e-5.
            this = length > 0f ? this / length : zero;
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator -(Vector3 a)
        {
            return new Vector3(-a.x, -a.y, -a.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 operator /(Vector3 a, float d)
        {
            return new Vector3(a.x / d, a.y / d, a.z / d);
        }

        public static implicit operator Vector4(Vector3 v)
        {
            return new Vector4(v.x, v.y, v.z, 0f);
        }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static float Dot(Vector4 a, Vector4 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        public static Vector4 operator *(Vector4 a, float d)
        {
            return new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
        }
    }

    /// <summary>
    /// Acts on column vectors; the single index is row + 4 * column.
    /// </summary>
    public struct Matrix4x4
    {
        private System.Numerics.Matrix4x4 m;

        public float this[int index]
        {
            get { return m[index % 4, index / 4]; }
            set { m[index % 4, index / 4] = value; }
        }

        public static Matrix4x4 Inverse(Matrix4x4 matrix)
        {
            var inverse = new Matrix4x4();
            System.Numerics.Matrix4x4.Invert(matrix.m, out inverse.m);
            return inverse;
        }

        public static Vector4 operator *(Matrix4x4 a, Vector4 v)
        {
            return new Vector4(a.Row(0, v), a.Row(1, v), a.Row(2, v), a.Row(3, v));
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            var v = this * new Vector4(point.x, point.y, point.z, 1f);
            return new Vector3(v.x, v.y, v.z) / v.w;
        }

        public Vector3 MultiplyVector(Vector3 vector)
        {
            var v = this * new Vector4(vector.x, vector.y, vector.z, 0f);
            return new Vector3(v.x, v.y, v.z);
        }

        private float Row(int row, Vector4 v)
        {
            return m[row, 0] * v.x + m[row, 1] * v.y + m[row, 2] * v.z + m[row, 3] * v.w;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Bounds
    {
        public Vector3 extents;
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sign(float f)
        {
            return f >= 0f ? 1f : -1f;
        }

        /// <summary>
        /// One frame (Time.deltaTime) of a critically damped spring that reaches target in about
        /// smoothTime; it stops at target rather than pass it.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // Unity clamps smoothTime to at least 0.0001, takes a maxSpeed limit and approximates
            // the exponential with a polynomial; this version divides by smoothTime as given, has
            // no speed limit and calls Math.Exp, so its numbers differ slightly.
            var omega = 2f / smoothTime;
            var t = Time.deltaTime;
            var offset = current - target;
            var rate = currentVelocity + omega * offset;
            var decay = (float)Math.Exp(-omega * t);
            var result = target + (offset + rate * t) * decay;
            currentVelocity = (rate - omega * (offset + rate * t)) * decay;
            if ((result - target) * offset < 0f)
            {
                result = target;
                currentVelocity = 0f;
            }
            return result;
        }
    }
}
