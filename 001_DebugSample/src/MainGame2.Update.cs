using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using SELSALOR;
using REVOLVER360REACTOR_Trial;
using CustomModelAnimation;
using DebugSample;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Nuclex.Input;
using Pipeline;
using SkinnedModel;
using SpriteSheetRuntime;

public sealed partial class MainGame2
{
	/// <summary>
	/// There is no Guide on this platform, so it is never shown.
	/// </summary>
	public static bool GuideVisible = false;

	public static bool SaveEnabled = true;

	/// <summary>
	/// Stays true when no save file was found at start; LoadSaveFile clears it.
	/// </summary>
	public static bool IsAlreadyNewPlayer = true;

	/// <summary>
	/// Set by the first failed score-list read, after which ReadScoreList gives up at once.
	/// </summary>
	public static bool ScoreLoadFailed = false;

	public static string TimeStamp = string.Empty;

	/// <summary>
	/// Game time of the current update, the step the skinned animation players advance by.
	/// </summary>
	public static TimeSpan FrameTime = TimeSpan.Zero;

	private static ExceptionType renderException;

	private static int renderExceptionFrames = 0;

	private static int bloomPreset = 0;

	/// <summary>
	/// The key that stands for each pad button number, the numbering of the config buttons and of
	/// InputBindings' button map. With the default config Z confirms, X cancels and Escape pauses.
	/// </summary>
	private static readonly Keys[] buttonKeys = new Keys[]
	{
		Keys.C,
		Keys.X,
		Keys.Z,
		Keys.V,
		Keys.A,
		Keys.S,
		Keys.Back,
		Keys.Enter,
		Keys.Q,
		Keys.Escape,
		Keys.W,
		Keys.D
	};

	public static int TodayDay
	{
		get
		{
			return MainGame2.StartDayOfYear;
		}
	}

	/// <summary>
	/// Frames played on the current stage (StageFrames).
	/// </summary>
	public static int FrameCount
	{
		get
		{
			return MainGame2.StageFrames;
		}
	}

	/// <summary>
	/// Updates since the content was loaded (UpdateCount).
	/// </summary>
	public static int Tick
	{
		get
		{
			return MainGame2.UpdateCount;
		}
	}

	/// <summary>
	/// The finished 1280x720 frame, which screenshots are taken from.
	/// </summary>
	public static RenderTarget2D ScreenTarget
	{
		get
		{
			return MainGame2.RenderTarget;
		}
	}

	public static MainGame2.InputState Input
	{
		get
		{
			return MainGame2.DeviceInput;
		}
	}

	public static MainGame2.ButtonHoldState KeyUp
	{
		get
		{
			return MainGame2.UpInput;
		}
	}

	public static MainGame2.ButtonHoldState KeyDown
	{
		get
		{
			return MainGame2.DownInput;
		}
	}

	public static MainGame2.ButtonHoldState KeyLeft
	{
		get
		{
			return MainGame2.LeftInput;
		}
	}

	public static MainGame2.ButtonHoldState KeyRight
	{
		get
		{
			return MainGame2.RightInput;
		}
	}

	/// <summary>
	/// Shows the kind of a failure for the given number of frames (see DrawRenderException).
	/// </summary>
	public static void SetRenderDataException(ExceptionType type, int frames = 120)
	{
		MainGame2.renderException = type;
		MainGame2.renderExceptionFrames = frames;
	}

	/// <summary>
	/// Score-list file names are built from this key, so characters a file name cannot hold are
	/// replaced.
	/// </summary>
	public static string ToFileKey(string kind)
	{
		StringBuilder key = new StringBuilder(kind);
		foreach (char invalid in Path.GetInvalidFileNameChars())
		{
			key.Replace(invalid, '_');
		}
		return key.ToString();
	}

	/// <summary>
	/// A random offset inside a box of the given size centred on zero.
	/// </summary>
	public static Vector3 RandomInBox(float spread)
	{
		float x = ((float)MainGame2.Rng.NextDouble() - 0.5f) * spread;
		float y = ((float)MainGame2.Rng.NextDouble() - 0.5f) * spread;
		float z = ((float)MainGame2.Rng.NextDouble() - 0.5f) * spread;
		return new Vector3(x, y, z);
	}

