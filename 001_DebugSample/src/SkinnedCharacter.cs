/*
 * Drives one skinned model through an AnimationPlayer and keeps its world-space collision shapes.
 * Model must be set before LoadSkinning, which creates Player; ResizeBuffers then sizes every
 * transform array to the bind pose and copies the collision spheres for SetIndex. Once per frame,
 * Update turns the heading, advances the clip, adds root motion to Displacement, builds world and
 * skin transforms, and finally moves the spheres. The draw methods, CollidesWith and
 * DrawCollisionSpheres read what the latest Update produced, together with the camera and lighting
 * in MainGame2.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using System;

public sealed class SkinnedCharacter
{
    public Model Model;
    public AnimationPlayer Player;
    public SkinningData SkinningData;
    public int TargetAnimation;
    public int CurrentAnimation;
    public int AnimationFrame;
    public int FrameCount;
    public Vector3 Position = Vector3.Zero;
    public Vector3 Displacement = Vector3.Zero;
    public float Heading;
    public float TargetHeading;
    /// <summary>
    /// Either 1 or -1 in the shown code; it multiplies the root bone's X translation so that root
    /// motion follows the facing side.
    /// </summary>
    public int FacingDirection = 1;
    public int Stance;
    public int Mode;
    public int Level;
    public ActionKind Action;
    public MoveKind Movement;
    public AttackKind Attack;
    public SkinnedSphere[] Spheres;
    public BoundingSphere[] BoundingSpheres;
    public bool IsGrounded;
    public int TurnTimer;
    public bool IsJumping;
    public int Cooldown;
    public Matrix[] BoneTransforms;
    public Matrix[] NextBoneTransforms;
    public Matrix[] SkinTransforms;
    public Vector3 PreviousRoot = Vector3.Zero;
    public Vector3 RootMotion = Vector3.Zero;
    public int SetIndex = 1;
    public Vector3 RootVelocity = Vector3.Zero;
    public Vector3[] Corners = new Vector3[0x18];

    public SkinnedCharacter()
    {
    }

    public void LoadSkinning()
    {
        // Must run before ResizeBuffers and Update, because both of them use Player.
        this.SkinningData = this.Model.Tag as SkinningData;
        this.Player = new AnimationPlayer(this.SkinningData);
    }

    public void ResetState()
    {
        // Heading and TargetHeading both start at 180, so Update's turn step does nothing until
        // TargetHeading is changed.
        this.TargetAnimation = 1;
        this.CurrentAnimation = 1;
        this.AnimationFrame = 0;
        this.TurnTimer = 0;
        this.IsGrounded = false;
        this.FrameCount = 0;
        this.Position = Vector3.Zero;
        this.Position.Y = 15f;
        this.Heading = 180f;
        this.TargetHeading = 180f;
        this.FacingDirection = -1;
        this.Stance = 0;
        this.Action = 0;
        this.Movement = 0;
        this.Attack = 0;
        this.Mode = 0;
        this.Cooldown = 0;
    }

    public void ResizeBuffers()
    {
        this.SkinningData = this.Model.Tag as SkinningData;
        if (this.SkinningData == null)
        {
            // The exception's message comes from StringResolver and is raised when Model.Tag does
            // not hold SkinningData.
            throw new InvalidOperationException(StringResolver.DecodeString(1182607637));
        }
        // Every transform array, including the player's own, is sized to one matrix per bind-pose
        // bone, so the CopyTo calls in Update fit. Array.Resize allocates an array when the field
        // is null and keeps existing entries when it is not.
        Array.Resize<Matrix>(ref this.BoneTransforms, this.SkinningData.BindPose.Count);
        Array.Resize<Matrix>(ref this.NextBoneTransforms, this.SkinningData.BindPose.Count);
        Array.Resize<Matrix>(ref this.SkinTransforms, this.SkinningData.BindPose.Count);
        this.Player.skinningDataValue = this.SkinningData;
        Array.Resize<Matrix>(ref this.Player.boneTransforms, this.SkinningData.BindPose.Count);
        Array.Resize<Matrix>(ref this.Player.worldTransforms, this.SkinningData.BindPose.Count);
        Array.Resize<Matrix>(ref this.Player.skinTransforms, this.SkinningData.BindPose.Count);
        Array.Resize<Matrix>(ref this.Player.nextboneTransforms, this.SkinningData.BindPose.Count);
        this.TargetAnimation = 1;
        this.CurrentAnimation = 1;
        this.AnimationFrame = 0;
        // Spheres and BoundingSpheres get the same length as the chosen set, so index i in one
        // always matches index i in the other.
        Array.Resize<SkinnedSphere>(ref this.Spheres, MainGame2.SphereSets[this.SetIndex].Length);
        Array.Copy(MainGame2.SphereSets[this.SetIndex], this.Spheres, MainGame2.SphereSets[this.SetIndex].Length);
        Array.Resize<BoundingSphere>(ref this.BoundingSpheres, this.Spheres.Length);
    }

    public void Update()
    {
        this.FrameCount++;
        // Externally set velocity is added before root motion, and Position is not changed by
        // Update.
        this.Displacement += this.RootVelocity;
        // Turning happens only while TurnTimer is above zero, and TurnTimer is not decremented
        // here. Reaching 360 snaps both angles to zero. With a 12-degree step, turning from
        // Heading 0 to TargetHeading 180 takes 15 frames.
        if (this.TurnTimer > 0)
        {
            if (this.Heading >= 360f)
            {
                this.Heading = 0f;
                this.TargetHeading = 0f;
            }
            if (this.SetIndex != 0x12)
            {
                if (this.TargetHeading > this.Heading)
                {
                    this.Heading += 12f;
                }
                if (this.TargetHeading < this.Heading)
                {
                    this.Heading -= 12f;
                }
            }
            else
            {
                // When SetIndex is 0x12, the character turns 3 degrees per frame instead of 12.
                if (this.TargetHeading > this.Heading)
                {
                    this.Heading += 3f;
                }
                if (this.TargetHeading < this.Heading)
                {
                    this.Heading -= 3f;
                }
            }
        }
        // Saving the root before the player advances makes RootMotion minus PreviousRoot equal to
        // this frame's root delta.
        this.PreviousRoot = this.RootMotion;
        // Advances the clip by the shared frame time and then copies bones into the local buffer.
        // That buffer must already have the bind-pose length from ResizeBuffers.
        this.Player.UpdateBoneTransforms(MainGame2.FrameTime, true);
        this.Player.GetBoneTransforms().CopyTo(this.BoneTransforms, 0);
        // While a blend is running (currentblendframe below blendframe), the incoming clip's bones
        // are copied too, and root X is taken from them.
        if (this.Player.currentblendframe < this.Player.blendframe)
        {
            this.Player.GetNextBoneTransforms().CopyTo(this.NextBoneTransforms, 0);
        }
        if (this.Player.currentblendframe < this.Player.blendframe)
        {
            // Root X is bone 0's X translation times FacingDirection times 0.2; for example, a
            // translation of 10 while facing -1 gives -2. Without a blend and without transX set
            // to 1, RootMotion.X keeps the value it already had.
            this.RootMotion.X = ((this.NextBoneTransforms[0].Translation.X * this.FacingDirection) * 0.2f);
        }
        else if (this.Player.transX == 1)
        {
            this.RootMotion.X = ((this.BoneTransforms[0].Translation.X * this.FacingDirection) * 0.2f);
        }
        // On frame 1 of the current clip, or of the incoming clip during a blend, PreviousRoot is
        // set equal to RootMotion. The delta is then zero, so a clip's first frame adds no
        // displacement from the previous root position.
        if (this.Player.currentFrame == 1f)
        {
            this.PreviousRoot = this.RootMotion;
        }
        if ((this.Player.NextFrame == 1f) && (this.Player.currentblendframe < this.Player.blendframe))
        {
            this.PreviousRoot = this.RootMotion;
        }
        this.Displacement += this.RootMotion - this.PreviousRoot;
        Vector3 position = this.Position;
        // The world matrix rotates about Y by Heading degrees and then moves to Position's X and
        // Y, with Z fixed at 0.
        this.Player.UpdateWorldTransforms((Matrix.Identity * Matrix.CreateRotationY(MathHelper.ToRadians(this.Heading))) * Matrix.CreateTranslation(position.X, position.Y, 0f), this.BoneTransforms, MainGame2.FrameTime);
        this.Player.UpdateSkinTransforms();
        this.SkinTransforms = this.Player.GetSkinTransforms();
        // Runs last because it reads the world transforms that UpdateWorldTransforms has just
        // produced.
        this.UpdateSpheres();
    }

    public void StartAnimation(int actionNumber)
    {
        if (this.Player.transY == 1)
        {
            // When the player's transY is 1, bone 1's Y offset is folded into Displacement, and
            // Position, RootMotion and PreviousRoot are all snapped to it. blendframe is zeroed;
            // Update compares it with currentblendframe to decide whether blending is running.
            this.Displacement.Y += this.BoneTransforms[1].Translation.Y;
            this.Position = this.Displacement;
            this.RootMotion = this.Displacement;
            this.PreviousRoot = this.Displacement;
            this.Player.blendframe = 0;
        }
        this.Action = ActionKind.Active;
        // Only TargetAnimation is set here; CurrentAnimation is left for other code to update.
        this.TargetAnimation = actionNumber;
        this.AnimationFrame = 0;
        this.RootVelocity = Vector3.Zero;
        this.IsJumping = false;
    }

    public void DrawSkinned()
    {
        // Every effect on every mesh receives the shared camera, shadow, light and fog values plus
        // this character's skin palette, so Update must run first to supply current
        // SkinTransforms.
        foreach (ModelMesh mesh in this.Model.Meshes)
        {
            foreach (Effect effect in mesh.Effects)
            {
                effect.Parameters[StringResolver.DecodeString(1182607691)].SetValue(false);
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182615152)].SetValue(MainGame2.ProjectionMatrix);
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(MainGame2.ShadowMatrix);
                effect.Parameters[StringResolver.DecodeString(1182607698)].SetValue(this.SkinTransforms);
                effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.Lighting.CharacterLights[0].pos);
                effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.Lighting.CharacterLights[0].color);
                effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.Lighting.CharacterLights[1].pos);
                effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.Lighting.CharacterLights[1].color);
                effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.AmbientColor);
                effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.CameraTween.Current);
                effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.Lighting.FogRange);
                effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.Lighting.HeightFogRange);
                effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.Lighting.FogColor);
                effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.Lighting.HeightFogColor);
                effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.Lighting.HemiSkyColor.color);
                effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.Lighting.HemiGroundColor.color);
                effect.Parameters[StringResolver.DecodeString(1182607710)].SetValue(MainGame2.Lighting.RimColor);
                effect.Parameters[StringResolver.DecodeString(1182607727)].SetValue(new Vector4(MainGame2.Lighting.SunLight.pos, 0f));
                effect.Parameters[StringResolver.DecodeString(1182607753)].SetValue(MainGame2.Lighting.ShadowBias);
                effect.Parameters[StringResolver.DecodeString(1182607768)].SetValue(MainGame2.Lighting.ShadowMap);
            }
            mesh.Draw();
        }
        // The collision overlay is drawn after the meshes, and only while MainGame2.ShowCollision
        // is set.
        if (MainGame2.ShowCollision)
        {
            this.DrawCollisionSpheres(MainGame2.ViewMatrix, MainGame2.ProjectionMatrix);
        }
    }

    public void DrawParts()
    {
        // Ignores each part's own effect: the part's buffers are bound by hand and drawn with pass
        // 0 of the shared DepthEffect, and only its bone palette is set.
        foreach (ModelMesh mesh in this.Model.Meshes)
        {
            foreach (ModelMeshPart part in mesh.MeshParts)
            {
                Effect effect = part.Effect;
                MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(part.VertexBuffer, part.VertexOffset);
                MainGame2.GraphicsManager.GraphicsDevice.Indices = part.IndexBuffer;
                MainGame2.DepthEffect.Parameters[StringResolver.DecodeString(1182607698)].SetValue(this.SkinTransforms);
                MainGame2.DepthEffect.CurrentTechnique.Passes[0].Apply();
                // baseVertex is 0 because SetVertexBuffer has already applied the part's
                // VertexOffset.
                MainGame2.GraphicsManager.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, part.NumVertices, part.StartIndex, part.PrimitiveCount);
            }
        }
    }

    public void DrawPartsDepth()
    {
        // Runs the same steps as DrawParts: bind each part's buffers, set the palette on
        // DepthEffect and draw with pass 0.
        foreach (ModelMesh mesh in this.Model.Meshes)
        {
            foreach (ModelMeshPart part in mesh.MeshParts)
            {
                Effect effect = part.Effect;
                MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(part.VertexBuffer, part.VertexOffset);
                MainGame2.GraphicsManager.GraphicsDevice.Indices = part.IndexBuffer;
                MainGame2.DepthEffect.Parameters[StringResolver.DecodeString(1182607698)].SetValue(this.SkinTransforms);
                MainGame2.DepthEffect.CurrentTechnique.Passes[0].Apply();
                MainGame2.GraphicsManager.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, part.NumVertices, part.StartIndex, part.PrimitiveCount);
            }
        }
    }

    /// <summary>
    /// Tests point against the capsule from sphere id's center to CapsuleTargetPosNow, with both
    /// radii summed. UpdateSpheres must have run this frame.
    /// </summary>
    public bool CollidesWith(int id, Vector3 point, float radius)
    {
        return MainGame2.CapsuleIntersects(point, this.BoundingSpheres[id].Center, this.Spheres[id].CapsuleTargetPosNow, this.BoundingSpheres[id].Radius + radius);
    }

    public void UpdateSpheres()
    {
        // This overwrites the shared MainGame2.WorldTransforms, so afterwards it holds the world
        // transforms of whichever character was updated last.
        MainGame2.WorldTransforms = this.Player.GetWorldTransforms();
        for (int index = 0; index < this.Spheres.Length; index++)
        {
            SkinnedSphere sphere = this.Spheres[index];
            Vector3 offset = sphere.Offset;
            Vector3 capsuleTargetPos = sphere.CapsuleTargetPos;
            // Each sphere is built at its local Offset and moved into world space by the world
            // matrix of the bone looked up by BoneName in SkinningData.BoneIndices.
            BoundingSphere bounds = new BoundingSphere(offset, sphere.Radius);
            int boneindex = this.SkinningData.BoneIndices[sphere.BoneName];
            this.BoundingSpheres[index] = bounds;
            this.BoundingSpheres[index] = bounds.Transform(MainGame2.WorldTransforms[boneindex]);
            // The capsule end is moved by the same bone matrix, and Rot keeps that full matrix for
            // the box colliders drawn in DrawCollisionSpheres.
            this.Spheres[index].CapsuleTargetPosNow = Vector3.Transform(capsuleTargetPos, MainGame2.WorldTransforms[boneindex]);
            this.Spheres[index].Rot = MainGame2.WorldTransforms[boneindex];
            // duration counts down once per update, and state returns to 0 when it runs out; for
            // example, a duration of 3 clears the state on the third update.
            if (this.Spheres[index].duration > 0)
            {
                SkinnedSphere[] spheres = this.Spheres;
                int slot = index;
                spheres[slot].duration--;
                if (this.Spheres[index].duration == 0)
                {
                    this.Spheres[index].state = 0;
                }
            }
        }
    }

    public void DrawCollisionSpheres(Matrix view, Matrix projection)
    {
        // Draws in wireframe and afterwards sets CullCounterClockwise, not whatever rasterizer
        // state was active before the call.
        MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = MainGame2.WireframeState;
        int i = 0;
        Color bbox_disp_color;
        // i follows the position in BoundingSpheres so that the matching Spheres entry can be
        // read; this relies on ResizeBuffers giving both arrays the same length.
        foreach (BoundingSphere sphere in this.BoundingSpheres)
        {
            bbox_disp_color = this.GetSphereColor(i);
            // CollisionType 0 draws a sphere scaled to its diameter, 1 draws a capsule to
            // CapsuleTargetPosNow, and 2 draws a box from Size and Rot. A negative state hides any
            // of them.
            if (this.Spheres[i].CollisionType == 0)
            {
                Matrix sphereWorld = (Matrix.CreateScale(sphere.Radius * 2f) * Matrix.CreateTranslation(sphere.Center));
                if (this.Spheres[i].state >= 0)
                {
                    MainGame2.DebugSphere.Draw(sphereWorld, view, projection, bbox_disp_color);
                }
            }
            if ((this.Spheres[i].CollisionType == 1) && (this.Spheres[i].state >= 0))
            {
                MainGame2.DrawCollider(Vector3.Zero, sphere.Center, this.Spheres[i].CapsuleTargetPosNow, this.Spheres[i].Radius, bbox_disp_color);
            }
            if ((this.Spheres[i].CollisionType == 2) && (this.Spheres[i].state >= 0))
            {
                MainGame2.DrawCollider(this.Spheres[i].Size, this.Spheres[i].Rot, bbox_disp_color);
            }
            i++;
        }
        MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
    }

    /// <summary>
    /// State 0 is gray, 1 white, 2 green, 3 red and 4 blue; any other value also falls back to
    /// gray.
    /// </summary>
    public Color GetSphereColor(int id)
    {
        switch (this.Spheres[id].state)
        {
            case 0:
                return Color.Gray;

            case 1:
                return Color.White;

            case 2:
                return Color.Green;

            case 3:
                return Color.Red;

            case 4:
                return Color.Blue;
        }
        return Color.Gray;
    }

    public void OnEnter()
    {
    }

    public void OnExit()
    {
    }

    public void ResetRenderStates()
    {
        // Puts back the culling, opaque blending and default depth states that the collision
        // overlay and other passes may have changed.
        MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
        MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
        MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
    }
}
