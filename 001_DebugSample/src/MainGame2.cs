/*
 * Runs the game's main loop on the XNA Game class and keeps most of the game's shared state in
 * static fields that other classes read and write directly. The constructor applies the loaded
 * configuration and may check for and download an update; unless an update exit is pending, it
 * also builds the graphics manager and the drawing components with fixed draw orders. Initialize
 * fills a fixed random table, hooks the window procedure and calls base.Initialize, which in XNA
 * runs LoadContent; LoadContent creates fonts, instanced object pools, cached number text and
 * menus. Each Update runs one or more game passes, depending on replay speed and debug keys, and
 * Draw renders the scene in up to two passes into render targets before the components draw. The
 * nested types hold run counters, input, lighting colour conversion, a xorshift generator,
 * path-following camera state, an instanced object pool and per-button hold state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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

public sealed partial class MainGame2 : Game
{
	/// <summary>
	/// The order here matters: defaults, then two preset values, then LoadConfig, then the debug
	/// overrides, so in debug mode the debug volumes replace whatever the loaded config held.
	/// Resolution, input, the update check and texture quality are all applied before any graphics
	/// object exists, and the graphics block is skipped entirely when ExitForUpdate is set.
	/// </summary>
	public MainGame2()
	{
		GameConfig.ApplyDefaultConfig();
		GameConfig.config.VIBRATION = 0.5f;
		GameConfig.saveData.camerafx = 1f;
		GameConfig.LoadConfig();
		GameConfig.LoadTwitterToken();
		// LinkToTwitter and ShowTwitterIcon are ints that are only raised to 1 here; a false
		// config flag leaves each at the value it already holds, 0 from its field initialiser.
		if (GameConfig.config.LINKTOTWITTER)
		{
			MainGame2.LinkToTwitter = 1;
		}
		if (GameConfig.config.SHOWTWITTERICON)
		{
			MainGame2.ShowTwitterIcon = 1;
		}
		if (MainGame2.DebugMode)
		{
			GameConfig.config.VOLUME_BGM = MainGame2.DebugBgmVolume;
			GameConfig.config.VOLUME_SE = MainGame2.DebugSeVolume;
			// With DebugVolumeScale at its default of 1 the volumes stay at DebugBgmVolume and DebugSeVolume.
			GameConfig.config.VOLUME_BGM *= MainGame2.DebugVolumeScale;
			GameConfig.config.VOLUME_SE *= MainGame2.DebugVolumeScale;
			// DebugInfoOverlay makes Draw switch on the debug text and the frame rate (ScreenComponent.EnableDebugInfo, EnableFps).
			MainGame2.DebugInfoOverlay = true;
		}
		// FxQuality is FXLEVEL + 1 and multiplies the per-stage spawn counts in GameObjectPool. FXLEVEL
		// 0 gives a factor of 1, FXLEVEL 2 a factor of 3.
		MainGame2.FxQuality = GameConfig.config.FXLEVEL + 1;
		// ApplyResolution runs before ScreenWidth and ScreenHeight are copied into the preferred
		// back-buffer size further down.
		MainGame2.ApplyResolution();
		MainGame2.ApplyInputSettings();
		// UpdateAvailable starts true, so after CheckForUpdate the download and QuitIfUpdateReady
		// run unless the check cleared it.
		if (GameConfig.config.AUTOUPDATE)
		{
			MainGame2.CheckForUpdate();
			if (MainGame2.UpdateAvailable)
			{
				MainGame2.DownloadUpdate();
				this.QuitIfUpdateReady();
			}
		}
		MainGame2.ApplyTextureQuality();
		// When ExitForUpdate is set, no GraphicsDeviceManager or components are created, and LoadContent and
		// Initialize skip their main blocks. The anti-aliasing block below still runs.
		if (!MainGame2.ExitForUpdate)
		{
			// Desktop composition is switched off before the GraphicsDeviceManager is created.
			if (GameConfig.config.DISABLEAERO)
			{
				this.SetDesktopComposition(false);
			}
			// XNA needs the GraphicsDeviceManager made in the game's constructor, while the device
			// itself appears later; that is why the object pools, which need GraphicsDevice, wait
			// for LoadContent.
			MainGame2.GraphicsManager = new GraphicsDeviceManager(this);
			base.Content.RootDirectory = StringResolver.DecodeString(1182621488);
			// ContentManager is a static alias of Content, so code outside this class loads assets
			// through the same manager and shares its cache of loaded assets.
			MainGame2.ContentManager = base.Content;
			MainGame2.GraphicsManager.PreferredBackBufferWidth = MainGame2.ScreenWidth;
			MainGame2.GraphicsManager.PreferredBackBufferHeight = MainGame2.ScreenHeight;
			// IsHighResolutionFullScreen is true only for fullscreen at RESOLUTION 4 or higher.
			if (GameConfig.config.FULLSCREEN && GameConfig.config.RESOLUTION >= 4)
			{
				MainGame2.IsHighResolutionFullScreen = true;
			}
			else
			{
				MainGame2.IsHighResolutionFullScreen = false;
			}
			// With a fixed time step XNA calls Update at its target interval and may call it more
			// than once before a Draw to catch up. The extra passes that Update runs for replays
			// come on top of that.
			MainGame2.GraphicsManager.SynchronizeWithVerticalRetrace = true;
			base.IsFixedTimeStep = true;
			base.IsMouseVisible = true;
			MainGame2.PostProcessing = new PostProcessor(this);
			this.sceneRenderer = new SceneRenderer(this);
			MainGame2.ScreenComponent = new GameScreenComponent(this);
			MainGame2.DebugMenu = new DebugMenuComponent(this);
			// InputManager is built on the game's service container and is added to Components
			// before any other component.
			MainGame2.InputManager = new InputManager(base.Services);
			base.Components.Add(MainGame2.InputManager);
			// Draw order comes from DrawOrder, not from the Add order below. sceneRenderer draws at 900, PostProcessing
			// at 1000, ScreenComponent at 1100. DebugMenu, debugManager and ConsoleComponent all share 1200, so DrawOrder does not set
			// their order among themselves.
			this.sceneRenderer.DrawOrder = 900;
			MainGame2.PostProcessing.DrawOrder = 1000;
			MainGame2.ScreenComponent.DrawOrder = 1100;
			MainGame2.DebugMenu.DrawOrder = 1200;
			base.Components.Add(MainGame2.PostProcessing);
			base.Components.Add(MainGame2.DebugMenu);
			base.Components.Add(this.sceneRenderer);
			base.Components.Add(MainGame2.ScreenComponent);
			this.debugManager = new DebugManager(this);
			this.debugManager.DrawOrder = 1200;
			base.Components.Add(this.debugManager);
			MainGame2.ConsoleComponent = new GameConsole(this);
			MainGame2.ConsoleComponent.DrawOrder = 1200;
			base.Components.Add(MainGame2.ConsoleComponent);
			MainGame2.PostProcessing.Visible = true;
			// CreateLayers receives the component collection after all the components above are
			// added, so any component it adds comes after them.
			MainGame2.EffectLayers.CreateLayers(this, base.Content, base.Components);
		}
		// This block sits outside the ExitForUpdate test and runs on every start. AA 2 gives 4
		// samples and AA 1 gives 2. Any other positive AA still creates MultisampleSetup but
		// leaves MsaaSamples at 0, and AA 0 creates nothing. GameConfig here is the same static
		// field used unqualified above.
		if (MainGame2.GameConfig.config.AA > 0)
		{
			MainGame2.MultisampleSetup = new GraphicsSetup(this);
			if (MainGame2.GameConfig.config.AA == 2)
			{
				MainGame2.MsaaSamples = 4;
			}
			if (MainGame2.GameConfig.config.AA == 1)
			{
				MainGame2.MsaaSamples = 2;
			}
		}
	}

	/// <summary>
	/// Takes DwmEcEnableComposition (1) or DwmEcDisableComposition (0, the readonly field's
	/// default) as its action.
	/// </summary>
	[DllImport("dwmapi.dll")]
	protected static extern uint DwmEnableComposition(uint compositionAction);

	/// <summary>
	/// Hands a message to a given window procedure; its first argument takes a procedure pointer
	/// such as the one kept in PreviousWindowProc.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "CallWindowProc")]
	private static extern IntPtr CallWindowProc(IntPtr previousWindowProc, IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// Initialize calls this with index -4 to install WindowProcHook; the return value is the
	/// procedure it replaces.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
	private static extern int SetWindowLong(IntPtr hWnd, int index, int newLong);

	/// <summary>
	/// Sends a message to a window's procedure and returns that procedure's result once the message
	/// is handled.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "SendMessage")]
	private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// Normally runs the game logic through RunUpdatePass, once or several times, then the model
	/// viewer and the editor once per frame. base.Update, which updates the registered components,
	/// is called directly only in the exit branch. Example: debug mode, no replay, J held. That
	/// gives 20 passes with sound muted, then sound back on for the final pass, 21 in all.
	/// </summary>
	protected override void Update(GameTime gameTime)
	{
		// UpdateCheckpoint is cleared at the start of every Update, before any pass runs.
		MainGame2.UpdateCheckpoint = 0;
		if (!MainGame2.ExitForUpdate)
		{
			// Outside debug mode this block needs a replay that is not paused. A paused replay
			// skips both this block and the IsReplay test below, so SoundEnabled keeps last
			// frame's value. In debug mode the block runs even at ReplaySpeed 0, where passes
			// starts at 0 and only the turbo or the stage skip add any.
			if ((MainGame2.IsReplay && !MainGame2.IsPaused) || MainGame2.DebugMode)
			{
				// Extra update passes grow as 2^ReplaySpeed - 1, and the call to RunUpdatePass after the loop always
				// adds one more. That gives 1, 2, 4, 8 updates per frame for ReplaySpeed = 0, 1, 2, 3.
				int passes = (int)Math.Pow(2.0, ReplaySpeed) - 1;
				if (MainGame2.DebugMode)
				{
					if (MainGame2.DeviceInput.CurrentKeyboard.IsKeyDown(Keys.J) || MainGame2.PadInput.Button5Frames > 0)
					{
						// Debug turbo (J held, or PadInput.Button5Frames above zero) replaces the computed count
						// with 20 extra passes.
						passes = 20;
					}
				}
				// EditorStage is an int cast to LevelId for the comparison, so its default of 1
				// picks whichever stage has the value 1.
				if (MainGame2.DebugMode && (MainGame2.StageFrames < MainGame2.EditorStartFrame) && MainGame2.CurrentStage == (LevelId)MainGame2.EditorStage)
				{
					// Stage skip wins over both earlier counts: 60 extra passes while StageFrames is below
					// EditorStartFrame on the chosen stage.
					passes = 60;
				}
				// Sound is muted only when more than one extra pass runs, so with ReplaySpeed = 1 (one
				// extra pass) sound stays on during fast-forward.
				if (passes > 1)
				{
					MainGame2.Audio.SoundEnabled = false;
				}
				else
				{
					MainGame2.Audio.SoundEnabled = true;
				}
				// Each extra pass also advances ScreenComponent once. The final pass after the
				// loop is not followed by a ScreenComponent.Update here.
				for (int i = 0; i < passes; i++)
				{
					this.RunUpdatePass(gameTime);
					// The tone curve is rebuilt inside every extra pass while StageFrames is 0, not once
					// per frame.
					if (MainGame2.StageFrames == 0)
					{
						MainGame2.DebugMenu.RenderToneCurve();
					}
					MainGame2.ScreenComponent.Update(gameTime);
				}
			}
			// Sound comes back on whenever IsReplay is off, including debug-mode frames that ran the
			// loop with sound muted above.
			if (!MainGame2.IsReplay)
			{
				MainGame2.Audio.SoundEnabled = true;
			}
			// This pass runs on every non-exit frame, whether or not the loop ran.
			// ModelViewer.Update and UpdateEditor follow it once per frame, however many passes
			// ran.
			this.RunUpdatePass(gameTime);
			MainGame2.ModelViewer.Update();
			MainGame2.UpdateEditor(base.Window);
		}
		else
		{
			// Exit asks the framework to close the game; base.Update still runs for this frame.
			base.Exit();
			base.Update(gameTime);
		}
	}

	/// <summary>
	/// XNA calls this from base.Initialize once the graphics device exists. Everything is skipped
	/// when ExitForUpdate is set, so in that case fonts, pools and text tables stay null.
	/// </summary>
	protected override void LoadContent()
	{
		if (!MainGame2.ExitForUpdate)
		{
			MainGame2.SpriteBatch = new SpriteBatch(base.GraphicsDevice);
			MainGame2.UpdateCount = 0;
			// The five fonts load by asset names resolved at run time; a missing asset makes
			// ContentManager.Load throw ContentLoadException here.
			MainGame2.FontRegular = base.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615242));
			MainGame2.FontSmall = base.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615266));
			MainGame2.FontLarge = base.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615284));
			MainGame2.FontMedium = base.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615307));
			MainGame2.FontTitle = base.Content.Load<SpriteFont>(StringResolver.DecodeString(1182615324));
			MainGame2.LoadEffectsAndAudio();
			MainGame2.CreateDeviceResources();
			MainGame2.BasicEffect = new BasicEffect(base.GraphicsDevice);
			MainGame2.BasicEffect.TextureEnabled = true;
			MainGame2.BasicEffect.VertexColorEnabled = true;
			// The pools need a live GraphicsDevice for their instance buffers, so they are built
			// here and not in the constructor. FixedViewBulletDebris shares BulletDebris's model and FixedViewEnemyDebris shares EnemyDebris's. The
			// two in each pair differ only in capacity, type and the fixed-view flag.
			MainGame2.BulletDebris = new GameObjectPool(2200, 1, false);
			// Each pool creates an instance buffer twice its capacity, so BulletDebris (2200) gets
			// room for 4400 instances and FixedViewBulletDebris (1500) for 3000.
			MainGame2.FixedViewBulletDebris = new GameObjectPool(1500, 5, true);
			MainGame2.EnemyDebris = new GameObjectPool(1000, 2, false);
			MainGame2.FixedViewEnemyDebris = new GameObjectPool(1000, 2, true);
			MainGame2.BulletDebris.Model = base.Content.Load<Model>(StringResolver.DecodeString(1182615347));
			// Sharing one Model means each pair also shares that model's mesh-part effects. This
			// works because GameObjectPool.Draw sets the technique, the matrices and the third
			// parameter on every part before each draw, so neither pool relies on what the other
			// left behind.
			MainGame2.FixedViewBulletDebris.Model = MainGame2.BulletDebris.Model;
			MainGame2.EnemyDebris.Model = base.Content.Load<Model>(StringResolver.DecodeString(1182615377));
			MainGame2.FixedViewEnemyDebris.Model = MainGame2.EnemyDebris.Model;
			// The four text tables are built once, so later code can take a ready char array by
			// index. Their sizes set the valid ranges: PaddedNumberText 0 to 10000, NumberText 0
			// to 1000, TwoDigitNumberText 0 to 99, PrefixedNumberText 0 to 1609. An index outside
			// its range throws IndexOutOfRangeException.
			MainGame2.PaddedNumberText = new char[10001][];
			MainGame2.NumberText = new char[1001][];
			MainGame2.TwoDigitNumberText = new char[100][];
			MainGame2.PrefixedNumberText = new char[1610][];
			for (int i = 0; i < 1610; i++)
			{
				// Each entry is the resolved prefix followed by the decimal number, so entry 7 is
				// that prefix followed by "7".
				string entryText = StringResolver.DecodeString(1182624707) + i;
				MainGame2.PrefixedNumberText[i] = entryText.ToCharArray();
			}
			// PaddedNumberText picks one of three prefixes by digit count: below 10, 10 to 99, and
			// 100 to 999. From 1000 on, the number stands alone. Example: 42 gets the second
			// prefix followed by "42", and 10000 is just "10000".
			for (int j = 0; j < 10001; j++)
			{
				if (j < 10)
				{
					string oneDigitText = StringResolver.DecodeString(1182615399) + j;
					MainGame2.PaddedNumberText[j] = oneDigitText.ToCharArray();
				}
				else
				{
					if (j < 100)
					{
						string twoDigitText = StringResolver.DecodeString(1182625560) + j;
						MainGame2.PaddedNumberText[j] = twoDigitText.ToCharArray();
					}
					else
					{
						if (j < 1000)
						{
							string threeDigitText = StringResolver.DecodeString(1182625044) + j;
							MainGame2.PaddedNumberText[j] = threeDigitText.ToCharArray();
						}
						else
						{
							MainGame2.PaddedNumberText[j] = j.ToString().ToCharArray();
						}
					}
				}
			}
			// NumberText holds plain decimal text, with no prefix, for 0 to 1000.
			for (int k = 0; k < 1001; k++)
			{
				MainGame2.NumberText[k] = k.ToString().ToCharArray();
			}
			for (int l = 0; l < 100; l++)
			{
				if (l < 10)
				{
					// Single digits in TwoDigitNumberText take the same prefix as the three-digit entries of PaddedNumberText.
					// From 10 to 99 the digits stand alone.
					string singleDigitText = StringResolver.DecodeString(1182625044) + l;
					MainGame2.TwoDigitNumberText[l] = singleDigitText.ToCharArray();
				}
				else
				{
					MainGame2.TwoDigitNumberText[l] = l.ToString().ToCharArray();
				}
			}
			// aoj gets 100 slots, all null here.
			MainGame2.aoj = new string[100];
			// Save data is reset to its defaults here, before LoadSaveFile runs further down.
			MainGame2.GameConfig.ResetSaveData();
			MainGame2.PlayerCraft = new BossEntity();
			MainGame2.Effects.Reset();
			MainGame2.DebugLines.Build(base.Content);
			MainGame2.DebugMenu.InitializeCurves();
			MainGame2.DebugMenu.ResetAllData();
			MainGame2.DebugMenu.ResetClipboard();
			// menuData is assigned before ApplyDataToEnvironment(0, 0) and LoadBloomSettings are
			// called on the same component.
			MainGame2.DebugMenu.menuData = base.Content.Load<DebugMenuData>(StringResolver.DecodeString(1182615409));
			MainGame2.DebugMenu.ApplyDataToEnvironment(0, 0);
			MainGame2.DebugMenu.LoadBloomSettings();
			MainGame2.Network.CreateSpriteBatch(base.GraphicsDevice);
			MainGame2.Achievements.Initialize();
			MainGame2.GameConfig.LoadSaveFile();
			// UnlockedPointsTotal is summed after LoadSaveFile, and the counter flags are unpacked
			// after that.
			MainGame2.UnlockedPointsTotal = MainGame2.Achievements.SumUnlockedPoints();
			MainGame2.Achievements.UnpackFlagsFromCounter();
			MainGame2.ScreenComponent.MainMenu = base.Content.Load<Menu>(StringResolver.DecodeString(1182615233));
			// ScreenComponent's first screen is the first entry of the loaded main menu, so that menu must
			// contain at least one UImenu item.
			MainGame2.ScreenComponent.SetRootMenu(MainGame2.ScreenComponent.MainMenu.UImenu[0]);
			MainGame2.ScreenComponent.RefreshMenu();
			MainGame2.OpenUiEditor();
			// After the save is loaded, its version field is overwritten with SaveDataVersion
			// (106).
			MainGame2.GameConfig.saveData.savedataVersion = MainGame2.SaveDataVersion;
			MainGame2.ConsoleComponent.Visible = true;
			GC.KeepAlive(MainGame2.PlayerCraft);
			GC.KeepAlive(MainGame2.Audio);
			GC.KeepAlive(MainGame2.EnemyRig);
			GC.KeepAlive(MainGame2.DebugLines);
			GC.KeepAlive(MainGame2.Bullets);
			GC.KeepAlive(MainGame2.PlayerShots);
			GC.KeepAlive(MainGame2.Pickups);
			GC.KeepAlive(MainGame2.DeviceInput);
			GC.KeepAlive(MainGame2.RunState);
			GC.KeepAlive(MainGame2.Camera);
			GC.KeepAlive(MainGame2.LightSettings);
			GC.KeepAlive(MainGame2.DebugMenu);
			GC.KeepAlive(MainGame2.Backdrop);
			GC.KeepAlive(MainGame2.Effects);
			// GC.Collect forces a full collection once loading ends, so temporary strings made
			// while building the text tables are reclaimed before play starts.
			GC.Collect();
		}
	}

	/// <summary>
	/// Disposes the render targets and nulls each field; a second call finds them null and does
	/// nothing.
	/// </summary>
	protected override void UnloadContent()
	{
		if (MainGame2.SceneTarget != null)
		{
			MainGame2.SceneTarget.Dispose();
			MainGame2.SceneTarget = null;
		}
		if (MainGame2.MainPassTarget != null)
		{
			MainGame2.MainPassTarget.Dispose();
			MainGame2.MainPassTarget = null;
		}
		if (MainGame2.FirstPassTarget != null)
		{
			MainGame2.FirstPassTarget.Dispose();
			MainGame2.FirstPassTarget = null;
		}
		if (MainGame2.afy != null)
		{
			MainGame2.afy.Dispose();
			MainGame2.afy = null;
		}
		if (MainGame2.afz != null)
		{
			MainGame2.afz.Dispose();
			MainGame2.afz = null;
		}
		if (MainGame2.agd != null)
		{
			MainGame2.agd.Dispose();
			MainGame2.agd = null;
		}
		if (MainGame2.age != null)
		{
			MainGame2.age.Dispose();
			MainGame2.age = null;
		}
	}

	/// <summary>
	/// Draws the scene for the current phase, resets the device states and calls base.Draw.
	/// base.Draw draws the components in DrawOrder, from sceneRenderer at 900 up to the 1200 group,
	/// on top of what was rendered here. No call in this method itself binds the back buffer, so
	/// the components start with whatever target was bound last.
	/// </summary>
	protected override void Draw(GameTime gameTime)
	{
		// The tone curve is refreshed every frame unless the phase is NONE and ToneCurveRendered is set.
		if (MainGame2.CurrentPhase != GameScene.LAUNCH || !MainGame2.ToneCurveRendered)
		{
			MainGame2.DebugMenu.RenderToneCurve();
		}
		// EnableDebugInfo and EnableFps are called again on every frame while DebugInfoOverlay is
		// set.
		if (MainGame2.DebugInfoOverlay)
		{
			MainGame2.ScreenComponent.EnableDebugInfo();
			MainGame2.ScreenComponent.EnableFps();
		}
		// DEVLOGO and NONE skip all scene passes. NONE hands the frame to DrawGridScreen, and DEVLOGO just
		// clears SceneTarget to black.
		if (MainGame2.CurrentPhase != GameScene.DEVLOGO && MainGame2.CurrentPhase != GameScene.LAUNCH)
		{
			// ShiftStreakTrail and TurnLogoGlow run once per drawn frame, and only on this path.
			MainGame2.ScreenComponent.ShiftStreakTrail();
			MainGame2.ScreenComponent.TurnLogoGlow();
			// Both passes start from opaque blending and full depth testing.
			MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
			MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
			// Screen-effects first pass: the scene is drawn into FirstPassTarget with the first technique
			// name. FirstPassTarget is later fed to ScreenFxEffect as a texture parameter.
			if (MainGame2.GameConfig.config.SCREENFX != 0)
			{
				MainGame2.GraphicsManager.GraphicsDevice.SetRenderTarget(MainGame2.FirstPassTarget);
				MainGame2.GraphicsManager.GraphicsDevice.Clear(Color.Black);
				// The three effects and Backdrop switch to the first technique name before any
				// model draws. The actors and PlayerCraft receive the same name, so the whole pass
				// uses one technique.
				MainGame2.PlayerEffect.CurrentTechnique = MainGame2.PlayerEffect.Techniques[StringResolver.DecodeString(1182624784)];
				MainGame2.aml.CurrentTechnique = MainGame2.aml.Techniques[StringResolver.DecodeString(1182624784)];
				MainGame2.amm.CurrentTechnique = MainGame2.amm.Techniques[StringResolver.DecodeString(1182624784)];
				MainGame2.Backdrop.Draw(StringResolver.DecodeString(1182624784));
				// In play the first pass draws both actor sets, the fixed-view pools and the
				// normal debris pools with their primary technique, in the same order as the main
				// pass below.
				if (MainGame2.CurrentPhase == GameScene.INGAME)
				{
					MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
					MainGame2.EnemyRig.DrawActors(StringResolver.DecodeString(1182624784), true);
					MainGame2.FixedViewEnemyDebris.Draw(true);
					MainGame2.FixedViewBulletDebris.Draw(true);
					// Depth is cleared after FixedViewEnemyDebris and FixedViewBulletDebris, so the boss and the EnemyDebris and BulletDebris pools
					// drawn next are never hidden behind them.
					MainGame2.GraphicsManager.GraphicsDevice.Clear(ClearOptions.DepthBuffer, Color.Black, 1f, 0);
					MainGame2.EnemyRig.DrawActors(StringResolver.DecodeString(1182624784), false);
					MainGame2.PlayerCraft.Draw(StringResolver.DecodeString(1182624784));
					MainGame2.EnemyDebris.Draw(true);
					MainGame2.BulletDebris.Draw(true);
				}
				else
				{
					// Outside play, only aqc equal to 11 draws anything beyond the backdrop in
					// this pass: the first actor set and PlayerCraft.
					if (MainGame2.aqc == 11)
					{
						MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
						MainGame2.EnemyRig.DrawActors(StringResolver.DecodeString(1182624784), true);
						MainGame2.PlayerCraft.Draw(StringResolver.DecodeString(1182624784));
					}
				}
			}
			// MainPassTarget when screen effects are on, so it can be composited with FirstPassTarget,
			// otherwise straight into SceneTarget.
			if (MainGame2.GameConfig.config.SCREENFX != 0)
			{
				MainGame2.GraphicsManager.GraphicsDevice.SetRenderTarget(MainGame2.MainPassTarget);
			}
			else
			{
				MainGame2.GraphicsManager.GraphicsDevice.SetRenderTarget(MainGame2.SceneTarget);
			}
			// Clear runs after SetRenderTarget, so it clears the target just bound. With the logo
			// active the colour follows WhiteBackground; otherwise it is gray.
			if (MainGame2.ScreenComponent.LogoActive)
			{
				if (MainGame2.WhiteBackground)
				{
					MainGame2.GraphicsManager.GraphicsDevice.Clear(Color.White);
				}
				else
				{
					MainGame2.GraphicsManager.GraphicsDevice.Clear(Color.Black);
				}
			}
			else
			{
				MainGame2.GraphicsManager.GraphicsDevice.Clear(Color.Gray);
			}
			// The main pass switches the same three effects to the second technique name.
			MainGame2.PlayerEffect.CurrentTechnique = MainGame2.PlayerEffect.Techniques[StringResolver.DecodeString(1182624773)];
			MainGame2.aml.CurrentTechnique = MainGame2.aml.Techniques[StringResolver.DecodeString(1182624773)];
			MainGame2.amm.CurrentTechnique = MainGame2.amm.Techniques[StringResolver.DecodeString(1182624773)];
			// At SCREENFX 2 samplers 0 to 2 get a mip LOD bias of -1 (SharpMipSamplerState), which picks one level
			// sharper. They are put back to bias 0 (DefaultMipSamplerState) after the scene.
			if (MainGame2.GameConfig.config.SCREENFX == 2)
			{
				MainGame2.GraphicsManager.GraphicsDevice.SamplerStates[0] = MainGame2.SharpMipSamplerState;
				MainGame2.GraphicsManager.GraphicsDevice.SamplerStates[1] = MainGame2.SharpMipSamplerState;
				MainGame2.GraphicsManager.GraphicsDevice.SamplerStates[2] = MainGame2.SharpMipSamplerState;
			}
			// Within this branch the phase is never LAUNCH, so WhiteBackground alone decides
			// whether the backdrop is drawn.
			if (MainGame2.CurrentPhase != GameScene.LAUNCH && MainGame2.WhiteBackground)
			{
				MainGame2.Backdrop.Draw(StringResolver.DecodeString(1182624773));
			}
			// In play the main pass draws in layers. First comes the opaque first actor set. Next
			// are additive glows with read-only depth, hidden by solid geometry but never hiding
			// each other. Then the opaque fixed-view pools, effect layers and grid draw. Finally a
			// depth clear lets the second actor set and PlayerCraft draw over everything before
			// them.
			if (MainGame2.CurrentPhase == GameScene.INGAME)
			{
				MainGame2.EnemyRig.DrawActors(StringResolver.DecodeString(1182624773), true);
				MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Additive;
				MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = MainGame2.DepthReadOnlyState;
				// Beams are drawn only while RunState.eci is set.
				if (MainGame2.RunState.eci)
				{
					MainGame2.DrawBeams();
				}
				MainGame2.DrawHomingTrails();
				MainGame2.EnemyRig.DrawHitGlows(true);
				MainGame2.EnemyRig.DrawActorSpheres(true);
				MainGame2.DrawPlayerSpheres();
				MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
				MainGame2.FixedViewBulletDebris.Draw(false);
				MainGame2.FixedViewEnemyDebris.Draw(false);
				MainGame2.EffectLayers.Draw(gameTime, true);
				MainGame2.DebugLines.DrawPrimaryGrid();
				MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
				MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
				MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
				MainGame2.GraphicsManager.GraphicsDevice.Clear(ClearOptions.DepthBuffer, Color.Black, 1f, 0);
				MainGame2.EnemyRig.DrawActors(StringResolver.DecodeString(1182624773), false);
				MainGame2.PlayerCraft.Draw(StringResolver.DecodeString(1182624773));
			}
			else
			{
				// With no depth clear in this branch, the actors and PlayerCraft are depth-tested
				// against the debris, layers and grid drawn before them. ModelViewer draws last,
				// with the second technique.
				if (MainGame2.aqc == 11)
				{
					MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Additive;
					MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = MainGame2.DepthReadOnlyState;
					MainGame2.DrawPlayerSpheres();
					MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
					MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
					MainGame2.FixedViewBulletDebris.Draw(false);
					MainGame2.FixedViewEnemyDebris.Draw(false);
					MainGame2.EffectLayers.Draw(gameTime, true);
					MainGame2.DebugLines.DrawPrimaryGrid();
					MainGame2.EnemyRig.DrawActors(StringResolver.DecodeString(1182624773), true);
					MainGame2.PlayerCraft.Draw(StringResolver.DecodeString(1182624773));
					MainGame2.ModelViewer.Draw(StringResolver.DecodeString(1182624773));
				}
			}
			// The samplers go back to bias 0 before the muzzles, effect layers and sprites draw,
			// so only the scene models used the sharper mip level.
			if (MainGame2.GameConfig.config.SCREENFX == 2)
			{
				MainGame2.GraphicsManager.GraphicsDevice.SamplerStates[0] = MainGame2.DefaultMipSamplerState;
				MainGame2.GraphicsManager.GraphicsDevice.SamplerStates[1] = MainGame2.DefaultMipSamplerState;
				MainGame2.GraphicsManager.GraphicsDevice.SamplerStates[2] = MainGame2.DefaultMipSamplerState;
			}
			// On every path above, the depth state at this point is DepthStencilState.Default, so
			// the muzzles are depth-tested and write depth while blending additively.
			MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Additive;
			MainGame2.DebugLines.DrawMuzzles();
			if (MainGame2.CurrentPhase == GameScene.INGAME)
			{
				MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
				MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
				// BulletDebris and EnemyDebris draw with the second technique after the muzzles. In the first pass
				// they drew with the first.
				MainGame2.BulletDebris.Draw(false);
				MainGame2.EnemyDebris.Draw(false);
			}
			// This second EffectLayers.Draw call, with false, runs after the scene models; the
			// call with true ran inside the branches above.
			MainGame2.EffectLayers.Draw(gameTime, false);
			MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Additive;
			// The false variants of the hit glows and actor spheres, and the lock-on glows, draw
			// additively with read-only depth, like the glows in the main pass.
			MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = MainGame2.DepthReadOnlyState;
			MainGame2.EnemyRig.DrawHitGlows(false);
			MainGame2.EnemyRig.DrawActorSpheres(false);
			MainGame2.DrawLockOnGlows();
			MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.Opaque;
			// Debug boxes for all CullCellCount (10) cells draw when DebugMode is on and
			// DebugMenu.hideOverlay is set.
			if (MainGame2.DebugMenu.hideOverlay && MainGame2.DebugMode)
			{
				for (int i = 0; i < MainGame2.CullCellCount; i++)
				{
					// A cell is drawn red when camera position Camera.SpaceCenter lies fully inside its box.
					if (MainGame2.CullCells[i].Bounds.Contains(MainGame2.Camera.SpaceCenter) == ContainmentType.Contains)
					{
						MainGame2.DebugLines.DrawBox(MainGame2.CullCells[i].Bounds, Color.Red);
					}
					else
					{
						MainGame2.DebugLines.DrawBox(MainGame2.CullCells[i].Bounds);
					}
				}
			}
			if (MainGame2.GameConfig.config.SCREENFX != 0)
			{
				// Binding SceneTarget unbinds MainPassTarget and FirstPassTarget, so both can now
				// be read as textures.
				MainGame2.GraphicsManager.GraphicsDevice.SetRenderTarget(MainGame2.SceneTarget);
				EffectParameterCollection parameters = MainGame2.ScreenFxEffect.Parameters;
				string scaledParamName = StringResolver.DecodeString(1182621371);
				// The first parameter scales with ScreenScale: 0.3 at scale 1, 0.45 at scale 1.5.
				// The second is fixed at 0.5, the third is the back-buffer size in pixels and the
				// fourth is FirstPassTarget.
				float scaledParamValue = 0.3f * MainGame2.ScreenScale;
				string fixedParamName = StringResolver.DecodeString(1182621387);
				float fixedParamValue = 0.5f;
				string sizeParamName = StringResolver.DecodeString(1182621407);
				Vector2 backBufferSize = new Vector2(ScreenWidth, ScreenHeight);
				string sourceParamName = StringResolver.DecodeString(1182621428);
				// A RenderTarget2D is a Texture2D, so the first-pass target is passed to the
				// effect as it is.
				Texture2D firstPassTexture = MainGame2.FirstPassTarget;
				parameters[scaledParamName].SetValue(scaledParamValue);
				parameters[fixedParamName].SetValue(fixedParamValue);
				parameters[sizeParamName].SetValue(backBufferSize);
				parameters[sourceParamName].SetValue(firstPassTexture);
				string name = StringResolver.DecodeString(1182621455);
				MainGame2.ScreenFxEffect.CurrentTechnique = MainGame2.ScreenFxEffect.Techniques[name];
				// MainPassTarget is drawn through ScreenFxEffect into SceneTarget with opaque blending, so the composite fully
				// replaces SceneTarget's contents.
				MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, null, null, null, MainGame2.ScreenFxEffect);
				MainGame2.SpriteBatch.Draw(MainGame2.MainPassTarget, Vector2.Zero, Color.White);
				MainGame2.SpriteBatch.End();
			}
			// Outside play, DrawRenderException draws with alpha blending after the composite.
			// SceneTarget is bound on both SCREENFX paths, so it lands there on top of the scene.
			if (MainGame2.CurrentPhase != GameScene.INGAME)
			{
				MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.AlphaBlend;
				MainGame2.DrawRenderException();
			}
			// DepthDisabledState turns depth test and write off, so the overlays that follow ignore scene depth.
			MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = MainGame2.DepthDisabledState;
			if (MainGame2.DebugMode)
			{
				// The debug shot quads draw last in the scene with depth off, so nothing hides
				// them.
				MainGame2.DrawShotQuads();
			}
		}
		else
		{
			// The LAUNCH path binds no target itself before DrawGridScreen and the model viewer
			// draw.
			if (MainGame2.CurrentPhase == GameScene.LAUNCH)
			{
				MainGame2.DrawGridScreen();
				MainGame2.ModelViewer.Draw(StringResolver.DecodeString(1182624773));
			}
			else
			{
				MainGame2.GraphicsManager.GraphicsDevice.SetRenderTarget(MainGame2.SceneTarget);
				MainGame2.GraphicsManager.GraphicsDevice.Clear(Color.Black);
			}
		}
		// These states are set on every frame, whatever path ran. DrawDebugStats and the
		// components drawn in base.Draw therefore start from counter-clockwise culling, alpha
		// blending and full depth.
		MainGame2.GraphicsManager.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
		MainGame2.GraphicsManager.GraphicsDevice.BlendState = BlendState.AlphaBlend;
		MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
		if (MainGame2.DebugMode && MainGame2.DebugMenuVisible)
		{
			MainGame2.DrawDebugStats();
		}
		base.Draw(gameTime);
	}

	/// <summary>
	/// The order here: display settings, derived lighting values and the random table, then the
	/// window hook, then base.Initialize, with the graphics event handlers attached last. The first
	/// three run only when ExitForUpdate is clear.
	/// </summary>
	protected override void Initialize()
	{
		if (!MainGame2.ExitForUpdate)
		{
			MainGame2.ApplyDisplaySettings();
			MainGame2.LightSettings.RebuildDerivedValues();
			// RandomFloats is a fixed table, identical on every run; it is left null when
			// ExitForUpdate is set.
			MainGame2.RandomFloats = new float[]
			{
				0.7262433f,
				0.8173254f,
				0.7680227f,
				0.5581612f,
				0.2060332f,
				0.5588848f,
				0.9060271f,
				0.4421779f,
				0.9775497f,
				0.2737045f,
				0.2919063f,
				0.4673147f,
				0.6326591f,
				0.4695119f,
				0.9821513f,
				0.03036699f,
				0.8623701f,
				0.9953471f,
				0.6771811f,
				0.3145918f,
				0.8169079f,
				0.8480518f,
				0.9919022f,
				0.0326252f,
				0.699942f,
				0.5262842f,
				0.9340187f,
				0.6876203f,
				0.5468155f,
				0.08110995f,
				0.1871246f,
				0.4533272f,
				0.2971719f,
				0.9885438f,
				0.6426975f,
				0.7629636f,
				0.03039429f,
				0.3810045f,
				0.3431419f,
				0.9574552f,
				0.5051292f,
				0.7159725f,
				0.1189577f,
				0.2734515f,
				0.9070979f,
				0.7947656f,
				0.3371603f,
				0.4572088f,
				0.146825f,
				0.2213147f,
				0.4100733f,
				0.7187268f,
				0.6198303f,
				0.4879681f,
				0.1949134f,
				0.8781915f,
				0.8254232f,
				0.7353975f,
				0.8582192f,
				0.679749f,
				0.6248661f,
				0.2184068f,
				0.8953624f,
				0.8964398f,
				0.08657988f,
				0.8385791f,
				0.1701428f,
				0.6441153f,
				0.8268144f,
				0.2191877f,
				0.9999727f,
				0.4813657f,
				0.6522052f,
				0.719726f,
				0.8094626f,
				0.1009354f,
				0.729094f,
				0.7184507f,
				0.1255272f,
				0.9051764f,
				0.1891238f,
				0.4768099f,
				0.5407953f,
				0.3255007f,
				0.6710367f,
				0.4683977f,
				0.8334969f,
				0.8092038f,
				0.7936304f,
				0.764506f,
				0.9375404f,
				0.2949968f,
				0.5227853f,
				0.6633928f,
				0.332589f,
				0.2867224f,
				0.82061f,
				0.2225179f,
				0.1868716f,
				0.06851885f,
				0.6246228f,
				0.693045f,
				0.6303944f,
				0.9276374f,
				0.221342f,
				0.9287077f,
				0.0665216f,
				0.9001043f,
				0.6785055f,
				0.09397804f,
				0.1490974f,
				0.1069725f,
				0.6098703f,
				0.9530428f,
				0.4906252f,
				0.1480563f,
				0.6776115f,
				0.5698618f,
				0.2254031f,
				0.6181821f,
				0.005082198f,
				0.360939f,
				0.850485f,
				0.06230842f,
				0.2816473f,
				0.7049759f,
				0.9585804f,
				0.9888124f,
				0.387137f,
				0.5227401f,
				0.2803253f,
				0.5065761f,
				0.5315791f,
				0.0570084f,
				0.2805536f,
				0.4960788f,
				0.8464155f,
				0.6131579f,
				0.1041587f,
				0.7423291f,
				0.4018762f,
				0.9333926f,
				0.1306983f,
				0.6996523f,
				0.6154085f,
				0.8305679f,
				0.6851265f,
				0.5697425f,
				0.1727676f,
				0.1845328f,
				0.6091109f,
				0.2507483f,
				0.9971148f,
				0.5686895f,
				0.06343665f,
				0.2636837f,
				0.8425601f,
				0.568086f,
				0.6459901f,
				0.5163661f,
				0.9701273f,
				0.07770919f,
				0.5129673f,
				0.1557653f,
				0.8136527f,
				0.6425213f,
				0.5753934f,
				0.5528619f,
				0.6724892f,
				0.9945465f,
				0.3016408f,
				0.06445368f,
				0.4657031f,
				0.4830741f,
				0.216306f,
				0.0716896f,
				0.2302407f,
				0.1508327f,
				0.4468999f,
				0.4510793f,
				0.01984934f,
				0.3888379f,
				0.8160448f,
				0.2026042f,
				0.9136292f,
				0.02957699f,
				0.5094613f,
				0.9628896f,
				0.9935718f,
				0.01686989f,
				0.6535187f,
				0.2783295f,
				0.9671677f,
				0.5877925f,
				0.7722018f,
				0.324167f,
				0.4204253f,
				0.974933f,
				0.8859996f,
				0.9728873f,
				0.2551745f,
				0.1322647f,
				0.8972533f,
				0.1782212f,
				0.882892f,
				0.5446572f,
				0.7850453f,
				0.5140407f,
				0.3523835f,
				0.9917471f,
				0.03344306f,
				0.6917275f,
				0.1211861f,
				0.1949108f,
				0.4965168f,
				0.5812894f,
				0.2616644f,
				0.3103631f,
				0.2421361f,
				0.7840757f,
				0.13306f,
				0.6125038f,
				0.5592901f,
				0.6556193f,
				0.3410278f,
				0.02331125f,
				0.09728592f,
				0.8779106f,
				0.7108724f,
				0.892139f,
				0.6512644f,
				0.2553077f,
				0.2648331f,
				0.4740126f,
				0.1959048f,
				0.8875846f,
				0.4915846f,
				0.6378236f,
				0.3197122f,
				0.3689721f,
				0.2445318f,
				0.9954206f,
				0.6105062f,
				0.001824689f,
				0.9834268f,
				0.9617912f,
				0.1571434f,
				0.772257f,
				0.0912757f,
				0.1909123f,
				0.06250254f,
				0.1100621f,
				0.732797f,
				0.1019239f,
				0.8398273f,
				0.6426708f,
				0.5729746f,
				0.241634f,
				0.8371934f,
				0.8595808f,
				0.4473713f,
				0.9071347f,
				0.8031684f,
				0.4602444f,
				0.3404827f,
				0.7781354f,
				0.4268944f,
				0.6471735f,
				0.9990059f,
				0.6089322f,
				0.08970485f,
				0.6238408f,
				0.990651f,
				0.873164f,
				0.539544f,
				0.1376393f,
				0.001997593f,
				0.5574654f,
				0.6721925f,
				0.3792366f,
				0.8661678f,
				0.3250289f,
				0.7866349f,
				0.51996f,
				0.8296365f,
				0.5412022f,
				0.5225107f,
				0.1629092f,
				0.6341853f,
				0.5532341f,
				0.31461f,
				0.2499506f,
				0.8006302f,
				0.4601315f,
				0.9216008f,
				0.3373971f,
				0.1922523f,
				0.1502618f,
				0.661342f,
				0.2052914f,
				0.5348969f,
				0.5099699f,
				0.7732511f,
				0.4823435f,
				0.1012075f,
				0.4386617f,
				0.1194111f,
				0.859633f,
				0.5623799f,
				0.702188f,
				0.6406732f,
				0.0155092f,
				0.5694416f,
				0.4579568f,
				0.9934129f,
				0.1223424f,
				0.1204998f,
				0.2832083f,
				0.6306079f,
				0.7992805f,
				0.2556247f,
				0.2639852f,
				0.01298814f,
				0.4457718f,
				0.2943222f,
				0.8397543f,
				0.8232106f,
				0.5305195f,
				0.9515632f,
				0.2021469f,
				0.9453871f,
				0.8517358f,
				0.8961234f,
				0.466901f,
				0.8443397f,
				0.3561979f,
				0.5517779f,
				0.3042914f,
				0.4187525f,
				0.3909748f,
				0.4217911f,
				0.6628777f,
				0.6005293f,
				0.9319974f,
				0.9125609f,
				0.2991008f,
				0.680509f,
				0.3426734f,
				0.4667185f,
				0.7992584f,
				0.2168973f,
				0.9090439f,
				0.5196539f,
				0.8620615f,
				0.9496667f,
				0.2709117f,
				0.4969818f,
				0.3274792f,
				0.1880213f,
				0.2614532f,
				0.6154512f,
				0.5888916f,
				0.9080697f,
				0.360233f,
				0.7568009f,
				0.7889373f,
				0.1193858f,
				0.1025405f,
				0.6136171f,
				0.6372151f,
				0.5705645f,
				0.8162084f,
				0.8644558f,
				0.2396331f,
				0.3774894f,
				0.592747f,
				0.6634558f,
				0.08099075f,
				0.5332109f,
				0.9952214f,
				0.1592453f,
				0.4805372f,
				0.06380096f,
				0.1523048f,
				0.9852495f,
				0.03634311f,
				0.332082f,
				0.03406193f,
				0.5172343f,
				0.5734281f,
				0.859216f,
				0.2242987f,
				0.11627f,
				0.1572993f,
				0.7755237f,
				0.8328995f,
				0.7548081f,
				0.2402963f,
				0.1751965f,
				0.1236236f,
				0.179715f,
				0.5779685f,
				0.7290563f,
				0.8295035f,
				0.2286939f,
				0.4006889f,
				0.04458811f,
				0.2800207f,
				0.4845721f,
				0.3569198f,
				0.6074558f,
				0.4159911f,
				0.7942683f,
				0.1928f,
				0.102208f,
				0.1349139f,
				0.5250907f,
				0.7557648f,
				0.3749835f,
				0.7204578f,
				0.4568553f,
				0.08532383f,
				0.5853062f,
				0.04018902f,
				0.777999f,
				0.3462658f,
				0.6999384f,
				0.7071565f,
				0.4641095f,
				0.5445899f,
				0.8379389f,
				0.4231596f,
				0.9057943f,
				0.4095873f,
				0.8155063f,
				0.5812767f,
				0.7514809f,
				0.2342975f,
				0.9236109f,
				0.5845606f,
				0.991755f,
				0.05206127f,
				0.5494898f,
				0.1603145f,
				0.9659722f,
				0.443225f,
				0.4300303f,
				0.9234701f,
				0.05509134f,
				0.6406097f,
				0.3078088f,
				0.9990432f,
				0.8653128f,
				0.4547387f,
				0.6667683f,
				0.0943912f,
				0.9926623f,
				0.6888673f,
				0.05150449f,
				0.8824281f,
				0.7007506f,
				0.3374316f,
				0.8159112f,
				0.9399822f,
				0.5189809f,
				0.1842962f,
				0.5101968f,
				0.3846811f,
				0.3772936f,
				0.5209312f,
				0.383433f,
				0.2907932f,
				0.8321539f,
				0.7904229f,
				0.7287028f,
				0.4047941f,
				0.5358341f,
				0.4249918f,
				0.07421675f,
				0.334774f,
				0.9162355f,
				0.7764683f,
				0.6520652f,
				0.8234997f,
				0.2367811f,
				0.8388957f,
				0.5578468f,
				0.4510555f,
				0.742819f,
				0.7211151f,
				0.5886145f,
				0.06261362f,
				0.182793f,
				0.04118283f,
				0.88381f,
				0.6543234f,
				0.23615f,
				0.6095076f,
				0.6413336f,
				0.7816761f,
				0.9330282f,
				0.04534925f,
				0.5461765f,
				0.5341601f,
				0.2571767f,
				0.01701561f,
				0.1668893f,
				0.07488986f,
				0.726036f,
				0.2619742f,
				0.5585572f,
				0.5676705f,
				0.6146505f,
				0.7167305f,
				0.9661926f,
				0.9242823f,
				0.6853665f,
				0.9924115f,
				0.7032012f,
				0.6800851f,
				0.6264494f,
				0.05914128f,
				0.6418621f,
				0.6561785f,
				0.9323168f,
				0.3208194f,
				0.1080002f,
				0.7909711f,
				0.9066129f,
				0.07437938f,
				0.168644f,
				0.9263265f,
				0.7836581f,
				0.2925407f,
				0.4017459f,
				0.8708863f,
				0.2302918f,
				0.1179051f,
				0.566323f,
				0.2197655f,
				0.6720065f,
				0.4829569f,
				0.7250196f,
				0.4808447f,
				0.162558f,
				0.02094395f,
				0.4479631f,
				0.4660625f,
				0.07499026f,
				0.9595277f,
				0.9689569f,
				0.2437385f,
				0.9063064f,
				0.9612485f,
				0.1552267f,
				0.8738869f,
				0.4034871f,
				0.889998f,
				0.6018434f,
				0.9363573f,
				0.9090154f,
				0.3759181f,
				0.1682769f,
				0.6516566f,
				0.09333022f,
				0.6322306f,
				0.7840124f,
				0.3221098f,
				0.3149846f,
				0.09530631f,
				0.6939905f,
				0.5674614f,
				0.4260885f,
				0.4834357f,
				0.008078679f,
				0.1434925f,
				0.3341217f,
				0.1610174f,
				0.4936205f,
				0.9113728f,
				0.8728563f,
				0.6419377f,
				0.7159808f,
				0.9470853f,
				0.1054224f,
				0.9249055f,
				0.02002013f,
				0.8224097f,
				0.137314f,
				0.527859f,
				0.4673991f,
				0.3402938f,
				0.5160617f,
				0.6299657f,
				0.3107501f,
				0.2960883f,
				0.31468f,
				0.07336306f,
				0.3875145f,
				0.5303273f,
				0.2369316f,
				0.1258533f,
				0.1510779f,
				0.9796839f,
				0.2655371f,
				0.4014956f,
				0.8176501f,
				0.4228707f,
				0.9531698f,
				0.01173421f,
				0.5397652f,
				0.2424698f,
				0.3963775f,
				0.6904705f,
				0.063501f,
				0.2670777f,
				0.6599373f,
				0.2211917f,
				0.5462341f,
				0.1684247f,
				0.6122105f,
				0.9616027f,
				0.1847958f,
				0.7871256f,
				0.6279072f,
				0.3536967f,
				0.05139967f,
				0.7961227f,
				0.1726856f,
				0.7119904f,
				0.8288125f,
				0.2607586f,
				0.7735029f,
				0.9632931f,
				0.6744413f,
				0.747003f,
				0.4908598f,
				0.7362969f,
				0.6815481f,
				0.7039268f,
				0.1072554f,
				0.5971494f,
				0.8692399f,
				0.1255798f,
				0.9880937f,
				0.2249294f,
				0.9439163f,
				0.8255911f,
				0.5664647f,
				0.04367234f,
				0.636151f,
				0.09348831f,
				0.5271289f,
				0.2190898f,
				0.9181168f,
				0.2753288f,
				0.9410574f,
				0.3639522f,
				0.3517767f,
				0.9118404f,
				0.3500959f,
				0.02152734f,
				0.2501851f,
				0.2411794f,
				0.1829218f,
				0.2790066f,
				0.4689669f,
				0.4330843f,
				0.01602928f,
				0.316498f,
				0.7762179f,
				0.9236404f,
				0.5396436f,
				0.8423073f,
				0.06116927f,
				0.01506109f,
				0.09236284f,
				0.05921598f,
				0.7990319f,
				0.4029778f,
				0.4097804f,
				0.2258085f,
				0.229658f,
				0.1290133f,
				0.07583938f,
				0.7353241f,
				0.7336297f,
				0.5544131f,
				0.04517635f,
				0.3991124f,
				0.8059456f,
				0.1269076f,
				0.3845201f,
				0.7697077f,
				0.3538309f,
				0.0857281f,
				0.3469644f,
				0.6280605f,
				0.9426581f,
				0.7090872f,
				0.7559625f,
				0.510832f,
				0.8095619f,
				0.2499668f,
				0.2674544f,
				0.7125105f,
				0.5538447f,
				0.6848216f,
				0.1579205f,
				0.9030557f,
				0.182966f,
				0.8818415f,
				0.5649203f,
				0.948799f,
				0.5020601f,
				0.1242874f,
				0.7918693f,
				0.1211718f,
				0.16534f,
				0.4475976f,
				0.5453769f,
				0.9145538f,
				0.387908f,
				0.6169169f,
				0.5105524f,
				0.6493104f,
				0.5391203f,
				0.7699359f,
				0.4884765f,
				0.9754412f,
				0.6680967f,
				0.4643024f,
				0.1165579f,
				0.08994475f,
				0.6470153f,
				0.8989484f,
				0.4162466f,
				0.9796912f,
				0.8615589f,
				0.3633288f,
				0.1814794f,
				0.04880812f,
				0.3964926f,
				0.1421206f,
				0.2161464f,
				0.9241041f,
				0.5619872f,
				0.4357212f,
				0.2676476f,
				0.2295435f,
				0.2938587f,
				0.2257925f,
				0.4627204f,
				0.4950604f,
				0.1637103f,
				0.8414087f,
				0.122924f,
				0.192645f,
				0.7394144f,
				0.618144f,
				0.1733902f,
				0.7839088f,
				0.1963451f,
				0.1824794f,
				0.234959f,
				0.7186636f,
				0.7652836f,
				0.4749756f,
				0.3017836f,
				0.6031116f,
				0.7080408f,
				0.8121781f,
				0.2596129f,
				0.8020112f,
				0.2661182f,
				0.4965688f,
				0.5180612f,
				0.2457874f,
				0.4007705f,
				0.5864483f,
				0.08732314f,
				0.1033991f,
				0.5022883f,
				0.258933f,
				0.6815825f,
				0.4423042f,
				0.001581965f,
				0.6214975f,
				0.9262345f,
				0.8056067f,
				0.7760244f,
				0.2236016f,
				0.2402768f,
				0.2434149f,
				0.1899386f,
				0.3975706f,
				0.852463f,
				0.2140132f,
				0.9071617f,
				0.4974828f,
				0.1588205f,
				0.08701169f,
				0.1339376f,
				0.664536f,
				0.5215027f,
				0.4816806f,
				0.9661796f,
				0.6607092f,
				0.2289422f,
				0.6671415f,
				0.3233475f,
				0.8771366f,
				0.7918745f,
				0.1529661f,
				0.5308208f,
				0.06999112f,
				0.2816206f,
				0.9374121f,
				0.5008969f,
				0.7926548f,
				0.7170817f,
				0.1437861f,
				0.5487411f,
				0.496177f,
				0.8270873f,
				0.4844392f,
				0.5719013f,
				0.01619804f,
				0.6120726f,
				0.8685477f,
				0.6441058f,
				0.304048f,
				0.3386257f,
				0.9032876f,
				0.4276278f,
				0.0003114529f,
				0.9694615f,
				0.8377523f,
				0.7374303f,
				0.1999018f,
				0.4761246f,
				0.3408728f,
				0.3925552f,
				0.259093f,
				0.4822592f,
				0.8988878f,
				0.4317271f,
				0.08731072f,
				0.712594f,
				0.1199475f,
				0.11595f,
				0.9150509f,
				0.7131163f,
				0.1145069f,
				0.7804012f,
				0.01503441f,
				0.5382706f,
				0.6377606f,
				0.8374487f,
				0.03706346f,
				0.9097793f,
				0.9499816f,
				0.04863656f,
				0.3603945f,
				0.02303572f,
				0.01929947f,
				0.5385109f,
				0.8885869f,
				0.7253383f,
				0.5305094f,
				0.1005296f,
				0.4438683f,
				0.1999818f,
				0.3009951f,
				0.3165302f,
				0.3762089f,
				0.7512308f,
				0.2896481f,
				0.0139178f,
				0.9281995f,
				0.05271214f,
				0.4845906f,
				0.303604f,
				0.4921252f,
				0.7525977f,
				0.7290549f,
				0.5909317f,
				0.2241189f,
				0.1228865f,
				0.4125934f,
				0.4620408f,
				0.3317009f,
				0.0003035567f,
				0.7003669f,
				0.2901226f,
				0.526143f,
				0.2922362f,
				0.0321607f,
				0.2360573f,
				0.4629597f,
				0.3603768f,
				0.5431402f,
				0.3619724f,
				0.1820846f,
				0.01941788f,
				0.6720816f,
				0.7150691f,
				0.4121212f,
				0.7979767f,
				0.4041923f,
				0.2638035f,
				0.2486225f,
				0.6238428f,
				0.9092492f,
				0.9843513f,
				0.4251886f,
				0.6463776f,
				0.5565114f,
				0.6077968f,
				0.2939808f,
				0.4283677f,
				0.314392f,
				0.7657004f,
				0.3127449f,
				0.06846856f,
				0.7688287f,
				0.4435647f,
				0.4996149f,
				0.01087253f,
				0.7903872f,
				0.08397268f,
				0.7190702f,
				0.05359087f,
				0.5509581f,
				0.5678227f,
				0.509572f,
				0.1226182f,
				0.1215194f,
				0.4727073f,
				0.08051604f,
				0.0139859f,
				0.1788106f,
				0.4261422f,
				0.7186943f,
				0.1487898f,
				0.2134184f,
				0.707858f,
				0.09105437f,
				0.7160155f,
				0.864934f,
				0.8797655f,
				0.7357248f,
				0.4243639f,
				0.9420765f,
				0.03459195f,
				0.0459848f,
				0.7774398f,
				0.04922744f,
				0.1136161f,
				0.2505892f,
				0.2285169f,
				0.2154541f,
				0.4012486f,
				0.0075895f,
				0.3202196f,
				0.5447334f,
				0.1950316f,
				0.07288472f,
				0.3414265f,
				0.4747793f,
				0.3025704f,
				0.5248582f,
				0.08380411f,
				0.5272808f,
				0.2799949f,
				0.2495572f,
				0.8882498f,
				0.04700615f,
				0.1639551f,
				0.8550501f,
				0.06097065f,
				0.3525104f,
				0.7835994f,
				0.1459386f,
				0.9106217f,
				0.3482479f,
				0.2947063f,
				0.1115144f,
				0.5163662f,
				0.5218379f,
				0.7321322f,
				0.07339079f,
				0.00790333f,
				0.2221181f,
				0.8519991f,
				0.7985318f,
				0.777562f,
				0.4185527f,
				0.3984747f,
				0.6040565f
			};
		}
		// The delegate is kept in a static field because native code holds only a function pointer
		// to it. Without a managed reference the garbage collector could collect the delegate, and
		// the pointer would no longer lead to live code.
		MainGame2.WindowProcHook = new MainGame2.WindowProcDelegate(MainGame2.WindowProc);
		// SetWindowLong with index -4 replaces the window procedure of the game window. The value
		// it returns is the previous procedure, kept in PreviousWindowProc. This runs even when ExitForUpdate is set,
		// because it sits outside the keepRunning block.
		// user32 is only on Windows; elsewhere the window keeps its own procedure.
		try
		{
			// If the call throws, the catch swallows the exception and PreviousWindowProc stays
			// IntPtr.Zero.
			MainGame2.PreviousWindowProc = (IntPtr)MainGame2.SetWindowLong(base.Window.Handle, -4, (int)Marshal.GetFunctionPointerForDelegate(MainGame2.WindowProcHook));
		}
		catch
		{
		}
		// base.Initialize initializes the components and calls LoadContent, so the pools, fonts
		// and menus exist once it returns.
		base.Initialize();
		try
		{
			// GraphicsManager is created only in the constructor's non-update branch. The catch
			// keeps a failed subscription from stopping Initialize, and in that case HandleExiting
			// is not attached either, since it follows in the same try.
			MainGame2.GraphicsManager.DeviceResetting += this.OnDeviceResetting;
			MainGame2.GraphicsManager.DeviceReset += this.OnDeviceReset;
			base.Exiting += this.HandleExiting;
		}
		catch
		{
		}
	}

	private string zj = StringResolver.DecodeString(1182621470);

	public static string zy;

	/// <summary>
	/// Written into the loaded save data's version field at the end of LoadContent.
	/// </summary>
	public static int SaveDataVersion = 106;

	public static char[] zi = StringResolver.DecodeString(1182621502).ToCharArray();

	public static string zk = StringResolver.DecodeString(1182621516);

	public static int UpdateFileCount = 0;

	/// <summary>
	/// Starts true; the constructor downloads an update only if CheckForUpdate leaves it true.
	/// </summary>
	public static bool UpdateAvailable = true;

	public static bool zn = false;

	/// <summary>
	/// When set, the constructor skips graphics setup, LoadContent and Initialize skip their main
	/// work, and Update only exits.
	/// </summary>
	public static bool ExitForUpdate = false;

	public static bool UpdateReady = false;

	private static string zq = StringResolver.DecodeString(1182621566);

	private static StringBuilder zr = new StringBuilder();

	/// <summary>
	/// 3000 slots, all null at start; UpdateFileCount starts at 0.
	/// </summary>
	public static string[] UpdateFiles = new string[3000];

	public static string zt = string.Empty;

	public static string zu = string.Empty;

	public static int ShowTwitterIcon = 0;

	public static int LinkToTwitter = 0;

	public static bool DrainPlayerHealth = false;

	public int ace = 4;

	/// <summary>
	/// The two dwmapi composition actions: 1 enables composition, and DwmEcDisableComposition keeps
	/// the uint default of 0.
	/// </summary>
	public readonly uint DwmEcEnableComposition = 1U;

	public readonly uint DwmEcDisableComposition;

	private readonly SingleInstanceGuard akg = new SingleInstanceGuard();

	private static string zz = StringResolver.DecodeString(1182621580);

	private static string[] aaa = new string[]
	{
		StringResolver.DecodeString(1182621607),
		StringResolver.DecodeString(1182621637),
		StringResolver.DecodeString(1182621667),
		StringResolver.DecodeString(1182619649),
		StringResolver.DecodeString(1182619679),
		StringResolver.DecodeString(1182619711),
		StringResolver.DecodeString(1182619743)
	};

	private static string[] aab = new string[]
	{
		StringResolver.DecodeString(1182619773),
		StringResolver.DecodeString(1182619795),
		StringResolver.DecodeString(1182619817),
		StringResolver.DecodeString(1182619839),
		StringResolver.DecodeString(1182619861),
		StringResolver.DecodeString(1182619885),
		StringResolver.DecodeString(1182619909)
	};

	private static string[] aac = new string[]
	{
		StringResolver.DecodeString(1182619931),
		StringResolver.DecodeString(1182619954),
		StringResolver.DecodeString(1182619981),
		StringResolver.DecodeString(1182620004),
		StringResolver.DecodeString(1182620031),
		StringResolver.DecodeString(1182620056),
		StringResolver.DecodeString(1182620085)
	};

	public static bool aad = false;

	/// <summary>
	/// Turns on several debug behaviours. In the constructor: the debug volumes and the overlay. In
	/// Update: extra passes with turbo and stage skip. In Draw: the cull-cell boxes, shot quads and
	/// stats.
	/// </summary>
	public static bool DebugMode = false;

	public static bool aaf = false;

	public static bool aag = false;

	/// <summary>
	/// While set and not paused, Update runs 2^ReplaySpeed passes per frame and does not switch
	/// sound back on afterwards.
	/// </summary>
	public static bool IsReplay = false;

	public static bool aai = false;

	public static bool aaj = false;

	public static bool aak = false;

	public static bool aal = false;

	public static bool aam = true;

	public static bool aan = false;

	public static bool DebugInfoOverlay = false;

	public static bool aap = false;

	public static int aaq = 0;

	public static bool aar = false;

	public static bool aas = true;

	public static bool aat = false;

	public static bool aau = true;

	public static bool aav = true;

	public static bool aaw = false;

	public static bool GridEnabled = true;

	public static bool aay = false;

	public static bool PlayerShotsEnabled = true;

	public static bool aba = false;

	/// <summary>
	/// Picks white or black for the clear while the logo is active, and decides whether the
	/// backdrop draws in the main pass.
	/// </summary>
	public static bool WhiteBackground = true;

	public static bool abc = false;

	public static bool abd = false;

	public static bool abe = false;

	/// <summary>
	/// Together with CurrentPhase being LAUNCH, lets Draw skip the tone-curve refresh.
	/// </summary>
	public static bool ToneCurveRendered = false;

	public static bool DebugRefillHealth = true;

	public static bool abh = false;

	public static bool abi = false;

	public static EditMode CurrentEditMode = EditMode.Edit;

	public static bool abk = false;

	public static bool HideSceneSprites = false;

	public static bool abm = false;

	/// <summary>
	/// Cleared to 0 at the start of every Update.
	/// </summary>
	public static int UpdateCheckpoint = 0;

	public static bool EditorOptionEnabled = false;

	public static int abp = 0;

	public static int abq = 9;

	public static bool abr = false;

	public static bool abs = true;

	public static int abt = 0;

	public static float abu = 0f;

	public static ulong SplitScore1 = 0UL;

	public static ulong SplitScore2 = 0UL;

	public static ulong SplitScore3 = 0UL;

	public static ulong SplitScore4 = 0UL;

	public static bool abz = false;

	/// <summary>
	/// Also the initial value of SelectedMoveKind below.
	/// </summary>
	public static int DefaultMoveKind = 34;

	/// <summary>
	/// Multiplies DebugBgmVolume and DebugSeVolume when the constructor applies them in debug mode;
	/// 0.5 with both volumes at 1 gives 0.5 each.
	/// </summary>
	public static float DebugVolumeScale = 1f;

	public static float DebugBgmVolume = 1f;

	public static float DebugSeVolume = 1f;

	public static LevelId acf = LevelId.SECTOR1_1;

	public static Vector3 acg = Vector3.UnitZ * 10f;

	public static int ach = 1;

	public static int aci = 0;

	public static Vector3 acj = Vector3.Zero;

	public static Vector3 ack = Vector3.Zero;

	public static Vector3 acr = Vector3.Zero;

	public static Vector3 acs = Vector3.Zero;

	public static float act;

	public static Vector2 acu = Vector2.Zero;

	public static Vector2 acv = Vector2.Zero;

	public static Vector3 acw = new Vector3(10f, 0f, 0f);

	public static int SelectedMoveIndex = 0;

	public static int acy = 0;

	public static int SelectedPlaceIndex = 0;

	/// <summary>
	/// Static initialisers run in declaration order. DefaultMoveKind sits above, so SelectedMoveKind starts at 34, and
	/// moving either line changes that.
	/// </summary>
	public static int SelectedMoveKind = MainGame2.DefaultMoveKind;

	public static int adb = 0;

	public static int EditorStage = 1;

	/// <summary>
	/// At its initial 0, StageFrames would have to be negative for the stage skip in Update to
	/// start.
	/// </summary>
	public static int EditorStartFrame = 0;

	public static bool adf = false;

	public static Vector3 adg = Vector3.Zero;

	public static Vector3 adh = Vector3.Zero;

	public static bool adi = false;

	public static bool adj = false;

	public static GameConsole ConsoleComponent;

	private Stopwatch adl = new Stopwatch();

	public static int adm = 0;

	public static float adn = 0f;

	public static float ado = 0f;

	public static float adp = 0f;

	public static float adq = 0f;

	public static float adr = 0f;

	public static float ads = 713f;

	public static float adt = 0f;

	public static float adu = 0f;

	public static float adv = 0f;

	public static int adw = 0;

	public static string adx = string.Empty;

	public static string ady = string.Empty;

	public static int LiveBulletCount = 0;

	public static int aea = 0;

	public static int aeb = 0;

	/// <summary>
	/// Together with DebugMode, makes Draw call DrawDebugStats.
	/// </summary>
	public static bool DebugMenuVisible = false;

	public static bool FreeMoveMode = false;

	public static bool aee = false;

	public static float DebugPanelScale = 0f;

	public static int aeg = 0;

	public static int aeh = 0;

	public static int aei = 0;

	public static int aej = 0;

	public static float aek = 0f;

	public static float ael = 0f;

	public static int aem = 0;

	public static int aen = 0;

	public static int aeo = 0;

	public static int aep = 0;

	public static int aeq = 0;

	public static int HealthPickupCount = 0;

	public static int aes = 0;

	public static int aet = 0;

	public static int aeu = 0;

	public static bool aev = false;

	public static float aew = 5f;

	public static float aex = 2f;

	public static float aey = 1.5f;

	public static float aez = 6f;

	public static int afa = 0;

	public static int afb = 0;

	public static int afc = 0;

	public static bool aff = false;

	public static bool afg = false;

	public static int afh = 0;

	public static bool afi = false;

	public static int afj = 0;

	public static bool afk = false;

	public static int afl = 0;

	public static int afm = 0;

	public static bool afn = false;

	public static int afo = 0;

	public static int afp = 0;

	public static SpriteSheet SpriteAtlas;

	public static SpriteSheet afr;

	public static SpriteSheet afs;

	public static Texture2D[] aft;

	public static Texture2D[] afu;

	public static Texture2D afv;

	public static bool afw = true;

	public static RenderTarget2D afx;

	public static RenderTarget2D afy;

	public static RenderTarget2D afz;

	/// <summary>
	/// SceneTarget receives the finished scene. When SCREENFX is not 0, MainPassTarget and
	/// FirstPassTarget receive the main and first passes, and Draw composites them into
	/// SceneTarget.
	/// </summary>
	public static RenderTarget2D SceneTarget;

	public static RenderTarget2D MainPassTarget;

	public static RenderTarget2D FirstPassTarget;

	public static RenderTarget2D agd;

	public static RenderTarget2D age;

	public static Texture2D agf;

	public static Texture2D agg;

	public static Texture2D agh;

	public static Texture2D agi;

	public static Texture2D WhitePixel;

	public static Texture2D agk;

	public static Texture2D agl;

	public static Texture2D agm;

	public static Texture2D agn;

	public static Texture2D ago;

	public static Texture2D agp;

	public static Texture2D agq;

	public static Texture2D SoftGlowTexture;

	public static Texture2D ags;

	public static Texture2D agt;

	public static Texture2D OrbTexture;

	public static Texture2D agv;

	public static Texture2D agw;

	public static Texture2D agx;

	public static Texture2D RingSegmentTexture;

	public static Texture2D GaugeBarTexture;

	public static Texture2D aha;

	public static Texture2D ahb;

	public static Texture2D ahc;

	public static Texture2D ahd;

	public static Texture2D ahe;

	public static Texture2D ahf;

	public static Texture2D ahg;

	public static Texture2D ahh;

	public static Texture2D ahi;

	public static Texture2D ahj;

	public static Texture2D ahk;

	public static Texture2D ahl;

	public static Texture2D ahm;

	public static Texture2D ahn;

	public static Texture2D aho;

	public static Texture2D ahp;

	public static Texture2D ahq;

	public static Vector3Tween ahr;

	public static Vector3Tween ahs;

	public static Matrix ait = Matrix.Identity;

	public static Vector3 aht = Vector3.Zero;

	public static Vector3 ahu = Vector3.Zero;

	public static int ahv = 0;

	public static int ahw = 0;

	public static int ahx = 0;

	public static float ahy = 0f;

	public static Color ahz = new Color(255, 255, 255, 255);

	public static int aif = 0;

	/// <summary>
	/// Run-wide counters and flags; Draw reads eci to decide whether beams are drawn.
	/// </summary>
	public static MainGame2.FrameState RunState = new MainGame2.FrameState();

	public static OrientedBounds aia;

	public static OrientedBounds aib;

	public static RasterizerState WireframeState = new RasterizerState
	{
		FillMode = FillMode.WireFrame
	};

	/// <summary>
	/// DepthDisabledState and aik both disable depth test and depth write.
	/// </summary>
	public static DepthStencilState DepthDisabledState = new DepthStencilState
	{
		DepthBufferEnable = false,
		DepthBufferWriteEnable = false
	};

	public static DepthStencilState DepthWriteOnlyState = new DepthStencilState
	{
		DepthBufferEnable = false,
		DepthBufferWriteEnable = true
	};

	public static DepthStencilState aij = new DepthStencilState
	{
		DepthBufferEnable = true,
		DepthBufferWriteEnable = false
	};

	public static DepthStencilState aik = new DepthStencilState
	{
		DepthBufferEnable = false,
		DepthBufferWriteEnable = false
	};

	/// <summary>
	/// Used for the additive glows in Draw, which are tested against depth but do not write it. aij
	/// has the same settings.
	/// </summary>
	public static DepthStencilState DepthReadOnlyState = new DepthStencilState
	{
		DepthBufferEnable = true,
		DepthBufferWriteEnable = false
	};

	public static RasterizerState CullNoneState = new RasterizerState
	{
		CullMode = CullMode.None
	};

	public static SamplerState PointSamplerState = new SamplerState
	{
		Filter = TextureFilter.Point
	};

	public static RasterizerState WireframeNoCullState = new RasterizerState
	{
		FillMode = FillMode.WireFrame,
		CullMode = CullMode.None
	};

	public static SamplerState SharpMipSamplerState = new SamplerState
	{
		MipMapLevelOfDetailBias = -1f
	};

	public static SamplerState DefaultMipSamplerState = new SamplerState
	{
		MipMapLevelOfDetailBias = 0f
	};

	/// <summary>
	/// Result colour = destination × source colour, since the source factor is zero. Example:
	/// destination 0.8 and source 0.5 give 0.4, and a white source leaves the destination
	/// unchanged.
	/// </summary>
	public static BlendState MultiplyBlendState = new BlendState
	{
		ColorSourceBlend = Blend.Zero,
		ColorDestinationBlend = Blend.SourceColor
	};

	public static Matrix aic;

	public static Quaternion TempQuaternion;

	public static BoundingBox aie;

	public static float ajd = 0f;

	public static float ajg = 1.5f;

	public static float ajh = 4f;

	public static int aji = 0;

	public static int ajj = 0;

	public static int ajk = 0;

	public static Matrix ajl = Matrix.Identity;

	public static bool ajm = false;

	public static int ajn = 0;

	public static int ajo = 0;

	public static bool ajp = false;

	public static int ajq = 0;

	public static int ajr = 0;

	public static int ajs = 0;

	public static int ajt = 0;

	public static int aju = 0;

	public static int ajv = 0;

	public static Matrix ViewMatrix;

	public static Matrix FarProjection;

	public static Matrix NearProjection;

	public static Matrix aix;

	public static Matrix aiy;

	public static Matrix aiz;

	public static Matrix aja;

	/// <summary>
	/// FarViewProjection goes to the pools drawn with Camera.World, NearViewProjection to the
	/// fixed-view pools.
	/// </summary>
	public static Matrix FarViewProjection;

	public static Matrix NearViewProjection;

	public static Matrix aje;

	public static Matrix ajf;

	/// <summary>
	/// The four debris pools are created in LoadContent and are null until then.
	/// </summary>
	public static MainGame2.GameObjectPool BulletDebris;

	public static MainGame2.GameObjectPool FixedViewBulletDebris;

	public static MainGame2.GameObjectPool EnemyDebris;

	public static MainGame2.GameObjectPool FixedViewEnemyDebris;

	/// <summary>
	/// The window procedure that SetWindowLong returned in Initialize, or IntPtr.Zero if that call
	/// failed.
	/// </summary>
	private static IntPtr PreviousWindowProc;

	private static MainGame2.WindowProcDelegate WindowProcHook;

	public static float ali = 0f;

	public static float PlayerHitFlag = 0f;

	/// <summary>
	/// SphereSets and VariantClips each hold 37 jagged slots, all null at start.
	/// </summary>
	public static SkinnedSphere[][] SphereSets = new SkinnedSphere[37][];

	public static List<Movedata> MoveDataList = new List<Movedata>();

	public static List<Attackdata> AttackDataList = new List<Attackdata>();

	public static List<Placelist> PlaceDataList = new List<Placelist>();

	public static List<PathList> PathDataList = new List<PathList>();

	public static List<Muzzledata> MuzzleDataList = new List<Muzzledata>();

	public static MotData[] MotDataA = new MotData[41];

	public static MotData[] MotDataB = new MotData[54];

	public static Vector3[] alr = new Vector3[54];

	public static Vector2[][] als = new Vector2[20][];

	public static Vector3[] alt = new Vector3[54];

	public static ModelAnimationClip[][] VariantClips = new ModelAnimationClip[37][];

	public static Matrix[] AnimatedModelBones = new Matrix[55];

	public static Matrix[] AnimatedModel2Bones = new Matrix[30];

	public static int[][] alx = new int[100][];

	/// <summary>
	/// Sized by the CullCellCount constant, the same count the debug-box loop in Draw runs over.
	/// </summary>
	public static MainGame2.CullCell[] CullCells = new MainGame2.CullCell[MainGame2.CullCellCount];

	public static int alz = 0;

	public static int ama = 0;

	public static int amb = 0;

	public static int amc = 0;

	public static int amd = 0;

	public static int ame = 0;

	public static int amf = 0;

	public static Effect amg;

	public static Effect amh;

	public static Effect ami;

	public static Effect ScreenFxEffect;

	public static Effect PlayerEffect;

	public static Effect aml;

	public static Effect amm;

	public static Effect amn;

	private Effect amo;

	private Effect amp;

	public static int amq = 0;

	public static int amr = 0;

	public static bool ams = false;

	public static bool amt = false;

	public static int amu = 0;

	public static bool amv = true;

	public static bool amw = false;

	public static int amx = 0;

	public static int amy = 0;

	public static string amz = string.Empty;

	public static int ana = 0;

	public static int anb = 0;

	public static string anc = string.Empty;

	public static int ane;

	/// <summary>
	/// Exponent for the replay pass count in Update.
	/// </summary>
	public static int ReplaySpeed = 0;

	public static bool ang = false;

	public static int anh = 0;

	public static bool ani = true;

	public static string anj = string.Empty;

	public static bool ank = false;

	/// <summary>
	/// Read once from the local clock when the class's static fields are initialised.
	/// </summary>
	public static int StartDayOfYear = DateTime.Now.DayOfYear;

	public static int anm = 45;

	public static bool ann = true;

	/// <summary>
	/// Initialised after ann in declaration order, so it starts false; it copies ann's value once
	/// and is not tied to it afterwards.
	/// </summary>
	public static bool ano = !MainGame2.ann;

	public static bool IsHighResolutionFullScreen = false;

	public static GameTime CurrentGameTime = new GameTime();

	public static int anr = 0;

	public static int DebugMenuPageCount = 1;

	public static int DebugMenuEntryCount = 54;

	public static int anu = 1;

	public static int anv = 1;

	public static int RunnerMax = 5;

	public static int anx = 30;

	public static int any = 24;

	public const int CullCellCount = 10;

	public static int aoa = 30;

	public static string aob = string.Empty;

	public static bool aoc = false;

	public static bool aod = false;

	public static bool aoe = false;

	public static int aof = 0;

	public static bool aog = false;

	public static int aoh = 0;

	public static bool aoi = false;

	public static string[] aoj;

	public static bool aok = false;

	public static int aol = 0;

	public static bool aom = false;

	public static Model aon;

	public static Model aoo;

	public static Model aop;

	public static Model aoq;

	public static Model aor;

	public static Model aos;

	public static Model aot;

	public static float aou = 1f;

	public static SphereMesh DebugSphere;

	public static GraphicsSetup MultisampleSetup;

	public static bool ShowCollision = false;

	public static BasicEffect BasicEffect;

	public static int MsaaSamples = 0;

	public static GraphicsDeviceManager GraphicsManager;

	public static SpriteBatch SpriteBatch;

	public static ContentManager ContentManager;

	public static char[][] PaddedNumberText;

	public static char[][] NumberText;

	public static char[][] TwoDigitNumberText;

	public static char[][] PrefixedNumberText;

	public static int DestroyedBulletCount = 0;

	public static int CancelledBulletCount = 0;

	public static float apa = 0f;

	/// <summary>
	/// Set to FXLEVEL + 1 in the constructor. Until then it is 0, which drops the stage term from
	/// the pool spawn counts.
	/// </summary>
	public static int FxQuality = 0;

	public static int apc = 0;

	public static bool apm = false;

	public static bool apn = false;

	public static int InGameFrames = 0;

	/// <summary>
	/// Compared with EditorStartFrame for the stage skip, and checked for 0 to rebuild the tone
	/// curve during the extra passes.
	/// </summary>
	public static int StageFrames = 0;

	public static int apq = 0;

	public static GameScene CurrentPhase;

	public static GameScene aps;

	public static bool apt = false;

	public static StageGroup ArenaSelection = StageGroup.REACTOR;

	public static bool apv = false;

	public static LevelId CurrentStage = LevelId.TITLE;

	public static LevelId PreviousStage = LevelId.TITLE;

	public static MainStage CurrentMenu = MainStage.TITLE;

	public static int apz = 0;

	public static bool aqa = false;

	public static int aqb = 0;

	public static int aqc = 0;

	public static bool aqd = true;

	public static bool IsPaused = false;

	public static float aqf;

	public static SpriteFont FontRegular;

	public static SpriteFont FontLarge;

	public static SpriteFont FontMedium;

	public static SpriteFont FontTitle;

	public static bool aqk = false;

	public static bool aql = false;

	public static int UnlockedPointsTotal = 0;

	/// <summary>
	/// Defaults in place before ApplyResolution runs. The constructor copies them into the
	/// preferred back-buffer size, and Draw passes them to the screen effect.
	/// </summary>
	public static int ScreenWidth = 1280;

	public static int ScreenHeight = 720;

	public static float ScreenScale = 1f;

	/// <summary>
	/// Seeded with 0, so the sequence repeats from run to run as long as calls happen in the same
	/// order. The pools draw their spawn randomness from it.
	/// </summary>
	public static Random Rng = new Random(0);

	/// <summary>
	/// Its parameterless constructor seeds it from the clock, so unlike Rng it differs between
	/// runs.
	/// </summary>
	public static MainGame2.XorShiftRandom XorShiftRng = new MainGame2.XorShiftRandom();

	public static float aqs = 0f;

	public static int LastBullet = 0;

	public static BossEntity PlayerCraft;

	public static ModelRig EnemyRig = new ModelRig();

	public static SegmentPool PlayerShots = new SegmentPool();

	public static BulletManager Bullets = new BulletManager();

	public static PickupManager Pickups = new PickupManager();

	public static EffectSystem Effects = new EffectSystem();

	public static MainGame2.InputState DeviceInput = new MainGame2.InputState();

	public static SoundManager Audio = new SoundManager();

	public static GameScreenComponent ScreenComponent;

	public static DebugDrawer DebugLines = new DebugDrawer();

	public static NetworkGame Network = new NetworkGame();

	/// <summary>
	/// The config and save-data object, an instance of MainGame, used unqualified as GameConfig
	/// throughout this class.
	/// </summary>
	public static MainGame GameConfig = new MainGame();

	public static AchievementTable Achievements = default(AchievementTable);

	public static BackdropRenderer Backdrop = new BackdropRenderer();

	public static StageData StageInfo = new StageData();

	private DebugManager debugManager;

	public static PostProcessor PostProcessing;

	private SceneRenderer sceneRenderer;

	public static DebugMenuComponent DebugMenu;

	public static MainGame2.CameraState Camera = new MainGame2.CameraState();

	public static MainGame2.LightingSettings LightSettings = new MainGame2.LightingSettings();

	public static EffectDirector EffectLayers = new EffectDirector();

	public static int art = 0;

	public static int aru = 0;

	public static int UpdateCount = 0;

	/// <summary>
	/// Fixed-size scratch arrays of 3072 and 2048 coloured vertices.
	/// </summary>
	public static VertexPositionColor[] VertexBufferA = new VertexPositionColor[3072];

	public static VertexPositionColor[] VertexBufferB = new VertexPositionColor[2048];

	public static float[] RandomFloats;

	public static SpriteFont FontSmall;

	public static Matrix arz;

	public static Model acl;

	public static Model acm;

	public static Model acn;

	public static Model aco;

	public static int acp = 0;

	public static int acq = 0;

	public static GamePadState afd;

	public static GamePadState afe;

	public static InputManager InputManager;

	public static PlayerIndex ake;

	/// <summary>
	/// Per-button frame counts and analog values for this frame and the one before; Update reads
	/// Button5Frames for the debug turbo.
	/// </summary>
	public static MainGame2.HudLayout PadInput;

	public static MainGame2.HudLayout PreviousPadInput;

	/// <summary>
	/// These are structs held in static fields. Calling Press or Release on MainGame2.OkInput
	/// changes the field itself, while calling them on a copy held in a local changes only the
	/// copy.
	/// </summary>
	public static MainGame2.ButtonHoldState UpInput;

	public static MainGame2.ButtonHoldState DownInput;

	public static MainGame2.ButtonHoldState LeftInput;

	public static MainGame2.ButtonHoldState RightInput;

	public static MainGame2.ButtonHoldState OkInput;

	public static MainGame2.ButtonHoldState CancelInput;

	public static MainGame2.ButtonHoldState PauseInput;

	public static MainGame2.ButtonHoldState ShotInput;

	public static MainGame2.ButtonHoldState LaserInput;

	public static MainGame2.ButtonHoldState OverdriveInput;

	public static MainGame2.ButtonHoldState RevolveLeftInput;

	public static MainGame2.ButtonHoldState RevolveRightInput;

	public static int akv = 0;

	public static int akw = 0;

	public static MouseState akx;

	public static int aky = 0;

	public static int akz = 0;

	public static int ala = 0;

	public static int alb = 0;

	public static int alc = 0;

	public static int ald = 0;

	public static ButtonState LeftButtonState = ButtonState.Released;

	public static ButtonState PreviousLeftButtonState = ButtonState.Released;

	public static int alg = 0;

	/// <summary>
	/// StdCall matches the calling convention of a Win32 window procedure, which is how native code
	/// calls WindowProcHook.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private delegate IntPtr WindowProcDelegate(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

	/// <summary>
	/// Kinds of input device an InputState can be set to read through DeviceType.
	/// </summary>
	public enum InputDeviceType
	{
		XINPUT,
		WIN32API,
		DXINPUT,
		KEYBOARD
	}

	/// <summary>
	/// Per-run gauges, counters and flags, shared through the static RunState.
	/// </summary>
	public sealed class FrameState
	{
		/// <summary>
		/// SegmentGauge and OverdriveGauge start at 10000 rather than 0.
		/// </summary>
		public int SegmentGauge = 10000;

		public int OverdriveGauge = 10000;

		public int ead;

		public int eae;

		public ulong eaf;

		public int eag;

		public int eah;

		public int eai;

		public int eaj;

		public int EnemyBulletsErased;

		public int HitsTaken;

		public int eam;

		public bool ean;

		public int eao;

		public float ebg = 1f;

		public int OverdriveFrame;

		public float eas;

		public int eat;

		public int LaserCharge;

		public int eav;

		public int OrbCount;

		public int NewestOrbFade;

		public int BulletsShotDown;

		public int eaz;

		public int eba;

		public int ebb;

		public int ebc;

		public int ebd;

		public bool ebe;

		public bool ebf;

		public bool ebk = true;

		public int ebh;

		public int ebi;

		public int ebj;

		public bool ebl;

		public bool ebm;

		public int ebn;

		public int ebo;

		public float ebp = 1f;

		public int ebq;

		public int ebr;

		public int ebs;

		public Vector3 ebt = Vector3.Zero;

		public float ebu;

		public int ebv;

		public bool ebw;

		public int ebx;

		public int eby;

		public int ebz;

		public int eca;

		public int ecb;

		public int ecc;

		public int ecd;

		public bool ece;

		public int ecf;

		public int ecg;

		public int ech;

		public bool eci;

		public bool ecj;

		public float eck;

		public bool ecl;

		public int ecm;

		public int OverdriveExtension;
	}

	/// <summary>
	/// Keyboard and pad snapshots for the current and previous frame, plus stick settings; its
	/// press queries also read the static ButtonHoldState fields.
	/// </summary>
	public sealed class InputState
	{
		public bool StickAsDirections = true;

		public static float eda = 3f;

		public float edb = 1f;

		public float StickDeadZone = 0.2f;

		public GamePadState CurrentPad;

		public GamePadState PreviousPad;

		public KeyboardState CurrentKeyboard;

		public KeyboardState PreviousKeyboard;

		public MainGame2.InputDeviceType DeviceType;

		public int JoystickIndex;

		private PlayerIndex gamePadIndex;

		public byte[] KeyStates;

		public ExtendedPlayerIndex PlayerIndex;

		/// <summary>
		/// KeyStates gets 24 entries, each set to 0.
		/// </summary>
		public InputState()
		{
			this.KeyStates = new byte[24];
			for (int i = 0; i < 24; i++)
			{
				this.KeyStates[i] = 0;
			}
		}

		/// <summary>
		/// While set, ConfirmPressed, CancelPressed and AnyPressed report nothing. The per-frame
		/// input update clears it once no button or key is held.
		/// </summary>
		public bool IgnoreUntilRelease;

		/// <summary>
		/// Reads the static OkInput rather than this instance's pad or keyboard, so every
		/// InputState gives the same answer apart from its own IgnoreUntilRelease.
		/// </summary>
		public bool ConfirmPressed()
		{
			return !this.IgnoreUntilRelease && MainGame2.OkInput.IsPressed;
		}

		public bool CancelPressed()
		{
			return !this.IgnoreUntilRelease && MainGame2.CancelInput.IsPressed;
		}

		/// <summary>
		/// True on the frame any game button is first pressed or any key goes down.
		/// </summary>
		public bool AnyPressed()
		{
			if (this.IgnoreUntilRelease)
			{
				return false;
			}
			// A key counts only when it was up in PreviousKeyboard, so a held key is reported
			// once; this depends on PreviousKeyboard being updated every frame.
			foreach (Keys key in this.CurrentKeyboard.GetPressedKeys())
			{
				if (this.PreviousKeyboard.IsKeyUp(key))
				{
					return true;
				}
			}
			// Then come the twelve static button states, each true only on the first frame of its
			// hold.
			return MainGame2.UpInput.IsPressed || MainGame2.DownInput.IsPressed || MainGame2.LeftInput.IsPressed || MainGame2.RightInput.IsPressed || MainGame2.OkInput.IsPressed || MainGame2.CancelInput.IsPressed || MainGame2.PauseInput.IsPressed || MainGame2.ShotInput.IsPressed || MainGame2.LaserInput.IsPressed || MainGame2.OverdriveInput.IsPressed || MainGame2.RevolveLeftInput.IsPressed || MainGame2.RevolveRightInput.IsPressed;
		}
	}

	/// <summary>
	/// Holds light, hemisphere and fog settings in HSV form and rebuilds their RGB colours, light
	/// positions and fog ranges from them.
	/// </summary>
	public sealed class LightingSettings
	{
		public Lightdata[] CharacterLights = new Lightdata[3];

		public Lightdata[] BackgroundLights = new Lightdata[3];

		public Lightdata edv;

		public Colordata CharacterHemiSkyColor;

		public Colordata CharacterHemiGroundColor;

		public Colordata BackgroundHemiSkyColor;

		public Colordata BackgroundHemiGroundColor;

		public Matrix eea;

		public Matrix eeb;

		private Vector4 lightColor = new Vector4(1f, 1f, 1f, 0f);

		private Vector3 lightScale = new Vector3(10f, 10f, 10f);

		public float eee = 125f;

		public Vector4 eef = new Vector4(1f, 0.8f, 0.5f, 1f);

		public Vector4 eeg = new Vector4(0.2f, 0.2f, 0.2f, 1f);

		public Vector3 eeh = new Vector3(-10f, 10f, -10f);

		public float eei = 550f;

		public float eej = 90f;

		public Matrix eek;

		public Matrix eel;

		public float eem;

		public Vector3 een = Vector3.Zero;

		public Vector3 eeo = Vector3.Zero;

		public int eep;

		public int eeq;

		public float FogNear = 200f;

		public float FogFar = 3000f;

		public float Fog2Near = 5000f;

		public float Fog2Far = 8000f;

		public float SphereFogNear = 5000f;

		public float SphereFogFar = 10000f;

		public float HeightFogNear = 10f;

		public float HeightFogFar = -30f;

		public Vector4 FogColor = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 Fog2Color = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 SphereFogColor = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 HeightFogColor = new Vector4(0.6f, 0.8f, 1f, 1f);

		public Vector4 FogHsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 Fog2Hsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 SphereFogHsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 HeightFogHsv = new Vector4(0.6f, 0.8f, 1f, 1f);

		public Vector4 FogColorFrom = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 Fog2ColorFrom = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 FogColorTo = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector4 Fog2ColorTo = new Vector4(0.6f, 0.7f, 0.8f, 1f);

		public Vector2 FogRange;

		public Vector2 Fog2Range;

		public Vector2 SphereFogRange;

		public Vector2 HeightFogRange;

		public Vector2 efp;

		public int RebuildFrames;

		public Vector3 efr = new Vector3(1f, 0.2f, 0f) * 5f;

		public Vector3 efs = new Vector3(0.5f, 0.1f, 0f) * 4f;

		public Vector3 eft = new Vector3(0f, 0.2f, 1f) * 4f;

		public Vector3 efu = new Vector3(1f, 0.2f, 0f) * 10f;

		public Vector3 efv = new Vector3(0.5f, 0.1f, 0f) * 6f;

		public Vector3 efw = new Vector3(0f, 0.2f, 1f) * 6f;

		/// <summary>
		/// Rebuilds the values derived from the settings: each light's colour from its HSV form and
		/// its position from its rot and arc, the hemisphere colours and the sphere and height fog
		/// colours from their HSV forms, and the near/far pairs of the four fogs.
		/// </summary>
		public void RebuildDerivedValues()
		{
			// Both arrays must hold at least three lights, or this loop throws
			// IndexOutOfRangeException.
			for (int i = 0; i < 3; i++)
			{
				this.CharacterLights[i].color = this.HsvToRgb(this.CharacterLights[i].hsv);
				this.BackgroundLights[i].color = this.HsvToRgb(this.BackgroundLights[i].hsv);
				this.CharacterLights[i].pos = this.LightPosition(this.CharacterLights[i]);
				this.BackgroundLights[i].pos = this.LightPosition(this.BackgroundLights[i]);
			}
			this.CharacterHemiSkyColor.color = this.HsvToRgb(this.CharacterHemiSkyColor.hsv);
			this.CharacterHemiGroundColor.color = this.HsvToRgb(this.CharacterHemiGroundColor.hsv);
			this.BackgroundHemiSkyColor.color = this.HsvToRgb(this.BackgroundHemiSkyColor.hsv);
			this.BackgroundHemiGroundColor.color = this.HsvToRgb(this.BackgroundHemiGroundColor.hsv);
			this.SphereFogColor = this.HsvToRgb(this.SphereFogHsv);
			this.HeightFogColor = this.HsvToRgb(this.HeightFogHsv);
			// Each range packs near as X and far as Y; the height fog's defaults of 10 and -30
			// give (10, -30).
			this.FogRange = new Vector2(this.FogNear, this.FogFar);
			this.Fog2Range = new Vector2(this.Fog2Near, this.Fog2Far);
			this.SphereFogRange = new Vector2(this.SphereFogNear, this.SphereFogFar);
			this.HeightFogRange = new Vector2(this.HeightFogNear, this.HeightFogFar);
		}

		/// <summary>
		/// RGB to HSV, each part 0..1 with hue as a fraction of the circle. W is passed through.
		/// </summary>
		public Vector4 RgbToHsv(Vector4 color)
		{
			// Example: (1, 0.5, 0) has max 1, min 0 and delta 1, and red is the max, so hue = 0.5
			// / 6 ≈ 0.083, saturation 1, value 1. For (1, 0, 0.5) the hue is -0.5 / 6, which wraps
			// to about 0.917. When two channels tie for the max, the earlier test wins.
			float max = Math.Max(color.X, Math.Max(color.Y, color.Z));
			float min = Math.Min(color.X, Math.Min(color.Y, color.Z));
			float delta = max - min;
			float hue = 0f;
			// Grey and black have delta 0 and keep hue 0. Black also has max 0 and gets saturation
			// 0 rather than a division by zero.
			if (delta > 0f)
			{
				if (max == color.X)
				{
					hue = (color.Y - color.Z) / delta;
				}
				else if (max == color.Y)
				{
					hue = 2f + (color.Z - color.X) / delta;
				}
				else
				{
					hue = 4f + (color.X - color.Y) / delta;
				}
				hue /= 6f;
				if (hue < 0f)
				{
					hue += 1f;
				}
			}
			float saturation = (max > 0f) ? (delta / max) : 0f;
			return new Vector4(hue, saturation, max, color.W);
		}

		/// <summary>
		/// HSV to RGB, the inverse of RgbToHsv(Vector4). W is passed through.
		/// </summary>
		public Vector4 HsvToRgb(Vector4 hsv)
		{
			// The hue wraps into 0..1 first: 1.25 becomes 0.25 and -0.25 becomes 0.75.
			float hue = hsv.X % 1f;
			if (hue < 0f)
			{
				hue += 1f;
			}
			hue *= 6f;
			// The sector, 0 to 5, picks which channel gets value, p, q or t. Example: (0.083, 1,
			// 1) gives hue × 6 ≈ 0.5, so sector 0, fraction 0.5, p 0 and t 0.5. The result is (1,
			// 0.5, 0), the colour from the RgbToHsv example.
			int sector = (int)Math.Floor(hue);
			float fraction = hue - sector;
			float value = hsv.Z;
			float p = value * (1f - hsv.Y);
			float q = value * (1f - hsv.Y * fraction);
			float t = value * (1f - hsv.Y * (1f - fraction));
			switch (sector)
			{
			case 0:
				return new Vector4(value, t, p, hsv.W);
			case 1:
				return new Vector4(q, value, p, hsv.W);
			case 2:
				return new Vector4(p, value, t, hsv.W);
			case 3:
				return new Vector4(p, q, value, hsv.W);
			case 4:
				return new Vector4(t, p, value, hsv.W);
			// The default branch handles sector 5.
			default:
				return new Vector4(value, p, q, hsv.W);
			}
		}

		/// <summary>
		/// rot turns around the vertical axis and arc raises the light, both in degrees; the unit
		/// direction is scaled by lightScale.
		/// </summary>
		private Vector3 LightPosition(Lightdata light)
		{
			double rot = MathHelper.ToRadians(light.rot);
			double arc = MathHelper.ToRadians(light.arc);
			// Example: rot 0 and arc 0 give (1, 0, 0), scaled to (10, 0, 0); rot 90 gives (0, 0,
			// 10); arc 90 points straight up to (0, 10, 0), up to float rounding.
			Vector3 direction = new Vector3((float)(Math.Cos(arc) * Math.Cos(rot)), (float)Math.Sin(arc), (float)(Math.Cos(arc) * Math.Sin(rot)));
			return direction * this.lightScale;
		}
	}

	/// <summary>
	/// Pairs a model with its rigid animation player and clip.
	/// </summary>
	public struct ModelAnimationSlot
	{
		public Model Model;

		public RigidAnimationPlayer Player;

		public ModelAnimationClip Clip;

		public bool egh;

		public Matrix egi;

		public ModelBone egj;
	}

	/// <summary>
	/// A xorshift generator over four int words that replaces Random's integer methods. NextDouble,
	/// NextBytes and Sample are not overridden, so they still use the base Random's own state,
	/// which its parameterless constructor seeds separately.
	/// </summary>
	public sealed class XorShiftRandom : Random
	{
		/// <summary>
		/// Seeds from the low 32 bits of the current tick count, so two generators made within the
		/// same tick start alike.
		/// </summary>
		public XorShiftRandom() : this((int)DateTime.Now.Ticks)
		{
		}

		public XorShiftRandom(int seed)
		{
			// Example: seed 1 gives x 1, y 65536, z 65537 and w 65536 ^ 65537 = 1.
			this.x = seed;
			this.y = ((seed << 16) + (seed >> 16));
			this.z = this.x + this.y;
			this.w = (this.y ^ this.z);
		}

		public override int Next()
		{
			// Shift binds tighter than ^, so t = y ^ (y << 11). The words then move down one
			// place, and x gets the mixed value, which is also returned.
			int t = this.y ^ this.y << 11;
			this.y = this.z;
			this.z = this.w;
			this.w = this.x;
			this.x = (this.x ^ this.x >> 19 ^ (t ^ t >> 8));
			return this.x;
		}

		public override int Next(int minValue, int maxValue)
		{
			// The unsigned shift drops the sign, giving 0 to 2^31 - 1 before the modulo. Example:
			// Next() = -6 becomes 4294967290 as a uint and 2147483645 after the shift, so Next(10)
			// returns 5.
			return (int)((uint)this.Next() >> 1) % (maxValue - minValue) + minValue;
		}

		public override int Next(int maxValue)
		{
			return this.Next(0, maxValue);
		}

		private int x;

		private int y;

		private int z;

		private int w;
	}

	/// <summary>
	/// Camera path following, shake and derived transforms. StartPath sets up a path, and each
	/// later FollowPath(true) moves one frame along it.
	/// </summary>
	public sealed class CameraState
	{
		public Vector3 Drift = Vector3.Zero;

		public bool egq;

		public float egr;

		public float egs;

		public int egt;

		public Vector3 egu = Vector3.Zero;

		public Vector3 egv = Vector3.Zero;

		public bool egw;

		public FloatLerp Pan;

		public int egy;

		public FloatLerp egz;

		public FloatLerp eha;

		public FloatLerp ehb;

		public Vector3Tween ehc;

		public MainGame2.ModelAnimationSlot ehd;

		public MainGame2.ModelAnimationSlot ehe;

		public Vector3 ehf = Vector3.Zero;

		public Vector3 ehg = Vector3.Zero;

		public float ehh = -7f;

		public float ehi = 180f;

		public float ehj = 200f;

		public float ehk = 48f;

		public float ehl = 25f;

		public FloatLerp Perspective;

		public float ehn = 0.01f;

		public Vector3 eho = Vector3.Zero;

		public Vector3 ehp = Vector3.Zero;

		public Vector3 ehq = Vector3.Zero;

		public Vector3 ehr = Vector3.Zero;

		public Matrix ehs = Matrix.Identity;

		private Vector3 pivotOffset = Vector3.Zero;

		public Matrix PlaneRotation;

		public Matrix TurnStep;

		public int ehw;

		public FloatLerp ehx;

		public FloatLerp ehy;

		public int ehz;

		public FloatLerp eia;

		public float eib;

		public float eic;

		public Viewport Viewport;

		public Matrix ViewWorld;

		public Matrix eih;

		public Matrix eii;

		public Quaternion eik;

		public Matrix eil;

		public int eit;

		public int eiu;

		private Quaternion rotationFrom;

		private Quaternion rotationTo;

		public Matrix eix;

		public bool eiy;

		public Matrix World = Matrix.Identity;

		public Matrix CameraSpaceToView = Matrix.Identity;

		public Vector3 eij = Vector3.Zero;

		public Vector3 EyePosition = Vector3.Zero;

		public Vector3 SpaceCenter = Vector3.Zero;

		public Vector3 UpVector = Vector3.Zero;

		public Vector3 PortalCorner1 = new Vector3(-1f, -1f, 0f);

		public Vector3 PortalCorner2 = new Vector3(1f, -1f, 0f);

		public Vector3 PortalCorner3 = new Vector3(1f, 1f, 0f);

		public Vector3 PortalCorner4 = new Vector3(-1f, 1f, 0f);

		public float eiz;

		public FloatLerp eja;

		public float ejb;

		public bool ejc;

		public Vector3 ejd;

		public Vector3 eje = new Vector3(95f, -138f, 0f);

		public Vector3 ejf = new Vector3(250f, -80f, 0f);

		public Vector3 ejg = new Vector3(300f, 0f, 0f);

		public Vector3 ejh = new Vector3(300f, 3f, 0f);

		public Vector3 TurnPivot = Vector3.Zero;

		/// <summary>
		/// Set while the camera path loops; PatternActor then wraps path progress at 1800.
		/// </summary>
		public bool IsLooping;

		/// <summary>
		/// How far the camera has moved along its path, in the units of PatternActor.PathProgress.
		/// </summary>
		public float Progress;

		/// <summary>
		/// Offset of the current shake, rebuilt by UpdateShake each played frame. Whatever builds
		/// the view adds it to the eye position.
		/// </summary>
		public Vector3 ShakeOffset = Vector3.Zero;

		private FloatLerp shakePower;

		private float shakeFrequency;

		private int shakeTicks;

		/// <summary>
		/// The path the camera runs: an index into PathDataList, or -1 for the current stage's.
		/// </summary>
		public int PathIndex = -1;

		/// <summary>
		/// Frames since the path started; a camera command acts on the frame it names.
		/// </summary>
		public int PathFrame;

		/// <summary>
		/// Progress added each frame, set by the SPEED commands.
		/// </summary>
		public FloatLerp Speed;

		/// <summary>
		/// The turn of the camera plane in degrees (CameraAngle), set by the ROTATE commands.
		/// </summary>
		public FloatLerp Turn;

		/// <summary>
		/// The camera's rotation (PlaneRotation), used to turn camera-relative offsets into the scene.
		/// </summary>
		public Matrix ViewRotation
		{
			get
			{
				return this.PlaneRotation;
			}
		}

		public Matrix Rotation
		{
			get
			{
				return this.PlaneRotation;
			}
		}

		/// <summary>
		/// The camera's own world transform (ViewWorld), which places points around the camera.
		/// </summary>
		public Matrix Transform
		{
			get
			{
				return this.ViewWorld;
			}
		}

		public Vector3 camerapos
		{
			get
			{
				return this.SpaceCenter;
			}
		}

		/// <summary>
		/// Starts a shake of the given strength that dies away linearly over frames. frequency is
		/// in swings per frame, so 0.5 flips every frame and 0.1 takes ten frames per swing.
		/// </summary>
		public void Shake(float power, float frequency, int frames)
		{
			this.shakePower.StartLerp(power, 0f, frames, false);
			this.shakeFrequency = frequency;
			this.shakeTicks = 0;
		}

		/// <summary>
		/// Advances the shake lerp and the tick count, then sets a Lissajous-like offset: x uses
		/// the angle, y 1.3 times it, both scaled by the current power. Example: frequency 0.25 at
		/// tick 1 gives an angle of π/2, so x is 1 and y is cos(0.65π) ≈ -0.45, each times the
		/// power.
		/// </summary>
		public void UpdateShake()
		{
			this.shakePower.Advance();
			this.shakeTicks++;
			float angle = MathHelper.TwoPi * this.shakeFrequency * this.shakeTicks;
			this.ShakeOffset = new Vector3((float)Math.Sin((double)angle), (float)Math.Cos((double)(angle * 1.3f)), 0f) * this.shakePower.Current;
		}

		/// <summary>
		/// Puts the camera at the start of path (-1: the stage's own path): progress 0, standing
		/// still, no pan or turn, the perspective at 65 and the camera world where the path begins.
		/// </summary>
		public void StartPath(int path)
		{
			this.PathIndex = path;
			this.PathFrame = 0;
			this.Progress = 0f;
			this.Speed.SetImmediate(0f);
			this.Turn.SetImmediate(0f);
			this.Pan.SetImmediate(0f);
			this.Perspective.SetImmediate(65f);
			MainGame2.CameraAngle = 0f;
			this.TurnStep = Matrix.Identity;
			this.World = Matrix.Identity;
			// FollowPath(false) only places World. It runs no commands and keeps PathFrame at 0,
			// so the first FollowPath(true) still applies the frame-0 commands.
			this.FollowPath(false);
		}

		/// <summary>
		/// One frame along the path (advance), or only World from the path: the commands of this
		/// frame (SPEED sets the speed, PAN Pan, the sideways turn of the view, ROTATE the turn of
		/// the camera plane, with TurnStep its turn in this frame, PERSPECTIVE Perspective; each
		/// eases to value1 over value2 frames, or at once when value2 is 0), then Progress by the
		/// speed. World is then the place on the path at Progress, the distance along the keys:
		/// pathtype 0 runs straight from key to key, 1 through them as a Catmull-Rom curve. The
		/// camera faces along the keys' handles, eased between keys the same way, or along the
		/// path where the handles are zero. A path without keys leaves World where it is.
		/// </summary>
		public void FollowPath(bool advance)
		{
			// A missing path, with an index at or past PathDataList.Count, leaves every field as
			// it was, including Progress and PathFrame. With PathIndex -1 the stage's enum value
			// is the index.
			int index = this.PathIndex >= 0 ? this.PathIndex : (int)MainGame2.CurrentStage;
			if (index >= MainGame2.PathDataList.Count)
			{
				return;
			}
			PathList path = MainGame2.PathDataList[index];
			if (advance)
			{
				// Every command is scanned each frame, and only those whose frame equals PathFrame
				// act. If two of the same type share a frame, the later one stays in force.
				foreach (Cameracmd command in path.camcmd)
				{
					if (command.frame != this.PathFrame)
					{
						continue;
					}
					switch ((CameraMotion)command.cmdtype)
					{
					case CameraMotion.SPEED:
						CameraState.Ease(ref this.Speed, command);
						break;
					case CameraMotion.PAN:
						CameraState.Ease(ref this.Pan, command);
						break;
					case CameraMotion.ROTATE:
						CameraState.Ease(ref this.Turn, command);
						break;
					case CameraMotion.PERSPECTIVE:
						CameraState.Ease(ref this.Perspective, command);
						break;
					}
				}
				this.PathFrame++;
				// The lerps advance after this frame's commands start them, so an eased change
				// begins moving in the same frame.
				this.Speed.Advance();
				this.Turn.Advance();
				this.Pan.Advance();
				this.Perspective.Advance();
				this.Progress += this.Speed.Current;
				// TurnStep holds only this frame's change of turn, about the X axis: Turn going
				// from 10 to 12 gives a 2-degree rotation. CameraAngle is then brought up to date
				// for the next frame.
				this.TurnStep = Matrix.CreateRotationX(MathHelper.ToRadians(this.Turn.Current - MainGame2.CameraAngle));
				MainGame2.CameraAngle = this.Turn.Current;
			}
			List<Pathkey> keys = path.pathkey;
			if (keys.Count == 0)
			{
				return;
			}
			int from = 0;
			float along = this.Progress;
			// The walk subtracts whole straight-segment lengths from Progress. Example: keys 10
			// and then 20 apart, with Progress 25. The first segment takes 10, leaving 15, and 15
			// of 20 gives amount 0.75 on the second segment.
			while (from < keys.Count - 1 && along > Vector3.Distance(keys[from].point, keys[from + 1].point))
			{
				along -= Vector3.Distance(keys[from].point, keys[from + 1].point);
				from++;
			}
			// Past the last key, from and to both end on the last key, length is 0 and the camera
			// rests there; a single key gives the same result.
			int to = Math.Min(from + 1, keys.Count - 1);
			float length = Vector3.Distance(keys[from].point, keys[to].point);
			float amount = length > 0f ? Math.Min(along / length, 1f) : 0f;
			Vector3 position;
			Vector3 direction;
			if (path.pathtype == 1)
			{
				// Catmull-Rom needs a key before and a key after, and at either end the end key
				// stands in. The amount still comes from straight-line lengths.
				Pathkey before = keys[Math.Max(from - 1, 0)];
				Pathkey after = keys[Math.Min(to + 1, keys.Count - 1)];
				position = Vector3.CatmullRom(before.point, keys[from].point, keys[to].point, after.point, amount);
				direction = Vector3.CatmullRom(before.handle, keys[from].handle, keys[to].handle, after.handle, amount);
			}
			else
			{
				position = Vector3.Lerp(keys[from].point, keys[to].point, amount);
				direction = Vector3.Lerp(keys[from].handle, keys[to].handle, amount);
			}
			if (direction == Vector3.Zero)
			{
				direction = keys[to].point - keys[from].point;
			}
			if (direction == Vector3.Zero)
			{
				direction = Vector3.Forward;
			}
			// CreateLookAt gives a view matrix, and its inverse is the camera's world transform,
			// with up along Vector3.Up.
			this.World = Matrix.Invert(Matrix.CreateLookAt(position, position + direction, Vector3.Up));
		}

		/// <summary>
		/// value2 is a frame count cut to an int, so 2.9 eases over 2 frames; 0 or less sets value1
		/// at once.
		/// </summary>
		private static void Ease(ref FloatLerp value, Cameracmd command)
		{
			if (command.value2 > 0f)
			{
				value.StartLerp(command.value1, (int)command.value2, true);
			}
			else
			{
				value.SetImmediate(command.value1);
			}
		}
	}

	/// <summary>
	/// A fixed-capacity pool drawn with one instanced call per mesh-part pass. Live objects always
	/// occupy Items[0] to Items[ActiveCount - 1]: spawns append at ActiveCount and are dropped once
	/// it reaches Capacity, and Update swap-removes expired objects.
	/// </summary>
	public sealed class GameObjectPool
	{
		public GameObjectPool(int capacity, int objectType, bool fixedView)
		{
			// With FixedView set the pool draws with an identity first matrix and NearViewProjection, ignoring camera
			// matrix Camera.World. Otherwise it uses Camera.World and FarViewProjection.
			this.FixedView = fixedView;
			this.ObjectType = objectType;
			this.Capacity = capacity;
			// The graphics device must exist here, so pools are built from LoadContent or later.
			this.instanceBuffer = new InstanceVertexBuffer<GameObject>(MainGame2.GraphicsManager.GraphicsDevice, this.Capacity * 2);
			this.Reset();
		}

		public void Reset()
		{
			// A new array replaces the old one, so all objects, live or not, are discarded.
			this.Items = new GameObject[this.Capacity];
			this.ActiveCount = 0;
		}

		public void ExpireAll()
		{
			// Every slot is marked, inactive ones included. ActiveCount is left alone, and slots
			// leave the active range only when Update(float) finds that their Update returns false.
			for (int i = 0; i < this.Capacity; i++)
			{
				this.Items[i].LifeTime = -1f;
			}
		}

		public void Spawn(Vector3 position)
		{
			if (this.ActiveCount < this.Capacity)
			{
				// Spawn uses the pool's ObjectType, while the scattered spawns pass their own
				// kind.
				this.Items[this.ActiveCount++].Initialize(MainGame2.Rng, position, this.ObjectType);
			}
		}

		public void SpawnBackgroundItem(Vector3 position, float scale)
		{
			if (this.ActiveCount < this.Capacity)
			{
				this.Items[this.ActiveCount++].CreateBGitem(position, this.ObjectType, scale);
			}
		}

		public void SpawnLaser(Vector3 position)
		{
			if (this.ActiveCount < this.Capacity)
			{
				this.Items[this.ActiveCount++].InitializeLaser(position, this.ObjectType);
			}
		}

		public void SpawnBackgroundLaser(Vector3 start, Vector3 end)
		{
			if (this.ActiveCount < this.Capacity)
			{
				this.Items[this.ActiveCount++].InitializeLaserBG(start, end, this.ObjectType);
			}
		}

		public void SpawnBurst(Vector3 position, int stage, int baseCount)
		{
			// count = baseCount + bit[stage, 3] × FxQuality. Example: baseCount 4, bit 3, FXLEVEL 1 (FxQuality
			// 2) gives 4 + 3 × 2 = 10. Spawns beyond Capacity are dropped.
			int count = baseCount + MainGame2.StageInfo.dataXml[stage, 3] * MainGame2.FxQuality;
			for (int i = 0; i < count; i++)
			{
				if (this.ActiveCount < this.Capacity)
				{
					this.Items[this.ActiveCount++].Initialize(MainGame2.Rng, position, this.ObjectType);
				}
			}
		}

		public void SpawnScattered(Vector3 position, int stage, int baseCount, int kind)
		{
			float spread = MainGame2.StageInfo.GetAttribute(stage);
			float speed = MainGame2.StageInfo.dataXml[stage, 4];
			// Stage columns: 3 adds to the count, 4 is the speed, and 5 sets the scale as 1 +
			// value × 0.1, so a value of 3 gives 1.3.
			float scale = 1f + MainGame2.StageInfo.dataXml[stage, 5] * 0.1f;
			int count = baseCount + MainGame2.StageInfo.dataXml[stage, 3] * MainGame2.FxQuality;
			for (int i = 0; i < count; i++)
			{
				if (this.ActiveCount < this.Capacity)
				{
					// RandomInBox is called once per item, so each spawn gets its own offset within the
					// stage's spread.
					this.Items[this.ActiveCount++].Initialize(MainGame2.Rng, position + MainGame2.RandomInBox(spread), kind, speed, scale);
				}
			}
		}

		public void SpawnScatteredFixedSpeed(Vector3 position, int stage, int baseCount, int kind)
		{
			float spread = MainGame2.StageInfo.GetAttribute(stage);
			// Unlike SpawnScattered, speed here is always 5 and does not come from the stage
			// table.
			float speed = 5f;
			float scale = 1f + MainGame2.StageInfo.dataXml[stage, 5] * 0.1f;
			int count = baseCount + MainGame2.StageInfo.dataXml[stage, 3] * MainGame2.FxQuality;
			for (int i = 0; i < count; i++)
			{
				if (this.ActiveCount < this.Capacity)
				{
					this.Items[this.ActiveCount++].Initialize(MainGame2.Rng, position + MainGame2.RandomInBox(spread), kind, speed, scale);
				}
			}
		}

		public void Update(float elapsed)
		{
			if (this.ActiveCount > 0)
			{
				int i = 0;
				// An expired object swaps with the last live one and i stays put, so the moved
				// object is updated in the same call and order is not kept. Example: three live
				// objects, and object 0 expires. Object 2 moves to slot 0, ActiveCount becomes 2,
				// and slot 0 is checked again.
				while (i < this.ActiveCount)
				{
					if (this.Items[i].Update(elapsed))
					{
						i++;
					}
					else
					{
						GameObject expired = this.Items[i];
						this.ActiveCount--;
						this.Items[i] = this.Items[this.ActiveCount];
						this.Items[this.ActiveCount] = expired;
					}
				}
			}
		}

		public void Draw(bool primaryTechnique)
		{
			if (this.ActiveCount > 0)
			{
				// Upload copies the live range into the instance buffer and returns where it
				// starts; that offset feeds the second binding.
				int instanceOffset = this.instanceBuffer.Upload(this.Items, 0, this.ActiveCount);
				foreach (ModelMesh mesh in this.Model.Meshes)
				{
					foreach (ModelMeshPart part in mesh.MeshParts)
					{
						Effect effect = part.Effect;
						// The technique, the matrices and the fixed third parameter are set on
						// every part on every call, because a pool's Model may be shared with
						// another pool.
						if (primaryTechnique)
						{
							effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182628780)];
						}
						else
						{
							effect.CurrentTechnique = effect.Techniques[StringResolver.DecodeString(1182628810)];
						}
						if (this.FixedView)
						{
							effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(Matrix.Identity);
							effect.Parameters[StringResolver.DecodeString(1182628849)].SetValue(MainGame2.NearViewProjection);
							effect.Parameters[StringResolver.DecodeString(1182628856)].SetValue(new Vector3(0f, 0f, 30f));
						}
						else
						{
							effect.Parameters[StringResolver.DecodeString(1182628837)].SetValue(MainGame2.Camera.World);
							effect.Parameters[StringResolver.DecodeString(1182628849)].SetValue(MainGame2.FarViewProjection);
							effect.Parameters[StringResolver.DecodeString(1182628856)].SetValue(new Vector3(0f, 0f, 30f));
						}
						// Binding 0 is the mesh geometry and binding 1 the instance data, stepped
						// once per instance; DrawInstancedPrimitives then draws ActiveCount copies
						// of the part.
						this.vertexBindings[0] = new VertexBufferBinding(part.VertexBuffer, part.VertexOffset);
						this.vertexBindings[1] = new VertexBufferBinding(this.instanceBuffer.GetBuffer(), instanceOffset, 1);
						MainGame2.GraphicsManager.GraphicsDevice.SetVertexBuffers(this.vertexBindings);
						MainGame2.GraphicsManager.GraphicsDevice.Indices = part.IndexBuffer;
						foreach (EffectPass pass in effect.CurrentTechnique.Passes)
						{
							pass.Apply();
							MainGame2.GraphicsManager.GraphicsDevice.DrawInstancedPrimitives(PrimitiveType.TriangleList, 0, 0, part.NumVertices, part.StartIndex, part.PrimitiveCount, this.ActiveCount);
						}
					}
				}
			}
		}

		public int ObjectType;

		public bool FixedView;

		public int Capacity;

		public static int ejt;

		public Model Model;

		public GameObject[] Items;

		public int ActiveCount = 0;

		private InstanceVertexBuffer<GameObject> instanceBuffer;

		private VertexBufferBinding[] vertexBindings = new VertexBufferBinding[2];
	}

	public struct LayoutInfo
	{
		public int ekb;

		public int ekc;

		public int ekd;

		public int eke;

		public int ekf;

		public float ekg;

		public float ekh;

		public int eki;
	}

	/// <summary>
	/// Frame counts per button and direction, trigger values and stick positions for one frame,
	/// kept for the current and previous frame in PadInput and PreviousPadInput.
	/// </summary>
	public struct HudLayout
	{
		public int Button0Frames;

		public int Button1Frames;

		public int Button2Frames;

		public int Button3Frames;

		public int UpFrames;

		public int DownFrames;

		public int RightFrames;

		public int LeftFrames;

		public int Button4Frames;

		public int Button5Frames;

		public int LeftTriggerFrames;

		public int RightTriggerFrames;

		public int Button6Frames;

		public int Button7Frames;

		public int Button8Frames;

		public int Button9Frames;

		public float LeftTrigger;

		public float RightTrigger;

		public Vector2 LeftStick;

		public Vector2 RightStick;
	}

	/// <summary>
	/// Tracks one button across frames: Count is frames held, IsPressed is true on the first held
	/// frame and IsReleased on the first frame after a hold. Example: Press, Press, Release,
	/// Release. IsPressed is true then false, and IsReleased is true then false.
	/// </summary>
	public struct ButtonHoldState
	{
		public void Reset()
		{
			this.Count = 0;
			this.Value = 0f;
			this.IsPressed = false;
			this.IsReleased = false;
		}

		public void Press()
		{
			if (this.Count == 0)
			{
				this.IsPressed = true;
			}
			else
			{
				this.IsPressed = false;
			}
			this.IsReleased = false;
			this.Count++;
		}

		/// <summary>
		/// Same as Press but also stores the analog value, which Release clears to 0.
		/// </summary>
		public void PressWithValue(float value)
		{
			if (this.Count == 0)
			{
				this.IsPressed = true;
			}
			else
			{
				this.IsPressed = false;
			}
			this.IsReleased = false;
			this.Count++;
			this.Value = value;
		}

		public void Release()
		{
			if (this.Count > 0)
			{
				this.IsReleased = true;
			}
			else
			{
				this.IsReleased = false;
			}
			this.IsPressed = false;
			this.Count = 0;
			this.Value = 0f;
		}

		public int Count;

		public float Value;

		public bool IsPressed;

		public bool IsReleased;

		public int HeldFrames
		{
			get
			{
				return this.Count;
			}
		}

		public bool JustPressed
		{
			get
			{
				return this.IsPressed;
			}
		}
	}

	/// <summary>
	/// Only Bounds is read in this class, by the debug boxes in Draw.
	/// </summary>
	public struct CullCell
	{
		public CullCellContents Contents;

		public bool ell;

		public int elm;

		public int eln;

		public Vector3 elo;

		public BoundingBox Bounds;
	}
}
