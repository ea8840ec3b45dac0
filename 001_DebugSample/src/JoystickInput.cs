/*
 * Reads up to 16 joysticks through the winmm joyGetPosEx call and turns the readings into XNA
 * gamepad states. ReadState fills a JoyInfoEx, passes each raw axis through the matching axis of
 * that device's AxisSet, and packs the results into a PadState. ToGamePadState then applies an
 * InputBindings mapping to build sticks, triggers and buttons, using the shared
 * InputBindings.Instance when none is given. GetGamePadState and DescribeState are shortcuts over
 * it. The AxisSet array and the struct size are shared static state, set once by the static
 * constructor.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public sealed partial class JoystickInput 
{
	/// <summary>
	/// One AxisSet per joystick id from 0 to 15. GetStates hands out this same array, not a copy,
	/// so changes made through it reach later ReadState calls.
	/// </summary>
	private static AxisSet[] devices;
	private static uint cbSize;

	[DllImport( "winmm.dll", EntryPoint = "joyGetDevCaps" )]
	internal static extern int JoyGetDevCaps( int uJoyID, ref JoyCaps pjc, int cbjc );

	[DllImport( "winmm.dll", EntryPoint = "joyGetPosEx" )]
	private static extern int JoyGetPosEx( uint uJoyID, ref JoyInfoEx pji );

	static JoystickInput() {
		// Computed once, because joyGetPosEx expects SizeBytes to hold the struct size on every
		// call.
		cbSize = (uint)Marshal.SizeOf( typeof(JoyInfoEx) );
		devices = new AxisSet[16];
		for( int i = 0; i < devices.Length; i++ ) {
			devices[i] = new AxisSet();
		}
	}

	public static IList<AxisSet> GetStates() {
		return devices;
	}

    public static PadState ReadState(int id) {
        // Keeps id inside the 16-entry devices array, so id 16 throws here instead of indexing
        // past the end.
        if( id < 0 || id >= 16 ) {
            throw new ArgumentOutOfRangeException( StringResolver.DecodeString(1182607521) );
        }

        JoyInfoEx ji = new JoyInfoEx();
        ji.SizeBytes = cbSize;
        ji.Flags = 0x000000FF;

        // A zero return counts as connected. Any other return still builds a PadState from
        // whatever the struct holds, but flags it as not connected.
        int result = JoyGetPosEx( (uint)id, ref ji );

        return new PadState(
            result == 0,
            devices[id].GetAxis0().ReadAxis( ji.PosX ),
            devices[id].GetAxis1().ReadAxis( ji.PosY ),
            devices[id].GetAxis2().ReadAxis( ji.PosZ ),
            devices[id].GetAxis3().ReadAxis( ji.PosR ),
            devices[id].GetAxis4().ReadAxis( ji.PosU ),
            devices[id].GetAxis5().ReadAxis( ji.PosV ),
            (int)ji.Buttons,
            ji.GetIndividualButtons()
        );
    }

	public static GamePadState ToGamePadState( int id, InputBindings mask ) {
		PadState state = ReadState( id );
		// A disconnected pad skips all binding work and returns the default state.
		if( !state.IsConnected() ) {
			return default(GamePadState);
		}
		if( mask == null ) {
            mask = InputBindings.Instance;
		}

		Buttons newButtons = 0;
		// Each set bit i of the GetPlayerIndex value adds GetButtonMap()[i] to the buttons, so a
		// value of 5 gives map[0] | map[2]. The map needs an entry for every set bit, and bit 31
		// is tested as 1 << 31.
		for( int iButton = 0; iButton < 32; ++iButton ) {
			int bit = 1 << iButton;
			if( (state.GetPlayerIndex() & bit) != 0 ) {
				newButtons |= mask.GetButtonMap()[iButton];
			}
		}			

		return new GamePadState(
			new GamePadThumbSticks(
				new Vector2( mask.GetPrimary().ComputeValue( ref state ), mask.GetPrimaryInverted().ComputeValue( ref state ) ),
				new Vector2( mask.GetSecondary().ComputeValue( ref state ), mask.GetSecondaryInverted().ComputeValue( ref state ) )
			),
			new GamePadTriggers( mask.GetTertiary().ComputeValue( ref state ), mask.GetTertiaryInverted().ComputeValue( ref state ) ),
			new GamePadButtons( newButtons ),
			state.GetDPad()
		);
	}

	public static GamePadState GetGamePadState( int id ) {
		return ToGamePadState( id, null );
	}
	
	public static string DescribeState( int id ) {
		GamePadState gs = GetGamePadState(id);
		return String.Format(
			StringResolver.DecodeString(1182607541),
			gs.IsConnected,
			gs.ThumbSticks.Left,
			gs.ThumbSticks.Right,
			gs.DPad,
			gs.Triggers,
			gs.Buttons
		);
	}

	public struct JoyCaps {
		public UInt16 ManufacturerId;
		public UInt16 ProductId;

		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
		public String ProductName;
		public UInt32 MinX;
		public UInt32 MaxX;
		public UInt32 MinY;
		public UInt32 MaxY;
		public UInt32 MinZ;
		public UInt32 MaxZ;
		public UInt32 ButtonCount;
		public UInt32 PeriodMin;
		public UInt32 PeriodMax;

		public UInt32 MinR;
		public UInt32 MaxR;
		public UInt32 MinU;
		public UInt32 MaxU;
		public UInt32 MinV;
		public UInt32 MaxV;
		public UInt32 Capabilities;
		public UInt32 MaxAxes;
		public UInt32 AxisCount;

		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 32 )]
		public String RegistryKey;

		[MarshalAs( UnmanagedType.ByValTStr, SizeConst = 260 )]
		public String OemVxdName;
	}

	private partial struct JoyInfoEx {
		public UInt32 SizeBytes;
		public UInt32 Flags;
		public UInt32 PosX;
		public UInt32 PosY;
		public UInt32 PosZ;
		public UInt32 PosR;
		public UInt32 PosU;
		public UInt32 PosV;
		public UInt32 Buttons;
		public UInt32 ButtonNumber;
		public UInt32 Pov;
		public UInt32 Reserved1;
		public UInt32 Reserved2;
	}
}
