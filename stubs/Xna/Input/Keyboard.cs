// Stand-in for XNA 4.0's Keyboard and KeyboardState: the state of the keys held in the game window, fed from its WinForms key events; see README.md.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    public struct KeyboardState
    {
        private readonly Keys[] pressedKeys;

        public KeyboardState(params Keys[] keys)
        {
            pressedKeys = keys == null ? new Keys[0] : (Keys[])keys.Clone();
        }

        public bool IsKeyDown(Keys key)
        {
            return pressedKeys != null && System.Array.IndexOf(pressedKeys, key) >= 0;
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsKeyDown(key);
        }

        public Keys[] GetPressedKeys()
        {
            return pressedKeys == null ? new Keys[0] : (Keys[])pressedKeys.Clone();
        }
    }

    public static class Keyboard
    {
        private static readonly List<Keys> pressed = new List<Keys>();
        private static readonly object sync = new object();

        public static KeyboardState GetState()
        {
            lock (sync)
            {
                return new KeyboardState(pressed.ToArray());
            }
        }

        internal static void SetKey(Keys key, bool down)
        {
            lock (sync)
            {
                if (down && !pressed.Contains(key))
                {
                    pressed.Add(key);
                }
                else if (!down)
                {
                    pressed.Remove(key);
                }
            }
        }

        internal static void ReleaseAll()
        {
            lock (sync)
            {
                pressed.Clear();
            }
        }
    }
}
