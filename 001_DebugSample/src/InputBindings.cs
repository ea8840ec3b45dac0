/*
 * Provides one shared default gamepad layout: six axis bindings and a table that maps slot numbers
 * to XNA Buttons. The stick Y axes are bound inverted, and the third pair reads Triggers once as
 * is and once negated, so callers can take either sign without doing their own math. Everything is
 * built in the constructor, and Instance exposes a single shared copy.
 */
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

public sealed class InputBindings
{
    private Buttons[] buttonMap;
    private AxisBinding primary;
    private AxisBinding primaryInverted;
    private AxisBinding secondary;
    private AxisBinding secondaryInverted;
    private AxisBinding tertiary;
    private AxisBinding tertiaryInverted;

    public InputBindings()
    {
        this.SetPrimary(new AxisBinding(InputButton.LeftStickX));
        // With negate set, ComputeValue returns the opposite sign of PadState's raw stick Y value.
        this.SetPrimaryInverted(new AxisBinding(InputButton.LeftStickY, true));
        this.SetSecondary(new AxisBinding(InputButton.RightStickX));
        this.SetSecondaryInverted(new AxisBinding(InputButton.RightStickY, true));
        // Both tertiary bindings read the same Triggers axis; a raw 0.3 comes back as 0.3 here and
        // as -0.3 from the inverted binding.
        this.SetTertiary(new AxisBinding(InputButton.Triggers));
        this.SetTertiaryInverted(new AxisBinding(InputButton.Triggers, true));
        // The table has 32 slots, but only slots 0 to 11 are assigned; slots 12 to 31 keep
        // Buttons' default value of zero.
        this.buttonMap = new Buttons[32];
        this.buttonMap[0] = Buttons.A;
        this.buttonMap[1] = Buttons.B;
        this.buttonMap[2] = Buttons.X;
        this.buttonMap[3] = Buttons.Y;
        this.buttonMap[4] = Buttons.LeftShoulder;
        this.buttonMap[5] = Buttons.RightShoulder;
        this.buttonMap[6] = Buttons.Back;
        this.buttonMap[7] = Buttons.Start;
        this.buttonMap[8] = Buttons.LeftStick;
        this.buttonMap[9] = Buttons.RightStick;
        this.buttonMap[10] = Buttons.BigButton;
        this.buttonMap[11] = Buttons.LeftTrigger;
    }

    /// <summary>
    /// Built the first time the type is used. Every caller shares it, so a setter called on
    /// Instance changes the bindings for all of them.
    /// </summary>
    public static readonly InputBindings Instance = new InputBindings();

    public AxisBinding GetPrimary()
    {
        return this.primary;
    }

    public void SetPrimary(AxisBinding value)
    {
        this.primary = value;
    }

    public AxisBinding GetPrimaryInverted()
    {
        return this.primaryInverted;
    }

    public void SetPrimaryInverted(AxisBinding value)
    {
        this.primaryInverted = value;
    }

    public AxisBinding GetSecondary()
    {
        return this.secondary;
    }

    public void SetSecondary(AxisBinding value)
    {
        this.secondary = value;
    }

    public AxisBinding GetSecondaryInverted()
    {
        return this.secondaryInverted;
    }

    public void SetSecondaryInverted(AxisBinding value)
    {
        this.secondaryInverted = value;
    }

    public AxisBinding GetTertiary()
    {
        return this.tertiary;
    }

    public void SetTertiary(AxisBinding value)
    {
        this.tertiary = value;
    }

    public AxisBinding GetTertiaryInverted()
    {
        return this.tertiaryInverted;
    }

    public void SetTertiaryInverted(AxisBinding value)
    {
        this.tertiaryInverted = value;
    }

    /// <summary>
    /// Returns the array itself typed as IList. Writing through the indexer changes this instance's
    /// mapping, while Add or Remove throw NotSupportedException because an array has a fixed size.
    /// </summary>
    public IList<Buttons> GetButtonMap()
    {
        return this.buttonMap;
    }
}
