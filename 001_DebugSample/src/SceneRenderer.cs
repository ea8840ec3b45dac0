/*
 * Draws the play field each frame: pickups, bullets, player shots, enemy target marks, effect
 * bursts, and the rings, orbs, streaks and gauges around the player craft. All of this is read
 * from static MainGame2 state. Draw runs three SpriteBatch passes in a fixed order. The first is
 * an alpha-blended pass for the base sprites and the grey ring. The second is an immediate
 * additive pass whose BasicEffect World matrix places each 3D glow and shot segment. The third is
 * a deferred additive pass for coloured gauges, glows and bursts. Each pass is ended before the
 * next Begin, and the depth-stencil state and projection are changed between passes.
 * DrawEntitySprite is the shared helper that draws one bullet slot at its anchor, and the HUD is
 * drawn only after the last End.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// As a DrawableGameComponent, its Draw is called by the framework once the component is added to
/// the game; it keeps only the two fields below and takes everything else from MainGame2.
/// </summary>
public sealed class SceneRenderer : DrawableGameComponent
{
	/// <summary>
	/// Written at the start of every Draw with a 0..1 wave of UpdateCount, so any value kept here
	/// lasts only until the next frame.
	/// </summary>
	private float pulse;

	private Vector3 origin;

	public SceneRenderer(Game game)
		: base(game)
	{
		// The base constructor has already run with the argument, so a null game fails only after
		// it; the exception's parameter text comes from StringResolver.DecodeString.
		if (game == null)
		{
			throw new ArgumentNullException(StringResolver.DecodeString(1182622108));
		}
	}

	/// <summary>
	/// Loads nothing; every texture drawn here is read through MainGame2, such as
	/// SpriteAtlas.Texture, OrbTexture and SoftGlowTexture.
	/// </summary>
	protected override void LoadContent()
	{
	}

	/// <summary>
	/// Draws source frame of index centred on its middle at Anchor, scaled by ScreenScale; index must
	/// be within bullets.
	/// </summary>
	public void DrawEntitySprite(int index, int frame, float alpha, float scale)
	{
		// Color.White times alpha scales all four channels, so alpha 0 draws nothing and alpha 0.5
		// draws at half strength. The origin is half the source frame's size, so the sprite
		// rotates and scales about its centre. The final scale is ScreenScale times the given
		// scale.
		MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Bullets.bullets[index].Clock.Anchor.X, MainGame2.Bullets.bullets[index].Clock.Anchor.Y), MainGame2.SpriteAtlas.SourceRectangle(frame), Color.White * alpha, 0f, new Vector2(MainGame2.SpriteAtlas.SourceRectangle(frame).Width * 0.5f, MainGame2.SpriteAtlas.SourceRectangle(frame).Height * 0.5f), MainGame2.ScreenScale * scale, SpriteEffects.None, 0f);
	}

	public override void Draw(GameTime gameTime)
	{
		// Returning here skips every pass, so neither the scene nor the HUD at the end of the
		// method is drawn.
		if (MainGame2.DebugMode && MainGame2.HideSceneSprites)
		{
			return;
		}
		// Maps sin(UpdateCount * 10 degrees) from -1..1 to 0..1; UpdateCount = 9 gives 1, UpdateCount = 0 gives 0.5,
		// period 36.
		pulse = (float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 10));
		pulse = pulse / 2f + 0.5f;
		// Shared by the grey ring and the coloured ring and gauge below; each section sets it
		// again before use.
		int count = 0;
		// A Begin with no arguments uses deferred sorting and alpha blending, so the pickups,
		// bullets and grey ring below blend normally over what is already drawn.
		MainGame2.SpriteBatch.Begin();
		// Fifteen pickup slots are scanned; a slot with FrameX at zero or below is empty and draws
		// nothing.
		for (int i = 0; i < 15; i++)
		{
			if (MainGame2.Pickups.Pickups[i].FrameX <= 0)
			{
				continue;
			}
			// FrameX above 300 draws every frame; 181..300 shows 10 of every 15 frames; 1..180 shows
			// 4 of every 7.
			if (MainGame2.Pickups.Pickups[i].FrameX > 300)
			{
				// Origin is truncated to whole units before being divided by ScreenScale. The
				// scale wobbles by 0.04 around 1 from SinDegrees of InGameFrames * 10, and the
				// origin (64, 64) centres the pickup frame chosen by FrameY in FrameRects.
				MainGame2.ScreenComponent.RenderScaled(MainGame2.ScreenComponent.PickupTexture, new Vector2((int)MainGame2.Pickups.Pickups[i].Origin.X / MainGame2.ScreenScale, (int)MainGame2.Pickups.Pickups[i].Origin.Y / MainGame2.ScreenScale), MainGame2.Pickups.FrameRects[MainGame2.Pickups.Pickups[i].FrameY], Color.White, 0f, new Vector2(64f, 64f), 1f + MainGame2.SinDegrees(MainGame2.InGameFrames * 10) * 0.04f, SpriteEffects.None, 1f);
			}
			else if (MainGame2.Pickups.Pickups[i].FrameX > 180)
			{
				if (MainGame2.InGameFrames % 15 > 4)
				{
					MainGame2.ScreenComponent.RenderScaled(MainGame2.ScreenComponent.PickupTexture, new Vector2((int)MainGame2.Pickups.Pickups[i].Origin.X / MainGame2.ScreenScale, (int)MainGame2.Pickups.Pickups[i].Origin.Y / MainGame2.ScreenScale), MainGame2.Pickups.FrameRects[MainGame2.Pickups.Pickups[i].FrameY], Color.White, 0f, new Vector2(64f, 64f), 1f + MainGame2.SinDegrees(MainGame2.InGameFrames * 10) * 0.04f, SpriteEffects.None, 1f);
				}
			}
			else if (MainGame2.InGameFrames % 7 > 2)
			{
				MainGame2.ScreenComponent.RenderScaled(MainGame2.ScreenComponent.PickupTexture, new Vector2((int)MainGame2.Pickups.Pickups[i].Origin.X / MainGame2.ScreenScale, (int)MainGame2.Pickups.Pickups[i].Origin.Y / MainGame2.ScreenScale), MainGame2.Pickups.FrameRects[MainGame2.Pickups.Pickups[i].FrameY], Color.White, 0f, new Vector2(64f, 64f), 1f + MainGame2.SinDegrees(MainGame2.InGameFrames * 10) * 0.04f, SpriteEffects.None, 1f);
			}
		}
		if (MainGame2.CurrentPhase == GameScene.INGAME)
		{
			// Two thousand bullet slots are scanned in this first pass; the same slots are drawn
			// again later in the additive pass, with glows and a smaller pulse.
			for (int j = 0; j < 2000; j++)
			{
				// Skips inactive slots and those with Phase or FrameCount at zero or below.
				if (!MainGame2.Bullets.bullets[j].IsPending || MainGame2.Bullets.bullets[j].Clock.Phase <= 0 || MainGame2.Bullets.bullets[j].Clock.FrameCount <= 0)
				{
					continue;
				}
				// Alpha and scale are reset for each slot, so a value from one bullet never
				// carries into the next.
				float alpha = 1f;
				float scale = 1f;
				// Frame picks the atlas frame: Frame 0 draws frame 2, Frame 1 or 11 draws frame 3,
				// and Frame 2 draws frame 4.
				if (MainGame2.Bullets.bullets[j].Frame == 0)
				{
					if (MainGame2.Bullets.bullets[j].Clock.FrameCount < 3)
					{
						// Alpha above 1 for the first ticks: FrameCount 1 gives 3, FrameCount 2 gives 2.
						alpha = 4 - MainGame2.Bullets.bullets[j].Clock.FrameCount;
					}
					// Checked after the start ramp, so on short lifetimes the end fade wins. Cooldown =
					// 60, FrameCount = 55 gives 0.5.
					if (MainGame2.Bullets.bullets[j].Clock.FrameCount > MainGame2.Bullets.bullets[j].Clock.Cooldown - 10)
					{
						alpha = (MainGame2.Bullets.bullets[j].Clock.Cooldown - MainGame2.Bullets.bullets[j].Clock.FrameCount) / 10f;
					}
					DrawEntitySprite(j, 2, alpha, scale);
				}
				if (MainGame2.Bullets.bullets[j].Frame == 1 || MainGame2.Bullets.bullets[j].Frame == 11)
				{
					if (MainGame2.Bullets.bullets[j].Clock.FrameCount < 3)
					{
						// FrameCount 1 gives 1.5 and FrameCount 2 gives 1.0, a gentler start than
						// the Frame 0 ramp above.
						alpha = 2f - MainGame2.Bullets.bullets[j].Clock.FrameCount * 0.5f;
					}
					if (MainGame2.Bullets.bullets[j].Clock.FrameCount > MainGame2.Bullets.bullets[j].Clock.Cooldown - 10)
					{
						alpha = (MainGame2.Bullets.bullets[j].Clock.Cooldown - MainGame2.Bullets.bullets[j].Clock.FrameCount) / 10f;
					}
					// Sine of FrameCount * 40 degrees repeats every 9 ticks and keeps the scale
					// between 0.90 and 1.00; FrameCount 9 gives 0.95.
					scale = (float)Math.Sin(MathHelper.ToRadians(MainGame2.Bullets.bullets[j].Clock.FrameCount * 40)) * 0.05f + 0.95f;
					DrawEntitySprite(j, 3, alpha, scale);
				}
				if (MainGame2.Bullets.bullets[j].Frame == 2)
				{
					if (MainGame2.Bullets.bullets[j].Clock.FrameCount < 3)
					{
						alpha = 2f - MainGame2.Bullets.bullets[j].Clock.FrameCount * 0.5f;
					}
					if (MainGame2.Bullets.bullets[j].Clock.FrameCount > MainGame2.Bullets.bullets[j].Clock.Cooldown - 10)
					{
						alpha = (MainGame2.Bullets.bullets[j].Clock.Cooldown - MainGame2.Bullets.bullets[j].Clock.FrameCount) / 10f;
					}
					scale = (float)Math.Sin(MathHelper.ToRadians(MainGame2.Bullets.bullets[j].Clock.FrameCount * 40)) * 0.05f + 0.95f;
					DrawEntitySprite(j, 4, alpha, scale);
				}
			}
		}
		// && binds tighter than ||, so aqc == 11 enters this block in any phase, while otherwise
		// health must be positive during INGAME.
		if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.PlayerCraft.health > 0 || MainGame2.aqc == 11)
		{
			// Each segment turns 7.5 degrees, so 48 segments close the circle; SegmentGauge = 2080 gives 10
			// segments covering 75 degrees.
			count = MainGame2.RunState.SegmentGauge / 208;
			for (int k = 0; k < count; k++)
			{
				// The origin (0, 16) sits at the left middle of the 128 by 32 segment, so each
				// segment pivots on screenAnchor and points outward at k * 7.5 degrees. The colour
				// is a dim, translucent grey.
				MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.RingSegmentTexture, MainGame2.PlayerCraft.screenAnchor, new Rectangle(0, 0, 128, 32), new Color(100, 100, 100, 50), MathHelper.ToRadians(k * 7.5f), new Vector2(0f, 16f), 0.7f, SpriteEffects.None, 1f);
			}
			// Orbs sit 60 degrees apart; once LaserCharge passes 15 they all turn another 6 degrees per
			// unit.
			for (int l = 0; l < MainGame2.RunState.OrbCount; l++)
			{
				int angleOffset = 0;
				if (MainGame2.RunState.LaserCharge > 15)
				{
					// LaserCharge 20 gives an offset of 30, so three orbs sit at 30, 90 and 150
					// degrees.
					angleOffset = (MainGame2.RunState.LaserCharge - 15) * 6;
				}
				float fade = 0f;
				// Only the newest orb fades and grows: NewestOrbFade = 5 gives fade 0.5, half brightness and
				// scale 1.5.
				if (l == MainGame2.RunState.OrbCount - 1)
				{
					fade = MainGame2.RunState.NewestOrbFade * 0.1f;
				}
				float cos = (float)Math.Cos(MathHelper.ToRadians(l * 60 + angleOffset));
				float sin = (float)Math.Sin(MathHelper.ToRadians(l * 60 + angleOffset));
				// Orbs circle at 100 units from screenAnchor, scaled by ScreenScale; each orb is
				// also rotated by its own orbit angle.
				Vector2 offset = new Vector2(cos * 100f, sin * 100f) * MainGame2.ScreenScale;
				MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.OrbTexture, MainGame2.PlayerCraft.screenAnchor + offset, new Rectangle(0, 0, 128, 128), new Color(100, 100, 100, 50) * (1f - fade), MathHelper.ToRadians(l * 60 + angleOffset), new Vector2(64f, 64f), 0.5f + fade * 2f, SpriteEffects.None, 1f);
			}
			// When ebw is false, 30 pairs of atlas frame 15 are drawn. The alpha is 0.05 * m, so m
			// = 0 is invisible and later entries are stronger. The second sprite of each pair is
			// 180 degrees round, on the opposite side. Adding InGameFrames * 2 spins the whole
			// trail 2 degrees per frame.
			if (!MainGame2.RunState.ebw)
			{
				Color color = Color.White;
				for (int m = 0; m < 30; m++)
				{
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(15), color * 0.05f * m, MathHelper.ToRadians(m * 2f + MainGame2.InGameFrames * 2), new Vector2(0f, 16f), 0.7f, SpriteEffects.None, 0f);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(15), color * 0.05f * m, MathHelper.ToRadians(m * 2f + MainGame2.InGameFrames * 2 + 180f), new Vector2(0f, 16f), 0.7f, SpriteEffects.None, 0f);
				}
			}
		}
		// The alpha-blended pass has to end here, because the next pass needs a different blend
		// state, depth state and effect.
		MainGame2.SpriteBatch.End();
		// Depth is tested but not written, and the BasicEffect takes the far projection before the
		// 3D sprites that follow are drawn with it.
		GraphicsDevice.DepthStencilState = MainGame2.DepthReadOnlyState;
		MainGame2.BasicEffect.Projection = MainGame2.FarProjection;
		// Immediate mode sends each Draw as it is made, so the BasicEffect World matrix set just
		// before a Draw is the one used for it. Additive blending makes overlapping glows brighten
		// one another.
		MainGame2.SpriteBatch.Begin(SpriteSortMode.Immediate, BlendState.Additive, null, MainGame2.DepthReadOnlyState, MainGame2.CullNoneState, MainGame2.BasicEffect);
		// The 3D glows of Slot 2 effect sprites are drawn only when FxQuality is 2 or more; the
		// screen-space burst for the same sprites comes later whatever FxQuality is.
		if (MainGame2.FxQuality >= 2)
		{
			for (int n = 0; n < 1200; n++)
			{
				if (MainGame2.Effects.Sprites[n].Group > 0 && MainGame2.Effects.Sprites[n].Slot == 2)
				{
					// The sprite is drawn at Vector2.Zero, so its place in the world comes only
					// from this matrix. The matrix turns the glow 85 degrees about Y, applies the
					// camera's plane rotation, moves it to Origin and then applies the camera
					// world.
					MainGame2.BasicEffect.World = Matrix.CreateRotationY(MathHelper.ToRadians(85f)) * MainGame2.Camera.PlaneRotation * Matrix.CreateTranslation(MainGame2.Effects.Sprites[n].Origin) * MainGame2.Camera.World;
					int life = MainGame2.Effects.Sprites[n].Group;
					// The alpha byte is Group * 6, so Group 40 gives 240. The scale is Priority *
					// 0.004.
					MainGame2.SpriteBatch.Draw(MainGame2.SoftGlowTexture, Vector2.Zero, new Rectangle(0, 0, 128, 128), new Color(255, 255, 255, (byte)(life * 6)), 0f, new Vector2(64f, 64f), MainGame2.Effects.Sprites[n].Priority * 0.004f, SpriteEffects.None, 0f);
					// The same glow is drawn a second time, so under additive blending its light
					// is added twice.
					MainGame2.SpriteBatch.Draw(MainGame2.SoftGlowTexture, Vector2.Zero, new Rectangle(0, 0, 128, 128), new Color(255, 255, 255, (byte)(life * 6)), 0f, new Vector2(64f, 64f), MainGame2.Effects.Sprites[n].Priority * 0.004f, SpriteEffects.None, 0f);
				}
			}
		}
		// The 120 player shot segments each carry their own transform, so the World matrix is set
		// per segment before drawing. Kind 0 draws atlas frame 0, kind 2 draws frame 19, and kind
		// 1 draws frame 1 with laser-charge alpha.
		for (int beam = 0; beam < 120; beam++)
		{
			if (MainGame2.PlayerShots.segments[beam].active <= 0)
			{
				continue;
			}
			if (MainGame2.PlayerShots.segments[beam].kind == 0)
			{
				MainGame2.BasicEffect.World = MainGame2.PlayerShots.segments[beam].transform;
				MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, Vector2.Zero, MainGame2.SpriteAtlas.SourceRectangle(0), Color.White, 0f, new Vector2(64f, 8f), 0.05f, SpriteEffects.None, 0f);
			}
			if (MainGame2.PlayerShots.segments[beam].kind == 2)
			{
				MainGame2.BasicEffect.World = MainGame2.PlayerShots.segments[beam].transform;
				MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, Vector2.Zero, MainGame2.SpriteAtlas.SourceRectangle(19), Color.White, 0f, new Vector2(128f, 32f), 0.05f, SpriteEffects.None, 0f);
			}
			if (MainGame2.PlayerShots.segments[beam].kind == 1)
			{
				// LaserCharge = 20 gives full alpha and a height scale of 0.06.
				float charge = MainGame2.RunState.LaserCharge * 0.05f;
				MainGame2.BasicEffect.World = MainGame2.PlayerShots.segments[beam].transform;
				// Only the height is stretched by charge; the width scale stays 0.05.
				MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, Vector2.Zero, MainGame2.SpriteAtlas.SourceRectangle(1), new Color(1f, 1f, 1f, charge), 0f, new Vector2(128f, 32f), new Vector2(0.05f, 0.06f * charge), SpriteEffects.None, 0f);
			}
		}
		MainGame2.SpriteBatch.End();
		// The depth-stencil state goes back to the default before the last pass. That pass uses no
		// custom effect, so its sprites are placed in screen space again.
		GraphicsDevice.DepthStencilState = DepthStencilState.Default;
		// Deferred additive pass: everything up to the next End is queued and then drawn
		// brightening what lies underneath.
		MainGame2.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive);
		float rotation = 0f;
		// The 150 enemy rig entries get a target mark only when several tests all pass. The
		// animation is not 27, Phase is above zero and IsLooping is set. RootPosition.Z is below
		// zero, and Interpolation is below column 1 of dataXml for that animation. The first bone
		// stays within a margin of 100 * ScreenScale around the screen. Animation 34 is also drawn
		// only once ajt is at least 2.
		for (int enemyIndex = 0; enemyIndex < 150; enemyIndex++)
		{
			if (MainGame2.EnemyRig.Particles[enemyIndex].AnimationIndex != 27 && MainGame2.EnemyRig.Particles[enemyIndex].Clock.Phase > 0 && MainGame2.EnemyRig.Particles[enemyIndex].IsLooping && !(MainGame2.EnemyRig.Particles[enemyIndex].RootPosition.Z >= 0f) && !(MainGame2.EnemyRig.Particles[enemyIndex].Interpolation >= MainGame2.StageInfo.dataXml[MainGame2.EnemyRig.Particles[enemyIndex].AnimationIndex, 1]) && !(MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.X >= MainGame2.ScreenWidth + 100f * MainGame2.ScreenScale) && !(MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.X <= -100f * MainGame2.ScreenScale) && !(MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.Y >= MainGame2.ScreenHeight + 100f * MainGame2.ScreenScale) && !(MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.Y <= -100f * MainGame2.ScreenScale) && (MainGame2.EnemyRig.Particles[enemyIndex].AnimationIndex != 34 || MainGame2.ajt >= 2))
			{
				float scaleFactor = 1f;
				// rotation is changed before the inner mark is drawn, so when IsHidden is set both
				// marks spin, in opposite directions.
				rotation = (float)Math.PI / 4f;
				if (MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].IsHidden)
				{
					rotation += MainGame2.UpdateCount * 0.03f;
					// The outer mark at scale 0.7 turns by minus rotation, so it turns the other
					// way from the inner mark at 0.6.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.X, MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.Y), MainGame2.SpriteAtlas.SourceRectangle(20), Color.White, 0f - rotation, new Vector2(128f, 128f), scaleFactor * 0.7f, SpriteEffects.None, 1f);
				}
				MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.X, MainGame2.EnemyRig.Particles[enemyIndex].Bones[0].Direction.Y), MainGame2.SpriteAtlas.SourceRectangle(20), Color.White, rotation, new Vector2(128f, 128f), scaleFactor * 0.6f, SpriteEffects.None, 1f);
			}
		}
		if (MainGame2.RunState.LaserCharge > 0)
		{
			// Fully opaque at LaserCharge = 25.
			MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2((int)MainGame2.PlayerCraft.screenPoint.X + 30, (int)MainGame2.PlayerCraft.screenPoint.Y), MainGame2.SpriteAtlas.SourceRectangle(9), new Color(1f, 1f, 1f, MainGame2.RunState.LaserCharge / 25f), 0f, new Vector2(64f, 64f), 2f, SpriteEffects.None, 1f);
		}
		// Counts the Slot 2 and Slot 3 bursts already drawn in the effect loop, so each later
		// burst ring starts 3 shade steps dimmer.
		int burstIndex = 0;
		if (MainGame2.RunState.LaserCharge > 0)
		{
			// Width follows cos(LaserCharge * 3 degrees) * 360: 360 at LaserCharge 0, 0 at LaserCharge 30.
			MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SoftGlowTexture, new Rectangle((int)MainGame2.PlayerCraft.screenPoint.X, (int)MainGame2.PlayerCraft.screenPoint.Y, (int)(Math.Cos(MathHelper.ToRadians(MainGame2.RunState.LaserCharge * 3f)) * 360.0), (int)(Math.Cos(MathHelper.ToRadians(MainGame2.RunState.LaserCharge * 3f)) * 360.0)), new Rectangle(0, 0, 128, 128), new Color(85, 145, 255, (byte)(MainGame2.RunState.LaserCharge * 4)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
			// Integer math: LaserCharge = 10 gives (260 - 20) * 2 = 480.
			MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Rectangle((int)MainGame2.PlayerCraft.screenPoint.X, (int)MainGame2.PlayerCraft.screenPoint.Y, (260 - MainGame2.RunState.LaserCharge * MainGame2.RunState.LaserCharge / 5) * 2, (260 - MainGame2.RunState.LaserCharge * MainGame2.RunState.LaserCharge / 5) * 2), MainGame2.SpriteAtlas.SourceRectangle(5), new Color(85, 145, 255, (byte)(MainGame2.RunState.LaserCharge * 2)), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
		}
		// Unlike the grey pass, this test does not look at health; the coloured ring and gauge
		// below test health on their own.
		if (MainGame2.CurrentPhase == GameScene.INGAME || MainGame2.aqc == 11)
		{
			// Bullet debris is drawn only at FxQuality 3, with atlas frame 7 offset by 16 pixels
			// up and left of spos.
			if (MainGame2.FxQuality == 3)
			{
				// The break is hit only by a live particle past index 400. Alpha drops as ActiveCount
				// grows: ActiveCount = 400 gives 0.
				for (int particle = 0; particle < MainGame2.BulletDebris.ActiveCount; particle++)
				{
					if (MainGame2.BulletDebris.Items[particle].LifeTime > 0f)
					{
						if (particle > 400)
						{
							break;
						}
						MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.BulletDebris.Items[particle].spos.X - 16f, MainGame2.BulletDebris.Items[particle].spos.Y - 16f), MainGame2.SpriteAtlas.SourceRectangle(7), new Color(1f, 1f, 1f, 0.8f - 0.002f * MainGame2.BulletDebris.ActiveCount));
					}
				}
			}
			if (MainGame2.PlayerCraft.health > 0)
			{
				Color ringColor = Color.White;
				count = MainGame2.RunState.SegmentGauge / 208;
				for (int seg = 0; seg < count; seg++)
				{
					// Every segment gets the same hue in one frame; the colour changes only as
					// InGameFrames advances.
					ringColor = MainGame2.HueToColor(MainGame2.InGameFrames * 4);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.RingSegmentTexture, MainGame2.PlayerCraft.screenAnchor, new Rectangle(0, 0, 128, 32), ringColor * 0.9f, MathHelper.ToRadians(seg * 7.5f), new Vector2(0f, 16f), 0.7f, SpriteEffects.None, 1f);
				}
				for (int orb = 0; orb < MainGame2.RunState.OrbCount; orb++)
				{
					int orbOffset = 0;
					// Threshold 13 and 5 degrees per step, unlike 15 and 6 in the grey pass, so
					// the two orb layers drift apart once LaserCharge exceeds 13.
					if (MainGame2.RunState.LaserCharge > 13)
					{
						orbOffset = (MainGame2.RunState.LaserCharge - 13) * 5;
					}
					float orbFade = 0f;
					if (orb == MainGame2.RunState.OrbCount - 1)
					{
						orbFade = MainGame2.RunState.NewestOrbFade * 0.1f;
					}
					float orbCos = (float)Math.Cos(MathHelper.ToRadians(orb * 60 + orbOffset));
					float orbSin = (float)Math.Sin(MathHelper.ToRadians(orb * 60 + orbOffset));
					Vector2 orbPosition = new Vector2(orbCos * 100f, orbSin * 100f) * MainGame2.ScreenScale;
					// Same layout as the grey orbs, but tinted with the cycling hue at 0.6
					// strength. Because of the different offset rule, these orbs and the grey ones
					// separate at high charge.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.OrbTexture, MainGame2.PlayerCraft.screenAnchor + orbPosition, new Rectangle(0, 0, 128, 128), MainGame2.HueToColor(MainGame2.InGameFrames * 4) * 0.6f * (1f - orbFade), MathHelper.ToRadians(orb * 60 + orbOffset), new Vector2(64f, 64f), 0.5f + orbFade * 2f, SpriteEffects.None, 1f);
				}
				// A full gauge (OverdriveGauge >= 10000) cycles colour four times faster than the ring;
				// otherwise it is grey.
				if (MainGame2.RunState.OverdriveGauge >= 10000)
				{
					ringColor = MainGame2.HueToColor(MainGame2.InGameFrames * 16);
				}
				else
				{
					ringColor = new Color(90, 90, 90);
				}
				// Bars step 3 degrees, so 120 bars close the circle; OverdriveGauge = 10000 gives 120.
				count = MainGame2.RunState.OverdriveGauge / 83;
				int trim = 0;
				// While Count counts down on a full gauge with OverdriveFrame at zero, trim cuts the left of
				// the 64-pixel source: Count = 10 leaves 34 pixels.
				if (MainGame2.OverdriveInput.Count < 22 && MainGame2.OverdriveInput.Count > 0 && MainGame2.RunState.OverdriveGauge >= 10000 && MainGame2.RunState.OverdriveFrame == 0)
				{
					// Count 21 gives a trim of 63, leaving a single source column; when the
					// condition fails, trim stays 0 and the full 64 pixels are used.
					trim = MainGame2.OverdriveInput.Count * 3;
				}
				for (int bar = 0; bar < count; bar++)
				{
					// The bars pivot at their left middle (0, 8) on screenAnchor, 3 degrees apart.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.GaugeBarTexture, MainGame2.PlayerCraft.screenAnchor, new Rectangle(trim, 0, 64 - trim, 16), ringColor, MathHelper.ToRadians(bar * 3), new Vector2(0f, 8f), 1f, SpriteEffects.None, 1f);
				}
				// Redraws the bars with their colour scaled by a 0..1 pulse on UpdateCount.
				if (MainGame2.CurrentStage == LevelId.BOSS4 && MainGame2.ajt >= 1)
				{
					ringColor *= (float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 30)) * 0.5f + 0.5f;
					for (int flash = 0; flash < count; flash++)
					{
						MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.GaugeBarTexture, MainGame2.PlayerCraft.screenAnchor, new Rectangle(trim, 0, 64 - trim, 16), ringColor, MathHelper.ToRadians(flash * 3), new Vector2(0f, 8f), 1f, SpriteEffects.None, 1f);
					}
				}
				if (MainGame2.RunState.OverdriveFrame > 0)
				{
					float gaugeScale = 1.7f;
					// The default stage group and CHALLENGE fill over a fixed 240 frames; every
					// other group uses a limit that depends on OverdriveExtension.
					if (MainGame2.ArenaSelection == default(StageGroup) || MainGame2.ArenaSelection == StageGroup.CHALLENGE)
					{
						if (MainGame2.RunState.OverdriveFrame > 240)
						{
							gaugeScale = 1.7f + 0.5f * (MainGame2.RunState.OverdriveFrame - 240);
						}
						// The ring fills at OverdriveFrame = 240; beyond that scale grows 0.5 per unit, e.g.
						// OverdriveFrame 242 gives 2.7 before the 1.2 factor.
						float progress = MainGame2.RunState.OverdriveFrame / 240f;
						for (int tick = 0; tick < 120; tick++)
						{
							// A tick is drawn only while progress is above its share of the
							// circle. OverdriveFrame 120 gives progress 0.5, which draws ticks 0
							// to 59; tick 60 fails because 0.5 is not above 0.5.
							if (progress > tick / 120f)
							{
								// These ticks are drawn over the normal bars at gaugeScale * 1.2,
								// which is 2.04 before the growth phase.
								MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.GaugeBarTexture, MainGame2.PlayerCraft.screenAnchor, new Rectangle(0, 0, 64, 16), ringColor, MathHelper.ToRadians(tick * 3), new Vector2(0f, 8f), gaugeScale * 1.2f, SpriteEffects.None, 1f);
							}
						}
					}
					else
					{
						// OverdriveExtension = 2 gives limit 300, full at OverdriveFrame 240; the cap of 480 is reached at
						// OverdriveExtension = 8.
						int limit = 240 + MainGame2.RunState.OverdriveExtension * 30;
						if (limit > 480)
						{
							limit = 480;
						}
						if (MainGame2.RunState.OverdriveFrame > limit - 60)
						{
							gaugeScale = 1.7f + 0.5f * (MainGame2.RunState.OverdriveFrame - (limit - 60));
						}
						// OverdriveExtension 0 gives a limit of 240 and divides by 180, so the
						// ring fills 60 frames sooner than in the branch above.
						float limitProgress = MainGame2.RunState.OverdriveFrame / (float)(limit - 60);
						for (int t = 0; t < 120; t++)
						{
							if (limitProgress > t / 120f)
							{
								MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.GaugeBarTexture, MainGame2.PlayerCraft.screenAnchor, new Rectangle(0, 0, 64, 16), ringColor, MathHelper.ToRadians(t * 3), new Vector2(0f, 8f), gaugeScale * 1.2f, SpriteEffects.None, 1f);
							}
						}
					}
				}
			}
		}
		if (MainGame2.CurrentPhase == GameScene.INGAME && MainGame2.PlayerCraft.health > 0 || MainGame2.aqc == 11)
		{
			// Runs after the coloured ring, so these streaks lie over it. Each scale adds a
			// StreakScales entry to 0.7, read in reverse order.
			if (!MainGame2.RunState.ebw)
			{
				Color streakColor = Color.White;
				for (int q = 0; q < 30; q++)
				{
					// StreakScales is read at 29 - q, so it needs at least 30 entries.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(15), streakColor * 0.05f * q, MathHelper.ToRadians(q * 2f + MainGame2.InGameFrames * 2), new Vector2(0f, 16f), 0.7f + MainGame2.ScreenComponent.StreakScales[29 - q], SpriteEffects.None, 0f);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(15), streakColor * 0.05f * q, MathHelper.ToRadians(q * 2f + MainGame2.InGameFrames * 2 + 180f), new Vector2(0f, 16f), 0.7f + MainGame2.ScreenComponent.StreakScales[29 - q], SpriteEffects.None, 0f);
				}
			}
			else
			{
				// When ebw is set, atlas frame 16 is used instead of 15, and each streak is drawn
				// twice at both angles, so its additive light is doubled.
				Color altColor = Color.White;
				for (int q = 0; q < 30; q++)
				{
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(16), altColor * 0.05f * q, MathHelper.ToRadians(q * 2f + MainGame2.InGameFrames * 2), new Vector2(0f, 16f), 0.7f + MainGame2.ScreenComponent.StreakScales[29 - q], SpriteEffects.None, 0f);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(16), altColor * 0.05f * q, MathHelper.ToRadians(q * 2f + MainGame2.InGameFrames * 2 + 180f), new Vector2(0f, 16f), 0.7f + MainGame2.ScreenComponent.StreakScales[29 - q], SpriteEffects.None, 0f);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(16), altColor * 0.05f * q, MathHelper.ToRadians(q * 2f + MainGame2.InGameFrames * 2), new Vector2(0f, 16f), 0.7f + MainGame2.ScreenComponent.StreakScales[29 - q], SpriteEffects.None, 0f);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, MainGame2.PlayerCraft.screenAnchor, MainGame2.SpriteAtlas.SourceRectangle(16), altColor * 0.05f * q, MathHelper.ToRadians(q * 2f + MainGame2.InGameFrames * 2 + 180f), new Vector2(0f, 16f), 0.7f + MainGame2.ScreenComponent.StreakScales[29 - q], SpriteEffects.None, 0f);
				}
			}
		}
		// Second, additive bullet pass: only Frame 1, 11 and 2 are drawn here, and Frame 0 bullets
		// appear only in the first pass.
		if (MainGame2.CurrentPhase == GameScene.INGAME)
		{
			for (int entity = 0; entity < 2000; entity++)
			{
				if (!MainGame2.Bullets.bullets[entity].IsPending || MainGame2.Bullets.bullets[entity].Clock.Phase <= 0 || MainGame2.Bullets.bullets[entity].Clock.FrameCount <= 0 || (MainGame2.Bullets.bullets[entity].Frame != 1 && MainGame2.Bullets.bullets[entity].Frame != 11 && MainGame2.Bullets.bullets[entity].Frame != 2))
				{
					continue;
				}
				float fadeAlpha = 1f;
				float pulseScale = 1f;
				if (MainGame2.Bullets.bullets[entity].Frame == 1 || MainGame2.Bullets.bullets[entity].Frame == 11)
				{
					// During the first three ticks a blue glow is added, scaled by 4 - FrameCount: FrameCount 1
					// gives three times colour and size.
					if (MainGame2.Bullets.bullets[entity].Clock.FrameCount < 4)
					{
						// FrameCount 3 gives 0.5. The test is below 4 here, against below 3 in the
						// first pass, so the ramp lasts one tick longer.
						fadeAlpha = 2f - MainGame2.Bullets.bullets[entity].Clock.FrameCount * 0.5f;
						// The glow is atlas frame 9 at the bullet anchor. For Frame 1 and 11 its
						// scale is 0.4 * ScreenScale * (4 - FrameCount): 1.2 * ScreenScale on the
						// first tick and 0.4 * ScreenScale on the third.
						MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Bullets.bullets[entity].Clock.Anchor.X, MainGame2.Bullets.bullets[entity].Clock.Anchor.Y), MainGame2.SpriteAtlas.SourceRectangle(9), new Color(90, 90, 180) * (4 - MainGame2.Bullets.bullets[entity].Clock.FrameCount), 0f, new Vector2(64f, 64f), 0.4f * MainGame2.ScreenScale * (4 - MainGame2.Bullets.bullets[entity].Clock.FrameCount), SpriteEffects.None, 0f);
					}
					if (MainGame2.Bullets.bullets[entity].Clock.FrameCount > MainGame2.Bullets.bullets[entity].Clock.Cooldown - 10)
					{
						fadeAlpha = (MainGame2.Bullets.bullets[entity].Clock.Cooldown - MainGame2.Bullets.bullets[entity].Clock.FrameCount) / 10f;
					}
					// Sine of FrameCount * 50 degrees keeps the scale between 0.66 and 0.74,
					// smaller than the first pass's 0.90 to 1.00.
					pulseScale = (float)Math.Sin(MathHelper.ToRadians(MainGame2.Bullets.bullets[entity].Clock.FrameCount * 50)) * 0.04f + 0.7f;
					DrawEntitySprite(entity, 3, fadeAlpha, pulseScale);
				}
				// Frame 1 and 11 bullets stop here; only Frame 2 goes on to the larger glow and
				// atlas frame 4 below.
				if (MainGame2.Bullets.bullets[entity].Frame != 2)
				{
					continue;
				}
				if (MainGame2.Bullets.bullets[entity].Clock.FrameCount < 4)
				{
					fadeAlpha = 2f - MainGame2.Bullets.bullets[entity].Clock.FrameCount * 0.5f;
					MainGame2.SpriteBatch.Draw(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Bullets.bullets[entity].Clock.Anchor.X, MainGame2.Bullets.bullets[entity].Clock.Anchor.Y), MainGame2.SpriteAtlas.SourceRectangle(9), new Color(90, 90, 180) * (4 - MainGame2.Bullets.bullets[entity].Clock.FrameCount), 0f, new Vector2(64f, 64f), 0.5f * MainGame2.ScreenScale * (4 - MainGame2.Bullets.bullets[entity].Clock.FrameCount), SpriteEffects.None, 0f);
				}
				if (MainGame2.Bullets.bullets[entity].Clock.FrameCount > MainGame2.Bullets.bullets[entity].Clock.Cooldown - 10)
				{
					fadeAlpha = (MainGame2.Bullets.bullets[entity].Clock.Cooldown - MainGame2.Bullets.bullets[entity].Clock.FrameCount) / 10f;
				}
				pulseScale = (float)Math.Sin(MathHelper.ToRadians(MainGame2.Bullets.bullets[entity].Clock.FrameCount * 50)) * 0.04f + 0.7f;
				DrawEntitySprite(entity, 4, fadeAlpha, pulseScale);
			}
			burstIndex = 0;
			// The 1200 effect sprites use Group as remaining life, so zero or below is skipped,
			// and Slot picks the look. Slots 0, 1 and 5 draw atlas frames 12, 3 and 4 with alpha
			// Group * 0.033, so Group 30 gives 0.99. Slot 4 draws frame 14, scaled by Priority *
			// 0.06.
			for (int fx = 0; fx < 1200; fx++)
			{
				if (MainGame2.Effects.Sprites[fx].Group <= 0)
				{
					continue;
				}
				if (MainGame2.Effects.Sprites[fx].Slot == 0)
				{
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Effects.Sprites[fx].Target.X, MainGame2.Effects.Sprites[fx].Target.Y), MainGame2.SpriteAtlas.SourceRectangle(12), new Color(1f, 1f, 1f, MainGame2.Effects.Sprites[fx].Group * 0.033f), 0f, new Vector2(32f, 32f), 1f - (float)MainGame2.CosDegrees(MainGame2.Effects.Sprites[fx].Group * 3), SpriteEffects.None, 0f);
				}
				else if (MainGame2.Effects.Sprites[fx].Slot == 1)
				{
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Effects.Sprites[fx].Target.X, MainGame2.Effects.Sprites[fx].Target.Y), MainGame2.SpriteAtlas.SourceRectangle(3), new Color(1f, 1f, 1f, MainGame2.Effects.Sprites[fx].Group * 0.033f), 0f, new Vector2(64f, 64f), 1f - (float)MainGame2.CosDegrees(MainGame2.Effects.Sprites[fx].Group * 3), SpriteEffects.None, 0f);
				}
				else if (MainGame2.Effects.Sprites[fx].Slot == 5)
				{
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Effects.Sprites[fx].Target.X, MainGame2.Effects.Sprites[fx].Target.Y), MainGame2.SpriteAtlas.SourceRectangle(4), new Color(1f, 1f, 1f, MainGame2.Effects.Sprites[fx].Group * 0.033f), 0f, new Vector2(64f, 64f), 1f - (float)MainGame2.CosDegrees(MainGame2.Effects.Sprites[fx].Group * 3), SpriteEffects.None, 0f);
				}
				else if (MainGame2.Effects.Sprites[fx].Slot == 4)
				{
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Vector2(MainGame2.Effects.Sprites[fx].Target.X, MainGame2.Effects.Sprites[fx].Target.Y), MainGame2.SpriteAtlas.SourceRectangle(14), new Color(1f, 1f, 1f, MainGame2.Effects.Sprites[fx].Group * 0.033f), 0f, new Vector2(32f, 32f), MainGame2.Effects.Sprites[fx].Priority * 0.06f, SpriteEffects.None, 0f);
				}
				else if (MainGame2.Effects.Sprites[fx].Slot == 2)
				{
					int shockLife = MainGame2.Effects.Sprites[fx].Group;
					// Glow width is cosine of life * 3 degrees times 360, and its alpha byte is
					// life * 6.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SoftGlowTexture, new Rectangle((int)MainGame2.Effects.Sprites[fx].Target.X, (int)MainGame2.Effects.Sprites[fx].Target.Y, (int)(Math.Cos(MathHelper.ToRadians(shockLife * 3f)) * 360.0), (int)(Math.Cos(MathHelper.ToRadians(shockLife * 3f)) * 360.0)), new Rectangle(0, 0, 128, 128), new Color(255, 255, 255, (byte)(shockLife * 6)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
					float shade = 0f;
					// Later bursts are dimmer: life 20 with two earlier bursts gives 80 - 6 = 74.
					shade = shockLife * 4 - burstIndex * 3;
					shade = MathHelper.Clamp(shade, 0f, 255f) * 1f;
					// Integer size math: life 20 gives (360 - 400 / 5) * 2 = 560 pixels square for
					// atlas frame 13.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Rectangle((int)MainGame2.Effects.Sprites[fx].Target.X, (int)MainGame2.Effects.Sprites[fx].Target.Y, (360 - shockLife * shockLife / 5) * 2, (360 - shockLife * shockLife / 5) * 2), MainGame2.SpriteAtlas.SourceRectangle(13), new Color((byte)shade, (byte)shade, (byte)shade, (byte)shade), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
					burstIndex++;
				}
				else if (MainGame2.Effects.Sprites[fx].Slot == 3)
				{
					int blastLife = MainGame2.Effects.Sprites[fx].Group;
					// Overwrites the screen position Target from Origin every frame before drawing, so
					// this type uses the recomputed position.
					MainGame2.Effects.Sprites[fx].Target = MainGame2.ProjectBackground(MainGame2.Effects.Sprites[fx].Origin);
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SoftGlowTexture, new Rectangle((int)MainGame2.Effects.Sprites[fx].Target.X, (int)MainGame2.Effects.Sprites[fx].Target.Y, (int)(Math.Cos(MathHelper.ToRadians(blastLife * 3f)) * 360.0), (int)(Math.Cos(MathHelper.ToRadians(blastLife * 3f)) * 360.0)), new Rectangle(0, 0, 128, 128), new Color(255, 255, 255, (byte)(blastLife * 6)), 0f, new Vector2(64f, 64f), SpriteEffects.None, 0f);
					float blastShade = 0f;
					// life 20 as the first burst gives 80; after the clamp to 0..255 it is doubled
					// to 160.
					blastShade = blastLife * 4 - burstIndex * 3;
					blastShade = MathHelper.Clamp(blastShade, 0f, 255f) * 2f;
					// The ring is three times the base size against two for Slot 2, so life 20
					// gives 280 * 3 = 840 pixels.
					MainGame2.ScreenComponent.RenderScreenPixels(MainGame2.SpriteAtlas.Texture, new Rectangle((int)MainGame2.Effects.Sprites[fx].Target.X, (int)MainGame2.Effects.Sprites[fx].Target.Y, (360 - blastLife * blastLife / 5) * 3, (360 - blastLife * blastLife / 5) * 3), MainGame2.SpriteAtlas.SourceRectangle(13), new Color((byte)blastShade, (byte)blastShade, (byte)blastShade, (byte)blastShade), 0f, new Vector2(128f, 128f), SpriteEffects.None, 0f);
					burstIndex++;
				}
			}
			// Each live pickup also gets a blue-tinted glow of atlas frame 9 at scale 0.8, rotated
			// by FrameX * 3 degrees, in this additive pass and over the pickup sprite from the
			// first pass.
			for (int w = 0; w < 15; w++)
			{
				if (MainGame2.Pickups.Pickups[w].FrameX > 0)
				{
					MainGame2.ScreenComponent.RenderScaled(MainGame2.SpriteAtlas.Texture, new Vector2((int)MainGame2.Pickups.Pickups[w].Origin.X / MainGame2.ScreenScale, (int)MainGame2.Pickups.Pickups[w].Origin.Y / MainGame2.ScreenScale), MainGame2.SpriteAtlas.SourceRectangle(9), new Color(90, 90, 180), MathHelper.ToRadians(MainGame2.Pickups.Pickups[w].FrameX * 3), new Vector2(64f, 64f), 0.8f, SpriteEffects.None, 1f);
				}
			}
		}
		// DrawHud runs after the last batch has ended, only during INGAME.
		MainGame2.SpriteBatch.End();
		if (MainGame2.CurrentPhase == GameScene.INGAME)
		{
			MainGame2.ScreenComponent.DrawHud();
		}
	}
}
