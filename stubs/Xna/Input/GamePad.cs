// Stand-in for XNA 4.0's GamePad and the pad state types: there is no pad here, so GetState reports a disconnected one; see README.md.
using System;

namespace Microsoft.Xna.Framework.Input
{
    [Flags]
    public enum Buttons
    {
        DPadUp = 1,
        DPadDown = 2,
        DPadLeft = 4,
        DPadRight = 8,
        Start = 16,
        Back = 32,
        LeftStick = 64,
        RightStick = 128,
        LeftShoulder = 256,
        RightShoulder = 512,
        BigButton = 2048,
        A = 4096,
        B = 8192,
        X = 16384,
        Y = 32768,
        LeftThumbstickLeft = 2097152,
        RightTrigger = 4194304,
        LeftTrigger = 8388608,
        RightThumbstickUp = 16777216,
        RightThumbstickDown = 33554432,
        RightThumbstickRight = 67108864,
        RightThumbstickLeft = 134217728,
        LeftThumbstickUp = 268435456,
        LeftThumbstickDown = 536870912,
        LeftThumbstickRight = 1073741824
    }

    public struct GamePadButtons
    {
        private readonly Buttons buttons;

        public GamePadButtons(Buttons buttons)
        {
            this.buttons = buttons;
        }

        internal Buttons Value
        {
            get { return buttons; }
        }

        public override string ToString()
        {
            return "{Buttons:" + buttons + "}";
        }
    }

    public struct GamePadDPad
    {
        public GamePadDPad(ButtonState upValue, ButtonState downValue, ButtonState leftValue, ButtonState rightValue)
            : this()
        {
            Up = upValue;
            Down = downValue;
            Left = leftValue;
            Right = rightValue;
        }

        public ButtonState Up { get; private set; }

        public ButtonState Down { get; private set; }

        public ButtonState Left { get; private set; }

        public ButtonState Right { get; private set; }

        public override string ToString()
        {
            return "{DPad:" + Up + "," + Down + "," + Left + "," + Right + "}";
        }
    }

    public struct GamePadThumbSticks
    {
        public GamePadThumbSticks(Vector2 leftThumbstick, Vector2 rightThumbstick)
            : this()
        {
            Left = leftThumbstick;
            Right = rightThumbstick;
        }

        public Vector2 Left { get; private set; }

        public Vector2 Right { get; private set; }

        public override string ToString()
        {
            return "{Left:" + Left + " Right:" + Right + "}";
        }
    }

    public struct GamePadTriggers
    {
        public GamePadTriggers(float leftTrigger, float rightTrigger)
            : this()
        {
            Left = leftTrigger;
            Right = rightTrigger;
        }

        public float Left { get; private set; }

        public float Right { get; private set; }

        public override string ToString()
        {
            return "{Left:" + Left + " Right:" + Right + "}";
        }
    }

    public struct GamePadState
    {
        public GamePadState(GamePadThumbSticks thumbSticks, GamePadTriggers triggers, GamePadButtons buttons, GamePadDPad dPad)
            : this()
        {
            ThumbSticks = thumbSticks;
            Triggers = triggers;
            Buttons = buttons;
            DPad = dPad;
            IsConnected = true;
        }

        public bool IsConnected { get; private set; }

        public GamePadThumbSticks ThumbSticks { get; private set; }

        public GamePadTriggers Triggers { get; private set; }

        public GamePadButtons Buttons { get; private set; }

        public GamePadDPad DPad { get; private set; }

        public bool IsButtonDown(Buttons button)
        {
            Input.Buttons down = Buttons.Value;
            if (DPad.Up == ButtonState.Pressed) down |= Input.Buttons.DPadUp;
            if (DPad.Down == ButtonState.Pressed) down |= Input.Buttons.DPadDown;
            if (DPad.Left == ButtonState.Pressed) down |= Input.Buttons.DPadLeft;
            if (DPad.Right == ButtonState.Pressed) down |= Input.Buttons.DPadRight;
            return (down & button) == button;
        }
    }

    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return default(GamePadState);
        }

        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return false;
        }
    }
}
