/*
 * Builds a UV sphere as indexed triangles through PrimitiveMesh's AddVertex and AddIndex, then
 * calls Build to upload it. Vertices run from the bottom pole, through tessellation-1 latitude
 * rings of 2*tessellation points each, to the top pole; the default tessellation of 16 gives
 * 2+15*32=482 vertices and 960 triangles. Normals are the unit directions before they are scaled
 * by radius.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

public sealed class SphereMesh : PrimitiveMesh
{
    public SphereMesh(GraphicsDevice device) : this(device, 1f, 0x10)
    {
    }

    public SphereMesh(GraphicsDevice device, float diameter, int tessellation)
    {
        // Throws ArgumentOutOfRangeException, with a message taken from StringResolver, for any
        // tessellation below 3.
        if (tessellation < 3)
        {
            throw new ArgumentOutOfRangeException(StringResolver.DecodeString(1182607793));
        }
        int verticalSegments = tessellation;
        int horizontalSegments = tessellation * 2;
        float radius = diameter / 2f;
        this.AddVertex(Vector3.Down * radius, Vector3.Down);
        for (int i = 0; i < (verticalSegments - 1); i++)
        {
            // Ring latitudes run from just above the south pole to just below the north pole; with
            // tessellation 16, ring 0 sits at π/16 - π/2.
            float angle = ((i + 1) * 3.1415927f) / verticalSegments - 1.5707964f;
            float dy = (float) Math.Sin((double) angle);
            float dxz = (float) Math.Cos((double) angle);
            for (int j = 0; j < horizontalSegments; j++)
            {
                float longitude = (j * 6.2831855f) / horizontalSegments;
                float dx = ((float) Math.Cos((double) longitude)) * dxz;
                float dz = ((float) Math.Sin((double) longitude)) * dxz;
                Vector3 direction = new Vector3(dx, dy, dz);
                this.AddVertex(direction * radius, direction);
            }
        }
        this.AddVertex(Vector3.Up * radius, Vector3.Up);
        for (int k = 0; k < horizontalSegments; k++)
        {
            this.AddIndex(0);
            // The bottom cap fans out from vertex 0 to ring 0, which starts at index 1, and the
            // modulo wraps the last segment back to the ring's first vertex.
            this.AddIndex((0x1 + ((k + 0x1) % horizontalSegments)));
            this.AddIndex((0x1 + k));
        }
        for (int m = 0; m < (verticalSegments - 2); m++)
        {
            for (int n = 0; n < horizontalSegments; n++)
            {
                int nextI = m + 1;
                int nextJ = (n + 1) % horizontalSegments;
                // Ring m starts at vertex 1+m*h, and each quad between rings m and m+1 is split
                // into two triangles.
                this.AddIndex((0x1 + (m * horizontalSegments)) + n);
                this.AddIndex((0x1 + (m * horizontalSegments)) + nextJ);
                this.AddIndex((0x1 + (nextI * horizontalSegments)) + n);
                this.AddIndex((0x1 + (m * horizontalSegments)) + nextJ);
                this.AddIndex((0x1 + (nextI * horizontalSegments)) + nextJ);
                this.AddIndex((0x1 + (nextI * horizontalSegments)) + n);
            }
        }
        for (int p = 0; p < horizontalSegments; p++)
        {
            // The top pole is the last vertex and the final ring ends just before it, so indices
            // are counted back from GetVertexCount()-2.
            this.AddIndex(this.GetVertexCount() - 0x1);
            this.AddIndex((this.GetVertexCount() - 0x2) - ((p + 0x1) % horizontalSegments));
            this.AddIndex((this.GetVertexCount() - 0x2) - p);
        }
        this.Build(device);
    }
}
