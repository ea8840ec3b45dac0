/*
 * Animates and draws one rigid model and its debug collision shapes. LoadModel takes the clip
 * stored under a fixed key in the model's ModelData tag and copies the sphere set for its kind.
 * Play switches clips, and for some kinds it first captures the current pose. Advance runs each
 * update: it restarts a finished clip according to PlayMode, steps the player, and refreshes the
 * spheres. Draw copies the player's pose into the shared MainGame2.AnimatedModelBones, records
 * each mesh's bone-chain matrix in BoneWorld, and sets the shader parameters. UpdateSpheres places
 * the spheres from those BoneWorld matrices, so the spheres follow the most recent Draw.
 */
using CustomModelAnimation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SkinnedModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

    /// <summary>
    /// One instance per animated model. ModelKind decides both the per-kind sphere set and many
    /// branches in Play and Draw.
    /// </summary>
    public sealed class AnimatedModel
    {
        /// <summary>
        /// Set by Play and LoadModel. Cleared only by OnClipCompleted or Reset, and Advance reads
        /// it to decide whether to restart the clip.
        /// </summary>
        public bool IsPlaying;
        /// <summary>
        /// False when the model's tag has no clip under the clip key. Advance never restarts a clip
        /// while this is false.
        /// </summary>
        public bool HasClip;
        /// <summary>
        /// Advance acts on modes 0, 2 and 3 once a clip has completed. Any other value leaves the
        /// clip stopped.
        /// </summary>
        public int PlayMode;
        /// <summary>
        /// Advance steps the player once when this is 1 or less, twice when it is 2, and three
        /// times when it is 3 or more.
        /// </summary>
        public int RepeatCount;
        /// <summary>
        /// One matrix per mesh, in Asset.Meshes order, filled by Draw. UpdateSpheres indexes it
        /// with a sphere's BoneNumber.
        /// </summary>
        public Matrix[] BoneWorld;
        /// <summary>
        /// Holds the pose captured from the outgoing Player in Play, taken just before a new Player
        /// replaces it.
        /// </summary>
        public Matrix[] BoneTransforms;
        public Model Asset;
        public RigidAnimationPlayer Player;
        public RigidAnimationPlayer SecondaryPlayer;
        public ModelAnimationClip CurrentClip;
        public bool Paused;
        /// <summary>
        /// Index into MainGame2.SphereSets and MainGame2.VariantClips, and the key for the
        /// kind-specific branches in Play and Draw.
        /// </summary>
        public int ModelKind;
        /// <summary>
        /// Per-model copy of the kind's sphere definitions. WorldSpheres keeps the same length and
        /// holds the transformed spheres.
        /// </summary>
        public SkinnedSphere[] Spheres;
        public BoundingSphere[] WorldSpheres;
        public int BlendFrames;
        /// <summary>
        /// In PlayMode 3, Advance passes this to Play as the variant to restart.
        /// </summary>
        public int StartFrame;
        public int ActiveVariant;

        /// <summary>
        /// Both matrix arrays hold 55 entries and start as identity. Until Draw runs, UpdateSpheres
        /// therefore places every sphere at its local offset.
        /// </summary>
        public AnimatedModel()
        {
            this.HasClip = false;
            this.Paused = false;
            this.PlayMode = 0;
            this.RepeatCount = 1;
            this.BoneWorld = new Matrix[0x37];
            this.BoneTransforms = new Matrix[0x37];
            this.StartFrame = 0;
            for (int i = 0; i < 0x37; i++)
            {
                this.BoneWorld[i] = Matrix.Identity;
                this.BoneTransforms[i] = Matrix.Identity;
            }
        }

        /// <summary>
        /// Returns only the playback flags and counters to their defaults. Asset, Player,
        /// CurrentClip, ModelKind and the sphere arrays are left as they are.
        /// </summary>
        public void Reset()
        {
            this.HasClip = false;
            this.Paused = false;
            this.IsPlaying = false;
            this.PlayMode = 0;
            this.RepeatCount = 1;
            this.BlendFrames = 0;
            this.StartFrame = 0;
            this.ActiveVariant = 0;
        }

        /// <summary>
        /// Asset must already be set, and its Tag must be a ModelData. When no clip exists under
        /// the key, Player is not replaced, so it keeps whatever it held before.
        /// </summary>
        public void LoadModel(int kind)
        {
            this.ModelKind = kind;
            ModelData tag = this.Asset.Tag as ModelData;
            if ((tag.ModelAnimationClips != null) && tag.ModelAnimationClips.ContainsKey(StringResolver.DecodeString(1182628684)))
            {
                this.CurrentClip = tag.ModelAnimationClips[StringResolver.DecodeString(1182628684)];
                // A fresh player sized to the model's bone count. Its Completed event clears
                // IsPlaying through OnClipCompleted.
                this.Player = new RigidAnimationPlayer(this.Asset.Bones.Count);
                this.Player.Completed += new EventHandler(this.OnClipCompleted);
                this.Player.StartClip(this.CurrentClip, 1f, TimeSpan.Zero);
                this.IsPlaying = true;
                this.HasClip = true;
            }
            else
            {
                this.HasClip = false;
            }
            // Spheres is rebuilt from SphereSets for this kind. WorldSpheres is sized to match but holds
            // no positions until UpdateSpheres runs.
            Array.Resize<SkinnedSphere>(ref this.Spheres, MainGame2.SphereSets[this.ModelKind].Length);
            // The sphere array is resized first, so Array.Copy fills exactly
            // SphereSets[kind].Length entries and drops any extra spheres left from an earlier
            // kind.
            Array.Copy(MainGame2.SphereSets[this.ModelKind], this.Spheres, MainGame2.SphereSets[this.ModelKind].Length);
            Array.Resize<BoundingSphere>(ref this.WorldSpheres, this.Spheres.Length);
        }

        /// <summary>
        /// Variant 0 replays the clip stored under the model's own key. Other variants come from
        /// VariantClips[ModelKind][variant]. Player must already exist, because some kinds read its pose
        /// below.
        /// </summary>
        public void Play(int variant, int mode, int repeat)
        {
            MainGame2.UpdateCheckpoint = 0x13;
            // PlayMode and RepeatCount are set even when the clip key is missing and nothing else
            // changes.
            this.PlayMode = mode;
            this.RepeatCount = repeat;
            ModelData tag = this.Asset.Tag as ModelData;
            if ((tag.ModelAnimationClips != null) && tag.ModelAnimationClips.ContainsKey(StringResolver.DecodeString(1182628684)))
            {
                this.ActiveVariant = variant;
                // Every pose capture below reads the current Player, so it has to run before that
                // Player is replaced further down. For kind 29 this happens for every variant
                // except 1.
                if ((this.ModelKind == 0x1d) && (variant != 1))
                {
                    this.BoneTransforms = this.Player.GetBoneTransforms();
                    this.BlendFrames = 20;
                }
                // Kind 34 captures the pose on every variant. Kind 28 captures it only on variant
                // 5.
                if (this.ModelKind == 0x22)
                {
                    this.BoneTransforms = this.Player.GetBoneTransforms();
                    this.BlendFrames = 20;
                }
                if ((this.ModelKind == 0x1c) && (variant == 5))
                {
                    this.BoneTransforms = this.Player.GetBoneTransforms();
                    this.BlendFrames = 20;
                }
                if (this.ModelKind == 0x21)
                {
                    // For kind 33, variants 0, 1 and 10 skip the capture. MainGame2.ajo is zeroed
                    // for every variant except 1.
                    if ((variant > 1) && (variant != 10))
                    {
                        this.BoneTransforms = this.Player.GetBoneTransforms();
                        this.BlendFrames = 20;
                    }
                    if (variant != 1) 
                    {
                        MainGame2.ajo = 0;
                    }
                }
                if (variant == 0)
                {
                    this.CurrentClip = tag.ModelAnimationClips[StringResolver.DecodeString(1182628684)];
                }
                else
                {
                    // VariantClips must hold an entry for this kind and variant. A variant of 0
                    // never reaches this lookup.
                    this.CurrentClip = MainGame2.VariantClips[this.ModelKind][variant];
                }
                // Each call builds a new player and starts the clip from time zero at speed 1.
                // Paused is cleared, so playback resumes straight away.
                this.Player = new RigidAnimationPlayer(this.Asset.Bones.Count);
                this.Player.Completed += new EventHandler(this.OnClipCompleted);
                this.Player.StartClip(this.CurrentClip, 1f, TimeSpan.Zero);
                this.IsPlaying = true;
                this.HasClip = true;
                this.Paused = false;
            }
            else
            {
                this.HasClip = false;
            }
        }

        /// <summary>
        /// Does nothing while Paused except refresh the spheres. The restart logic runs only after
        /// a clip has completed, which has cleared IsPlaying.
        /// </summary>
        public void Advance()
        {
            MainGame2.UpdateCheckpoint = 0x12;
            if (!this.Paused)
            {
                if (!this.IsPlaying && this.HasClip)
                {
                    if (this.PlayMode == 0)
                    {
                        // Mode 0 restarts the same clip on the existing player, so the clip loops.
                        this.Player.StartClip(this.CurrentClip, 1f, TimeSpan.Zero);
                        this.IsPlaying = true;
                    }
                    // Mode 2 switches back to variant 0 in mode 0, so later completions just loop
                    // that clip. The nested Advance steps the new clip and refreshes the spheres,
                    // and then this call carries on to the update below as well.
                    if (this.PlayMode == 2)
                    {
                        this.Play(0, 0, 1);
                        this.IsPlaying = true;
                        this.Advance();
                    }
                    // Mode 3 does the same as mode 2, but restarts the variant held in StartFrame.
                    if (this.PlayMode == 3)
                    {
                        this.Play(this.StartFrame, 0, 1);
                        this.IsPlaying = true;
                        this.Advance();
                    }
                }
                if ((this.Player != null) && this.IsPlaying)
                {
                    // Every extra Update call passes the same MainGame2.CurrentGameTime.
                    this.Player.Update(MainGame2.CurrentGameTime);
                    if (this.RepeatCount >= 2)
                    {
                        this.Player.Update(MainGame2.CurrentGameTime);
                    }
                    if (this.RepeatCount >= 3)
                    {
                        this.Player.Update(MainGame2.CurrentGameTime);
                    }
                }
            }
            // Runs even while paused or stopped, so WorldSpheres always matches the last BoneWorld
            // that Draw wrote.
            this.UpdateSpheres();
        }

        /// <summary>
        /// technique must name a technique present on every effect of the model. The string is used
        /// directly as the index into effect.Techniques.
        /// </summary>
        public void Draw(float scale, Matrix rotation, Vector3 position, string technique)
        {
            // Kinds 19 and 25 draw nothing and leave BlendState untouched.
            if ((this.ModelKind != 0x13) && (this.ModelKind != 0x19))
            {
                if (this.Asset != null)
                {
                    if (this.Player != null)
                    {
                        // AnimatedModelBones is shared by all models. With no Player, it still holds whatever the
                        // last drawn model left there.
                        MainGame2.AnimatedModelBones = this.Player.GetBoneTransforms();
                    }
                    // Counts meshes, so both BoneWorld and HighlightMeshIndex are indexed by mesh
                    // order.
                    int index = 0;
                    foreach (ModelMesh mesh in this.Asset.Meshes)
                    {
                        foreach (Effect effect in mesh.Effects)
                        {
                            effect.CurrentTechnique = effect.Techniques[technique];
                            // Kind 14 is switched to another technique only when the requested
                            // technique matches one specific name. Kinds 15 and 16 are always
                            // switched. The shadow branch below excludes kinds 14 to 16, so the
                            // parameter set here is not overwritten there.
                            if (((technique == StringResolver.DecodeString(1182624773)) && (this.ModelKind == 14)) || ((this.ModelKind == 15) || (this.ModelKind == 0x10)))
                            {
                                effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182640238)];
                                effect.Parameters[StringResolver.DecodeString(1182621278)].SetValue(MainGame2.aho);
                                effect.Parameters[StringResolver.DecodeString(1182640253)].SetValue(MainGame2.aho);
                            }
                            Matrix identity = Matrix.Identity;
                            // Multiplies the pose matrices from the mesh's parent bone upward and
                            // stops before the root bone, whose matrix is never applied. With XNA
                            // row vectors this gives child times parent order.
                            for (ModelBone parent = mesh.ParentBone; parent.Parent != null; parent = parent.Parent)
                            {
                                identity *= MainGame2.AnimatedModelBones[parent.Index];
                            }
                            // Holds only the bone chain, without the scale, rotation, position or
                            // Camera.World added below. The spheres built from it are therefore in
                            // the model's own space.
                            this.BoneWorld[index] = identity;
                            if ((MainGame2.ScreenComponent.ShadowLevel > 0) && ((this.ModelKind != 14) && (this.ModelKind != 15) && (this.ModelKind != 0x10)))
                            {
                                effect.Parameters[StringResolver.DecodeString(1182621278)].SetValue(MainGame2.ahh);
                                effect.Parameters[StringResolver.DecodeString(1182621292)].SetValue(MainGame2.age);
                                // Kinds 29, 30, 31, 33, 34, 35 and 36 skip this one shadow
                                // parameter. Kind 32 still receives it.
                                if (((((this.ModelKind != 0x1d) && (this.ModelKind != 30)) && ((this.ModelKind != 0x1f) && (this.ModelKind != 0x21))) && ((this.ModelKind != 0x22) && (this.ModelKind != 0x23))) && (this.ModelKind != 0x24))
                                {
                                    effect.Parameters[StringResolver.DecodeString(1182621309)].SetValue(MainGame2.ahg);
                                }
                            }
                            effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                            effect.Parameters[StringResolver.DecodeString(1182628849)].SetValue(MainGame2.FarViewProjection);
                            // World order is the bone chain, then scale, rotation and translation,
                            // then Camera.World.
                            effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(((identity * Matrix.CreateScale(scale)) * rotation) * Matrix.CreateTranslation(position) * MainGame2.Camera.World);
                            effect.Parameters[StringResolver.DecodeString(1182615184)].SetValue(MainGame2.UpdateCount * 0.003f);
                            effect.Parameters[StringResolver.DecodeString(1182621022)].SetValue(MainGame2.LightSettings.CharacterLights[1].color);
                            effect.Parameters[StringResolver.DecodeString(1182640269)].SetValue(2f);
                            if (MainGame2.ScreenComponent.HighlightMesh && (mesh.Name == MainGame2.ScreenComponent.HighlightMeshName))
                            {
                                // Pulses the highlighted mesh between 0 and 4. sin(UpdateCount * 20
                                // degrees) repeats every 18 ticks of UpdateCount.
                                effect.Parameters[StringResolver.DecodeString(1182640269)].SetValue(2f + (2f * ((float)Math.Sin((double)MathHelper.ToRadians(MainGame2.UpdateCount * 20)))));
                                MainGame2.ScreenComponent.HighlightMeshIndex = index;
                            }
                            effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.LightSettings.CharacterLights[0].pos);
                            effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.LightSettings.CharacterLights[0].color);
                            effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.LightSettings.CharacterLights[1].pos);
                            effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.LightSettings.CharacterLights[1].color);
                            effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.aht);
                            effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahr.Current);
                            effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.FogRange);
                            effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                            effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.FogColor);
                            effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
                            effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.LightSettings.CharacterHemiSkyColor.color);
                            effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.LightSettings.CharacterHemiGroundColor.color);
                        }
                        mesh.Draw();
                        index++;
                    }
                    // Collision shapes use ViewMatrix and FarProjection, and appear only in the
                    // LAUNCH phase while ShowCollision is set.
                    if (MainGame2.ShowCollision && (MainGame2.CurrentPhase == GameScene.LAUNCH))
                    {
                        this.DrawSpheres(MainGame2.ViewMatrix, MainGame2.FarProjection);
                    }
                }
                // Reached even when Asset is null. Only kinds 19 and 25 skip this reset.
                MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
            }
        }

        /// <summary>
        /// Subscribed to every player created in LoadModel and Play.
        /// </summary>
        public void OnClipCompleted(object sender, EventArgs e)
        {
            this.IsPlaying = false;
        }

        /// <summary>
        /// Each entry in WorldSpheres is the sphere's local Offset and Radius moved by
        /// BoneWorld[BoneNumber]. BoundingSphere.Transform also scales the radius by the matrix's
        /// largest axis scale.
        /// </summary>
        public void UpdateSpheres()
        {
            MainGame2.UpdateCheckpoint = 20;
            for (int i = 0; i < this.Spheres.Length; i++)
            {
                SkinnedSphere sphere = this.Spheres[i];
                Vector3 offset = sphere.Offset;
                Vector3 capsuleTargetPos = sphere.CapsuleTargetPos;
                BoundingSphere sphere2 = new BoundingSphere(offset, sphere.Radius);
                int boneNumber = sphere.BoneNumber;
                this.WorldSpheres[i] = sphere2;
                this.WorldSpheres[i] = sphere2.Transform(this.BoneWorld[boneNumber]);
                // CapsuleTargetPosNow and Rot are written back into Spheres, where DrawSpheres
                // reads them for capsule and type 2 shapes.
                this.Spheres[i].CapsuleTargetPosNow = Vector3.Transform(capsuleTargetPos, this.BoneWorld[boneNumber]);
                this.Spheres[i].Rot = this.BoneWorld[boneNumber];
            }
        }

        /// <summary>
        /// Collision type 0 draws a sphere. Type 1 draws a capsule from the center to
        /// CapsuleTargetPosNow. Type 2 uses the raw Offset, Size and CapsuleTargetPos rotated by
        /// Rot. Type 3 goes to DebugLines.DrawSquare. The rasterizer state is always left at CullCounterClockwise
        /// afterward, whatever it was before.
        /// </summary>
        public void DrawSpheres(Matrix view, Matrix projection)
        {
            MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = MainGame2.WireframeState;
            int index = 0;
            foreach (BoundingSphere bounds in this.WorldSpheres)
            {
                // The colour comes from each sphere's state, and the shape comes from its
                // CollisionType.
                Color drawColor = this.GetSphereColor(index);
                if (this.Spheres[index].CollisionType == 0)
                {
                    Matrix world = Matrix.CreateScale(this.Spheres[index].Radius * 2f) * Matrix.CreateTranslation(bounds.Center);
                    MainGame2.DebugSphere.Draw(world, view, projection, drawColor);
                }
                if (this.Spheres[index].CollisionType == 1)
                {
                    MainGame2.DrawCollider(Vector3.Zero, bounds.Center, this.Spheres[index].CapsuleTargetPosNow, this.Spheres[index].Radius, drawColor);
                }
                if (this.Spheres[index].CollisionType == 2)
                {
                    MainGame2.DrawCollider(this.Spheres[index].Offset, this.Spheres[index].Size, this.Spheres[index].CapsuleTargetPos, this.Spheres[index].Rot, drawColor);
                }
                if (this.Spheres[index].CollisionType == 3)
                {
                    MainGame2.DebugLines.DrawSquare(bounds.Center, this.Spheres[index].Offset, this.Spheres[index].Size);
                }
                index++;
            }
            MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
        }

        /// <summary>
        /// Same as DrawSpheres, but everything is shifted by offset. Only type 0 is also multiplied
        /// by Camera.World.
        /// </summary>
        public void DrawSpheresTranslated(Matrix view, Matrix projection, Vector3 offset)
        {
            MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = MainGame2.WireframeState;
            int index = 0;
            foreach (BoundingSphere bounds in this.WorldSpheres)
            {
                Color drawColor = this.GetSphereColor(index);
                if (this.Spheres[index].CollisionType == 0)
                {
                    Matrix world = Matrix.CreateScale(this.Spheres[index].Radius * 2f) * Matrix.CreateTranslation(bounds.Center + offset) * MainGame2.Camera.World;
                    MainGame2.DebugSphere.Draw(world, view, projection, drawColor);
                }
                if (this.Spheres[index].CollisionType == 1)
                {
                    MainGame2.DrawCollider(offset, bounds.Center, this.Spheres[index].CapsuleTargetPosNow, this.Spheres[index].Radius, drawColor);
                }
                if (this.Spheres[index].CollisionType == 2)
                {
                    MainGame2.DrawCollider(offset, this.Spheres[index].Offset, this.Spheres[index].Size, this.Spheres[index].CapsuleTargetPos, this.Spheres[index].Rot, drawColor);
                }
                if (this.Spheres[index].CollisionType == 3)
                {
                    MainGame2.DebugLines.DrawSquare(offset + bounds.Center, this.Spheres[index].Offset, this.Spheres[index].Size);
                }
                index++;
            }
            MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
        }

        /// <summary>
        /// Draws the same shapes as DrawSpheresTranslated, with the same offset and Camera.World
        /// handling.
        /// </summary>
        public void DrawSpheresAt(int slot, Matrix view, Matrix projection, Vector3 offset)
        {
            MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = MainGame2.WireframeState;
            int index = 0;
            foreach (BoundingSphere bounds in this.WorldSpheres)
            {
                Color drawColor = this.GetSphereColor(index);
                if (this.Spheres[index].CollisionType == 0)
                {
                    Matrix world = Matrix.CreateScale(this.Spheres[index].Radius * 2f) * Matrix.CreateTranslation(bounds.Center + offset) * MainGame2.Camera.World;
                    MainGame2.DebugSphere.Draw(world, view, projection, drawColor);
                }
                if (this.Spheres[index].CollisionType == 1)
                {
                    MainGame2.DrawCollider(offset, bounds.Center, this.Spheres[index].CapsuleTargetPosNow, this.Spheres[index].Radius, drawColor);
                }
                if (this.Spheres[index].CollisionType == 2)
                {
                    MainGame2.DrawCollider(offset, this.Spheres[index].Offset, this.Spheres[index].Size, this.Spheres[index].CapsuleTargetPos, this.Spheres[index].Rot, drawColor);
                }
                if (this.Spheres[index].CollisionType == 3)
                {
                    MainGame2.DebugLines.DrawSquare(offset + bounds.Center, this.Spheres[index].Offset, this.Spheres[index].Size);
                }
                index++;
            }
            MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
        }

        /// <summary>
        /// state 0 is gray, 1 white, 2 green, 3 red and 4 blue. Any other value falls back to gray.
        /// </summary>
        public Color GetSphereColor(int index)
        {
            switch (this.Spheres[index].state)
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

        /// <summary>
        /// Appends one sphere of radius 1 with collision type 0 and a zero offset. WorldSpheres
        /// grows along with it, but its new entry is filled only at the next UpdateSpheres.
        /// </summary>
        public void AddSphere(string boneName, int slot)
        {
            Array.Resize<SkinnedSphere>(ref this.Spheres, this.Spheres.Length + 1);
            Array.Resize<BoundingSphere>(ref this.WorldSpheres, this.Spheres.Length);
            this.Spheres[this.Spheres.Length - 1].BoneName = boneName;
            int meshIndex = 0;
            foreach (ModelMesh mesh in this.Asset.Meshes)
            {
                // BoneNumber is the index of a mesh, because BoneWorld is indexed by mesh. If
                // several meshes share the name, the last one wins. If none match, BoneNumber is
                // not assigned here.
                if (mesh.Name == boneName)
                {
                    this.Spheres[this.Spheres.Length - 1].BoneNumber = meshIndex;
                }
                meshIndex++;
            }
            this.Spheres[this.Spheres.Length - 1].Radius = 1f;
            this.Spheres[this.Spheres.Length - 1].CollisionType = 0;
            this.Spheres[this.Spheres.Length - 1].Offset = Vector3.Zero;
        }

        /// <summary>
        /// Shifts later entries down by one and drops the last. An index at or past the final entry
        /// simply removes the last sphere. On an empty array, Array.Resize throws because the new
        /// length is -1.
        /// </summary>
        public void RemoveSphere(int index)
        {
            for (int i = index; i < (this.Spheres.Length - 1); i++)
            {
                this.Spheres[i] = this.Spheres[i + 1];
            }
            Array.Resize<SkinnedSphere>(ref this.Spheres, this.Spheres.Length - 1);
            // WorldSpheres is only truncated, not shifted, so its entries stay out of step with
            // Spheres until the next UpdateSpheres.
            Array.Resize<BoundingSphere>(ref this.WorldSpheres, this.Spheres.Length);
        }
    }
