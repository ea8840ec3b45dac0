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

public sealed partial class MainGame2
{
	/// <summary>
	/// Emitters per PatternActor and sensor (muzzle) slots per CharacterState. They are constants
	/// because the rig's 150 CharacterStates are built while the type is initialised.
	/// </summary>
	public const int EmitterMax = 5;

	public const int MaxEntities = 50;

	public static EnemyManager EnemyManager = new EnemyManager();

	public static Spawner Spawner = new Spawner();

	public static Session Session = new Session();

	public static Recorder Recorder = new Recorder();

	public static Settings Settings = new Settings();

	public static Stats Stats = new Stats();

	public static Progress Progress = new Progress();

	/// <summary>
	/// Frames of the current stage; placements appear when it reaches their birthcnt.
	/// </summary>
	public static int StageTicks = 0;

	/// <summary>
	/// Actors in play; CharacterState.Stop takes one off.
	/// </summary>
	public static int ActiveActors = 0;

	public static int PrimaryCount = 0;

	public static int SubCount = 0;

	public static int AreaIndex = 0;

	/// <summary>
	/// Runs down by one each played frame while above 0.
	/// </summary>
	public static int SceneTimer = 0;

	/// <summary>
	/// Degrees added to the X turn of scripted paths and turns that follow the camera plane.
	/// </summary>
	public static float CameraAngle = 0f;

	/// <summary>
	/// Where actors of kind 33 are held: its translation is their position and its rotation their
	/// orientation.
	/// </summary>
	public static Matrix AttachMatrix = Matrix.Identity;

	public static Matrix TempMatrix = Matrix.Identity;

	public static int DebugStep = 0;

	public static int TraceId = 0;

	/// <summary>
	/// Content names of the stage data, under the content root: the lists every group shares and
	/// the move scripts, attack scripts and placements ("stage/move" ...), which a group of its own
	/// files replaces ("stage/REACTOR_move" ...).
	/// </summary>
	private const string StageFolder = "stage/";

	private static StageGroup loadedGroup = StageGroup.MAX;

	/// <summary>
	/// A content manager per group, so each group keeps lists of its own when groups share a file.
	/// </summary>
	private static ContentManager[] groupContent = new ContentManager[(int)StageGroup.MAX];

	private static int randomCursor = 0;

	private static int randomCursorA = 0;

	private static int randomCursorB = 0;

	private static int randomCursorC = 0;

	private static int randomCursorPlay = 0;

	/// <summary>
	/// Distance of the eye from the centre of the camera space. With the 45-degree view it shows
	/// about 18 units either side of the centre at depth 0, the X range HandleInput keeps the player
	/// in.
	/// </summary>
	public const float CameraDistance = 25f;

	/// <summary>
	/// Frames a time attack lasts; its countdown (GameScreenComponent) ends here, and its score
	/// is split into four equal parts of it (SplitScore1 to SplitScore4).
	/// </summary>
	public const int TimeAttackFrames = 3750;

	/// <summary>
	/// Frames of the clear and fail messages of a challenge (ChallengeClearTimer and
	/// ChallengeFailTimer).
	/// </summary>
	public const int ChallengeMessageFrames = 130;

	/// <summary>
	/// The game buttons as play sees them (UpInput to RevolveRightInput), stepped once a played frame from the
	/// packed input, recorded or replayed, so a replay holds each button for the same frames.
	/// </summary>
	private static MainGame2.ButtonHoldState[] playButtons = new MainGame2.ButtonHoldState[12];

	private static MainGame2.ButtonHoldState[] liveButtons = new MainGame2.ButtonHoldState[12];

	private static MainGame2.HudLayout liveInput;

	/// <summary>
	/// Loads the stage data that does not depend on the group (collision spheres, muzzles, camera
	/// paths, motion paths), then the lists of the selected group.
	/// </summary>
	public static void LoadStageContent()
	{
		ContentManager content = MainGame2.ContentManager;
		MainGame2.SphereSets = content.Load<SkinnedSphere[][]>(MainGame2.StageFolder + "sphere");
		MainGame2.MuzzleDataList = content.Load<List<Muzzledata>>(MainGame2.StageFolder + "muzzle");
		MainGame2.PathDataList = content.Load<List<PathList>>(MainGame2.StageFolder + "path");
		MainGame2.MotDataA = content.Load<MotData[]>(MainGame2.StageFolder + "motion_a");
		MainGame2.MotDataB = content.Load<MotData[]>(MainGame2.StageFolder + "motion_b");
		MainGame2.LoadStageGroup(MainGame2.ArenaSelection);
	}

