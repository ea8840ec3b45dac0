/*
 * Loads a Model through MainGame2.ContentManager, can drive a RigidAnimationPlayer on a clip taken
 * from the model's ModelData tag, and draws the meshes in several ways that fill shader parameters
 * from MainGame2 statics. The expected order is LoadModel once, UpdateAnimation each frame, then
 * one draw call. Every draw except DrawScaled first copies the player's bone transforms into
 * MainGame2.AnimatedModel2Bones, and the boned draws walk each mesh's bone chain through that
 * shared array. The draws differ mainly in the world matrix: identity, an EnemyRig particle's
 * pose, the bone chain followed by scale, rotation and translation, or scale followed by the
 * camera world.
 */
using CustomModelAnimation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

/// <summary>
/// As a struct, each copy carries its own IsClipPlaying, IsAnimated and scratch fields, while Model
/// and AnimationPlayer are references that copies share, so calls that change state must go through
/// the instance that was loaded.
/// </summary>
public struct AnimatedModel2 {
    /// <summary>
    /// Stays null until LoadModel runs, and every draw method reads Model.Meshes, so LoadModel must
    /// come first.
    /// </summary>
    public Model Model;

    /// <summary>
    /// Scratch matrix that the boned draws rebuild for each effect and use straight away, so its
    /// value between calls has no meaning.
    /// </summary>
    private Matrix boneTransform;

    /// <summary>
    /// Cursor for that bone-chain walk, moved from a mesh's parent bone toward the root.
    /// </summary>
    private ModelBone currentBone;
    /// <summary>
    /// Created only by InitializePlayer when IsAnimated is true. The draw methods test it for null
    /// before publishing bone transforms, so a model without a player leaves the shared array as
    /// the last writer left it.
    /// </summary>
    public RigidAnimationPlayer AnimationPlayer;

    /// <summary>
    /// Assigned only when the tag's clip table holds the key being looked up. Otherwise it keeps
    /// its earlier value, and that value is still handed to StartClip.
    /// </summary>
    public ModelAnimationClip ActiveClip;

    /// <summary>
    /// Set true after each StartClip and cleared by OnClipCompleted. UpdateAnimation restarts the
    /// clip whenever it reads false.
    /// </summary>
    public bool IsClipPlaying;

    /// <summary>
    /// Gates player creation, the per-frame update and the bone multiplications in the boned draws.
    /// With it false, those draws use an identity bone transform.
    /// </summary>
    public bool IsAnimated;
    /// <summary>
    /// The asset path is the decoded prefix followed by name. IsAnimated is stored before
    /// InitializePlayer runs because that method reads it, and player setup then uses the newly
    /// loaded model's Tag and bone count.
    /// </summary>
    public void LoadModel(string name, bool animated) {
        Model = MainGame2.ContentManager.Load<Model>(StringResolver.DecodeString(1182607918) + name);
        IsAnimated = animated;
        InitializePlayer();
    }

