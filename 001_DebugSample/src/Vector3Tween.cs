/*
 * Eases a position from Current toward a target over a set number of frames. Begin captures the
 * start, and Advance applies Vector3.SmoothStep with a fraction that reaches exactly 1 on the
 * final frame.
 */
using Microsoft.Xna.Framework;

public struct Vector3Tween
{
    public Vector3 Current;
    public Vector3 StartValue;
    public Vector3 EndValue;
    public int Duration;
    public int ElapsedFrames;
    public float StepFactor;
    public void Reset(Vector3 currentPosition)
    {
        this.Current = currentPosition;
        this.Duration = 0;
        this.ElapsedFrames = 0;
        this.StepFactor = 0f;
    }

    public void Begin(Vector3 nextPosition, int duration)
    {
        this.StartValue = this.Current;
        this.EndValue = nextPosition;
        this.ElapsedFrames = 0;
        this.Duration = duration;
        if (this.Duration > 0)
        {
            this.StepFactor = 1f / this.Duration;
        }
    }

    public void Advance()
    {
        // The counter stops at Duration, so calls after the end change nothing, and a duration of
        // zero or less never moves Current.
        if (this.ElapsedFrames < this.Duration)
        {
            this.ElapsedFrames++;
            this.Current = Vector3.SmoothStep(this.StartValue, this.EndValue, this.StepFactor * this.ElapsedFrames);
        }
    }
}
