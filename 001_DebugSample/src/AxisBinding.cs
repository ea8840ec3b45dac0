using Microsoft.Xna.Framework;

/// <summary>
/// Binds one gamepad axis, optionally negated.
/// </summary>
public sealed class AxisBinding
{
    private InputButton button;
    private bool inverted;

    public AxisBinding()
    {
    }

    public AxisBinding(InputButton Button, bool Negative)
    {
        this.SetBinding(Button);
        this.SetInverted(Negative);
    }

    public AxisBinding(InputButton Button)
    {
        this.SetBinding(Button);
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

    /// <summary>
    /// An inverted binding returns the negated reading: 0.5 becomes -0.5.
    /// </summary>
    internal float ComputeValue(ref PadState C)
    {
        if (this.IsInverted())
        {
            return (0f - C.GetAxisValue(this.GetBinding()));
        }
        return C.GetAxisValue(this.GetBinding());
    }
}
