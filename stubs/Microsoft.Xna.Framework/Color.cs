// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Color
// (premultiplied-alpha RGBA, packed as ABGR; named colours as XNA, Transparent is 0,0,0,0).
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct Color : IEquatable<Color>
    {
        /// <summary>
        /// R, G, B and A are plain fields here, while XNA's Color exposes them as properties over
        /// its packed value.
        /// </summary>
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        public Color(int r, int g, int b)
            : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a)
        {
            R = ClampToByte(r);
            G = ClampToByte(g);
            B = ClampToByte(b);
            A = ClampToByte(a);
        }

        public Color(float r, float g, float b)
            : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            R = PackUNorm(r);
            G = PackUNorm(g);
            B = PackUNorm(b);
            A = PackUNorm(a);
        }

        public Color(Vector3 vector)
            : this(vector.X, vector.Y, vector.Z, 1f)
        {
        }

        /// <summary>
        /// Read-only here, unlike XNA, where PackedValue can also be set to replace all four
        /// channels at once.
        /// </summary>
        public uint PackedValue => (uint)(R | G << 8 | B << 16 | A << 24);

        public Vector3 ToVector3() => new Vector3(R / 255f, G / 255f, B / 255f);

        public static Color FromNonPremultiplied(int r, int g, int b, int a)
        {
            return new Color((int)((long)r * a / 255L), (int)((long)g * a / 255L), (int)((long)b * a / 255L), a);
        }

        /// <summary>As XNA: the amount is clamped to 0..1 and taken in 1/65536 steps, each channel in integers.</summary>
        public static Color Lerp(Color value1, Color value2, float amount)
        {
            int step = (int)ClampAndRound(amount * 65536f, 0f, 65536f);
            Color result;
            result.R = (byte)(value1.R + ((value2.R - value1.R) * step >> 16));
            result.G = (byte)(value1.G + ((value2.G - value1.G) * step >> 16));
            result.B = (byte)(value1.B + ((value2.B - value1.B) * step >> 16));
            result.A = (byte)(value1.A + ((value2.A - value1.A) * step >> 16));
            return result;
        }

        public static bool operator ==(Color a, Color b) => a.PackedValue == b.PackedValue;
        public static bool operator !=(Color a, Color b) => a.PackedValue != b.PackedValue;

        public bool Equals(Color other) => PackedValue == other.PackedValue;
        public override bool Equals(object obj) => obj is Color other && Equals(other);
        public override int GetHashCode() => PackedValue.GetHashCode();

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{R:{0} G:{1} B:{2} A:{3}}}", R, G, B, A);
        }

        private static byte ClampToByte(int value) => (byte)(value < 0 ? 0 : value > 255 ? 255 : value);

        private static byte PackUNorm(float value) => (byte)ClampAndRound(value * 255f, 0f, 255f);

        private static double ClampAndRound(float value, float min, float max)
        {
            if (float.IsNaN(value))
                return 0.0;
            if (float.IsInfinity(value))
                return float.IsNegativeInfinity(value) ? min : max;
            if (value < min)
                return min;
            if (value > max)
                return max;
            return Math.Round(value);
        }

        public static Color Transparent => new Color(0, 0, 0, 0);
        public static Color AliceBlue => new Color(240, 248, 255);
        public static Color Black => new Color(0, 0, 0);
        public static Color Blue => new Color(0, 0, 255);
        public static Color Brown => new Color(165, 42, 42);
        public static Color CornflowerBlue => new Color(100, 149, 237);
        public static Color DarkBlue => new Color(0, 0, 139);
        public static Color DarkGray => new Color(169, 169, 169);
        public static Color DarkGreen => new Color(0, 100, 0);
        public static Color DimGray => new Color(105, 105, 105);
        public static Color Gainsboro => new Color(220, 220, 220);
        public static Color GhostWhite => new Color(248, 248, 255);
        public static Color Gray => new Color(128, 128, 128);
        public static Color Green => new Color(0, 128, 0);
        public static Color HotPink => new Color(255, 105, 180);
        public static Color LightBlue => new Color(173, 216, 230);
        public static Color LightGray => new Color(211, 211, 211);
        public static Color LightPink => new Color(255, 182, 193);
        public static Color LightSalmon => new Color(255, 160, 122);
        public static Color NavajoWhite => new Color(255, 222, 173);
        public static Color Orange => new Color(255, 165, 0);
        public static Color Pink => new Color(255, 192, 203);
        public static Color Purple => new Color(128, 0, 128);
        public static Color Red => new Color(255, 0, 0);
        public static Color Silver => new Color(192, 192, 192);
        public static Color White => new Color(255, 255, 255);
        public static Color WhiteSmoke => new Color(245, 245, 245);
        public static Color Yellow => new Color(255, 255, 0);
    }
}
