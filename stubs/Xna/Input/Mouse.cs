// Stand-in for XNA 4.0's Mouse and MouseState: the pointer in the game window, fed from its WinForms mouse events; see README.md.
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState
    {
        Released,
        Pressed
    }

    public struct MouseState
    {
        public MouseState(int x, int y, int scrollWheel, ButtonState leftButton, ButtonState middleButton, ButtonState rightButton, ButtonState xButton1, ButtonState xButton2)
            : this()
        {
            X = x;
            Y = y;
            ScrollWheelValue = scrollWheel;
            LeftButton = leftButton;
            MiddleButton = middleButton;
            RightButton = rightButton;
            XButton1 = xButton1;
            XButton2 = xButton2;
        }

        public int X { get; private set; }

        public int Y { get; private set; }

        public int ScrollWheelValue { get; private set; }

        public ButtonState LeftButton { get; private set; }

        public ButtonState MiddleButton { get; private set; }

        public ButtonState RightButton { get; private set; }

        public ButtonState XButton1 { get; private set; }

        public ButtonState XButton2 { get; private set; }
    }

    public static class Mouse
    {
        private static int x;
        private static int y;
        private static int wheel;
        private static MouseButtons buttons;

        public static MouseState GetState()
        {
            return new MouseState(x, y, wheel, State(MouseButtons.Left), State(MouseButtons.Middle), State(MouseButtons.Right), State(MouseButtons.XButton1), State(MouseButtons.XButton2));
        }

        /// <summary>
        /// This only stores the coordinates that the next GetState reports, and nothing on screen
        /// moves. XNA's SetPosition moves the actual cursor in the window.
        /// </summary>
        public static void SetPosition(int x, int y)
        {
            Mouse.x = x;
            Mouse.y = y;
        }

        internal static void SetButton(MouseButtons button, bool down)
        {
            if (down)
            {
                buttons |= button;
            }
            else
            {
                buttons &= ~button;
            }
        }

        internal static void AddWheel(int delta)
        {
            wheel += delta;
        }

        private static ButtonState State(MouseButtons button)
        {
            return (buttons & button) != 0 ? ButtonState.Pressed : ButtonState.Released;
        }
    }
}
