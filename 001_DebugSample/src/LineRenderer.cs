using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Holds size line segments as pairs of coloured vertices, with vertex 2n and 2n+1 forming line n.
/// </summary>
public sealed class LineRenderer
{
    int size;
    VertexDeclaration vertexDecl; 
    VertexBuffer vertexBuf;

    public VertexPositionColor[] Vertices;

    /// <summary>
    /// calcLength counts lines, not vertices. For example, 100 lines gives 200 vertices. The
    /// graphics device must already exist.
    /// </summary>
    public LineRenderer(int calcLength)
    {
        size = calcLength;	
        vertexDecl = null;
        vertexBuf = null;

        //we allocate memory here to hold the verticies
        Vertices = new VertexPositionColor[calcLength*2];

        //our vertex declaration
        vertexDecl = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());

        //we allocate memory for the vertex buffer here
        vertexBuf = new VertexBuffer(MainGame2.GraphicsManager.GraphicsDevice, vertexDecl, calcLength * 2, BufferUsage.None);
    }

    //Once we send the new values here, it quickly puts
    //them in the graphics card's memory.
    //This copies our vertex array to the buffer, overwritting
    //the previous values. 
    //so don't store data in the buffer, or else it's gone.
    public void Upload()
    {
        vertexBuf.SetData(Vertices);
    }

    public void Draw(BasicEffect effect)
    {
        MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(vertexBuf);

        effect.TextureEnabled = false;

        foreach (EffectPass effectPass in effect.CurrentTechnique.Passes)
        {
            effectPass.Apply();
            // DrawUserPrimitives reads the Vertices array itself, so changes to the array show up
            // here even without Upload. size is the number of lines.
            MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList,
                Vertices, 
                0, 
                size, 
                vertexDecl);
        }
    }
}
