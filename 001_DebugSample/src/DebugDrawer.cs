/*
 * Draws debug line geometry with one shared vertex-colored BasicEffect: an axis gizmo, a ground
 * grid, muzzle direction lines for the active gun, box outlines and small four-sided loops. Build
 * must run first, because it creates ColorEffect and fills the fixed-size vertex arrays and
 * buffers that the draw methods reuse. Each draw method rewrites positions in one of the shared
 * arrays, sets matrices on ColorEffect, and issues a LineList draw once per effect pass. The
 * arrays and the effect are shared fields, so one call's positions, colors and matrices stay in
 * place for the next call unless that call overwrites them.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

public sealed class DebugDrawer
{
    /// <summary>
    /// Created in Build; each draw method sets the matrices it needs on it, and any matrix a method
    /// leaves unset keeps the value from the previous draw.
    /// </summary>
    public BasicEffect ColorEffect;

    public LineRenderer Lines;

    //Buffers for the line grids
    VertexBuffer muzzleGridVertexBuffer;
    VertexBuffer primaryGridVertexBuffer;

    //Necessary Vertex Buffers for the Axis 
	VertexDeclaration axisDeclaration;
    /// <summary>
    /// Eight vertices, four line segments, matching axisVertices.
    /// </summary>
    VertexBuffer axisVertexBuffer;
    
    //Necessary Buffers for the Grid;
	VertexDeclaration gridDeclaration;
    /// <summary>
    /// Holds 44 vertices, the 22 grid lines that DrawSecondaryGrid draws.
    /// </summary>
    VertexBuffer gridVertexBuffer;

    //Necessary Buffers for the Bounding Box;
    VertexDeclaration arrowDeclaration;
    /// <summary>
    /// Sized 24 to match bboxVertices, which DrawBox fills with the 12 edges of a box.
    /// </summary>
    VertexBuffer arrowVertexBuffer;

    //Necessary Buffers for the Cone Visualization
    VertexDeclaration coneDeclaration;
    /// <summary>
    /// Holds 8 vertices, four segments, shared by DrawQuad and DrawSquare.
    /// </summary>
    VertexBuffer coneVertexBuffer;

    //Vertices for the Axis
    VertexPositionColor[] axisVertices = new VertexPositionColor[8];

    //Vertices for the Grid
    VertexPositionColor[] gridVertices = new VertexPositionColor[44];

    //Vertices for BBox
    VertexPositionColor[] bboxVertices = new VertexPositionColor[24];

    //Vertices for the Cone Visualization
    VertexPositionColor[] coneVertices = new VertexPositionColor[8];

    //Muzzle Points
    public Vector3[] ScratchPoints = new Vector3[14 * 2];

    public DebugDrawer()
    {

    }

    public struct GridCell
    {
        public Vector2 Position;
        public float Weight;
    }

    /// <summary>
    /// Static, so this single 15 by 8 array is shared by every DebugDrawer instance.
    /// </summary>
    public static GridCell[,] Cells = new GridCell[15, 8];

    public void Build(ContentManager content) 
    {
		//the basic effect we use to display the axis
		ColorEffect = new BasicEffect(MainGame2.GraphicsManager.GraphicsDevice);
		
		//enable vertex colors for the debug shapes and grid lines
		ColorEffect.VertexColorEnabled = true;

        //set up the axis vertex buffer
		axisDeclaration = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());
		axisVertexBuffer = new VertexBuffer(MainGame2.GraphicsManager.GraphicsDevice, axisDeclaration, 8, BufferUsage.None);
		
		//fill the axis vertices
        axisVertices[0] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 0.0f), Color.Red);
        axisVertices[1] = new VertexPositionColor(new Vector3(5.0f, 0.0f, 0.0f), Color.Red);
        axisVertices[2] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 0.0f), Color.Green);
        axisVertices[3] = new VertexPositionColor(new Vector3(0.0f, 5.0f, 0.0f), Color.Green);
        axisVertices[4] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 0.0f), Color.Blue);
        axisVertices[5] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 5.0f), Color.Blue);
        // The first three pairs are the X, Y and Z axes, each 5 units long from the origin in red,
        // green and blue; this fourth pair runs in white from the origin to (0, 5, 5), a diagonal
        // in the YZ plane.
        axisVertices[6] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 0.0f), Color.White);
        axisVertices[7] = new VertexPositionColor(new Vector3(0.0f, 5.0f, 5.0f), Color.White);
        axisVertexBuffer.SetData(axisVertices);

        //set up the grid vertex buffers
		gridDeclaration = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());
		gridVertexBuffer = new VertexBuffer(MainGame2.GraphicsManager.GraphicsDevice, gridDeclaration, 44, BufferUsage.None);
		// Each pass writes one line parallel to X at z = i*5 - 25 and one parallel to Z at x = i*5
		// - 25; for i = 3 that is z = -10 and x = -10. Eleven passes give lines at -25, -20, ...
		// 25, a 50-by-50 grid on y = 0.
		for(int i = 0; i < 11; i++) 
		{
		    gridVertices[i * 2] = new VertexPositionColor (new Vector3( -25.0f, 0.0f, (float)((i * 5)-25)), Color.DarkSlateGray);
            gridVertices[(i * 2) + 1] = new VertexPositionColor (new Vector3(25.0f, 0.0f, (i * 5) - 25), Color.DarkSlateGray);
            // Offset 22 places the lines parallel to Z in the second half of the array, after the
            // 11 lines parallel to X in indices 0 to 21.
            gridVertices[(i * 2) + 22] = new VertexPositionColor(new Vector3((i * 5) - 25, 0.0f, -25.0f), Color.DarkSlateGray);
            gridVertices[(i * 2) + 23] = new VertexPositionColor(new Vector3((i * 5) - 25, 0.0f, 25.0f), Color.DarkSlateGray);		    
        }
        gridVertexBuffer.SetData(gridVertices);		

        //set up the bounding box vertex buffer
        arrowDeclaration = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());
        arrowVertexBuffer = new VertexBuffer(MainGame2.GraphicsManager.GraphicsDevice, arrowDeclaration, 24, BufferUsage.None);
        // Zeroed placeholders; DrawBox rewrites all 24 positions and colors on every call before
        // drawing.
        for (int i = 0; i < 24; ++i)
        {
            bboxVertices[i] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 0.0f), Color.MediumSpringGreen);
        }
        arrowVertexBuffer.SetData(bboxVertices);

        //set up the cone vertex buffer
        coneDeclaration = new VertexDeclaration(VertexPositionColor.VertexDeclaration.GetVertexElements());
        coneVertexBuffer = new VertexBuffer(MainGame2.GraphicsManager.GraphicsDevice, coneDeclaration, 8, BufferUsage.None);
        // Only Build sets these colors; DrawQuad and DrawSquare write positions only, so both
        // always draw in white.
        for (int i = 0; i < 8; ++i)
        {
            coneVertices[i] = new VertexPositionColor(new Vector3(0.0f, 0.0f, 0.0f), Color.White);
        }        
        coneVertexBuffer.SetData(coneVertices);
    }

    public void Clear() 
    {

    }

    public void DrawRay(Vector3 v1, Vector3 v2)
    {
        // Only overwrites the first two axis vertices with a red segment from v1 to v2; nothing is
        // drawn here. That red color carries over into the ShowsGunMuzzles branch of DrawMuzzles,
        // which sets positions only.
        axisVertices[0] = new VertexPositionColor(v1, Color.Red);
        axisVertices[1] = new VertexPositionColor(v2, Color.Red);
    }

	public void ClearFrame() 
	{
       
	}

    public void EndFrame()
    {

    }

    /// <summary>
    /// Draws 1024 lines from MainGame2.VertexBufferB, so it must hold at least 2048 vertices.
    /// Nothing is drawn while DebrisCount is 0.
    /// </summary>
    public void DrawPrimaryGrid() 
	{
        // World is identity and the projection is OverlayProjectionMatrix rather than
        // ProjectionMatrix.
        ColorEffect.World = Matrix.Identity;
        ColorEffect.Projection = MainGame2.OverlayProjectionMatrix;
        ColorEffect.View = MainGame2.ViewMatrix;
        if (MainGame2.Effects.DebrisCount > 0)
        {
            MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(primaryGridVertexBuffer);
            ColorEffect.TextureEnabled = false;
            foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, MainGame2.VertexBufferB, 0, 1024);
            }
        }
    }

    public void DrawMuzzles() 
    {
        // View is not set here, so the muzzle lines use whatever View the last draw left on
        // ColorEffect.
        ColorEffect.World = MainGame2.SceneCamera.GridMatrix;
        ColorEffect.Projection = MainGame2.ProjectionMatrix;
        if (MainGame2.Effects.ParticleCount > 0)
        {
            MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(muzzleGridVertexBuffer);
            ColorEffect.TextureEnabled = false;
      
            foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // Draws 1536 lines from MainGame2.VertexBufferA, so that array must hold at least
                // 3072 vertices; nothing is drawn while ParticleCount is 0.
                MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, MainGame2.VertexBufferA, 0, 1536);
            }
        }

        if (MainGame2.Controller.IsActive)
        {
            #region RevolverObjectMuzzleLines
            // For each muzzle of the controller's gun type, a line runs from the muzzle offset to
            // a point along the muzzle's rotated X axis, with both ends carried into model space
            // by that muzzle's bone transform.
            int gunIndex = MainGame2.Controller.GunType;
            for (int i = 0; i < MainGame2.MuzzleDataList[gunIndex].muzzle.Count; i++)
            {
                int multiplier = 1;
                // For gun types where IsGun5 or IsGun6 holds, the point is UnitX times 5 instead
                // of 1 before orientation and bone transform, giving a longer line.
                if (MainGame2.GunCatalog.IsGun5(gunIndex) || MainGame2.GunCatalog.IsGun6(gunIndex))
                {
                    multiplier = 5;
                }
                Vector3 muzRotation = MainGame2.MuzzleDataList[gunIndex].muzzle[i].rotation;
                // Adding the offset before the bone transform makes both ends pass through the
                // same matrix, so the bone's translation cancels in secondpoint - firstpoint and
                // only its rotation and scale act on the direction.
                Vector3 secondpoint = MainGame2.MuzzleDataList[gunIndex].muzzle[i].offset + Vector3.Transform(Vector3.UnitX * multiplier, MainGame2.GetOrientation(muzRotation));
                secondpoint = Vector3.Transform(secondpoint, MainGame2.Controller.Model.BoneTransforms[MainGame2.MuzzleDataList[gunIndex].muzzle[i].boneIndex]);
                Vector3 firstpoint = Vector3.Transform(MainGame2.MuzzleDataList[gunIndex].muzzle[i].offset, MainGame2.Controller.Model.BoneTransforms[MainGame2.MuzzleDataList[gunIndex].muzzle[i].boneIndex]);
                axisVertices[0].Position = firstpoint;
                axisVertices[1].Position = secondpoint;

                if (i == MainGame2.Controller.SelectedMuzzle)
                {
                    // The selected muzzle is green scaled by the sine of Tick*20 degrees, which
                    // completes one cycle every 18 ticks; at Tick 3 the factor is sin 60°, about
                    // 0.87.
                    axisVertices[0].Color = new Color(0, 255, 0, 255) * (float)Math.Sin(MathHelper.ToRadians(MainGame2.Tick * 20));
                    axisVertices[1].Color = new Color(0, 255, 0, 255) * (float)Math.Sin(MathHelper.ToRadians(MainGame2.Tick * 20));
                }
                else
                {
                    axisVertices[0].Color = Color.Red;
                    axisVertices[1].Color = Color.Red;
                }
                // Drawing also writes the muzzle ray back to the controller. MuzzleOrigins and
                // MuzzleDirections are refreshed only while this branch runs, and they need at
                // least as many slots as the gun has muzzles.
                MainGame2.Controller.MuzzleOrigins[i] = firstpoint;
                MainGame2.Controller.MuzzleDirections[i] = Vector3.Normalize(secondpoint - firstpoint);

                MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(axisVertexBuffer);
                ColorEffect.TextureEnabled = false;
       
                foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    // One line from axisVertices[0] and [1], issued once per muzzle for each pass.
                    MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, axisVertices, 0, 1);
                }
            }
            #endregion
        }
        else if (MainGame2.Controller.ShowsGunMuzzles)
        {
            // The loop count comes from the MuzzleDataList entry for CurrentGuns[0].GunType, so
            // its MuzzlePoints must have at least that many entries. Each line runs from Position
            // to Position + Direction, so its length equals Direction's length, and colors stay as
            // last written to axisVertices.
            for (int i = 0; i < MainGame2.MuzzleDataList[MainGame2.GunSystem.CurrentGuns[0].GunType].muzzle.Count; i++)
            {
                axisVertices[0].Position = MainGame2.GunSystem.CurrentGuns[0].MuzzlePoints[i].Position;
                axisVertices[1].Position = MainGame2.GunSystem.CurrentGuns[0].MuzzlePoints[i].Direction + MainGame2.GunSystem.CurrentGuns[0].MuzzlePoints[i].Position;

                MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(axisVertexBuffer);
                ColorEffect.TextureEnabled = false;

                foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
                {
                    pass.Apply();
                    MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, axisVertices, 0, 1);
                }
            }
        }
    }

    public void DrawSecondaryGrid()
    {
        // Drawn only in the LAUNCH phase and only while GridEnabled is set.
        if (MainGame2.CurrentPhase == GameScene.LAUNCH && MainGame2.GridEnabled)
        {
            MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(gridVertexBuffer);
            ColorEffect.World = MainGame2.WorldMatrix;
            ColorEffect.Projection = MainGame2.ProjectionMatrix;
            ColorEffect.View = MainGame2.ViewMatrix;
            ColorEffect.TextureEnabled = false;
            foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
            {
                pass.Apply();
                // DrawPrimitives reads from the bound gridVertexBuffer; 22 lines use all 44
                // vertices written in Build.
                MainGame2.GraphicsManager.GraphicsDevice.DrawPrimitives(PrimitiveType.LineList, 0, 22);
            }
        }
    }

    public void DrawBox(BoundingBox bbox)
    {
        // Pairs 0 to 7 trace a ring through corners 0 to 3, pairs 8 to 15 a ring through corners 4
        // to 7, and pairs 16 to 23 join corner k to corner k + 4, giving the 12 box edges. This
        // needs GetCorners to list the two faces in matching order.
        Vector3[] corners = bbox.GetCorners();
        bboxVertices[0].Position = corners[0];
        bboxVertices[1].Position = corners[1];

        bboxVertices[2].Position = corners[1];
        bboxVertices[3].Position = corners[2];

        bboxVertices[4].Position = corners[2];
        bboxVertices[5].Position = corners[3];

        bboxVertices[6].Position = corners[3];
        bboxVertices[7].Position = corners[0];

        bboxVertices[8].Position = corners[4];
        bboxVertices[9].Position = corners[5];

        bboxVertices[10].Position = corners[5];
        bboxVertices[11].Position = corners[6];

        bboxVertices[12].Position = corners[6];
        bboxVertices[13].Position = corners[7];

        bboxVertices[14].Position = corners[7];
        bboxVertices[15].Position = corners[4];

        bboxVertices[16].Position = corners[0];
        bboxVertices[17].Position = corners[4];

        bboxVertices[18].Position = corners[1];
        bboxVertices[19].Position = corners[5];

        bboxVertices[20].Position = corners[2];
        bboxVertices[21].Position = corners[6];

        bboxVertices[22].Position = corners[3];
        bboxVertices[23].Position = corners[7];

        // Colors are reset on each call because the other overload may have left its own color in
        // the shared array.
        for (int i = 0; i < 24; i++)
        {
            bboxVertices[i].Color = Color.MediumSpringGreen;
        }

        MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(arrowVertexBuffer);              
        ColorEffect.World = MainGame2.WorldMatrix;
        ColorEffect.Projection = MainGame2.OverlayProjectionMatrix;
        ColorEffect.View = MainGame2.ViewMatrix;
        ColorEffect.TextureEnabled = false;

        foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
        {
            pass.Apply();
            MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, bboxVertices, 0, 12);
        }
    }

    /// <summary>
    /// Same 12 edges as the other overload, in the caller's color; that color stays in bboxVertices
    /// until the next DrawBox call.
    /// </summary>
    public void DrawBox(BoundingBox bbox, Color bbcolor)
    {
        Vector3[] corners = bbox.GetCorners();
        bboxVertices[0].Position = corners[0];
        bboxVertices[1].Position = corners[1];

        bboxVertices[2].Position = corners[1];
        bboxVertices[3].Position = corners[2];

        bboxVertices[4].Position = corners[2];
        bboxVertices[5].Position = corners[3];

        bboxVertices[6].Position = corners[3];
        bboxVertices[7].Position = corners[0];

        bboxVertices[8].Position = corners[4];
        bboxVertices[9].Position = corners[5];

        bboxVertices[10].Position = corners[5];
        bboxVertices[11].Position = corners[6];

        bboxVertices[12].Position = corners[6];
        bboxVertices[13].Position = corners[7];

        bboxVertices[14].Position = corners[7];
        bboxVertices[15].Position = corners[4];

        bboxVertices[16].Position = corners[0];
        bboxVertices[17].Position = corners[4];

        bboxVertices[18].Position = corners[1];
        bboxVertices[19].Position = corners[5];

        bboxVertices[20].Position = corners[2];
        bboxVertices[21].Position = corners[6];

        bboxVertices[22].Position = corners[3];
        bboxVertices[23].Position = corners[7];

        for (int i = 0; i < 24; i++)
        {
            bboxVertices[i].Color = bbcolor;
        }

        MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(arrowVertexBuffer);
        ColorEffect.World = MainGame2.WorldMatrix;
        ColorEffect.Projection = MainGame2.OverlayProjectionMatrix;
        ColorEffect.View = MainGame2.ViewMatrix;
        ColorEffect.TextureEnabled = false;

        foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
        {
            pass.Apply();
            MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, bboxVertices, 0, 12);
        }
    }

    public void DrawQuad(Vector3 cpoint, Vector3 v1, Vector3 v2, Vector3 v3)
    {
        // Four segments form a closed loop cpoint → v1 → v2 → v3 → cpoint.
        coneVertices[0].Position = cpoint;
        coneVertices[1].Position = v1;

        coneVertices[2].Position = v1;
        coneVertices[3].Position = v2;

        coneVertices[4].Position = v2;
        coneVertices[5].Position = v3;

        coneVertices[6].Position = v3;
        coneVertices[7].Position = cpoint;

        MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(coneVertexBuffer);
        // With XNA's row-vector matrices, WorldMatrix is applied first and GridMatrix second.
        ColorEffect.World = MainGame2.WorldMatrix * MainGame2.SceneCamera.GridMatrix;
        ColorEffect.Projection = MainGame2.ProjectionMatrix;
        ColorEffect.View = MainGame2.ViewMatrix;
        ColorEffect.TextureEnabled = false;
        foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
        {
            pass.Apply();
            MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, coneVertices, 0, 4);
        }
    }

    public void DrawSquare(Vector3 position, Vector3 normal, Vector3 scale)
    {
        // Corners of a 2-by-2 square in the XY plane centred on the origin, listed in loop order.
        Vector3 Vertex1 = new Vector3(-1.0f, -1.0f, 0.0f);
        Vector3 Vertex2 = new Vector3(1.0f, -1.0f, 0.0f);
        Vector3 Vertex3 = new Vector3(1.0f, 1.0f, 0.0f);
        Vector3 Vertex4 = new Vector3(-1.0f, 1.0f, 0.0f);

        // Scale multiplies each component before the billboard rotation; scale (2, 3, 1) turns
        // Vertex1 into (-2, -3, 0) first.
        Vertex1 = Vector3.Transform(Vertex1 * scale, MainGame2.SceneCamera.BillboardMatrix);
        Vertex2 = Vector3.Transform(Vertex2 * scale, MainGame2.SceneCamera.BillboardMatrix);
        Vertex3 = Vector3.Transform(Vertex3 * scale, MainGame2.SceneCamera.BillboardMatrix);
        Vertex4 = Vector3.Transform(Vertex4 * scale, MainGame2.SceneCamera.BillboardMatrix);

        // The position is added after the billboard transform, so the square is centred on
        // position; the loop overwrites coneVertices, which DrawQuad also uses.
        coneVertices[0].Position = position + Vertex1;
        coneVertices[1].Position = position + Vertex2;

        coneVertices[2].Position = position + Vertex2;
        coneVertices[3].Position = position + Vertex3;

        coneVertices[4].Position = position + Vertex3;
        coneVertices[5].Position = position + Vertex4;

        coneVertices[6].Position = position + Vertex4;
        coneVertices[7].Position = position + Vertex1;

        MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(coneVertexBuffer);
        ColorEffect.World = MainGame2.WorldMatrix * MainGame2.SceneCamera.GridMatrix;
        ColorEffect.Projection = MainGame2.ProjectionMatrix;
        ColorEffect.View = MainGame2.ViewMatrix;
        ColorEffect.TextureEnabled = false;
        foreach (EffectPass pass in ColorEffect.CurrentTechnique.Passes)
        {
            pass.Apply();
            MainGame2.GraphicsManager.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, coneVertices, 0, 4);
        }
    }
}
