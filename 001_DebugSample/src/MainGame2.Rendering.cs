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
	/// Loads the textures, effects and render targets of the render state. GraphicsManager must
	/// already have its device.
	/// </summary>
	public static void LoadEffectContent()
	{
		GraphicsDevice device = MainGame2.GraphicsManager.GraphicsDevice;
		MainGame2.BlankTexture = new Texture2D(device, 1, 1);
		MainGame2.BlankTexture.SetData<Color>(new Color[]
		{
			Color.White
		});
		MainGame2.EmptyTexture = new Texture2D(device, 1, 1);
		MainGame2.DepthEffect = new BasicEffect(device);
		MainGame2.Lighting.ShadowMap = new RenderTarget2D(device, 1024, 1024, false, SurfaceFormat.Single, DepthFormat.Depth24);
		MainGame2.DebugLines.Lines = new LineRenderer(MainGame2.ColliderLineCount);
	}

	/// <summary>
	/// Rebuilds the view and projection matrices and the camera copies in View and SceneCamera
	/// from Camera (its Viewport must be set). Run once per frame, after the camera has moved and
	/// before anything projects or draws.
	/// </summary>
	public static void UpdateRenderState()
	{
		float aspectRatio = Camera.Viewport.Width / (float)MainGame2.Camera.Viewport.Height;
		// Camera.EyePosition is the eye, ViewWorld's translation the point looked at and UpVector the up direction, as
		// BillboardParticle reads them.
		MainGame2.ViewMatrix = Matrix.CreateLookAt(MainGame2.Camera.EyePosition, MainGame2.Camera.ViewWorld.Translation, MainGame2.Camera.UpVector);
		// Perspective widens or narrows the 45-degree view from its neutral 65.
		float fieldOfView = MathHelper.PiOver4 * MainGame2.Camera.Perspective.Current / 65f;
		MainGame2.FarProjection = Matrix.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, 1f, 50000f);
		MainGame2.NearProjection = Matrix.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, 1f, 1000f);
		MainGame2.FarViewProjection = MainGame2.ViewMatrix * MainGame2.FarProjection;
		MainGame2.NearViewProjection = MainGame2.ViewMatrix * MainGame2.NearProjection;
		MainGame2.View.posPortalP1 = MainGame2.Camera.PortalCorner1;
		MainGame2.View.posPortalP2 = MainGame2.Camera.PortalCorner2;
		MainGame2.View.posPortalP3 = MainGame2.Camera.PortalCorner3;
		MainGame2.View.posPortalP4 = MainGame2.Camera.PortalCorner4;
		MainGame2.View.viewRotationMatrix = MainGame2.Camera.PlaneRotation;
		MainGame2.View.GlobalTransform = MainGame2.Camera.World;
		MainGame2.SceneCamera.GridMatrix = MainGame2.Camera.World;
		MainGame2.SceneCamera.BillboardMatrix = MainGame2.Camera.PlaneRotation;
	}

	/// <summary>
	/// Screen position of a world point, through the scene projection and the camera world.
	/// </summary>
	public static Vector3 Project(Vector3 position)
	{
		return MainGame2.Camera.Viewport.Project(position, MainGame2.FarProjection, MainGame2.ViewMatrix, MainGame2.Camera.World);
	}

	/// <summary>
	/// Muzzle rotation in degrees: Y is yaw, X pitch and Z roll.
	/// </summary>
	public static Matrix GetOrientation(Vector3 rotation)
	{
		return Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(rotation.Y), MathHelper.ToRadians(rotation.X), MathHelper.ToRadians(rotation.Z));
	}

	public static float SinDegrees(int degrees)
	{
		return (float)Math.Sin((double)MathHelper.ToRadians(degrees));
	}

	public static double CosDegrees(int degrees)
	{
		return Math.Cos((double)MathHelper.ToRadians(degrees));
	}

	/// <summary>
	/// A fully saturated colour whose hue is the angle in degrees; 360 degrees is one full cycle.
	/// </summary>
	public static Color HueToColor(int degrees)
	{
		float red = (float)Math.Sin((double)MathHelper.ToRadians(degrees)) * 0.5f + 0.5f;
		float green = (float)Math.Sin((double)MathHelper.ToRadians(degrees + 120)) * 0.5f + 0.5f;
		float blue = (float)Math.Sin((double)MathHelper.ToRadians(degrees + 240)) * 0.5f + 0.5f;
		return new Color(red, green, blue);
	}

	/// <summary>
	/// Uniform in [0, 1), drawn from Rng.
	/// </summary>
	public static float RngFloat()
	{
		return (float)MainGame2.Rng.NextDouble();
	}

	/// <summary>
	/// True when point lies within radius of the segment from start to end.
	/// </summary>
	public static bool CapsuleIntersects(Vector3 point, Vector3 start, Vector3 end, float radius)
	{
		Vector3 axis = end - start;
		float lengthSquared = axis.LengthSquared();
		float amount = 0f;
		if (lengthSquared > 0f)
		{
			amount = MathHelper.Clamp(Vector3.Dot(point - start, axis) / lengthSquared, 0f, 1f);
		}
		Vector3 nearest = start + axis * amount;
		return Vector3.DistanceSquared(point, nearest) <= radius * radius;
	}

	/// <summary>
	/// Capsule from center to target with the given radius, moved by offset into the camera world.
	/// </summary>
	public static void DrawCollider(Vector3 offset, Vector3 center, Vector3 target, float radius, Color color)
	{
		int line = 0;
		line = MainGame2.AddColliderRings(line, center, radius, color);
		line = MainGame2.AddColliderRings(line, target, radius, color);
		line = MainGame2.AddColliderLine(line, center + Vector3.UnitX * radius, target + Vector3.UnitX * radius, color);
		line = MainGame2.AddColliderLine(line, center - Vector3.UnitX * radius, target - Vector3.UnitX * radius, color);
		line = MainGame2.AddColliderLine(line, center + Vector3.UnitY * radius, target + Vector3.UnitY * radius, color);
		line = MainGame2.AddColliderLine(line, center - Vector3.UnitY * radius, target - Vector3.UnitY * radius, color);
		MainGame2.DrawColliderLines(line, Matrix.CreateTranslation(offset) * MainGame2.Camera.World);
	}

	/// <summary>
	/// Box of half-extents size around the local point center, with a line on to target, all in the
	/// frame rotation.
	/// </summary>
	public static void DrawCollider(Vector3 center, Vector3 size, Vector3 target, Matrix rotation, Color color)
	{
		int line = MainGame2.AddColliderBox(0, center, size, color);
		line = MainGame2.AddColliderLine(line, center, target, color);
		MainGame2.DrawColliderLines(line, rotation * MainGame2.Camera.World);
	}

	public static void DrawCollider(Vector3 offset, Vector3 center, Vector3 size, Vector3 target, Matrix rotation, Color color)
	{
		int line = MainGame2.AddColliderBox(0, center, size, color);
		line = MainGame2.AddColliderLine(line, center, target, color);
		MainGame2.DrawColliderLines(line, rotation * Matrix.CreateTranslation(offset) * MainGame2.Camera.World);
	}

	public static void DrawCollider(Vector3 size, Matrix rotation, Color color)
	{
		int line = MainGame2.AddColliderBox(0, Vector3.Zero, size, color);
		MainGame2.DrawColliderLines(line, rotation * MainGame2.Camera.World);
	}

	private static int AddColliderLine(int line, Vector3 start, Vector3 end, Color color)
	{
		MainGame2.DebugLines.Lines.Vertices[line * 2] = new VertexPositionColor(start, color);
		MainGame2.DebugLines.Lines.Vertices[line * 2 + 1] = new VertexPositionColor(end, color);
		return line + 1;
	}

	/// <summary>
	/// Three rings, one in each axis plane, of ColliderRingSegments lines each.
	/// </summary>
	private static int AddColliderRings(int line, Vector3 center, float radius, Color color)
	{
		for (int i = 0; i < MainGame2.ColliderRingSegments; i++)
		{
			float angle1 = MathHelper.TwoPi * i / ColliderRingSegments;
			float angle2 = MathHelper.TwoPi * (i + 1) / ColliderRingSegments;
			float cos1 = (float)Math.Cos((double)angle1) * radius;
			float sin1 = (float)Math.Sin((double)angle1) * radius;
			float cos2 = (float)Math.Cos((double)angle2) * radius;
			float sin2 = (float)Math.Sin((double)angle2) * radius;
			line = MainGame2.AddColliderLine(line, center + new Vector3(cos1, sin1, 0f), center + new Vector3(cos2, sin2, 0f), color);
			line = MainGame2.AddColliderLine(line, center + new Vector3(0f, cos1, sin1), center + new Vector3(0f, cos2, sin2), color);
			line = MainGame2.AddColliderLine(line, center + new Vector3(cos1, 0f, sin1), center + new Vector3(cos2, 0f, sin2), color);
		}
		return line;
	}

	private static int AddColliderBox(int line, Vector3 center, Vector3 size, Color color)
	{
		Vector3[] corners = new Vector3[8];
		for (int i = 0; i < 8; i++)
		{
			corners[i] = center + new Vector3(((i & 1) == 0) ? (-size.X) : size.X, ((i & 2) == 0) ? (-size.Y) : size.Y, ((i & 4) == 0) ? (-size.Z) : size.Z);
		}
		for (int j = 0; j < 8; j++)
		{
			// Each corner is joined to the corners that differ from it in one axis bit, once.
			for (int bit = 1; bit < 8; bit <<= 1)
			{
				if ((j & bit) == 0)
				{
					line = MainGame2.AddColliderLine(line, corners[j], corners[j | bit], color);
				}
			}
		}
		return line;
	}

	/// <summary>
	/// Lines past the used count collapse to the origin, so they draw nothing.
	/// </summary>
	private static void DrawColliderLines(int usedLines, Matrix world)
	{
		for (int i = usedLines * 2; i < MainGame2.DebugLines.Lines.Vertices.Length; i++)
		{
			MainGame2.DebugLines.Lines.Vertices[i] = default(VertexPositionColor);
		}
		MainGame2.DebugLines.ColorEffect.World = world;
		MainGame2.DebugLines.ColorEffect.View = MainGame2.ViewMatrix;
		MainGame2.DebugLines.ColorEffect.Projection = MainGame2.FarProjection;
		MainGame2.DebugLines.Lines.Draw(MainGame2.DebugLines.ColorEffect);
	}

	public static Texture2D BlankTexture;

	public static Texture2D EmptyTexture;

	public static Effect DepthEffect;

	public static Matrix[] WorldTransforms;

	public static Matrix WorldMatrix = Matrix.Identity;

	public static bool LevelSelected = false;

	public static int ScreenDimmer = 0;

	public static int GameFx = 0;

	public static int BossPhase = 0;

	public static MainGame2.ViewState View = new MainGame2.ViewState();

	public static MainGame2.SceneCameraState SceneCamera = new MainGame2.SceneCameraState();

	public static MainGame2.PostEffectSettings PostEffects = new MainGame2.PostEffectSettings();

	public static MainGame2.SceneLighting Lighting = new MainGame2.SceneLighting();

	public static MainGame2.FadeState Fade = new MainGame2.FadeState();

	public static MainGame2.RouteState Route = new MainGame2.RouteState();

	public static MainGame2.MuzzleController Controller = new MainGame2.MuzzleController();

	public static MainGame2.GunRack GunSystem = new MainGame2.GunRack();

	/// <summary>
	/// Two rings of three circles plus four side lines for a capsule; a box needs only 13.
	/// </summary>
	private const int ColliderRingSegments = 12;

	private const int ColliderLineCount = MainGame2.ColliderRingSegments * 3 * 2 + 4;

	public static Matrix Projection
	{
		get
		{
			return MainGame2.FarProjection;
		}
	}

	public static Matrix ProjectionMatrix
	{
		get
		{
			return MainGame2.FarProjection;
		}
	}

	public static Matrix OverlayProjection
	{
		get
		{
			return MainGame2.NearProjection;
		}
	}

	public static Matrix OverlayProjectionMatrix
	{
		get
		{
			return MainGame2.NearProjection;
		}
	}

	public static Matrix BackgroundProjection
	{
		get
		{
			return MainGame2.NearProjection;
		}
	}

	public static Matrix ShadowMatrix
	{
		get
		{
			return MainGame2.Camera.World;
		}
	}

	public static MainGame2.CameraState Graphics
	{
		get
		{
			return MainGame2.Camera;
		}
	}

	public static RenderTarget2D ScreenBuffer
	{
		get
		{
			return MainGame2.SceneTarget;
		}
	}

	public static Vector3 AmbientColor
	{
		get
		{
			return MainGame2.aht;
		}
	}

	public static Vector3Tween CameraTween
	{
		get
		{
			return MainGame2.ahr;
		}
	}

	public static EffectSystem Particles
	{
		get
		{
			return MainGame2.Effects;
		}
	}

	/// <summary>
	/// EffectLevel and DetailLevel are FXLEVEL + 1, 1 to 3, which the constructor stores in FxQuality.
	/// </summary>
	public static int EffectLevel
	{
		get
		{
			return MainGame2.FxQuality;
		}
	}

	public static int DetailLevel
	{
		get
		{
			return MainGame2.FxQuality;
		}
	}

	/// <summary>
	/// UpdateStep, ZoneCurrent and DebugStage all write the progress marker UpdateCheckpoint.
	/// </summary>
	public static int UpdateStep
	{
		get
		{
			return MainGame2.UpdateCheckpoint;
		}
		set
		{
			MainGame2.UpdateCheckpoint = value;
		}
	}

	public static int ZoneCurrent
	{
		get
		{
			return MainGame2.UpdateCheckpoint;
		}
		set
		{
			MainGame2.UpdateCheckpoint = value;
		}
	}

	public static int DebugStage
	{
		get
		{
			return MainGame2.UpdateCheckpoint;
		}
		set
		{
			MainGame2.UpdateCheckpoint = value;
		}
	}

	/// <summary>
	/// Camera values in the names the segment pool and the post processor read. UpdateRenderState
	/// copies the portal corners and the two matrices; the hit effect is off while effectonrivenhit
	/// is 0.
	/// </summary>
	public sealed class ViewState
	{
		public Vector3 posPortalP1;

		public Vector3 posPortalP2;

		public Vector3 posPortalP3;

		public Vector3 posPortalP4;

		public Matrix viewRotationMatrix = Matrix.Identity;

		public Matrix GlobalTransform = Matrix.Identity;

		public int effectonrivenhit;

		public MainGame2.ViewState.HitColor effectonrivenhitcolor;

		public Vector2 location_firstperson;

		public Vector2 upperVector;

		public struct HitColor
		{
			public Vector4 vector;
		}
	}

	public sealed class SceneCameraState
	{
		public Matrix GridMatrix = Matrix.Identity;

		public Matrix BillboardMatrix = Matrix.Identity;
	}

	/// <summary>
	/// The debug menu's live bloom values in the order of TuningEntry: threshold, blur amount,
	/// bloom intensity, base intensity, bloom saturation, base saturation. overlayTexture is the
	/// tone curve lookup and controllerscreentexture the menu's sprite sheet.
	/// </summary>
	public sealed class PostEffectSettings
	{
		public float blurStrength
		{
			get
			{
				return MainGame2.DebugMenu.bloomThreshold;
			}
		}

		public float blurAmount
		{
			get
			{
				return MainGame2.DebugMenu.blurAmount;
			}
		}

		public float bloomColorStrength
		{
			get
			{
				return MainGame2.DebugMenu.bloomIntensity;
			}
		}

		public float bloomStrengthMultiplier
		{
			get
			{
				return MainGame2.DebugMenu.baseIntensity;
			}
		}

		public float bloomThreshold
		{
			get
			{
				return MainGame2.DebugMenu.bloomSaturation;
			}
		}

		public float bloomUpperThreshold
		{
			get
			{
				return MainGame2.DebugMenu.baseSaturation;
			}
		}

		public Texture2D overlayTexture
		{
			get
			{
				return MainGame2.DebugMenu.toneCurveTarget;
			}
		}

		public SpriteSheet controllerscreentexture
		{
			get
			{
				return MainGame2.DebugMenu.spriteSheet;
			}
		}
	}

	/// <summary>
	/// The character lights of LightSettings under the names the skinned shader parameters use; the same
	/// parameters take these LightSettings fields in AnimatedModel.
	/// </summary>
	public sealed class SceneLighting
	{
		public Vector4 RimColor;

		public float ShadowBias;

		public RenderTarget2D ShadowMap;

		public Lightdata[] CharacterLights
		{
			get
			{
				return MainGame2.LightSettings.CharacterLights;
			}
		}

		public Lightdata SunLight
		{
			get
			{
				return MainGame2.LightSettings.edv;
			}
		}

		public Colordata HemiSkyColor
		{
			get
			{
				return MainGame2.LightSettings.CharacterHemiSkyColor;
			}
		}

		public Colordata HemiGroundColor
		{
			get
			{
				return MainGame2.LightSettings.CharacterHemiGroundColor;
			}
		}

		public Vector2 FogRange
		{
			get
			{
				return MainGame2.LightSettings.FogRange;
			}
		}

		public Vector2 HeightFogRange
		{
			get
			{
				return MainGame2.LightSettings.HeightFogRange;
			}
		}

		public Vector4 FogColor
		{
			get
			{
				return MainGame2.LightSettings.FogColor;
			}
		}

		public Vector4 HeightFogColor
		{
			get
			{
				return MainGame2.LightSettings.HeightFogColor;
			}
		}
	}

	/// <summary>
	/// While TransitionTime is above 0 the in-game overlay is faded in over its last 50 frames.
	/// </summary>
	public sealed class FadeState
	{
		public int TransitionTime;
	}

	public sealed class RouteState
	{
		public SpawnData[] Waypoints = new SpawnData[50];
	}

	/// <summary>
	/// Muzzle display of the model viewer. While IsActive, DebugDrawer.DrawMuzzles fills
	/// MuzzleOrigins and MuzzleDirections for gun GunType on Model.
	/// </summary>
	public sealed class MuzzleController
	{
		public bool IsActive;

		public bool ShowsGunMuzzles;

		public int GunType;

		public int SelectedMuzzle;

		public AnimatedModel Model;

		public Vector3[] MuzzleOrigins = new Vector3[MainGame2.MuzzleSlots];

		public Vector3[] MuzzleDirections = new Vector3[MainGame2.MuzzleSlots];
	}

	public sealed class GunRack
	{
		public MainGame2.GunState[] CurrentGuns = new MainGame2.GunState[]
		{
			new MainGame2.GunState()
		};
	}

	public sealed class GunState
	{
		public int GunType;

		public MainGame2.MuzzlePoint[] MuzzlePoints = new MainGame2.MuzzlePoint[MainGame2.MuzzleSlots];
	}

	public struct MuzzlePoint
	{
		public Vector3 Position;

		public Vector3 Direction;
	}

	public static class GunCatalog
	{
		public static bool IsGun5(int gunType)
		{
			return gunType == 5;
		}

		public static bool IsGun6(int gunType)
		{
			return gunType == 6;
		}
	}

	/// <summary>
	/// DebugDrawer keeps room for 14 muzzles (ScratchPoints holds two points each).
	/// </summary>
	private const int MuzzleSlots = 14;
}
