/*
 * Holds a bag of public, mutable render settings: thirteen integer slots, two flags, a scale and
 * four positions, all starting at zero or false. With no methods, callers read and write the
 * fields directly.
 */
using CustomModelAnimation;
using Microsoft.Xna.Framework;

#region CLASSES

#region CLASSES RenderParams instance

public sealed class RenderParams
{
    public int Slot0 = 0;

    public int Slot1 = 0;

    public int Slot2 = 0;

    public int Slot3 = 0;

    public int Slot4 = 0;

    public int Slot5 = 0;

    public int Slot6 = 0;

    public int Slot7 = 0;

    public int Slot8 = 0;

    public int Slot9 = 0;

    public bool IsFlagA = false;

    public bool IsFlagB = false;

    public float Scale = 0f;

    public int Slot10 = 0;

    public int Slot11 = 0;

    public int Slot12 = 0;

    public Vector3 PositionA = Vector3.Zero;

    public Vector3 PositionB = Vector3.Zero;

    public Vector3 PositionC = Vector3.Zero;

    public Vector3 PositionD = Vector3.Zero;
}

#endregion
#endregion
