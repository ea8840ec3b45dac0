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
	/// Content names of the stage data, under the content root: the lists every group shares and,
	/// per group, the move scripts, attack scripts and placements ("stage/REACTOR_move" ...).
	/// </summary>
	private const string StageFolder = "stage/";

	private static StageGroup loadedGroup = StageGroup.MAX;

	private static int randomCursor = 0;

	private static int randomCursorA = 0;

	private static int randomCursorB = 0;

	private static int randomCursorC = 0;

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
	/// Makes the move scripts, attack scripts and placements of group the current ones.
	/// </summary>
	public static void LoadStageGroup(StageGroup group)
	{
		ContentManager content = MainGame2.ContentManager;
		string prefix = MainGame2.StageFolder + group.ToString();
		MainGame2.MoveDataList = content.Load<List<Movedata>>(prefix + "_move");
		MainGame2.AttackDataList = content.Load<List<Attackdata>>(prefix + "_attack");
		MainGame2.PlaceDataList = content.Load<List<Placelist>>(prefix + "_place");
		MainGame2.loadedGroup = group;
		MainGame2.RebuildLevelData();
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
		MainGame2.adz = 0;
		MainGame2.LastBullet = 0;
		MainGame2.aqw.ResetAll();
		MainGame2.aqy.ClearAll();
		MainGame2.aka.Reset();
		MainGame2.akb.Reset();
		MainGame2.akc.Reset();
		MainGame2.akd.Reset();
		MainGame2.StageTicks = 0;
		MainGame2.SceneTimer = 0;
		MainGame2.AreaIndex = 0;
		MainGame2.AttachMatrix = Matrix.Identity;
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
		MainGame2.Stats.Reset();
		MainGame2.Progress.Reset();
		if (!MainGame2.IsReplay)
		{
			MainGame2.Recorder.Reset();
		}
		MainGame2.app = 0;
		MainGame2.apo = 0;
	}

	/// <summary>
	/// Puts the player craft back at its start: model, health, position, shots and the run state
	/// in arf.
	/// </summary>
	public static void ResetPlayer()
	{
		if (MainGame2.aqu.bossModel == null)
		{
			MainGame2.aqu.LoadContent(MainGame2.ContentManager);
		}
		MainGame2.aqu.ResetState();
		MainGame2.aqu.tiltAngle = 0f;
		for (int i = 0; i < 40; i++)
		{
			MainGame2.aqu.projectiles[i].Reset();
		}
		MainGame2.aqu.position = Vector3.Transform(MainGame2.aqu.moveOffset, MainGame2.Camera.eht);
		MainGame2.aqu.worldPosition = Vector3.Transform(MainGame2.aqu.position, MainGame2.Camera.World);
		MainGame2.aqu.playerspeedinstant = 0f;
		MainGame2.arf = new MainGame2.FrameState();
		MainGame2.aqw.ResetAll();
	}

	/// <summary>
	/// One played frame of the stage (not called while paused): recording, placements due, the
	/// player, the enemies and their bullets, the player's shots, pickups, debris and items, then
	/// the timers.
	/// </summary>
	public static void UpdateStage()
	{
		MainGame2.DebugStep = 1;
		if (!MainGame2.IsReplay)
		{
			MainGame2.Recorder.Record(MainGame2.PackInput());
		}
		MainGame2.Spawner.Update();
		MainGame2.aqu.HandleInput();
		MainGame2.aqu.position = Vector3.Transform(MainGame2.aqu.moveOffset, MainGame2.Camera.eht);
		Vector3 previousPosition = MainGame2.aqu.worldPosition;
		MainGame2.aqu.UpdateBoss();
		MainGame2.aqu.playerspeedinstant = Vector3.Distance(previousPosition, MainGame2.aqu.worldPosition);
		MainGame2.EnemyManager.Update();
		MainGame2.Bullets.Update();
		MainGame2.aqw.Update();
		MainGame2.aqy.UpdatePickups();
		float elapsed = (float)MainGame2.FrameTime.TotalSeconds;
		MainGame2.aka.ejz(elapsed);
		MainGame2.akb.ejz(elapsed);
		MainGame2.akc.ejz(elapsed);
		MainGame2.akd.ejz(elapsed);
		MainGame2.Session.Update();
		if (MainGame2.SceneTimer > 0)
		{
			MainGame2.SceneTimer--;
		}
		MainGame2.StageTicks++;
	}

	/// <summary>
	/// The frame's game buttons for the Recorder: bits 0-11 are akj to aku held, bits 16-23 and
	/// 24-31 the left stick X and Y from 0 (full negative) to 255.
	/// </summary>
	private static uint PackInput()
	{
		MainGame2.ButtonHoldState[] buttons = new MainGame2.ButtonHoldState[]
		{
			MainGame2.akj,
			MainGame2.akk,
			MainGame2.akl,
			MainGame2.akm,
			MainGame2.akn,
			MainGame2.ako,
			MainGame2.akp,
			MainGame2.akq,
			MainGame2.akr,
			MainGame2.aks,
			MainGame2.akt,
			MainGame2.aku
		};
		uint input = 0U;
		for (int i = 0; i < buttons.Length; i++)
		{
			if (buttons[i].Count > 0)
			{
				input |= 1U << i;
			}
		}
		input |= (uint)MathHelper.Clamp((MainGame2.akh.elb.X + 1f) * 127.5f, 0f, 255f) << 16;
		input |= (uint)MathHelper.Clamp((MainGame2.akh.elb.Y + 1f) * 127.5f, 0f, 255f) << 24;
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
	public static bool asa(Vector3 a, Vector3 b, float radius)
	{
		return Vector2.Distance(new Vector2(a.X, a.Y), new Vector2(b.X, b.Y)) < radius;
	}

	/// <summary>
	/// Screen position of a point in world space (background layer): the background projection
	/// and no camera world.
	/// </summary>
	public static Vector3 epq(Vector3 position)
	{
		return MainGame2.Camera.Viewport.Project(position, MainGame2.aiw, MainGame2.ViewMatrix, Matrix.Identity);
	}

	/// <summary>
	/// Unit point at the angle in degrees on the circle about the X axis (the plane the player's
	/// shots cross).
	/// </summary>
	public static Vector3 eov(int degrees)
	{
		float radians = MathHelper.ToRadians((float)degrees);
		return new Vector3(0f, (float)Math.Sin((double)radians), (float)Math.Cos((double)radians));
	}

	/// <summary>
	/// Uniform in [0, 1), drawn from aqr.
	/// </summary>
	public static float env()
	{
		return (float)MainGame2.aqr.Next(0, 10000) * 0.0001f;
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
		return MainGame2.RandomFloat();
	}

	/// <summary>
	/// In [-1, 1).
	/// </summary>
	public static float RandomSigned()
	{
		return MainGame2.RandomFloat() * 2f - 1f;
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
		return new Vector3(MainGame2.RandomSigned(), MainGame2.RandomSigned(), MainGame2.RandomSigned());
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
