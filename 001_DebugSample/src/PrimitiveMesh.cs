using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Primitives3D;

/// <summary>
/// Base for meshes built from vertices and indices and drawn with a lit basic effect.
/// </summary>
public abstract class PrimitiveMesh : IDisposable
{
    #region Vertex and Index Data

    private VertexBuffer vertexBuffer;
    private IndexBuffer indexBuffer;
    private BasicEffect effect;
    private List<VertexPositionNormal> vertices = new List<VertexPositionNormal>();
    private List<ushort> indices = new List<ushort>();

    #endregion

    #region Construction

    /// <summary>
    /// Constructor
    /// </summary>
    protected PrimitiveMesh()
    {
    }

    #endregion

    #region Vertex index data methods

    /// <summary>
    /// Adds a new vertex position normal to the vertex list.
    /// </summary>
    protected void AddVertex(Vector3 position, Vector3 normal)
    {
        vertices.Add(new VertexPositionNormal(position, normal));
    }

    /// <summary>
    /// Adds a new index to the index list.
    /// </summary>
    protected void AddIndex(int index)
    {
        // The index buffer holds 16-bit values, so 65535 is the largest index that fits.
        if (index > ushort.MaxValue)
            throw new ArgumentOutOfRangeException(StringResolver.DecodeString(1182607472));
        indices.Add((ushort)index);
    }

    /// <summary>
    /// Returns the number of vertices added so far.
    /// </summary>
    protected int GetVertexCount()
    {
        return vertices.Count;
    }

    /// <summary>
    /// Constructor of the vertex and index buffers
    /// </summary>
    protected void Build(GraphicsDevice graphicsDevice)
    {
        // Buffers are sized from the current lists, so every vertex and index must be added before
        // Build. DrawWith still reads the list counts, which have to keep matching the buffers.
        vertexBuffer = new VertexBuffer(graphicsDevice, typeof(VertexPositionNormal),
                                        vertices.Count, BufferUsage.None);
        vertexBuffer.SetData<VertexPositionNormal>(vertices.ToArray());

        indexBuffer = new IndexBuffer(graphicsDevice, typeof(ushort),
                                      indices.Count, BufferUsage.None);
        indexBuffer.SetData<ushort>(indices.ToArray());

        effect = new BasicEffect(graphicsDevice);
        effect.EnableDefaultLighting();
    }

    #endregion

    #region IDisposable Methods

    /// <summary>
    /// Frees the resources used by the mesh.
    /// </summary>
    ~PrimitiveMesh()
    {
        // Passing false means nothing is released from the finalizer; the buffers and effect are
        // freed only through Dispose.
        Dispose2(false);
    }

    /// <summary>
    /// Frees the resources used by the mesh.
    /// </summary>
    public void Dispose()
    {
        Dispose2(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Frees the buffers and the effect the mesh uses.
    /// </summary>
    protected virtual void Dispose2(bool disposing)
    {
        if (disposing)
        {
            if (vertexBuffer != null) vertexBuffer.Dispose();
            if (indexBuffer != null) indexBuffer.Dispose();
            if (effect != null) effect.Dispose();
        }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Draws the mesh with the given effect.
    /// </summary>
    public void DrawWith(Effect effect)
    {
        GraphicsDevice device = effect.GraphicsDevice;

        device.SetVertexBuffer(vertexBuffer);
        device.Indices = indexBuffer;
        foreach (EffectPass pass in effect.CurrentTechnique.Passes)
        {
            pass.Apply();
            // Three indices make one triangle; 14 indices draw 4 triangles and leave the last two
            // unused.
            int primitiveCount = indices.Count / 3;
            device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0,
                                         vertices.Count, 0, primitiveCount);
        }

    }

    /// <summary>
    /// Sets world, view and projection on the built-in effect, takes the
    /// transparency from the color and draws the mesh.
    /// </summary>
    public void Draw(Matrix world, Matrix view, Matrix projection,
                     Color color)
    {
        // The effect is created in Build, so calling Draw before Build throws a
        // NullReferenceException here.
        effect.World = world;
        effect.View = view;
        effect.Projection = projection;
        // Only the alpha of color is used; diffuse and ambient stay fixed at (0,1,1).
        effect.DiffuseColor = new Vector3(0, 1, 1);
        effect.AmbientLightColor = new Vector3(0, 1, 1);
        // An A of 128 gives an Alpha of about 0.502 and selects alpha blending below.
        effect.Alpha = color.A / 255.0f;

        GraphicsDevice device = effect.GraphicsDevice;
        // Set on every draw so depth testing does not depend on the state the previous draw left.
        device.DepthStencilState = DepthStencilState.Default;

        if (color.A < 255)
            device.BlendState = BlendState.AlphaBlend;
        else
            device.BlendState = BlendState.Opaque;

        DrawWith(effect);
    }

    #endregion
}
