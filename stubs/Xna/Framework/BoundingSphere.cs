// Stand-in for XNA 4.0's Microsoft.Xna.Framework.BoundingSphere (value type, real math); see README.md.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct BoundingSphere : IEquatable<BoundingSphere>
    {
        public Vector3 Center;
        public float Radius;

        public BoundingSphere(Vector3 center, float radius)
        {
            if (radius < 0f)
            {
                throw new ArgumentException("radius");
            }
            Center = center;
            Radius = radius;
        }

        public BoundingSphere Transform(Matrix matrix)
        {
            BoundingSphere result;
            result.Center = Vector3.Transform(Center, matrix);
            float sx = matrix.M11 * matrix.M11 + matrix.M12 * matrix.M12 + matrix.M13 * matrix.M13;
            float sy = matrix.M21 * matrix.M21 + matrix.M22 * matrix.M22 + matrix.M23 * matrix.M23;
            float sz = matrix.M31 * matrix.M31 + matrix.M32 * matrix.M32 + matrix.M33 * matrix.M33;
            float maxScale = Math.Max(sx, Math.Max(sy, sz));
            result.Radius = Radius * (float)Math.Sqrt(maxScale);
            return result;
        }

        public static bool operator ==(BoundingSphere a, BoundingSphere b)
        {
            return a.Equals(b);
        }

        public static bool operator !=(BoundingSphere a, BoundingSphere b)
        {
            return !a.Equals(b);
        }

        public bool Equals(BoundingSphere other)
        {
            return Center == other.Center && Radius == other.Radius;
        }

        public override bool Equals(object obj)
        {
            return obj is BoundingSphere && Equals((BoundingSphere)obj);
        }

        public override int GetHashCode()
        {
            return Center.GetHashCode() + Radius.GetHashCode();
        }

        public override string ToString()
        {
            CultureInfo c = CultureInfo.CurrentCulture;
            return string.Format(c, "{{Center:{0} Radius:{1}}}", Center.ToString(), Radius.ToString(c));
        }
    }
}
