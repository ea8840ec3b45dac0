// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Matrix (value type, real math, row-vector convention); see README.md.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        public float M11;
        public float M12;
        public float M13;
        public float M14;
        public float M21;
        public float M22;
        public float M23;
        public float M24;
        public float M31;
        public float M32;
        public float M33;
        public float M34;
        public float M41;
        public float M42;
        public float M43;
        public float M44;

        private static readonly Matrix identity = new Matrix(
            1f, 0f, 0f, 0f,
            0f, 1f, 0f, 0f,
            0f, 0f, 1f, 0f,
            0f, 0f, 0f, 1f);

        public Matrix(
            float m11, float m12, float m13, float m14,
            float m21, float m22, float m23, float m24,
            float m31, float m32, float m33, float m34,
            float m41, float m42, float m43, float m44)
        {
            M11 = m11;
            M12 = m12;
            M13 = m13;
            M14 = m14;
            M21 = m21;
            M22 = m22;
            M23 = m23;
            M24 = m24;
            M31 = m31;
            M32 = m32;
            M33 = m33;
            M34 = m34;
            M41 = m41;
            M42 = m42;
            M43 = m43;
            M44 = m44;
        }

        public static Matrix Identity
        {
            get { return identity; }
        }

        public Vector3 Translation
        {
            get { return new Vector3(M41, M42, M43); }
            set
            {
                M41 = value.X;
                M42 = value.Y;
                M43 = value.Z;
            }
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return CreateTranslation(position.X, position.Y, position.Z);
        }

        public static Matrix CreateTranslation(float xPosition, float yPosition, float zPosition)
        {
            Matrix m = identity;
            m.M41 = xPosition;
            m.M42 = yPosition;
            m.M43 = zPosition;
            return m;
        }

        public static Matrix CreateScale(float scale)
        {
            return CreateScale(scale, scale, scale);
        }

        public static Matrix CreateScale(Vector3 scales)
        {
            return CreateScale(scales.X, scales.Y, scales.Z);
        }

        public static Matrix CreateScale(float xScale, float yScale, float zScale)
        {
            Matrix m = identity;
            m.M11 = xScale;
            m.M22 = yScale;
            m.M33 = zScale;
            return m;
        }

        public static Matrix CreateRotationX(float radians)
        {
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            Matrix m = identity;
            m.M22 = c;
            m.M23 = s;
            m.M32 = -s;
            m.M33 = c;
            return m;
        }

        public static Matrix CreateRotationY(float radians)
        {
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            Matrix m = identity;
            m.M11 = c;
            m.M13 = -s;
            m.M31 = s;
            m.M33 = c;
            return m;
        }

        public static Matrix CreateRotationZ(float radians)
        {
            float c = (float)Math.Cos(radians);
            float s = (float)Math.Sin(radians);
            Matrix m = identity;
            m.M11 = c;
            m.M12 = s;
            m.M21 = -s;
            m.M22 = c;
            return m;
        }

        public static Matrix CreateFromQuaternion(Quaternion quaternion)
        {
            float xx = quaternion.X * quaternion.X;
            float yy = quaternion.Y * quaternion.Y;
            float zz = quaternion.Z * quaternion.Z;
            float xy = quaternion.X * quaternion.Y;
            float zw = quaternion.Z * quaternion.W;
            float zx = quaternion.Z * quaternion.X;
            float yw = quaternion.Y * quaternion.W;
            float yz = quaternion.Y * quaternion.Z;
            float xw = quaternion.X * quaternion.W;
            Matrix m = identity;
            m.M11 = 1f - 2f * (yy + zz);
            m.M12 = 2f * (xy + zw);
            m.M13 = 2f * (zx - yw);
            m.M21 = 2f * (xy - zw);
            m.M22 = 1f - 2f * (zz + xx);
            m.M23 = 2f * (yz + xw);
            m.M31 = 2f * (zx + yw);
            m.M32 = 2f * (yz - xw);
            m.M33 = 1f - 2f * (yy + xx);
            return m;
        }

        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return CreateFromQuaternion(Quaternion.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 zAxis = Vector3.Normalize(cameraPosition - cameraTarget);
            Vector3 xAxis = Vector3.Normalize(Vector3.Cross(cameraUpVector, zAxis));
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            return new Matrix(
                xAxis.X, yAxis.X, zAxis.X, 0f,
                xAxis.Y, yAxis.Y, zAxis.Y, 0f,
                xAxis.Z, yAxis.Z, zAxis.Z, 0f,
                -Vector3.Dot(xAxis, cameraPosition), -Vector3.Dot(yAxis, cameraPosition), -Vector3.Dot(zAxis, cameraPosition), 1f);
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            if (fieldOfView <= 0f || fieldOfView >= MathHelper.Pi)
            {
                throw new ArgumentOutOfRangeException("fieldOfView");
            }
            if (nearPlaneDistance <= 0f)
            {
                throw new ArgumentOutOfRangeException("nearPlaneDistance");
            }
            if (farPlaneDistance <= 0f)
            {
                throw new ArgumentOutOfRangeException("farPlaneDistance");
            }
            if (nearPlaneDistance >= farPlaneDistance)
            {
                throw new ArgumentOutOfRangeException("nearPlaneDistance");
            }
            float yScale = 1f / (float)Math.Tan(fieldOfView * 0.5f);
            float xScale = yScale / aspectRatio;
            Matrix m = new Matrix();
            m.M11 = xScale;
            m.M22 = yScale;
            m.M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            m.M34 = -1f;
            m.M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            return m;
        }

        public static Matrix CreateBillboard(Vector3 objectPosition, Vector3 cameraPosition, Vector3 cameraUpVector, Vector3? cameraForwardVector)
        {
            Vector3 look = objectPosition - cameraPosition;
            float lengthSquared = look.LengthSquared();
            if (lengthSquared < 0.0001f)
            {
                look = cameraForwardVector.HasValue ? -cameraForwardVector.Value : Vector3.Forward;
            }
            else
            {
                look *= 1f / (float)Math.Sqrt(lengthSquared);
            }
            Vector3 right = Vector3.Normalize(Vector3.Cross(cameraUpVector, look));
            Vector3 up = Vector3.Cross(look, right);
            return new Matrix(
                right.X, right.Y, right.Z, 0f,
                up.X, up.Y, up.Z, 0f,
                look.X, look.Y, look.Z, 0f,
                objectPosition.X, objectPosition.Y, objectPosition.Z, 1f);
        }

        // Splits an affine matrix into scale, rotation and translation (applied in that order).
        // A mirrored matrix gets a negative X scale. Returns false if a scale is zero.
        public bool Decompose(out Vector3 scale, out Quaternion rotation, out Vector3 translation)
        {
            translation = new Vector3(M41, M42, M43);
            float sx = (float)Math.Sqrt(M11 * M11 + M12 * M12 + M13 * M13);
            float sy = (float)Math.Sqrt(M21 * M21 + M22 * M22 + M23 * M23);
            float sz = (float)Math.Sqrt(M31 * M31 + M32 * M32 + M33 * M33);
            float det = M11 * (M22 * M33 - M23 * M32)
                - M12 * (M21 * M33 - M23 * M31)
                + M13 * (M21 * M32 - M22 * M31);
            if (det < 0f)
            {
                sx = -sx;
            }
            scale = new Vector3(sx, sy, sz);
            const float epsilon = 1e-6f;
            if (Math.Abs(sx) < epsilon || sy < epsilon || sz < epsilon)
            {
                rotation = new Quaternion(0f, 0f, 0f, 1f);
                return false;
            }
            Matrix r = identity;
            r.M11 = M11 / sx;
            r.M12 = M12 / sx;
            r.M13 = M13 / sx;
            r.M21 = M21 / sy;
            r.M22 = M22 / sy;
            r.M23 = M23 / sy;
            r.M31 = M31 / sz;
            r.M32 = M32 / sz;
            r.M33 = M33 / sz;
            rotation = Quaternion.CreateFromRotationMatrix(r);
            return true;
        }

        public static Matrix Invert(Matrix matrix)
        {
            float m11 = matrix.M11, m12 = matrix.M12, m13 = matrix.M13, m14 = matrix.M14;
            float m21 = matrix.M21, m22 = matrix.M22, m23 = matrix.M23, m24 = matrix.M24;
            float m31 = matrix.M31, m32 = matrix.M32, m33 = matrix.M33, m34 = matrix.M34;
            float m41 = matrix.M41, m42 = matrix.M42, m43 = matrix.M43, m44 = matrix.M44;

            // 2x2 minors of the bottom two rows.
            float b0 = m33 * m44 - m34 * m43;
            float b1 = m32 * m44 - m34 * m42;
            float b2 = m32 * m43 - m33 * m42;
            float b3 = m31 * m44 - m34 * m41;
            float b4 = m31 * m43 - m33 * m41;
            float b5 = m31 * m42 - m32 * m41;

            float c11 = m22 * b0 - m23 * b1 + m24 * b2;
            float c12 = -(m21 * b0 - m23 * b3 + m24 * b4);
            float c13 = m21 * b1 - m22 * b3 + m24 * b5;
            float c14 = -(m21 * b2 - m22 * b4 + m23 * b5);

            float det = m11 * c11 + m12 * c12 + m13 * c13 + m14 * c14;
            float inv = 1f / det;

            // 2x2 minors of the top two rows.
            float a0 = m11 * m22 - m12 * m21;
            float a1 = m11 * m23 - m13 * m21;
            float a2 = m11 * m24 - m14 * m21;
            float a3 = m12 * m23 - m13 * m22;
            float a4 = m12 * m24 - m14 * m22;
            float a5 = m13 * m24 - m14 * m23;

            Matrix r;
            r.M11 = c11 * inv;
            r.M21 = c12 * inv;
            r.M31 = c13 * inv;
            r.M41 = c14 * inv;

            r.M12 = -(m12 * b0 - m13 * b1 + m14 * b2) * inv;
            r.M22 = (m11 * b0 - m13 * b3 + m14 * b4) * inv;
            r.M32 = -(m11 * b1 - m12 * b3 + m14 * b5) * inv;
            r.M42 = (m11 * b2 - m12 * b4 + m13 * b5) * inv;

            r.M13 = (m42 * a5 - m43 * a4 + m44 * a3) * inv;
            r.M23 = -(m41 * a5 - m43 * a2 + m44 * a1) * inv;
            r.M33 = (m41 * a4 - m42 * a2 + m44 * a0) * inv;
            r.M43 = -(m41 * a3 - m42 * a1 + m43 * a0) * inv;

            r.M14 = -(m32 * a5 - m33 * a4 + m34 * a3) * inv;
            r.M24 = (m31 * a5 - m33 * a2 + m34 * a1) * inv;
            r.M34 = -(m31 * a4 - m32 * a2 + m34 * a0) * inv;
            r.M44 = (m31 * a3 - m32 * a1 + m33 * a0) * inv;
            return r;
        }

        public static Matrix Multiply(Matrix matrix1, Matrix matrix2)
        {
            Matrix r;
            r.M11 = matrix1.M11 * matrix2.M11 + matrix1.M12 * matrix2.M21 + matrix1.M13 * matrix2.M31 + matrix1.M14 * matrix2.M41;
            r.M12 = matrix1.M11 * matrix2.M12 + matrix1.M12 * matrix2.M22 + matrix1.M13 * matrix2.M32 + matrix1.M14 * matrix2.M42;
            r.M13 = matrix1.M11 * matrix2.M13 + matrix1.M12 * matrix2.M23 + matrix1.M13 * matrix2.M33 + matrix1.M14 * matrix2.M43;
            r.M14 = matrix1.M11 * matrix2.M14 + matrix1.M12 * matrix2.M24 + matrix1.M13 * matrix2.M34 + matrix1.M14 * matrix2.M44;
            r.M21 = matrix1.M21 * matrix2.M11 + matrix1.M22 * matrix2.M21 + matrix1.M23 * matrix2.M31 + matrix1.M24 * matrix2.M41;
            r.M22 = matrix1.M21 * matrix2.M12 + matrix1.M22 * matrix2.M22 + matrix1.M23 * matrix2.M32 + matrix1.M24 * matrix2.M42;
            r.M23 = matrix1.M21 * matrix2.M13 + matrix1.M22 * matrix2.M23 + matrix1.M23 * matrix2.M33 + matrix1.M24 * matrix2.M43;
            r.M24 = matrix1.M21 * matrix2.M14 + matrix1.M22 * matrix2.M24 + matrix1.M23 * matrix2.M34 + matrix1.M24 * matrix2.M44;
            r.M31 = matrix1.M31 * matrix2.M11 + matrix1.M32 * matrix2.M21 + matrix1.M33 * matrix2.M31 + matrix1.M34 * matrix2.M41;
            r.M32 = matrix1.M31 * matrix2.M12 + matrix1.M32 * matrix2.M22 + matrix1.M33 * matrix2.M32 + matrix1.M34 * matrix2.M42;
            r.M33 = matrix1.M31 * matrix2.M13 + matrix1.M32 * matrix2.M23 + matrix1.M33 * matrix2.M33 + matrix1.M34 * matrix2.M43;
            r.M34 = matrix1.M31 * matrix2.M14 + matrix1.M32 * matrix2.M24 + matrix1.M33 * matrix2.M34 + matrix1.M34 * matrix2.M44;
            r.M41 = matrix1.M41 * matrix2.M11 + matrix1.M42 * matrix2.M21 + matrix1.M43 * matrix2.M31 + matrix1.M44 * matrix2.M41;
            r.M42 = matrix1.M41 * matrix2.M12 + matrix1.M42 * matrix2.M22 + matrix1.M43 * matrix2.M32 + matrix1.M44 * matrix2.M42;
            r.M43 = matrix1.M41 * matrix2.M13 + matrix1.M42 * matrix2.M23 + matrix1.M43 * matrix2.M33 + matrix1.M44 * matrix2.M43;
            r.M44 = matrix1.M41 * matrix2.M14 + matrix1.M42 * matrix2.M24 + matrix1.M43 * matrix2.M34 + matrix1.M44 * matrix2.M44;
            return r;
        }

        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            return Multiply(matrix1, matrix2);
        }

        public static bool operator ==(Matrix matrix1, Matrix matrix2)
        {
            return matrix1.Equals(matrix2);
        }

        public static bool operator !=(Matrix matrix1, Matrix matrix2)
        {
            return !matrix1.Equals(matrix2);
        }

        public bool Equals(Matrix other)
        {
            return M11 == other.M11 && M12 == other.M12 && M13 == other.M13 && M14 == other.M14
                && M21 == other.M21 && M22 == other.M22 && M23 == other.M23 && M24 == other.M24
                && M31 == other.M31 && M32 == other.M32 && M33 == other.M33 && M34 == other.M34
                && M41 == other.M41 && M42 == other.M42 && M43 == other.M43 && M44 == other.M44;
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix && Equals((Matrix)obj);
        }

        public override int GetHashCode()
        {
            return M11.GetHashCode() + M12.GetHashCode() + M13.GetHashCode() + M14.GetHashCode()
                + M21.GetHashCode() + M22.GetHashCode() + M23.GetHashCode() + M24.GetHashCode()
                + M31.GetHashCode() + M32.GetHashCode() + M33.GetHashCode() + M34.GetHashCode()
                + M41.GetHashCode() + M42.GetHashCode() + M43.GetHashCode() + M44.GetHashCode();
        }

        public override string ToString()
        {
            CultureInfo c = CultureInfo.CurrentCulture;
            return "{ "
                + string.Format(c, "{{M11:{0} M12:{1} M13:{2} M14:{3}}} ", M11.ToString(c), M12.ToString(c), M13.ToString(c), M14.ToString(c))
                + string.Format(c, "{{M21:{0} M22:{1} M23:{2} M24:{3}}} ", M21.ToString(c), M22.ToString(c), M23.ToString(c), M24.ToString(c))
                + string.Format(c, "{{M31:{0} M32:{1} M33:{2} M34:{3}}} ", M31.ToString(c), M32.ToString(c), M33.ToString(c), M34.ToString(c))
                + string.Format(c, "{{M41:{0} M42:{1} M43:{2} M44:{3}}} ", M41.ToString(c), M42.ToString(c), M43.ToString(c), M44.ToString(c))
                + "}";
        }
    }
}
