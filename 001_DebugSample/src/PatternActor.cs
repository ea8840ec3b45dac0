/*
 * Drives one scripted actor each frame. Update applies speed, acceleration and quaternion turns,
 * then for an active actor runs its movement script (RunCommands), its attack runners
 * (UpdateRunners) and optional playback along a recorded motion path. RunCommands walks
 * MoveDataList[StartCommand] against the FrameCount clock and hands movement commands to
 * ApplyCommand, which replays them over ShotRemaining frames. UpdateRunners steps each active
 * entry of Runners through AttackDataList and dispatches the bullet, emitter, animation and sound
 * helpers further down. Owner state is read and written through
 * MainGame2.EnemyManager.Enemies[OwnerIndex], and bullets from FireBulletPattern get their own
 * PatternActor set up in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

public sealed class PatternActor
{
    /// <summary>
    /// Activity flag: Update returns right after the kinematic step while State is 0 or less, so
    /// scripts and path playback need a positive value, which StartScripted sets to 1.
    /// </summary>
    public int State;
    /// <summary>
    /// Gates script work: RunCommands and tracking-driven UpdateRunners run only while Phase is
    /// positive. A type 3 command and the owner-2 pause rule both set it to 0.
    /// </summary>
    public int Phase;
    /// <summary>
    /// Incremented once per Update. RunCommands runs a command once FrameCount - 2 reaches its
    /// param[0]; counter waits undo the increment to freeze this clock.
    /// </summary>
    public int FrameCount;            // イベント カウンタ
    /// <summary>
    /// Index into MainGame2.EnemyManager.Enemies for the enemy this actor drives or fires for;
    /// several path rules also branch on its literal value 0, 1 or 2.
    /// </summary>
    public int OwnerIndex;
    public int Cooldown;
    public Vector3 Position;          // 位置
    /// <summary>
    /// Start point captured for the interpolated move (ApplyCommand mode 3), taken on the first
    /// replay step while ShotRemaining still equals ShotTotal.
    /// </summary>
    public Vector3 Anchor;
    public Vector3 BasePosition;      // 移動開始位置
    /// <summary>
    /// Direction scaled by Speed and added to Position each frame; it is not kept normalised.
    /// During path playback it is overwritten with the displacement between consecutive path
    /// points.
    /// </summary>
    public Vector3 Velocity;          // 移動ベクトル
    /// <summary>
    /// Direction that ApplyCommand mode 4 steers Velocity toward.
    /// </summary>
    public Vector3 Heading;
    /// <summary>
    /// Euler rotation applied to every motion-path point before Origin is added; set by commands 5
    /// and 6.
    /// </summary>
    public Vector3 Rotation;          // 回転
    /// <summary>
    /// Translation added to each rotated motion-path point.
    /// </summary>
    public Vector3 Origin;
    /// <summary>
    /// When non-zero, Position is rotated about the world origin by this Euler rotation every
    /// frame, after the linear step.
    /// </summary>
    public Vector3 AngularOffset;
    /// <summary>
    /// Index of the next command in MoveDataList[StartCommand]; it only moves forward, one step per
    /// finished command.
    /// </summary>
    public int CommandIndex;          // イベント配列番号
    /// <summary>
    /// Selects which MoveDataList entry this actor's script is read from.
    /// </summary>
    public int StartCommand;
    public int ActionIndex;
    /// <summary>
    /// Repetitions left for the current command. It is refilled from command.loop whenever it is 0
    /// or less; a value still above 0 after decrementing stops the loop for this frame, so a
    /// command with loop 3 runs on three consecutive frames.
    /// </summary>
    public int LoopRemaining;         // ループ中のイベント カウンタ
    /// <summary>
    /// Frames left in a movement replay started by a type 2 command; RunCommands calls ApplyCommand
    /// once per frame while this is positive.
    /// </summary>
    public int ShotRemaining;
    /// <summary>
    /// Length of the current replay, used with ShotRemaining to work out progress fractions.
    /// </summary>
    public int ShotTotal;
    /// <summary>
    /// Command whose parameters the replay keeps using after CommandIndex has moved past it.
    /// </summary>
    public int ShotCommandIndex;
    /// <summary>
    /// Multiplier for Velocity. Acceleration is added each frame while Speed is within MinSpeed and
    /// MaxSpeed.
    /// </summary>
    public float Speed;               // 移動速度
    public float MinSpeed;            // 最小速度
    public float MaxSpeed;            // 最大速度
    public float Acceleration;        // 加速度
    /// <summary>
    /// Primary actors move and animate the owner enemy's model and fire from its sensor positions;
    /// other actors fire from their own Position.
    /// </summary>
    public bool IsPrimary;
    /// <summary>
    /// While true, RunCommands runs every frame that Phase is positive; any type 0, 3 or 15 command
    /// clears it.
    /// </summary>
    public bool IsFiring;
    /// <summary>
    /// While true and Phase is positive, UpdateRunners also runs from Update.
    /// </summary>
    public bool IsTracking;
    /// <summary>
    /// Motion-path playback: 0 off, 1 wraps at either end, any other positive value plays through
    /// once and then resets itself to 0.
    /// </summary>
    public int SequenceMode;
    /// <summary>
    /// Index into MainGame2.MotDataA for the path being played.
    /// </summary>
    public int PathIndex;
    /// <summary>
    /// Fractional frame index into the path; the whole part selects a point and the fraction blends
    /// toward the next one.
    /// </summary>
    public float PathProgress;
    /// <summary>
    /// Freezes path advance for this actor only; command 14 toggles it.
    /// </summary>
    public bool IsPaused;
    /// <summary>
    /// Its Current value is the per-frame path playback rate, eased over time with StartLerp.
    /// </summary>
    public FloatLerp Effects;
    public Matrix Orientation;
    /// <summary>
    /// Attack runners; an entry with MaxFrames above 0 is active and is stepped by UpdateRunners.
    /// </summary>
    public ActorState[] Runners;
    /// <summary>
    /// Emitter slots; a slot whose Level is 0 is free for SpawnEmitterShots.
    /// </summary>
    public ShipState[] Emitters;
    /// <summary>
    /// Quaternion tween that the rotate commands start; Update or ApplyCommand then advances it one
    /// step per frame.
    /// </summary>
    public QuaternionTween Rotator;
    /// <summary>
    /// Frames of the rotate tween still to be advanced by Update.
    /// </summary>
    public int RotateFrames;
    /// <summary>
    /// Values 0 and 1 make the tween steer Velocity, 1 and 2 make it set Orientation, so 1 does
    /// both.
    /// </summary>
    public int RotateMode;
    /// <summary>
    /// Base height and angle captured for the helix move; both being 0 is read as not yet captured.
    /// </summary>
    public float BaseY;
    public float BaseZ;

    /// <summary>
    /// Runners are created here, but Emitters only gets its array. Reset runs last because it walks
    /// both arrays.
    /// </summary>
    public PatternActor()
    {
        Runners = new ActorState[MainGame2.RunnerMax];
        for (int cnt = 0; cnt < MainGame2.RunnerMax; cnt++)
        {
            Runners[cnt] = new ActorState();
        }

        Emitters = new ShipState[MainGame2.EmitterMax];
        Reset();
    }

    public void Reset()
    {
        State = 0;
        Phase = 0;
        FrameCount = 0;
        OwnerIndex = 0;
        Cooldown = 0;
        Position = Vector3.Zero;
        Anchor = Vector3.Zero;
        Velocity = Vector3.Zero;
        Heading = Vector3.Zero;
        Rotation = Origin = AngularOffset = Vector3.Zero;
        CommandIndex = 0;
        StartCommand = 0;
        ActionIndex = 0;
        LoopRemaining = 0;
        ShotRemaining = 0;
        ShotTotal = 0;
        ShotCommandIndex = 0;
        SequenceMode = 0;
        PathIndex = 0;
        PathProgress = 0.0f;
        IsPaused = false;
        Speed = 0.0f;
        MinSpeed = 0.0f;
        MaxSpeed = 0.0f;
        Acceleration = 0.0f;
        RotateFrames = 0;
        // Defaults to primary; StartFixed is the only method here that clears it.
        IsPrimary = true;
        IsFiring = false;
        IsTracking = false;
        Orientation = Matrix.Identity;

        for (int cnt = 0; cnt < MainGame2.RunnerMax; cnt++)
        {
            Runners[cnt].Reset();
        }

        for (int cnt = 0; cnt < MainGame2.EmitterMax; cnt++)
        {
            Emitters[cnt].Reset();
        }
    }

    //普通の設定
    public void StartFixed(int a_phase, int a_cooldown, int a_owner, Vector3 a_position)
    {
        // Sets only placement, owner and timing and leaves State unchanged, so after Reset the
        // actor gets only the kinematic part of Update.
        Phase = a_phase;
        Cooldown = a_cooldown;
        OwnerIndex = a_owner;
        Position = a_position;
        IsPrimary = false;
        RotateFrames = 0;
    }

    //コマンドで動くキャラクターの設定
    public void StartScripted(int a_owner, int a_start, bool a_firing, Vector3 a_position)
    {
        // State and Phase both become 1 here, which makes Update run the script. Scripts run only
        // if a_firing is true or IsTracking is set later.
        State = 1;
        Phase = 1;
        IsPrimary = true;
        OwnerIndex = a_owner;
        FrameCount = 0;
        Cooldown = 0;
        StartCommand = a_start;
        CommandIndex = 0;
        ActionIndex = 0;
        LoopRemaining = 0;
        ShotRemaining = 0;
        ShotTotal = 0;
        ShotCommandIndex = 0;
        SequenceMode = 0;
        PathIndex = 0;
        PathProgress = 0.0f;
        IsPaused = false;
        // A rate of 1.0 advances a path by one point per frame until a command changes it.
        Effects.SetImmediate(1.0f);
        Speed = 0.0f;
        // Speed limits of ±100 leave acceleration effectively free for scripted actors.
        MinSpeed = -100.0f;
        MaxSpeed = 100.0f;
        Acceleration = 0.0f;
        BaseY = 0.0f;
        BaseZ = 0.0f;
        RotateFrames = 0;
        IsFiring = a_firing;
        Velocity = Vector3.Zero;
        Rotation = Origin = AngularOffset = Vector3.Zero;
        Position = a_position;
        Orientation = Matrix.Identity;

        // Runners and emitters are cleared so nothing from an earlier use of this actor carries
        // over.
        for (int cnt = 0; cnt < MainGame2.RunnerMax; cnt++)
        {
            Runners[cnt].Reset();
        }

        for (int cnt = 0; cnt < MainGame2.EmitterMax; cnt++)
        {
            Emitters[cnt].Reset();
        }
    }

    public void Update()
    {
        // Records a progress marker in MainGame2.DebugStep, so a fault can be traced to the
        // routine that was running.
        MainGame2.DebugStep = 20;

        FrameCount++;//タイマー

        //加速
        if (Acceleration > 0.0f && Speed <= MaxSpeed)
        {
            // The limit is checked before adding, so Speed can pass it by one step. With MaxSpeed
            // 1.0, Speed 0.95 and Acceleration 0.1, Speed ends at 1.05 and stops there.
            Speed += Acceleration;
        }
        // Mirror of the rule above for deceleration toward MinSpeed.
        if (Acceleration < 0.0f && Speed >= MinSpeed)
        {
            Speed += Acceleration;
        }

        // Linear move; path playback further down can overwrite Position absolutely on the same
        // frame.
        Position += Velocity * Speed;

        // Orbital motion: Position is rotated about the world origin, not about the actor.
        if (AngularOffset != Vector3.Zero)
        {
            Position = Vector3.Transform(Position, MainGame2.RotationMatrix(AngularOffset));
        }

        //クオータニオンでの回転
        if (RotateFrames > 0)
        {
            // Each frame consumes one tween step. Velocity takes the rotated -X axis, so -X is the
            // forward direction for this actor.
            RotateFrames--;
            Rotator.Advance();
            if (RotateMode <= 1)
            {
                Velocity = Vector3.Transform(-Vector3.UnitX, Matrix.CreateFromQuaternion(Rotator.Current));
            }
            if (RotateMode >= 1)
            {
                Orientation = Matrix.CreateFromQuaternion(Rotator.Current);
            }
        }

        // Inactive actors stop here, after their kinematics have been applied.
        if (State <= 0)
        {
            return;
        }

        // With the owner's ForceRunners set, runners are stepped even when Phase is 0.
        // UpdateRunners then also visits runners whose MaxFrames is 0.
        if (MainGame2.EnemyManager.Enemies[OwnerIndex].ForceRunners)
        {
            UpdateRunners();
        }

        // Commands run before runners, so a command that starts a runner in this frame gets
        // stepped in this frame if IsTracking is set.
        if (Phase > 0)
        {
            if (IsFiring)
            {
                RunCommands();
            }
            if (IsTracking)
            {
                UpdateRunners();
            }
        }

        // When the owner's AnimationIndex is 33, the actor copies position and rotation from
        // MainGame2.AttachMatrix, turned 90 degrees about Y. On the title stage it is instead
        // pinned at (100, 0, 0) with no rotation.
        if (MainGame2.EnemyManager.Enemies[OwnerIndex].AnimationIndex == 33)
        {
            Position = MainGame2.AttachMatrix.Translation;
            Vector3 scale, translation;
            // Decompose writes the rotation into the shared MainGame2.TempQuaternion, which is
            // read straight back on the next line.
            MainGame2.AttachMatrix.Decompose(out scale, out MainGame2.TempQuaternion, out translation);
            Orientation = Matrix.CreateFromQuaternion(MainGame2.TempQuaternion);
            Orientation *= Matrix.CreateRotationY(MathHelper.ToRadians(90.0f));

            if (MainGame2.CurrentStage == LevelId.TITLE)
            {
                Position = new Vector3(100.0f, 0.0f, 0.0f);
                Orientation = Matrix.CreateRotationY(MathHelper.ToRadians(0.0f));
            }
        }

        // Everything below is motion-path playback, skipped while SequenceMode is 0 or less.
        if (SequenceMode <= 0)
        {
            return;
        }

        //モーションデータに沿った移動
        int typeId = MainGame2.EnemyManager.Enemies[OwnerIndex].AnimationIndex;
        // Pacing and exhaust effects that apply only when the owner's AnimationIndex is 30, 31 or
        // 32.
        if (typeId == 30 || typeId == 31 || typeId == 32)
        {
            // Keeps progress within 1800 while the camera loops, except in area 2; 1850 becomes
            // 50.
            if (MainGame2.AreaIndex != 2 && MainGame2.Camera.IsLooping && PathProgress >= 1800.0f)
            {
                PathProgress -= 1800.0f;
            }

            // Area 0 pacing. At FrameCount 2 owners 0, 1 and 2 start at path frames 400, 375 and
            // 350 with a fast rate of 3.0.
            if (MainGame2.AreaIndex == 0)
            {
                if (FrameCount == 2 && OwnerIndex == 2)
                {
                    PathProgress = 350.0f;
                    Effects.Current = 3.0f;
                }
                if (FrameCount == 2 && OwnerIndex == 1)
                {
                    PathProgress = 375.0f;
                    Effects.Current = 3.0f;
                }
                if (FrameCount == 2 && OwnerIndex == 0)
                {
                    PathProgress = 400.0f;
                    Effects.Current = 3.0f;
                }

                // For the first 200 frames, once an actor is within its lead of the camera (50, 75
                // or 100 frames behind Camera.Progress for owners 0, 1 and 2), its rate eases down
                // to 1.2 over 120 frames.
                if (FrameCount < 200)
                {
                    if (PathProgress > MainGame2.Camera.Progress - 50.0f && OwnerIndex == 0)
                    {
                        Effects.StartLerp(1.2f, 120, true);
                    }
                    if (PathProgress > MainGame2.Camera.Progress - 75.0f && OwnerIndex == 1)
                    {
                        Effects.StartLerp(1.2f, 120, true);
                    }
                    if (PathProgress > MainGame2.Camera.Progress - 100.0f && OwnerIndex == 2)
                    {
                        Effects.StartLerp(1.2f, 120, true);
                    }
                }

                // With no scene timer running, rate changes repeat on a 1333-frame cycle at
                // offsets 400, 700 and 1200, plus offset 67 once FrameCount is past 1300.
                if (MainGame2.SceneTimer == 0)
                {
                    if (FrameCount % 1333 == 400)
                    {
                        Effects.StartLerp(1.7f, 120, true);
                    }
                    if (FrameCount % 1333 == 700)
                    {
                        Effects.StartLerp(1.3f, 120, true);
                    }
                    if (FrameCount % 1333 == 1200)
                    {
                        Effects.StartLerp(1.7f, 120, true);
                    }
                    if (FrameCount > 1300 && FrameCount % 1333 == 67)
                    {
                        Effects.StartLerp(1.5f, 120, true);
                    }
                }

                // Owner 2 stops on its path and drops out of script work once enemy 1's Parts[0]
                // has no life left.
                if (OwnerIndex == 2 && MainGame2.EnemyManager.Enemies[1].Parts[0].Life <= 0)
                {
                    IsPaused = true;
                    Phase = 0;
                    Cooldown = 30;
                }

                // While the scene timer runs, progress creeps 0.1 per frame toward the camera on
                // top of the normal rate advance.
                if (MainGame2.SceneTimer > 0)
                {
                    if (PathProgress > MainGame2.Camera.Progress)
                    {
                        PathProgress -= 0.1f;
                    }
                    if (PathProgress < MainGame2.Camera.Progress)
                    {
                        PathProgress += 0.1f;
                    }
                }
            }

            // With the scene timer running, owner 1 starts 400 frames behind the camera, or 100
            // behind if that would be negative: camera at 300 gives -100, so it starts at 200.
            if (MainGame2.AreaIndex == 0 && MainGame2.SceneTimer > 0 && FrameCount == 2 && OwnerIndex == 1)
            {
                PathProgress = MainGame2.Camera.Progress - 400.0f;
                if (PathProgress < 0.0f)
                {
                    PathProgress = MainGame2.Camera.Progress - 100.0f;
                }
                Effects.Current = 3.0f;
            }

            // Area 1 pacing for owner 1, which ramps to 1.2 over 150 frames at frame 230, or
            // earlier once it passes the camera, provided no ease is running.
            if (MainGame2.AreaIndex == 1)
            {
                if (OwnerIndex == 1 && FrameCount < 300 && Effects.Duration == 0)
                {
                    if (FrameCount == 230 || PathProgress > MainGame2.Camera.Progress)
                    {
                        Effects.StartLerp(1.2f, 150, true);
                    }
                }

                // A sound cue plays while owner 1 is between 90 and 92 path frames behind the
                // camera, during its first 300 frames.
                if (OwnerIndex == 1 && FrameCount < 300
                    && PathProgress > MainGame2.Camera.Progress - 92.0f && PathProgress < MainGame2.Camera.Progress - 90.0f)
                {
                    MainGame2.Audio.SoundBank.PlayCue(StringResolver.DecodeString(1182628763), MainGame2.Audio.Listener, MainGame2.Audio.Emitter);
                }

                // After frame 300 the rate cycles through 1.55, 1.5, 1.45 and 1.5 at offsets 1,
                // 250, 500 and 750 of each 1000 frames.
                if (FrameCount > 300)
                {
                    if (FrameCount % 1000 == 1)
                    {
                        Effects.StartLerp(1.55f, 120, true);
                    }
                    if (FrameCount % 1000 == 250)
                    {
                        Effects.StartLerp(1.5f, 120, true);
                    }
                    if (FrameCount % 1000 == 500)
                    {
                        Effects.StartLerp(1.45f, 120, true);
                    }
                    if (FrameCount % 1000 == 750)
                    {
                        Effects.StartLerp(1.5f, 120, true);
                    }
                }

                // The comparison is exact, so drift correction runs only while the rate sits at
                // exactly 1.5.
                if (Effects.Current == 1.5f)
                {
                    if (PathProgress > MainGame2.Camera.Progress)
                    {
                        PathProgress -= 0.1f;
                    }
                    if (PathProgress < MainGame2.Camera.Progress)
                    {
                        PathProgress += 0.1f;
                    }
                }

                // Scene-timer cues: at 239 the rate jumps to 1.5 and eases to 1.8 over 40 frames;
                // at 120 it eases to 3.0 over 60 frames.
                if (MainGame2.SceneTimer == 239)
                {
                    Effects.SetImmediate(1.5f);
                    Effects.StartLerp(1.8f, 40, true);
                }
                if (MainGame2.SceneTimer == 120)
                {
                    Effects.StartLerp(3.0f, 60, true);
                }
            }

            // Bone used for the exhaust points: 7 for type 30, 9 for type 31 and bone 0 otherwise.
            int bone = 0;
            if (typeId == 30)
            {
                bone = 7;
            }
            if (typeId == 31)
            {
                bone = 9;
            }

            // Two emissions mirrored at Z = ±53 in the bone's space, each pushed along -X of the
            // current Orientation.
            MainGame2.Particles.Emit(
                Position + Vector3.Transform(new Vector3(-180.0f, 15.0f, 53.0f), MainGame2.EnemyManager.Enemies[OwnerIndex].Model.Bones[bone]),
                2, Vector3.Transform(new Vector3(-6.0f, 0.0f, 0.0f), Orientation));
            MainGame2.Particles.Emit(
                Position + Vector3.Transform(new Vector3(-180.0f, 15.0f, -53.0f), MainGame2.EnemyManager.Enemies[OwnerIndex].Model.Bones[bone]),
                2, Vector3.Transform(new Vector3(-6.0f, 0.0f, 0.0f), Orientation));
        }

        // The rate eases one step before it is used as this frame's path increment.
        Effects.Advance();
        // Progress stops if either this actor or the whole game is paused.
        if (!IsPaused && !MainGame2.IsPaused)
        {
            PathProgress += Effects.Current;
        }
        // Rounding to three decimals keeps repeated 0.1 steps from drifting away from whole
        // numbers, which matters for the exact fraction test below.
        PathProgress = (float)Math.Round(PathProgress, 3);

        // The value read here already includes this frame's advance.
        float progress = PathProgress;
        var motion = MainGame2.MotDataA[PathIndex];

        // The extra 2.0 keeps the look-ahead index in range. At a length of 100 and a rate of 1,
        // progress 97 already counts as the end, and then it either wraps to 0 or playback ends.
        if (progress + Effects.Current + 2.0f >= motion.p.Length)
        {
            if (SequenceMode == 1)
            {
                PathProgress = 0.0f;
            }
            else
            {
                SequenceMode = 0;
                return;
            }
        }

        // Running backwards past 0 wraps to the last point when looping; otherwise playback ends.
        if (progress + Effects.Current < 0.0f)
        {
            if (SequenceMode == 1)
            {
                PathProgress = motion.p.Length - 1;
            }
            else
            {
                SequenceMode = 0;
                return;
            }
        }

        // A fractional index blends two neighbouring path points; a whole index uses one point
        // directly.
        if (PathProgress % 1.0f != 0.0f)
        {
            int from = (int)progress;
            int to = from + 1;
            // The blend weight is rounded to one decimal: progress 12.46 gives points 12 and 13 at
            // weight 0.5.
            float amount = (float)Math.Round(PathProgress % 1.0f, 1);
            Vector3 pos = Vector3.Lerp(motion.p[from], motion.p[to], amount);
            Vector3 rot = Vector3.Lerp(motion.r[from], motion.r[to], amount);

            // Velocity is taken before Position is replaced, so it holds this frame's displacement
            // along the path.
            Velocity = Vector3.Transform(pos, MainGame2.RotationMatrix(Rotation)) + Origin - Position;
            Position = Vector3.Transform(pos, MainGame2.RotationMatrix(Rotation)) + Origin;

            // Only primary actors take their orientation from the path.
            if (IsPrimary)
            {
                Orientation = MainGame2.RotationMatrix(rot);
            }
        }
        else
        {
            // Same placement as the branch above without blending, so Position lands exactly on a
            // recorded point.
            int frame = (int)progress;

            Velocity = Vector3.Transform(motion.p[frame], MainGame2.RotationMatrix(Rotation)) + Origin - Position;
            Position = Vector3.Transform(motion.p[frame], MainGame2.RotationMatrix(Rotation)) + Origin;

            if (IsPrimary)
            {
                Orientation = MainGame2.RotationMatrix(motion.r[frame]);
            }
        }
    }

    //移動コマンドの実行
    public void RunCommands()
    {
        // Multiple commands can run in one frame: the loop continues as long as the current
        // command's time (param[0]) has been reached. The loop has no bound on CommandIndex of its
        // own. It stops when IsFiring is cleared, a type 13 wait returns, a repeating command
        // breaks, or the next command's time is still ahead.
        MainGame2.DebugStep = 21;

        // Replays use CommandIndex, which by now has moved past the command that started the
        // replay; ApplyCommand reads most parameters from ShotCommandIndex instead.
        int moveIndex = StartCommand;
        int index = CommandIndex;

        // The replay runs before new commands, so a replay started this frame first advances on
        // the next frame.
        if (ShotRemaining > 0)
        {
            ApplyCommand(moveIndex, index);
            ShotRemaining--;
        }

        // The offset of 2 means a command with time 0 first runs on the second Update after
        // StartScripted has reset FrameCount to 0.
        while (IsFiring && FrameCount - 2 >= MainGame2.MoveDataList[moveIndex].command[CommandIndex].param[0])
        {
            index = CommandIndex;
            var command = MainGame2.MoveDataList[moveIndex].command[index];

            // Fills the repeat count only when no repeat is pending, so one command can span
            // several frames.
            if (LoopRemaining <= 0)
            {
                LoopRemaining = command.loop;
            }

            if (command.type == 0)
            {
                IsFiring = false;
            }

            //位置の設定
            if (command.type == 1)
            {
                // Placement modes: 1 absolute, 2 camera-relative, 3 on a circle, 4 relative
                // offset, 5 onto a sphere from the current coordinates, 6 onto a ring. Modes 1, 2
                // and 4 also set orientation when a rotation is given.
                if (command.param[1] == 1)
                {
                    Position = command.transrot[0].pos;
                    if (command.transrot[0].rot != Vector3.Zero)
                    {
                        Orientation = Matrix.Identity * MainGame2.RotationMatrix(command.transrot[0].rot);
                    }
                }
                if (command.param[1] == 2)
                {
                    Position = Vector3.Transform(command.transrot[0].pos, MainGame2.Camera.ViewRotation);
                    if (command.transrot[0].rot != Vector3.Zero)
                    {
                        Orientation = Matrix.Identity * MainGame2.RotationMatrix(command.transrot[0].rot);
                    }
                }
                if (command.param[1] == 3 && command.transrot.Count > 0)
                {
                    Position = MainGame2.CirclePosition(command.param[2], command.transrot[0].pos.X);
                }
                if (command.param[1] == 5)
                {
                    Position = MainGame2.SpherePosition(Position.Y, Position.Z, Position.X);
                }
                if (command.param[1] == 6)
                {
                    // The camera-plane flag is taken from the command at ShotCommandIndex, not
                    // from the command being run.
                    if (MainGame2.MoveDataList[moveIndex].command[ShotCommandIndex].cameraplane)
                    {
                        Position = MainGame2.RingPosition(Position.Y, Position.Z);
                        Position = Vector3.Transform(Position, MainGame2.Camera.ViewRotation);
                    }
                    else
                    {
                        Position = MainGame2.RingPosition(Position.Y, Position.Z);
                    }
                }
                if (command.param[1] == 4)
                {
                    Position += command.transrot[0].pos;
                    if (command.transrot[0].rot != Vector3.Zero)
                    {
                        Orientation = Matrix.Identity * MainGame2.RotationMatrix(command.transrot[0].rot);
                    }
                }
            }

            // Movement command. ApplyCommand sees the fresh LoopRemaining and moves it into
            // ShotRemaining. The decrement below then takes LoopRemaining to -1, so CommandIndex
            // advances at once while the replay continues on its own.
            if (command.type == 2)
            {
                ApplyCommand(moveIndex, index);
            }

            // Starts a runner with attack list param[1] in the first free slot (MaxFrames 0 or
            // less); with all slots busy the command has no effect.
            if (command.type == 4)
            {
                for (int cnt = 0; cnt < MainGame2.RunnerMax; cnt++)
                {
                    if (Runners[cnt].MaxFrames <= 0)
                    {
                        Runners[cnt].Reset(command.param[1]);
                        break;
                    }
                }
            }

            // End command. Outside the late stages the actor goes fully inactive and the global
            // primary or sub counter drops by one; in late stages only the script stops.
            if (command.type == 3)
            {
                if (!MainGame2.StageInfo.IsLateStage(MainGame2.EnemyManager.Enemies[OwnerIndex].AnimationIndex))
                {
                    Phase = 0;
                    State = 0;
                    IsFiring = false;
                    IsTracking = false;
                    if (IsPrimary)
                    {
                        MainGame2.PrimaryCount--;
                    }
                    else
                    {
                        MainGame2.SubCount--;
                    }
                }
                else
                {
                    IsFiring = false;
                }
            }

            // Removes the owner enemy and clears its record; this actor stops scripting but keeps
            // its State.
            if (command.type == 15)
            {
                MainGame2.EnemyManager.Remove(OwnerIndex);
                MainGame2.EnemyManager.Enemies[OwnerIndex].Clear();
                IsFiring = false;
                IsTracking = false;
            }

            if (command.type == 5 && command.transrot.Count > 0)
            {
                // A param[6] of 0 takes the given rotation. Otherwise the rotation is a random
                // unit direction scaled by 1 + param[2], so param[2] = 4 gives magnitude 5.
                if (command.param[6] == 0)
                {
                    Rotation = command.transrot[0].rot;
                }
                else
                {
                    Rotation = Vector3.Normalize(new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned()))
                        * (1 + command.param[2]);
                }
            }

            //モーションデータの設定
            if (command.type == 6)
            {
                // Starts path playback at rate 1.0. A non-zero param[4] sets the rate to param[4]
                // × 0.1 within one frame (15 gives 1.5). param[2] is the mode, param[1] the path
                // and param[3] the start frame.
                Effects.Current = 1.0f;
                if (command.param[4] != 0)
                {
                    Effects.StartLerp(command.param[4] * 0.1f, 1, true);
                }
                SequenceMode = command.param[2];
                PathIndex = command.param[1];
                PathProgress = command.param[3];
                IsPaused = false;

                if (command.transrot.Count > 0)
                {
                    Origin = command.transrot[0].pos;
                    Rotation = command.transrot[0].rot;
                    // The camera-plane flag tilts the path by the camera angle about X so it lines
                    // up with the view.
                    if (command.cameraplane)
                    {
                        Rotation.X = Rotation.X + MainGame2.CameraAngle;
                    }
                }
            }

            //アニメーション
            if (command.type == 7 && IsPrimary)
            {
                // Plays animation param[1]..param[3] with loop setting param[4] on the standard
                // model, or passes param[1] to the custom model player.
                if (!MainGame2.EnemyManager.Enemies[OwnerIndex].UsesCustomModel)
                {
                    MainGame2.EnemyManager.Enemies[OwnerIndex].Model.PlayAnimation(command.param[1], command.param[2], command.param[3]);
                    MainGame2.EnemyManager.Enemies[OwnerIndex].Model.AnimationLoop = command.param[4];
                    MainGame2.EnemyManager.Enemies[OwnerIndex].Model.ApplyAnimation();
                }
                else
                {
                    MainGame2.EnemyManager.Enemies[OwnerIndex].CustomModel.Play(MainGame2.EnemyManager.Enemies[OwnerIndex].AnimationIndex, command.param[1]);
                }
            }

            if (command.type == 12 && IsPrimary)
            {
                MainGame2.EnemyManager.Enemies[OwnerIndex].Model.BeamOn = !MainGame2.EnemyManager.Enemies[OwnerIndex].Model.BeamOn;
            }

            //効果音
            if (command.type == 8)
            {
                // Plays cue param[1] in the audio slot tied to this owner.
                MainGame2.Audio.PlayCueAtSlot(command.param[1], OwnerIndex);
            }

            //プレイヤーの方を向く
            if (command.type == 9 && IsPrimary)
            {
                // Turns the owner toward the player over param[3] + 1 frames. The target is a
                // billboard rotation from the owner's clock position to the player craft, turned
                // -90 degrees about Y.
                MainGame2.EnemyManager.Enemies[OwnerIndex].TurnTarget = command.param[1];
                MainGame2.EnemyManager.Enemies[OwnerIndex].TurnMode = command.param[2];
                MainGame2.EnemyManager.Enemies[OwnerIndex].TurnFrames = command.param[3] + 1;
                MainGame2.EnemyManager.Enemies[OwnerIndex].Clock.Rotator.Begin(
                    Quaternion.CreateFromRotationMatrix(
                        Matrix.CreateRotationY(MathHelper.ToRadians(-90.0f))
                        * Matrix.CreateBillboard(
                            MainGame2.EnemyManager.Enemies[OwnerIndex].Clock.Position,
                            MainGame2.PlayerCraft.position,
                            Vector3.UnitY,
                            MainGame2.EnemyManager.Enemies[OwnerIndex].Clock.Heading)),
                    MainGame2.EnemyManager.Enemies[OwnerIndex].TurnFrames);
            }

            if (command.type == 10 && IsPrimary)
            {
                // Arms the first free delay timer out of five; when all five are busy the command
                // has no effect.
                for (int cnt = 0; cnt < 5; cnt++)
                {
                    if (MainGame2.EnemyManager.Enemies[OwnerIndex].DelayTimers[cnt] <= 0)
                    {
                        MainGame2.EnemyManager.Enemies[OwnerIndex].DelayTimers[cnt] = command.param[1];
                        MainGame2.EnemyManager.Enemies[OwnerIndex].DelayValues[cnt] = command.param[2];
                        break;
                    }
                }
            }

            //速度と加速度
            if (command.type == 11)
            {
                // Scales: param 150 gives Speed 1.5 and param 20 gives Acceleration 0.02. Commands
                // 18 and 19 set just one of the two.
                Speed = command.param[1] * 0.01f;
                Acceleration = command.param[2] * 0.001f;
            }
            if (command.type == 18)
            {
                Speed = command.param[1] * 0.01f;
            }
            if (command.type == 19)
            {
                Acceleration = command.param[1] * 0.001f;
            }

            //画面の揺れ
            if (command.type == 21)
            {
                // Camera shake with strength param[1] × 0.1, a second value of param[2] × 0.01,
                // and param[3] passed through unscaled.
                MainGame2.Camera.Shake(command.param[1] * 0.1f, command.param[2] * 0.01f, command.param[3]);
            }

            if (command.type == 14)
            {
                IsPaused = !IsPaused;
            }

            // Eases the path rate to param[1] × 0.1 over param[2] frames.
            if (command.type == 20)
            {
                Effects.StartLerp(command.param[1] * 0.1f, command.param[2], true);
            }

            if (command.type == 16)
            {
                MainGame2.EnemyManager.Enemies[OwnerIndex].HoldFireNear = !MainGame2.EnemyManager.Enemies[OwnerIndex].HoldFireNear;
            }

            if (command.type == 17)
            {
                MainGame2.EnemyManager.Enemies[OwnerIndex].FlagToggle = !MainGame2.EnemyManager.Enemies[OwnerIndex].FlagToggle;
            }

            //カウンタ待ち
            if (command.type == 13 && MainGame2.EnemyManager.Enemies[OwnerIndex].Counter > command.param[1])
            {
                // Wait: undoing this frame's FrameCount increment freezes the clock, and returning
                // before the decrement below keeps this command current, so it is checked again
                // next frame until the owner's Counter drops to param[1] or below.
                FrameCount--;
                return;
            }

            // A repeat count still above 0 ends this frame's loop, so the same command runs again
            // next frame.
            LoopRemaining--;
            if (LoopRemaining > 0)
            {
                break;
            }

            CommandIndex++;
        }
    }

    //移動の種類ごとの処理
    public void ApplyCommand(int list, int index)
    {
        // Works out one frame of a movement. In the replay each frame passes the current
        // CommandIndex as index; most modes read ShotCommandIndex, and only mode 2 reads index.
        MainGame2.DebugStep = 22;

        // First call from a type 2 command: its repeat count becomes the replay length and
        // LoopRemaining is cleared, so RunCommands moves past it while RunCommands replays it
        // frame by frame.
        if (LoopRemaining > 0 && MainGame2.MoveDataList[list].command[index].type == 2)
        {
            ShotRemaining = LoopRemaining;
            ShotTotal = LoopRemaining;
            LoopRemaining = 0;
            ShotCommandIndex = index;
        }

        var command = MainGame2.MoveDataList[list].command[ShotCommandIndex];
        var current = MainGame2.MoveDataList[list].command[index];

        //直線移動
        if (command.param[1] == 1)
        {
            // Straight move: param[6] 0 uses the given vector, 1 a random unit direction, and 2
            // adds a random unit direction and extra speed to the current ones. Speed is param[2]
            // × 0.01, and a non-zero param[3] sets Acceleration.
            if (command.transrot.Count > 0)
            {
                if (command.param[6] == 0)
                {
                    Velocity = command.transrot[0].pos;
                    Speed = command.param[2] * 0.01f;
                }
                else if (command.param[6] == 1)
                {
                    Velocity = Vector3.Normalize(new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned()));
                    Speed = command.param[2] * 0.01f;
                }
                else if (command.param[6] == 2)
                {
                    Velocity += Vector3.Normalize(new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned()));
                    Speed += command.param[2] * 0.01f;
                }

                if (command.param[3] != 0)
                {
                    Acceleration = command.param[3] * 0.001f;
                }
            }

            // Camera-plane moves rotate the resulting vector into view space.
            if (command.cameraplane)
            {
                Velocity = Vector3.Transform(Velocity, MainGame2.Camera.ViewRotation);
            }
        }

        //目標地点へ向かう
        if (current.param[1] == 2 && current.transrot.Count > 0)
        {
            // Heads for a fixed point as a unit vector, so distance does not affect speed; this
            // branch reads the command at index.
            Vector3 toTarget = current.transrot[0].pos - Position;
            Velocity = Vector3.Normalize(toTarget);
            Speed = current.param[2] * 0.01f;
            Acceleration = current.param[3] * 0.001f;
        }

        //補間移動
        if (command.param[1] == 3 && command.transrot.Count > 0)
        {
            // A zero length counts as 1, so the fraction below has no division by zero.
            int total = ShotTotal;
            if (total == 0)
            {
                total = 1;
            }
            // Fraction done = (ShotTotal - ShotRemaining) / ShotTotal. With ShotTotal 4 the replay
            // frames give 0, 0, 0.25, 0.5, 0.75, because the first call and the first replay both
            // see ShotRemaining 4.
            float amount = 100.0f / total * (ShotTotal - ShotRemaining) * 0.01f;

            if (command.param[2] == 1)
            {
                // The start point is taken while the fraction is still 0.
                if (ShotTotal == ShotRemaining)
                {
                    BasePosition = Position;
                }

                // param[4] 0 eases with SmoothStep; otherwise movement is linear and Velocity
                // records the step taken. param[3] non-zero treats the target as an offset from
                // the start.
                if (command.param[4] == 0)
                {
                    if (command.param[3] == 0)
                    {
                        Position = Vector3.SmoothStep(BasePosition, command.transrot[0].pos, amount);
                    }
                    else
                    {
                        Position = Vector3.SmoothStep(BasePosition, command.transrot[0].pos + BasePosition, amount);
                    }
                }
                else
                {
                    Vector3 previous = Position;
                    if (command.param[3] == 0)
                    {
                        Position = Vector3.Lerp(BasePosition, command.transrot[0].pos, amount);
                    }
                    else
                    {
                        Position = Vector3.Lerp(BasePosition, command.transrot[0].pos + BasePosition, amount);
                    }
                    Velocity = Position - previous;
                }
            }
            else if (command.transrot.Count > 1)
            {
                // Without the start-point flag, the move runs between two fixed points, which
                // needs at least two entries.
                Position = Vector3.SmoothStep(command.transrot[0].pos, command.transrot[1].pos, amount);
            }

            if (command.cameraplane)
            {
                Position = Vector3.Transform(Position, MainGame2.Camera.ViewRotation);
            }
        }

        //向きに沿った移動
        if (command.param[1] == 4)
        {
            // Heading mode: the final step snaps to Heading; earlier steps blend Velocity toward
            // it by param[2] percent and renormalise.
            if (ShotRemaining == 0)
            {
                Velocity = Heading;
                Speed = command.param[3] * 0.01f;
            }
            else
            {
                Velocity = Vector3.Normalize(Vector3.Lerp(Heading, Velocity, command.param[2] * 0.01f));
                Speed = command.param[3] * 0.01f;
            }
        }

        //Catmull-Rom スプライン移動
        if (command.param[1] == 5)
        {
            // Frames already spent on this spline.
            int elapsed = ShotTotal - ShotRemaining;
            int count = command.transrot.Count;

            // Needs three or more control points, and fewer leave the actor unchanged. Each point
            // gets ShotTotal / count frames (at least 1).
            if (count >= 3)
            {
                int segment = ShotTotal / count;
                int span = segment;
                if (span == 0)
                {
                    span = 1;
                }
                // Example: 4 points over 40 frames gives spans of 10; elapsed 15 gives segment 1
                // at fraction 0.5, halfway between points 1 and 2.
                float amount = 100.0f / span * (elapsed % span) * 0.01f;
                segment = elapsed / span;

                Vector3 point1, point2, point3, point4;

                // Past the last span the segment is held at the final point.
                if (segment >= count - 1)
                {
                    segment = count - 1;
                }

                // End segments repeat the first or last point as the missing outer neighbour, so
                // the curve starts and ends exactly on those points.
                if (segment == 0)
                {
                    point1 = command.transrot[0].pos;
                    point2 = command.transrot[0].pos;
                    point3 = command.transrot[1].pos;
                    point4 = command.transrot[2].pos;
                }
                else if (segment == 1 && count > 3)
                {
                    point1 = command.transrot[0].pos;
                    point2 = command.transrot[1].pos;
                    point3 = command.transrot[2].pos;
                    point4 = command.transrot[3].pos;
                }
                else if (segment == count - 2)
                {
                    point1 = command.transrot[count - 3].pos;
                    point2 = command.transrot[count - 2].pos;
                    point3 = command.transrot[count - 1].pos;
                    point4 = command.transrot[count - 1].pos;
                }
                else if (segment == count - 1)
                {
                    point1 = command.transrot[count - 2].pos;
                    point2 = command.transrot[count - 1].pos;
                    point3 = command.transrot[count - 1].pos;
                    point4 = command.transrot[count - 1].pos;
                }
                else
                {
                    point1 = command.transrot[segment - 1].pos;
                    point2 = command.transrot[segment].pos;
                    point3 = command.transrot[segment + 1].pos;
                    point4 = command.transrot[segment + 2].pos;
                }

                // Velocity is zeroed so the linear step in Update does not add to the spline
                // placement.
                Velocity = Vector3.Zero;
                Position = Vector3.CatmullRom(point1, point2, point3, point4, amount);
                Speed = command.param[2] * 0.01f;
            }
        }

        //らせん移動
        if (command.param[1] == 6 && ShotRemaining > 0)
        {
            // Base height and angle are taken once, on the first step, and only while both are
            // still 0.
            if (ShotRemaining == ShotTotal && BaseY == 0.0f && BaseZ == 0.0f)
            {
                BaseY = Position.Y;
                BaseZ = Position.Z;
            }

            // Helix mode needs at least two entries; the second supplies the start height when
            // param[6] is non-zero.
            if (command.transrot.Count > 1)
            {
                Velocity = command.transrot[0].pos;

                // param[5] 0 climbs and turns positively, 1 descends and turns negatively, and
                // other values descend from BaseY. Height changes by param[3] × 0.01 per frame of
                // FrameCount; the angle changes by param[2] degrees per frame, starting from
                // BaseZ.
                if (command.param[5] == 0)
                {
                    if (command.param[6] == 0)
                    {
                        Position.Y = BaseY + FrameCount * command.param[3] * 0.01f;
                    }
                    else
                    {
                        Position.Y = command.transrot[1].pos.Y + FrameCount * command.param[3] * 0.01f;
                    }
                    Position.Z = 0.0f;
                    // The rotation about X is stored in the shared MainGame2.TempMatrix and
                    // applied two lines down.
                    MainGame2.TempMatrix = Matrix.CreateRotationX(MathHelper.ToRadians(BaseZ + FrameCount * command.param[2]));
                }
                else if (command.param[5] == 1)
                {
                    if (command.param[6] == 0)
                    {
                        Position.Y = BaseY - FrameCount * command.param[3] * 0.01f;
                    }
                    else
                    {
                        Position.Y = command.transrot[1].pos.Y - FrameCount * command.param[3] * 0.01f;
                    }
                    Position.Z = 0.0f;
                    MainGame2.TempMatrix = Matrix.CreateRotationX(MathHelper.ToRadians(BaseZ - FrameCount * command.param[2]));
                }
                else
                {
                    Position.Y = BaseY - FrameCount * command.param[3] * 0.01f;
                    Position.Z = 0.0f;
                    MainGame2.TempMatrix = Matrix.CreateRotationX(MathHelper.ToRadians(BaseZ - FrameCount * command.param[2]));
                }

                Position = Vector3.Transform(Position, MainGame2.TempMatrix);
                // param[6] is also added to the final height as a raw offset.
                Position.Y = Position.Y + command.param[6];
                Speed = command.param[4] * 0.01f;
            }
        }

        //加算移動
        if (command.param[1] == 7)
        {
            if (command.transrot.Count > 0)
            {
                // Additive mode: vector, speed and acceleration all add onto current values, with
                // finer scales (0.001 and 0.0001) than the other modes.
                Velocity += command.transrot[0].pos;
                Speed += command.param[2] * 0.001f;
                Acceleration += command.param[3] * 0.0001f;
            }

            if (command.cameraplane)
            {
                Velocity = Vector3.Transform(Velocity, MainGame2.Camera.ViewRotation);
            }
        }

        //移動ベクトルの回転
        if (command.param[1] == 8 && command.transrot.Count > 0)
        {
            // Turns Velocity once by the given Euler rotation; param[2] 1 also turns Orientation.
            Velocity = Vector3.Transform(Velocity, MainGame2.RotationMatrix(command.transrot[0].rot));
            if (command.param[2] == 1)
            {
                Orientation *= MainGame2.RotationMatrix(command.transrot[0].rot);
            }
        }

        //移動ベクトルの滑らかな回転
        if (command.param[1] == 9 && command.transrot.Count > 0 && ShotTotal + 1 != 0)
        {
            // Fractions now and next are (ShotTotal - ShotRemaining) and one more, divided by
            // ShotTotal + 1. The applied step is SmoothStep(now) - SmoothStep(next), so the turns
            // over the replay add up along the SmoothStep curve rather than in equal pieces.
            float now = 100.0f / (ShotTotal + 1) * (ShotTotal - ShotRemaining) * 0.01f;
            float next = 100.0f / (ShotTotal + 1) * (ShotTotal - (ShotRemaining - 1)) * 0.01f;
            Vector3 step = Vector3.SmoothStep(Vector3.Zero, command.transrot[0].rot, now);
            Vector3 nextStep = Vector3.SmoothStep(Vector3.Zero, command.transrot[0].rot, next);
            step -= nextStep;

            Velocity = Vector3.Transform(Velocity, MainGame2.RotationMatrix(step));
            if (command.param[2] == 1)
            {
                Orientation *= MainGame2.RotationMatrix(step);
            }
        }

        //クオータニオンでの回転
        if (command.param[1] == 10 && command.transrot.Count > 0)
        {
            // The tween starts from the current Orientation and runs param[5] frames, which Update
            // advances; param[2] picks velocity, orientation or both as in RotateMode.
            Rotator.Current = Quaternion.CreateFromRotationMatrix(Orientation);
            RotateFrames = command.param[5];
            RotateMode = command.param[2];

            // Camera-plane targets add the camera angle to the X rotation before building the
            // target quaternion.
            if (command.cameraplane)
            {
                Vector3 target = command.transrot[0].rot;
                target.X = target.X + MainGame2.CameraAngle;
                Rotator.Begin(Quaternion.CreateFromRotationMatrix(MainGame2.RotationMatrixXYZ(target)), command.param[5]);
            }
            else
            {
                Rotator.Begin(Quaternion.CreateFromRotationMatrix(MainGame2.RotationMatrixXYZ(command.transrot[0].rot)), command.param[5]);
            }

            // Only a positive param[3] replaces Speed, and only a non-zero param[4] replaces
            // Acceleration.
            if (command.param[3] > 0)
            {
                Speed = command.param[3] * 0.01f;
            }
            if (command.param[4] != 0)
            {
                Acceleration = command.param[4] * 0.001f;
            }
        }

        //ランダムな向きへの回転
        if (command.param[1] == 11 && command.transrot.Count > 0)
        {
            // A random target, each axis within ±360 degrees, is chosen once at the start of the
            // replay, and the tween lasts ShotTotal frames.
            if (ShotRemaining == ShotTotal)
            {
                Rotator.Current = Quaternion.CreateFromRotationMatrix(Orientation);
                Vector3 target = new Vector3(MainGame2.RandomSigned() * 360.0f, MainGame2.RandomSigned() * 360.0f, MainGame2.RandomSigned() * 360.0f);
                Rotator.Begin(Quaternion.CreateFromRotationMatrix(MainGame2.RotationMatrixXYZ(target)), ShotTotal);

                if (command.param[3] > 0)
                {
                    Speed = command.param[3] * 0.01f;
                }
                if (command.param[4] != 0)
                {
                    Acceleration = command.param[4] * 0.001f;
                }
            }

            // This mode advances the tween itself, once per replay frame, instead of through
            // RotateFrames.
            Rotator.Advance();

            // Same steering split as RotateMode: param[2] 0 or 1 sets Velocity, 1 or 2 sets
            // Orientation.
            if (command.param[2] <= 1)
            {
                Velocity = Vector3.Transform(-Vector3.UnitX, Matrix.CreateFromQuaternion(Rotator.Current));
            }
            if (command.param[2] >= 1)
            {
                Orientation = Matrix.CreateFromQuaternion(Rotator.Current);
            }
        }
    }

    //攻撃コマンドの実行
    public void UpdateRunners()
    {
        MainGame2.DebugStep = 23;

        // Fields of each runner: Stage selects the attack list, Cooldown is the command index in
        // it, Frame is the runner's own clock, Timer is the wait before the next repeat, HitCount
        // is repeats left and Phase is how many repeats have run.
        for (int cnt = 0; cnt < MainGame2.RunnerMax; cnt++)
        {
            ActorState runner = Runners[cnt];

            // Inactive runners are skipped unless the owner forces runners on.
            if (runner.MaxFrames <= 0 && !MainGame2.EnemyManager.Enemies[OwnerIndex].ForceRunners)
            {
                continue;
            }

            // On a runner's first step the repeat count is loaded from its current command.
            if (runner.Frame == 0)
            {
                runner.HitCount = MainGame2.AttackDataList[runner.Stage].cmd[runner.Cooldown].loop;
            }

            int attackIndex = runner.Stage;
            int index = runner.Cooldown;

            // While a repeat wait counts down, no commands run, but Frame still advances.
            if (runner.Timer == 0)
            {
                // Commands whose time (param[0]) has been reached run in order within the same
                // step, like the movement script.
                while (runner.MaxFrames > 0 && runner.Frame >= MainGame2.AttackDataList[attackIndex].cmd[runner.Cooldown].param[0])
                {
                    // On exactly the command's frame the repeat state is reset. On hard difficulty
                    // or with an enraged part 0, repeats double for commands with no wait between
                    // them.
                    if (runner.Frame == MainGame2.AttackDataList[attackIndex].cmd[runner.Cooldown].param[0])
                    {
                        runner.Phase = 0;
                        runner.HitCount = MainGame2.AttackDataList[attackIndex].cmd[runner.Cooldown].loop;

                        //難易度が高いときは弾数を倍にする
                        if (MainGame2.Settings.HardLevel > 0 || MainGame2.EnemyManager.Enemies[OwnerIndex].Parts[0].IsEnraged)
                        {
                            if (MainGame2.AttackDataList[attackIndex].cmd[runner.Cooldown].loopwait == 0)
                            {
                                runner.HitCount *= 2;
                            }
                        }
                    }

                    index = runner.Cooldown;
                    // With loopwait 0, every repeat of the command runs within this frame;
                    // otherwise one repeat runs per wait period.
                    bool continuous = MainGame2.AttackDataList[attackIndex].cmd[runner.Cooldown].loopwait == 0;

                    do
                    {
                        switch (MainGame2.AttackDataList[attackIndex].cmd[index].type)
                        {
                            case 0:
                                ResetRunner(cnt, attackIndex);
                                break;
                            case 1:
                                SkipRunnerCommand(cnt, index, attackIndex);
                                break;
                            case 2:
                                SetShotDirections(cnt, index, attackIndex);
                                break;
                            // Patterns fire only while the owner's RootPosition.Z is negative; the
                            // repeat is still counted when they do not.
                            case 3:
                                // Patterns fire only while the owner's RootPosition.Z is
                                // negative.
                                if (MainGame2.EnemyManager.Enemies[OwnerIndex].RootPosition.Z < 0.0f)
                                {
                                    FireBulletPattern(cnt, index, attackIndex);
                                }
                                break;
                            case 5:
                                SpawnEmitterShots(cnt, index, attackIndex);
                                break;
                            case 7:
                                BeginLoop(cnt, index, attackIndex);
                                break;
                            case 8:
                                FireAimedShots(cnt, index, attackIndex);
                                break;
                            case 9:
                                ConfigureEmitter(cnt, index, attackIndex);
                                break;
                            case 10:
                                ToggleBeam(cnt, index, attackIndex);
                                break;
                            case 11:
                                PlaySound(cnt, index, attackIndex);
                                break;
                            case 12:
                                // Counter wait: this decrements the actor's FrameCount and returns
                                // from UpdateRunners. Runners later in the array get no step this
                                // frame, and this runner keeps its Frame, HitCount and command.
                                if (MainGame2.EnemyManager.Enemies[OwnerIndex].Counter > MainGame2.AttackDataList[attackIndex].cmd[index].param[1])
                                {
                                    FrameCount--;
                                    return;
                                }
                                break;
                        }

                        // Each pass uses up one repeat and raises Phase, which the bullet helpers
                        // use to grow speed, spread and angle.
                        runner.HitCount -= 1;
                        runner.Phase += 1;
                    } while (continuous && runner.HitCount > 0);

                    // Repeats used up: move to the next command with Phase cleared.
                    if (runner.HitCount <= 0)
                    {
                        runner.Cooldown++;
                        runner.Phase = 0;
                    }
                    else
                    {
                        // Normal case: repeats are loopwait + 1 frames apart, because Frame also
                        // moves on while Timer counts down.
                        runner.Timer = MainGame2.AttackDataList[attackIndex].cmd[runner.Cooldown].loopwait;

                        // Hard mode halves the wait and adds a repeat after each odd Phase.
                        // Example: loop 3 runs 5 times at wait 5 instead of 3 times at wait 10.
                        if (MainGame2.Settings.HardLevel > 0 || MainGame2.EnemyManager.Enemies[OwnerIndex].Parts[0].IsEnraged)
                        {
                            runner.Timer /= 2;
                            if (runner.Phase % 2 == 1)
                            {
                                runner.HitCount++;
                            }
                        }
                        break;
                    }

                    // Past the end of the list the runner deactivates.
                    if (runner.Cooldown >= MainGame2.AttackDataList[runner.Stage].cmd.Count)
                    {
                        runner.MaxFrames = 0;
                        break;
                    }
                }
            }
            else
            {
                runner.Timer--;
            }

            // Frame advances even while waiting, so later command times count from the runner's
            // start.
            runner.Frame++;
        }
    }

    /// <summary>
    /// Deactivates the runner; the list index is not used.
    /// </summary>
    public void ResetRunner(int runner, int list)
    {
        Runners[runner].MaxFrames = 0;
    }

    /// <summary>
    /// Does nothing; a type 1 attack command only uses up a repeat through the caller.
    /// </summary>
    public void SkipRunnerCommand(int runner, int index, int list)
    {
    }

    /// <summary>
    /// Moves the runner onto the next command with that command's loop + 1 repeats. The +1 offsets
    /// the decrement the caller applies right after, so the next command keeps exactly its own
    /// count.
    /// </summary>
    public void BeginLoop(int runner, int index, int list)
    {
        Runners[runner].HitCount = MainGame2.AttackDataList[Runners[runner].Stage].cmd[Runners[runner].Cooldown + 1].loop + 1;
        Runners[runner].Cooldown++;
        Runners[runner].Phase = 0;
    }

    /// <summary>
    /// Plays cue param[1] in the owner's audio slot.
    /// </summary>
    public void PlaySound(int runner, int index, int list)
    {
        MainGame2.Audio.PlayCueAtSlot(MainGame2.AttackDataList[list].cmd[index].param[1], OwnerIndex);
    }

    /// <summary>
    /// Holds the actor's clock back one frame while the owner's Counter is below param[1].
    /// </summary>
    public void CheckCounter(int runner, int index, int list)
    {
        if (MainGame2.EnemyManager.Enemies[OwnerIndex].Counter < MainGame2.AttackDataList[list].cmd[index].param[1])
        {
            FrameCount--;
        }
    }

    /// <summary>
    /// For primary actors only, plays an animation in the same way as move command 7: param[1] to
    /// param[4] on the standard model, or param[1] on the custom model.
    /// </summary>
    public void ConfigureEmitter(int runner, int index, int list)
    {
        if (IsPrimary)
        {
            var command = MainGame2.AttackDataList[list].cmd[index];

            if (!MainGame2.EnemyManager.Enemies[OwnerIndex].UsesCustomModel)
            {
                MainGame2.EnemyManager.Enemies[OwnerIndex].Model.PlayAnimation(command.param[1], command.param[2], command.param[3]);
                MainGame2.EnemyManager.Enemies[OwnerIndex].Model.AnimationLoop = command.param[4];
                MainGame2.EnemyManager.Enemies[OwnerIndex].Model.ApplyAnimation();
                return;
            }

            MainGame2.EnemyManager.Enemies[OwnerIndex].CustomModel.Play(MainGame2.EnemyManager.Enemies[OwnerIndex].AnimationIndex, command.param[1]);
        }
    }

    /// <summary>
    /// Flips the owner model's beam flag, for primary actors only.
    /// </summary>
    public void ToggleBeam(int runner, int index, int list)
    {
        if (IsPrimary)
        {
            MainGame2.EnemyManager.Enemies[OwnerIndex].Model.BeamOn = !MainGame2.EnemyManager.Enemies[OwnerIndex].Model.BeamOn;
        }
    }

    //自機狙い弾
    public void FireAimedShots(int runner, int index, int list)
    {
        // Fires one aimed shot for each shot entry whose cannon's parent part still has life.
        // Muzzles are looked up by the owner's AnimationIndex; the sensor's position, velocity and
        // body rotation are passed on.
        MainGame2.DebugStep = 24;

        var command = MainGame2.AttackDataList[list].cmd[index];
        var owner = MainGame2.EnemyManager.Enemies[OwnerIndex];

        for (int cnt = 0; cnt < command.shotcmd.Count; cnt++)
        {
            var shot = command.shotcmd[cnt];

            if (owner.Parts[MainGame2.MuzzleDataList[owner.AnimationIndex].muzzle[shot.canonindex].parentPartsIndex].Life > 0)
            {
                MainGame2.EnemyManager.FireAimed(command.param[1], command.param[2], command.param[3],
                    owner.Sensors[shot.canonindex].Position,
                    owner.Sensors[shot.canonindex].Velocity,
                    shot.speed,
                    owner.Sensors[shot.canonindex].Body.Current,
                    command.param[4]);
            }
        }
    }

    /// <summary>
    /// Starts each listed cannon's body tween toward the shot's rot over deadcnt frames, which sets
    /// the sensor direction used by later shots.
    /// </summary>
    public void SetShotDirections(int runner, int index, int list)
    {
        var command = MainGame2.AttackDataList[list].cmd[index];

        for (int cnt = 0; cnt < command.shotcmd.Count; cnt++)
        {
            MainGame2.EnemyManager.Enemies[OwnerIndex].Sensors[command.shotcmd[cnt].canonindex].Body.Begin(
                command.shotcmd[cnt].rot, command.shotcmd[cnt].deadcnt);
        }
    }

    /// <summary>
    /// Uses the first emitter slot whose Level is 0. With every slot in use it returns without
    /// firing, and all shot entries of the command launch into that one slot.
    /// </summary>
    public void SpawnEmitterShots(int runner, int index, int list)
    {
        int slot = 0;
        while (Emitters[slot].Level != 0)
        {
            slot++;
            if (slot == MainGame2.EmitterMax)
            {
                return;
            }
        }

        var command = MainGame2.AttackDataList[list].cmd[index];
        var owner = MainGame2.EnemyManager.Enemies[OwnerIndex];

        for (int cnt = 0; cnt < command.shotcmd.Count; cnt++)
        {
            var shot = command.shotcmd[cnt];
            var muzzle = MainGame2.MuzzleDataList[owner.AnimationIndex].muzzle[shot.canonindex];

            if (owner.Parts[muzzle.parentPartsIndex].Life > 0)
            {
                // Scale factors are 1 + param × 0.1, so param[1] = 5 gives 1.5.
                Emitters[slot].Launch((int)shot.min, shot.deadcnt, shot.max, shot.pic, shot.isBG, shot.rot,
                    muzzle.boneIndex, OwnerIndex, shot.canonindex,
                    1.0f + command.param[1] * 0.1f, 1.0f + command.param[2] * 0.1f);
            }
        }
    }

    //弾幕の発射
    public void FireBulletPattern(int runner, int index, int list)
    {
        // Shots are spawned per cannon entry in one of three forms: a bullet with its own movement
        // script, a fan of bullets, or a single bullet.
        MainGame2.DebugStep = 25;

        var owner = MainGame2.EnemyManager.Enemies[OwnerIndex];

        //近すぎるときは撃たない
        if (IsPrimary && owner.HoldFireNear && !MainGame2.StageInfo.IsLateStage(owner.AnimationIndex)
            && owner.AnimationIndex != 28 && owner.PlayerDistance < 150.0f * MainGame2.ScreenScale)
        {
            // Primary actors of owners with HoldFireNear set do not fire within 150 × ScreenScale
            // of the player. This rule is skipped for late stages and for AnimationIndex 28.
            return;
        }

        var command = MainGame2.AttackDataList[list].cmd[index];
        var muzzles = MainGame2.MuzzleDataList[owner.AnimationIndex].muzzle;
        // This runner's Phase scales the pattern, and its Velocity and Transform keep the aim
        // taken on the first repeat.
        ActorState state = Runners[runner];

        for (int cnt = 0; cnt < command.shotcmd.Count; cnt++)
        {
            var shot = command.shotcmd[cnt];
            int cannon = shot.canonindex;
            // Cannon indices beyond the muzzle table fall back to part 0 for the lookup.
            int parent = cannon < muzzles.Count ? muzzles[cannon].parentPartsIndex : 0;

            // A cannon fires when it lies outside the muzzle table, when its parent part has life,
            // or when the owner forces runners.
            if (!(muzzles.Count <= cannon || owner.Parts[parent].Life > 0 || owner.ForceRunners))
            {
                continue;
            }

            // The bullet gets its own movement script (MoveDataList[shot.movetype]) and starts
            // still at speed 1. It is set up through the actor at MainGame2.LastBullet, read right
            // after Spawn.
            if (shot.movecmdcheck)
            {
                //移動コマンドで動く弾
                Vector3 spawnAt = IsPrimary ? owner.Sensors[shot.canonindex].Position : Position;
                MainGame2.Bullets.Spawn(1, shot.deadcnt, shot.pic, spawnAt, shot.isBG);

                PatternActor bullet = MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock;
                bullet.Velocity = Vector3.Zero;
                bullet.Speed = 1.0f;
                bullet.Acceleration = 0.0f;
                bullet.MinSpeed = 0.0f;
                bullet.MaxSpeed = 100.0f;
                bullet.IsFiring = true;
                bullet.StartCommand = shot.movetype;
                bullet.IsTracking = false;
                continue;
            }

            //扇状の弾
            if (shot.wide)
            {
                // Fan shape, each part growing with Phase: plane angle by loopvalue[4], bullet
                // count by loopvalue[2] and spacing by loopvalue[3].
                float planeAngle = shot.planeangle + command.loopvalue[4] * state.Phase;
                int wideCount = shot.widenum + (int)command.loopvalue[2] * state.Phase;
                float wideAngle = shot.wideangle + command.loopvalue[3] * state.Phase;

                if (MainGame2.Settings.HardLevel > 0 || owner.Parts[0].IsEnraged)
                {
                    // Hard mode doubles the count and halves the spacing only when the command
                    // does not repeat, so the fan covers about the same arc with twice as many
                    // bullets.
                    if (command.loop == 0)
                    {
                        wideCount *= 2;
                        wideAngle *= 0.5f;
                    }
                }

                for (int way = 0; way < wideCount; way++)
                {
                    // A non-zero param[5] lets a stage rule skip individual directions in the fan.
                    if (command.param[5] > 0 && !MainGame2.StageInfo.IsSpawnAllowed(command.param[5], way))
                    {
                        continue;
                    }

                    Vector3 spawnAt = IsPrimary ? owner.Sensors[shot.canonindex].Position : Position;
                    MainGame2.Bullets.Spawn(1, shot.deadcnt, shot.pic, spawnAt, shot.isBG);

                    Vector3 direction = Vector3.Zero;

                    // Aim is taken on the first repeat only, from the sensor offset for primary
                    // actors and toward the player otherwise. Later repeats reuse it, so they aim
                    // where the first volley did.
                    if (state.Phase <= 0)
                    {
                        if (IsPrimary)
                        {
                            state.Velocity = owner.Sensors[shot.canonindex].Offset;
                        }
                        else
                        {
                            state.Velocity = MainGame2.PlayerCraft.position - Position;
                        }
                        state.Transform = MainGame2.Camera.ViewRotation;
                    }

                    // A param[3] of 100 refreshes the camera rotation on every shot instead of
                    // keeping the first snapshot.
                    if (command.param[3] == 100)
                    {
                        state.Transform = MainGame2.Camera.ViewRotation;
                    }

                    // Direction source: 0 the shot's fixed vector, 1 the stored aim, 2 the
                    // cannon's current velocity.
                    if (shot.directiontype == 0)
                    {
                        direction = Vector3.Normalize(shot.move);
                    }
                    else if (shot.directiontype == 1)
                    {
                        direction = state.Velocity;
                    }
                    else if (shot.directiontype == 2)
                    {
                        direction = owner.Sensors[shot.canonindex].Velocity;
                    }

                    Vector3 axis;
                    Vector3 spin = shot.rot;
                    // The fan spreads around the camera's view axis for camera-plane commands, and
                    // otherwise around Z tilted by planeAngle about X.
                    if (command.cameraplane)
                    {
                        axis = Vector3.Transform(Vector3.UnitZ, state.Transform);
                    }
                    else
                    {
                        axis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(planeAngle)));
                    }

                    // Centres the fan: 5 bullets 10 degrees apart give an offset of 20 and angles
                    // -20, -10, 0, 10 and 20, shifted by spin.Z per Phase.
                    float offset = wideCount * wideAngle * 0.5f - wideAngle * 0.5f;
                    MainGame2.TempQuaternion = Quaternion.CreateFromAxisAngle(axis,
                        MathHelper.ToRadians(wideAngle * way - offset - spin.Z * state.Phase));
                    // The rotation goes through the shared MainGame2.TempQuaternion.
                    direction = Vector3.Transform(direction, MainGame2.TempQuaternion);
                    direction = Vector3.Normalize(direction);

                    // Random jitter of up to param[6] × 0.01 per axis is added after normalising,
                    // so the direction is no longer unit length.
                    if (command.param[6] > 0)
                    {
                        direction += new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned())
                            * 0.01f * command.param[6];
                    }

                    PatternActor bullet = MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock;
                    bullet.Velocity = direction;
                    // Speed gains loopvalue[1] × 0.001 per Phase: shot speed 300 with loopvalue[1]
                    // 50 at Phase 2 gives 3.0 + 0.1 = 3.1.
                    bullet.Speed = shot.speed * 0.01f + command.loopvalue[1] * 0.001f * state.Phase;
                    bullet.Acceleration = shot.accel * 0.001f + command.loopvalue[0] * 0.001f * state.Phase;
                    bullet.MinSpeed = shot.min * 0.01f;
                    bullet.MaxSpeed = shot.max * 0.01f;
                    bullet.IsFiring = shot.movecmdcheck;
                    bullet.IsTracking = false;
                }
            }

            //単発の弾
            if (!shot.wide)
            {
                Vector3 spawnAt = IsPrimary ? owner.Sensors[shot.canonindex].Position : Position;
                MainGame2.Bullets.Spawn(1, shot.deadcnt, shot.pic, spawnAt, shot.isBG);

                Vector3 direction = Vector3.Zero;

                // Single shots capture their aim on the first repeat the same way the fan does.
                if (state.Phase <= 0)
                {
                    if (IsPrimary)
                    {
                        state.Velocity = owner.Sensors[shot.canonindex].Offset;
                    }
                    else
                    {
                        state.Velocity = MainGame2.PlayerCraft.position - Position;
                    }
                    state.Transform = MainGame2.Camera.ViewRotation;
                }

                // Only the fixed-vector source is turned into the camera plane; the other sources
                // are already in world space.
                if (shot.directiontype == 0)
                {
                    direction = Vector3.Normalize(shot.move);
                    if (command.cameraplane)
                    {
                        direction = Vector3.Transform(direction, MainGame2.Camera.ViewRotation);
                    }
                }
                else if (shot.directiontype == 1)
                {
                    direction = state.Velocity;
                }
                else if (shot.directiontype == 2)
                {
                    direction = owner.Sensors[shot.canonindex].Velocity;
                }

                // Every source is normalised here, including the stored aim, which is a raw
                // offset.
                direction = Vector3.Normalize(direction);

                if (command.param[6] > 0)
                {
                    direction += new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned())
                        * 0.01f * command.param[6];
                }

                PatternActor bullet = MainGame2.Bullets.bullets[MainGame2.LastBullet].Clock;
                bullet.Velocity = direction;
                // Same Phase-based speed and acceleration growth as in the fan.
                bullet.Speed = shot.speed * 0.01f + command.loopvalue[1] * 0.001f * state.Phase;
                bullet.Acceleration = shot.accel * 0.001f + command.loopvalue[0] * 0.001f * state.Phase;
                bullet.MinSpeed = shot.min * 0.01f;
                bullet.MaxSpeed = shot.max * 0.01f;
                bullet.IsFiring = shot.movecmdcheck;
                bullet.IsTracking = false;
            }
        }
    }
}