	/// <summary>
	/// A random value in [0, 1) from the xorshift generator, so sound choices do not use up the
	/// gameplay generator Rng.
	/// </summary>
	public static float SoundRandom()
	{
		return MainGame2.XorShiftRng.Next(0, 10000) * 0.0001f;
	}

	/// <summary>
	/// Steps through the bloom presets in TuningEntry.Entries, wrapping at both ends.
	/// </summary>
	public static void StepBloomPreset(int step)
	{
		MainGame2.bloomPreset += step;
		if (MainGame2.bloomPreset >= TuningEntry.Entries.Length)
		{
			MainGame2.bloomPreset = 0;
		}
		if (MainGame2.bloomPreset < 0)
		{
			MainGame2.bloomPreset = TuningEntry.Entries.Length - 1;
		}
		MainGame2.PostProcessing.SetSettings(TuningEntry.Entries[MainGame2.bloomPreset]);
	}

	/// <summary>
	/// Screen size from RESOLUTION, all 16:9. ScreenScale is the size against the 1280x720 the
	/// game is laid out for.
	/// </summary>
	private static void ApplyResolution()
	{
		switch (MainGame2.GameConfig.config.RESOLUTION)
		{
		case 0:
			MainGame2.ScreenWidth = 640;
			break;
		case 1:
			MainGame2.ScreenWidth = 800;
			break;
		case 2:
			MainGame2.ScreenWidth = 960;
			break;
		case 3:
			MainGame2.ScreenWidth = 1024;
			break;
		case 5:
			MainGame2.ScreenWidth = 1600;
			break;
		case 6:
			MainGame2.ScreenWidth = 1920;
			break;
		default:
			MainGame2.ScreenWidth = 1280;
			break;
		}
		MainGame2.ScreenHeight = MainGame2.ScreenWidth * 9 / 16;
		MainGame2.ScreenScale = ScreenWidth / 1280f;
	}

	/// <summary>
	/// Input settings from the config: the device to read, whether the stick also works the
	/// digital directions, and the stick dead zone (ANALOGASOBI is a percentage).
	/// </summary>
	private static void ApplyInputSettings()
	{
		MainGame2.DeviceInput.DeviceType = (MainGame2.InputDeviceType)MainGame2.GameConfig.config.INPUTTYPE;
		MainGame2.DeviceInput.StickAsDirections = MainGame2.GameConfig.config.USEANALOGKEY;
		MainGame2.DeviceInput.StickDeadZone = GameConfig.config.ANALOGASOBI * 0.01f;
	}

	/// <summary>
	/// Update check. It would list the files of a newer version in UpdateFiles (UpdateFileCount of them); there is no
	/// update server for this build, so it finds none, as when the server cannot be reached, and
	/// the constructor goes on without updating.
	/// </summary>
	private static void CheckForUpdate()
	{
		MainGame2.UpdateFileCount = 0;
		MainGame2.UpdateAvailable = MainGame2.UpdateFileCount > 0;
	}

	/// <summary>
	/// Fetches the files CheckForUpdate listed. Nothing can be fetched here, so UpdateReady stays false.
	/// </summary>
	private static void DownloadUpdate()
	{
		MainGame2.UpdateReady = false;
	}

	/// <summary>
	/// With an update ready the game quits at once (ExitForUpdate) so that it can be installed.
	/// </summary>
	private void QuitIfUpdateReady()
	{
		if (MainGame2.UpdateReady)
		{
			MainGame2.ExitForUpdate = true;
		}
	}

	/// <summary>
	/// Texture filtering from TEXQUALITY for the scene samplers: 2 anisotropic, 1 linear, 0 point.
	/// The sampler states are set here, before any device uses them.
	/// </summary>
	private static void ApplyTextureQuality()
	{
		TextureFilter filter = TextureFilter.Anisotropic;
		if (MainGame2.GameConfig.config.TEXQUALITY == 1)
		{
			filter = TextureFilter.Linear;
		}
		if (MainGame2.GameConfig.config.TEXQUALITY == 0)
		{
			filter = TextureFilter.Point;
		}
		MainGame2.SharpMipSamplerState.Filter = filter;
		MainGame2.DefaultMipSamplerState.Filter = filter;
	}

