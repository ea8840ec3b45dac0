/*
 * Holds the data for one trail segment with sequential layout. ResetIndex zeroes Index only, and
 * leaves the positions, Count and Flags unchanged.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;

[StructLayout(LayoutKind.Sequential)]
public struct TrailSegment
{
    public Vector3 StartPosition;
    public Vector3 EndPosition;
    public Vector3 Offset;
    public Vector3 Gravity;
    public int Index;
    public int Count;
    public int Flags;
    public void ResetIndex()
    {
        this.Index = 0;
    }
}
