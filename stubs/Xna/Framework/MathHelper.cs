// Stand-in for XNA 4.0's Microsoft.Xna.Framework.MathHelper (real math); see README.md.
using System;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float PiOver2 = (float)(Math.PI / 2.0);
        public const float PiOver4 = (float)(Math.PI / 4.0);
        public const float TwoPi = (float)(Math.PI * 2.0);

        public static float ToRadians(float degrees)
        {
            return degrees * (Pi / 180f);
        }

        public static float ToDegrees(float radians)
        {
            return radians * (180f / Pi);
        }

        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        public static float Clamp(float value, float min, float max)
        {
            value = value > max ? max : value;
            value = value < min ? min : value;
            return value;
        }

        public static float SmoothStep(float value1, float value2, float amount)
        {
            float t = Clamp(amount, 0f, 1f);
            return Hermite(value1, 0f, value2, 0f, t);
        }

        public static float Hermite(float value1, float tangent1, float value2, float tangent2, float amount)
        {
            float s = amount;
            float s2 = s * s;
            float s3 = s2 * s;
            float h1 = 2f * s3 - 3f * s2 + 1f;
            float h2 = -2f * s3 + 3f * s2;
            float h3 = s3 - 2f * s2 + s;
            float h4 = s3 - s2;
            return value1 * h1 + value2 * h2 + tangent1 * h3 + tangent2 * h4;
        }

        public static float CatmullRom(float value1, float value2, float value3, float value4, float amount)
        {
            float a2 = amount * amount;
            float a3 = a2 * amount;
            return 0.5f * (2f * value2
                + (-value1 + value3) * amount
                + (2f * value1 - 5f * value2 + 4f * value3 - value4) * a2
                + (-value1 + 3f * value2 - 3f * value3 + value4) * a3);
        }

    }
}