	/// <summary>
	/// Makes the move scripts, attack scripts and placements of group the current ones; the
	/// CHALLENGE group's first load also puts its challenge values in ChallengeDataList, a row per
	/// challenge from the first.
	/// </summary>
	public static void LoadStageGroup(StageGroup group)
	{
		ContentManager content = MainGame2.groupContent[(int)group];
		if (content == null)
		{
			content = new ContentManager(MainGame2.ContentManager.ServiceProvider, MainGame2.ContentManager.RootDirectory);
			MainGame2.groupContent[(int)group] = content;
			if (group == StageGroup.CHALLENGE)
			{
				int[][] rows = MainGame2.LoadGroupData<int[][]>(content, group, "challenge");
				Array.Copy(rows, MainGame2.ChallengeDataList, rows.Length);
			}
		}
		MainGame2.MoveDataList = MainGame2.LoadGroupData<List<Movedata>>(content, group, "move");
		MainGame2.AttackDataList = MainGame2.LoadGroupData<List<Attackdata>>(content, group, "attack");
		MainGame2.PlaceDataList = MainGame2.LoadGroupData<List<Placelist>>(content, group, "place");
		MainGame2.loadedGroup = group;
		MainGame2.RebuildLevelData();
	}

	/// <summary>
	/// The group's own file of name ("stage/REACTOR_place"), or the shared one ("stage/place").
	/// </summary>
	private static T LoadGroupData<T>(ContentManager content, StageGroup group, string name)
	{
		try
		{
			return content.Load<T>(MainGame2.StageFolder + group.ToString() + "_" + name);
		}
		catch (ContentLoadException)
		{
			return content.Load<T>(MainGame2.StageFolder + name);
		}
	}

	/// <summary>
	/// Gives every LevelId a placement list and sorts each list by birthcnt, the order the Spawner
	/// takes placements in.
	/// </summary>
	public static void RebuildLevelData()
	{
		while (MainGame2.PlaceDataList.Count < (int)LevelId.MAX)
		{
			MainGame2.PlaceDataList.Add(new Placelist());
		}
		for (int i = 0; i < MainGame2.PlaceDataList.Count; i++)
		{
			MainGame2.PlaceDataList[i].placedata.Sort();
		}
	}

	/// <summary>
	/// Clears what a stage leaves behind: enemies, bullets, shots, pickups, debris and the stage
	/// counters.
	/// </summary>
	public static void InitializeStage()
	{
		MainGame2.EnemyManager.ClearAll();
		MainGame2.Bullets.ResetAll();
		MainGame2.LiveBulletCount = 0;
		MainGame2.LastBullet = 0;
		MainGame2.PlayerShots.ResetAll();
		MainGame2.Pickups.ClearAll();
		MainGame2.BulletDebris.Reset();
		MainGame2.FixedViewBulletDebris.Reset();
		MainGame2.EnemyDebris.Reset();
		MainGame2.FixedViewEnemyDebris.Reset();
		MainGame2.StageTicks = 0;
		MainGame2.SceneTimer = 0;
		MainGame2.AreaIndex = 0;
		MainGame2.AttachMatrix = Matrix.Identity;
		MainGame2.Camera.StartPath(-1);
	}

	/// <summary>
	/// Start of a run on CurrentStage: the group's lists, the stage, the score and the recording.
	/// </summary>
	public static void StartStage()
	{
		if (MainGame2.loadedGroup != MainGame2.ArenaSelection)
		{
			MainGame2.LoadStageGroup(MainGame2.ArenaSelection);
		}
		MainGame2.Spawner.Reset();
		MainGame2.InitializeStage();
		MainGame2.Session.Reset();
		MainGame2.Session.IsTimeAttack = MainGame2.ArenaSelection == StageGroup.CCREACTOR;
		MainGame2.Stats.Reset();
		MainGame2.Progress.Reset();
		if (!MainGame2.IsReplay)
		{
			MainGame2.Recorder.Reset();
		}
		else
		{
			MainGame2.GameConfig.ReadScoreList(MainGame2.GameConfig.saveData.name, string.Empty, MainGame2.GameConfig.saveData.ID, (int)MainGame2.ArenaSelection, true);
			if (MainGame2.Recorder.Load(MainGame2.GameConfig.scoreValues))
			{
				MainGame2.ScreenComponent.ReplayVersion = (int)MainGame2.GameConfig.scoreValues[0];
			}
			MainGame2.Recorder.Rewind();
			MainGame2.CurrentStage = MainGame2.Recorder.FirstStage;
		}
		for (int i = 0; i < MainGame2.playButtons.Length; i++)
		{
			MainGame2.playButtons[i].Reset();
		}
		MainGame2.randomCursor = 0;
		MainGame2.randomCursorA = 0;
		MainGame2.randomCursorB = 0;
		MainGame2.randomCursorC = 0;
		MainGame2.randomCursorPlay = 0;
		MainGame2.Camera.Shake(0f, 0f, 0);
		MainGame2.StageFrames = 0;
		MainGame2.InGameFrames = 0;
	}

