/*
 * Reads one gamepad axis through a PadState and can negate it, so an upward or leftward stick can
 * be reported with either sign. ComputeValue picks the sign from the inverted flag; for example, a
 * raw reading of 0.5 is returned as -0.5 when inverted.
 */
using Microsoft.Xna.Framework;

public sealed class AxisBinding
{
    private InputButton button;
    private bool inverted;

    /// <summary>
    /// Leaves the binding at InputButton's default value and not inverted until the setters are
    /// called.
    /// </summary>
    public AxisBinding()
    {
    }

    public AxisBinding(InputButton axis, bool negate)
    {
        this.SetBinding(axis);
        this.SetInverted(negate);
    }

    public AxisBinding(InputButton axis)
    {
        this.SetBinding(axis);
        this.SetInverted(false);
    }

    public InputButton GetBinding()
    {
        return this.button;
    }

    public void SetBinding(InputButton value)
    {
        this.button = value;
    }

    public bool IsInverted()
    {
        return this.inverted;
    }

    public void SetInverted(bool value)
    {
        this.inverted = value;
    }

    internal float ComputeValue(ref PadState padState)
    {
        if (this.IsInverted())
        {
            return (0f - padState.GetAxisValue(this.GetBinding()));
        }
        return padState.GetAxisValue(this.GetBinding());
    }
}
