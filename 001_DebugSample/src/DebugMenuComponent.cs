/*
 * Runs an in-game debug panel that edits lighting, fog, bloom and tone-curve settings stored per
 * page and entry in menuData.dbd, and pushes the selected entry into MainGame2.LightSettings and
 * this component's bloom fields. Update handles the menu toggle, the F-key view toggles and
 * clipboard copy and paste. Draw, while the menu is shown, reads pad input to move the cursor and
 * edit fields, draws the panel, and ends by calling ApplyDataToEnvironment so edits take effect on
 * the same call. Tone curves are five-point Lagrange polynomials sampled into 256-entry static
 * lookups, which RenderToneCurve packs into a 256×1 render target. InitializeCurves must run
 * before ResetAllData and ResetClipboard, because it allocates dbd and clears the clipboard that
 * those two then fill.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using SpriteSheetRuntime;
using Pipeline;

/// <summary>
/// A drawable game component. LoadContent creates the SpriteBatch, the render target and the sprite
/// sheet that every drawing method uses, so Draw, DrawColorPreview and RenderToneCurve must not run
/// before it.
/// </summary>
public sealed class DebugMenuComponent
	: Microsoft.Xna.Framework.DrawableGameComponent
{
	/// <summary>
	/// These flags are flipped by F7, F4, F8 and F3 through the Toggle methods that Update calls.
	/// Within this class only showBackdrop is read, in Draw, where it shows an inset of
	/// MainGame2.FirstPassTarget.
	/// </summary>
	public bool showBackdrop, hideOverlay, showSwatches, showTonePanel;

	public int reservedCounter;

	/// <summary>
	/// These hold the current bloom settings. ApplyDataToEnvironment and LoadBloomSettings
	/// overwrite them from a dbd entry, and BlendDataSets from a blend of two entries. The initial
	/// values match ResetClipboard's defaults, not ResetAllData's, which use blur 1.5 and intensity
	/// 0.5.
	/// </summary>
	public float bloomThreshold = 0.25f;
	public float blurAmount = 2f;
	public float bloomIntensity = 1.25f;
	public float baseIntensity = 1f;
	public float bloomSaturation = 1f;
	public float baseSaturation = 1f;
	/// <summary>
	/// Created in LoadContent and shared by Draw, DrawColorPreview and RenderToneCurve.
	/// DrawColorPreview issues Draw calls without Begin or End, so it relies on Draw having already
	/// opened the batch.
	/// </summary>
	private SpriteBatch spriteBatch;
	/// <summary>
	/// The panel section shown, kept in 0 to 8 by Draw's wrap. It indexes rowCounts, picks which
	/// labels and edits apply, and decides the value written to MainGame2.aeg.
	/// </summary>
	private int menuSection;
	/// <summary>
	/// The selected row inside the section, from 0 to rowCounts[menuSection]. Row 0 sits beside the
	/// title. On that row left and right change the section, and the shoulder buttons and triggers
	/// change the page and entry.
	/// </summary>
	private int cursorRow;
	/// <summary>
	/// Counts down once per visible Draw call. While it is above zero, held-input changes to
	/// section, page, entry and row are ignored, which paces them to one step per 10 calls.
	/// </summary>
	private int inputDelay;
	/// <summary>
	/// Alpha for the DrawColorPreview sprites. It rises 0.05 per visible Draw and returns to 0 when
	/// the row changes, so the preview fades in over 20 calls. It is never clamped here; Color's
	/// float constructors clamp it at 1 when drawing.
	/// </summary>
	private float fadeAlpha;
	/// <summary>
	/// The tone channel edited in section 3: 0 for the fx arrays, 1 for r, 2 for g and 3 for b.
	/// Button5 on row 1 cycles it and wraps it from 3 to 0.
	/// </summary>
	private int curveChannel;
	/// <summary>
	/// The control point, 0 to 4, that the left stick moves in section 3. Button4 on row 1 cycles
	/// it and wraps it from 4 to 0.
	/// </summary>
	private int curvePoint;
	/// <summary>
	/// The dbd page and entry the menu shows and edits. Draw wraps them into
	/// 0..DebugMenuPageCount−1 and 0..DebugMenuEntryCount−1. Update's F1 and F2 and
	/// UpdateEntryToneLookups also act on this pair.
	/// </summary>
	public int pageIndex = 0;
	public int entryIndex = 0;
	/// <summary>
	/// Working tone curves, five x and five y control points per channel. ApplyDataToEnvironment
	/// copies them from one entry, BlendDataSets interpolates them between two entries, and
	/// RefreshToneLookups samples them.
	/// </summary>
	public static float[] fxCurveX = new float[5];
	public static float[] fxCurveY = new float[5];
	public static float[] rxCurveX = new float[5];
	public static float[] rxCurveY = new float[5];
	public static float[] gxCurveX = new float[5];
	public static float[] gxCurveY = new float[5];
	public static float[] bxCurveX = new float[5];
	public static float[] bxCurveY = new float[5];
	/// <summary>
	/// Each channel has 256 samples, and index i stands for input i/255. rxLookup, gxLookup and
	/// bxLookup hold the curve value itself. fxLookup holds the curve minus the identity plus 0.5.
	/// RenderToneCurve packs r, g and b into the target's colour channels and fx into its alpha.
	/// </summary>
	public static float[] fxLookup = new float[256];
	public static float[] rxLookup = new float[256];
	public static float[] gxLookup = new float[256];
	public static float[] bxLookup = new float[256];
	/// <summary>
	/// Static, so every instance shares one clipboard. Its arrays are null from InitializeCurves
	/// until ResetClipboard allocates them. Array.Copy throws ArgumentNullException on a null
	/// array, so F1 and F2 need ResetClipboard to have run first.
	/// </summary>
	public static DebugMenuDataUnique clipboard;
	/// <summary>
	/// dbd is indexed [page][entry], with page below DebugMenuPageCount and entry below DebugMenuEntryCount.
	/// </summary>
	public DebugMenuData menuData = default(DebugMenuData);
	/// <summary>
	/// A 256×1 target built in LoadContent, one texel per lookup sample; RenderToneCurve draws into
	/// it.
	/// </summary>
	public RenderTarget2D toneCurveTarget;
	public static float reservedValue;
	/// <summary>
	/// Static scratch for the three lookup loops. Each loop assigns it before every read, so
	/// whatever it held before a loop never affects the result.
	/// </summary>
	public static float tempValue;
	/// <summary>
	/// A positive value keeps the lookups and the tone target refreshing. RenderToneCurve reads
	/// this instance's value, while RefreshToneLookups decrements and reads the one on
	/// MainGame2.DebugMenu.
	/// </summary>
	public int refreshTimer;
	/// <summary>
	/// Source rectangles 0 to 4 supply the colour-picker sprites in DrawColorPreview, and rectangle
	/// 5 supplies the strip sprite in RenderToneCurve.
	/// </summary>
	public SpriteSheet spriteSheet;

	/// <summary>
	/// The null check in the body runs only after base(game) has already received the argument,
	/// because a base constructor call completes before the constructor body starts.
	/// </summary>
	public DebugMenuComponent(Game game)
		: base(game)
	{
		if (game == null)
		{
			throw new ArgumentNullException(StringResolver.DecodeString(1182622108));
		}
	}

	protected override void LoadContent()
	{
		spriteBatch = new SpriteBatch(base.GraphicsDevice);
		// One row of 256 colour texels, with no mipmaps and no depth buffer, because only a single
		// strip of lookup colours is ever written to it.
		toneCurveTarget = new RenderTarget2D(base.GraphicsDevice, 256, 1, mipMap: false, SurfaceFormat.Color, DepthFormat.None);
		// The asset name comes from StringResolver. The loaded sheet supplies the texture and
		// source rectangles for every sprite that DrawColorPreview and RenderToneCurve draw.
		spriteSheet = base.Game.Content.Load<SpriteSheet>(StringResolver.DecodeString(1182644139));
	}

	/// <summary>
	/// Sets the static curves to the identity and allocates dbd as DebugMenuPageCount pages of DebugMenuEntryCount entries. The
	/// entries keep null arrays until ResetAllData fills them.
	/// </summary>
	public void InitializeCurves()
	{
		// Each channel gets five evenly spaced points with y equal to x, which is the identity
		// curve. EvaluateCurve then returns t for any t; for example, t 0.3 gives 0.3, and every
		// lookup sample equals its input.
		fxCurveX[0] = 0f;
		fxCurveY[0] = 0f;
		fxCurveX[1] = 0.25f;
		fxCurveY[1] = 0.25f;
		fxCurveX[2] = 0.5f;
		fxCurveY[2] = 0.5f;
		fxCurveX[3] = 0.75f;
		fxCurveY[3] = 0.75f;
		fxCurveX[4] = 1f;
		fxCurveY[4] = 1f;
		rxCurveX[0] = 0f;
		rxCurveY[0] = 0f;
		rxCurveX[1] = 0.25f;
		rxCurveY[1] = 0.25f;
		rxCurveX[2] = 0.5f;
		rxCurveY[2] = 0.5f;
		rxCurveX[3] = 0.75f;
		rxCurveY[3] = 0.75f;
		rxCurveX[4] = 1f;
		rxCurveY[4] = 1f;
		gxCurveX[0] = 0f;
		gxCurveY[0] = 0f;
		gxCurveX[1] = 0.25f;
		gxCurveY[1] = 0.25f;
		gxCurveX[2] = 0.5f;
		gxCurveY[2] = 0.5f;
		gxCurveX[3] = 0.75f;
		gxCurveY[3] = 0.75f;
		gxCurveX[4] = 1f;
		gxCurveY[4] = 1f;
		bxCurveX[0] = 0f;
		bxCurveY[0] = 0f;
		bxCurveX[1] = 0.25f;
		bxCurveY[1] = 0.25f;
		bxCurveX[2] = 0.5f;
		bxCurveY[2] = 0.5f;
		bxCurveX[3] = 0.75f;
		bxCurveY[3] = 0.75f;
		bxCurveX[4] = 1f;
		bxCurveY[4] = 1f;
		// dbd is replaced wholesale, so any edits held in earlier arrays are dropped. ResetAllData
		// must follow before Update, Draw, LoadBloomSettings or ApplyDataToEnvironment read an
		// entry's arrays.
		menuData.dbd = new DebugMenuDataUnique[MainGame2.DebugMenuPageCount][];
		for (int i = 0; i < MainGame2.DebugMenuPageCount; i++)
		{
			menuData.dbd[i] = new DebugMenuDataUnique[MainGame2.DebugMenuEntryCount];
		}
		// Setting the clipboard to default leaves all of its arrays null. ResetClipboard has to
		// run after this and before F1 or F2 is used.
		clipboard = default(DebugMenuDataUnique);
	}

	/// <summary>
	/// Draws the colour picker for the selected colour row. hsv.X is the hue from 0 to 1 and sets
	/// the ring tint and pointer angle, while Y and Z place the marker in a square. W is not read.
	/// </summary>
	public void DrawColorPreview(Vector4 hsv)
	{
		Vector4 color = default(Vector4);
		// Sprites 1 and 2 form the picker background at fixed screen positions and fade in with
		// fadeAlpha.
		spriteBatch.Draw(spriteSheet.Texture, new Vector2(236f, 186f), spriteSheet.SourceRectangle(1), new Color(1f, 1f, 1f, fadeAlpha));
		spriteBatch.Draw(spriteSheet.Texture, new Vector2(300f, 250f), spriteSheet.SourceRectangle(2), new Color(1f, 1f, 1f, fadeAlpha));
		// Sprite 3 is tinted by passing hsv.X, with Y and Z set to 1, through HsvToRgb; W carries
		// fadeAlpha.
		color = new Vector4(hsv.X, 1f, 1f, fadeAlpha);
		color = MainGame2.LightSettings.HsvToRgb(color);
		spriteBatch.Draw(spriteSheet.Texture, new Vector2(300f, 250f), spriteSheet.SourceRectangle(3), new Color(color));
		spriteBatch.Draw(spriteSheet.Texture, new Vector2(300f, 250f), spriteSheet.SourceRectangle(3), new Color(color));
		// Sprite 0 is turned about its local origin (0, 3) by hue×360−150 degrees. Hue 0 gives
		// −150°, hue 0.5 gives 30° and hue 1 gives 210°. It is drawn opaque, without the fade.
		spriteBatch.Draw(spriteSheet.Texture, new Vector2(364f, 314f), spriteSheet.SourceRectangle(0), Color.White, MathHelper.ToRadians(hsv.X * 360f - 150f), new Vector2(0f, 3f), new Vector2(1f, 1f), SpriteEffects.None, 0f);
		// The marker moves 86 pixels over the full range on each axis. S 0 and V 0 put it at (317,
		// 353), and S 1 and V 1 put it at (403, 267), so a higher value moves it up the screen.
		spriteBatch.Draw(spriteSheet.Texture, new Vector2(317f + hsv.Y * 86f, 353f - hsv.Z * 86f), spriteSheet.SourceRectangle(4), new Color(1f, 1f, 1f, fadeAlpha));
	}

	/// <summary>
	/// Keeps at most the first five characters, with no rounding. "0.8999999" becomes "0.899",
	/// "-0.25" stays as it is, and any text of five characters or fewer comes back unchanged. A
	/// null text throws on Length.
	/// </summary>
	private string TruncateText(string text)
	{
		if (text.Length > 5)
		{
			text = text.Remove(5, text.Length - 5);
		}
		return text;
	}

	/// <summary>
	/// Only X, Y and Z are formatted and W is dropped. The order matches the three rows that Draw
	/// prints in each value column.
	/// </summary>
	private string[] FormatComponents(Vector4 vector)
	{
		string[] result = new string[3]
		{
			TruncateText(vector.X.ToString()),
			TruncateText(vector.Y.ToString()),
			TruncateText(vector.Z.ToString())
		};
		return result;
	}

	/// <summary>
	/// Samples the curves of the entry the menu currently shows instead of the static working
	/// curves. It therefore needs dbd allocated and that entry's arrays filled by ResetAllData.
	/// </summary>
	private void UpdateEntryToneLookups()
	{
		for (int i = 0; i < 256; i++)
		{
			tempValue = 0f;
			tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonefx, menuData.dbd[pageIndex][entryIndex].tonefy, i / 255f);
			// For fx only, the identity is subtracted and 0.5 added. The identity curve therefore
			// gives 0.5 at every i, and a curve 0.1 above the identity at some t gives 0.6. Draw's
			// plot adds t back and subtracts 0.5.
			fxLookup[i] = tempValue + 0.5f - i / 255f;
			tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonerx, menuData.dbd[pageIndex][entryIndex].tonery, i / 255f);
			rxLookup[i] = tempValue;
			tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonegx, menuData.dbd[pageIndex][entryIndex].tonegy, i / 255f);
			gxLookup[i] = tempValue;
			tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonebx, menuData.dbd[pageIndex][entryIndex].toneby, i / 255f);
			bxLookup[i] = tempValue;
		}
	}

	/// <summary>
	/// Runs on every update whether or not the menu is shown; among the key handlers, only F1 and
	/// F2 also require DebugMenuVisible. The first calls read dbd through UpdateEntryToneLookups,
	/// so InitializeCurves and ResetAllData must already have run.
	/// </summary>
	public override void Update(GameTime gameTime)
	{
		// Runs only while MainGame2.UpdateCount is below 3; after that this method stops rebuilding the
		// lookups.
		if (MainGame2.UpdateCount < 3)
		{
			UpdateEntryToneLookups();
		}
		// In debug mode the Back button (Backspace) shows and hides the menu.
		if (MainGame2.DebugMode && MainGame2.PadInput.Button6Frames == 1)
		{
			MainGame2.DebugMenuVisible = !MainGame2.DebugMenuVisible;
		}
		// F1 and F2 copy the shown page and entry and paste over it; F3 to F8 toggle the debug views.
		if (MainGame2.DebugMode)
		{
			if (MainGame2.DebugMenuVisible && KeyPressed(Keys.F1))
			{
				// Copy and paste both act on the pair the menu currently shows. Pressing F1 on one
				// entry, moving to another entry and pressing F2 duplicates the first entry's
				// settings there.
				CopyToClipboard(pageIndex, entryIndex);
			}
			if (MainGame2.DebugMenuVisible && KeyPressed(Keys.F2))
			{
				PasteFromClipboard(pageIndex, entryIndex);
			}
			if (KeyPressed(Keys.F3))
			{
				ToggleShowTonePanel();
			}
			if (KeyPressed(Keys.F4))
			{
				ToggleHideOverlay();
			}
			if (KeyPressed(Keys.F5))
			{
				ToggleCollision();
			}
			if (KeyPressed(Keys.F6))
			{
				ToggleMeshHighlight();
			}
			if (KeyPressed(Keys.F7))
			{
				ToggleBackdrop();
			}
			if (KeyPressed(Keys.F8))
			{
				ToggleSwatches();
			}
		}
		base.Update(gameTime);
	}

	/// <summary>
	/// True only on the update when the key goes from up to down, so holding a key fires once. This
	/// depends on CurrentKeyboard and PreviousKeyboard holding two consecutive states.
	/// </summary>
	private static bool KeyPressed(Keys key)
	{
		return MainGame2.DeviceInput.CurrentKeyboard.IsKeyDown(key) && MainGame2.DeviceInput.PreviousKeyboard.IsKeyUp(key);
	}

	/// <summary>
	/// Nothing below the MainGame2.DebugMenuVisible check runs while that flag is false.
	/// </summary>
	public override void Draw(GameTime gameTime)
	{
		if (MainGame2.FreeMoveMode)
		{
			// This runs before the MainGame2.DebugMenuVisible check, so the right thumbstick changes these
			// values even while the menu is hidden. Full deflection moves them 2 units per Draw
			// call.
			MainGame2.Camera.ehi += MainGame2.DeviceInput.CurrentPad.ThumbSticks.Right.X * 2f;
			MainGame2.Camera.ehh += MainGame2.DeviceInput.CurrentPad.ThumbSticks.Right.Y * 2f;
		}
		if (showBackdrop)
		{
			// The 1280×720 source of FirstPassTarget is scaled into a 320×180 inset at x 900, a quarter of
			// each side.
			spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque);
			spriteBatch.Draw(MainGame2.FirstPassTarget, new Rectangle(900, 0, 320, 180), new Rectangle(0, 0, 1280, 720), Color.White);
			spriteBatch.End();
			// Clearing texture slot 0 unbinds FirstPassTarget, so that target can be set as a
			// render target again later. The sampler is set back to LinearWrap after SpriteBatch
			// changed it.
			base.GraphicsDevice.Textures[0] = null;
			base.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
		}
		if (!MainGame2.DebugMenuVisible)
		{
			return;
		}
		// The count drops before any input check. A delay of 10 set on one call reaches 0 on the
		// tenth call after it, and that call can act again, so a held input steps once per 10
		// visible calls.
		if (inputDelay > 0)
		{
			inputDelay--;
		}
		// Text starts at (100, 100) in 20-pixel rows. line counts rows as each section draws its
		// labels, so a label's y is originY plus 20 times its line.
		int originX = 100;
		int originY = 100;
		int lineHeight = 20;
		int line = 0;
		// Holds the highest cursorRow for each section from 0 to 8, and the cursor wraps between 0
		// and that value. Section 5 has 0, so its cursor stays on row 0. Section 2 has 16,
		// matching its four groups of header, near, far and colour rows.
		int[] rowCounts = new int[9] { 13, 13, 16, 1, 7, 0, 6, 4, 4 };
		fadeAlpha += 0.05f;
		MainGame2.DebugPanelScale += 0.1f;
		// DebugPanelScale grows 0.1 per call, so the panel expands from zero to 400 pixels in 10 calls.
		if (MainGame2.DebugPanelScale > 1f)
		{
			MainGame2.DebugPanelScale = 1f;
		}
		spriteBatch.Begin();
		// The panel background is a 40% black square whose corner is at (70, 80) and whose side is
		// 400 times DebugPanelScale.
		spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX - 30, originY - 20, (int)(400f * MainGame2.DebugPanelScale), (int)(400f * MainGame2.DebugPanelScale)), new Color(0f, 0f, 0f, 0.4f));
		// Row 0 sits beside the title at y 100. Every other row is drawn 20 pixels lower because
		// each section leaves a blank line under its title, so row 1 is marked at y 140, which is
		// the first label below that gap.
		if (cursorRow != 0)
		{
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182624957), new Vector2(originX - 20, originY + lineHeight * cursorRow + 20), Color.White);
		}
		else
		{
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182624957), new Vector2(originX - 20, originY + lineHeight * cursorRow), Color.White);
		}
		// The colour rows of sections 0 and 1 (3, 6, 9, 11, 13) and of section 2 (4, 8, 12, 16)
		// show the picker and two columns of X, Y and Z values. The stored colour is at x 280 and
		// its hsv at x 380, on rows y 150, 170 and 190.
		if (menuSection == 0 && (cursorRow == 3 || cursorRow == 6 || cursorRow == 9 || cursorRow == 11 || cursorRow == 13))
		{
			string[] colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[0].color);
			string[] hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[0].hsv);
			if (cursorRow == 3)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].chlight[0].hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[0].color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[0].hsv);
			}
			if (cursorRow == 6)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].chlight[1].hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[1].color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[1].hsv);
			}
			if (cursorRow == 9)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].chlight[2].hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[2].color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chlight[2].hsv);
			}
			if (cursorRow == 11)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv);
			}
			if (cursorRow == 13)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv);
			}
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644171) + colorText[0], new Vector2(originX + 180, originY + 50), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644181) + colorText[1], new Vector2(originX + 180, originY + 70), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644191) + colorText[2], new Vector2(originX + 180, originY + 90), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644201) + hsvText[0], new Vector2(originX + 280, originY + 50), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644211) + hsvText[1], new Vector2(originX + 280, originY + 70), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644221) + hsvText[2], new Vector2(originX + 280, originY + 90), Color.White);
		}
		if (menuSection == 1 && (cursorRow == 3 || cursorRow == 6 || cursorRow == 9 || cursorRow == 11 || cursorRow == 13))
		{
			string[] colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[0].color);
			string[] hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[0].hsv);
			if (cursorRow == 3)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].bglight[0].hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[0].color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[0].hsv);
			}
			if (cursorRow == 6)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].bglight[1].hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[1].color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[1].hsv);
			}
			if (cursorRow == 9)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].bglight[2].hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[2].color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bglight[2].hsv);
			}
			if (cursorRow == 11)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv);
			}
			if (cursorRow == 13)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.color);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv);
			}
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644171) + colorText[0], new Vector2(originX + 180, originY + 50), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644181) + colorText[1], new Vector2(originX + 180, originY + 70), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644191) + colorText[2], new Vector2(originX + 180, originY + 90), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644201) + hsvText[0], new Vector2(originX + 280, originY + 50), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644211) + hsvText[1], new Vector2(originX + 280, originY + 70), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644221) + hsvText[2], new Vector2(originX + 280, originY + 90), Color.White);
		}
		if (menuSection == 2 && (cursorRow == 4 || cursorRow == 8 || cursorRow == 12 || cursorRow == 16))
		{
			string[] colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfogcolor);
			string[] hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfoghsv);
			if (cursorRow == 4)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].dfoghsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfogcolor);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfoghsv);
			}
			if (cursorRow == 8)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].dfoghsv2);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfogcolor2);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfoghsv2);
			}
			if (cursorRow == 12)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].dfoghsvsphere);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfogcolorsphere);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].dfoghsvsphere);
			}
			if (cursorRow == 16)
			{
				DrawColorPreview(menuData.dbd[pageIndex][entryIndex].hfoghsv);
				colorText = FormatComponents(menuData.dbd[pageIndex][entryIndex].hfogcolor);
				hsvText = FormatComponents(menuData.dbd[pageIndex][entryIndex].hfoghsv);
			}
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644171) + colorText[0], new Vector2(originX + 180, originY + 50), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644181) + colorText[1], new Vector2(originX + 180, originY + 70), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644191) + colorText[2], new Vector2(originX + 180, originY + 90), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644201) + hsvText[0], new Vector2(originX + 280, originY + 50), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644211) + hsvText[1], new Vector2(originX + 280, originY + 70), Color.White);
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182644221) + hsvText[2], new Vector2(originX + 280, originY + 90), Color.White);
		}
		// The entry index is cast to LevelId to label it, so entries line up with level ids. An
		// index with no named LevelId value prints as its number.
		spriteBatch.DrawString(MainGame2.FontSmall, ((LevelId)entryIndex).ToString(), new Vector2(originX + 250, originY + lineHeight), Color.White);
		// Only sections 0 to 5 and 8 draw labels. Sections 6 and 7 show just the panel, the
		// cursor, the entry name and the phase line.
		switch (menuSection)
		{
		case 0:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642183), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642206), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642223), new Vector2(originX, originY + lineHeight * line), Color.White);
			// The rotation and arc readout appears only while the cursor is on this light's row,
			// to the right of its label.
			if (cursorRow == 2)
			{
				spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642240) + menuData.dbd[pageIndex][entryIndex].chlight[0].rot.ToString() + StringResolver.DecodeString(1182642252) + menuData.dbd[pageIndex][entryIndex].chlight[0].arc, new Vector2(originX + 120, originY + lineHeight * line), Color.White);
			}
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			// The 30×15 swatch shows the stored hsv converted through HsvToRgb, not the stored
			// color field, so it tracks hue, saturation and value edits immediately.
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].chlight[0].hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642285), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642223), new Vector2(originX, originY + lineHeight * line), Color.White);
			if (cursorRow == 5)
			{
				spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642240) + menuData.dbd[pageIndex][entryIndex].chlight[1].rot.ToString() + StringResolver.DecodeString(1182642252) + menuData.dbd[pageIndex][entryIndex].chlight[1].arc, new Vector2(originX + 120, originY + lineHeight * line), Color.White);
			}
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].chlight[1].hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642298), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642223), new Vector2(originX, originY + lineHeight * line), Color.White);
			if (cursorRow == 8)
			{
				spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642240) + menuData.dbd[pageIndex][entryIndex].chlight[2].rot.ToString() + StringResolver.DecodeString(1182642252) + menuData.dbd[pageIndex][entryIndex].chlight[2].arc, new Vector2(originX + 120, originY + lineHeight * line), Color.White);
			}
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].chlight[2].hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642315), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642336), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv)));
			line++;
			break;
		// Section 1 has the same layout and rows as section 0, using bglight and the bghemi
		// colours in place of chlight and the chhemi colours.
		case 1:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642362), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642206), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642223), new Vector2(originX, originY + lineHeight * line), Color.White);
			if (cursorRow == 2)
			{
				spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642240) + menuData.dbd[pageIndex][entryIndex].bglight[0].rot.ToString() + StringResolver.DecodeString(1182642252) + menuData.dbd[pageIndex][entryIndex].bglight[0].arc, new Vector2(originX + 120, originY + lineHeight * line), Color.White);
			}
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].bglight[0].hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642285), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642223), new Vector2(originX, originY + lineHeight * line), Color.White);
			if (cursorRow == 5)
			{
				spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642240) + menuData.dbd[pageIndex][entryIndex].bglight[1].rot.ToString() + StringResolver.DecodeString(1182642252) + menuData.dbd[pageIndex][entryIndex].bglight[1].arc, new Vector2(originX + 120, originY + lineHeight * line), Color.White);
			}
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].bglight[1].hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642298), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642223), new Vector2(originX, originY + lineHeight * line), Color.White);
			if (cursorRow == 8)
			{
				spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642240) + menuData.dbd[pageIndex][entryIndex].bglight[2].rot.ToString() + StringResolver.DecodeString(1182642252) + menuData.dbd[pageIndex][entryIndex].bglight[2].arc, new Vector2(originX + 120, originY + lineHeight * line), Color.White);
			}
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].bglight[2].hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642315), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642336), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv)));
			line++;
			break;
		// Section 2 has four groups of four rows: a header, near, far and colour. Rows 1 to 4 are
		// the first fog, 5 to 8 the second, 9 to 12 the sphere fog and 13 to 16 the height fog.
		case 2:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642384), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642403), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642422) + menuData.dbd[pageIndex][entryIndex].dfog_near, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642445) + menuData.dbd[pageIndex][entryIndex].dfog_far, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].dfoghsv)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642464), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642422) + menuData.dbd[pageIndex][entryIndex].dfog_near2, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642445) + menuData.dbd[pageIndex][entryIndex].dfog_far2, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].dfoghsv2)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642486), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642422) + menuData.dbd[pageIndex][entryIndex].dfogsphere_near, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642445) + menuData.dbd[pageIndex][entryIndex].dfogsphere_far, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].dfoghsvsphere)));
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642504), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642422) + menuData.dbd[pageIndex][entryIndex].hfog_near, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642445) + menuData.dbd[pageIndex][entryIndex].hfog_far, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642269), new Vector2(originX, originY + lineHeight * line), Color.White);
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 80, originY + lineHeight * line + 5, 30, 15), new Color(MainGame2.LightSettings.HsvToRgb(menuData.dbd[pageIndex][entryIndex].hfoghsv)));
			line++;
			break;
		// Section 3 has a single row under its title, row 1. There Button5 and Button4 pick the
		// curve channel and the control point.
		case 3:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642525), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642549), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			break;
		// Section 4 has a label on row 1, where the triggers step the bloom preset, and then the
		// six bloom values on rows 2 to 7.
		case 4:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642560), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642581), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642609) + menuData.dbd[pageIndex][entryIndex].gBloomThreshold, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642637) + menuData.dbd[pageIndex][entryIndex].gBlurAmount, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642668) + menuData.dbd[pageIndex][entryIndex].gBloomIntensity, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642700) + menuData.dbd[pageIndex][entryIndex].gBaseIntensity, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642735) + menuData.dbd[pageIndex][entryIndex].gBloomSaturation, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642764) + menuData.dbd[pageIndex][entryIndex].gBaseSaturation, new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			break;
		case 5:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642797), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			break;
		// Section 8 lists the current page on row 1 and the current entry on row 2, which left and
		// right change below, followed by one more label on row 3.
		case 8:
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642819), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642852) + pageIndex.ToString(), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642880) + entryIndex.ToString(), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642906), new Vector2(originX, originY + lineHeight * line), Color.White);
			line++;
			break;
		}
		// Header-row controls. Left and right cycle the section, Button5 and Button4 step the
		// page, and the triggers step the entry, each wrapping at both ends. Each acts only once
		// its input has been held beyond its first frame, and then sets the 10-call delay.
		if (cursorRow == 0 && inputDelay == 0)
		{
			if (MainGame2.PadInput.RightFrames > 1)
			{
				menuSection++;
				inputDelay = 10;
			}
			if (MainGame2.PadInput.LeftFrames > 1)
			{
				menuSection--;
				inputDelay = 10;
			}
			// Stepping right from section 8 gives 9, which wraps to 0. Stepping left from 0 gives
			// −1, which wraps to 8.
			if (menuSection > 8)
			{
				menuSection = 0;
			}
			if (menuSection < 0)
			{
				menuSection = 8;
			}
			if (MainGame2.PadInput.Button5Frames > 1)
			{
				pageIndex++;
				inputDelay = 10;
			}
			if (MainGame2.PadInput.Button4Frames > 1)
			{
				pageIndex--;
				inputDelay = 10;
			}
			// DebugMenuPageCount and DebugMenuEntryCount must be at least 1. With 0, these wraps set the index to -1 and the next
			// dbd access throws.
			if (pageIndex > MainGame2.DebugMenuPageCount - 1)
			{
				pageIndex = 0;
			}
			if (pageIndex < 0)
			{
				pageIndex = MainGame2.DebugMenuPageCount - 1;
			}
			if (MainGame2.PadInput.RightTriggerFrames > 1)
			{
				entryIndex++;
				inputDelay = 10;
			}
			if (MainGame2.PadInput.LeftTriggerFrames > 1)
			{
				entryIndex--;
				inputDelay = 10;
			}
			if (entryIndex > MainGame2.DebugMenuEntryCount - 1)
			{
				entryIndex = 0;
			}
			if (entryIndex < 0)
			{
				entryIndex = MainGame2.DebugMenuEntryCount - 1;
			}
		}
		// Section 8 offers a second way to pick the page and entry: left and right on rows 1 and
		// 2. These act on the first frame of a press and ignore inputDelay, so a held direction
		// steps only once.
		if (menuSection == 8)
		{
			if (cursorRow == 1)
			{
				if (MainGame2.PadInput.RightFrames == 1)
				{
					pageIndex++;
				}
				if (MainGame2.PadInput.LeftFrames == 1)
				{
					pageIndex--;
				}
				if (pageIndex > MainGame2.DebugMenuPageCount - 1)
				{
					pageIndex = 0;
				}
				if (pageIndex < 0)
				{
					pageIndex = MainGame2.DebugMenuPageCount - 1;
				}
			}
			if (cursorRow == 2)
			{
				if (MainGame2.PadInput.RightFrames == 1)
				{
					entryIndex++;
				}
				if (MainGame2.PadInput.LeftFrames == 1)
				{
					entryIndex--;
				}
				if (entryIndex > MainGame2.DebugMenuEntryCount - 1)
				{
					entryIndex = 0;
				}
				if (entryIndex < 0)
				{
					entryIndex = MainGame2.DebugMenuEntryCount - 1;
				}
			}
		}
		// Up and down move the cursor only when no delay is pending. Each move restarts the
		// preview fade and sets the delay, and the checks that follow wrap the cursor at both ends
		// of the section.
		if (inputDelay == 0)
		{
			if (MainGame2.PadInput.DownFrames > 1 || MainGame2.PadInput.DownFrames > 15)
			{
				cursorRow++;
				fadeAlpha = 0f;
				inputDelay = 10;
			}
			if (MainGame2.PadInput.UpFrames > 1 || MainGame2.PadInput.UpFrames > 15)
			{
				cursorRow--;
				fadeAlpha = 0f;
				inputDelay = 10;
			}
			// In section 4, whose count is 7, moving down from row 7 gives 8, which wraps to 0.
			// Moving up from 0 gives −1, which wraps to 7.
			if (cursorRow > rowCounts[menuSection])
			{
				cursorRow = 0;
			}
			if (cursorRow < 0)
			{
				cursorRow = rowCounts[menuSection];
			}
		}
		// Per call, LeftStick.X turns a light's rot by 5 units and moves hsv.Y by 1/30. Neither value is
		// clamped or wrapped.
		if (MainGame2.PadInput.LeftStick.X != 0f)
		{
			if (menuSection == 0)
			{
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[0].rot += MainGame2.PadInput.LeftStick.X * 5f;
				}
				if (cursorRow == 5)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[1].rot += MainGame2.PadInput.LeftStick.X * 5f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[2].rot += MainGame2.PadInput.LeftStick.X * 5f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[0].hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[1].hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[2].hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
			}
			if (menuSection == 1)
			{
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[0].rot += MainGame2.PadInput.LeftStick.X * 5f;
				}
				if (cursorRow == 5)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[1].rot += MainGame2.PadInput.LeftStick.X * 5f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[2].rot += MainGame2.PadInput.LeftStick.X * 5f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[0].hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[1].hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[2].hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
			}
			if (menuSection == 2)
			{
				if (cursorRow == 4)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv2.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 12)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsvsphere.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
				if (cursorRow == 16)
				{
					menuData.dbd[pageIndex][entryIndex].hfoghsv.Y += MainGame2.PadInput.LeftStick.X / 30f;
				}
			}
		}
		// The stick's Y axis edits the arc on the light rows, 5 units per call at full deflection,
		// and hsv.Z on the colour rows, 1/30 per call. Neither is clamped here.
		if (MainGame2.PadInput.LeftStick.Y != 0f)
		{
			if (menuSection == 0)
			{
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[0].arc -= MainGame2.PadInput.LeftStick.Y * 5f;
				}
				if (cursorRow == 5)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[1].arc += MainGame2.PadInput.LeftStick.Y * 5f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[2].arc += MainGame2.PadInput.LeftStick.Y * 5f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[0].hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[1].hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[2].hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
			}
			if (menuSection == 1)
			{
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[0].arc -= MainGame2.PadInput.LeftStick.Y * 5f;
				}
				if (cursorRow == 5)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[1].arc += MainGame2.PadInput.LeftStick.Y * 5f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[2].arc += MainGame2.PadInput.LeftStick.Y * 5f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[0].hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[1].hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[2].hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
			}
			if (menuSection == 2)
			{
				if (cursorRow == 4)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv2.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 12)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsvsphere.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
				if (cursorRow == 16)
				{
					menuData.dbd[pageIndex][entryIndex].hfoghsv.Z += MainGame2.PadInput.LeftStick.Y / 30f;
				}
			}
		}
		// The left trigger lowers and the right trigger raises the value on the selected row,
		// scaled by how far it is pressed. At full press each call moves a hue by 0.02, so a full
		// turn takes 50 calls, a fog distance by 50 units and a bloom value by 0.02.
		if (MainGame2.PadInput.LeftTrigger > 0f)
		{
			if (menuSection == 0)
			{
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[0].hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[1].hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[2].hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
			}
			if (menuSection == 1)
			{
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[0].hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[1].hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[2].hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
			}
			// In section 2, rows 2, 6, 10 and 14 edit the near distances, rows 3, 7, 11 and 15 the
			// far distances, and rows 4, 8, 12 and 16 the hues of the four fog colours.
			if (menuSection == 2)
			{
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_near -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_far -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 4)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_near2 -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 7)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_far2 -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv2.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 10)
				{
					menuData.dbd[pageIndex][entryIndex].dfogsphere_near -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].dfogsphere_far -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 12)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsvsphere.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 14)
				{
					menuData.dbd[pageIndex][entryIndex].hfog_near -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 15)
				{
					menuData.dbd[pageIndex][entryIndex].hfog_far -= MainGame2.PadInput.LeftTrigger * 50f;
				}
				if (cursorRow == 16)
				{
					menuData.dbd[pageIndex][entryIndex].hfoghsv.X -= MainGame2.PadInput.LeftTrigger / 50f;
				}
			}
			if (menuSection == 4)
			{
				// StepBloomPreset runs only while LeftTrigger is positive and LeftTriggerFrames equals exactly 1.
				if (cursorRow == 1 && MainGame2.PadInput.LeftTriggerFrames == 1)
				{
					MainGame2.StepBloomPreset(-1);
				}
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].gBloomThreshold -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].gBlurAmount -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 4)
				{
					menuData.dbd[pageIndex][entryIndex].gBloomIntensity -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 5)
				{
					menuData.dbd[pageIndex][entryIndex].gBaseIntensity -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].gBloomSaturation -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 7)
				{
					menuData.dbd[pageIndex][entryIndex].gBaseSaturation -= MainGame2.PadInput.LeftTrigger / 50f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].DOFnear -= MainGame2.PadInput.LeftTrigger * 10f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].DOFnear -= MainGame2.PadInput.LeftTrigger * 10f;
					menuData.dbd[pageIndex][entryIndex].DOFfocus -= MainGame2.PadInput.LeftTrigger * 10f;
					menuData.dbd[pageIndex][entryIndex].DOFfar -= MainGame2.PadInput.LeftTrigger * 10f;
				}
				if (cursorRow == 10)
				{
					menuData.dbd[pageIndex][entryIndex].DOFfar -= MainGame2.PadInput.LeftTrigger * 10f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].DOFblurAmount -= MainGame2.PadInput.LeftTrigger / 50f;
				}
			}
		}
		// Mirrors the left-trigger block with the signs reversed. On row 1 of section 4, the
		// trigger's first frame steps the bloom preset by +1.
		if (MainGame2.PadInput.RightTrigger > 0f)
		{
			if (menuSection == 0)
			{
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[0].hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[1].hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].chlight[2].hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_skycolor.hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].chhemi_groundcolor.hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
			}
			if (menuSection == 1)
			{
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[0].hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[1].hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].bglight[2].hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_skycolor.hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 13)
				{
					menuData.dbd[pageIndex][entryIndex].bghemi_groundcolor.hsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
			}
			if (menuSection == 2)
			{
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_near += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_far += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 4)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_near2 += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 7)
				{
					menuData.dbd[pageIndex][entryIndex].dfog_far2 += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsv2.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 10)
				{
					menuData.dbd[pageIndex][entryIndex].dfogsphere_near += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].dfogsphere_far += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 12)
				{
					menuData.dbd[pageIndex][entryIndex].dfoghsvsphere.X += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 14)
				{
					menuData.dbd[pageIndex][entryIndex].hfog_near += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 15)
				{
					menuData.dbd[pageIndex][entryIndex].hfog_far += MainGame2.PadInput.RightTrigger * 50f;
				}
				if (cursorRow == 16)
				{
					menuData.dbd[pageIndex][entryIndex].hfoghsv.X += MainGame2.PadInput.RightTrigger / 50f;
				}
			}
			if (menuSection == 4)
			{
				if (cursorRow == 1 && MainGame2.PadInput.RightTriggerFrames == 1)
				{
					MainGame2.StepBloomPreset(1);
				}
				if (cursorRow == 2)
				{
					menuData.dbd[pageIndex][entryIndex].gBloomThreshold += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 3)
				{
					menuData.dbd[pageIndex][entryIndex].gBlurAmount += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 4)
				{
					menuData.dbd[pageIndex][entryIndex].gBloomIntensity += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 5)
				{
					menuData.dbd[pageIndex][entryIndex].gBaseIntensity += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 6)
				{
					menuData.dbd[pageIndex][entryIndex].gBloomSaturation += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 7)
				{
					menuData.dbd[pageIndex][entryIndex].gBaseSaturation += MainGame2.PadInput.RightTrigger / 50f;
				}
				if (cursorRow == 8)
				{
					menuData.dbd[pageIndex][entryIndex].DOFnear += MainGame2.PadInput.RightTrigger * 10f;
				}
				if (cursorRow == 9)
				{
					menuData.dbd[pageIndex][entryIndex].DOFnear += MainGame2.PadInput.RightTrigger * 10f;
					menuData.dbd[pageIndex][entryIndex].DOFfocus += MainGame2.PadInput.RightTrigger * 10f;
					menuData.dbd[pageIndex][entryIndex].DOFfar += MainGame2.PadInput.RightTrigger * 10f;
				}
				if (cursorRow == 10)
				{
					menuData.dbd[pageIndex][entryIndex].DOFfar += MainGame2.PadInput.RightTrigger * 10f;
				}
				if (cursorRow == 11)
				{
					menuData.dbd[pageIndex][entryIndex].DOFblurAmount += MainGame2.PadInput.RightTrigger / 50f;
				}
			}
		}
		// Drawn on every visible call at (1000, 600), outside the panel, whatever the section.
		spriteBatch.DrawString(MainGame2.FontSmall, StringResolver.DecodeString(1182642939) + MainGame2.CurrentPhase, new Vector2(1000f, 600f), Color.White);
		// The tone-curve editor. After the channel and point pickers it moves the selected point,
		// rebuilds the lookups from the shown entry, and plots the four curves with their control
		// points.
		if (menuSection == 3)
		{
			// Row 0 of this section still uses the header controls, where held Button5 and Button4
			// step the page. On row 1 the same buttons pick the channel and point on the first
			// frame of a press.
			if (cursorRow == 1)
			{
				if (MainGame2.PadInput.Button5Frames == 1)
				{
					curveChannel++;
					if (curveChannel > 3)
					{
						curveChannel = 0;
					}
				}
				if (MainGame2.PadInput.Button4Frames == 1)
				{
					curvePoint++;
					if (curvePoint > 4)
					{
						curvePoint = 0;
					}
				}
			}
			// The plot frame is 259×259 at (120, 195). It covers the 256 plot columns from x 120
			// and the value range from 0 at y 450 up to 1 at y 195.
			spriteBatch.Draw(MainGame2.WhitePixel, new Rectangle(originX + 20, originY + 95, 259, 259), new Color(0f, 0f, 0f, 0.2f));
			// The selected point moves on every row of this section, including row 0, by LeftStick/100
			// per call on each axis. Moving two points to the same x makes EvaluateCurve divide by
			// zero.
			switch (curveChannel)
			{
			case 0:
				menuData.dbd[pageIndex][entryIndex].tonefx[curvePoint] += MainGame2.PadInput.LeftStick.X / 100f;
				menuData.dbd[pageIndex][entryIndex].tonefy[curvePoint] += MainGame2.PadInput.LeftStick.Y / 100f;
				break;
			case 1:
				menuData.dbd[pageIndex][entryIndex].tonerx[curvePoint] += MainGame2.PadInput.LeftStick.X / 100f;
				menuData.dbd[pageIndex][entryIndex].tonery[curvePoint] += MainGame2.PadInput.LeftStick.Y / 100f;
				break;
			case 2:
				menuData.dbd[pageIndex][entryIndex].tonegx[curvePoint] += MainGame2.PadInput.LeftStick.X / 100f;
				menuData.dbd[pageIndex][entryIndex].tonegy[curvePoint] += MainGame2.PadInput.LeftStick.Y / 100f;
				break;
			case 3:
				menuData.dbd[pageIndex][entryIndex].tonebx[curvePoint] += MainGame2.PadInput.LeftStick.X / 100f;
				menuData.dbd[pageIndex][entryIndex].toneby[curvePoint] += MainGame2.PadInput.LeftStick.Y / 100f;
				break;
			}
			// This is the same sampling as UpdateEntryToneLookups. It overwrites the static
			// lookups that RefreshToneLookups also writes, so RenderToneCurve packs whichever set
			// was written last.
			int sample = 0;
			for (sample = 0; sample < 256; sample++)
			{
				tempValue = 0f;
				tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonefx, menuData.dbd[pageIndex][entryIndex].tonefy, sample / 255f);
				fxLookup[sample] = tempValue + 0.5f - sample / 255f;
				tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonerx, menuData.dbd[pageIndex][entryIndex].tonery, sample / 255f);
				rxLookup[sample] = tempValue;
				tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonegx, menuData.dbd[pageIndex][entryIndex].tonegy, sample / 255f);
				gxLookup[sample] = tempValue;
				tempValue = EvaluateCurve(menuData.dbd[pageIndex][entryIndex].tonebx, menuData.dbd[pageIndex][entryIndex].toneby, sample / 255f);
				bxLookup[sample] = tempValue;
			}
			int column = 0;
			for (column = 0; column < 256; column++)
			{
				// The fx plot undoes the lookup's shift by subtracting 0.5 and adding t, so all
				// four traces show curve values. y = originY+350−v×255 puts v 0 at y 450 and v 1
				// at y 195, so values outside 0..1 fall outside the frame.
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(column + 20 + originX, 350f - (fxLookup[column] - 0.5f + column / 255f) * 255f + originY), new Color(1f, 1f, 1f, 0.6f));
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(column + 20 + originX, 350f - rxLookup[column] * 255f + originY), new Color(1f, 0f, 0f, 0.6f));
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(column + 20 + originX, 350f - gxLookup[column] * 255f + originY), new Color(0f, 1f, 0f, 0.6f));
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(column + 20 + originX, 350f - bxLookup[column] * 255f + originY), new Color(0f, 0f, 1f, 0.6f));
			}
			// Draws every channel's five control points as single pixels in a darker shade of that
			// channel's colour. The point being edited is then drawn over by the blinking marker.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					switch (j)
					{
					case 0:
						spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonefx[i] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].tonefy[i] * 255f + originY), new Color(0.5f, 0.5f, 0.5f, 0.6f));
						break;
					case 1:
						spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonerx[i] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].tonery[i] * 255f + originY), new Color(0.5f, 0f, 0f, 0.6f));
						break;
					case 2:
						spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonegx[i] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].tonegy[i] * 255f + originY), new Color(0f, 0.5f, 0f, 0.6f));
						break;
					case 3:
						spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonebx[i] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].toneby[i] * 255f + originY), new Color(0f, 0f, 0.5f, 0.6f));
						break;
					}
				}
			}
			switch (curveChannel)
			{
			case 0:
				// The blink colour sin(UpdateCount × 20°) repeats every 18 steps of UpdateCount, and its negative
				// half clamps to 0, so the marker is dark about half the time. For example, UpdateCount 4
				// gives 0.98 and UpdateCount 9 gives 0.
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonefx[curvePoint] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].tonefy[curvePoint] * 255f + originY), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), 0f, 0.8f));
				break;
			case 1:
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonerx[curvePoint] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].tonery[curvePoint] * 255f + originY), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), 0f, 0.8f));
				break;
			case 2:
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonegx[curvePoint] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].tonegy[curvePoint] * 255f + originY), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), 0f, 0.8f));
				break;
			case 3:
				spriteBatch.Draw(MainGame2.WhitePixel, new Vector2(menuData.dbd[pageIndex][entryIndex].tonebx[curvePoint] * 255f + 20f + originX, 350f - menuData.dbd[pageIndex][entryIndex].toneby[curvePoint] * 255f + originY), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame2.UpdateCount * 20)), 0f, 0.8f));
				break;
			}
		}
		// The batch ends before ApplyDataToEnvironment, which draws nothing.
		spriteBatch.End();
		// MainGame2.aeg is set from the section: 1 for section 0, 2 for section 1, 3 for section 6
		// and 0 for every other section.
		if (menuSection == 0)
		{
			MainGame2.aeg = 1;
		}
		else if (menuSection == 1)
		{
			MainGame2.aeg = 2;
		}
		else if (menuSection == 6)
		{
			MainGame2.aeg = 3;
		}
		else
		{
			MainGame2.aeg = 0;
		}
		// Applying the shown entry on every visible call makes each edit take effect at once. It
		// also wraps that entry's hues into 0..1, which is what lets trigger edits cycle round.
		// LightSettings and the static curves then hold this entry until something else writes
		// them.
		ApplyDataToEnvironment(pageIndex, entryIndex);
	}

	/// <summary>
	/// Lagrange interpolation through the five points (xs[i], ys[i]). Each term is ys[i] times the
	/// product over j≠i of (t−xs[j])/(xs[i]−xs[j]). At t equal to a node xs[k], every other term
	/// has a zero factor, so the result is ys[k]. The points need not be sorted, and a t outside
	/// the nodes extrapolates the degree-4 polynomial.
	/// </summary>
	public float EvaluateCurve(float[] xs, float[] ys, float t)
	{
		float result = 0f;
		for (int i = 0; i <= 4; i++)
		{
			float numerator = 1f;
			float denominator = 1f;
			for (int j = 0; j <= 4; j++)
			{
				if (j != i)
				{
					numerator *= t - xs[j];
					// If two xs are equal this product becomes 0. Float division then gives
					// Infinity or NaN instead of throwing, and the bad value flows into the
					// lookups and the drawn colours.
					denominator *= xs[i] - xs[j];
				}
			}
			// With the identity points and t 0.3 the terms sum to 0.3, because the degree-4
			// interpolant of y = x is y = x itself. Both arrays need at least five elements.
			result += ys[i] * numerator / denominator;
		}
		return result;
	}

	/// <summary>
	/// Samples the static curve arrays, which ApplyDataToEnvironment and BlendDataSets fill.
	/// MainGame2.DebugMenu.refreshTimer is decremented once per call. The lookups are rebuilt while that
	/// timer is positive, while UpdateCount is below 10, or while DebugMenuVisible is set.
	/// </summary>
	public void RefreshToneLookups()
	{
		if (MainGame2.DebugMenu.refreshTimer > 0)
		{
			MainGame2.DebugMenu.refreshTimer--;
		}
		// The three conditions are independent. While the menu is open the lookups are rebuilt
		// from the static curves every call, even after refreshTimer has reached 0.
		if (MainGame2.UpdateCount < 10 || MainGame2.DebugMenu.refreshTimer > 0 || MainGame2.DebugMenuVisible)
		{
			for (int i = 0; i < 256; i++)
			{
				tempValue = 0f;
				tempValue = EvaluateCurve(fxCurveX, fxCurveY, i / 255f);
				fxLookup[i] = tempValue + 0.5f - i / 255f;
				tempValue = EvaluateCurve(rxCurveX, rxCurveY, i / 255f);
				rxLookup[i] = tempValue;
				tempValue = EvaluateCurve(gxCurveX, gxCurveY, i / 255f);
				gxLookup[i] = tempValue;
				tempValue = EvaluateCurve(bxCurveX, bxCurveY, i / 255f);
				bxLookup[i] = tempValue;
			}
		}
	}

	/// <summary>
	/// Packs the four lookups into toneCurveTarget as 256 coloured texels and raises
	/// MainGame2.ToneCurveRendered when it has drawn.
	/// </summary>
	public void RenderToneCurve()
	{
		// Redraws only while refreshTimer is positive, MainGame2.DebugMenuVisible is set, or MainGame2.UpdateCount is
		// below 20.
		if (refreshTimer <= 0 && !MainGame2.DebugMenuVisible && MainGame2.UpdateCount >= 20)
		{
			return;
		}
		// The device is left rendering to toneCurveTarget on return, so the caller has to set the
		// next target itself.
		base.GraphicsDevice.SetRenderTarget(toneCurveTarget);
		base.GraphicsDevice.Clear(Color.White);
		// With BlendState.Opaque each sprite's colour, including its alpha, is written into the
		// target without blending. This is what lets the alpha channel carry the fx lookup rather
		// than act as transparency.
		spriteBatch.Begin(SpriteSortMode.Texture, BlendState.Opaque);
		for (int i = 0; i < 256; i++)
		{
			// Column i takes red, green and blue from the r, g and b lookups and alpha from
			// fxLookup. Color's float constructor clamps each value to 0..1, so curve values
			// outside that range are cut off in the texture.
			spriteBatch.Draw(spriteSheet.Texture, new Vector2(i, 0f), spriteSheet.SourceRectangle(5), new Color(rxLookup[i], gxLookup[i], bxLookup[i], fxLookup[i]));
		}
		spriteBatch.End();
		// Set after the strip is drawn; nothing in this class clears it.
		MainGame2.ToneCurveRendered = true;
	}

	public void ResetAllData()
	{
		// Requires InitializeCurves to have allocated dbd. Every entry of every page gets the same
		// defaults.
		for (int i = 0; i < MainGame2.DebugMenuPageCount; i++)
		{
			for (int j = 0; j < MainGame2.DebugMenuEntryCount; j++)
			{
				// Each entry gets fresh arrays, so no two entries share curve storage and an edit
				// to one entry leaves the others untouched.
				menuData.dbd[i][j].tonefx = new float[5];
				menuData.dbd[i][j].tonefy = new float[5];
				menuData.dbd[i][j].tonerx = new float[5];
				menuData.dbd[i][j].tonery = new float[5];
				menuData.dbd[i][j].tonegx = new float[5];
				menuData.dbd[i][j].tonegy = new float[5];
				menuData.dbd[i][j].tonebx = new float[5];
				menuData.dbd[i][j].toneby = new float[5];
				menuData.dbd[i][j].tonefx[0] = 0f;
				menuData.dbd[i][j].tonefy[0] = 0f;
				menuData.dbd[i][j].tonefx[1] = 0.25f;
				menuData.dbd[i][j].tonefy[1] = 0.25f;
				menuData.dbd[i][j].tonefx[2] = 0.5f;
				menuData.dbd[i][j].tonefy[2] = 0.5f;
				menuData.dbd[i][j].tonefx[3] = 0.75f;
				menuData.dbd[i][j].tonefy[3] = 0.75f;
				menuData.dbd[i][j].tonefx[4] = 1f;
				menuData.dbd[i][j].tonefy[4] = 1f;
				menuData.dbd[i][j].tonerx[0] = 0f;
				menuData.dbd[i][j].tonery[0] = 0f;
				menuData.dbd[i][j].tonerx[1] = 0.25f;
				menuData.dbd[i][j].tonery[1] = 0.25f;
				menuData.dbd[i][j].tonerx[2] = 0.5f;
				menuData.dbd[i][j].tonery[2] = 0.5f;
				menuData.dbd[i][j].tonerx[3] = 0.75f;
				menuData.dbd[i][j].tonery[3] = 0.75f;
				menuData.dbd[i][j].tonerx[4] = 1f;
				menuData.dbd[i][j].tonery[4] = 1f;
				menuData.dbd[i][j].tonegx[0] = 0f;
				menuData.dbd[i][j].tonegy[0] = 0f;
				menuData.dbd[i][j].tonegx[1] = 0.25f;
				menuData.dbd[i][j].tonegy[1] = 0.25f;
				menuData.dbd[i][j].tonegx[2] = 0.5f;
				menuData.dbd[i][j].tonegy[2] = 0.5f;
				menuData.dbd[i][j].tonegx[3] = 0.75f;
				menuData.dbd[i][j].tonegy[3] = 0.75f;
				menuData.dbd[i][j].tonegx[4] = 1f;
				menuData.dbd[i][j].tonegy[4] = 1f;
				menuData.dbd[i][j].tonebx[0] = 0f;
				menuData.dbd[i][j].toneby[0] = 0f;
				menuData.dbd[i][j].tonebx[1] = 0.25f;
				menuData.dbd[i][j].toneby[1] = 0.25f;
				menuData.dbd[i][j].tonebx[2] = 0.5f;
				menuData.dbd[i][j].toneby[2] = 0.5f;
				menuData.dbd[i][j].tonebx[3] = 0.75f;
				menuData.dbd[i][j].toneby[3] = 0.75f;
				menuData.dbd[i][j].tonebx[4] = 1f;
				menuData.dbd[i][j].toneby[4] = 1f;
				// These bloom defaults differ from the field initialisers of this component, which
				// use blur 2 and intensity 1.25.
				menuData.dbd[i][j].gBloomThreshold = 0.25f;
				menuData.dbd[i][j].gBlurAmount = 1.5f;
				menuData.dbd[i][j].gBloomIntensity = 0.5f;
				menuData.dbd[i][j].gBaseIntensity = 1f;
				menuData.dbd[i][j].gBloomSaturation = 1f;
				menuData.dbd[i][j].gBaseSaturation = 1f;
				menuData.dbd[i][j].DOFnear = 50f;
				menuData.dbd[i][j].DOFfocus = 150f;
				menuData.dbd[i][j].DOFfar = 2000f;
				menuData.dbd[i][j].DOFblurAmount = 1.5f;
				// Three lights each for character and background. The Lightdata elements start
				// zeroed and are filled field by field below.
				menuData.dbd[i][j].chlight = new Lightdata[3];
				menuData.dbd[i][j].bglight = new Lightdata[3];
				menuData.dbd[i][j].chhemi_skycolor = default(Colordata);
				menuData.dbd[i][j].chhemi_groundcolor = default(Colordata);
				menuData.dbd[i][j].bghemi_skycolor = default(Colordata);
				menuData.dbd[i][j].bghemi_groundcolor = default(Colordata);
				menuData.dbd[i][j].dfog_near = 200f;
				menuData.dbd[i][j].dfog_far = 3000f;
				menuData.dbd[i][j].dfog_near2 = 5000f;
				menuData.dbd[i][j].dfog_far2 = 10000f;
				menuData.dbd[i][j].dfogsphere_near = 6000f;
				menuData.dbd[i][j].dfogsphere_far = 10000f;
				menuData.dbd[i][j].hfog_near = 10f;
				menuData.dbd[i][j].hfog_far = -1000f;
				menuData.dbd[i][j].dfogcolor = new Vector4(0.6f, 0.7f, 0.8f, 1f);
				menuData.dbd[i][j].dfogcolor2 = new Vector4(0.6f, 0.7f, 0.8f, 1f);
				menuData.dbd[i][j].dfogcolorsphere = new Vector4(0.6f, 0.7f, 0.8f, 1f);
				menuData.dbd[i][j].hfogcolor = new Vector4(0.6f, 0.8f, 1f, 1f);
				menuData.dbd[i][j].dfoghsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);
				menuData.dbd[i][j].dfoghsv2 = new Vector4(0.6f, 0.7f, 0.8f, 1f);
				menuData.dbd[i][j].dfoghsvsphere = new Vector4(0.6f, 0.7f, 0.8f, 1f);
				menuData.dbd[i][j].hfoghsv = new Vector4(0.6f, 0.8f, 1f, 1f);
				menuData.dbd[i][j].chlight[0].pos = new Vector3(-10f, 10f, -10f);
				menuData.dbd[i][j].chlight[1].pos = new Vector3(10f, -10f, 0f);
				menuData.dbd[i][j].chlight[2].pos = new Vector3(-10f, -10f, 10f);
				menuData.dbd[i][j].chlight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
				menuData.dbd[i][j].chlight[1].color = new Vector4(0.4f, 0.3f, 0.3f, 1f);
				menuData.dbd[i][j].chlight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
				// These hsv literals do not survive: a few lines down every hsv field is
				// recomputed from its colour with RgbToHsv, so only the colour literals decide the
				// stored hsv.
				menuData.dbd[i][j].chlight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
				menuData.dbd[i][j].chlight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
				menuData.dbd[i][j].chlight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
				menuData.dbd[i][j].chlight[0].rot = 0f;
				menuData.dbd[i][j].chlight[0].arc = 0f;
				menuData.dbd[i][j].chlight[1].rot = 180f;
				menuData.dbd[i][j].chlight[1].arc = 90f;
				menuData.dbd[i][j].chlight[2].rot = -120f;
				menuData.dbd[i][j].chlight[2].arc = 30f;
				menuData.dbd[i][j].bglight[0].pos = new Vector3(-10f, 10f, -10f);
				menuData.dbd[i][j].bglight[1].pos = new Vector3(10f, -10f, 0f);
				menuData.dbd[i][j].bglight[2].pos = new Vector3(-10f, -10f, 10f);
				menuData.dbd[i][j].bglight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
				menuData.dbd[i][j].bglight[1].color = new Vector4(0.4f, 0.5f, 0.3f, 1f);
				menuData.dbd[i][j].bglight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
				menuData.dbd[i][j].bglight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
				menuData.dbd[i][j].bglight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
				menuData.dbd[i][j].bglight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
				menuData.dbd[i][j].bglight[0].rot = 0f;
				menuData.dbd[i][j].bglight[0].arc = -50f;
				menuData.dbd[i][j].bglight[1].rot = 120f;
				menuData.dbd[i][j].bglight[1].arc = 30f;
				menuData.dbd[i][j].bglight[2].rot = -120f;
				menuData.dbd[i][j].bglight[2].arc = 30f;
				menuData.dbd[i][j].chhemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].chhemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].chhemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].chhemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].bghemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].bghemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].bghemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].bghemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
				menuData.dbd[i][j].chlight[0].hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].chlight[0].color);
				menuData.dbd[i][j].chlight[1].hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].chlight[1].color);
				menuData.dbd[i][j].chlight[2].hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].chlight[2].color);
				menuData.dbd[i][j].bglight[0].hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].bglight[0].color);
				menuData.dbd[i][j].bglight[1].hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].bglight[1].color);
				menuData.dbd[i][j].bglight[2].hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].bglight[2].color);
				menuData.dbd[i][j].chhemi_skycolor.hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].chhemi_skycolor.color);
				menuData.dbd[i][j].chhemi_groundcolor.hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].chhemi_groundcolor.color);
				menuData.dbd[i][j].bghemi_skycolor.hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].bghemi_skycolor.color);
				menuData.dbd[i][j].bghemi_groundcolor.hsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].bghemi_groundcolor.color);
				menuData.dbd[i][j].dfoghsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].dfogcolor);
				menuData.dbd[i][j].dfoghsv2 = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].dfogcolor2);
				menuData.dbd[i][j].dfoghsvsphere = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].dfogcolorsphere);
				menuData.dbd[i][j].hfoghsv = MainGame2.LightSettings.RgbToHsv(menuData.dbd[i][j].hfogcolor);
			}
		}
	}

	/// <summary>
	/// Reads page 0 and uses CurrentStage as the entry index, so every LevelId in use must be below
	/// DebugMenuEntryCount.
	/// </summary>
	public void LoadBloomSettings()
	{
		// Only the six bloom fields are read. Curves, lights and fog keep whatever was last
		// applied or blended.
		bloomThreshold = menuData.dbd[0][(int)MainGame2.CurrentStage].gBloomThreshold;
		blurAmount = menuData.dbd[0][(int)MainGame2.CurrentStage].gBlurAmount;
		bloomIntensity = menuData.dbd[0][(int)MainGame2.CurrentStage].gBloomIntensity;
		baseIntensity = menuData.dbd[0][(int)MainGame2.CurrentStage].gBaseIntensity;
		bloomSaturation = menuData.dbd[0][(int)MainGame2.CurrentStage].gBloomSaturation;
		baseSaturation = menuData.dbd[0][(int)MainGame2.CurrentStage].gBaseSaturation;
	}

	/// <summary>
	/// First wraps the entry's hue values in place. It then copies the entry into the static
	/// curves, the bloom fields and MainGame2.LightSettings.
	/// </summary>
	public void ApplyDataToEnvironment(int page, int entry)
	{
		// RebuildFrames is set to 20 on every call, and BlendDataSets sets it the same way.
		MainGame2.LightSettings.RebuildFrames = 20;
		// The % operator keeps the sign of its left operand, so the added 1 is needed for negative
		// hues. For example, 1.25 becomes 0.25, −0.3 stays −0.3 and then becomes 0.7, and exactly
		// 1 becomes 0.
		menuData.dbd[page][entry].chhemi_skycolor.hsv.X %= 1f;
		if (menuData.dbd[page][entry].chhemi_skycolor.hsv.X < 0f)
		{
			menuData.dbd[page][entry].chhemi_skycolor.hsv.X += 1f;
		}
		menuData.dbd[page][entry].chhemi_groundcolor.hsv.X %= 1f;
		if (menuData.dbd[page][entry].chhemi_groundcolor.hsv.X < 0f)
		{
			menuData.dbd[page][entry].chhemi_groundcolor.hsv.X += 1f;
		}
		menuData.dbd[page][entry].bghemi_skycolor.hsv.X %= 1f;
		if (menuData.dbd[page][entry].bghemi_skycolor.hsv.X < 0f)
		{
			menuData.dbd[page][entry].bghemi_skycolor.hsv.X += 1f;
		}
		menuData.dbd[page][entry].bghemi_groundcolor.hsv.X %= 1f;
		if (menuData.dbd[page][entry].bghemi_groundcolor.hsv.X < 0f)
		{
			menuData.dbd[page][entry].bghemi_groundcolor.hsv.X += 1f;
		}
		// The four fog hues get the same wrap, done as all four remainders first and then all four
		// negative fixes.
		menuData.dbd[page][entry].dfoghsv.X %= 1f;
		menuData.dbd[page][entry].dfoghsv2.X %= 1f;
		menuData.dbd[page][entry].dfoghsvsphere.X %= 1f;
		menuData.dbd[page][entry].hfoghsv.X %= 1f;
		if (menuData.dbd[page][entry].dfoghsv.X < 0f)
		{
			menuData.dbd[page][entry].dfoghsv.X += 1f;
		}
		if (menuData.dbd[page][entry].dfoghsv2.X < 0f)
		{
			menuData.dbd[page][entry].dfoghsv2.X += 1f;
		}
		if (menuData.dbd[page][entry].dfoghsvsphere.X < 0f)
		{
			menuData.dbd[page][entry].dfoghsvsphere.X += 1f;
		}
		if (menuData.dbd[page][entry].hfoghsv.X < 0f)
		{
			menuData.dbd[page][entry].hfoghsv.X += 1f;
		}
		// Hues of the three character lights and three background lights are wrapped the same way,
		// which requires both Lightdata arrays to hold at least three elements.
		for (int i = 0; i < 3; i++)
		{
			menuData.dbd[page][entry].chlight[i].hsv.X %= 1f;
			if (menuData.dbd[page][entry].chlight[i].hsv.X < 0f)
			{
				menuData.dbd[page][entry].chlight[i].hsv.X += 1f;
			}
			menuData.dbd[page][entry].bglight[i].hsv.X %= 1f;
			if (menuData.dbd[page][entry].bglight[i].hsv.X < 0f)
			{
				menuData.dbd[page][entry].bglight[i].hsv.X += 1f;
			}
		}
		// Light colours are regenerated from the wrapped hsv, so hsv is the value the menu edits
		// and color follows it. The hemisphere colours are not converted here and keep whatever
		// color field they hold.
		menuData.dbd[page][entry].chlight[0].color = MainGame2.LightSettings.HsvToRgb(menuData.dbd[page][entry].chlight[0].hsv);
		menuData.dbd[page][entry].chlight[1].color = MainGame2.LightSettings.HsvToRgb(menuData.dbd[page][entry].chlight[1].hsv);
		menuData.dbd[page][entry].chlight[2].color = MainGame2.LightSettings.HsvToRgb(menuData.dbd[page][entry].chlight[2].hsv);
		menuData.dbd[page][entry].bglight[0].color = MainGame2.LightSettings.HsvToRgb(menuData.dbd[page][entry].bglight[0].hsv);
		menuData.dbd[page][entry].bglight[1].color = MainGame2.LightSettings.HsvToRgb(menuData.dbd[page][entry].bglight[1].hsv);
		menuData.dbd[page][entry].bglight[2].color = MainGame2.LightSettings.HsvToRgb(menuData.dbd[page][entry].bglight[2].hsv);
		// Array.Copy needs this entry's arrays filled by ResetAllData or a paste, and static
		// targets with five slots. A null source throws ArgumentNullException.
		Array.Copy(menuData.dbd[page][entry].tonefx, fxCurveX, 5);
		Array.Copy(menuData.dbd[page][entry].tonefy, fxCurveY, 5);
		Array.Copy(menuData.dbd[page][entry].tonerx, rxCurveX, 5);
		Array.Copy(menuData.dbd[page][entry].tonery, rxCurveY, 5);
		Array.Copy(menuData.dbd[page][entry].tonegx, gxCurveX, 5);
		Array.Copy(menuData.dbd[page][entry].tonegy, gxCurveY, 5);
		Array.Copy(menuData.dbd[page][entry].tonebx, bxCurveX, 5);
		Array.Copy(menuData.dbd[page][entry].toneby, bxCurveY, 5);
		bloomThreshold = menuData.dbd[page][entry].gBloomThreshold;
		blurAmount = menuData.dbd[page][entry].gBlurAmount;
		bloomIntensity = menuData.dbd[page][entry].gBloomIntensity;
		baseIntensity = menuData.dbd[page][entry].gBaseIntensity;
		bloomSaturation = menuData.dbd[page][entry].gBloomSaturation;
		baseSaturation = menuData.dbd[page][entry].gBaseSaturation;
		// Copies the three Lightdata values, including the colours just regenerated, into the
		// LightSettings arrays.
		Array.Copy(menuData.dbd[page][entry].chlight, MainGame2.LightSettings.CharacterLights, 3);
		Array.Copy(menuData.dbd[page][entry].bglight, MainGame2.LightSettings.BackgroundLights, 3);
		// The hemisphere values are copied whole, with color and hsv together.
		MainGame2.LightSettings.CharacterHemiSkyColor = menuData.dbd[page][entry].chhemi_skycolor;
		MainGame2.LightSettings.CharacterHemiGroundColor = menuData.dbd[page][entry].chhemi_groundcolor;
		MainGame2.LightSettings.BackgroundHemiSkyColor = menuData.dbd[page][entry].bghemi_skycolor;
		MainGame2.LightSettings.BackgroundHemiGroundColor = menuData.dbd[page][entry].bghemi_groundcolor;
		MainGame2.LightSettings.FogNear = menuData.dbd[page][entry].dfog_near;
		MainGame2.LightSettings.FogFar = menuData.dbd[page][entry].dfog_far;
		MainGame2.LightSettings.Fog2Near = menuData.dbd[page][entry].dfog_near2;
		MainGame2.LightSettings.Fog2Far = menuData.dbd[page][entry].dfog_far2;
		MainGame2.LightSettings.SphereFogNear = menuData.dbd[page][entry].dfogsphere_near;
		MainGame2.LightSettings.SphereFogFar = menuData.dbd[page][entry].dfogsphere_far;
		MainGame2.LightSettings.HeightFogNear = menuData.dbd[page][entry].hfog_near;
		MainGame2.LightSettings.HeightFogFar = menuData.dbd[page][entry].hfog_far;
		// Only FogColor and Fog2Color are converted below. The sphere fog and height fog get only
		// their hsv.
		MainGame2.LightSettings.FogHsv = menuData.dbd[page][entry].dfoghsv;
		MainGame2.LightSettings.Fog2Hsv = menuData.dbd[page][entry].dfoghsv2;
		MainGame2.LightSettings.SphereFogHsv = menuData.dbd[page][entry].dfoghsvsphere;
		MainGame2.LightSettings.HeightFogHsv = menuData.dbd[page][entry].hfoghsv;
		// FogColor and Fog2Color are converted from the wrapped FogHsv and Fog2Hsv, so the wrap must come first.
		MainGame2.LightSettings.FogColor = MainGame2.LightSettings.HsvToRgb(MainGame2.LightSettings.FogHsv);
		MainGame2.LightSettings.Fog2Color = MainGame2.LightSettings.HsvToRgb(MainGame2.LightSettings.Fog2Hsv);
	}

	/// <summary>
	/// Blends two entries with MathHelper.Lerp, which does not clamp amount: 0 gives the from
	/// entry, 1 gives the to entry, and values outside 0..1 extrapolate. It writes the static
	/// curves, bloom fields and LightSettings. Unlike ApplyDataToEnvironment, it neither wraps hues
	/// nor regenerates light colours.
	/// </summary>
	public void BlendDataSets(int fromPage, int fromEntry, int toPage, int toEntry, float amount)
	{
		MainGame2.LightSettings.RebuildFrames = 20;
		// Control points are blended pairwise by index, so point i of one curve moves toward point
		// i of the other.
		for (int i = 0; i < 5; i++)
		{
			fxCurveX[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonefx[i], menuData.dbd[toPage][toEntry].tonefx[i], amount);
			fxCurveY[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonefy[i], menuData.dbd[toPage][toEntry].tonefy[i], amount);
			rxCurveX[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonerx[i], menuData.dbd[toPage][toEntry].tonerx[i], amount);
			rxCurveY[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonery[i], menuData.dbd[toPage][toEntry].tonery[i], amount);
			gxCurveX[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonegx[i], menuData.dbd[toPage][toEntry].tonegx[i], amount);
			gxCurveY[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonegy[i], menuData.dbd[toPage][toEntry].tonegy[i], amount);
			bxCurveX[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].tonebx[i], menuData.dbd[toPage][toEntry].tonebx[i], amount);
			bxCurveY[i] = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].toneby[i], menuData.dbd[toPage][toEntry].toneby[i], amount);
		}
		// The DOF values are neither blended nor applied here, and ApplyDataToEnvironment does not
		// apply them either.
		bloomThreshold = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomThreshold, menuData.dbd[toPage][toEntry].gBloomThreshold, amount);
		blurAmount = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBlurAmount, menuData.dbd[toPage][toEntry].gBlurAmount, amount);
		bloomIntensity = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomIntensity, menuData.dbd[toPage][toEntry].gBloomIntensity, amount);
		baseIntensity = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBaseIntensity, menuData.dbd[toPage][toEntry].gBaseIntensity, amount);
		bloomSaturation = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomSaturation, menuData.dbd[toPage][toEntry].gBloomSaturation, amount);
		baseSaturation = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBaseSaturation, menuData.dbd[toPage][toEntry].gBaseSaturation, amount);
		// Both offsets are 0 at amount 0 and 1 and peak at amount 0.5, where the threshold is 0.05
		// lower and the intensity 0.1 higher than a plain blend. At amount 0.25 the offsets are
		// −0.025 and +0.05.
		if (amount < 0.5f)
		{
			bloomThreshold = (0f - amount) * 0.5f * 0.2f + MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomThreshold, menuData.dbd[toPage][toEntry].gBloomThreshold, amount);
			bloomIntensity = amount * 0.2f + MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomIntensity, menuData.dbd[toPage][toEntry].gBloomIntensity, amount);
		}
		else
		{
			bloomThreshold = (0f - (1f - amount)) * 0.5f * 0.2f + MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomThreshold, menuData.dbd[toPage][toEntry].gBloomThreshold, amount);
			bloomIntensity = (1f - amount) * 0.2f + MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].gBloomIntensity, menuData.dbd[toPage][toEntry].gBloomIntensity, amount);
		}
		// Only hsv, rot and arc are blended. The other Lightdata fields in CharacterLights and BackgroundLights keep
		// whatever was last written to them.
		for (int j = 0; j < 3; j++)
		{
			// Hues are blended numerically. From 0.9 to 0.1 at amount 0.5 gives 0.5, not the
			// wrap-around value 0.0.
			MainGame2.LightSettings.CharacterLights[j].hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].chlight[j].hsv, menuData.dbd[toPage][toEntry].chlight[j].hsv, amount);
			MainGame2.LightSettings.CharacterLights[j].rot = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].chlight[j].rot, menuData.dbd[toPage][toEntry].chlight[j].rot, amount);
			MainGame2.LightSettings.CharacterLights[j].arc = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].chlight[j].arc, menuData.dbd[toPage][toEntry].chlight[j].arc, amount);
			MainGame2.LightSettings.BackgroundLights[j].hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].bglight[j].hsv, menuData.dbd[toPage][toEntry].bglight[j].hsv, amount);
			MainGame2.LightSettings.BackgroundLights[j].rot = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].bglight[j].rot, menuData.dbd[toPage][toEntry].bglight[j].rot, amount);
			MainGame2.LightSettings.BackgroundLights[j].arc = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].bglight[j].arc, menuData.dbd[toPage][toEntry].bglight[j].arc, amount);
		}
		// Only the hsv part of each hemisphere colour is blended. Its color field in LightSettings
		// keeps its previous value.
		MainGame2.LightSettings.CharacterHemiSkyColor.hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].chhemi_skycolor.hsv, menuData.dbd[toPage][toEntry].chhemi_skycolor.hsv, amount);
		MainGame2.LightSettings.CharacterHemiGroundColor.hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].chhemi_groundcolor.hsv, menuData.dbd[toPage][toEntry].chhemi_groundcolor.hsv, amount);
		MainGame2.LightSettings.BackgroundHemiSkyColor.hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].bghemi_skycolor.hsv, menuData.dbd[toPage][toEntry].bghemi_skycolor.hsv, amount);
		MainGame2.LightSettings.BackgroundHemiGroundColor.hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].bghemi_groundcolor.hsv, menuData.dbd[toPage][toEntry].bghemi_groundcolor.hsv, amount);
		MainGame2.LightSettings.FogNear = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].dfog_near, menuData.dbd[toPage][toEntry].dfog_near, amount);
		MainGame2.LightSettings.FogFar = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].dfog_far, menuData.dbd[toPage][toEntry].dfog_far, amount);
		MainGame2.LightSettings.Fog2Near = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].dfog_near2, menuData.dbd[toPage][toEntry].dfog_near2, amount);
		MainGame2.LightSettings.Fog2Far = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].dfog_far2, menuData.dbd[toPage][toEntry].dfog_far2, amount);
		MainGame2.LightSettings.SphereFogNear = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].dfogsphere_near, menuData.dbd[toPage][toEntry].dfogsphere_near, amount);
		MainGame2.LightSettings.SphereFogFar = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].dfogsphere_far, menuData.dbd[toPage][toEntry].dfogsphere_far, amount);
		// For stage SECTOR3_2 the height fog starts from the fixed values −2400 and −6000 instead
		// of the from entry. At amount 0.5 with a to near of 10, HeightFogNear is −1195.
		if (MainGame2.CurrentStage != LevelId.SECTOR3_2)
		{
			MainGame2.LightSettings.HeightFogNear = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].hfog_near, menuData.dbd[toPage][toEntry].hfog_near, amount);
			MainGame2.LightSettings.HeightFogFar = MathHelper.Lerp(menuData.dbd[fromPage][fromEntry].hfog_far, menuData.dbd[toPage][toEntry].hfog_far, amount);
		}
		else
		{
			MainGame2.LightSettings.HeightFogNear = MathHelper.Lerp(-2400f, menuData.dbd[toPage][toEntry].hfog_near, amount);
			MainGame2.LightSettings.HeightFogFar = MathHelper.Lerp(-6000f, menuData.dbd[toPage][toEntry].hfog_far, amount);
		}
		// The fog colours are blended between the two converted end colours, while the hsv forms
		// are blended separately. So FogColor can differ from what converting the blended FogHsv would
		// give.
		MainGame2.LightSettings.FogColorFrom = MainGame2.LightSettings.HsvToRgb(menuData.dbd[fromPage][fromEntry].dfoghsv);
		MainGame2.LightSettings.FogColorTo = MainGame2.LightSettings.HsvToRgb(menuData.dbd[toPage][toEntry].dfoghsv);
		MainGame2.LightSettings.Fog2ColorFrom = MainGame2.LightSettings.HsvToRgb(menuData.dbd[fromPage][fromEntry].dfoghsv2);
		MainGame2.LightSettings.Fog2ColorTo = MainGame2.LightSettings.HsvToRgb(menuData.dbd[toPage][toEntry].dfoghsv2);
		MainGame2.LightSettings.FogColor = Vector4.Lerp(MainGame2.LightSettings.FogColorFrom, MainGame2.LightSettings.FogColorTo, amount);
		MainGame2.LightSettings.Fog2Color = Vector4.Lerp(MainGame2.LightSettings.Fog2ColorFrom, MainGame2.LightSettings.Fog2ColorTo, amount);
		MainGame2.LightSettings.FogHsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].dfoghsv, menuData.dbd[toPage][toEntry].dfoghsv, amount);
		MainGame2.LightSettings.Fog2Hsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].dfoghsv2, menuData.dbd[toPage][toEntry].dfoghsv2, amount);
		MainGame2.LightSettings.SphereFogHsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].dfoghsvsphere, menuData.dbd[toPage][toEntry].dfoghsvsphere, amount);
		MainGame2.LightSettings.HeightFogHsv = Vector4.Lerp(menuData.dbd[fromPage][fromEntry].hfoghsv, menuData.dbd[toPage][toEntry].hfoghsv, amount);
	}

	/// <summary>
	/// Copies one entry into the static clipboard field by field. Tone and light arrays are copied
	/// element by element into the clipboard's own arrays, so later edits to the entry don't reach
	/// the clipboard. The four fog colour fields are not copied, only their hsv forms.
	/// </summary>
	public void CopyToClipboard(int page, int entry)
	{
		Array.Copy(menuData.dbd[page][entry].tonefx, clipboard.tonefx, 5);
		Array.Copy(menuData.dbd[page][entry].tonefy, clipboard.tonefy, 5);
		Array.Copy(menuData.dbd[page][entry].tonerx, clipboard.tonerx, 5);
		Array.Copy(menuData.dbd[page][entry].tonery, clipboard.tonery, 5);
		Array.Copy(menuData.dbd[page][entry].tonegx, clipboard.tonegx, 5);
		Array.Copy(menuData.dbd[page][entry].tonegy, clipboard.tonegy, 5);
		Array.Copy(menuData.dbd[page][entry].tonebx, clipboard.tonebx, 5);
		Array.Copy(menuData.dbd[page][entry].toneby, clipboard.toneby, 5);
		clipboard.gBloomThreshold = menuData.dbd[page][entry].gBloomThreshold;
		clipboard.gBlurAmount = menuData.dbd[page][entry].gBlurAmount;
		clipboard.gBloomIntensity = menuData.dbd[page][entry].gBloomIntensity;
		clipboard.gBaseIntensity = menuData.dbd[page][entry].gBaseIntensity;
		clipboard.gBloomSaturation = menuData.dbd[page][entry].gBloomSaturation;
		clipboard.gBaseSaturation = menuData.dbd[page][entry].gBaseSaturation;
		clipboard.DOFnear = menuData.dbd[page][entry].DOFnear;
		clipboard.DOFfocus = menuData.dbd[page][entry].DOFfocus;
		clipboard.DOFfar = menuData.dbd[page][entry].DOFfar;
		clipboard.DOFblurAmount = menuData.dbd[page][entry].DOFblurAmount;
		Array.Copy(menuData.dbd[page][entry].chlight, clipboard.chlight, 3);
		Array.Copy(menuData.dbd[page][entry].bglight, clipboard.bglight, 3);
		clipboard.chhemi_skycolor = menuData.dbd[page][entry].chhemi_skycolor;
		clipboard.chhemi_groundcolor = menuData.dbd[page][entry].chhemi_groundcolor;
		clipboard.bghemi_skycolor = menuData.dbd[page][entry].bghemi_skycolor;
		clipboard.bghemi_groundcolor = menuData.dbd[page][entry].bghemi_groundcolor;
		clipboard.dfog_near = menuData.dbd[page][entry].dfog_near;
		clipboard.dfog_far = menuData.dbd[page][entry].dfog_far;
		clipboard.dfog_near2 = menuData.dbd[page][entry].dfog_near2;
		clipboard.dfog_far2 = menuData.dbd[page][entry].dfog_far2;
		clipboard.dfogsphere_near = menuData.dbd[page][entry].dfogsphere_near;
		clipboard.dfogsphere_far = menuData.dbd[page][entry].dfogsphere_far;
		clipboard.hfog_near = menuData.dbd[page][entry].hfog_near;
		clipboard.hfog_far = menuData.dbd[page][entry].hfog_far;
		clipboard.dfoghsv = menuData.dbd[page][entry].dfoghsv;
		clipboard.dfoghsv2 = menuData.dbd[page][entry].dfoghsv2;
		clipboard.dfoghsvsphere = menuData.dbd[page][entry].dfoghsvsphere;
		clipboard.hfoghsv = menuData.dbd[page][entry].hfoghsv;
	}

	/// <summary>
	/// Writes the clipboard into the entry's existing arrays, so the entry keeps its own storage
	/// and a second paste elsewhere gets an independent copy. The entry's fog colour fields are
	/// left as they were; ApplyDataToEnvironment regenerates FogColor and Fog2Color from the pasted
	/// hsv.
	/// </summary>
	public void PasteFromClipboard(int page, int entry)
	{
		Array.Copy(clipboard.tonefx, menuData.dbd[page][entry].tonefx, 5);
		Array.Copy(clipboard.tonefy, menuData.dbd[page][entry].tonefy, 5);
		Array.Copy(clipboard.tonerx, menuData.dbd[page][entry].tonerx, 5);
		Array.Copy(clipboard.tonery, menuData.dbd[page][entry].tonery, 5);
		Array.Copy(clipboard.tonegx, menuData.dbd[page][entry].tonegx, 5);
		Array.Copy(clipboard.tonegy, menuData.dbd[page][entry].tonegy, 5);
		Array.Copy(clipboard.tonebx, menuData.dbd[page][entry].tonebx, 5);
		Array.Copy(clipboard.toneby, menuData.dbd[page][entry].toneby, 5);
		menuData.dbd[page][entry].gBloomThreshold = clipboard.gBloomThreshold;
		menuData.dbd[page][entry].gBlurAmount = clipboard.gBlurAmount;
		menuData.dbd[page][entry].gBloomIntensity = clipboard.gBloomIntensity;
		menuData.dbd[page][entry].gBaseIntensity = clipboard.gBaseIntensity;
		menuData.dbd[page][entry].gBloomSaturation = clipboard.gBloomSaturation;
		menuData.dbd[page][entry].gBaseSaturation = clipboard.gBaseSaturation;
		menuData.dbd[page][entry].DOFnear = clipboard.DOFnear;
		menuData.dbd[page][entry].DOFfocus = clipboard.DOFfocus;
		menuData.dbd[page][entry].DOFfar = clipboard.DOFfar;
		menuData.dbd[page][entry].DOFblurAmount = clipboard.DOFblurAmount;
		Array.Copy(clipboard.chlight, menuData.dbd[page][entry].chlight, 3);
		Array.Copy(clipboard.bglight, menuData.dbd[page][entry].bglight, 3);
		menuData.dbd[page][entry].chhemi_skycolor = clipboard.chhemi_skycolor;
		menuData.dbd[page][entry].chhemi_groundcolor = clipboard.chhemi_groundcolor;
		menuData.dbd[page][entry].bghemi_skycolor = clipboard.bghemi_skycolor;
		menuData.dbd[page][entry].bghemi_groundcolor = clipboard.bghemi_groundcolor;
		menuData.dbd[page][entry].dfog_near = clipboard.dfog_near;
		menuData.dbd[page][entry].dfog_far = clipboard.dfog_far;
		menuData.dbd[page][entry].dfog_near2 = clipboard.dfog_near2;
		menuData.dbd[page][entry].dfog_far2 = clipboard.dfog_far2;
		menuData.dbd[page][entry].dfogsphere_near = clipboard.dfogsphere_near;
		menuData.dbd[page][entry].dfogsphere_far = clipboard.dfogsphere_far;
		menuData.dbd[page][entry].hfog_near = clipboard.hfog_near;
		menuData.dbd[page][entry].hfog_far = clipboard.hfog_far;
		menuData.dbd[page][entry].dfoghsv = clipboard.dfoghsv;
		menuData.dbd[page][entry].dfoghsv2 = clipboard.dfoghsv2;
		menuData.dbd[page][entry].dfoghsvsphere = clipboard.dfoghsvsphere;
		menuData.dbd[page][entry].hfoghsv = clipboard.hfoghsv;
	}

	/// <summary>
	/// Allocates the clipboard's arrays and fills them with defaults. It must follow
	/// InitializeCurves, which resets the clipboard to default with null arrays.
	/// </summary>
	public void ResetClipboard()
	{
		clipboard.tonefx = new float[5];
		clipboard.tonefy = new float[5];
		clipboard.tonerx = new float[5];
		clipboard.tonery = new float[5];
		clipboard.tonegx = new float[5];
		clipboard.tonegy = new float[5];
		clipboard.tonebx = new float[5];
		clipboard.toneby = new float[5];
		clipboard.tonefx[0] = 0f;
		clipboard.tonefy[0] = 0f;
		clipboard.tonefx[1] = 0.25f;
		clipboard.tonefy[1] = 0.25f;
		clipboard.tonefx[2] = 0.5f;
		clipboard.tonefy[2] = 0.5f;
		clipboard.tonefx[3] = 0.75f;
		clipboard.tonefy[3] = 0.75f;
		clipboard.tonefx[4] = 1f;
		clipboard.tonefy[4] = 1f;
		clipboard.tonerx[0] = 0f;
		clipboard.tonery[0] = 0f;
		clipboard.tonerx[1] = 0.25f;
		clipboard.tonery[1] = 0.25f;
		clipboard.tonerx[2] = 0.5f;
		clipboard.tonery[2] = 0.5f;
		clipboard.tonerx[3] = 0.75f;
		clipboard.tonery[3] = 0.75f;
		clipboard.tonerx[4] = 1f;
		clipboard.tonery[4] = 1f;
		clipboard.tonegx[0] = 0f;
		clipboard.tonegy[0] = 0f;
		clipboard.tonegx[1] = 0.25f;
		clipboard.tonegy[1] = 0.25f;
		clipboard.tonegx[2] = 0.5f;
		clipboard.tonegy[2] = 0.5f;
		clipboard.tonegx[3] = 0.75f;
		clipboard.tonegy[3] = 0.75f;
		clipboard.tonegx[4] = 1f;
		clipboard.tonegy[4] = 1f;
		clipboard.tonebx[0] = 0f;
		clipboard.toneby[0] = 0f;
		clipboard.tonebx[1] = 0.25f;
		clipboard.toneby[1] = 0.25f;
		clipboard.tonebx[2] = 0.5f;
		clipboard.toneby[2] = 0.5f;
		clipboard.tonebx[3] = 0.75f;
		clipboard.toneby[3] = 0.75f;
		clipboard.tonebx[4] = 1f;
		clipboard.toneby[4] = 1f;
		// The bloom defaults here match the component's field initialisers. dfog_far2 at 8000,
		// dfogsphere_near at 5000 and hfog_far at −30 differ from what ResetAllData writes.
		clipboard.gBloomThreshold = 0.25f;
		clipboard.gBlurAmount = 2f;
		clipboard.gBloomIntensity = 1.25f;
		clipboard.gBaseIntensity = 1f;
		clipboard.gBloomSaturation = 1f;
		clipboard.gBaseSaturation = 1f;
		clipboard.DOFnear = 50f;
		clipboard.DOFfocus = 150f;
		clipboard.DOFfar = 2000f;
		clipboard.DOFblurAmount = 1.5f;
		clipboard.chlight = new Lightdata[3];
		clipboard.bglight = new Lightdata[3];
		clipboard.chhemi_skycolor = default(Colordata);
		clipboard.chhemi_groundcolor = default(Colordata);
		clipboard.bghemi_skycolor = default(Colordata);
		clipboard.bghemi_groundcolor = default(Colordata);
		clipboard.dfog_near = 200f;
		clipboard.dfog_far = 3000f;
		clipboard.dfog_near2 = 5000f;
		clipboard.dfog_far2 = 8000f;
		clipboard.dfogsphere_near = 5000f;
		clipboard.dfogsphere_far = 10000f;
		clipboard.hfog_near = 10f;
		clipboard.hfog_far = -30f;
		clipboard.dfogcolor = new Vector4(0.6f, 0.7f, 0.8f, 1f);
		clipboard.dfogcolor2 = new Vector4(0.6f, 0.7f, 0.8f, 1f);
		clipboard.dfogcolorsphere = new Vector4(0.6f, 0.7f, 0.8f, 1f);
		clipboard.hfogcolor = new Vector4(0.6f, 0.8f, 1f, 1f);
		clipboard.dfoghsv = new Vector4(0.6f, 0.7f, 0.8f, 1f);
		clipboard.dfoghsv2 = new Vector4(0.6f, 0.7f, 0.8f, 1f);
		clipboard.dfoghsvsphere = new Vector4(0.6f, 0.7f, 0.8f, 1f);
		clipboard.hfoghsv = new Vector4(0.6f, 0.8f, 1f, 1f);
		clipboard.chlight[0].pos = new Vector3(-10f, 10f, -10f);
		clipboard.chlight[1].pos = new Vector3(10f, -10f, 0f);
		clipboard.chlight[2].pos = new Vector3(-10f, -10f, 10f);
		clipboard.chlight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
		clipboard.chlight[1].color = new Vector4(0.4f, 0.3f, 0.3f, 1f);
		clipboard.chlight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
		clipboard.chlight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
		clipboard.chlight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
		clipboard.chlight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
		clipboard.chlight[0].rot = 0f;
		clipboard.chlight[0].arc = 0f;
		clipboard.chlight[1].rot = 180f;
		clipboard.chlight[1].arc = 90f;
		clipboard.chlight[2].rot = -120f;
		clipboard.chlight[2].arc = 30f;
		clipboard.bglight[0].pos = new Vector3(-10f, 10f, -10f);
		clipboard.bglight[1].pos = new Vector3(10f, -10f, 0f);
		clipboard.bglight[2].pos = new Vector3(-10f, -10f, 10f);
		clipboard.bglight[0].color = new Vector4(1f, 0.9f, 0.8f, 1f);
		clipboard.bglight[1].color = new Vector4(0.4f, 0.5f, 0.3f, 1f);
		clipboard.bglight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
		clipboard.bglight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1f);
		clipboard.bglight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
		clipboard.bglight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
		clipboard.bglight[0].rot = 0f;
		clipboard.bglight[0].arc = -50f;
		clipboard.bglight[1].rot = 120f;
		clipboard.bglight[1].arc = 30f;
		clipboard.bglight[2].rot = -120f;
		clipboard.bglight[2].arc = 30f;
		clipboard.chhemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.chhemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.chhemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.chhemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.bghemi_skycolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.bghemi_skycolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.bghemi_groundcolor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		clipboard.bghemi_groundcolor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
		// As in ResetAllData, every hsv field is recomputed here from its colour, which replaces
		// the hsv literals written above.
		clipboard.chlight[0].hsv = MainGame2.LightSettings.RgbToHsv(clipboard.chlight[0].color);
		clipboard.chlight[1].hsv = MainGame2.LightSettings.RgbToHsv(clipboard.chlight[1].color);
		clipboard.chlight[2].hsv = MainGame2.LightSettings.RgbToHsv(clipboard.chlight[2].color);
		clipboard.bglight[0].hsv = MainGame2.LightSettings.RgbToHsv(clipboard.bglight[0].color);
		clipboard.bglight[1].hsv = MainGame2.LightSettings.RgbToHsv(clipboard.bglight[1].color);
		clipboard.bglight[2].hsv = MainGame2.LightSettings.RgbToHsv(clipboard.bglight[2].color);
		clipboard.chhemi_skycolor.hsv = MainGame2.LightSettings.RgbToHsv(clipboard.chhemi_skycolor.color);
		clipboard.chhemi_groundcolor.hsv = MainGame2.LightSettings.RgbToHsv(clipboard.chhemi_groundcolor.color);
		clipboard.bghemi_skycolor.hsv = MainGame2.LightSettings.RgbToHsv(clipboard.bghemi_skycolor.color);
		clipboard.bghemi_groundcolor.hsv = MainGame2.LightSettings.RgbToHsv(clipboard.bghemi_groundcolor.color);
		clipboard.dfoghsv = MainGame2.LightSettings.RgbToHsv(clipboard.dfogcolor);
		clipboard.dfoghsv2 = MainGame2.LightSettings.RgbToHsv(clipboard.dfogcolor2);
		clipboard.dfoghsvsphere = MainGame2.LightSettings.RgbToHsv(clipboard.dfogcolorsphere);
		clipboard.hfoghsv = MainGame2.LightSettings.RgbToHsv(clipboard.hfogcolor);
	}

	/// <summary>
	/// Each Toggle method flips one flag. Update calls them from F3 to F8 while DebugMode is set,
	/// whether or not the menu is shown.
	/// </summary>
	public void ToggleShowTonePanel()
	{
		showTonePanel = !showTonePanel;
	}

	public void ToggleHideOverlay()
	{
		hideOverlay = !hideOverlay;
	}

	/// <summary>
	/// ShowCollision and HighlightMesh live on MainGame2 and its ScreenComponent rather than on
	/// this component, so these two toggles change shared game state.
	/// </summary>
	public void ToggleCollision()
	{
		MainGame2.ShowCollision = !MainGame2.ShowCollision;
	}

	public void ToggleMeshHighlight()
	{
		MainGame2.ScreenComponent.HighlightMesh = !MainGame2.ScreenComponent.HighlightMesh;
	}

	public void ToggleBackdrop()
	{
		showBackdrop = !showBackdrop;
	}

	public void ToggleSwatches()
	{
		showSwatches = !showSwatches;
	}

	public void DoNothing()
	{
	}
}
