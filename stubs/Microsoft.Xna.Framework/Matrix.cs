// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Matrix
// (right-handed, row vectors: a point is transformed as v * M, translation in M41..M43).
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// Only a subset of XNA's Matrix members exists here: there are no translation, rotation or
    /// scale factories, no Transpose, and no operators beyond *, == and !=.
    /// </summary>
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public Matrix(float m11, float m12, float m13, float m14,
                      float m21, float m22, float m23, float m24,
                      float m31, float m32, float m33, float m34,
                      float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        public static Matrix Identity => new Matrix(1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f);

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 zAxis = Vector3.Normalize(cameraPosition - cameraTarget);
            Vector3 xAxis = Vector3.Normalize(Vector3.Cross(cameraUpVector, zAxis));
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
            return new Matrix(xAxis.X, yAxis.X, zAxis.X, 0f,
                              xAxis.Y, yAxis.Y, zAxis.Y, 0f,
                              xAxis.Z, yAxis.Z, zAxis.Z, 0f,
                              -Vector3.Dot(xAxis, cameraPosition), -Vector3.Dot(yAxis, cameraPosition), -Vector3.Dot(zAxis, cameraPosition), 1f);
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            if (fieldOfView <= 0f || fieldOfView >= Math.PI)
                throw new ArgumentOutOfRangeException(nameof(fieldOfView));
            if (nearPlaneDistance <= 0f)
                throw new ArgumentOutOfRangeException(nameof(nearPlaneDistance));
            if (farPlaneDistance <= 0f)
                throw new ArgumentOutOfRangeException(nameof(farPlaneDistance));
            if (nearPlaneDistance >= farPlaneDistance)
                throw new ArgumentOutOfRangeException(nameof(nearPlaneDistance));
            float yScale = 1f / (float)Math.Tan(fieldOfView * 0.5);
            float xScale = yScale / aspectRatio;
            Matrix result = new Matrix();
            result.M11 = xScale;
            result.M22 = yScale;
            result.M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            result.M34 = -1f;
            result.M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            return result;
        }

        public static Matrix CreateOrthographic(float width, float height, float zNearPlane, float zFarPlane)
        {
            Matrix result = new Matrix();
            result.M11 = 2f / width;
            result.M22 = 2f / height;
            result.M33 = 1f / (zNearPlane - zFarPlane);
            result.M43 = zNearPlane / (zNearPlane - zFarPlane);
            result.M44 = 1f;
            return result;
        }

        public static Matrix Invert(Matrix matrix)
        {
            float m11 = matrix.M11, m12 = matrix.M12, m13 = matrix.M13, m14 = matrix.M14;
            float m21 = matrix.M21, m22 = matrix.M22, m23 = matrix.M23, m24 = matrix.M24;
            float m31 = matrix.M31, m32 = matrix.M32, m33 = matrix.M33, m34 = matrix.M34;
            float m41 = matrix.M41, m42 = matrix.M42, m43 = matrix.M43, m44 = matrix.M44;

            float c3344 = m33 * m44 - m34 * m43;
            float c3244 = m32 * m44 - m34 * m42;
            float c3243 = m32 * m43 - m33 * m42;
            float c3144 = m31 * m44 - m34 * m41;
            float c3143 = m31 * m43 - m33 * m41;
            float c3142 = m31 * m42 - m32 * m41;
            float a11 = m22 * c3344 - m23 * c3244 + m24 * c3243;
            float a21 = -(m21 * c3344 - m23 * c3144 + m24 * c3143);
            float a31 = m21 * c3244 - m22 * c3144 + m24 * c3142;
            float a41 = -(m21 * c3243 - m22 * c3143 + m23 * c3142);
            float inverseDeterminant = 1f / (m11 * a11 + m12 * a21 + m13 * a31 + m14 * a41);

            Matrix result;
            result.M11 = a11 * inverseDeterminant;
            result.M21 = a21 * inverseDeterminant;
            result.M31 = a31 * inverseDeterminant;
            result.M41 = a41 * inverseDeterminant;
            result.M12 = -(m12 * c3344 - m13 * c3244 + m14 * c3243) * inverseDeterminant;
            result.M22 = (m11 * c3344 - m13 * c3144 + m14 * c3143) * inverseDeterminant;
            result.M32 = -(m11 * c3244 - m12 * c3144 + m14 * c3142) * inverseDeterminant;
            result.M42 = (m11 * c3243 - m12 * c3143 + m13 * c3142) * inverseDeterminant;

            float c2344 = m23 * m44 - m24 * m43;
            float c2244 = m22 * m44 - m24 * m42;
            float c2243 = m22 * m43 - m23 * m42;
            float c2144 = m21 * m44 - m24 * m41;
            float c2143 = m21 * m43 - m23 * m41;
            float c2142 = m21 * m42 - m22 * m41;
            result.M13 = (m12 * c2344 - m13 * c2244 + m14 * c2243) * inverseDeterminant;
            result.M23 = -(m11 * c2344 - m13 * c2144 + m14 * c2143) * inverseDeterminant;
            result.M33 = (m11 * c2244 - m12 * c2144 + m14 * c2142) * inverseDeterminant;
            result.M43 = -(m11 * c2243 - m12 * c2143 + m13 * c2142) * inverseDeterminant;

            float c2334 = m23 * m34 - m24 * m33;
            float c2234 = m22 * m34 - m24 * m32;
            float c2233 = m22 * m33 - m23 * m32;
            float c2134 = m21 * m34 - m24 * m31;
            float c2133 = m21 * m33 - m23 * m31;
            float c2132 = m21 * m32 - m22 * m31;
            result.M14 = -(m12 * c2334 - m13 * c2234 + m14 * c2233) * inverseDeterminant;
            result.M24 = (m11 * c2334 - m13 * c2134 + m14 * c2133) * inverseDeterminant;
            result.M34 = -(m11 * c2234 - m12 * c2134 + m14 * c2132) * inverseDeterminant;
            result.M44 = (m11 * c2233 - m12 * c2133 + m13 * c2132) * inverseDeterminant;
            return result;
        }

        public static Matrix Multiply(Matrix matrix1, Matrix matrix2)
        {
            Matrix result;
            result.M11 = matrix1.M11 * matrix2.M11 + matrix1.M12 * matrix2.M21 + matrix1.M13 * matrix2.M31 + matrix1.M14 * matrix2.M41;
            result.M12 = matrix1.M11 * matrix2.M12 + matrix1.M12 * matrix2.M22 + matrix1.M13 * matrix2.M32 + matrix1.M14 * matrix2.M42;
            result.M13 = matrix1.M11 * matrix2.M13 + matrix1.M12 * matrix2.M23 + matrix1.M13 * matrix2.M33 + matrix1.M14 * matrix2.M43;
            result.M14 = matrix1.M11 * matrix2.M14 + matrix1.M12 * matrix2.M24 + matrix1.M13 * matrix2.M34 + matrix1.M14 * matrix2.M44;
            result.M21 = matrix1.M21 * matrix2.M11 + matrix1.M22 * matrix2.M21 + matrix1.M23 * matrix2.M31 + matrix1.M24 * matrix2.M41;
            result.M22 = matrix1.M21 * matrix2.M12 + matrix1.M22 * matrix2.M22 + matrix1.M23 * matrix2.M32 + matrix1.M24 * matrix2.M42;
            result.M23 = matrix1.M21 * matrix2.M13 + matrix1.M22 * matrix2.M23 + matrix1.M23 * matrix2.M33 + matrix1.M24 * matrix2.M43;
            result.M24 = matrix1.M21 * matrix2.M14 + matrix1.M22 * matrix2.M24 + matrix1.M23 * matrix2.M34 + matrix1.M24 * matrix2.M44;
            result.M31 = matrix1.M31 * matrix2.M11 + matrix1.M32 * matrix2.M21 + matrix1.M33 * matrix2.M31 + matrix1.M34 * matrix2.M41;
            result.M32 = matrix1.M31 * matrix2.M12 + matrix1.M32 * matrix2.M22 + matrix1.M33 * matrix2.M32 + matrix1.M34 * matrix2.M42;
            result.M33 = matrix1.M31 * matrix2.M13 + matrix1.M32 * matrix2.M23 + matrix1.M33 * matrix2.M33 + matrix1.M34 * matrix2.M43;
            result.M34 = matrix1.M31 * matrix2.M14 + matrix1.M32 * matrix2.M24 + matrix1.M33 * matrix2.M34 + matrix1.M34 * matrix2.M44;
            result.M41 = matrix1.M41 * matrix2.M11 + matrix1.M42 * matrix2.M21 + matrix1.M43 * matrix2.M31 + matrix1.M44 * matrix2.M41;
            result.M42 = matrix1.M41 * matrix2.M12 + matrix1.M42 * matrix2.M22 + matrix1.M43 * matrix2.M32 + matrix1.M44 * matrix2.M42;
            result.M43 = matrix1.M41 * matrix2.M13 + matrix1.M42 * matrix2.M23 + matrix1.M43 * matrix2.M33 + matrix1.M44 * matrix2.M43;
            result.M44 = matrix1.M41 * matrix2.M14 + matrix1.M42 * matrix2.M24 + matrix1.M43 * matrix2.M34 + matrix1.M44 * matrix2.M44;
            return result;
        }

        public static Matrix operator *(Matrix matrix1, Matrix matrix2) => Multiply(matrix1, matrix2);

        public static bool operator ==(Matrix matrix1, Matrix matrix2)
        {
            return matrix1.M11 == matrix2.M11 && matrix1.M12 == matrix2.M12 && matrix1.M13 == matrix2.M13 && matrix1.M14 == matrix2.M14
                && matrix1.M21 == matrix2.M21 && matrix1.M22 == matrix2.M22 && matrix1.M23 == matrix2.M23 && matrix1.M24 == matrix2.M24
                && matrix1.M31 == matrix2.M31 && matrix1.M32 == matrix2.M32 && matrix1.M33 == matrix2.M33 && matrix1.M34 == matrix2.M34
                && matrix1.M41 == matrix2.M41 && matrix1.M42 == matrix2.M42 && matrix1.M43 == matrix2.M43 && matrix1.M44 == matrix2.M44;
        }

        public static bool operator !=(Matrix matrix1, Matrix matrix2) => !(matrix1 == matrix2);

        public bool Equals(Matrix other) => this == other;
        public override bool Equals(object obj) => obj is Matrix other && this == other;
        public override int GetHashCode()
        {
            return M11.GetHashCode() + M12.GetHashCode() + M13.GetHashCode() + M14.GetHashCode()
                 + M21.GetHashCode() + M22.GetHashCode() + M23.GetHashCode() + M24.GetHashCode()
                 + M31.GetHashCode() + M32.GetHashCode() + M33.GetHashCode() + M34.GetHashCode()
                 + M41.GetHashCode() + M42.GetHashCode() + M43.GetHashCode() + M44.GetHashCode();
        }

        public override string ToString()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            return "{ " + string.Format(culture, "{{M11:{0} M12:{1} M13:{2} M14:{3}}} ", M11, M12, M13, M14)
                        + string.Format(culture, "{{M21:{0} M22:{1} M23:{2} M24:{3}}} ", M21, M22, M23, M24)
                        + string.Format(culture, "{{M31:{0} M32:{1} M33:{2} M34:{3}}} ", M31, M32, M33, M34)
                        + string.Format(culture, "{{M41:{0} M42:{1} M43:{2} M44:{3}}}", M41, M42, M43, M44) + " }";
        }
    }
}
