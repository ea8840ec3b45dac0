/*
 * Eases a rotation from its current value to a target over a set number of frames. Begin captures
 * Current as the start, Advance is called once per frame and Slerps with a SmoothStep-eased
 * fraction, and Blend is a frame-free alternative that moves a fixed share of the remaining
 * distance.
 */
using Microsoft.Xna.Framework;

public struct QuaternionTween
{
    public Quaternion Current;
    public Quaternion StartValue;
    public Quaternion EndValue;
    public int Duration;
    public int ElapsedFrames;
    public float StepFactor;
    public void Reset(Quaternion currentRotation)
    {
        this.Current = currentRotation;
        this.Duration = 0;
        this.ElapsedFrames = 0;
        this.StepFactor = 0f;
    }

    public void Begin(Quaternion nextRotation, int duration)
    {
        this.StartValue = this.Current;
        this.EndValue = nextRotation;
        this.ElapsedFrames = 0;
        this.Duration = duration;
        // For a duration of zero or less, StepFactor keeps its old value and Advance never updates
        // Current.
        if (this.Duration > 0)
        {
            this.StepFactor = 1f / this.Duration;
        }
    }

    public void Advance()
    {
        // The counter is incremented before the check, so Duration 4 gives raw fractions 0.25,
        // 0.5, 0.75 and 1 and ends exactly on EndValue. After that the counter keeps rising, but
        // Current no longer changes.
        this.ElapsedFrames++;
        if (this.ElapsedFrames <= this.Duration)
        {
            this.Current = Quaternion.Slerp(this.StartValue, this.EndValue, MathHelper.SmoothStep(0f, 1f, this.StepFactor * this.ElapsedFrames));
        }
    }

    public void Blend(float speed)
    {
        this.Current = Quaternion.Lerp(this.Current, this.EndValue, speed);
    }
}
