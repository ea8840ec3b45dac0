// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Quaternion (value type, real math); see README.md.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Only part of XNA's Quaternion is here. Identity, Conjugate, Inverse, Concatenate, the
    /// multiplication, addition and subtraction operators, and the ref/out overloads of the static
    /// methods are absent. Code that calls them builds against XNA but not against this stub.
    /// </summary>
    [Serializable]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
        }

        public float LengthSquared()
        {
            return X * X + Y * Y + Z * Z + W * W;
        }

        public void Normalize()
        {
            float inv = 1f / (float)Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            X *= inv;
            Y *= inv;
            Z *= inv;
            W *= inv;
        }

        public static float Dot(Quaternion quaternion1, Quaternion quaternion2)
        {
            return quaternion1.X * quaternion2.X + quaternion1.Y * quaternion2.Y
                + quaternion1.Z * quaternion2.Z + quaternion1.W * quaternion2.W;
        }

        public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            float half = angle * 0.5f;
            float s = (float)Math.Sin(half);
            float c = (float)Math.Cos(half);
            return new Quaternion(axis.X * s, axis.Y * s, axis.Z * s, c);
        }

        public static Quaternion CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            float sr = (float)Math.Sin(roll * 0.5f);
            float cr = (float)Math.Cos(roll * 0.5f);
            float sp = (float)Math.Sin(pitch * 0.5f);
            float cp = (float)Math.Cos(pitch * 0.5f);
            float sy = (float)Math.Sin(yaw * 0.5f);
            float cy = (float)Math.Cos(yaw * 0.5f);
            return new Quaternion(
                cy * sp * cr + sy * cp * sr,
                sy * cp * cr - cy * sp * sr,
                cy * cp * sr - sy * sp * cr,
                cy * cp * cr + sy * sp * sr);
        }

        public static Quaternion CreateFromRotationMatrix(Matrix matrix)
        {
            Quaternion q;
            float trace = matrix.M11 + matrix.M22 + matrix.M33;
            if (trace > 0f)
            {
                float s = (float)Math.Sqrt(trace + 1f);
                q.W = s * 0.5f;
                s = 0.5f / s;
                q.X = (matrix.M23 - matrix.M32) * s;
                q.Y = (matrix.M31 - matrix.M13) * s;
                q.Z = (matrix.M12 - matrix.M21) * s;
            }
            else if (matrix.M11 >= matrix.M22 && matrix.M11 >= matrix.M33)
            {
                float s = (float)Math.Sqrt(1f + matrix.M11 - matrix.M22 - matrix.M33);
                float inv = 0.5f / s;
                q.X = 0.5f * s;
                q.Y = (matrix.M12 + matrix.M21) * inv;
                q.Z = (matrix.M13 + matrix.M31) * inv;
                q.W = (matrix.M23 - matrix.M32) * inv;
            }
            else if (matrix.M22 > matrix.M33)
            {
                float s = (float)Math.Sqrt(1f + matrix.M22 - matrix.M11 - matrix.M33);
                float inv = 0.5f / s;
                q.X = (matrix.M21 + matrix.M12) * inv;
                q.Y = 0.5f * s;
                q.Z = (matrix.M32 + matrix.M23) * inv;
                q.W = (matrix.M31 - matrix.M13) * inv;
            }
            else
            {
                float s = (float)Math.Sqrt(1f + matrix.M33 - matrix.M11 - matrix.M22);
                float inv = 0.5f / s;
                q.X = (matrix.M31 + matrix.M13) * inv;
                q.Y = (matrix.M32 + matrix.M23) * inv;
                q.Z = 0.5f * s;
                q.W = (matrix.M12 - matrix.M21) * inv;
            }
            return q;
        }

        public static Quaternion Slerp(Quaternion quaternion1, Quaternion quaternion2, float amount)
        {
            float cos = Dot(quaternion1, quaternion2);
            bool flip = false;
            if (cos < 0f)
            {
                flip = true;
                cos = -cos;
            }
            float w1;
            float w2;
            if (cos > 0.999999f)
            {
                w1 = 1f - amount;
                w2 = flip ? -amount : amount;
            }
            else
            {
                float angle = (float)Math.Acos(cos);
                float invSin = (float)(1.0 / Math.Sin(angle));
                w1 = (float)Math.Sin((1f - amount) * angle) * invSin;
                w2 = flip ? (float)-Math.Sin(amount * angle) * invSin : (float)Math.Sin(amount * angle) * invSin;
            }
            return new Quaternion(
                w1 * quaternion1.X + w2 * quaternion2.X,
                w1 * quaternion1.Y + w2 * quaternion2.Y,
                w1 * quaternion1.Z + w2 * quaternion2.Z,
                w1 * quaternion1.W + w2 * quaternion2.W);
        }

        public static Quaternion Lerp(Quaternion quaternion1, Quaternion quaternion2, float amount)
        {
            float w1 = 1f - amount;
            float w2 = Dot(quaternion1, quaternion2) >= 0f ? amount : -amount;
            Quaternion q = new Quaternion(
                w1 * quaternion1.X + w2 * quaternion2.X,
                w1 * quaternion1.Y + w2 * quaternion2.Y,
                w1 * quaternion1.Z + w2 * quaternion2.Z,
                w1 * quaternion1.W + w2 * quaternion2.W);
            q.Normalize();
            return q;
        }

        public static bool operator ==(Quaternion quaternion1, Quaternion quaternion2)
        {
            return quaternion1.Equals(quaternion2);
        }

        public static bool operator !=(Quaternion quaternion1, Quaternion quaternion2)
        {
            return !quaternion1.Equals(quaternion2);
        }

        public bool Equals(Quaternion other)
        {
            return X == other.X && Y == other.Y && Z == other.Z && W == other.W;
        }

        public override bool Equals(object obj)
        {
            return obj is Quaternion && Equals((Quaternion)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode() + W.GetHashCode();
        }

        public override string ToString()
        {
            CultureInfo c = CultureInfo.CurrentCulture;
            return string.Format(c, "{{X:{0} Y:{1} Z:{2} W:{3}}}", X.ToString(c), Y.ToString(c), Z.ToString(c), W.ToString(c));
        }
    }
}
