/*
 * Holds an animated model, two textures, position and screen state, health and a pool of 40 curve
 * projectiles, with per-frame logic that mostly reads and writes shared MainGame2 state.
 * UpdateBoss regenerates health by arena and replay version, then advances the animation. It then
 * places worldPosition from PlayerCraft.moveOffset through the camera, ticks cooldown and live
 * projectiles, and refreshes the screen anchor. HandleInput turns pad input into moveOffset, tilt
 * and screen-edge pushback. The TakeHit family charges damage to MainGame2.PlayerCraft and shared
 * RunState counters. Draw renders every mesh part with bone transforms, and the Spawn methods
 * claim free slots in PlayerShots.segments or the projectile pool; bossModel only exists after
 * LoadContent.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using CustomModelAnimation;

public sealed class BossEntity
{
    //Player Graphics
    public AnimatedModel bossModel;
    public AnimatedModel auxModel;
    public ModelAnimationClip animationClip;
    /// <summary>
    /// Scratch matrix reused by Draw: it is reset to identity for each mesh part and accumulates
    /// bone transforms while walking up the hierarchy.
    /// </summary>
    public Matrix boneTransform;
    public ModelBone currentBone;
    public Texture2D baseTexture, altTexture;

    //Player Attributes
    public Vector3 moveOffset, worldPosition;

    /// <summary>
    /// World-space result of UpdateBoss's on-screen nudging; it is also copied into worldPosition.
    /// </summary>
    public Vector3 projectedPosition, screenPoint;
    /// <summary>
    /// Only X and Y of screenPoint, written by UpdateScreenPosition; UpdateBoss measures candidate
    /// positions against PlayerCraft.screenAnchor.
    /// </summary>
    public Vector2 screenAnchor;
    public Vector3 anchorPosition;

    //Player Stats
    public int health;

    //Player Movement
    public float tiltAngle;

    /// <summary>
    /// Incremented once per UpdateBoss; every regeneration interval is a modulo of it, and
    /// ResetState sets it back to 0.
    /// </summary>
    public int frameCounter;

    //Player Damage Timer
    public int cooldown;
    /// <summary>
    /// Placement used by Draw's translation, screen projection and defeat effects; the edge loops
    /// in HandleInput rebuild it from moveOffset.
    /// </summary>
    public Vector3 position;

    /// <summary>
    /// A slot with Life 0 is free for SpawnProjectile; UpdateBoss steps only slots with Life &gt;
    /// 0.
    /// </summary>
    public HermiteCurveEffect[] projectiles;

    // Distance worldPosition moved in the last played frame.
    public float playerspeedinstant;

    /// <summary>
    /// Starts with the same values ResetState sets, and also allocates the projectile pool;
    /// bossModel stays null until LoadContent runs.
    /// </summary>
    public BossEntity()
    {
        health = 100;
        cooldown = 0;
        moveOffset = new Vector3(-2, 0, 0);
        frameCounter = 0;
        projectiles = new HermiteCurveEffect[40];
        // Every pool slot is reset before first use, so SpawnProjectile's Life scan starts from a
        // known state.
        for (int i = 0; i < 40; i++) projectiles[i].Reset();
    }

    public void LoadContent(ContentManager content)
    {
        //Player Model Initialize
        bossModel = new AnimatedModel();
        bossModel.Asset = content.Load<Model>(StringResolver.DecodeString(1182620180));
        bossModel.LoadModel(0);
        baseTexture = content.Load<Texture2D>(StringResolver.DecodeString(1182641109));
        altTexture = content.Load<Texture2D>(StringResolver.DecodeString(1182641140));
    }
    /// <summary>
    /// Leaves the projectile pool, tiltAngle, positions and textures as they are.
    /// </summary>
    public void ResetState()
    {
        health = 100;
        cooldown = 0;
        moveOffset = new Vector3(-2, 0, 0);
        frameCounter = 0;
    }

    public void UpdateBoss()
    {
        // Each method records its own number here on entry (33 to 40 here, 15 in HandleInput).
        MainGame2.UpdateCheckpoint = 33;
        frameCounter++;
        // Replays with ReplayVersion below 105 take this branch, whose intervals are longer (180,
        // 240, 60) than the current ones (120, 200, 50).
        if (MainGame2.IsReplay && MainGame2.ScreenComponent.ReplayVersion < 105)
        {
            if (MainGame2.ArenaSelection != StageGroup.CHALLENGE)
            {
                if (MainGame2.ArenaSelection == StageGroup.REACTOR)
                {
                    // REACTOR heals only below 20, so 20 is the most regeneration reaches there.
                    // Example: health 15 with frameCounter 360 becomes 16.
                    if (health > 0 && health < 20 && frameCounter % 180 == 0) health++;
                }
                else
                {
                    // Other arenas except CHALLENGE heal one point per interval up to 100;
                    // CHALLENGE gets no arena regeneration.
                    if (health > 0 && health < 100 && frameCounter % 240 == 0) health++;
                }
            }
            // BOSS4 with ajt >= 1 adds an extra point on any arena, with no upper check; the cap
            // below handles overflow past 100.
            if (health > 0 && MainGame2.CurrentStage == LevelId.BOSS4 && MainGame2.ajt >= 1 && frameCounter % 60 == 1) health++;
        }
        else
        {
            if (MainGame2.ArenaSelection != StageGroup.CHALLENGE)
            {
                if (MainGame2.ArenaSelection == StageGroup.REACTOR)
                {
                    if (health > 0 && health < 20 && frameCounter % 120 == 0) health++;
                }
                else
                {
                    if (health > 0 && health < 100 && frameCounter % 200 == 0) health++;
                }
            }
            if (health > 0 && MainGame2.CurrentStage == LevelId.BOSS4 && MainGame2.ajt >= 1 && frameCounter % 50 == 1) health++;
        }
        // Applied after all regeneration, so health never leaves this method above 100.
        if (health > 100) health = 100;
        // Health 0 and below is excluded, so a destroyed craft is not refilled.
        if (MainGame2.DebugRefillHealth && MainGame2.DebugMode && health < 20 && health > 0) health = 100;
        // One animation step per update.
        bossModel.Advance();
        // Drains one point on StageFrames 1, 101, 201 and so on, and can take health to 0 or
        // below.
        if (MainGame2.DrainPlayerHealth && MainGame2.StageFrames % 100 == 1) health--;

        // This value lasts only until worldPosition is set to projectedPosition further down.
        worldPosition = Vector3.Transform(Vector3.Transform(MainGame2.PlayerCraft.moveOffset * 4.6f, MainGame2.Camera.PlaneRotation), MainGame2.Camera.World);
        // Scale stays 0 when moveOffset.X is exactly 0. Example: with Pan.Current = -10, Perspective.Current = 75
        // and X > 0, scale = 2.7 + 0.5 + 0.5 = 3.7. With Pan.Current = 10, Perspective.Current = 65 and X < 0,
        // scale = 1 + 1 + 0 = 2.
        float scale = 0;
        if (MainGame2.Camera.Pan.Current <= 0)
        {
            if (MainGame2.PlayerCraft.moveOffset.X < 0) scale = 2.7f;
            if (MainGame2.PlayerCraft.moveOffset.X > 0) scale = 2.7f + MainGame2.Camera.Pan.Current * -0.05f + (MainGame2.Camera.Perspective.Current - 65) * 0.05f;
        }
        else
        {
            if (MainGame2.PlayerCraft.moveOffset.X > 0) scale = 2.7f;
            // With positive pan and leftward offset, scale grows by 0.1 per pan unit instead of
            // the 0.05 per unit on the other side.
            if (MainGame2.PlayerCraft.moveOffset.X < 0) scale = 1 + MainGame2.Camera.Pan.Current * 0.1f + (MainGame2.Camera.Perspective.Current - 65) * 0.05f;
        }
        // The offset is scaled, rotated into the plane, then transformed by Camera.World and
        // projected for the screen test.
        Vector3 newPlayerPosition = Vector3.Transform(MainGame2.PlayerCraft.moveOffset * scale, MainGame2.Camera.PlaneRotation);
        Vector3 screenPosition = MainGame2.ProjectBackground(Vector3.Transform(newPlayerPosition, MainGame2.Camera.World));
        int attempts = 0;
        // Each pass shifts plane-local X by 2 toward the anchor until the projection is within 100
        // * ScreenScale pixels. The break after the sixth pass limits the shift to 12 units per
        // frame.
        while (Vector2.Distance(MainGame2.PlayerCraft.screenAnchor, new Vector2(screenPosition.X, screenPosition.Y)) > 100 * MainGame2.ScreenScale)
        {
            if (screenPosition.X > MainGame2.PlayerCraft.screenAnchor.X) newPlayerPosition.X = newPlayerPosition.X - 2;
            else newPlayerPosition.X = newPlayerPosition.X + 2;
            screenPosition = MainGame2.ProjectBackground(Vector3.Transform(newPlayerPosition, MainGame2.Camera.World));
            attempts++;
            if (attempts > 5) break;
        }
        projectedPosition = Vector3.Transform(newPlayerPosition, MainGame2.Camera.World);

        worldPosition = projectedPosition;

        anchorPosition = Vector3.Transform(position, MainGame2.Camera.CameraSpaceToView);

        // Decremented before the death check, so a destroyed craft is set back to 5 each frame and
        // cooldown never reaches 0 while health <= 0.
        if (cooldown > 0) cooldown--;

        if (health <= 0)
        {
            cooldown = 5;
        }

        // Only live shots (Life > 0) are updated, and only while PlayerShotsEnabled is set.
        for (int i = 0; i < 40; i++)
        {
            if (MainGame2.PlayerShotsEnabled && projectiles[i].Life > 0)
            {
                projectiles[i].Update();
            }
        }

        // At health 0 or below, screenPoint and screenAnchor keep their last values.
        if (health > 0)
        {
            UpdateScreenPosition();
        }
    }

    /// <summary>
    /// Type 0 is the light hit: 3 or 4 damage and a 20-frame cooldown. Any other type deals 6 or 8
    /// with a 40-frame cooldown. Every change goes to MainGame2.PlayerCraft, not to this instance's fields.
    /// </summary>
    public void TakeHit(int type)
    {
        // While eba > 0 the hit is ignored entirely.
        MainGame2.UpdateCheckpoint = 34;
        if (MainGame2.RunState.eba > 0)
        {
            return;
        }
        // Hits that arrive while PlayerCraft.cooldown is still positive are dropped with no damage
        // or effects.
        if (MainGame2.PlayerCraft.cooldown <= 0)
        {
            if (type != 0)
            {
                // TakeHit and TakeHeavyHit test ReplayVersion < 106, while regeneration and the medium and
                // strong hits test ReplayVersion < 105.
                if ((MainGame2.IsReplay && MainGame2.ScreenComponent.ReplayVersion < 106)) MainGame2.PlayerCraft.health -= 8;
                else MainGame2.PlayerCraft.health -= 6;
                // Counted down one per UpdateBoss, so 40 frames of immunity to TakeHit.
                MainGame2.PlayerCraft.cooldown = 40;
                MainGame2.ScreenComponent.VibrateForHit(3);
                MainGame2.Camera.Shake(0.5f, .5f, 30);
            }
            else
            {
                if ((MainGame2.IsReplay && MainGame2.ScreenComponent.ReplayVersion < 106)) MainGame2.PlayerCraft.health -= 4;
                else MainGame2.PlayerCraft.health -= 3;
                MainGame2.PlayerCraft.cooldown = 20;
                MainGame2.ScreenComponent.VibrateForHit(4);
                MainGame2.Camera.Shake(0.5f, .5f, 15);
            }
            // eaj loses 10 and is floored at 0. Example: 7 becomes -3, then 0.
            MainGame2.RunState.eam = 30;
            MainGame2.RunState.eaj -= 10;
            if (MainGame2.RunState.eaj < 0) MainGame2.RunState.eaj = 0;

            // OverdriveGauge loses 100 only while it is below 10000, then is floored at 0. Example: 50
            // becomes -50, then 0.
            if (MainGame2.RunState.OverdriveGauge < 10000) MainGame2.RunState.OverdriveGauge -= 100;
            if (MainGame2.RunState.OverdriveGauge < 0) MainGame2.RunState.OverdriveGauge = 0;

            MainGame2.RunState.HitsTaken++;

            MainGame2.Audio.PendingHitCue = true;

            MainGame2.Effects.SpawnSmoke(MainGame2.PlayerCraft.position, 300);

            // The hidan counter in save data grows only in live play, not in replays.
            if (!MainGame2.IsReplay) MainGame2.GameConfig.saveData.hidan += 1;

            MainGame2.PlayerHitFlag = 1;

            MainGame2.ScreenComponent.DamageFlashFrames = 60;
        }
    }

    /// <summary>
    /// Unlike TakeHit, this does not check cooldown, so it lands even during immunity; it deals 10
    /// in old replays or 8 otherwise and sets cooldown to 90.
    /// </summary>
    public void TakeHeavyHit()
    {
        if (MainGame2.RunState.eba > 0) return;

        if ((MainGame2.IsReplay && MainGame2.ScreenComponent.ReplayVersion < 106)) MainGame2.PlayerCraft.health -= 10;
        else MainGame2.PlayerCraft.health -= 8;
        MainGame2.ScreenComponent.VibrateForHit(3);
        MainGame2.PlayerCraft.cooldown = 90;
        MainGame2.RunState.eam = 30;
        MainGame2.RunState.eaj -= 20;
        if (MainGame2.RunState.eaj < 0) MainGame2.RunState.eaj = 0;

        if (MainGame2.RunState.OverdriveGauge < 10000) MainGame2.RunState.OverdriveGauge -= 100;
        if (MainGame2.RunState.OverdriveGauge < 0) MainGame2.RunState.OverdriveGauge = 0;

        MainGame2.RunState.HitsTaken++;

        // In ENDLESS a heavy or medium hit clears ebk; TakeHit and TakeStrongHit leave it.
        if (MainGame2.ArenaSelection == StageGroup.ENDLESS) MainGame2.RunState.ebk = false;

        MainGame2.Audio.PendingHitCue = true;

        MainGame2.Effects.SpawnSmoke(MainGame2.PlayerCraft.position, 300);

        if (!MainGame2.IsReplay) MainGame2.GameConfig.saveData.hidan += 1;

        MainGame2.PlayerHitFlag = 1;
        MainGame2.Camera.Shake(1f, .5f, 30);

        MainGame2.ScreenComponent.DamageFlashFrames = 60;
    }

    /// <summary>
    /// Same sequence as TakeHeavyHit but 5 or 3 damage, a 60-frame cooldown and the ReplayVersion
    /// &lt; 105 test.
    /// </summary>
    public void TakeMediumHit()
    {
        if (MainGame2.RunState.eba > 0) return;

        if ((MainGame2.IsReplay && MainGame2.ScreenComponent.ReplayVersion < 105)) MainGame2.PlayerCraft.health -= 5;
        else MainGame2.PlayerCraft.health -= 3;
        MainGame2.ScreenComponent.VibrateForHit(3);
        MainGame2.PlayerCraft.cooldown = 60;
        MainGame2.RunState.eam = 30;
        MainGame2.RunState.eaj -= 20;
        if (MainGame2.RunState.eaj < 0) MainGame2.RunState.eaj = 0;

        if (MainGame2.RunState.OverdriveGauge < 10000) MainGame2.RunState.OverdriveGauge -= 100;
        if (MainGame2.RunState.OverdriveGauge < 0) MainGame2.RunState.OverdriveGauge = 0;

        MainGame2.RunState.HitsTaken++;

        if (MainGame2.ArenaSelection == StageGroup.ENDLESS) MainGame2.RunState.ebk = false;

        MainGame2.Audio.PendingHitCue = true;

        MainGame2.Effects.SpawnSmoke(MainGame2.PlayerCraft.position, 300);

        if (!MainGame2.IsReplay) MainGame2.GameConfig.saveData.hidan += 1;

        MainGame2.PlayerHitFlag = 1;
        MainGame2.Camera.Shake(1f, .5f, 30);

        MainGame2.ScreenComponent.DamageFlashFrames = 60;
    }

    /// <summary>
    /// Largest penalty: 15 or 10 damage, cooldown 180 and eaj minus 50. It skips the hidan
    /// increment and the ENDLESS ebk change.
    /// </summary>
    public void TakeStrongHit()
    {
        if (MainGame2.RunState.eba > 0) return;

        if ((MainGame2.IsReplay && MainGame2.ScreenComponent.ReplayVersion < 105)) MainGame2.PlayerCraft.health -= 15;
        else MainGame2.PlayerCraft.health -= 10;
        MainGame2.ScreenComponent.VibrateForHit(6);
        MainGame2.PlayerCraft.cooldown = 180;
        MainGame2.RunState.eam = 30;
        MainGame2.RunState.eaj -= 50;
        if (MainGame2.RunState.eaj < 0) MainGame2.RunState.eaj = 0;

        if (MainGame2.RunState.OverdriveGauge < 10000) MainGame2.RunState.OverdriveGauge -= 100;
        if (MainGame2.RunState.OverdriveGauge < 0) MainGame2.RunState.OverdriveGauge = 0;

        MainGame2.RunState.HitsTaken++;

        MainGame2.Audio.PendingHitCue = true;
        MainGame2.Effects.SpawnSmoke(MainGame2.PlayerCraft.position, 300);

        MainGame2.PlayerHitFlag = 1;
        MainGame2.Camera.Shake(3, .1f, 60);

        MainGame2.ScreenComponent.DamageFlashFrames = 60;
    }

    /// <summary>
    /// Only starts effects and a cue at position; health and cooldown are not touched.
    /// </summary>
    public void StartDefeat()
    {
        MainGame2.UpdateCheckpoint = 35;
        MainGame2.Effects.SpawnParticles(position, 370);
        MainGame2.Effects.SpawnEmbers(position, 370);

        MainGame2.Audio.PlayPanPulseCue();
    }

    public void UpdateScreenPosition()
    {
        // Projects with FarProjection and ViewMatrix, passing Camera.World as the world matrix;
        // screenPoint keeps the depth in Z.
        screenPoint = MainGame2.Camera.Viewport.Project(position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World);
        screenAnchor.X = screenPoint.X;
        screenAnchor.Y = screenPoint.Y;
    }

    public void Draw(string type)
    {
        MainGame2.UpdateCheckpoint = 36;
        // Nothing is drawn while health is 0 or below.
        if (health > 0)
        {
            // meshIndex selects one BoneWorld entry per mesh; modeNum counts parts within a mesh
            // and restarts at 0 for each mesh.
            int meshIndex = 0;
            int modeNum;
            foreach (ModelMesh modelMesh in bossModel.Asset.Meshes)
            {
                modeNum = 0;
                foreach (ModelMeshPart mesh in modelMesh.MeshParts)
                {
                    MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffer(mesh.VertexBuffer, mesh.VertexOffset);
                    MainGame2.GraphicsManager.GraphicsDevice.Indices = mesh.IndexBuffer;

                    // BoneWorld is recomputed unless type matches the compared name and SCREENFX
                    // is nonzero; then the entry from an earlier call is reused.
                    if (type != StringResolver.DecodeString(1182624773) || MainGame2.GameConfig.config.SCREENFX == 0)
                    {
                        // If Player is null, AnimatedModelBones keeps whatever it held before.
                        if (bossModel.Player != null) MainGame2.AnimatedModelBones = bossModel.Player.GetBoneTransforms();
                        boneTransform = Matrix.Identity;
                        currentBone = modelMesh.ParentBone;
                        // Multiplies animated transforms from the mesh's parent bone upward and
                        // stops before the root bone, whose transform is never included.
                        while (currentBone.Parent != null)
                        {
                            boneTransform *= MainGame2.AnimatedModelBones[currentBone.Index];
                            currentBone = currentBone.Parent;
                        }

                        bossModel.BoneWorld[meshIndex] = boneTransform;
                    }

                    if (type == StringResolver.DecodeString(1182624773))
                    {
                        // The second part of each mesh (modeNum 1) gets altTexture; every other
                        // part gets baseTexture.
                        if (modeNum == 1) MainGame2.PlayerEffect.Parameters[StringResolver.DecodeString(1182621278)].SetValue(altTexture);
                        else MainGame2.PlayerEffect.Parameters[StringResolver.DecodeString(1182621278)].SetValue(baseTexture);
                    }
                    // World order is bone transform, tilt about X, translation to position, then
                    // Camera.World.
                    MainGame2.PlayerEffect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(bossModel.BoneWorld[meshIndex] * Matrix.CreateRotationX(MathHelper.ToRadians(tiltAngle)) * Matrix.CreateTranslation(position) * MainGame2.Camera.World);
                    // When eci is set and StageFrames > 2300, this assignment replaces the one above,
                    // adding a 45-degree Y rotation between the tilt and the translation.
                    if (MainGame2.RunState.eci && MainGame2.StageFrames > 2300) MainGame2.PlayerEffect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(bossModel.BoneWorld[meshIndex] * Matrix.CreateRotationX(MathHelper.ToRadians(tiltAngle)) * Matrix.CreateRotationY(MathHelper.ToRadians(45)) * Matrix.CreateTranslation(position) * MainGame2.Camera.World);
                    // The pass is applied after all parameters are set, so this part draws with
                    // them.
                    MainGame2.PlayerEffect.CurrentTechnique.Passes[0].Apply();

                    MainGame2.GraphicsManager.GraphicsDevice.DrawIndexedPrimitives(Microsoft.Xna.Framework.Graphics.PrimitiveType.TriangleList, 0, 0, mesh.NumVertices, mesh.StartIndex, mesh.PrimitiveCount);
                    modeNum++;
                }
                meshIndex++;
            }
        }
    }

    /// <summary>
    /// Returns at once when eci, eba &gt; 0 or ecj. Otherwise it applies free movement, then stick
    /// or digital steps, laser drift and X clamps. It then returns if LivePreview is set, and
    /// finally applies tilt or a reset and pushes the craft back from the screen edges.
    /// </summary>
    public void HandleInput()
    {
        MainGame2.UpdateCheckpoint = 15;
        if (MainGame2.RunState.eci || MainGame2.RunState.eba > 0 || MainGame2.RunState.ecj) return;
        if (MainGame2.FreeMoveMode && !MainGame2.DebugMenuVisible)
        {
            // When FreeMoveMode is set, this adds to the stick movement below rather than replacing it.
            MainGame2.PlayerCraft.moveOffset.X += MainGame2.PadInput.LeftStick.X / 10;
            MainGame2.PlayerCraft.moveOffset.Y += MainGame2.PadInput.LeftStick.Y / 10;
        }

        if (!MainGame2.DebugMenuVisible)
        {
            // The diagonal step is 0.707 times the straight step, so diagonal and straight moves
            // cover about the same distance. Base values are 0.35 straight and 0.247 diagonal. LaserCharge
            // > 0 halves them. BOSS1 doubles them, and LaserCharge then halves that. BOSS3 and BOSS4 use
            // 1.5x, or 0.75x with LaserCharge.
            float xmod = 0.35F;
            float xMinMoveX = 0.707F * xmod;
            float xMinMoveY = 1.0F * xmod;
            if (MainGame2.RunState.LaserCharge > 0)
            {
                xMinMoveX = 0.3535F * xmod;
                xMinMoveY = 0.5F * xmod;
            }
            if (MainGame2.CurrentStage == LevelId.BOSS1)
            {
                xMinMoveX = 1.414f * xmod;
                xMinMoveY = 2.0F * xmod;
                if (MainGame2.RunState.LaserCharge > 0)
                {
                    xMinMoveX = 0.707f * xmod;
                    xMinMoveY = 1.0F * xmod;
                }
            }
            if (MainGame2.CurrentStage == LevelId.BOSS3 || MainGame2.CurrentStage == LevelId.BOSS4)
            {
                xMinMoveX = 1.0605F * xmod;
                xMinMoveY = 1.5F * xmod;
                if (MainGame2.RunState.LaserCharge > 0)
                {
                    xMinMoveX = 0.707f * xmod * 0.75F;
                    xMinMoveY = 1.0F * xmod * 0.75F;
                }
            }

            // The analog stick takes priority over digital directions and uses the straight step
            // on both axes. Example: stick X 0.5 at base speed adds 0.175.
            if (MainGame2.PadInput.LeftStick.X != 0 || MainGame2.PadInput.LeftStick.Y != 0)
            {
                MainGame2.PlayerCraft.moveOffset.X += MainGame2.PadInput.LeftStick.X * xMinMoveY;
                MainGame2.PlayerCraft.moveOffset.Y += MainGame2.PadInput.LeftStick.Y * xMinMoveY;
            }
            else
            {
                // Up and down are checked separately; holding both with right cancels Y and adds
                // twice the diagonal step to X.
                if (MainGame2.PadInput.UpFrames > 0)
                {
                    if (MainGame2.PadInput.RightFrames > 0)
                    {
                        MainGame2.PlayerCraft.moveOffset.Y += xMinMoveX;
                        MainGame2.PlayerCraft.moveOffset.X += xMinMoveX;
                    }
                    else if (MainGame2.PadInput.LeftFrames > 0)
                    {
                        MainGame2.PlayerCraft.moveOffset.Y += xMinMoveX;
                        MainGame2.PlayerCraft.moveOffset.X -= xMinMoveX;
                    }
                    else MainGame2.PlayerCraft.moveOffset.Y += xMinMoveY;
                }
                if (MainGame2.PadInput.DownFrames > 0)
                {
                    if (MainGame2.PadInput.RightFrames > 0)
                    {
                        MainGame2.PlayerCraft.moveOffset.Y -= xMinMoveX;
                        MainGame2.PlayerCraft.moveOffset.X += xMinMoveX;
                    }
                    else if (MainGame2.PadInput.LeftFrames > 0)
                    {
                        MainGame2.PlayerCraft.moveOffset.Y -= xMinMoveX;
                        MainGame2.PlayerCraft.moveOffset.X -= xMinMoveX;
                    }
                    else MainGame2.PlayerCraft.moveOffset.Y -= xMinMoveY;
                }
                // A straight horizontal step is used only when neither up nor down is held.
                if (MainGame2.PadInput.UpFrames == 0 && MainGame2.PadInput.DownFrames == 0)
                {
                    if (MainGame2.PadInput.RightFrames > 0)
                    {
                        MainGame2.PlayerCraft.moveOffset.X += xMinMoveY;
                    }
                    else if (MainGame2.PadInput.LeftFrames > 0)
                    {
                        MainGame2.PlayerCraft.moveOffset.X -= xMinMoveY;
                    }
                }
            }

            // Leftward drift per frame. Example: LaserCharge = 19 gives 0.095.
            if (MainGame2.RunState.LaserCharge > 0)
            {
                MainGame2.PlayerCraft.moveOffset.X -= (MainGame2.RunState.LaserCharge * 0.005F);
            }

            // Only X of this instance's moveOffset is clamped here, with ranges chosen by stage; Y
            // is left to the edge loops below.
            if (MainGame2.CurrentStage == LevelId.BOSS1)
            {
                if (moveOffset.X > 13f) moveOffset.X = 13f;
                if (moveOffset.X < -42f) moveOffset.X = -42f;
            }
            else if (MainGame2.CurrentStage == LevelId.BOSS3)
            {
                if (moveOffset.X > 35) moveOffset.X = 35;
                if (moveOffset.X < -35) moveOffset.X = -35;
            }
            else if (MainGame2.CurrentStage == LevelId.BOSS4)
            {
                if (moveOffset.X > 13f) moveOffset.X = 13f;
                if (moveOffset.X < -40f) moveOffset.X = -40f;
            }
            else
            {
                if (moveOffset.X > 18f) moveOffset.X = 18f;
                if (moveOffset.X < -18f) moveOffset.X = -18f;
            }
        }

        // In live preview, movement applies but tilt, the start-of-stage reset and edge pushback
        // are skipped.
        if (MainGame2.ScreenComponent.LivePreview) return;

        // Movement is reset and tilt frozen in three cases: on a boss stage while StageFrames is below
        // StageInfo.GetBossScore(), outside CHALLENGE while InGameFrames < 50, or while eag > 0.
        if (((MainGame2.CurrentStage == LevelId.BOSS1 || MainGame2.CurrentStage == LevelId.BOSS2 || MainGame2.CurrentStage == LevelId.BOSS3 || MainGame2.CurrentStage == LevelId.BOSS4) && MainGame2.StageFrames < MainGame2.StageInfo.GetBossScore()) || ((MainGame2.ArenaSelection != StageGroup.CHALLENGE && MainGame2.InGameFrames < 50) || MainGame2.RunState.eag > 0))
        {
            // Held at the starting offset every frame the condition is true; tiltAngle stays as it
            // was.
            moveOffset = new Vector3(-2, 0, 0);
        }
        else
        {
            // Tilt changes 5 degrees per frame, so reaching the 80-degree clamp takes 16 frames.
            if (MainGame2.PadInput.LeftStick.Y < 0) tiltAngle += 5;
            if (MainGame2.PadInput.LeftStick.Y > 0) tiltAngle -= 5;
            // With the stick centered, tilt steps 10 toward 0, and 5 or -5 snaps to 0. Example: 25
            // becomes 15, then 5, then 0.
            if (MainGame2.PadInput.LeftStick.Y == 0)
            {
                if (tiltAngle == 5) tiltAngle -= 5;
                if (tiltAngle == -5) tiltAngle += 5;
                if (tiltAngle > 0) tiltAngle -= 10;
                if (tiltAngle < 0) tiltAngle += 10;
            }
            tiltAngle = MathHelper.Clamp(tiltAngle, -80, 80);
        }

        #region Collision
        // Each loop nudges moveOffset by 0.01 and rebuilds position until its projection lies at
        // least 20 * ScreenScale pixels inside that edge.
        if (!MainGame2.FreeMoveMode && MainGame2.InGameFrames > 50 && MainGame2.RunState.eba == 0)
        {
            while (MainGame2.Camera.Viewport.Project(position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World).X < 20 * MainGame2.ScreenScale) { moveOffset.X += 0.01f; position = Vector3.Transform(moveOffset, MainGame2.Camera.PlaneRotation); }
            while (MainGame2.Camera.Viewport.Project(position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World).X > MainGame2.ScreenWidth - 20 * MainGame2.ScreenScale) { moveOffset.X -= 0.01f; position = Vector3.Transform(moveOffset, MainGame2.Camera.PlaneRotation); }
            while (MainGame2.Camera.Viewport.Project(position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World).Y < 20 * MainGame2.ScreenScale) { moveOffset.Y -= 0.01f; position = Vector3.Transform(moveOffset, MainGame2.Camera.PlaneRotation); }
            while (MainGame2.Camera.Viewport.Project(position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World).Y > MainGame2.ScreenHeight - 20 * MainGame2.ScreenScale) { moveOffset.Y += 0.01f; position = Vector3.Transform(moveOffset, MainGame2.Camera.PlaneRotation); }
        }
        #endregion
    }

    /// <summary>
    /// Three shots from the first slots with active == 0. Their offset arguments differ by 120 (0,
    /// -120, -240), and each shot starts 3 units ahead in X.
    /// </summary>
    public void SpawnSpreadShots()
    {
        MainGame2.UpdateCheckpoint = 37;
        MainGame2.Audio.PlaySideCue();
        int i = 0;
        // Finds the first segment with active == 0; each of the three searches starts again at
        // index 0.
        for (; MainGame2.PlayerShots.segments[i].active != 0; i++) ;
        MainGame2.PlayerShots.segments[i].Activate(0, 2);
        MainGame2.PlayerShots.segments[i].position = MainGame2.UnitRingPosition(MainGame2.InGameFrames * 12);
        // Stored position is the unit-ring point for InGameFrames * 6, doubled, then shifted onto
        // the craft with 3 extra units in X.
        MainGame2.PlayerShots.segments[i].position = MainGame2.UnitRingPosition(MainGame2.InGameFrames * 6) * 2;
        MainGame2.PlayerShots.segments[i].position.X = MainGame2.PlayerShots.segments[i].position.X + (MainGame2.PlayerCraft.position.X + 3);
        MainGame2.PlayerShots.segments[i].position.Y = MainGame2.PlayerShots.segments[i].position.Y + (MainGame2.PlayerCraft.position.Y);
        MainGame2.PlayerShots.segments[i].position.Z = MainGame2.PlayerShots.segments[i].position.Z + (MainGame2.PlayerCraft.position.Z);
        // Corners are refreshed after the position is final, then the transform and the projected
        // screen point are built from it.
        MainGame2.PlayerShots.segments[i].UpdateCorners();
        MainGame2.PlayerShots.segments[i].transform = MainGame2.Camera.PlaneRotation * Matrix.CreateTranslation(MainGame2.PlayerShots.segments[i].position) * MainGame2.Camera.World;
        MainGame2.PlayerShots.segments[i].projectedPosition = MainGame2.Project(MainGame2.PlayerShots.segments[i].position);

        i = 0;
        for (; MainGame2.PlayerShots.segments[i].active != 0; i++) ;
        MainGame2.PlayerShots.segments[i].Activate(0, 2);
        MainGame2.PlayerShots.segments[i].position = MainGame2.UnitRingPosition(MainGame2.InGameFrames * 12 - 180);
        MainGame2.PlayerShots.segments[i].position = MainGame2.UnitRingPosition(MainGame2.InGameFrames * 6 - 120) * 2;
        MainGame2.PlayerShots.segments[i].position.X = MainGame2.PlayerShots.segments[i].position.X + (MainGame2.PlayerCraft.position.X + 3);
        MainGame2.PlayerShots.segments[i].position.Y = MainGame2.PlayerShots.segments[i].position.Y + (MainGame2.PlayerCraft.position.Y);
        MainGame2.PlayerShots.segments[i].position.Z = MainGame2.PlayerShots.segments[i].position.Z + (MainGame2.PlayerCraft.position.Z);
        MainGame2.PlayerShots.segments[i].UpdateCorners();
        MainGame2.PlayerShots.segments[i].transform = MainGame2.Camera.PlaneRotation * Matrix.CreateTranslation(MainGame2.PlayerShots.segments[i].position) * MainGame2.Camera.World;
        MainGame2.PlayerShots.segments[i].projectedPosition = MainGame2.Project(MainGame2.PlayerShots.segments[i].position);

        i = 0;
        for (; MainGame2.PlayerShots.segments[i].active != 0; i++) ;
        MainGame2.PlayerShots.segments[i].Activate(0, 2);
        MainGame2.PlayerShots.segments[i].position = MainGame2.UnitRingPosition(MainGame2.InGameFrames * 12 - 180);
        MainGame2.PlayerShots.segments[i].position = MainGame2.UnitRingPosition(MainGame2.InGameFrames * 6 - 240) * 2;
        MainGame2.PlayerShots.segments[i].position.X = MainGame2.PlayerShots.segments[i].position.X + (MainGame2.PlayerCraft.position.X + 3);
        MainGame2.PlayerShots.segments[i].position.Y = MainGame2.PlayerShots.segments[i].position.Y + (MainGame2.PlayerCraft.position.Y);
        MainGame2.PlayerShots.segments[i].position.Z = MainGame2.PlayerShots.segments[i].position.Z + (MainGame2.PlayerCraft.position.Z);
        MainGame2.PlayerShots.segments[i].UpdateCorners();
        MainGame2.PlayerShots.segments[i].transform = MainGame2.Camera.PlaneRotation * Matrix.CreateTranslation(MainGame2.PlayerShots.segments[i].position) * MainGame2.Camera.World;
        MainGame2.PlayerShots.segments[i].projectedPosition = MainGame2.Project(MainGame2.PlayerShots.segments[i].position);
    }

    /// <summary>
    /// Type 1 shot with maxLevel taken from eav, placed 3 units ahead of the craft in X.
    /// </summary>
    public void SpawnSingleShot()
    {
        MainGame2.UpdateCheckpoint = 38;
        // PlayCueFromRight is called only when LaserCharge is exactly 19.
        if (MainGame2.RunState.LaserCharge == 19) MainGame2.Audio.PlayCueFromRight();
        int i = 0;
        for (; MainGame2.PlayerShots.segments[i].active != 0; i++) ;
        MainGame2.PlayerShots.segments[i].Activate(1, 6);
        MainGame2.PlayerShots.segments[i].maxLevel = MainGame2.RunState.eav;
        MainGame2.PlayerShots.segments[i].position.X = MainGame2.PlayerCraft.position.X + 3;
        MainGame2.PlayerShots.segments[i].position.Y = MainGame2.PlayerCraft.position.Y;
        MainGame2.PlayerShots.segments[i].position.Z = MainGame2.PlayerCraft.position.Z;
        MainGame2.PlayerShots.segments[i].UpdateCorners();
        MainGame2.PlayerShots.segments[i].transform = MainGame2.Camera.PlaneRotation * Matrix.CreateTranslation(MainGame2.PlayerShots.segments[i].position) * MainGame2.Camera.World;
        MainGame2.PlayerShots.segments[i].projectedPosition = MainGame2.Project(MainGame2.PlayerShots.segments[i].position);
    }

    /// <summary>
    /// Type 2 shot placed 4 units ahead of the craft in X.
    /// </summary>
    public void SpawnChargeShot()
    {
        MainGame2.UpdateCheckpoint = 39;
        MainGame2.Audio.PlaySideCueB();
        int i = 0;
        for (; MainGame2.PlayerShots.segments[i].active != 0; i++) ;
        MainGame2.PlayerShots.segments[i].Activate(2, 3);
        MainGame2.PlayerShots.segments[i].position.X = MainGame2.PlayerCraft.position.X + 4;
        MainGame2.PlayerShots.segments[i].position.Y = MainGame2.PlayerCraft.position.Y;
        MainGame2.PlayerShots.segments[i].position.Z = MainGame2.PlayerCraft.position.Z;
        MainGame2.PlayerShots.segments[i].UpdateCorners();
        MainGame2.PlayerShots.segments[i].transform = MainGame2.Camera.PlaneRotation * Matrix.CreateTranslation(MainGame2.PlayerShots.segments[i].position) * MainGame2.Camera.World;
        MainGame2.PlayerShots.segments[i].projectedPosition = MainGame2.Project(MainGame2.PlayerShots.segments[i].position);
    }

    public void SpawnProjectile(int index, int row, int partIndex)
    {
        MainGame2.UpdateCheckpoint = 40;
        int slot = 0;
        // Stops at the first slot with Life 0; if all 40 are busy, slot reaches 40 and nothing is
        // spawned.
        while (projectiles[slot].Life != 0)
        {
            slot++;
            if (slot == 40) break;
        }
        if (slot != 40)
        {
            // Runs from this entity's screenPoint toward the point of particle partIndex in
            // EnemyRig group index.
            projectiles[slot].Start(screenPoint, MainGame2.EnemyRig.Particles[index].Particles[partIndex].Point, index, row, partIndex);
        }
    }
}
