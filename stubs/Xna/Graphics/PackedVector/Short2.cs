// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Graphics.PackedVector.Short2 (two signed 16-bit values); see README.md.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework.Graphics.PackedVector
{
    [Serializable]
    public struct Short2 : IEquatable<Short2>
    {
        // X in the low 16 bits, Y in the high 16 bits.
        private uint packedValue;

        public Short2(float x, float y)
        {
            packedValue = Pack(x, y);
        }

        public uint PackedValue
        {
            get { return packedValue; }
            set { packedValue = value; }
        }

        public Vector2 ToVector2()
        {
            return new Vector2((short)(packedValue & 0xFFFF), (short)(packedValue >> 16));
        }

        public static bool operator ==(Short2 a, Short2 b)
        {
            return a.packedValue == b.packedValue;
        }

        public static bool operator !=(Short2 a, Short2 b)
        {
            return a.packedValue != b.packedValue;
        }

        public bool Equals(Short2 other)
        {
            return packedValue == other.packedValue;
        }

        public override bool Equals(object obj)
        {
            return obj is Short2 && Equals((Short2)obj);
        }

        public override int GetHashCode()
        {
            return packedValue.GetHashCode();
        }

        public override string ToString()
        {
            return packedValue.ToString("X8", CultureInfo.InvariantCulture);
        }

        private static uint Pack(float x, float y)
        {
            return (PackComponent(x) & 0xFFFF) | (PackComponent(y) << 16);
        }

        private static uint PackComponent(float value)
        {
            float v = value > 32767f ? 32767f : (value < -32768f ? -32768f : value);
            return (uint)(ushort)(short)Math.Round(v, MidpointRounding.AwayFromZero);
        }
    }
}