	/// <summary>
	/// Puts the player craft back at its start: model, health, position, shots and the run state
	/// in RunState.
	/// </summary>
	public static void ResetPlayer()
	{
		if (MainGame2.PlayerCraft.bossModel == null)
		{
			// The player model's art is not here: its blank stand-in carries no animation data,
			// which LoadModel reads from Tag, so it is given an empty set (no clips to play).
			Model model = MainGame2.ContentManager.Load<Model>(StringResolver.DecodeString(1182620180));
			if (model.Tag == null)
			{
				model.Tag = new ModelData(new Dictionary<string, ModelAnimationClip>());
			}
			MainGame2.PlayerCraft.LoadContent(MainGame2.ContentManager);
		}
		MainGame2.PlayerCraft.ResetState();
		MainGame2.PlayerCraft.tiltAngle = 0f;
		MainGame2.UpdateCamera();
		for (int i = 0; i < 40; i++)
		{
			MainGame2.PlayerCraft.projectiles[i].Reset();
		}
		MainGame2.PlayerCraft.position = Vector3.Transform(MainGame2.PlayerCraft.moveOffset, MainGame2.Camera.PlaneRotation);
		MainGame2.PlayerCraft.worldPosition = Vector3.Transform(MainGame2.PlayerCraft.position, MainGame2.Camera.World);
		MainGame2.PlayerCraft.playerspeedinstant = 0f;
		MainGame2.RunState = new MainGame2.FrameState();
		MainGame2.PlayerShots.ResetAll();
	}

	/// <summary>
	/// One played frame of the stage (not called while paused): the input (recorded, or taken
	/// from the recording in a replay), the camera, placements due, the player and its shots, the
	/// enemies and their bullets, hits on the enemies, pickups, debris and items, the timers, and
	/// the end of the stage or of the run.
	/// </summary>
	public static void UpdateStage()
	{
		MainGame2.DebugStep = 1;
		uint input;
		if (MainGame2.IsReplay)
		{
			if (MainGame2.Recorder.IsFinished && MainGame2.ScreenComponent.FadeOutFrames == 0)
			{
				MainGame2.ScreenComponent.FadeOutFrames = 100;
			}
			input = MainGame2.Recorder.Next();
		}
		else
		{
			input = MainGame2.PackInput();
			MainGame2.Recorder.Record(input);
		}
		MainGame2.BeginPlayInput(input);
		MainGame2.Camera.FollowPath(true);
		MainGame2.UpdateCamera();
		MainGame2.Spawner.Update();
		MainGame2.PlayerCraft.HandleInput();
		MainGame2.PlayerCraft.position = Vector3.Transform(MainGame2.PlayerCraft.moveOffset, MainGame2.Camera.PlaneRotation);
		Vector3 previousPosition = MainGame2.PlayerCraft.worldPosition;
		MainGame2.PlayerCraft.UpdateBoss();
		MainGame2.PlayerCraft.playerspeedinstant = Vector3.Distance(previousPosition, MainGame2.PlayerCraft.worldPosition);
		MainGame2.UpdatePlayerShots();
		MainGame2.EnemyManager.Update();
		MainGame2.Bullets.Update();
		MainGame2.PlayerShots.Update();
		MainGame2.EnemyManager.HitByShots();
		MainGame2.Pickups.UpdatePickups();
		float elapsed = (float)MainGame2.FrameTime.TotalSeconds;
		MainGame2.BulletDebris.Update(elapsed);
		MainGame2.FixedViewBulletDebris.Update(elapsed);
		MainGame2.EnemyDebris.Update(elapsed);
		MainGame2.FixedViewEnemyDebris.Update(elapsed);
		MainGame2.Session.Update();
		if (MainGame2.SceneTimer > 0)
		{
			MainGame2.SceneTimer--;
		}
		MainGame2.StageTicks++;
		if (!MainGame2.IsReplay)
		{
			if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
			{
				MainGame2.GameConfig.saveData.playtime_challenge++;
			}
			else
			{
				MainGame2.GameConfig.saveData.playtime_reactor++;
			}
		}
		MainGame2.UpdateRun();
		MainGame2.EndPlayInput();
	}

