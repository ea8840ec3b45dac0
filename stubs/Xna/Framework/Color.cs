// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Color (packed RGBA value type); see README.md.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework
{
    [Serializable]
    public struct Color : IEquatable<Color>
    {
        // Byte order as in XNA: R in the lowest byte, then G, B, A.
        private uint packedValue;

        public Color(int r, int g, int b)
        {
            packedValue = Pack(ClampByte(r), ClampByte(g), ClampByte(b), 255u);
        }

        public Color(int r, int g, int b, int a)
        {
            packedValue = Pack(ClampByte(r), ClampByte(g), ClampByte(b), ClampByte(a));
        }

        public Color(float r, float g, float b)
        {
            packedValue = Pack(UnitToByte(r), UnitToByte(g), UnitToByte(b), 255u);
        }

        public Color(float r, float g, float b, float a)
        {
            packedValue = Pack(UnitToByte(r), UnitToByte(g), UnitToByte(b), UnitToByte(a));
        }

        public Color(Vector3 vector)
            : this(vector.X, vector.Y, vector.Z)
        {
        }

        public Color(Vector4 vector)
            : this(vector.X, vector.Y, vector.Z, vector.W)
        {
        }

        public byte R
        {
            get { return (byte)packedValue; }
            set { packedValue = (packedValue & 0xFFFFFF00u) | value; }
        }

        public byte G
        {
            get { return (byte)(packedValue >> 8); }
            set { packedValue = (packedValue & 0xFFFF00FFu) | ((uint)value << 8); }
        }

        public byte B
        {
            get { return (byte)(packedValue >> 16); }
            set { packedValue = (packedValue & 0xFF00FFFFu) | ((uint)value << 16); }
        }

        public byte A
        {
            get { return (byte)(packedValue >> 24); }
            set { packedValue = (packedValue & 0x00FFFFFFu) | ((uint)value << 24); }
        }

        public uint PackedValue
        {
            get { return packedValue; }
            set { packedValue = value; }
        }

        public static Color Transparent
        {
            get { return FromPacked(0, 0, 0, 0); }
        }

        public static Color White
        {
            get { return FromPacked(255, 255, 255, 255); }
        }

        public static Color Black
        {
            get { return FromPacked(0, 0, 0, 255); }
        }

        public static Color Red
        {
            get { return FromPacked(255, 0, 0, 255); }
        }

        public static Color Green
        {
            get { return FromPacked(0, 128, 0, 255); }
        }

        public static Color Blue
        {
            get { return FromPacked(0, 0, 255, 255); }
        }

        public static Color Gray
        {
            get { return FromPacked(128, 128, 128, 255); }
        }

        public static Color DarkSlateGray
        {
            get { return FromPacked(47, 79, 79, 255); }
        }

        public static Color MediumSpringGreen
        {
            get { return FromPacked(0, 250, 154, 255); }
        }

        public static Color Lerp(Color value1, Color value2, float amount)
        {
            Color c;
            c.packedValue = Pack(
                LerpByte(value1.R, value2.R, amount),
                LerpByte(value1.G, value2.G, amount),
                LerpByte(value1.B, value2.B, amount),
                LerpByte(value1.A, value2.A, amount));
            return c;
        }

        public static Color Multiply(Color value, float scale)
        {
            Color c;
            c.packedValue = Pack(
                ScaleByte(value.R, scale),
                ScaleByte(value.G, scale),
                ScaleByte(value.B, scale),
                ScaleByte(value.A, scale));
            return c;
        }

        public static Color operator *(Color value, float scale)
        {
            return Multiply(value, scale);
        }

        public static bool operator ==(Color a, Color b)
        {
            return a.packedValue == b.packedValue;
        }

        public static bool operator !=(Color a, Color b)
        {
            return a.packedValue != b.packedValue;
        }

        public bool Equals(Color other)
        {
            return packedValue == other.packedValue;
        }

        public override bool Equals(object obj)
        {
            return obj is Color && Equals((Color)obj);
        }

        public override int GetHashCode()
        {
            return packedValue.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentCulture, "{{R:{0} G:{1} B:{2} A:{3}}}", R, G, B, A);
        }

        private static Color FromPacked(uint r, uint g, uint b, uint a)
        {
            Color c;
            c.packedValue = Pack(r, g, b, a);
            return c;
        }

        private static uint Pack(uint r, uint g, uint b, uint a)
        {
            return r | (g << 8) | (b << 16) | (a << 24);
        }

        private static uint ClampByte(int value)
        {
            return value < 0 ? 0u : (value > 255 ? 255u : (uint)value);
        }

        private static uint UnitToByte(float value)
        {
            float v = value * 255f;
            if (!(v > 0f))
            {
                return 0u;
            }
            if (v >= 255f)
            {
                return 255u;
            }
            return (uint)(v + 0.5f);
        }

        private static uint LerpByte(byte from, byte to, float amount)
        {
            return UnitToByte((from + (to - from) * amount) / 255f);
        }

        private static uint ScaleByte(byte value, float scale)
        {
            float v = value * scale;
            if (!(v > 0f))
            {
                return 0u;
            }
            return v >= 255f ? 255u : (uint)v;
        }
    }
}