	/// <summary>
	/// Desktop composition on or off (DWM_EC_ENABLECOMPOSITION is DwmEcEnableComposition, DISABLE is DwmEcDisableComposition). Without
	/// dwmapi there is no composition to switch, and nothing is done.
	/// </summary>
	private void SetDesktopComposition(bool enable)
	{
		try
		{
			MainGame2.DwmEnableComposition(enable ? this.DwmEcEnableComposition : this.DwmEcDisableComposition);
		}
		catch (DllNotFoundException)
		{
		}
		catch (EntryPointNotFoundException)
		{
		}
	}

	/// <summary>
	/// Display settings that need the device: full screen and multi-sampling. The camera projects
	/// with the device's viewport.
	/// </summary>
	private static void ApplyDisplaySettings()
	{
		MainGame2.GraphicsManager.IsFullScreen = MainGame2.GameConfig.config.FULLSCREEN;
		MainGame2.GraphicsManager.PreferMultiSampling = MainGame2.MsaaSamples > 0;
		MainGame2.GraphicsManager.ApplyChanges();
		MainGame2.Camera.Viewport = MainGame2.GraphicsManager.GraphicsDevice.Viewport;
	}

	/// <summary>
	/// Window procedure of the game window; every message goes on to the procedure it replaced.
	/// </summary>
	private static IntPtr WindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
	{
		return MainGame2.CallWindowProc(MainGame2.PreviousWindowProc, hWnd, msg, wParam, lParam);
	}

	/// <summary>
	/// The scene effects and the audio. The art these draws use has no asset names here, so it is
	/// made blank in CreateDeviceResources at the sizes its callers draw with.
	/// </summary>
	private static void LoadEffectsAndAudio()
	{
		ContentManager content = MainGame2.ContentManager;
		MainGame2.ScreenFxEffect = content.Load<Effect>("amj");
		MainGame2.PlayerEffect = content.Load<Effect>("amk");
		MainGame2.aml = content.Load<Effect>("aml");
		MainGame2.amm = content.Load<Effect>("amm");
		MainGame2.Audio.LoadAudio(content);
	}