	/// <summary>
	/// The play camera: it looks at the centre of the camera space from CameraDistance along Z,
	/// turned about the X axis by CameraAngle (PlaneRotation, the turn the player's offsets and shots take)
	/// and then sideways by Pan, with up along the turned Y axis. The camera world (World,
	/// where its path has put it; ViewWorld) places the camera space in the scene; CameraSpaceToView takes
	/// camera-space points into view space. The view and projections follow.
	/// </summary>
	public static void UpdateCamera()
	{
		MainGame2.CameraState camera = MainGame2.Camera;
		camera.PlaneRotation = Matrix.CreateRotationX(MathHelper.ToRadians(MainGame2.CameraAngle));
		camera.ViewWorld = camera.World;
		Matrix view = Matrix.CreateRotationY(MathHelper.ToRadians(camera.Pan.Current)) * camera.PlaneRotation;
		camera.EyePosition = Vector3.Transform(Vector3.Transform(new Vector3(0f, 0f, MainGame2.CameraDistance), view) + camera.ShakeOffset, camera.World);
		camera.UpVector = Vector3.Transform(Vector3.Transform(Vector3.UnitY, view), camera.World) - camera.World.Translation;
		camera.SpaceCenter = camera.World.Translation;
		MainGame2.UpdateRenderState();
		camera.CameraSpaceToView = camera.World * MainGame2.ViewMatrix;
	}

	/// <summary>
	/// The player's weapons, from the play buttons: the shot button fires a spread of three
	/// every 6 frames held; the laser button charges LaserCharge up to 25 (the laser grows with it) and
	/// fires every 3 frames held, and letting go drops the charge; holding the overdrive button
	/// 21 frames with a full gauge (OverdriveGauge at 10000) starts an
	/// overdrive: OverdriveFrame counts up, a charge shot leaves every 10 frames, and it ends 10 frames
	/// after its ring is full. Nothing fires while the craft is down or held.
	/// </summary>
	public static void UpdatePlayerShots()
	{
		if (MainGame2.PlayerCraft.health <= 0 || MainGame2.RunState.eba > 0 || MainGame2.RunState.eci)
		{
			MainGame2.RunState.LaserCharge = 0;
			return;
		}
		if (MainGame2.ShotInput.Count % 6 == 1)
		{
			MainGame2.PlayerCraft.SpawnSpreadShots();
		}
		if (MainGame2.LaserInput.Count > 0)
		{
			if (MainGame2.RunState.LaserCharge < 25)
			{
				MainGame2.RunState.LaserCharge++;
			}
			if (MainGame2.LaserInput.Count % 3 == 1)
			{
				MainGame2.PlayerCraft.SpawnSingleShot();
			}
		}
		else
		{
			MainGame2.RunState.LaserCharge = 0;
		}
		if (MainGame2.OverdriveInput.Count == 21 && MainGame2.RunState.OverdriveGauge >= 10000 && MainGame2.RunState.OverdriveFrame == 0)
		{
			MainGame2.RunState.OverdriveGauge = 0;
			MainGame2.RunState.OverdriveFrame = 1;
		}
		if (MainGame2.RunState.OverdriveFrame > 0)
		{
			if (MainGame2.RunState.OverdriveFrame % 10 == 1)
			{
				MainGame2.PlayerCraft.SpawnChargeShot();
			}
			MainGame2.RunState.OverdriveFrame++;
			if (MainGame2.RunState.OverdriveFrame > MainGame2.OverdriveFrames() + 10)
			{
				MainGame2.RunState.OverdriveFrame = 0;
			}
		}
	}

