/*
 * Sets up the graphics device without multisampling, keeps a fixed pool of 120 moving screen
 * segments, and runs a chain of full-screen post-processing passes. SegmentPool.Update is expected
 * to run once per frame: it ages, moves and projects each active Segment2 through the camera and
 * view state held on MainGame2, and frees slots that leave the screen or grow too old.
 * PostProcessor.Draw reads MainGame2.ScreenBuffer, passes it through a screen effect into a
 * full-size target, blurs it at half size, combines the result back into ScreenBuffer, then draws
 * sprite overlays on top. LoadContent must run before Draw, because Draw relies on the effects and
 * render targets it creates.
 */
using System; 
using Microsoft.Xna.Framework; 
using Microsoft.Xna.Framework.Audio; 
using Microsoft.Xna.Framework.GamerServices; 
using Microsoft.Xna.Framework.Graphics; 
using Microsoft.Xna.Framework.Input; 
using SkinnedModel; 
using Microsoft.Xna.Framework.Content; 
using Microsoft.Xna.Framework.Storage;

#region GraphicsSetup
public sealed class GraphicsSetup
{
    private GraphicsDeviceManager graphics;

    /// <summary>
    /// Any failure while fetching or hooking the graphics manager is swallowed. If the service is
    /// missing or is not a GraphicsDeviceManager, no handler is attached and device settings are
    /// left as they are.
    /// </summary>
    public GraphicsSetup(Game game)
    {
        try
        {
            graphics = (GraphicsDeviceManager)game.Services.GetService(typeof(IGraphicsDeviceManager));
            graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(OnPreparingDeviceSettings);
        }
        catch { }
    }

    private void OnPreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
    {
        PresentationParameters pp = e.GraphicsDeviceInformation.PresentationParameters;
        // A count of 0 turns multisampling off each time the device is about to be created or
        // reset.
        pp.MultiSampleCount = 0;
    }
}
#endregion

#region Segment2
public struct Segment2
{
    public Vector3 position;
    public Vector3 projectedPosition;
    public Vector2 screenPosition;
    public Vector2 previousScreenPosition;
    public float speed;
    public float height;
    public Vector3 CornerA;
    public Vector3 CornerB;
    public Vector3 CornerC;
    public Vector3 CornerD;
    public int active;
    public int age;
    public int kind;
    public int maxLevel;
    public Matrix transform;

    /// <summary>
    /// Clears only the state flags and counters; position, speed, height and the screen positions
    /// keep their old values until the slot is activated and updated again.
    /// </summary>
    public void Reset()
    {
        active = 0;
        age = 0;
        kind = 0;
        maxLevel = 0;
    }

    /// <summary>
    /// The integer speed becomes the starting per-update X step; height is set to 0, so a kind 1
    /// segment has no vertical offset unless height is set later.
    /// </summary>
    public void Activate(int kind, int speed)
    {
        active = 1;
        age = 0;
        this.kind = kind;
        this.speed = speed;
        height = 0f;
        maxLevel = 0;
    }

    /// <summary>
    /// Adds the segment position to each of the four portal points from the view, which places the
    /// corner quad at the segment. SegmentPool.Update does the same inline in debug mode.
    /// </summary>
    public void UpdateCorners()
    {
        CornerA = MainGame2.View.posPortalP1 + position;
        CornerB = MainGame2.View.posPortalP2 + position;
        CornerC = MainGame2.View.posPortalP3 + position;
        CornerD = MainGame2.View.posPortalP4 + position;
    }
}
#endregion

