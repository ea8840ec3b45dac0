using System;
using System.Collections.Generic;
using SELSALOR;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using SpriteSheetRuntime;

public sealed partial class MainGame2
{
	/// <summary>
	/// Length of the screen component's TopVertices and BottomVertices.
	/// </summary>
	public static int MaxVertices = 101;

	/// <summary>
	/// Ticks of the current phase, counted by the screen component's phase blocks.
	/// </summary>
	public static int PhaseTicks = 0;

	/// <summary>
	/// Frames since the last phase change, counted in GameScreenComponent.UpdateOverlay.
	/// </summary>
	public static int FrameTicks = 0;

	/// <summary>
	/// Title sub-screen: -1 the menu tree, 6 result and replay, 7 options, 8 achievements, 9 play
	/// status, 10 ranking, 11 credits, 12 gallery, 13 screen adjust, 14 challenge select, 15 key
	/// config, 16 name registration.
	/// </summary>
	public static int MenuMode = -1;

	public static bool IsLoading = false;

	public static bool InputBlocked = false;

	public static bool MusicMuted = false;

	public static bool ForceLogo = false;

	public static bool ShowHelpImages = true;

	public static bool ShowDebugInfo
	{
		get
		{
			return MainGame2.DebugInfoOverlay;
		}
		set
		{
			MainGame2.DebugInfoOverlay = value;
		}
	}

	public static bool ShowFps = false;

	public static bool AutoCapture = false;

	public static bool ScreenshotRequested = false;

	/// <summary>
	/// Set when the player is lost: the game-over screen then holds 300 ticks before its fade.
	/// </summary>
	public static bool GameOverWait = false;

	/// <summary>
	/// Frames of the clear and fail messages of a challenge; the stage code starts them (about 130)
	/// and the screen component runs them down and ends the run at zero.
	/// </summary>
	public static int ChallengeClearTimer = 0;

	public static int ChallengeFailTimer = 0;

	/// <summary>
	/// Ticks since the stage started, up to 100: the white intro cover fades over them.
	/// </summary>
	public static int StageIntroTicks = 0;

	/// <summary>
	/// Frames left of the quit effect, which shrinks the window before the exit.
	/// </summary>
	public static int WindowEffectFrames = 0;

	/// <summary>
	/// Stages reached in the last run (0 to 13), set by FinishGame.
	/// </summary>
	public static int LastStageNumber = 0;

	public static bool AchievementsDisabled = false;

	/// <summary>
	/// Title menu cursor; -1 until the cursor first moves.
	/// </summary>
	public static int TitleCursor = -1;

	/// <summary>
	/// Last traced step, for the debug text.
	/// </summary>
	public static int TraceStep = 0;

	public static RenderTarget2D RenderTarget;

	/// <summary>
	/// The white pixel the overlays are drawn with.
	/// </summary>
	public static Texture2D PixelTexture
	{
		get
		{
			return MainGame2.WhitePixel;
		}
	}

	public static Texture2D FlashTexture;

	public static Texture2D TitleTexture;

	/// <summary>
	/// Challenge messages: 0 to 2 the start banners, 3 the start message, 4 clear, 5 fail.
	/// </summary>
	public static SpriteSheet MessageSprites;

	public static SpriteSheet BadgeSheet;

	public static SpriteSheet DigitSheet;

	public static SpriteBatch Sprites;

	public static MainGame2.PlayStatus PlayState = new MainGame2.PlayStatus();

	public static MainGame2.StageEnvironment StageRenderer = new MainGame2.StageEnvironment();

