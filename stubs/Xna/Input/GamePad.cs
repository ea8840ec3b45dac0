// Stand-in for XNA 4.0's GamePad and the pad state types: there is no pad here, so player one's pad is played from keys of the game
// window that the game does not read (Home/End/Delete/PageDown the left stick, with Shift the right stick; Insert and PageUp the
// triggers) and the other players' pads read as disconnected; see README.md.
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

        /// <summary>
        /// Only the stored Buttons flags plus a pressed DPad count here, and GetState never sets
        /// thumbstick direction flags such as LeftThumbstickLeft, whereas XNA reports those flags
        /// when a stick is pushed far enough in that direction.
        /// </summary>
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
            if (playerIndex != PlayerIndex.One)
            {
                return default(GamePadState);
            }
            KeyboardState keys = Keyboard.GetState();
            Vector2 stick = new Vector2(Axis(keys, Keys.PageDown, Keys.Delete), Axis(keys, Keys.Home, Keys.End));
            bool right = keys.IsKeyDown(Keys.LeftShift) || keys.IsKeyDown(Keys.RightShift);
            GamePadTriggers triggers = new GamePadTriggers(keys.IsKeyDown(Keys.Insert) ? 1f : 0f, keys.IsKeyDown(Keys.PageUp) ? 1f : 0f);
            Buttons buttons = 0;
            if (triggers.Left > 0f)
            {
                buttons |= Buttons.LeftTrigger;
            }
            if (triggers.Right > 0f)
            {
                buttons |= Buttons.RightTrigger;
            }
            return new GamePadState(new GamePadThumbSticks(right ? Vector2.Zero : stick, right ? stick : Vector2.Zero), triggers, new GamePadButtons(buttons), default(GamePadDPad));
        }

        // 1 while the key for the positive end is held, -1 for the negative end.
        private static float Axis(KeyboardState keys, Keys positive, Keys negative)
        {
            return (keys.IsKeyDown(positive) ? 1f : 0f) - (keys.IsKeyDown(negative) ? 1f : 0f);
        }

        /// <summary>
        /// This stub ignores both motor values and always returns false, whereas XNA returns true
        /// when it sets the motors of a connected pad.
        /// </summary>
        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return false;
        }
    }
}