#region SegmentPool
public sealed class SegmentPool
{
    public Matrix transform;
    /// <summary>
    /// Fixed capacity of 120 slots; a slot is free while its active field is 0.
    /// </summary>
    public Segment2[] segments = new Segment2[120];
    public SegmentPool()
	{
        for (int x = 0; x < 120; x++)
        {
            segments[x].Reset();
         }
	}
    public void ResetAll()
    {
        for (int x = 0; x < 120; x++)
         {
            segments[x].Reset();
        }
    }
    /// <summary>
    /// Only raises the cap: an active kind 1 segment whose maxLevel is already at or above level is
    /// left unchanged, and inactive slots are skipped.
    /// </summary>
    public void ApplyLevelCap(int level)
    {
        for (int x = 0; x < 120; x++)
        {
            if (segments[x].active > 0 && segments[x].kind == 1 && segments[x].maxLevel < level)
            {
                segments[x].maxLevel = level;
            }
        }
    }
    public void Update()
    {
        MainGame2.ZoneCurrent = 29;
        for (int x = 0; x < 120; x++)
        {
            if (segments[x].active > 0)
            {
                // Age rises before the motion check, so the first update after Activate sees age 1
                // and the segment stays at its spawn position for that frame.
                segments[x].age++; 
                if (MainGame2.DebugMode)
                {
                    segments[x].CornerA = MainGame2.View.posPortalP1 + segments[x].position;
                    segments[x].CornerB = MainGame2.View.posPortalP2 + segments[x].position;
                    segments[x].CornerC = MainGame2.View.posPortalP3 + segments[x].position;
                    segments[x].CornerD = MainGame2.View.posPortalP4 + segments[x].position;
                } 
                if (segments[x].age > 1)
                {
                    if (segments[x].kind == 0)
                    {
                        // Kind 0 speeds up by 2% per update. For example, a speed of 10 becomes
                        // 10.2 at age 2 and 10.404 at age 3, and each new value is added to X.
                        // Kind 2 below does the same at 3%.
                        segments[x].speed = segments[x].speed * 1.02f; 
                        segments[x].position.X += segments[x].speed;
                    }
                    // Kind 1 moves along X at a constant speed, locks Y and Z to the camera
                    // position, then shifts by height along the view-rotated up axis.
                    if (segments[x].kind == 1)
                    {
                        Vector3 edit = new Vector3(0f, segments[x].height, 0f);
                        edit = Vector3.Transform(edit, MainGame2.View.viewRotationMatrix);
                        segments[x].position.X += segments[x].speed;
                        segments[x].position.Y = MainGame2.Camera.camerapos.Y;
                        segments[x].position.Z = MainGame2.Camera.camerapos.Z;
                        segments[x].position += edit; 
                    }
                    if (segments[x].kind == 2)
                    {
                        segments[x].speed = segments[x].speed * 1.03f; 
                        segments[x].position.X += segments[x].speed;
                    }
                }
                 
                // The old screen position is saved before projecting, so callers can compare this
                // frame's point with the last one.
                segments[x].previousScreenPosition = segments[x].screenPosition;
                segments[x].projectedPosition = MainGame2.Project(segments[x].position);
                segments[x].screenPosition.X = segments[x].projectedPosition.X;
                segments[x].screenPosition.Y = segments[x].projectedPosition.Y;
                
                // On a slot's first update, the stored previous point would be left over from its
                // last use. It is replaced with the current point moved 50 × ScreenScale pixels to
                // the left.
                if (segments[x].age == 1)
                {
                    segments[x].previousScreenPosition = segments[x].screenPosition;
                    segments[x].previousScreenPosition.X = segments[x].previousScreenPosition.X - 50 * MainGame2.ScreenScale;
                }
                
                // World matrix for drawing: the view rotation is applied first, then the
                // translation to the segment position, then the global transform.
                segments[x].transform = MainGame2.View.viewRotationMatrix * Matrix.CreateTranslation(segments[x].position) * MainGame2.View.GlobalTransform;	
                
                // Freed once it is off the right edge beyond 110% of the width or off the left
                // beyond −20%. With a width of 1280, that means past 1408 or below −256. It is
                // also freed once age exceeds 60, so the 61st update is its last.
                if (segments[x].screenPosition.X > MainGame2.ScreenWidth * 1.1f || segments[x].screenPosition.X < 0 - (MainGame2.ScreenWidth * 0.2f) || segments[x].age > 60)
                {
                    segments[x].active = 0;
                }    
            } 
        } 
    }
    } 
#endregion