	/// <summary>
	/// The screens' render target and the art no asset names: blank textures, and sprite sheets
	/// whose cells follow the origins their callers draw with.
	/// </summary>
	public static void LoadScreenContent()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		MainGame2.RenderTarget = new RenderTarget2D(device, MainGame2.ScreenWidth, MainGame2.ScreenHeight);
		MainGame2.FlashTexture = new Texture2D(device, 1024, 512);
		MainGame2.TitleTexture = new Texture2D(device, 512, 128);
		MainGame2.MessageSprites = new SpriteSheet(new Texture2D(device, 1024, 1024), new List<Rectangle>
		{
			new Rectangle(0, 0, 1024, 128),
			new Rectangle(0, 128, 1024, 128),
			new Rectangle(0, 256, 1024, 128),
			new Rectangle(0, 384, 512, 128),
			new Rectangle(0, 512, 700, 106),
			new Rectangle(0, 618, 700, 106)
		});
		MainGame2.BadgeSheet = new SpriteSheet(new Texture2D(device, 128, 128), new List<Rectangle>
		{
			new Rectangle(0, 0, 128, 128)
		});
		List<Rectangle> digits = new List<Rectangle>();
		for (int i = 0; i < 10; i++)
		{
			digits.Add(new Rectangle(i * 64, 0, 64, 64));
		}
		MainGame2.DigitSheet = new SpriteSheet(new Texture2D(device, 640, 64), digits);
		MainGame2.Sprites = MainGame2.SpriteBatch;
		MainGame2.ScreenComponent.PickupTexture = new Texture2D(device, 256, 512);
		MainGame2.ScreenComponent.HowToTexture = new Texture2D(device, 1024, 512);
	}

	/// <summary>
	/// Starts a phase with its tick and frame counters at zero; entering play also restarts the
	/// intro cover.
	/// </summary>
	public static void ChangePhase(GameScene scene)
	{
		MainGame2.CurrentPhase = scene;
		MainGame2.PhaseTicks = 0;
		MainGame2.FrameTicks = 0;
		if (scene == GameScene.INGAME)
		{
			MainGame2.StageIntroTicks = 0;
		}
	}

	/// <summary>
	/// Starts a run of group in place (a retry from the pause menu): replay decides whether the
	/// recorded run is played back.
	/// </summary>
	public static void ChangePhase(bool replay, StageGroup group)
	{
		MainGame2.IsReplay = replay;
		MainGame2.AchievementsDisabled = replay;
		MainGame2.ArenaSelection = group;
		MainGame2.Achievements.CountRetry();
		MainGame2.ResetGame();
		MainGame2.ChangePhase(GameScene.INGAME);
		MainGame2.ScreenComponent.ConfirmPending = false;
		MainGame2.ScreenComponent.Selection = GameScreenComponent.MenuChoice.EXIT;
		MainGame2.StartStage();
		MainGame2.ResetPlayer();
	}

	public static void OpenMenu(int mode)
	{
		MainGame2.MenuMode = mode;
		MainGame2.ScreenComponent.Tick = 0;
	}

	/// <summary>
	/// Called when the logo gives way to the title: a clean run state and the root menu.
	/// </summary>
	public static void LoadTitle()
	{
		MainGame2.ResetGame();
		MainGame2.OpenMenu(-1);
		MainGame2.ScreenComponent.ResetMenu();
	}

	/// <summary>
	/// With SKIPLOGO the logo's fade is cut, so the title's fade out of white starts at once.
	/// </summary>
	public static void SkipLogo()
	{
		MainGame2.ScreenComponent.SpriteLayerA.remaining = 0;
		MainGame2.ScreenComponent.SpriteLayerA.holdFinal = false;
	}

	/// <summary>
	/// Clears the state of a run: pickups, bullets, effects, timers and flags. The session score
	/// is kept for the result screen.
	/// </summary>
	public static void ResetGame()
	{
		MainGame2.ChallengeClearTimer = 0;
		MainGame2.ChallengeFailTimer = 0;
		MainGame2.StageIntroTicks = 0;
		MainGame2.GameOverWait = false;
		MainGame2.InputBlocked = false;
		MainGame2.ReplaySpeed = 0;
		MainGame2.PlayState = new MainGame2.PlayStatus();
		MainGame2.Audio.ChallengeLoopActive = false;
		MainGame2.Pickups.ClearAll();
		MainGame2.Bullets.ResetAll();
		MainGame2.Effects.Reset();
		MainGame2.ScreenComponent.FadeOutFrames = 0;
		MainGame2.ScreenComponent.GaugeFullFrames = 0;
		MainGame2.ScreenComponent.DamageFlashFrames = 0;
	}

	/// <summary>
	/// End of a run, before the save: the stages reached, the play count and, for a scoring run
	/// that is not a replay, the score in the local list of its group (best 10 kept).
	/// </summary>
	public static void FinishGame()
	{
		MainGame2.LastStageNumber = Math.Max(0, Math.Min(13, (int)MainGame2.CurrentStage - (int)LevelId.SECTOR2_1 + 1));
		if (MainGame2.IsReplay)
		{
			return;
		}
		if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
		{
			MainGame2.GameConfig.saveData.playcount_challenge++;
		}
		else
		{
			MainGame2.GameConfig.saveData.playcount_reactor++;
		}
		if (MainGame2.Session.TotalScore > 0UL)
		{
			List<Scoredata> scores = MainGame2.GameConfig.saveData.scorelist_local[(int)MainGame2.ArenaSelection].score;
			scores.Add(new Scoredata(MainGame2.Session.TotalScore, MainGame2.GameConfig.saveData.name, MainGame2.LastStageNumber.ToString(), MainGame2.GameConfig.saveData.ID, MainGame2.SaveDataVersion));
			scores.Sort();
			if (scores.Count > 10)
			{
				scores.RemoveRange(10, scores.Count - 10);
			}
		}
	}

	/// <summary>
	/// Title scroll for the last stage reached: 70 units a stage back from 910 (none).
	/// </summary>
	public static float GetTitleOffset()
	{
		return (MainGame2.LastStageNumber - 13) * -70;
	}

	/// <summary>
	/// Colour cycling with the angle in degrees: the channels follow three sines 120 degrees
	/// apart.
	/// </summary>
	public static Color PulseColor(int degrees)
	{
		float r = (float)Math.Sin((double)MathHelper.ToRadians(degrees)) * 0.5f + 0.5f;
		float g = (float)Math.Sin((double)MathHelper.ToRadians(degrees + 120)) * 0.5f + 0.5f;
		float b = (float)Math.Sin((double)MathHelper.ToRadians(degrees + 240)) * 0.5f + 0.5f;
		return new Color(r, g, b);
	}

	public static float PulseWave(int degrees)
	{
		return (float)Math.Sin((double)MathHelper.ToRadians(degrees));
	}

	/// <summary>
	/// Values the achievements read from the run in play.
	/// </summary>
	public sealed class PlayStatus
	{
		public int BossPhase;

		public int MaxChain;

		public int ClearedCount;
	}

	/// <summary>
	/// The lighting, fog and bloom set of a stage: entry (page, LevelId) of the debug menu data.
	/// </summary>
	public sealed class StageEnvironment
	{
		/// <summary>
		/// 2 on the title, 22 in play.
		/// </summary>
		public int LayerCount;

		public int Page;

		public int Entry;

		public void Setup(int page, int entry)
		{
			this.Page = page;
			this.Entry = entry;
			MainGame2.DebugMenu.pageIndex = page;
			MainGame2.DebugMenu.entryIndex = entry;
			MainGame2.DebugMenu.ApplyDataToEnvironment(page, entry);
		}

		/// <summary>
		/// After a pause, in which the debug menu may have been used, the stage's set is applied
		/// again.
		/// </summary>
		public void Resume()
		{
			MainGame2.DebugMenu.pageIndex = this.Page;
			MainGame2.DebugMenu.entryIndex = this.Entry;
			MainGame2.DebugMenu.ApplyDataToEnvironment(this.Page, this.Entry);
		}

		public void Reset()
		{
			this.LayerCount = 2;
		}
	}
}
