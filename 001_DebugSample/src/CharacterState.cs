/*
 * Holds one slot's state: skeletal animation playback fields, fixed 50-entry buffers for spawn
 * data, markers and hit points, per-entity sensors, and enemy script state. The constructor
 * allocates these buffers and resets Clock and each sensor. ResetBuffers and Clear return the slot
 * to an empty state so it can be reused. SyncBones refills spawn and hit data for AnimationIndex
 * from the shared MainGame2.StageInfo and SphereSets tables. Stop ends the slot's run and lowers
 * the shared MainGame2.ActiveActors count.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;
using System;
using System.IO.IsolatedStorage;
using System.Runtime.CompilerServices;

public sealed class CharacterState
{
    public AnimatedModel Skeleton;
    public AnimationSource Controller;
    public bool IsPlaying;
    public PatternActor Clock;
    public Vector3 RootPosition;
    public Vector3 LastRootPosition;
    public int FrameIndex;
    public int AnimationIndex;
    public int LoopCount;
    public float PlaybackSpeed;
    public TimeSpan ElapsedTime;
    public int StartFrame;
    public bool IsPaused;
    public int TransitionFrame;
    public int StateCode;
    public float BlendWeight;
    public bool IsLooping;
    public bool IsReversed;
    public bool IsBlending;
    public bool IsFinished;
    public int CurrentKeyIndex;
    public bool HasEvents;
    public int EventIndex;
    public int KeyCount;
    public int[] KeyFrames;
    public int[] KeyTimes;
    public int SampleStart;
    public int SampleEnd;
    public float Interpolation;
    public int NextFrame;
    public int TrackIndex;
    public float TrackWeight;
    public SpawnData[] Bones;
    public Marker[] Joints;
    public HitInfo[] Particles;
    public EntityState[] Sensors;
    public int ActiveCount;
    public bool IsDirty;
    public bool IsReady;
    // Script state of the enemy in this slot (see PatternActor and EnemyManager).
    public EnemyPart[] Parts = new EnemyPart[50];
    public EnemyModel Model = new EnemyModel();
    public EnemyModel CustomModel = new EnemyModel();
    public bool UsesCustomModel;
    public bool ForceRunners;
    public bool HoldFireNear;
    public bool FlagToggle;
    public int Counter;
    /// <summary>
    /// Parallel five-entry arrays: entry i of DelayTimers goes with entry i of DelayValues, and
    /// Clear zeroes both together.
    /// </summary>
    public int[] DelayTimers = new int[5];
    public int[] DelayValues = new int[5];
    public int TurnTarget;
    public int TurnMode;
    public int TurnFrames;
    public float PlayerDistance;

    public CharacterState()
    {
        // Clock is created and reset first, so Stop and other callers can reach its Phase and
        // State as soon as the object exists.
        this.Clock = new PatternActor();
        this.Clock.Reset();
        this.IsPlaying = false;
        this.IsFinished = false;
        this.AnimationIndex = 0;
        this.FrameIndex = 0;
        this.TransitionFrame = 0;
        this.IsPaused = false;
        this.StartFrame = 0;
        // The text is not a time span where StringResolver has no string table; the time then starts at zero.
        TimeSpan.TryParse(StringResolver.DecodeString(1182625044), out this.ElapsedTime);
        this.NextFrame = 0;
        this.KeyCount = 0;
        // Both key arrays hold five entries no matter what KeyCount says, and KeyCount starts at
        // zero.
        this.KeyFrames = new int[5];
        this.KeyTimes = new int[5];
        this.CurrentKeyIndex = 0;
        this.TrackIndex = 0;
        this.EventIndex = 0;
        // Bones, Joints and Particles share the fixed length 50 that ResetBuffers loops over, so
        // changing one of these sizes also means changing that loop bound.
        this.Bones = new SpawnData[50];
        this.Joints = new Marker[50];
        this.Particles = new HitInfo[50];
        // There is one sensor for each entity slot in MainGame2.MaxEntities, and each element is
        // reset in place before first use.
        this.Sensors = new EntityState[MainGame2.MaxEntities];
        for (int i = 0; i < MainGame2.MaxEntities; i++)
        {
            this.Sensors[i].Reset();
        }
        this.IsDirty = false;
        this.IsReady = false;
        this.StateCode = 0;
    }

    public void ResetBuffers()
    {
        // Clears the fields of each of the 50 entries but does not touch Parts, Sensors or the
        // timers; Clear handles those.
        for (int i = 0; i < 50; i++)
        {
            this.Bones[i].Kind = 0;
            this.Bones[i].Position = Vector3.Zero;
            this.Bones[i].Group = 0;
            this.Bones[i].Direction = Vector3.Zero;
            this.Bones[i].IsLocked = false;
            this.Bones[i].IsHidden = false;
            this.Particles[i].Point = Vector3.Zero;
            this.Particles[i].IsHit = false;
            this.Particles[i].Id = 0;
            this.Joints[i].Index = 0;
            this.Joints[i].Location = Vector3.Zero;
        }
    }

    /// <summary>
    /// Copies spawn-table columns 0 and 3 into the first GetRowCount entries for the current
    /// AnimationIndex. A count above 50 runs past Bones.
    /// </summary>
    public void SyncBones()
    {
        // The row count is read again on every pass, and only the first GetRowCount entries are
        // overwritten, so any later entries keep their previous values.
        for (int i = 0; i < MainGame2.StageInfo.GetRowCount(this.AnimationIndex); i++)
        {
            this.Bones[i].Kind = MainGame2.StageInfo.GetCell(this.AnimationIndex, i, 0);
            this.Bones[i].Group = MainGame2.StageInfo.GetCell(this.AnimationIndex, i, 3);
        }
        // This loop reads Bones[...].Group, so it has to run after the first loop has filled
        // Bones. For example, if Skeleton.Spheres[2].BoneNumber is 4 and row 4 has 7 in column 3,
        // then Particles[2].Id becomes 7. Skeleton.Spheres must have at least as many entries as
        // the chosen sphere set.
        for (int j = 0; j < MainGame2.SphereSets[this.AnimationIndex].Length; j++)
        {
            this.Particles[j].Id = this.Bones[this.Skeleton.Spheres[j].BoneNumber].Group;
            this.Particles[j].IsHit = false;
            this.Particles[j].Point = Vector3.Zero;
        }
    }

    public void Stop()
    {
        // Zeroes the clock and decrements the shared actor count once. Each Stop must match one
        // earlier increment, and calling it twice for the same actor lowers the count twice.
        this.Clock.Phase = 0;
        this.Clock.State = 0;
        this.IsFinished = false;
        MainGame2.ActiveActors--;
    }

    /// <summary>
    /// Clears what an enemy leaves in its slot: buffers, parts, muzzles, timers, flags and age. The
    /// Clock and the counts are left to the caller.
    /// </summary>
    public void Clear()
    {
        // Spawn, marker and hit buffers are cleared first with the same 50-entry loop that
        // ResetBuffers uses.
        this.ResetBuffers();
        for (int i = 0; i < this.Parts.Length; i++)
        {
            // Only Life and the enraged flag are reset on each part; its other fields keep their
            // values.
            this.Parts[i].Life = 0;
            this.Parts[i].IsEnraged = false;
        }
        for (int i = 0; i < this.Sensors.Length; i++)
        {
            this.Sensors[i].Reset();
        }
        for (int i = 0; i < this.DelayTimers.Length; i++)
        {
            this.DelayTimers[i] = 0;
            this.DelayValues[i] = 0;
        }
        // The Model and CustomModel objects are kept; only the flag that selects CustomModel is
        // cleared.
        this.UsesCustomModel = false;
        this.ForceRunners = false;
        this.HoldFireNear = false;
        this.FlagToggle = false;
        this.Counter = 0;
        this.TurnTarget = 0;
        this.TurnMode = 0;
        this.TurnFrames = 0;
        this.PlayerDistance = 0f;
        this.Interpolation = 0f;
        this.RootPosition = Vector3.Zero;
    }
}
