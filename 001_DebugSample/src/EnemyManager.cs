using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Pipeline;

/// <summary>
/// Runs the enemies, which live in the slots of the rig (MainGame2.EnemyRig.Particles): a slot is
/// taken while its IsPlaying is set, and its Clock runs the enemy's move and attack scripts with
/// the slot number as OwnerIndex. Sensors are the enemy's muzzles, one per entry of
/// MuzzleDataList[AnimationIndex].
/// </summary>
public sealed class EnemyManager
{
    public CharacterState[] Enemies
    {
        get
        {
            return MainGame2.EnemyRig.Particles;
        }
    }

    /// <summary>
    /// Empties every slot and zeroes the actor counts.
    /// </summary>
    public void ClearAll()
    {
        for (int i = 0; i < this.Enemies.Length; i++)
        {
            this.Enemies[i].Clock.Reset();
            this.Enemies[i].Clear();
            this.Enemies[i].IsPlaying = false;
        }
        MainGame2.ActiveActors = 0;
        MainGame2.PrimaryCount = 0;
        MainGame2.SubCount = 0;
    }

    /// <summary>
    /// Puts placement index of PlaceDataList[stage] into the first free slot and starts its move
    /// script (movetype) and, when attacktype is above 0, that attack script. posadd and rotadd are
    /// the jitter: each axis moves by up to that much either way. Returns the slot, or -1 when all
    /// are taken.
    /// </summary>
    public int SpawnFrom(int stage, int index)
    {
        Placedata place = MainGame2.PlaceDataList[stage].placedata[index];
        int slot = this.FreeSlot();
        if (slot < 0)
        {
            return -1;
        }
        Vector3 position = place.pos + place.posadd * new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned());
        Vector3 rotation = place.rot + place.rotadd * new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned());
        if (place.cameraplane)
        {
            position = Vector3.Transform(position, MainGame2.Camera.ViewRotation);
        }
        this.Start(slot, place.enemytype, place.movetype, place.attacktype, position, rotation, place.wait);
        if (place.life > 0)
        {
            this.Enemies[slot].Parts[0].Life = place.life;
        }
        return slot;
    }

    /// <summary>
    /// The first slot with no enemy in play, or -1 when all are taken.
    /// </summary>
    public int FreeSlot()
    {
        for (int slot = 0; slot < this.Enemies.Length; slot++)
        {
            if (!this.Enemies[slot].IsPlaying)
            {
                return slot;
            }
        }
        return -1;
    }

    /// <summary>
    /// Starts an enemy of kind type in slot at position: move script move, attack script attack
    /// when above 0, its parts' life from StageData, and its model when that kind's is loaded.
    /// The script's frame numbers count from the end of wait.
    /// </summary>
    public void Start(int slot, int type, int move, int attack, Vector3 position, Vector3 rotation, int wait)
    {
        CharacterState enemy = this.Enemies[slot];
        enemy.Clear();
        enemy.AnimationIndex = type;
        enemy.Clock.Reset();
        enemy.Clock.StartScripted(slot, move, true, position);
        enemy.Clock.Orientation = MainGame2.RotationMatrix(rotation);
        enemy.Clock.IsTracking = true;
        enemy.Clock.FrameCount = -wait;
        if (attack > 0)
        {
            enemy.Clock.Runners[0].Reset(attack);
        }
        for (int i = 0; i < MainGame2.StageInfo.GetRowCount(type); i++)
        {
            enemy.Parts[i].Life = MainGame2.StageInfo.GetCell(type, i, 0);
        }
        // A model is set up only for kinds whose model is loaded; SyncBones needs it.
        if (MainGame2.EnemyRig.ModelFrames[type] != null)
        {
            if (enemy.Skeleton == null)
            {
                enemy.Skeleton = new AnimatedModel();
            }
            enemy.Skeleton.Reset();
            enemy.Skeleton.Asset = MainGame2.EnemyRig.ModelFrames[type];
            enemy.Skeleton.LoadModel(type);
            enemy.SyncBones();
        }
        else
        {
            enemy.Skeleton = null;
        }
        enemy.Model.Attach(enemy.Skeleton);
        enemy.IsPlaying = true;
        MainGame2.ActiveActors++;
        MainGame2.PrimaryCount++;
        this.UpdateMuzzles(enemy);
        this.UpdateScreen(enemy);
    }

    /// <summary>
    /// One played frame of every enemy: muzzles, script, turn, timers, model, then the screen
    /// values the scripts and the HUD read. An enemy goes when its script shuts it down, when it is
    /// removed, or when its age reaches the time limit of its kind (StageData.dataXml column 1).
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < this.Enemies.Length; i++)
        {
            CharacterState enemy = this.Enemies[i];
            if (!enemy.IsPlaying)
            {
                continue;
            }
            this.UpdateMuzzles(enemy);
            enemy.Clock.Update();
            if (!enemy.IsPlaying)
            {
                continue;
            }
            if (enemy.Clock.State <= 0 && enemy.Clock.Phase <= 0)
            {
                // Shut down by its script, which has already taken it off PrimaryCount or SubCount.
                enemy.IsPlaying = false;
                enemy.Stop();
                continue;
            }
            if (enemy.TurnFrames > 0)
            {
                // TurnMode 0 steers only the velocity, 2 only the orientation, and 1 both.
                enemy.TurnFrames--;
                enemy.Clock.Rotator.Advance();
                if (enemy.TurnMode <= 1)
                {
                    enemy.Clock.Velocity = Vector3.Transform(-Vector3.UnitX, Matrix.CreateFromQuaternion(enemy.Clock.Rotator.Current));
                }
                if (enemy.TurnMode >= 1)
                {
                    enemy.Clock.Orientation = Matrix.CreateFromQuaternion(enemy.Clock.Rotator.Current);
                }
            }
            // Counter runs down by one a frame; a delay slot that runs out loads its value into it.
            if (enemy.Counter > 0)
            {
                enemy.Counter--;
            }
            for (int k = 0; k < enemy.DelayTimers.Length; k++)
            {
                if (enemy.DelayTimers[k] > 0)
                {
                    enemy.DelayTimers[k]--;
                    if (enemy.DelayTimers[k] == 0)
                    {
                        enemy.Counter = enemy.DelayValues[k];
                    }
                }
            }
            for (int k = 0; k < MainGame2.EmitterMax; k++)
            {
                if (enemy.Clock.Emitters[k].Level != 0)
                {
                    enemy.Clock.Emitters[k].Timer--;
                    if (enemy.Clock.Emitters[k].Timer <= 0)
                    {
                        enemy.Clock.Emitters[k].Reset();
                    }
                }
            }
            if (enemy.Skeleton != null)
            {
                enemy.Skeleton.Advance();
            }
            this.UpdateScreen(enemy);
            enemy.Interpolation += 1f;
            if (enemy.Interpolation >= MainGame2.StageInfo.dataXml[enemy.AnimationIndex, 1])
            {
                this.Remove(i);
            }
        }
    }

    /// <summary>
    /// Damage a player shot deals, by Segment2.kind: spread shot, laser, charge shot.
    /// </summary>
    public static readonly int[] ShotDamage = new int[] { 1, 1, 10 };

    /// <summary>
    /// The player's live shots against the parts of the enemies in front of the camera, on the
    /// screen, with the box the shots cancel bullets with (BulletManager): 168 left to 128 right
    /// of the part and 45 up or down, times ScreenScale. A part takes the shot's damage on every
    /// frame it is covered; a spread shot goes on its first hit, the laser and the charge shot
    /// pass through.
    /// </summary>
    public void HitByShots()
    {
        float scale = MainGame2.ScreenScale;
        for (int i = 0; i < this.Enemies.Length; i++)
        {
            CharacterState enemy = this.Enemies[i];
            if (!enemy.IsPlaying || enemy.RootPosition.Z >= 0f)
            {
                continue;
            }
            int rows = MainGame2.StageInfo.GetRowCount(enemy.AnimationIndex);
            for (int j = 0; j < MainGame2.PlayerShots.segments.Length && enemy.IsPlaying; j++)
            {
                if (MainGame2.PlayerShots.segments[j].active <= 0)
                {
                    continue;
                }
                Vector3 shot = MainGame2.PlayerShots.segments[j].projectedPosition;
                for (int r = 0; r < rows && enemy.IsPlaying; r++)
                {
                    Vector3 part = enemy.Bones[r].Direction;
                    if (enemy.Parts[r].Life > 0 && shot.X > part.X - 168f * scale && shot.X < part.X + 128f * scale && shot.Y > part.Y - 45f * scale && shot.Y < part.Y + 45f * scale)
                    {
                        int kind = MainGame2.PlayerShots.segments[j].kind;
                        this.Damage(i, r, EnemyManager.ShotDamage[kind]);
                        if (kind == 0)
                        {
                            MainGame2.PlayerShots.segments[j].active = 0;
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Part row of enemy index loses amount of its life. A part brought to 0 scores column 1 of
    /// its row in StageData.Layouts; when it is row 0, the enemy's body, the enemy is destroyed.
    /// </summary>
    public void Damage(int index, int row, int amount)
    {
        CharacterState enemy = this.Enemies[index];
        if (enemy.Parts[row].Life <= 0)
        {
            return;
        }
        enemy.Parts[row].Life -= amount;
        if (enemy.Parts[row].Life > 0)
        {
            return;
        }
        enemy.Parts[row].Life = 0;
        MainGame2.Session.TotalScore += (ulong)MainGame2.StageInfo.GetCell(enemy.AnimationIndex, row, 1);
        if (row == 0)
        {
            this.Destroy(index);
        }
    }

    /// <summary>
    /// An enemy shot down, counted in Stats: its explosion (the kind's sparks from
    /// StageData.dataXml, and particles), a pickup from the bonus targets (kinds 9, 10 and 28
    /// leave health, orbs and gauge in that order) where it was on the screen, then it leaves play.
    /// </summary>
    public void Destroy(int index)
    {
        CharacterState enemy = this.Enemies[index];
        int type = enemy.AnimationIndex;
        MainGame2.EnemyDebris.SpawnBurst(enemy.Clock.Position, type, 4);
        MainGame2.Effects.SpawnParticles(enemy.Clock.Position, 100);
        MainGame2.Stats.EnemiesDestroyed++;
        if (MainGame2.StageInfo.IsBonusTarget(type))
        {
            int pickup = (type == 9) ? 0 : ((type == 10) ? 1 : 2);
            MainGame2.Pickups.SpawnPickup(enemy.Bones[0].Direction, pickup);
        }
        this.Remove(index);
    }

    /// <summary>
    /// Takes an enemy out of play at once (move command 15 and the time limit).
    /// </summary>
    public void Remove(int index)
    {
        CharacterState enemy = this.Enemies[index];
        if (!enemy.IsPlaying)
        {
            return;
        }
        enemy.IsPlaying = false;
        if (enemy.Clock.IsPrimary)
        {
            MainGame2.PrimaryCount--;
        }
        else
        {
            MainGame2.SubCount--;
        }
        enemy.Stop();
    }

    /// <summary>
    /// Shots aimed at the player (attack command 8): ways bullets of picture pic, spread angle
    /// degrees apart in the camera plane about the line to the player, turned by rotation (the
    /// muzzle's aim, in degrees) and living frames frames (300 when 0). speed is in hundredths.
    /// With the player down they go along direction.
    /// </summary>
    public void FireAimed(int ways, int angle, int pic, Vector3 position, Vector3 direction, float speed, Vector3 rotation, int frames)
    {
        Vector3 aim = direction;
        if (MainGame2.PlayerCraft.health > 0 && MainGame2.PlayerCraft.position != position)
        {
            aim = MainGame2.PlayerCraft.position - position;
        }
        aim = Vector3.Transform(Vector3.Normalize(aim), MainGame2.RotationMatrix(rotation));
        int count = Math.Max(1, ways);
        int life = (frames > 0) ? frames : 300;
        Vector3 axis = Vector3.Transform(Vector3.UnitZ, MainGame2.Camera.ViewRotation);
        float first = -(count - 1) * angle * 0.5f;
        for (int way = 0; way < count; way++)
        {
            Vector3 shotDirection = Vector3.Transform(aim, Quaternion.CreateFromAxisAngle(axis, MathHelper.ToRadians(first + angle * way)));
            MainGame2.Bullets.Spawn(1, life, pic, position, false);
            PatternActor bullet = MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock;
            bullet.Velocity = Vector3.Normalize(shotDirection);
            bullet.Speed = speed * 0.01f;
            bullet.Acceleration = 0f;
            bullet.MinSpeed = 0f;
            bullet.MaxSpeed = bullet.Speed;
            bullet.IsFiring = false;
            bullet.IsTracking = false;
        }
    }

    /// <summary>
    /// Sensor m is muzzle m: Position where it fires from, Velocity the way it points (+X turned by
    /// the muzzle rotation, the bone and the enemy), Offset the unit line to the player, Body its
    /// scripted aim (in degrees) and Transform its whole turn. Entries past the kind's muzzles sit
    /// at the enemy's centre.
    /// </summary>
    private void UpdateMuzzles(CharacterState enemy)
    {
        List<Muzzle> muzzles = null;
        if (enemy.AnimationIndex < MainGame2.MuzzleDataList.Count)
        {
            muzzles = MainGame2.MuzzleDataList[enemy.AnimationIndex].muzzle;
        }
        Matrix turn = enemy.Clock.Orientation;
        turn.Translation = Vector3.Zero;
        for (int m = 0; m < enemy.Sensors.Length; m++)
        {
            Vector3 offset = Vector3.Zero;
            Vector3 rotation = Vector3.Zero;
            Matrix bone = Matrix.Identity;
            if (muzzles != null && m < muzzles.Count)
            {
                offset = muzzles[m].offset;
                rotation = muzzles[m].rotation;
                bone = enemy.Model.Bones[muzzles[m].boneIndex];
            }
            Matrix facing = MainGame2.RotationMatrix(rotation) * bone * turn;
            facing.Translation = Vector3.Zero;
            enemy.Sensors[m].Transform = facing;
            enemy.Sensors[m].Position = enemy.Clock.Position + Vector3.Transform(offset, bone * turn);
            enemy.Sensors[m].Velocity = Vector3.Normalize(Vector3.Transform(Vector3.UnitX, facing));
            enemy.Sensors[m].Offset = MainGame2.PlayerCraft.position - enemy.Sensors[m].Position;
            if (enemy.Sensors[m].Offset != Vector3.Zero)
            {
                enemy.Sensors[m].Offset.Normalize();
            }
            enemy.Sensors[m].Tick();
        }
    }

    /// <summary>
    /// RootPosition is the view-space position (Z below 0 in front of the camera), each part's
    /// Direction its screen position, and PlayerDistance the screen distance to the player.
    /// </summary>
    private void UpdateScreen(CharacterState enemy)
    {
        enemy.RootPosition = Vector3.Transform(enemy.Clock.Position, MainGame2.Camera.CameraSpaceToView);
        Vector3 screen = MainGame2.Project(enemy.Clock.Position);
        enemy.PlayerDistance = Vector2.Distance(new Vector2(screen.X, screen.Y), new Vector2(MainGame2.PlayerCraft.screenPoint.X, MainGame2.PlayerCraft.screenPoint.Y));
        for (int i = 0; i < MainGame2.StageInfo.GetRowCount(enemy.AnimationIndex); i++)
        {
            enemy.Bones[i].Position = enemy.Clock.Position;
            enemy.Bones[i].Direction = screen;
        }
    }
}