#region PostProcessor
public sealed class PostProcessor : DrawableGameComponent
{
    /// <summary>
    /// The order matters: DrawQuad compares these values, and any pass above the chosen level is
    /// drawn without its effect.
    /// </summary>
    public enum PassLevel
    {
        Scene,
        Blur,
        BlurHorizontal,
        BlurVertical,
        Combine
    }

    Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;
    Effect gaussianBlurEffect;
    Effect combineEffect;
    public Effect blurEffect;
    Effect zoomBlurEffect;
    RenderTarget2D gaussianBlurRenderTarget1;
    RenderTarget2D gaussianBlurRenderTarget2;
    RenderTarget2D scaledSceneRenderTarget;
    EffectParameter blurWeightsParameter;
    EffectParameter blurOffsetsParameter;
	
	float[] blurWeights = new float[18]; 
	Vector2[] blurOffsets = new Vector2[18]; 

	/// <summary>
	/// TuningEntry must be a reference type, because Draw assigns fields on the value GetSettings
	/// returns. Until SetSettings replaces it, Draw's per-frame writes go into the shared
	/// Entries[0] object.
	/// </summary>
	TuningEntry settings = TuningEntry.Entries[0];
	PassLevel effectToUse = PassLevel.Combine; 
	private BlendState alphaKillState = new BlendState()
	{
	 ColorBlendFunction = BlendFunction.Subtract,
     AlphaBlendFunction = BlendFunction.Subtract,
 	 ColorSourceBlend = Blend.One,
	 ColorDestinationBlend = Blend.DestinationColor,
	 AlphaSourceBlend = Blend.One,
	 AlphaDestinationBlend = Blend.DestinationAlpha
	 };

    /// <summary>
    /// A null game throws at once instead of failing later in the base component.
    /// </summary>
    public PostProcessor(Game game) : base(game)
	{
       if (game == null)
        {
  		   throw new ArgumentNullException(StringResolver.DecodeString(1182622108));
        }
	} 

    public TuningEntry GetSettings()
    {
        return settings;
    }

    public void SetSettings(TuningEntry value)
    {
        settings = value;
    }

    public PassLevel GetQuality()
    {
        return effectToUse;
    }

    public void SetQuality(PassLevel value)
    {
        effectToUse = value;
    }

    protected override void LoadContent()
    {
        spriteBatch = new Microsoft.Xna.Framework.Graphics.SpriteBatch(GraphicsDevice);
		
        gaussianBlurEffect = Game.Content.Load<Effect>(StringResolver.DecodeString(1182639127));
        combineEffect = Game.Content.Load<Effect>(StringResolver.DecodeString(1182639152));
        blurEffect = Game.Content.Load<Effect>(StringResolver.DecodeString(1182639181));
        zoomBlurEffect = Game.Content.Load<Effect>(StringResolver.DecodeString(1182639206));
		
        PresentationParameters pp = GraphicsDevice.PresentationParameters;

        int width = pp.BackBufferWidth;
        int height = pp.BackBufferHeight; 
        SurfaceFormat format = pp.BackBufferFormat;

        // The scene copy uses the full back-buffer size. The two blur targets use half of it with
        // integer division, so 1280×720 gives 640×360 and an odd width such as 1281 also gives
        // 640.
        scaledSceneRenderTarget = new RenderTarget2D(GraphicsDevice, width, height, false, SurfaceFormat.Color, DepthFormat.None);

        width /= 2;
        height /= 2;

        gaussianBlurRenderTarget1 = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
        gaussianBlurRenderTarget2 = new RenderTarget2D(GraphicsDevice, width, height, false, format, DepthFormat.None);
    }
    /// <summary>
    /// Only the render targets are released here; the effects were loaded through Game.Content.
    /// </summary>
    protected override void UnloadContent()
    { 
        gaussianBlurRenderTarget1.Dispose();
        gaussianBlurRenderTarget2.Dispose();
        scaledSceneRenderTarget.Dispose();
    }

