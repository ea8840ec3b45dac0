/*
 * Holds an emitter's position, direction and three counters. Reset zeroes only the counters and
 * keeps Position and Direction.
 */
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;

[StructLayout(LayoutKind.Sequential)]
public struct ParticleEmitterState
{
    public Vector3 Position;
    public Vector3 Direction;
    public int FrameCounter;
    public int StepCounter;
    public int Phase;
    public void Reset()
    {
        this.FrameCounter = 0;
        this.StepCounter = 0;
        this.Phase = 0;
    }
}
