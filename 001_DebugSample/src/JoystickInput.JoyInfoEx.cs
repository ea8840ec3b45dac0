using System;
using Microsoft.Xna.Framework.Input;

public sealed partial class JoystickInput
{
	private partial struct JoyInfoEx {
		/// <summary>
		/// Turns the point-of-view hat into a d-pad. Pov is in hundredths of a degree clockwise
		/// from up, and 0xFFFF means centred; a diagonal such as 4500 presses two directions.
		/// </summary>
		public GamePadDPad GetIndividualButtons() {
			if( this.Pov == 0xFFFF ) {
				return new GamePadDPad( ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released );
			}
			bool up = this.Pov > 27000 || this.Pov < 9000;
			bool right = this.Pov > 0 && this.Pov < 18000;
			bool down = this.Pov > 9000 && this.Pov < 27000;
			bool left = this.Pov > 18000;
			return new GamePadDPad(
				up ? ButtonState.Pressed : ButtonState.Released,
				down ? ButtonState.Pressed : ButtonState.Released,
				left ? ButtonState.Pressed : ButtonState.Released,
				right ? ButtonState.Pressed : ButtonState.Released
			);
		}
	}
}