    public override void Draw(GameTime gameTime)
    {
        MainGame2.GraphicsManager.GraphicsDevice.DepthStencilState = DepthStencilState.Default;	 
		
		// The tuning entry is refreshed from PostEffects every frame, so values set through
		// SetSettings are overwritten before use. Duration becomes the Gaussian sigma, so the blur
		// radius grows with ScreenScale.
		GetSettings().Amplitude = MainGame2.PostEffects.blurStrength;
        GetSettings().Duration = MainGame2.PostEffects.blurAmount * MainGame2.ScreenScale;
        GetSettings().Intensity = MainGame2.PostEffects.bloomColorStrength;
        GetSettings().Sharpness = MainGame2.PostEffects.bloomStrengthMultiplier;
        GetSettings().Decay = MainGame2.PostEffects.bloomThreshold;
        GetSettings().Offset = MainGame2.PostEffects.bloomUpperThreshold;
		
        zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639230)].SetValue(MainGame2.GameFx / 10.0f);
        zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639240)].SetValue(MainGame2.PostEffects.overlayTexture);
        zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639254)].SetValue(1.0f / MainGame2.ScreenWidth * 0.05f);
        zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639269)].SetValue(1.0f / MainGame2.ScreenHeight * 0.05f);
        zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639280)].SetValue(-0.01f - MainGame2.PlayerCraft.playerspeedinstant * 0.001f);
        // A positive hit-effect value takes priority over the SCREENFX setting and is the only
        // case that also sets the colour, position and up-vector parameters. Otherwise SCREENFX 2,
        // then 1, then any other value each select their own technique.
        if (MainGame2.View.effectonrivenhit > 0)
        { 
            zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639288)].SetValue(MainGame2.View.effectonrivenhitcolor.vector * MainGame2.GameConfig.saveData.camerafx);
            zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639304)].SetValue(MainGame2.View.location_firstperson);
            zoomBlurEffect.Parameters[StringResolver.DecodeString(1182639316)].SetValue(MainGame2.View.upperVector);
            zoomBlurEffect.CurrentTechnique = zoomBlurEffect.Techniques[StringResolver.DecodeString(1182639328)];
        }
        else if (MainGame2.GameConfig.config.SCREENFX == 2)
        { 
            zoomBlurEffect.CurrentTechnique = zoomBlurEffect.Techniques[StringResolver.DecodeString(1182639347)];
        }
        else if (MainGame2.GameConfig.config.SCREENFX == 1)
        { 
            zoomBlurEffect.CurrentTechnique = zoomBlurEffect.Techniques[StringResolver.DecodeString(1182639379)];
        }
        else
        {
            zoomBlurEffect.CurrentTechnique = zoomBlurEffect.Techniques[StringResolver.DecodeString(1182639400)];
        }
        // The first pass copies ScreenBuffer through the screen effect into
        // scaledSceneRenderTarget. This keeps the unblurred scene for the combine pass and frees
        // ScreenBuffer to be written at the end.
        DrawQuad(MainGame2.ScreenBuffer, scaledSceneRenderTarget, zoomBlurEffect, PassLevel.Scene); 
		
        // Sampler slot 1 is where the combine pass reads the scene texture bound further down.
        GraphicsDevice.SamplerStates[1] = SamplerState.LinearClamp;
        
        gaussianBlurEffect.Parameters[StringResolver.DecodeString(1182639421)].SetValue(GetSettings().Amplitude);

        DrawQuad(scaledSceneRenderTarget, gaussianBlurRenderTarget1, gaussianBlurEffect, PassLevel.Blur); 

        // A separable blur: one texel step along X into target 2, then one along Y back into
        // target 1. Both blur targets share one size, so target 1's height is the right step for
        // the vertical pass.
        SetBlurOffsets(1.0f / gaussianBlurRenderTarget1.Width, 0);
        DrawQuad(gaussianBlurRenderTarget1, gaussianBlurRenderTarget2, blurEffect, PassLevel.BlurHorizontal); 
        
        SetBlurOffsets(0, 1.0f / gaussianBlurRenderTarget1.Height);
        DrawQuad(gaussianBlurRenderTarget2, gaussianBlurRenderTarget1, blurEffect, PassLevel.BlurVertical); 
       
        GraphicsDevice.SetRenderTarget(MainGame2.ScreenBuffer); 

        EffectParameterCollection parameters = combineEffect.Parameters;
        parameters[StringResolver.DecodeString(1182639440)].SetValue(GetSettings().Intensity);
        parameters[StringResolver.DecodeString(1182639463)].SetValue(GetSettings().Sharpness);
        parameters[StringResolver.DecodeString(1182639483)].SetValue(GetSettings().Decay);
        parameters[StringResolver.DecodeString(1182639505)].SetValue(GetSettings().Offset);

        // Binding the unblurred scene to slot 1 lets the combine effect sample it alongside the
        // blurred image in slot 0.
        GraphicsDevice.Textures[1] = scaledSceneRenderTarget;

        // This call takes explicit sizes and so does not change the render target. It draws into
        // the ScreenBuffer set above, and because the blend is opaque it replaces ScreenBuffer's
        // contents.
        DrawQuad(gaussianBlurRenderTarget1, MainGame2.ScreenWidth, MainGame2.ScreenHeight, combineEffect, PassLevel.Combine);

        // The overlays are drawn after the combine, with alpha blending and in immediate order.
        spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
 		if (MainGame2.CurrentPhase == GameScene.INGAME)
		{
		  if (MainGame2.Fade.TransitionTime <= 0)
              spriteBatch.Draw(MainGame2.EmptyTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, MainGame2.ScreenWidth, MainGame2.ScreenHeight), new Microsoft.Xna.Framework.Color((0.0f + 1.0f), (0.0f + 1.0f), (0.0f + 1.0f),(1.0f - 0.2f) * 1f));
		  else {
		  float edit = 0;
		  // While TransitionTime is under 50, alpha rises linearly toward the steady 0.8. For
		  // example, T = 25 gives amount 0.5 and alpha 0.4, while T = 0 would give 0.8. At 50 or
		  // more it stays 0.
		  if (MainGame2.Fade.TransitionTime < 50)
		  {
		     edit = MathHelper.Lerp(0,1.0f - 0.2f,(50 - MainGame2.Fade.TransitionTime) * 0.02f);
          }
          spriteBatch.Draw(MainGame2.EmptyTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, MainGame2.ScreenWidth, MainGame2.ScreenHeight), new Microsoft.Xna.Framework.Color(1.0f, 1.0f, 1.0f, edit));
		  }
	  } 
      else if (MainGame2.LevelSelected)
		  spriteBatch.Draw(MainGame2.EmptyTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, MainGame2.ScreenWidth, MainGame2.ScreenHeight), new Microsoft.Xna.Framework.Color(1.0f,1.0f,1.0f,0.7f));
		
		// Values 1 to 4 draw source rectangle 6 with no change, a horizontal flip, a 180° turn, or
		// a 180° turn plus a horizontal flip (which amounts to a vertical flip). Origin and
		// position are equal, so rotation pivots about that point. Any other positive value draws
		// nothing.
		if (MainGame2.ScreenDimmer > 0)
        {
			if (MainGame2.ScreenDimmer == 1)
                spriteBatch.Draw(MainGame2.PostEffects.controllerscreentexture.Texture, new Vector2(640, 360), MainGame2.PostEffects.controllerscreentexture.SourceRectangle(6), Color.White, MathHelper.ToRadians(0), new Vector2(640, 360), 1f, SpriteEffects.None, 0);
			else if (MainGame2.ScreenDimmer == 2)
				spriteBatch.Draw(MainGame2.PostEffects.controllerscreentexture.Texture, new Vector2(640, 360), MainGame2.PostEffects.controllerscreentexture.SourceRectangle(6), Color.White, MathHelper.ToRadians(0), new Vector2(640, 360), 1f, SpriteEffects.FlipHorizontally, 0);
		    else if (MainGame2.ScreenDimmer == 3)
				spriteBatch.Draw(MainGame2.PostEffects.controllerscreentexture.Texture, new Vector2(640, 360), MainGame2.PostEffects.controllerscreentexture.SourceRectangle(6), Color.White, MathHelper.ToRadians(180), new Vector2(640, 360), 1f, SpriteEffects.None, 0);
			else if (MainGame2.ScreenDimmer == 4)
				spriteBatch.Draw(MainGame2.PostEffects.controllerscreentexture.Texture, new Vector2(640, 360), MainGame2.PostEffects.controllerscreentexture.SourceRectangle(6), Color.White, MathHelper.ToRadians(180), new Vector2(640, 360), 1f, SpriteEffects.FlipHorizontally, 0);
		}
        spriteBatch.End();
    } 
	/// <summary>
	/// Sets the target, then draws the texture stretched to the target's full size.
	/// </summary>
	public void RenderPass(Microsoft.Xna.Framework.Graphics.Texture2D texture, RenderTarget2D renderTarget, Effect effect, PassLevel passLevel)
	{
		GraphicsDevice.SetRenderTarget(renderTarget);
		DrawQuad(texture, renderTarget.Width,renderTarget.Height, effect, passLevel);
	}
	private void DrawQuad(Microsoft.Xna.Framework.Graphics.Texture2D texture, RenderTarget2D renderTarget, Effect effect, PassLevel passLevel)
	{
		RenderPass(texture, renderTarget, effect, passLevel);
	}
	public void DrawQuad(Microsoft.Xna.Framework.Graphics.Texture2D texture, int width, int height, Effect effect, PassLevel passLevel)
    {
		// Passes above the chosen quality level draw with a null effect, which makes them a plain
		// stretched copy. For example, with the level at Blur, the horizontal, vertical and
		// combine passes skip their shaders.
		if (effectToUse < passLevel) { effect = null; }
		spriteBatch.Begin(SpriteSortMode.Deferred,BlendState.Opaque,null,null,null,effect);
        spriteBatch.Draw(texture, new Microsoft.Xna.Framework.Rectangle(0, 0, width, height), Microsoft.Xna.Framework.Color.White);
        spriteBatch.End();
    }
	/// <summary>
	/// The weight and offset parameters are looked up again on every call; sampleCount comes from
	/// the number of elements in the shader's weight array.
	/// </summary>
	public void SetBlurOffsets(float dx, float dy)
    {
        blurWeightsParameter = blurEffect.Parameters[StringResolver.DecodeString(1182639524)];
        blurOffsetsParameter = blurEffect.Parameters[StringResolver.DecodeString(1182639544)];

        int sampleCount = blurWeightsParameter.Elements.Count;
        blurWeights[0] = ComputeGaussian(0);
        blurOffsets[0] = new Vector2(0);
        float weightSum = blurWeights[0];
        // Entry 0 is the centre tap. Each loop step fills a mirrored pair at indices 2i+1 and
        // 2i+2, so the shader's weight array may hold at most 17 elements to stay within the
        // 18-entry arrays.
        for (int i = 0; i < sampleCount / 2; i++)
        {
            float weight = ComputeGaussian(i + 1);
            blurWeights[i * 2 + 1] = weight;
            blurWeights[i * 2 + 2] = weight;
            weightSum += weight * 2;
             // Pair i sits 2i+1.5 texels out, which gives 1.5 for i = 0 and 3.5 for i = 1, while
             // its weight is the Gaussian at i+1.
             float delta = i * 2 + 1.5f;
            Vector2 delta2 = new Vector2(dx, dy) * delta;
            blurOffsets[i * 2 + 1] = delta2;
            blurOffsets[i * 2 + 2] = -delta2;
        }
        // Dividing by the sum makes the weights add up to 1, so the constant factor in
        // ComputeGaussian cancels and only sigma changes the shape. Slots beyond sampleCount stay
        // at zero from creation and do not change the sum.
        for (int i = 0; i < blurWeights.Length; i++)
        {
            blurWeights[i] /= weightSum;
        }
        blurWeightsParameter.SetValue(blurWeights);
        blurOffsetsParameter.SetValue(blurOffsets);
    }
	/// <summary>
	/// Sigma is Duration, which Draw sets each frame from blurAmount × ScreenScale.
	/// </summary>
	float ComputeGaussian(float n)
	{
		float sigma = GetSettings().Duration;
		return (float)(1.0 / Math.Sqrt(2 * Math.PI * sigma) *
					   Math.Exp(-(n * n) / (2 * sigma * sigma)));
	}
} 
#endregion
