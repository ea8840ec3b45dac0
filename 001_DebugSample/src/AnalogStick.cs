/*
 * Converts a raw 16-bit analog reading into a float. The result is on a 0..1 scale, or on -1..1 in
 * Centered mode, and it is zeroed when its size falls under the dead zone. The dead zone starts
 * from the configured ANALOGASOBI value, read as a percentage.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

    //ゲームパッドのアナログ入力を制御するクラス
    public sealed class AnalogStick
    {
        //アナログスティックの入力形式
        private AnalogMode axisMode;

        //入力を無効とみなすしきい値
        private float deadZone;

        private bool inverted = false;

        public AnalogStick()
        {
            this.SetAxisMode(AnalogMode.Centered);
            // ANALOGASOBI is read as a percentage, so a setting of 20 gives a dead zone of 0.2.
            this.SetDeadZone(MainGame2.GameConfig.config.ANALOGASOBI * 0.01f);
        }

        //アナログスティックの入力形式
        public AnalogMode GetAxisMode()
        {
            return axisMode;
        }

        public void SetAxisMode(AnalogMode value)
        {
            axisMode = value;
        }


        public float GetDeadZone()
        {
            return deadZone;
        }

        public void SetDeadZone(float value)
        {
            deadZone = value;
        }

 
        public bool IsInverted()
        {
            return inverted;
        }

        public void SetInverted(bool value)
        {
            inverted = value;
        }

        internal float ReadAxis(UInt32 rawValue)
        {
            // Scales rawValue onto 0..1; 65535 maps to 1 and anything above it is clamped to 1.
            float axisValue = MathHelper.Clamp(rawValue / 65535.0f, 0f, 1f);

            if (this.GetAxisMode() == AnalogMode.Centered)
            {
                // Spreads 0..1 over -1..1. Raw 32768 gives about 0.500008, which becomes about
                // 0.0000153.
                axisValue = 2f * axisValue - 1.0f;
            }

            // The comparison is strict, so a value equal to the dead zone is kept. With a dead
            // zone of 0.2, 0.15 becomes 0 and -0.25 stays.
            if (Math.Abs(axisValue) < this.GetDeadZone())
            {
                axisValue = 0f;
            }

            return axisValue;
        }

    }
