/*
 * Holds an actor's frame, time and count fields next to a PatternActor clock. Initialize allocates
 * a new clock and resets it before zeroing the counters, while Reset zeroes the same counters but
 * keeps the existing clock; neither touches Target or IsPending.
 */
using Microsoft.Xna.Framework;

public struct ActorTimer
{
    public PatternActor Clock;
    public int Frame;
    public float Elapsed;
    public float Timer;
    public bool IsActive;
    public int Count;
    public bool IsFinished;
    public Vector3 Target;
    public bool IsPending;
    public void Reset()
    {
        this.Frame = 0;
        this.Elapsed = 0f;
        this.Timer = 0f;
        this.IsActive = false;
        this.Count = 0;
        this.IsFinished = false;
    }

    public void Initialize()
    {
        this.Clock = new PatternActor();
        this.Clock.Reset();
        this.Frame = 0;
        this.Elapsed = 0f;
        this.Timer = 0f;
        this.IsActive = false;
        this.Count = 0;
        this.IsFinished = false;
    }
}
