// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Graphics.Viewport: a value type with real Project/Unproject math; see README.md.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    [Serializable]
    public struct Viewport
    {
        public Viewport(int x, int y, int width, int height)
            : this()
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            MinDepth = 0f;
            MaxDepth = 1f;
        }

        public int X { get; set; }

        public int Y { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }

        public float MinDepth { get; set; }

        public float MaxDepth { get; set; }

        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix matrix = Matrix.Multiply(Matrix.Multiply(world, view), projection);
            Vector3 vector = Vector3.Transform(source, matrix);
            float w = source.X * matrix.M14 + source.Y * matrix.M24 + source.Z * matrix.M34 + matrix.M44;
            if (!WithinEpsilon(w, 1f))
            {
                vector /= w;
            }
            vector.X = (vector.X + 1f) * 0.5f * Width + X;
            vector.Y = (-vector.Y + 1f) * 0.5f * Height + Y;
            vector.Z = vector.Z * (MaxDepth - MinDepth) + MinDepth;
            return vector;
        }

        public Vector3 Unproject(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix matrix = Matrix.Invert(Matrix.Multiply(Matrix.Multiply(world, view), projection));
            source.X = (source.X - X) / Width * 2f - 1f;
            source.Y = -((source.Y - Y) / Height * 2f - 1f);
            source.Z = (source.Z - MinDepth) / (MaxDepth - MinDepth);
            Vector3 vector = Vector3.Transform(source, matrix);
            float w = source.X * matrix.M14 + source.Y * matrix.M24 + source.Z * matrix.M34 + matrix.M44;
            if (!WithinEpsilon(w, 1f))
            {
                vector /= w;
            }
            return vector;
        }

        public override string ToString()
        {
            return "{X:" + X + " Y:" + Y + " Width:" + Width + " Height:" + Height + " MinDepth:" + MinDepth + " MaxDepth:" + MaxDepth + "}";
        }

        private static bool WithinEpsilon(float a, float b)
        {
            float d = a - b;
            return d >= -float.Epsilon && d <= float.Epsilon;
        }
    }
}