    /// <summary>
    /// Does nothing unless IsAnimated is true. Otherwise the model's Tag must be a ModelData: the
    /// as cast yields null for any other type, and the next line dereferences the result.
    /// </summary>
    public void InitializePlayer() {
        if (IsAnimated) {
            ModelData modelData = Model.Tag as ModelData;
            // The key is checked before indexing, so a model that lacks this clip does not fail
            // here but leaves ActiveClip as it was.
            if (modelData.ModelAnimationClips != null && modelData.ModelAnimationClips.ContainsKey(StringResolver.DecodeString(1182628684))) {
                ActiveClip = modelData.ModelAnimationClips[StringResolver.DecodeString(1182628684)];
            }
            // Sized by the model's bone count, which matches the ModelBone.Index values the chain
            // walks below use to read the published transforms.
            AnimationPlayer = new RigidAnimationPlayer(Model.Bones.Count);
            CustomModelAnimation.ModelAnimationPlayerBase player = AnimationPlayer;
            // Each call builds a new player, so the handler is attached to that new player.
            // OnClipCompleted does nothing but clear IsClipPlaying.
            player.Completed += new EventHandler(this.OnClipCompleted);
            CustomModelAnimation.ModelAnimationPlayerBase startPlayer = AnimationPlayer;
            // Uses the same arguments as the restart in UpdateAnimation, so the first play and
            // every restart begin alike.
            startPlayer.StartClip(ActiveClip, 1f, TimeSpan.Zero);
            // Marked as playing so that the first UpdateAnimation does not restart the clip that
            // was just started.
            IsClipPlaying = true;
        }
    }
    /// <summary>
    /// Keeps the clip looping: it restarts from zero when IsClipPlaying is false or the player
    /// reports it is not playing, then the player advances by MainGame2.CurrentGameTime. Bone transforms read
    /// by a later draw reflect this step.
    /// </summary>
    public void UpdateAnimation() {
        // Does nothing for a model loaded without animation.
        if (IsAnimated) {
            // Either signal triggers a restart: the completion handler clearing IsClipPlaying, or
            // the player's own isplaying going false.
            if (!IsClipPlaying || !AnimationPlayer.isplaying) {
                CustomModelAnimation.ModelAnimationPlayerBase restartPlayer = AnimationPlayer;
                restartPlayer.StartClip(ActiveClip, 1f, TimeSpan.Zero);
                IsClipPlaying = true;
                CustomModelAnimation.ModelAnimationPlayerBase playingPlayer = AnimationPlayer;
                // Forced true after the restart so the test above passes on the next frame,
                // whatever StartClip left in the flag.
                playingPlayer.isplaying = true;
            }
            // Only the advance checks for a player; the restart above runs whenever IsAnimated is
            // true.
            if (AnimationPlayer != null) {
                CustomModelAnimation.ModelAnimationPlayerBase advancePlayer = AnimationPlayer;
                // Steps by MainGame2.CurrentGameTime, so that shared value must already hold this
                // frame's time before the call.
                advancePlayer.Update(MainGame2.CurrentGameTime);
            }
        }
    }
    /// <summary>
    /// Draws every mesh in model space: the world matrix is identity, so neither the bone chain nor
    /// any placement is applied on this path. Every effect must offer the named technique and each
    /// parameter written below.
    /// </summary>
    public void DrawWithTechnique(string technique) {
        // MainGame2.AnimatedModel2Bones is refreshed only when a player exists; otherwise it keeps whatever the
        // last model with a player published.
        if (AnimationPlayer != null) {
            MainGame2.AnimatedModel2Bones = AnimationPlayer.GetBoneTransforms();
        }
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (Effect effect in mesh.Effects)
            {
                effect.CurrentTechnique = effect.Techniques[technique];
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(Matrix.Identity);
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182607937)].SetValue(MainGame2.NearViewProjection);
                effect.Parameters[StringResolver.DecodeString(1182607946)].SetValue(MainGame2.aja);
                // The extra block runs only when technique equals the same decoded name that the
                // other draw methods test.
                if (technique == StringResolver.DecodeString(1182624773)) {
                    // When SCREENFX is zero or below, this parameter is not written, so the effect
                    // keeps the value it last received.
                    if (MainGame2.GameConfig.config.SCREENFX > 0) {
                        effect.Parameters[StringResolver.DecodeString(1182621278)].SetValue(MainGame2.SceneTarget);
                    }
                    effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.ahu);
                    effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahs.Current);
                    // The divisor check keeps the reciprocal finite: Scale = 3 gives 0.25, Scale = 0
                    // gives 1, and at Scale = -1 the parameter is left unchanged.
                    if (MainGame2.Backdrop.Scale + 1f != 0f) {
                        effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (MainGame2.Backdrop.Scale + 1f));
                    }
                }
                // Written for every technique, after the optional block.
                effect.Parameters[StringResolver.DecodeString(1182607980)].SetValue(MainGame2.LightSettings.efp);
            }
            // Draws with the parameter values just written, so it must follow every SetValue for
            // this mesh's effects.
            mesh.Draw();
        }
    }

    /// <summary>
    /// The world matrix comes from the first Skeleton.BoneWorld matrix of entry objectIndex in
    /// MainGame2.EnemyRig.Particles, followed by a translation by that entry's Clock.Position. objectIndex must be a
    /// valid index into Particles.
    /// </summary>
    public void DrawPartAt(float scale, float rotation, Vector3 position, string technique, Vector3 effectVector, int objectIndex) {
        if (AnimationPlayer != null) {
            MainGame2.AnimatedModel2Bones = AnimationPlayer.GetBoneTransforms();
        }
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (Effect effect in mesh.Effects)
            {
                effect.CurrentTechnique = effect.Techniques[technique];
                // XNA matrices act on row vectors, so the left factor applies first. The model
                // origin lands at BoneWorld[0]'s own translation plus Clock.Position, and the
                // bone's rotation does not turn that added translation. With BoneWorld[0] a pure
                // rotation and Clock.Position (10, 0, 5), the origin ends at (10, 0, 5).
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(MainGame2.EnemyRig.Particles[objectIndex].Skeleton.BoneWorld[0] * Matrix.CreateTranslation(MainGame2.EnemyRig.Particles[objectIndex].Clock.Position));
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182607937)].SetValue(MainGame2.NearViewProjection);
                effect.Parameters[StringResolver.DecodeString(1182607946)].SetValue(MainGame2.aja);
                // Only this technique receives effectVector and the full lighting and fog set.
                // Other techniques get only the matrices, aja and the final parameter.
                if (technique == StringResolver.DecodeString(1182624773)) {
                    effect.Parameters[StringResolver.DecodeString(1182621253)].SetValue(effectVector);
                    // Fixed values here. DrawBonedMesh writes these two parameters too and
                    // overrides them for particular stages and meshes.
                    effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(15);
                    effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.5f);
                    effect.Parameters[StringResolver.DecodeString(1182608036)].SetValue(MainGame2.agg);
                    effect.Parameters[StringResolver.DecodeString(1182608053)].SetValue(MainGame2.agd);
                    // Matched by a substring of the mesh name. Meshes without that substring leave
                    // this parameter at whatever value it last held.
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608066))) {
                        effect.Parameters[StringResolver.DecodeString(1182608076)].SetValue(MainGame2.afu[0]);
                    }
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608096))) {
                        effect.Parameters[StringResolver.DecodeString(1182608109)].SetValue(MainGame2.afv);
                    }
                    // Grows linearly with UpdateCount: UpdateCount = 5000 gives 5.
                    effect.Parameters[StringResolver.DecodeString(1182615184)].SetValue(MainGame2.UpdateCount * 0.001f);
                    // Swings between 0.55 and 1.05 with UpdateCount taken as degrees: UpdateCount = 90 gives 1.05
                    // and UpdateCount = 270 gives 0.55.
                    effect.Parameters[StringResolver.DecodeString(1182608123)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount)) * 0.25f + 0.8f);
                    // Same range, but 1.3 times faster (a period of about 277 UpdateCount units against
                    // 360), so the two values drift out of step.
                    effect.Parameters[StringResolver.DecodeString(1182608133)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 1.3f)) * 0.25f + 0.8f);
                    // LightSettings.BackgroundLights needs at least two entries, since indexes 0
                    // and 1 are read.
                    effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.LightSettings.BackgroundLights[0].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.LightSettings.BackgroundLights[0].color);
                    effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.LightSettings.BackgroundLights[1].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.LightSettings.BackgroundLights[1].color);
                    effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.ahu);
                    effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahs.Current);
                    // Same guard as in DrawWithTechnique, keeping the reciprocal finite.
                    if (MainGame2.Backdrop.Scale + 1f != 0f) {
                        effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (MainGame2.Backdrop.Scale + 1f));
                    }
                    // Fog and hemisphere colours come straight from LightSettings. DrawScaled
                    // writes sphere fog into the first range and colour slots instead.
                    effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.FogRange);
                    effect.Parameters[StringResolver.DecodeString(1182608142)].SetValue(MainGame2.LightSettings.Fog2Range);
                    effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                    effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.FogColor);
                    effect.Parameters[StringResolver.DecodeString(1182608161)].SetValue(MainGame2.LightSettings.Fog2Color);
                    effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
                    effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.LightSettings.BackgroundHemiSkyColor.color);
                    effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.LightSettings.BackgroundHemiGroundColor.color);
                }
                effect.Parameters[StringResolver.DecodeString(1182607980)].SetValue(MainGame2.LightSettings.efp);
            }
            mesh.Draw();
        }
    }
    /// <summary>
    /// Repeats DrawPartAt statement for statement, with the same world matrix and the same
    /// requirements on objectIndex and BackgroundLights. A change made to one has to be copied to
    /// the other to keep the two drawing alike.
    /// </summary>
    public void DrawPartAtAlt(float scale, float rotation, Vector3 position, string technique, Vector3 effectVector, int objectIndex) {
        if (AnimationPlayer != null) {
            MainGame2.AnimatedModel2Bones = AnimationPlayer.GetBoneTransforms();
        }
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (Effect effect in mesh.Effects)
            {
                effect.CurrentTechnique = effect.Techniques[technique];
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(MainGame2.EnemyRig.Particles[objectIndex].Skeleton.BoneWorld[0] * Matrix.CreateTranslation(MainGame2.EnemyRig.Particles[objectIndex].Clock.Position));
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182607937)].SetValue(MainGame2.NearViewProjection);
                effect.Parameters[StringResolver.DecodeString(1182607946)].SetValue(MainGame2.aja);
                if (technique == StringResolver.DecodeString(1182624773)) {
                    effect.Parameters[StringResolver.DecodeString(1182621253)].SetValue(effectVector);
                    effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(15);
                    effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.5f);
                    effect.Parameters[StringResolver.DecodeString(1182608036)].SetValue(MainGame2.agg);
                    effect.Parameters[StringResolver.DecodeString(1182608053)].SetValue(MainGame2.agd);
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608066))) {
                        effect.Parameters[StringResolver.DecodeString(1182608076)].SetValue(MainGame2.afu[0]);
                    }
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608096))) {
                        effect.Parameters[StringResolver.DecodeString(1182608109)].SetValue(MainGame2.afv);
                    }
                    effect.Parameters[StringResolver.DecodeString(1182615184)].SetValue(MainGame2.UpdateCount * 0.001f);
                    effect.Parameters[StringResolver.DecodeString(1182608123)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount)) * 0.25f + 0.8f);
                    effect.Parameters[StringResolver.DecodeString(1182608133)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 1.3f)) * 0.25f + 0.8f);
                    effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.LightSettings.BackgroundLights[0].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.LightSettings.BackgroundLights[0].color);
                    effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.LightSettings.BackgroundLights[1].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.LightSettings.BackgroundLights[1].color);
                    effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.ahu);
                    effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahs.Current);
                    if (MainGame2.Backdrop.Scale + 1f != 0f) {
                        effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (MainGame2.Backdrop.Scale + 1f));
                    }
                    effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.FogRange);
                    effect.Parameters[StringResolver.DecodeString(1182608142)].SetValue(MainGame2.LightSettings.Fog2Range);
                    effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                    effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.FogColor);
                    effect.Parameters[StringResolver.DecodeString(1182608161)].SetValue(MainGame2.LightSettings.Fog2Color);
                    effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
                    effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.LightSettings.BackgroundHemiSkyColor.color);
                    effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.LightSettings.BackgroundHemiGroundColor.color);
                }
                effect.Parameters[StringResolver.DecodeString(1182607980)].SetValue(MainGame2.LightSettings.efp);
            }
            mesh.Draw();
        }
    }
    /// <summary>
    /// Poses the model by its bone chain, then scales it, turns it about Y and moves it to
    /// position. When technique equals the name checked below, lightingMode becomes 1 and the full lighting
    /// block runs.
    /// </summary>
    public void DrawBonedMesh(float scale, float rotation, Vector3 position, string technique) {
        if (AnimationPlayer != null) {
            MainGame2.AnimatedModel2Bones = AnimationPlayer.GetBoneTransforms();
        }
        // Only ever 0 or 1. It records once, before the loops, whether the requested technique is
        // the lighting one.
        int lightingMode = 0;
        if (technique == StringResolver.DecodeString(1182624773)) {
            lightingMode = 1;
        }
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (Effect effect in mesh.Effects) {
                // For the lighting technique, TEXQUALITY 1 and 0 swap in fixed substitute
                // techniques. Any other quality value, and every other technique, uses the name
                // given. With TEXQUALITY 2 the requested technique is kept and the quality-gated
                // writes below also run.
                if (lightingMode == 1 && MainGame2.GameConfig.config.TEXQUALITY == 1) {
                    effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182608176)];
                }
                else if (lightingMode == 1 && MainGame2.GameConfig.config.TEXQUALITY == 0) {
                    effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182608194)];
                }
                else {
                    effect.CurrentTechnique = effect.Techniques[technique];
                }
                // Multiplies the transforms from the mesh's parent bone up to, but not including,
                // the root, child first, so the root's transform never enters. For models that are
                // not animated this stays identity. For animated ones MainGame2.AnimatedModel2Bones must belong to
                // this model and cover every bone index on the chain.
                boneTransform = Matrix.Identity;
                // For example, a mesh whose parent bone B2 has parent B1 under root R gets
                // Bones[B2] * Bones[B1], with R left out. A mesh attached directly to the root
                // skips the loop and keeps identity.
                currentBone = mesh.ParentBone;
                while (currentBone.Parent != null) {
                    // Models that are not animated still walk the chain but multiply nothing in,
                    // so the shared array is never read for them.
                    if (IsAnimated) {
                        boneTransform *= MainGame2.AnimatedModel2Bones[currentBone.Index];
                    }
                    currentBone = currentBone.Parent;
                }
                if (lightingMode == 1) {
                    // Defaults come first. The stage checks further down overwrite these same two
                    // parameters for particular meshes, so those checks must stay after this.
                    effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(15);
                    effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.5f);
                    effect.Parameters[StringResolver.DecodeString(1182608036)].SetValue(MainGame2.agg);
                    // agd, and below it ahu, ahs and the backdrop reciprocal, are written only at
                    // TEXQUALITY 2. At 0 or 1, with a substitute technique, those parameters are
                    // left as they were.
                    if (MainGame2.GameConfig.config.TEXQUALITY == 2) {
                        effect.Parameters[StringResolver.DecodeString(1182608053)].SetValue(MainGame2.agd);
                    }
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608066))) {
                        effect.Parameters[StringResolver.DecodeString(1182608076)].SetValue(MainGame2.afu[0]);
                    }
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608096))) {
                        effect.Parameters[StringResolver.DecodeString(1182608109)].SetValue(MainGame2.afv);
                    }
                    effect.Parameters[StringResolver.DecodeString(1182615184)].SetValue(MainGame2.UpdateCount * 0.001f);
                    effect.Parameters[StringResolver.DecodeString(1182608123)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount)) * 0.25f + 0.8f);
                    effect.Parameters[StringResolver.DecodeString(1182608133)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 1.3f)) * 0.25f + 0.8f);
                    effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.LightSettings.BackgroundLights[0].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.LightSettings.BackgroundLights[0].color);
                    effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.LightSettings.BackgroundLights[1].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.LightSettings.BackgroundLights[1].color);
                    if (MainGame2.GameConfig.config.TEXQUALITY == 2) {
                        effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.ahu);
                        effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahs.Current);
                        if (MainGame2.Backdrop.Scale + 1f != 0f) {
                            effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (MainGame2.Backdrop.Scale + 1f));
                        }
                    }
                    // Each stage check is its own if, so when several match, the later write wins.
                    // On BOSS1, every mesh first gets 0.1 and 0.5, then the one named mesh is
                    // rewritten to 0.02 and 1.5.
                    if (MainGame2.CurrentMenu == MainStage.STAGE1) {
                        if (MainGame2.CurrentStage == LevelId.SECTOR1_1 && mesh.Name == StringResolver.DecodeString(1182608219)) {
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(0.02f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(1.2f);
                        }
                        if (MainGame2.CurrentStage == LevelId.SECTOR1_1A && mesh.Name == StringResolver.DecodeString(1182608240)) {
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(0.02f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(1.2f);
                        }
                        // Applies only while MainGame2.StageFrames is below 3200. From then on the
                        // defaults above stand.
                        if (MainGame2.CurrentStage == LevelId.SECTOR1_1 && MainGame2.StageFrames < 3200f && (mesh.Name == StringResolver.DecodeString(1182608260) || mesh.Name == StringResolver.DecodeString(1182608283))) {
                            effect.Parameters[StringResolver.DecodeString(1182608295)].SetValue(new Vector3(190f, 300f, -11f));
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(-0.16f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.05f);
                        }
                        if (MainGame2.CurrentStage == LevelId.BOSS1) {
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(0.1f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.5f);
                        }
                        if (MainGame2.CurrentStage == LevelId.BOSS1 && mesh.Name == StringResolver.DecodeString(1182608314)) {
                            effect.Parameters[StringResolver.DecodeString(1182608295)].SetValue(new Vector3(200f, 100f, 100f));
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(0.02f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(1.5f);
                        }
                    }
                    else if (MainGame2.CurrentMenu == MainStage.STAGE2) {
                        // Applies only while MainGame2.StageFrames is below 600.
                        if (MainGame2.CurrentStage == LevelId.SECTOR2_1 && MainGame2.StageFrames < 600f && mesh.Name == StringResolver.DecodeString(1182608341)) {
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(0.02f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(1.2f);
                        }
                        // Three stages share this override for one mesh name, and it also sets
                        // that mesh's vector parameter.
                        if (MainGame2.CurrentStage == LevelId.SECTOR2_1 || MainGame2.CurrentStage == LevelId.SECTOR2_1A || MainGame2.CurrentStage == LevelId.SECTOR2_2) {
                            if (mesh.Name == StringResolver.DecodeString(1182608366)) {
                                effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(6.3f);
                                effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.5f);
                                effect.Parameters[StringResolver.DecodeString(1182608295)].SetValue(new Vector3(2230f, 300f, 1450f));
                            }
                        }
                        // Five SECTOR2_2 variants share the same pair of values for one mesh name.
                        if ((MainGame2.CurrentStage == LevelId.SECTOR2_2 || MainGame2.CurrentStage == LevelId.SECTOR2_2A || MainGame2.CurrentStage == LevelId.SECTOR2_2B || MainGame2.CurrentStage == LevelId.SECTOR2_2C || MainGame2.CurrentStage == LevelId.SECTOR2_2D) && mesh.Name == StringResolver.DecodeString(1182606343)) {
                            effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(0.03f);
                            effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(1f);
                        }
                    }
                    // Written after the stage overrides, for every mesh, on the lighting technique
                    // only.
                    effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.FogRange);
                    effect.Parameters[StringResolver.DecodeString(1182608142)].SetValue(MainGame2.LightSettings.Fog2Range);
                    effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                    effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.FogColor);
                    effect.Parameters[StringResolver.DecodeString(1182608161)].SetValue(MainGame2.LightSettings.Fog2Color);
                    effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
                    effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.LightSettings.BackgroundHemiSkyColor.color);
                    effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.LightSettings.BackgroundHemiGroundColor.color);
                }
                // The camera matrices and the world matrix are written for every technique,
                // including the substituted ones.
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182607937)].SetValue(MainGame2.NearViewProjection);
                effect.Parameters[StringResolver.DecodeString(1182607946)].SetValue(MainGame2.aja);
                // The bone pose applies first, then scale, Y rotation and translation, so bone
                // offsets are scaled too. With identity bones, scale 2, rotation π/2 and position
                // (0, 0, 10), the model point (1, 0, 0) becomes (2, 0, 0), then (0, 0, -2), then
                // (0, 0, 8).
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(boneTransform * Matrix.CreateScale(scale) * Matrix.CreateRotationY(rotation) * Matrix.CreateTranslation(position));
                effect.Parameters[StringResolver.DecodeString(1182607980)].SetValue(MainGame2.LightSettings.efp);
            }
            mesh.Draw();
        }
    }
    /// <summary>
    /// Follows DrawBonedMesh step for step, except that the rotation is about X, there is no second
    /// name-matched parameter and there are no per-stage overrides. The fixed defaults 15 and 0.5
    /// therefore always stand on the lighting technique.
    /// </summary>
    public void DrawBonedMeshRotX(float scale, float rotation, Vector3 position, string technique) {
        if (AnimationPlayer != null) {
            MainGame2.AnimatedModel2Bones = AnimationPlayer.GetBoneTransforms();
        }
        int lightingMode = 0;
        if (technique == StringResolver.DecodeString(1182624773)) {
            lightingMode = 1;
        }
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (Effect effect in mesh.Effects) {
                if (lightingMode == 1 && MainGame2.GameConfig.config.TEXQUALITY == 1) {
                    effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182608176)];
                }
                else if (lightingMode == 1 && MainGame2.GameConfig.config.TEXQUALITY == 0) {
                    effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182608194)];
                }
                else {
                    effect.CurrentTechnique = effect.Techniques[technique];
                }
                boneTransform = Matrix.Identity;
                currentBone = mesh.ParentBone;
                while (currentBone.Parent != null) {
                    if (IsAnimated) {
                        boneTransform *= MainGame2.AnimatedModel2Bones[currentBone.Index];
                    }
                    currentBone = currentBone.Parent;
                }
                if (lightingMode == 1) {
                    effect.Parameters[StringResolver.DecodeString(1182608000)].SetValue(15);
                    effect.Parameters[StringResolver.DecodeString(1182608020)].SetValue(0.5f);
                    effect.Parameters[StringResolver.DecodeString(1182608036)].SetValue(MainGame2.agg);
                    if (MainGame2.GameConfig.config.TEXQUALITY == 2) {
                        effect.Parameters[StringResolver.DecodeString(1182608053)].SetValue(MainGame2.agd);
                    }
                    if (mesh.Name.Contains(StringResolver.DecodeString(1182608066))) {
                        effect.Parameters[StringResolver.DecodeString(1182608076)].SetValue(MainGame2.afu[0]);
                    }
                    effect.Parameters[StringResolver.DecodeString(1182615184)].SetValue(MainGame2.UpdateCount * 0.001f);
                    effect.Parameters[StringResolver.DecodeString(1182608123)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount)) * 0.25f + 0.8f);
                    effect.Parameters[StringResolver.DecodeString(1182608133)].SetValue((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 1.3f)) * 0.25f + 0.8f);
                    effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.LightSettings.BackgroundLights[0].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.LightSettings.BackgroundLights[0].color);
                    effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.LightSettings.BackgroundLights[1].pos);
                    effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.LightSettings.BackgroundLights[1].color);
                    if (MainGame2.GameConfig.config.TEXQUALITY == 2) {
                        effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.ahu);
                        effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahs.Current);
                        if (MainGame2.Backdrop.Scale + 1f != 0f) {
                            effect.Parameters[StringResolver.DecodeString(1182607958)].SetValue(1f / (MainGame2.Backdrop.Scale + 1f));
                        }
                    }
                    effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.FogRange);
                    effect.Parameters[StringResolver.DecodeString(1182608142)].SetValue(MainGame2.LightSettings.Fog2Range);
                    effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                    effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.FogColor);
                    effect.Parameters[StringResolver.DecodeString(1182608161)].SetValue(MainGame2.LightSettings.Fog2Color);
                    effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
                    effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.LightSettings.BackgroundHemiSkyColor.color);
                    effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.LightSettings.BackgroundHemiGroundColor.color);
                }
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182607937)].SetValue(MainGame2.NearViewProjection);
                effect.Parameters[StringResolver.DecodeString(1182607946)].SetValue(MainGame2.aja);
                // Rotation about X: with identity bones, scale 1, rotation π/2 and position (5, 0,
                // 0), the point (0, 1, 0) goes to (0, 0, 1) and then to (5, 0, 1).
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(boneTransform * Matrix.CreateScale(scale) * Matrix.CreateRotationX(rotation) * Matrix.CreateTranslation(position));
                effect.Parameters[StringResolver.DecodeString(1182607980)].SetValue(MainGame2.LightSettings.efp);
            }
            mesh.Draw();
        }
    }
    /// <summary>
    /// Draws each mesh part straight through the GraphicsDevice instead of mesh.Draw, binding the
    /// buffers itself and applying only the first pass of the chosen technique. The world matrix is
    /// the bone chain followed by the scale alone. The projection goes to its own parameter next to
    /// the view, not to a combined one.
    /// </summary>
    public void DrawMeshParts(float scale, float rotation, Vector3 position, string technique) {
        if (AnimationPlayer != null) {
            MainGame2.AnimatedModel2Bones = AnimationPlayer.GetBoneTransforms();
        }
        Effect effect;
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (ModelMeshPart meshPart in mesh.MeshParts)
            {
                effect = meshPart.Effect;
                // The vertex offset is applied at binding, which is why the draw call below passes
                // 0 as both base vertex and minimum vertex index.
                MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(meshPart.VertexBuffer, meshPart.VertexOffset);
                MainGame2.GraphicsManager.GraphicsDevice.Indices = meshPart.IndexBuffer;
                // Every parameter on this path is written unconditionally, so each part's effect
                // must define all of them as well as the named technique.
                effect.CurrentTechnique = effect.Techniques[technique];
                boneTransform = Matrix.Identity;
                currentBone = mesh.ParentBone;
                while (currentBone.Parent != null) {
                    if (IsAnimated) {
                        boneTransform *= MainGame2.AnimatedModel2Bones[currentBone.Index];
                    }
                    currentBone = currentBone.Parent;
                }
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182615152)].SetValue(MainGame2.NearProjection);
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(boneTransform * Matrix.CreateScale(scale));
                effect.Parameters[StringResolver.DecodeString(1182608036)].SetValue(MainGame2.agg);
                // Fills the parameter that the other draws fill with agd, using agh here.
                effect.Parameters[StringResolver.DecodeString(1182608053)].SetValue(MainGame2.agh);
                effect.Parameters[StringResolver.DecodeString(1182606362)].SetValue(MainGame2.agi);
                if (mesh.Name.Contains(StringResolver.DecodeString(1182608066))) {
                    effect.Parameters[StringResolver.DecodeString(1182608076)].SetValue(MainGame2.afu[0]);
                }
                effect.Parameters[StringResolver.DecodeString(1182615184)].SetValue(MainGame2.UpdateCount * 0.001f);
                effect.Parameters[StringResolver.DecodeString(1182621039)].SetValue(MainGame2.LightSettings.BackgroundLights[0].pos);
                effect.Parameters[StringResolver.DecodeString(1182621058)].SetValue(MainGame2.LightSettings.BackgroundLights[0].color);
                effect.Parameters[StringResolver.DecodeString(1182621076)].SetValue(MainGame2.LightSettings.BackgroundLights[1].pos);
                effect.Parameters[StringResolver.DecodeString(1182621099)].SetValue(MainGame2.LightSettings.BackgroundLights[1].color);
                effect.Parameters[StringResolver.DecodeString(1182621117)].SetValue(MainGame2.ahu);
                effect.Parameters[StringResolver.DecodeString(1182621136)].SetValue(MainGame2.ahs.Current);
                effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.FogRange);
                effect.Parameters[StringResolver.DecodeString(1182608142)].SetValue(MainGame2.LightSettings.Fog2Range);
                effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                effect.Parameters[StringResolver.DecodeString(1182607980)].SetValue(MainGame2.LightSettings.efp);
                effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.FogColor);
                effect.Parameters[StringResolver.DecodeString(1182608161)].SetValue(MainGame2.LightSettings.Fog2Color);
                effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
                effect.Parameters[StringResolver.DecodeString(1182621218)].SetValue(MainGame2.LightSettings.BackgroundHemiSkyColor.color);
                effect.Parameters[StringResolver.DecodeString(1182621235)].SetValue(MainGame2.LightSettings.BackgroundHemiGroundColor.color);
                // Apply pushes the values written above to the device, so it has to follow them.
                // Only pass 0 is applied, so any further passes in the technique are not drawn.
                effect.CurrentTechnique.Passes[0].Apply();
                // Draws PrimitiveCount triangles starting at StartIndex; for example, a part with
                // PrimitiveCount 100 reads 300 indices.
                MainGame2.GraphicsManager.GraphicsDevice.DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList, 0, 0, meshPart.NumVertices, meshPart.StartIndex, meshPart.PrimitiveCount);
            }
        }
    }
    /// <summary>
    /// Sets no technique, so each effect draws with whichever technique it was last given. No bone
    /// transforms are used, only the scale followed by MainGame2.Camera.World.
    /// </summary>
    public void DrawScaled(float scale) {
        foreach (ModelMesh mesh in Model.Meshes) {
            foreach (Effect effect in mesh.Effects)
            {
                effect.Parameters[StringResolver.DecodeString(1182615199)].SetValue(MainGame2.ViewMatrix);
                effect.Parameters[StringResolver.DecodeString(1182615152)].SetValue(MainGame2.NearProjection);
                // The scale applies before Camera.World: with scale 0.5, a vertex at (2, 0, 0)
                // becomes (1, 0, 0) before Camera.World moves it. The identity factor changes
                // nothing.
                effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(Matrix.Identity * Matrix.CreateScale(scale) * MainGame2.Camera.World);
                // Writes SphereFogRange and SphereFogColor to the parameters that the other draw methods fill with FogRange
                // and FogColor.
                effect.Parameters[StringResolver.DecodeString(1182621154)].SetValue(MainGame2.LightSettings.SphereFogRange);
                // The second and height fog values match what the other draw methods write.
                effect.Parameters[StringResolver.DecodeString(1182608142)].SetValue(MainGame2.LightSettings.Fog2Range);
                effect.Parameters[StringResolver.DecodeString(1182621170)].SetValue(MainGame2.LightSettings.HeightFogRange);
                effect.Parameters[StringResolver.DecodeString(1182621186)].SetValue(MainGame2.LightSettings.SphereFogColor);
                effect.Parameters[StringResolver.DecodeString(1182608161)].SetValue(MainGame2.LightSettings.Fog2Color);
                effect.Parameters[StringResolver.DecodeString(1182621202)].SetValue(MainGame2.LightSettings.HeightFogColor);
            }
            mesh.Draw();
        }
    }
    /// <summary>
    /// Matches the EventHandler signature for the player's Completed event. Clearing the flag is
    /// what lets the next UpdateAnimation restart the clip, so the clip loops.
    /// </summary>
    public void OnClipCompleted(object sender, EventArgs e) {
        IsClipPlaying = false;
    }
}