	/// <summary>
	/// The OverdriveFrame at which the overdrive ring is full, as SceneRenderer draws it: 240 in REACTOR and
	/// CHALLENGE, otherwise 60 short of 240 + OverdriveExtension * 30 (at most 480).
	/// </summary>
	public static int OverdriveFrames()
	{
		if (MainGame2.ArenaSelection == StageGroup.REACTOR || MainGame2.ArenaSelection == StageGroup.CHALLENGE)
		{
			return 240;
		}
		return Math.Min(240 + MainGame2.RunState.OverdriveExtension * 30, 480) - 60;
	}

	/// <summary>
	/// After a played frame: the player lost ends the run; a time attack keeps its split totals
	/// and ends when its time is up; a stage whose placements have all appeared and whose enemies
	/// are all gone is cleared, and the run goes on to the next stage while that has placements,
	/// or else ends cleared. A challenge ends there on its clear or fail message instead, as its
	/// clear condition judges it (IsChallengeCleared).
	/// </summary>
	private static void UpdateRun()
	{
		if (MainGame2.CurrentPhase != GameScene.INGAME || MainGame2.ChallengeClearTimer > 0 || MainGame2.ChallengeFailTimer > 0)
		{
			return;
		}
		if (MainGame2.PlayerCraft.health <= 0)
		{
			MainGame2.PlayerCraft.StartDefeat();
			MainGame2.EndRun(false);
			return;
		}
		if (MainGame2.Session.IsTimeAttack)
		{
			if (!MainGame2.IsReplay && MainGame2.StageTicks % (MainGame2.TimeAttackFrames / 4) == 0)
			{
				switch (MainGame2.StageTicks / (MainGame2.TimeAttackFrames / 4))
				{
				case 1:
					MainGame2.SplitScore1 = MainGame2.Session.TotalScore;
					break;
				case 2:
					MainGame2.SplitScore2 = MainGame2.Session.TotalScore;
					break;
				case 3:
					MainGame2.SplitScore3 = MainGame2.Session.TotalScore;
					break;
				}
			}
			if (MainGame2.StageTicks >= MainGame2.TimeAttackFrames)
			{
				if (!MainGame2.IsReplay)
				{
					MainGame2.SplitScore4 = MainGame2.Session.TotalScore;
				}
				MainGame2.EndRun(true);
				return;
			}
		}
		if (!MainGame2.IsStageCleared())
		{
			return;
		}
		int next = (int)MainGame2.CurrentStage + 1;
		if (MainGame2.ArenaSelection != StageGroup.CHALLENGE && !MainGame2.Session.IsTimeAttack && next < (int)LevelId.MAX && MainGame2.PlaceDataList[next].placedata.Count > 0)
		{
			MainGame2.CurrentStage = (LevelId)next;
			MainGame2.Spawner.Reset();
			MainGame2.InitializeStage();
			MainGame2.StageRenderer.Setup(0, next);
			return;
		}
		if (!MainGame2.Session.IsTimeAttack)
		{
			MainGame2.EndRun(MainGame2.ArenaSelection != StageGroup.CHALLENGE || MainGame2.IsChallengeCleared());
		}
	}

	/// <summary>
	/// The end of a challenge, with the player alive, judged by the ClearCondition of its row of
	/// ChallengeDataList (value 3), value 4 being the number the condition asks for: enemy bullets
	/// cancelled, or the score. All enemies destroyed is every placement of the stage shot down.
	/// The total and laser multipliers are kept nowhere in the game, so conditions 2 and 4 are
	/// judged as survival and 7 to 9 without their multiplier.
	/// </summary>
	public static bool IsChallengeCleared()
	{
		int[] data = MainGame2.ChallengeDataList[MainGame2.ScreenComponent.Level];
		bool allDestroyed = MainGame2.Stats.EnemiesDestroyed >= MainGame2.PlaceDataList[MainGame2.PlaceListIndex].placedata.Count;
		bool scoreReached = MainGame2.Session.TotalScore >= (ulong)data[4];
		switch ((ClearCondition)data[3])
		{
		case ClearCondition.敵全滅:
		case ClearCondition.敵全滅_累計倍率1000:
		case ClearCondition.敵全滅_レーザー倍率x30:
			return allDestroyed;
		case ClearCondition.一定数敵弾消す:
			return MainGame2.RunState.EnemyBulletsErased >= data[4];
		case ClearCondition.スコア達成:
		case ClearCondition.生存_スコア3000万:
			return scoreReached;
		case ClearCondition.敵全滅_スコア達成3000万点:
		case ClearCondition.敵全滅_倍率1000_スコア3000万:
			return allDestroyed && scoreReached;
		}
		return true;
	}

