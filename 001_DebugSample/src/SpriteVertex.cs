/*
 * Describes a custom vertex layout of packed texture, position, normal, colour and depth data,
 * with a shared VertexDeclaration built once in the static constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Graphics.PackedVector;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The sequential layout keeps the fields in declared order to match the byte offsets in
/// Declaration: 4 + 12 + 12 + 4 bytes place Depth at 32, giving a 36-byte vertex.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct SpriteVertex
{
    public Short2 TexCoord;
    public Vector3 Position;
    public Vector3 Normal;
    public Color Tint;
    public float Depth;
    public static readonly VertexDeclaration Declaration;
    static SpriteVertex()
    {
        VertexElement[] elements = new VertexElement[] { new VertexElement(0, VertexElementFormat.Short2, VertexElementUsage.Position, 0), new VertexElement(4, VertexElementFormat.Vector3, VertexElementUsage.Position, 1), new VertexElement(0x10, VertexElementFormat.Vector3, VertexElementUsage.Normal, 0), new VertexElement(0x1c, VertexElementFormat.Color, VertexElementUsage.Color, 0), new VertexElement(0x20, VertexElementFormat.Single, VertexElementUsage.TextureCoordinate, 0) };
        Declaration = new VertexDeclaration(elements);
    }
}
