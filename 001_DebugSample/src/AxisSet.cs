/*
 * Holds gamepad-side state in three types. AxisSet keeps a fixed set of six AnalogStick
 * converters. ColorLerp is a colour interpolator stepped once per Advance call. PadState is a
 * snapshot of one pad's sticks, triggers, D-pad, player index and connection. AxisSet builds all
 * six sticks in its constructor, so every GetAxisN indexes a filled array, and GetAxes hands out
 * that same array. ColorLerp needs StartLerp before Advance has anything to do. PadState's private
 * fields are set only by its constructor and read back through getters and GetAxisValue.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Design;
using CustomModelAnimation;


using System.Management;
using System.Security.Cryptography;
using SkinnedModel;


    //ゲームパッド入力関連

    public sealed class AxisSet
    {
        /// <summary>
        /// Six slots, one for each of GetAxis0 through GetAxis5; the constructor fills every one.
        /// </summary>
        private AnalogStick[] sticks = new AnalogStick[6];

        public AxisSet()
        {
            for (int i = 0; i < 6; i++)
            {
                // Each AnalogStick reads MainGame2.GameConfig.config in its constructor, so that
                // config must be in place before an AxisSet is built.
                sticks[i] = new AnalogStick();
            }
        }

        public AnalogStick GetAxis0()
        {
            return GetAxes()[0];
        }

        public AnalogStick GetAxis1()
        {
            return GetAxes()[1];
        }

        public AnalogStick GetAxis2()
        {
            return GetAxes()[2];
        }

        public AnalogStick GetAxis3()
        {
            return GetAxes()[3];
        }

        public AnalogStick GetAxis4()
        {
            return GetAxes()[4];
        }

        public AnalogStick GetAxis5()
        {
            return GetAxes()[5];
        }

        public IList<AnalogStick> GetAxes()
        {
            // Returns the backing array itself typed as IList. Its length stays six: Add or Remove
            // throw NotSupportedException, and assigning an item replaces the set's own stick.
            return sticks;
        }
    }

    public struct ColorLerp
    {
        public Color Current;
        public Color From;
        public Color To;
        public int Duration;

        /// <summary>
        /// Elapsed counts Advance steps since StartLerp. InvDuration caches 1/Duration so each step
        /// multiplies instead of dividing.
        /// </summary>
        public int Elapsed;
        public float InvDuration;

        public void SetImmediate(Color color)
        {
            Current = color;
            Duration = 0;
            Elapsed = 0;
            // With Duration at 0, Advance's Elapsed < Duration check fails, so Current holds this
            // colour.
            InvDuration = 0f;


        }

        public void StartLerp(Color target, int duration)
        {
            // Starts from whatever colour is current, so a lerp begun mid-way carries on from the
            // visible colour without a jump.
            From = Current;
            To = target;
            Elapsed = 0;
            Duration = duration;
            // For a duration of zero or less, InvDuration keeps its old value, but Advance then
            // does nothing because Elapsed 0 is not below Duration.
            if (Duration > 0)
            {
                InvDuration = 1.0f / Duration;
            }
        }

        public void Advance()
        {
            if (Elapsed < Duration)
            {
                Elapsed++;
                // Example: Duration 4 gives InvDuration 0.25, and the fourth call uses amount 1.0
                // and lands exactly on To. Later calls stop at the Elapsed < Duration check.
                Current = Color.Lerp(From, To, InvDuration * Elapsed);
            }
        }
    }

    //ゲームパッドの情報
    public struct PadState
    {
        float leftX;
        float leftY;
        float rightX;
        float rightY;
        float leftTrigger;
        float rightTrigger;

        int playerIndex;

        private GamePadDPad dpad;

        private bool connected;

        public PadState(bool pluggedIn, Single leftStickX, Single leftStickY,
            Single rightStickX, Single rightStickY, Single leftTriggerValue, Single rightTriggerValue, Int32 playerNumber, GamePadDPad dpadState)
        {
            connected = pluggedIn;
            leftX = leftStickX;
            leftY = leftStickY;
            rightX = rightStickX;
            rightY = rightStickY;
            leftTrigger = leftTriggerValue;
            rightTrigger = rightTriggerValue;
            playerIndex = playerNumber;
            dpad = dpadState;
        }

        public bool IsConnected()
        {
            return connected;
        }

        public float GetLeftX()
        {
            return leftX;
        }

        public float GetLeftY()
        {
            return leftY;
        }

        public float GetRightX()
        {
            return rightX;
        }

        public float GetRightY()
        {
            return rightY;
        }

        public float GetLeftTrigger()
        {
            return leftTrigger;
        }

        public float GetRightTrigger()
        {
            return rightTrigger;
        }

        public float GetAxisValue(InputButton axis)
        {
            // Maps each InputButton to the axis in the same place in the constructor's argument
            // order. Any other value throws.
            switch (axis)
            {
                case InputButton.LeftStickX:
                    return leftX;
                case InputButton.LeftStickY:
                    return leftY;
                case InputButton.RightStickX:
                    return rightX;
                case InputButton.RightStickY:
                    return rightY;
                case InputButton.Triggers:
                    // InputButton.Triggers returns the left trigger value only.
                    return leftTrigger;
                case InputButton.RightTrigger:
                    return rightTrigger;
                default:
                    throw new InvalidOperationException(StringResolver.DecodeString(1182607501));
            }
        }

        public int GetPlayerIndex()
        {
            return playerIndex;
        }

        public GamePadDPad GetDPad()
        {
            return dpad;
        }
    }