	/// <summary>
	/// The placement list the run plays: the challenge number (the screen component's Level) in
	/// the CHALLENGE group, whose runs keep LevelId.TITLE, and the current stage otherwise.
	/// </summary>
	public static int PlaceListIndex
	{
		get
		{
			return MainGame2.ArenaSelection == StageGroup.CHALLENGE ? MainGame2.ScreenComponent.Level : (int)MainGame2.CurrentStage;
		}
	}

	/// <summary>
	/// Every placement of the current stage has appeared and no enemy is left.
	/// </summary>
	public static bool IsStageCleared()
	{
		int stage = MainGame2.PlaceListIndex;
		if (stage < MainGame2.PlaceDataList.Count && MainGame2.Spawner.NextPlaceIndex < MainGame2.PlaceDataList[stage].placedata.Count)
		{
			return false;
		}
		for (int i = 0; i < MainGame2.EnemyManager.Enemies.Length; i++)
		{
			if (MainGame2.EnemyManager.Enemies[i].IsPlaying)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// The run ends: a challenge shows its clear or fail message (the screen component then goes
	/// to the game over) and keeps its result in the save data, the clear's points counted up
	/// against the best so far, and a clear of the highest open challenge opens the next; any other
	/// run goes to the game over, which holds a while when the player was lost.
	/// </summary>
	public static void EndRun(bool cleared)
	{
		if (MainGame2.ArenaSelection == StageGroup.CHALLENGE)
		{
			int level = MainGame2.ScreenComponent.Level;
			int points = (int)Math.Min(MainGame2.Session.TotalScore, int.MaxValue);
			MainGame2.Session.ScoreChangeStart = points;
			MainGame2.Session.ScoreThreshold = MainGame2.GameConfig.saveData.challengePoint[level];
			if (!MainGame2.IsReplay)
			{
				MainGame2.GameConfig.saveData.challengeCount[level]++;
				if (cleared)
				{
					MainGame2.GameConfig.saveData.challengeFlag[level] = true;
					if (points > MainGame2.GameConfig.saveData.challengePoint[level])
					{
						MainGame2.GameConfig.saveData.challengePoint[level] = points;
					}
					if (level == MainGame2.GameConfig.saveData.challengeUnlock && level < LevelId.CHAL5 - LevelId.CHAL1)
					{
						MainGame2.GameConfig.saveData.challengeUnlock++;
					}
				}
			}
			if (cleared)
			{
				MainGame2.ChallengeClearTimer = MainGame2.ChallengeMessageFrames;
			}
			else
			{
				MainGame2.ChallengeFailTimer = MainGame2.ChallengeMessageFrames;
			}
			return;
		}
		MainGame2.GameOverWait = !cleared;
		MainGame2.ChangePhase(GameScene.GAMEOVER);
	}

	/// <summary>
	/// Puts the play buttons of input in UpInput to RevolveRightInput and the stick and directions in PadInput for the
	/// frame's play, keeping the buttons read from the devices for EndPlayInput to put back (the
	/// screens read those).
	/// </summary>
	private static void BeginPlayInput(uint input)
	{
		MainGame2.liveInput = MainGame2.PadInput;
		MainGame2.SwapButtons(MainGame2.liveButtons, false);
		for (int i = 0; i < MainGame2.playButtons.Length; i++)
		{
			MainGame2.StepHoldState(ref MainGame2.playButtons[i], (input & (1U << i)) != 0U);
		}
		MainGame2.SwapButtons(MainGame2.playButtons, true);
		MainGame2.PadInput.LeftStick = MainGame2.UnpackStick(input);
		MainGame2.PadInput.UpFrames = MainGame2.UpInput.Count;
		MainGame2.PadInput.DownFrames = MainGame2.DownInput.Count;
		MainGame2.PadInput.LeftFrames = MainGame2.LeftInput.Count;
		MainGame2.PadInput.RightFrames = MainGame2.RightInput.Count;
	}

	private static void EndPlayInput()
	{
		MainGame2.SwapButtons(MainGame2.liveButtons, true);
		MainGame2.PadInput = MainGame2.liveInput;
	}

	/// <summary>
	/// Copies buttons into UpInput to RevolveRightInput (toGame) or UpInput to RevolveRightInput into buttons.
	/// </summary>
	private static void SwapButtons(MainGame2.ButtonHoldState[] buttons, bool toGame)
	{
		if (toGame)
		{
			MainGame2.UpInput = buttons[0];
			MainGame2.DownInput = buttons[1];
			MainGame2.LeftInput = buttons[2];
			MainGame2.RightInput = buttons[3];
			MainGame2.OkInput = buttons[4];
			MainGame2.CancelInput = buttons[5];
			MainGame2.PauseInput = buttons[6];
			MainGame2.ShotInput = buttons[7];
			MainGame2.LaserInput = buttons[8];
			MainGame2.OverdriveInput = buttons[9];
			MainGame2.RevolveLeftInput = buttons[10];
			MainGame2.RevolveRightInput = buttons[11];
			return;
		}
		buttons[0] = MainGame2.UpInput;
		buttons[1] = MainGame2.DownInput;
		buttons[2] = MainGame2.LeftInput;
		buttons[3] = MainGame2.RightInput;
		buttons[4] = MainGame2.OkInput;
		buttons[5] = MainGame2.CancelInput;
		buttons[6] = MainGame2.PauseInput;
		buttons[7] = MainGame2.ShotInput;
		buttons[8] = MainGame2.LaserInput;
		buttons[9] = MainGame2.OverdriveInput;
		buttons[10] = MainGame2.RevolveLeftInput;
		buttons[11] = MainGame2.RevolveRightInput;
	}

	/// <summary>
	/// The left stick of a packed input: 128 is the centre, 1 and 255 full over.
	/// </summary>
	private static Vector2 UnpackStick(uint input)
	{
		float x = ((int)((input >> 16) & 255U) - 128) / 127f;
		float y = ((int)((input >> 24) & 255U) - 128) / 127f;
		return new Vector2(x, y);
	}

	/// <summary>
	/// The frame's game buttons for the Recorder: bits 0-11 are UpInput to RevolveRightInput held, bits 16-23 and
	/// 24-31 the left stick X and Y from 1 (full negative) through 128 (centre) to 255.
	/// </summary>
	private static uint PackInput()
	{
		MainGame2.ButtonHoldState[] buttons = new MainGame2.ButtonHoldState[]
		{
			MainGame2.UpInput,
			MainGame2.DownInput,
			MainGame2.LeftInput,
			MainGame2.RightInput,
			MainGame2.OkInput,
			MainGame2.CancelInput,
			MainGame2.PauseInput,
			MainGame2.ShotInput,
			MainGame2.LaserInput,
			MainGame2.OverdriveInput,
			MainGame2.RevolveLeftInput,
			MainGame2.RevolveRightInput
		};
		uint input = 0U;
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i].Count > 0)
			{
				input |= 1U << i;
			}
		}
		input |= (uint)(Math.Round((double)MathHelper.Clamp(MainGame2.PadInput.LeftStick.X, -1f, 1f) * 127.0) + 128.0) << 16;
		input |= (uint)(Math.Round((double)MathHelper.Clamp(MainGame2.PadInput.LeftStick.Y, -1f, 1f) * 127.0) + 128.0) << 24;
		return input;
	}

	/// <summary>
	/// An item was picked up: its cue plays.
	/// </summary>
	public static void CollectItem()
	{
		MainGame2.Audio.PlayListenerCue();
	}

	/// <summary>
	/// True when the screen points a and b (X and Y only) are closer than radius.
	/// </summary>
	public static bool IsNearOnScreen(Vector3 a, Vector3 b, float radius)
	{
		return Vector2.Distance(new Vector2(a.X, a.Y), new Vector2(b.X, b.Y)) < radius;
	}

	/// <summary>
	/// Screen position of a point in world space (background layer): the background projection
	/// and no camera world.
	/// </summary>
	public static Vector3 ProjectBackground(Vector3 position)
	{
		return MainGame2.Camera.Viewport.Project(position, MainGame2.NearProjection, MainGame2.ViewMatrix, Matrix.Identity);
	}

	/// <summary>
	/// Unit point at the angle in degrees on the circle about the X axis (the plane the player's
	/// shots cross).
	/// </summary>
	public static Vector3 UnitRingPosition(int degrees)
	{
		float radians = MathHelper.ToRadians(degrees);
		return new Vector3(0f, (float)Math.Sin((double)radians), (float)Math.Cos((double)radians));
	}

	/// <summary>
	/// Uniform in [0, 1), drawn from XorShiftRng.
	/// </summary>
	public static float PickupRandom()
	{
		return MainGame2.XorShiftRng.Next(0, 10000) * 0.0001f;
	}

	/// <summary>
	/// Turn given in degrees as yaw (Y), pitch (X) and roll (Z).
	/// </summary>
	public static Matrix RotationMatrix(Vector3 rotation)
	{
		return Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(rotation.Y), MathHelper.ToRadians(rotation.X), MathHelper.ToRadians(rotation.Z));
	}

	/// <summary>
	/// Turn given in degrees, applied about X, then Y, then Z.
	/// </summary>
	public static Matrix RotationMatrixXYZ(Vector3 rotation)
	{
		return Matrix.CreateRotationX(MathHelper.ToRadians(rotation.X)) * Matrix.CreateRotationY(MathHelper.ToRadians(rotation.Y)) * Matrix.CreateRotationZ(MathHelper.ToRadians(rotation.Z));
	}

	/// <summary>
	/// Point at the angle in degrees on the level circle of the given radius about the origin.
	/// </summary>
	public static Vector3 CirclePosition(float angle, float radius)
	{
		float radians = MathHelper.ToRadians(angle);
		return new Vector3((float)Math.Cos((double)radians) * radius, 0f, (float)Math.Sin((double)radians) * radius);
	}

	/// <summary>
	/// Point at the angle in degrees on the ring of the given radius about the X axis, facing the
	/// view before the camera plane is applied.
	/// </summary>
	public static Vector3 RingPosition(float angle, float radius)
	{
		float radians = MathHelper.ToRadians(angle);
		return new Vector3(0f, (float)Math.Sin((double)radians) * radius, (float)Math.Cos((double)radians) * radius);
	}

	/// <summary>
	/// Point on the sphere of the given radius about the origin, at yaw and pitch in degrees.
	/// </summary>
	public static Vector3 SpherePosition(float yaw, float pitch, float radius)
	{
		return Vector3.Transform(Vector3.UnitX * radius, Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(yaw), MathHelper.ToRadians(pitch), 0f));
	}

	/// <summary>
	/// Next value of the fixed RandomFloats table, in [0, 1). Each stream walks the table with its
	/// own cursor, so a run draws the same values every time its calls come in the same order.
	/// StartStage puts every cursor back at the start. RandomFloat, RandomOffset and RandomVector
	/// are the effects' stream; RandomUnit and RandomSigned the stream of play (enemy placement
	/// and scripts), which the effects' pools, updated outside play, cannot move.
	/// </summary>
	public static float RandomFloat()
	{
		return MainGame2.NextRandom(ref MainGame2.randomCursor);
	}

	public static float RandomFloatA()
	{
		return MainGame2.NextRandom(ref MainGame2.randomCursorA);
	}

	public static float RandomFloatB()
	{
		return MainGame2.NextRandom(ref MainGame2.randomCursorB);
	}

	public static float RandomFloatC()
	{
		return MainGame2.NextRandom(ref MainGame2.randomCursorC);
	}

	/// <summary>
	/// In [0, 1).
	/// </summary>
	public static float RandomUnit()
	{
		return MainGame2.NextRandom(ref MainGame2.randomCursorPlay);
	}

	/// <summary>
	/// In [-1, 1).
	/// </summary>
	public static float RandomSigned()
	{
		return MainGame2.NextRandom(ref MainGame2.randomCursorPlay) * 2f - 1f;
	}

	/// <summary>
	/// In [-0.5, 0.5).
	/// </summary>
	public static float RandomOffset()
	{
		return MainGame2.RandomFloat() - 0.5f;
	}

	/// <summary>
	/// Each axis in [-1, 1).
	/// </summary>
	public static Vector3 RandomVector()
	{
		return new Vector3(MainGame2.RandomFloat() * 2f - 1f, MainGame2.RandomFloat() * 2f - 1f, MainGame2.RandomFloat() * 2f - 1f);
	}

	private static float NextRandom(ref int cursor)
	{
		float value = MainGame2.RandomFloats[cursor];
		cursor++;
		if (cursor >= MainGame2.RandomFloats.Length)
		{
			cursor = 0;
		}
		return value;
	}
}
