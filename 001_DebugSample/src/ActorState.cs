/*
 * Two step-driven easers and an actor record. FloatLerp and IntLerp work the same way: StartLerp
 * records From, To and Duration, then each Advance call moves Elapsed one step and recomputes
 * Current from the fraction Elapsed / Duration. The caller must therefore call Advance once per
 * step, or the value never moves. SetImmediate jumps Current and stops any running ease.
 * ActorState groups an actor's counters, velocity and transform, and both Reset overloads restore
 * them together.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;


    /// <summary>
    /// Float eased over Duration calls to Advance, either linear or with SmoothStep.
    /// </summary>
    public struct FloatLerp
    {
        public float Current;
        public float From;
        public float To;
        public int Duration;
        /// <summary>
        /// Counts steps since StartLerp; Advance stops once it reaches Duration.
        /// </summary>
        public int Elapsed;
        public float InvDuration;
        public bool Smooth;

        /// <summary>
        /// From and To are left as they were; only Current and the step counters change, so a
        /// running ease stops at once.
        /// </summary>
        public void SetImmediate(float alphaPeak)
        {
            this.Current = alphaPeak;
            this.Duration = 0;
            this.Elapsed = 0;
            this.InvDuration = 0f;
        }

        public void StartLerp(float start, int time, bool smooth)
        {
            // The parameter named start is the target: easing begins from wherever Current is now,
            // so a call in the middle of an ease carries on from the present value without a jump.
            this.From = this.Current;
            this.To = start;
            this.Elapsed = 0;
            this.Duration = time;
            // Zero or negative time leaves the value where it is, since Advance then does nothing.
            if (this.Duration > 0)
            {
                // With time 3 this is about 0.333, so the fraction at step 3 may miss 1 slightly;
                // the snap to To in Advance covers that.
                this.InvDuration = 1f / this.Duration;
            }
            this.Smooth = smooth;
        }

        /// <summary>
        /// Unlike the other overload, this sets Current to start before easing to end.
        /// </summary>
        public void StartLerp(float start, float end, int time, bool smooth)
        {
            this.Current = start;
            this.From = start;
            this.To = end;
            this.Elapsed = 0;
            this.Duration = time;
            if (this.Duration > 0)
            {
                this.InvDuration = 1f / this.Duration;
            }
            this.Smooth = smooth;
        }

        public void Advance()
        {
            if (this.Elapsed < this.Duration)
            {
                this.Elapsed++;

                // From 0 to 10 over 4 steps: linear gives 2.5, 5, 7.5, 10; smooth gives 1.5625, 5,
                // 8.4375, 10.
                if (this.Smooth == true)
                {
                    this.Current =
                    MathHelper.SmoothStep(
                        this.From,
                        this.To,
                        this.InvDuration * this.Elapsed);
                }
                else
                {
                    this.Current =
                    MathHelper.Lerp(
                        this.From,
                        this.To,
                        this.InvDuration * this.Elapsed);
                }

                // Snaps exactly to To and zeroes Duration, so later Advance calls do nothing until
                // the next StartLerp.
                if (this.Elapsed == this.Duration)
                {
                    this.Current = this.To;
                    this.Duration = 0;
                }
            }
        }
    }

    public sealed class ActorState
    {
        public int Frame;
        public int MaxFrames;
        public int HitCount;
        public int Timer;
        public int Phase;
        public int Cooldown;
        public int Stage;

        public Vector3 Velocity;

        public Matrix Transform;

        public bool Active;

        public ActorState()
        {
            // A new ActorState starts in the same state the no-argument Reset gives, with
            // MaxFrames 0 and Active true.
            this.Reset();
        }

        public void Reset()
        {
            this.Frame = 0;
            this.MaxFrames = 0;
            this.HitCount = 0;
            this.Timer = 0;
            this.Phase = 0;
            this.Cooldown = 0;
            this.Stage = 0;
            this.Active = true;
            this.Velocity = Vector3.Zero;
            this.Transform = Matrix.Identity;
        }

        /// <summary>
        /// MaxFrames is 999 here but 0 in the overload without an argument.
        /// </summary>
        public void Reset(int stage)
        {
            this.Frame = 0;
            this.MaxFrames = 999;
            this.HitCount = 0;
            this.Timer = 0;
            this.Phase = 0;
            this.Cooldown = 0;
            // Stage takes the argument here; the other overload sets it to 0.
            this.Stage = stage;
            this.Active = true;
            this.Velocity = Vector3.Zero;
            this.Transform = Matrix.Identity;
        }
    }

    public struct IntLerp
    {
        public int Current;
        public int From;
        public int To;
        public int Duration;
        public int Elapsed;
        public float InvDuration;

        /// <summary>
        /// Same rule as FloatLerp.SetImmediate: Current jumps and the ease stops.
        /// </summary>
        public void SetImmediate(int count)
        {
            this.Current = count;
            this.Duration = 0;
            this.Elapsed = 0;
            this.InvDuration = 0f;
        }

        /// <summary>
        /// There is no smooth flag, since IntLerp always eases with SmoothStep. Unlike FloatLerp's
        /// one-value overload, the parameter names the target directly.
        /// </summary>
        public void StartLerp(int end, int time)
        {
            this.From = this.Current;
            this.To = end;
            this.Elapsed = 0;
            this.Duration = time;

            if (this.Duration > 0)
            {
                this.InvDuration = 1f / this.Duration;
            }
        }

        public void Advance()
        {
            if (this.Elapsed < this.Duration)
            {
                this.Elapsed++;
                // Always SmoothStep, and the cast truncates toward zero: 0 to 100 over 4 steps
                // gives 15.625 at step one, stored as 15.
                this.Current = (int)MathHelper.SmoothStep(
                    this.From,
                    this.To,
                    this.InvDuration * this.Elapsed);
                // Duration is not zeroed here, unlike FloatLerp, but Elapsed now equals Duration,
                // so later Advance calls still do nothing until the next StartLerp.
                if (this.Elapsed == this.Duration)
                {
                    this.Current = this.To;
                }
            }
        }
    }
