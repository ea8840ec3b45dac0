using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

/// <summary>
/// Fixed pool of 2000 bullet slots. A slot is live while Clock.Phase &gt; 0. MainGame2.LiveBulletCount counts the
/// live slots, and MainGame2.LastBullet is the ring cursor that Spawn scans from.
/// </summary>
public sealed class BulletManager
{
    /// <summary>
    /// 0x7d0 is 2000. The loops here and the LiveBulletCount cap in Spawn each repeat this literal, so changing
    /// the pool size means changing all of them.
    /// </summary>
    public ActorTimer[] bullets = new ActorTimer[0x7d0];
    public Matrix WorldMatrix;
    public Vector3 Offset;
    public Vector3 Anchor;
    public Quaternion Orientation;
    public Spawner Host;
    public BulletManager()
    {
        this.ResetAll();
    }

    public void ResetAll()
    {
        for (int i = 0; i < 0x7d0; i++)
        {
            this.bullets[i].Initialize();
        }
    }

    public void Update()
    {
        MainGame2.UpdateCheckpoint = 0x1b;
        for (int i = 0; i < 0x7d0; i++)
        {
            if (this.bullets[i].Clock.Phase > 0)
            {
                this.bullets[i].Clock.Update();
                if (this.bullets[i].IsFinished)
                {
                    // Finished bullets drift by Camera.Drift every frame. This happens before the Frame
                    // 2 rotation below, so the rotation acts on the drifted position.
                    this.bullets[i].Clock.Position += MainGame2.Camera.Drift;
                }
                // Frame 2 bullets turn with Camera.TurnStep each frame. Finished ones pivot about Camera.TurnPivot
                // and the rest about the origin. Velocity is turned too, so the heading stays
                // consistent with the new position.
                if (this.bullets[i].Frame == 2)
                {
                    if (this.bullets[i].IsFinished)
                    {
                        this.bullets[i].Clock.Position = Vector3.Transform(this.bullets[i].Clock.Position - MainGame2.Camera.TurnPivot, MainGame2.Camera.TurnStep) + MainGame2.Camera.TurnPivot;
                    }
                    else
                    {
                        this.bullets[i].Clock.Position = Vector3.Transform(this.bullets[i].Clock.Position, MainGame2.Camera.TurnStep);
                    }
                    this.bullets[i].Clock.Velocity = Vector3.Transform(this.bullets[i].Clock.Velocity, MainGame2.Camera.TurnStep);
                }
                // Frame 11 steers only while FrameCount is between 2 and 29. Finished bullets pull 0.5
                // toward PlayerCraft.worldPosition and are held at speed 1. The others pull only 0.03 toward PlayerCraft.position
                // at speed 0.5, so they turn much more slowly.
                if (((this.bullets[i].Frame == 11) && (this.bullets[i].Clock.FrameCount > 1)) && (this.bullets[i].Clock.FrameCount < 30))
                {
                    if (this.bullets[i].IsFinished)
                    {
                        this.bullets[i].Clock.Velocity += Vector3.Normalize(MainGame2.PlayerCraft.worldPosition - this.bullets[i].Clock.Position) * 0.5f;
                        this.bullets[i].Clock.Velocity = Vector3.Normalize(this.bullets[i].Clock.Velocity) * 1f;
                    }
                    else
                    {
                        this.bullets[i].Clock.Velocity += Vector3.Normalize(MainGame2.PlayerCraft.position - this.bullets[i].Clock.Position) * 0.03f;
                        this.bullets[i].Clock.Velocity = Vector3.Normalize(this.bullets[i].Clock.Velocity) * 0.5f;
                    }
                }
                if (this.bullets[i].IsFinished)
                {
                    // Screen position Anchor and view-space Target are refreshed every frame, because
                    // the hit tests and the off-screen cull below both read them.
                    this.bullets[i].Clock.Anchor = MainGame2.ProjectBackground(this.bullets[i].Clock.Position);
                    this.bullets[i].Target = Vector3.Transform(this.bullets[i].Clock.Position, MainGame2.ViewMatrix);
                    this.bullets[i].Clock.Heading = Vector3.Normalize(MainGame2.PlayerCraft.worldPosition - this.bullets[i].Clock.Position);
                }
                else
                {
                    this.bullets[i].Clock.Anchor = MainGame2.Project(this.bullets[i].Clock.Position);
                    this.bullets[i].Target = Vector3.Transform(this.bullets[i].Clock.Position, MainGame2.Camera.CameraSpaceToView);
                    this.bullets[i].Clock.Heading = Vector3.Normalize(MainGame2.PlayerCraft.position - this.bullets[i].Clock.Position);
                }
                // IsPending is true only when the view-space Z is at or below zero. Only pending
                // bullets are tested against the player and the segments entries.
                if (this.bullets[i].Target.Z > 0f)
                {
                    this.bullets[i].IsPending = false;
                }
                else
                {
                    this.bullets[i].IsPending = true;
                }
                if (!this.bullets[i].IsActive)
                {
                    // While RunState.eaz or RunState.eba is positive, every inactive bullet is destroyed as
                    // it is visited.
                    if ((MainGame2.RunState.eaz > 0) || (MainGame2.RunState.eba > 0))
                    {
                        this.DestroyBullet(i);
                    }
                    else if (this.bullets[i].IsPending)
                    {
                        // A hit needs health > 0. The hit radius is StageInfo.Sizes for this Frame, scaled by
                        // ScreenScale. A hit clears the slot directly rather than through
                        // DestroyBullet, so CancelledBulletCount, EnemyBulletsErased and the jisseki tally do not move.
                        if (MainGame2.IsNearOnScreen(MainGame2.PlayerCraft.screenPoint, this.bullets[i].Clock.Anchor, MainGame2.StageInfo.Sizes[this.bullets[i].Frame] * MainGame2.ScreenScale) && (MainGame2.PlayerCraft.health > 0))
                        {
                            MainGame2.PlayerCraft.TakeHit(this.bullets[i].Frame);
                            this.bullets[i].Clock.Phase = 0;
                            MainGame2.LiveBulletCount--;
                            MainGame2.Effects.SpawnSprite(this.bullets[i].Clock.Position, this.bullets[i].Clock.Velocity * this.bullets[i].Clock.Speed, this.bullets[i].IsFinished);
                            if ((this.bullets[i].Frame == 1) || (this.bullets[i].Frame == 2))
                            {
                                MainGame2.Effects.SpawnChain(5, this.bullets[i].Clock.Position, this.bullets[i].Clock.Velocity, this.bullets[i].IsFinished, this.bullets[i].Frame);
                            }
                        }
                        // Only Frame 0 bullets are cancelled this way: within 200 * ScreenScale of
                        // screenPoint, while LaserCharge is 0x17.
                        if (((MainGame2.RunState.LaserCharge > 0) && (MainGame2.RunState.LaserCharge == 0x17)) && ((this.bullets[i].Clock.Phase > 0) && (this.bullets[i].Frame == 0) && (Vector3.Distance(this.bullets[i].Clock.Anchor, MainGame2.PlayerCraft.screenPoint) < (200f * MainGame2.ScreenScale))))
                        {
                            this.DestroyBullet(i);
                            MainGame2.CancelledBulletCount++;
                            MainGame2.RunState.BulletsShotDown++;
                        }
                        // Box test against the 120 segments entries: 168 left, 128 right, and 45 up or
                        // down, all times ScreenScale. The Phase > 0 check stops a bullet that is
                        // already destroyed from being counted again by a later entry.
                        for (int j = 0; j < 120; j++)
                        {
                            if ((((MainGame2.PlayerShots.segments[j].active > 0) && (this.bullets[i].Clock.Phase > 0)) && (MainGame2.PlayerShots.segments[j].kind != 0)) && ((MainGame2.PlayerShots.segments[j].kind != 1) || (this.bullets[i].Frame == 0)))
                            {
                                if ((((MainGame2.PlayerShots.segments[j].projectedPosition.X > (this.bullets[i].Clock.Anchor.X - (168f * MainGame2.ScreenScale))) && (MainGame2.PlayerShots.segments[j].projectedPosition.X < (this.bullets[i].Clock.Anchor.X + (128f * MainGame2.ScreenScale)))) && (MainGame2.PlayerShots.segments[j].projectedPosition.Y > (this.bullets[i].Clock.Anchor.Y - (45f * MainGame2.ScreenScale)))) && (MainGame2.PlayerShots.segments[j].projectedPosition.Y < (this.bullets[i].Clock.Anchor.Y + (45f * MainGame2.ScreenScale))))
                                {
                                    this.DestroyBullet(i);
                                    MainGame2.CancelledBulletCount++;
                                    MainGame2.RunState.BulletsShotDown++;
                                }
                            }
                        }
                    }
                }
                if (this.bullets[i].Clock.Phase > 0)
                {
                    // The off-screen cull waits until FrameCount passes 20, so bullets that start outside
                    // the view can enter it. For example, at width 1280 the right edge is at 1408.
                    if (this.bullets[i].Clock.FrameCount > 20)
                    {
                        if ((((this.bullets[i].Clock.Anchor.X < (-30f * MainGame2.ScreenScale)) || (this.bullets[i].Clock.Anchor.X > (MainGame2.ScreenWidth * 1.1f))) || (this.bullets[i].Clock.Anchor.Y > (MainGame2.ScreenHeight * 1.5f))) || (this.bullets[i].Clock.Anchor.Y < (-MainGame2.ScreenHeight * 0.5f)))
                        {
                            this.bullets[i].Clock.Phase = 0;
                            this.bullets[i].Clock.State = 0;
                            MainGame2.LiveBulletCount--;
                            // continue skips the lifetime check, so LiveBulletCount is decremented only once.
                            continue;
                        }
                    }
                    if (this.bullets[i].Clock.FrameCount > this.bullets[i].Clock.Cooldown)
                    {
                        this.bullets[i].Clock.Phase = 0;
                        this.bullets[i].Clock.State = 0;
                        MainGame2.LiveBulletCount--;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Frame 0 spawns one burst and other frames leave three. Finished bullets use FixedViewBulletDebris, others
    /// BulletDebris. jisseki[13] counts only while IsReplay is false.
    /// </summary>
    private void DestroyBullet(int index)
    {
        this.bullets[index].Clock.Phase = 0;
        MainGame2.LiveBulletCount--;
        int spawnCount = 1;
        if (this.bullets[index].Frame != 0)
        {
            spawnCount = 3;
        }
        for (int i = 0; i < spawnCount; i++)
        {
            if (this.bullets[index].IsFinished)
            {
                MainGame2.FixedViewBulletDebris.Spawn(this.bullets[index].Clock.Position);
            }
            else
            {
                MainGame2.BulletDebris.Spawn(this.bullets[index].Clock.Position);
            }
        }
        MainGame2.Effects.SpawnSprite(this.bullets[index].Clock.Position, this.bullets[index].Clock.Velocity * this.bullets[index].Clock.Speed, this.bullets[index].IsFinished);
        MainGame2.RunState.EnemyBulletsErased++;
        MainGame2.DestroyedBulletCount++;
        if (!MainGame2.IsReplay)
        {
            MainGame2.GameConfig.saveData.jisseki[13]++;
        }
    }

    public void Spawn(int kind, int mode, int frame, Vector3 position, bool finished)
    {
        // With LiveBulletCount below 2000 at least one slot is free, so the wrapping scan ends. LastBullet is left on
        // the new slot, and the next Spawn starts scanning from there.
        if (MainGame2.LiveBulletCount < 0x7d0)
        {
            while (this.bullets[MainGame2.LastBullet].Clock.Phase != 0)
            {
                MainGame2.LastBullet++;
                if (MainGame2.LastBullet >= 0x7d0)
                {
                    MainGame2.LastBullet = 0;
                }
            }
            this.bullets[MainGame2.LastBullet].Clock.Reset();
            this.bullets[MainGame2.LastBullet].Clock.StartFixed(kind, mode, MainGame2.LastBullet, position);
            this.bullets[MainGame2.LastBullet].Reset();
            this.bullets[MainGame2.LastBullet].Frame = frame;
            if (finished)
            {
                this.bullets[MainGame2.LastBullet].IsFinished = true;
                // Finished bullets are projected with NearProjection, others with FarProjection, so Anchor is valid before
                // the first Update.
                this.bullets[MainGame2.LastBullet].Clock.Anchor = MainGame2.Camera.Viewport.Project(MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock.Position, MainGame2.NearProjection, MainGame2.ViewMatrix, MainGame2.Camera.World);
            }
            else
            {
                this.bullets[MainGame2.LastBullet].Clock.Anchor = MainGame2.Camera.Viewport.Project(MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock.Position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World);
            }
            MainGame2.LiveBulletCount++;
        }
    }


    /// <summary>
    /// Sets IsReady, then starts Reset(0x104 + StateCode) on the first Runners entry among RunnerMax whose MaxFrames &lt;= 0.
    /// At most one entry starts per call. The IsConditionalShooter branch also needs RunState.OverdriveFrame &gt; 0, and if that
    /// fails it does not fall through to the other branches.
    /// </summary>
    public void FireAtEnemy(int index)
    {
        MainGame2.EnemyRig.Particles[index].IsReady = true;
        if (MainGame2.StageInfo.IsConditionalShooter(MainGame2.EnemyRig.Particles[index].AnimationIndex))
        {
            if (MainGame2.RunState.OverdriveFrame > 0)
            {
                for (int i = 0; i < MainGame2.RunnerMax; i++)
                {
                    if (MainGame2.EnemyRig.Particles[index].Clock.Runners[i].MaxFrames <= 0)
                    {
                        MainGame2.EnemyRig.Particles[index].Clock.Runners[i].Reset(0x104 + MainGame2.EnemyRig.Particles[index].StateCode);
                        return;
                    }
                }
            }
        }
        else if (MainGame2.StageInfo.IsTierOne(MainGame2.EnemyRig.Particles[index].AnimationIndex))
        {
            for (int j = 0; j < MainGame2.RunnerMax; j++)
            {
                if (MainGame2.EnemyRig.Particles[index].Clock.Runners[j].MaxFrames <= 0)
                {
                    MainGame2.EnemyRig.Particles[index].Clock.Runners[j].Reset(0x104 + MainGame2.EnemyRig.Particles[index].StateCode);
                    return;
                }
            }
        }
        else if (MainGame2.StageInfo.IsAlwaysShooter(MainGame2.EnemyRig.Particles[index].AnimationIndex))
        {
            for (int k = 0; k < MainGame2.RunnerMax; k++)
            {
                if (MainGame2.EnemyRig.Particles[index].Clock.Runners[k].MaxFrames <= 0)
                {
                    MainGame2.EnemyRig.Particles[index].Clock.Runners[k].Reset(0x104 + MainGame2.EnemyRig.Particles[index].StateCode);
                    return;
                }
            }
        }
    }
}
