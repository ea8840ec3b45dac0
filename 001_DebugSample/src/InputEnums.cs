/// <summary>
/// The six joystick axes, in the order PadState takes them: left stick X and Y, right stick X and
/// Y, then the trigger axis and the second trigger axis.
/// </summary>
public enum InputButton
{
    LeftStickX,
    LeftStickY,
    RightStickX,
    RightStickY,
    Triggers,
    RightTrigger
}

/// <summary>
/// How AnalogStick maps a raw axis reading: Centered gives -1..1 around the middle, Absolute gives
/// 0..1.
/// </summary>
public enum AnalogMode
{
    Centered,
    Absolute
}