	/// <summary>
	/// Objects made on the device: WhitePixel, the glow textures, the sprite sheet SpriteAtlas, the
	/// debug sphere and the render targets; then the content of the screens, the stages and the
	/// effects.
	/// </summary>
	private static void CreateDeviceResources()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		MainGame2.WhitePixel = new Texture2D(device, 1, 1);
		MainGame2.WhitePixel.SetData<Color>(new Color[] { Color.White });
		MainGame2.SoftGlowTexture = new Texture2D(device, 128, 128);
		MainGame2.OrbTexture = new Texture2D(device, 128, 128);
		MainGame2.RingSegmentTexture = new Texture2D(device, 128, 32);
		MainGame2.GaugeBarTexture = new Texture2D(device, 64, 16);
		MainGame2.ahg = new Texture2D(device, 256, 256);
		MainGame2.ahh = new Texture2D(device, 256, 256);
		MainGame2.aho = new Texture2D(device, 256, 256);
		// Cells 0, 1, 15, 16, 19 and 20 are drawn about the origins their callers give (shots,
		// streaks, lock-on ring); 2 to 4 are bullets drawn about their centre; the rest are unused.
		List<Rectangle> cells = new List<Rectangle>();
		cells.Add(new Rectangle(0, 0, 128, 16));
		cells.Add(new Rectangle(128, 0, 256, 64));
		for (int i = 2; i < 15; i++)
		{
			cells.Add(new Rectangle((i - 2) * 64, 64, 64, 64));
		}
		cells.Add(new Rectangle(0, 128, 256, 32));
		cells.Add(new Rectangle(256, 128, 256, 32));
		cells.Add(new Rectangle(512, 128, 64, 64));
		cells.Add(new Rectangle(576, 128, 64, 64));
		cells.Add(new Rectangle(640, 128, 256, 64));
		cells.Add(new Rectangle(0, 192, 256, 256));
		MainGame2.SpriteAtlas = new SpriteSheet(new Texture2D(device, 1024, 512), cells);
		MainGame2.DebugSphere = new SphereMesh(device);
		MainGame2.CreateSceneTargets();
		MainGame2.LoadScreenContent();
		MainGame2.LoadStageContent();
		MainGame2.LoadEffectContent();
	}

	/// <summary>
	/// All scene targets are screen sized. SceneTarget, MainPassTarget and FirstPassTarget get a depth buffer because the scene
	/// is drawn into them; SceneTarget keeps its contents because the post-processing reads it back.
	/// </summary>
	private static void CreateSceneTargets()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		int width = MainGame2.ScreenWidth;
		int height = MainGame2.ScreenHeight;
		MainGame2.SceneTarget = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.Depth24, MainGame2.MsaaSamples, RenderTargetUsage.PreserveContents);
		MainGame2.MainPassTarget = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.Depth24, MainGame2.MsaaSamples, RenderTargetUsage.DiscardContents);
		MainGame2.FirstPassTarget = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.Depth24);
		MainGame2.agd = new RenderTarget2D(device, width, height);
		MainGame2.age = new RenderTarget2D(device, width, height);
		MainGame2.afy = new RenderTarget2D(device, width, height);
		MainGame2.afz = new RenderTarget2D(device, width, height);
	}

	/// <summary>
	/// DeviceResetting: the render targets are let go (UnloadContent disposes them).
	/// </summary>
	private void OnDeviceResetting(object sender, EventArgs e)
	{
		this.UnloadContent();
	}

	/// <summary>
	/// DeviceReset: the render targets are made again for the new device.
	/// </summary>
	private void OnDeviceReset(object sender, EventArgs e)
	{
		MainGame2.CreateSceneTargets();
	}

	/// <summary>
	/// Exiting: save data and config are written, and desktop composition is turned back on if
	/// the game turned it off.
	/// </summary>
	private void HandleExiting(object sender, EventArgs e)
	{
		MainGame2.GameConfig.SaveAndFlush();
		if (MainGame2.GameConfig.config.DISABLEAERO)
		{
			this.SetDesktopComposition(true);
		}
	}

	/// <summary>
	/// One update pass: counters, input (F12 asks for a screenshot, which the screen component
	/// takes at the end of its Draw), the launch into the logo, pausing, the stage while it is
	/// played, the lighting, the achievements, the audio, then the components.
	/// </summary>
	private void RunUpdatePass(GameTime gameTime)
	{
		MainGame2.CurrentGameTime = gameTime;
		MainGame2.FrameTime = gameTime.ElapsedGameTime;
		MainGame2.UpdateCount++;
		MainGame2.ReadFrameInput();
		if (MainGame2.DeviceInput.CurrentKeyboard.IsKeyDown(Keys.F12) && !MainGame2.DeviceInput.PreviousKeyboard.IsKeyDown(Keys.F12))
		{
			MainGame2.ScreenshotRequested = true;
		}
		if (MainGame2.UpdateCount == 1 && MainGame2.CurrentPhase == GameScene.LAUNCH)
		{
			MainGame2.ScreenComponent.LogoActive = true;
			MainGame2.ChangePhase(GameScene.DEVLOGO);
		}
		MainGame2.UpdatePlay();
		if (MainGame2.LightSettings.RebuildFrames > 0)
		{
			MainGame2.LightSettings.RebuildFrames--;
			MainGame2.LightSettings.RebuildDerivedValues();
		}
		MainGame2.Achievements.CheckProgress();
		if (MainGame2.renderExceptionFrames > 0)
		{
			MainGame2.renderExceptionFrames--;
		}
		if (MainGame2.Audio.IsInitialized)
		{
			MainGame2.Audio.UpdateAudio();
		}
		base.Update(gameTime);
	}

	/// <summary>
	/// Play's part of an update pass: in play the pause button pauses, and the pause menu's resume
	/// request resumes; while not paused the stage runs one frame.
	/// </summary>
	public static void UpdatePlay()
	{
		if (MainGame2.CurrentPhase == GameScene.INGAME)
		{
			if (MainGame2.IsPaused)
			{
				if (MainGame2.Session.ResumeRequested)
				{
					MainGame2.Session.ResumeRequested = false;
					MainGame2.IsPaused = false;
				}
			}
			else if (MainGame2.PauseInput.IsPressed && !MainGame2.InputBlocked)
			{
				MainGame2.IsPaused = true;
				MainGame2.PhaseTicks = 0;
			}
		}
		if (MainGame2.CurrentPhase == GameScene.INGAME && !MainGame2.IsPaused)
		{
			MainGame2.InGameFrames++;
			MainGame2.StageFrames++;
			MainGame2.Camera.UpdateShake();
			MainGame2.UpdateStage();
		}
	}

	/// <summary>
	/// Reads the pad (as INPUTTYPE says) and the keyboard for this pass. PadInput gets the raw pad
	/// (held-frame counts, triggers, sticks) and UpInput..RevolveRightInput the game buttons: up, down, left, right,
	/// OK, cancel, pause, shot, laser, overdrive, revolve left, revolve right.
	/// </summary>
	private static void ReadFrameInput()
	{
		MainGame2.InputState input = MainGame2.DeviceInput;
		input.PreviousPad = input.CurrentPad;
		input.PreviousKeyboard = input.CurrentKeyboard;
		input.CurrentKeyboard = MainGame2.InputManager.KeyboardState;
		input.CurrentPad = default(GamePadState);
		switch (input.DeviceType)
		{
		case MainGame2.InputDeviceType.XINPUT:
			input.CurrentPad = MainGame2.InputManager.GetGamePadState(input.PlayerIndex);
			break;
		case MainGame2.InputDeviceType.WIN32API:
		case MainGame2.InputDeviceType.DXINPUT:
			try
			{
				input.CurrentPad = JoystickInput.GetGamePadState(input.JoystickIndex);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
			break;
		}
		GamePadState pad = input.CurrentPad;
		Vector2 leftStick = pad.ThumbSticks.Left;
		if (leftStick.Length() < input.StickDeadZone)
		{
			leftStick = Vector2.Zero;
		}
		Vector2 rightStick = pad.ThumbSticks.Right;
		if (rightStick.Length() < input.StickDeadZone)
		{
			rightStick = Vector2.Zero;
		}
		bool hat = MainGame2.GameConfig.config.USEHATSWITCH;
		bool up = input.CurrentKeyboard.IsKeyDown(Keys.Up) || (hat && pad.DPad.Up == ButtonState.Pressed);
		bool down = input.CurrentKeyboard.IsKeyDown(Keys.Down) || (hat && pad.DPad.Down == ButtonState.Pressed);
		bool left = input.CurrentKeyboard.IsKeyDown(Keys.Left) || (hat && pad.DPad.Left == ButtonState.Pressed);
		bool right = input.CurrentKeyboard.IsKeyDown(Keys.Right) || (hat && pad.DPad.Right == ButtonState.Pressed);
		MainGame2.PreviousPadInput = MainGame2.PadInput;
		MainGame2.PadInput.Button0Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button0Frames, MainGame2.IsGameButtonDown(0));
		MainGame2.PadInput.Button1Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button1Frames, MainGame2.IsGameButtonDown(1));
		MainGame2.PadInput.Button2Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button2Frames, MainGame2.IsGameButtonDown(2));
		MainGame2.PadInput.Button3Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button3Frames, MainGame2.IsGameButtonDown(3));
		MainGame2.PadInput.UpFrames = MainGame2.CountHeldFrames(MainGame2.PadInput.UpFrames, up);
		MainGame2.PadInput.DownFrames = MainGame2.CountHeldFrames(MainGame2.PadInput.DownFrames, down);
		MainGame2.PadInput.RightFrames = MainGame2.CountHeldFrames(MainGame2.PadInput.RightFrames, right);
		MainGame2.PadInput.LeftFrames = MainGame2.CountHeldFrames(MainGame2.PadInput.LeftFrames, left);
		MainGame2.PadInput.Button4Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button4Frames, MainGame2.IsGameButtonDown(4));
		MainGame2.PadInput.Button5Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button5Frames, MainGame2.IsGameButtonDown(5));
		MainGame2.PadInput.LeftTriggerFrames = MainGame2.CountHeldFrames(MainGame2.PadInput.LeftTriggerFrames, pad.Triggers.Left > 0.5f);
		MainGame2.PadInput.RightTriggerFrames = MainGame2.CountHeldFrames(MainGame2.PadInput.RightTriggerFrames, pad.Triggers.Right > 0.5f);
		MainGame2.PadInput.Button6Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button6Frames, MainGame2.IsGameButtonDown(6));
		MainGame2.PadInput.Button7Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button7Frames, MainGame2.IsGameButtonDown(7));
		MainGame2.PadInput.Button8Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button8Frames, MainGame2.IsGameButtonDown(8));
		MainGame2.PadInput.Button9Frames = MainGame2.CountHeldFrames(MainGame2.PadInput.Button9Frames, MainGame2.IsGameButtonDown(9));
		MainGame2.PadInput.LeftTrigger = pad.Triggers.Left;
		MainGame2.PadInput.RightTrigger = pad.Triggers.Right;
		MainGame2.PadInput.LeftStick = leftStick;
		MainGame2.PadInput.RightStick = rightStick;
		// With USEANALOGKEY the stick, pushed past half way, also works the game's directions.
		bool stick = input.StickAsDirections;
		MainGame2.StepHoldState(ref MainGame2.UpInput, up || (stick && leftStick.Y > 0.5f));
		MainGame2.StepHoldState(ref MainGame2.DownInput, down || (stick && leftStick.Y < -0.5f));
		MainGame2.StepHoldState(ref MainGame2.LeftInput, left || (stick && leftStick.X < -0.5f));
		MainGame2.StepHoldState(ref MainGame2.RightInput, right || (stick && leftStick.X > 0.5f));
		MainGame2.StepHoldState(ref MainGame2.OkInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.OKBUTTON));
		MainGame2.StepHoldState(ref MainGame2.CancelInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.CANCELBUTTON));
		MainGame2.StepHoldState(ref MainGame2.PauseInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.PAUSEBUTTON));
		MainGame2.StepHoldState(ref MainGame2.ShotInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.SHOTBUTTON));
		MainGame2.StepHoldState(ref MainGame2.LaserInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.LASERBUTTON));
		MainGame2.StepHoldState(ref MainGame2.OverdriveInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.OVERDRIVEBUTTON));
		MainGame2.StepHoldState(ref MainGame2.RevolveLeftInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.REVOLVELBUTTON));
		MainGame2.StepHoldState(ref MainGame2.RevolveRightInput, MainGame2.IsGameButtonDown(MainGame2.GameConfig.config.REVOLVERBUTTON));
		if (input.IgnoreUntilRelease && !MainGame2.AnyGameInputHeld())
		{
			input.IgnoreUntilRelease = false;
		}
	}

	/// <summary>
	/// Pad button number n (InputBindings' map) or the key that stands for it.
	/// </summary>
	private static bool IsGameButtonDown(int number)
	{
		bool padDown = MainGame2.DeviceInput.CurrentPad.IsButtonDown(InputBindings.Instance.GetButtonMap()[number]);
		bool keyDown = number < MainGame2.buttonKeys.Length && MainGame2.DeviceInput.CurrentKeyboard.IsKeyDown(MainGame2.buttonKeys[number]);
		return padDown || keyDown;
	}

	/// <summary>
	/// Frames a button has been held: 1 on the first frame, 0 once released.
	/// </summary>
	private static int CountHeldFrames(int count, bool down)
	{
		if (down)
		{
			return count + 1;
		}
		return 0;
	}

	private static void StepHoldState(ref MainGame2.ButtonHoldState state, bool down)
	{
		if (down)
		{
			state.Press();
		}
		else
		{
			state.Release();
		}
	}

	private static bool AnyGameInputHeld()
	{
		return MainGame2.DeviceInput.CurrentKeyboard.GetPressedKeys().Length > 0 || MainGame2.UpInput.Count > 0 || MainGame2.DownInput.Count > 0 || MainGame2.LeftInput.Count > 0 || MainGame2.RightInput.Count > 0 || MainGame2.OkInput.Count > 0 || MainGame2.CancelInput.Count > 0 || MainGame2.PauseInput.Count > 0 || MainGame2.ShotInput.Count > 0 || MainGame2.LaserInput.Count > 0 || MainGame2.OverdriveInput.Count > 0 || MainGame2.RevolveLeftInput.Count > 0 || MainGame2.RevolveRightInput.Count > 0;
	}

	/// <summary>
	/// Outside play: the kind of the last failure set by SetRenderDataException, while its frames
	/// last.
	/// </summary>
	private static void DrawRenderException()
	{
		if (MainGame2.renderExceptionFrames > 0)
		{
			MainGame2.SpriteBatch.Begin();
			MainGame2.SpriteBatch.DrawString(MainGame2.FontSmall, MainGame2.renderException.ToString(), new Vector2(20f, 20f) * MainGame2.ScreenScale, Color.White);
			MainGame2.SpriteBatch.End();
		}
	}

	/// <summary>
	/// Additive pass: the effect beams, billboards that face the camera.
	/// </summary>
	private static void DrawBeams()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		BlendState blendState = device.BlendState;
		DepthStencilState depthStencilState = device.DepthStencilState;
		RasterizerState rasterizerState = device.RasterizerState;
		MainGame2.BasicEffect.View = MainGame2.ViewMatrix;
		MainGame2.BasicEffect.Projection = MainGame2.FarProjection;
		MainGame2.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, null, MainGame2.DepthReadOnlyState, MainGame2.CullNoneState, MainGame2.BasicEffect);
		for (int i = 0; i < MainGame2.Effects.Beams.Length; i++)
		{
			if (MainGame2.Effects.Beams[i].lifetime > 0)
			{
				MainGame2.BasicEffect.World = MainGame2.Effects.Beams[i].billboard;
				MainGame2.SpriteBatch.Draw(MainGame2.SoftGlowTexture, Vector2.Zero, new Rectangle(0, 0, 128, 128), Color.White, 0f, new Vector2(64f, 64f), MainGame2.Effects.Beams[i].scale * 0.05f, SpriteEffects.None, 0f);
			}
		}
		MainGame2.SpriteBatch.End();
		device.BlendState = blendState;
		device.DepthStencilState = depthStencilState;
		device.RasterizerState = rasterizerState;
	}

	/// <summary>
	/// Additive pass: the trails of the player's homing shots. Their curve points are in screen
	/// coordinates; the glow shrinks towards the tail.
	/// </summary>
	private static void DrawHomingTrails()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		BlendState blendState = device.BlendState;
		DepthStencilState depthStencilState = device.DepthStencilState;
		RasterizerState rasterizerState = device.RasterizerState;
		MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
		for (int i = 0; i < 40; i++)
		{
			if (MainGame2.PlayerCraft.projectiles[i].Life > 0)
			{
				for (int j = 0; j < 16; j++)
				{
					Vector3 point = MainGame2.PlayerCraft.projectiles[i].CurvePoints[j];
					float size = (1f - j / 16f) * 0.2f * MainGame2.ScreenScale;
					MainGame2.SpriteBatch.Draw(MainGame2.SoftGlowTexture, new Vector2(point.X, point.Y), new Rectangle(0, 0, 128, 128), Color.White * 0.6f, 0f, new Vector2(64f, 64f), size, SpriteEffects.None, 0f);
				}
			}
		}
		MainGame2.SpriteBatch.End();
		device.BlendState = blendState;
		device.DepthStencilState = depthStencilState;
		device.RasterizerState = rasterizerState;
	}

	/// <summary>
	/// Last additive pass: a glow on each locked-on part of the active actors (Bones[i].Direction
	/// holds its screen position).
	/// </summary>
	private static void DrawLockOnGlows()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		BlendState blendState = device.BlendState;
		DepthStencilState depthStencilState = device.DepthStencilState;
		RasterizerState rasterizerState = device.RasterizerState;
		MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
		for (int i = 0; i < MainGame2.EnemyRig.Particles.Length; i++)
		{
			CharacterState actor = MainGame2.EnemyRig.Particles[i];
			if (actor.Clock.Phase > 0)
			{
				for (int j = 0; j < actor.Bones.Length; j++)
				{
					if (actor.Bones[j].IsLocked)
					{
						MainGame2.SpriteBatch.Draw(MainGame2.OrbTexture, new Vector2(actor.Bones[j].Direction.X, actor.Bones[j].Direction.Y), new Rectangle(0, 0, 128, 128), Color.White * 0.5f, 0f, new Vector2(64f, 64f), 0.4f * MainGame2.ScreenScale, SpriteEffects.None, 0f);
					}
				}
			}
		}
		MainGame2.SpriteBatch.End();
		device.BlendState = blendState;
		device.DepthStencilState = depthStencilState;
		device.RasterizerState = rasterizerState;
	}

	/// <summary>
	/// Debug overlay: the corner quads of the player's shots, which SegmentPool fills only in
	/// debug mode.
	/// </summary>
	private static void DrawShotQuads()
	{
		for (int i = 0; i < MainGame2.PlayerShots.segments.Length; i++)
		{
			if (MainGame2.PlayerShots.segments[i].active > 0)
			{
				MainGame2.DebugLines.DrawQuad(MainGame2.PlayerShots.segments[i].CornerA, MainGame2.PlayerShots.segments[i].CornerB, MainGame2.PlayerShots.segments[i].CornerC, MainGame2.PlayerShots.segments[i].CornerD);
			}
		}
	}

	/// <summary>
	/// The collision spheres of the player craft while ShowCollision is set (in phase 0
	/// AnimatedModel.Draw draws them itself).
	/// </summary>
	private static void DrawPlayerSpheres()
	{
		if (MainGame2.ShowCollision && MainGame2.CurrentPhase != GameScene.LAUNCH && MainGame2.PlayerCraft.bossModel != null)
		{
			MainGame2.PlayerCraft.bossModel.DrawSpheres(MainGame2.ViewMatrix, MainGame2.FarProjection);
		}
	}

	/// <summary>
	/// The frame in phase 0, where no scene is played: a grey screen with the editing grid.
	/// </summary>
	private static void DrawGridScreen()
	{
		MainGame2.GraphicsManager.GraphicsDevice.SetRenderTarget(MainGame2.SceneTarget);
		MainGame2.GraphicsManager.GraphicsDevice.Clear(Color.Gray);
		MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
		MainGame2.DebugLines.DrawSecondaryGrid();
	}

	/// <summary>
	/// Debug statistics, one number a line: updates, stage frames, the four debris pools, the
	/// effect particles and debris.
	/// </summary>
	private static void DrawDebugStats()
	{
		int[] values = new int[]
		{
			MainGame2.UpdateCount,
			MainGame2.StageFrames,
			MainGame2.BulletDebris.ActiveCount,
			MainGame2.FixedViewBulletDebris.ActiveCount,
			MainGame2.EnemyDebris.ActiveCount,
			MainGame2.FixedViewEnemyDebris.ActiveCount,
			MainGame2.Effects.ParticleCount,
			MainGame2.Effects.DebrisCount
		};
		MainGame2.SpriteBatch.Begin();
		Vector2 position = new Vector2(20f, 60f) * MainGame2.ScreenScale;
		for (int i = 0; i < values.Length; i++)
		{
			MainGame2.SpriteBatch.DrawString(MainGame2.FontSmall, values[i].ToString(), position, Color.White);
			position.Y += FontSmall.LineSpacing;
		}
		MainGame2.SpriteBatch.End();
	}
}
