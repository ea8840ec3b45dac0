/*
 * Blurs a texture in two passes of one effect. Pass 0 draws the source texture into the first
 * target. Pass 1 then draws that target into the second. The offsets, size and weights are sent to
 * the effect only by ApplyParameters. Initialize must run before ApplyBlur, because it creates
 * both targets and the full-screen quad. SetBlurEffect and SetSourceTexture must be called before
 * ApplyParameters and ApplyBlur.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

internal sealed class BlurFilter
{
    private Texture2D sourceTexture;
    private RenderTarget2D firstPassTarget;
    private RenderTarget2D secondPassTarget;
    private Effect blurEffect;
    /// <summary>
    /// Holds four weights per side. They stay zero until SetBlurSigma fills them.
    /// </summary>
    private float[] weights;
    private Vector2 firstOffset;
    private Vector2 secondOffset;
    private int width;
    private int height;
    private VertexDeclaration vertexDeclaration;
    private VertexBuffer vertexBuffer;
    private VoidAction renderSettings;

    public BlurFilter()
    {
        this.weights = new float[4];
        // With the 1024 by 1024 default, each offset is 8 / 1024 = 0.0078125 texture units, which
        // is eight texels along one axis. Initialize replaces both the size and the offsets.
        this.width = 0x400;
        this.height = 0x400;
        this.firstOffset = new Vector2(8f / this.width, 0f / this.height);
        this.secondOffset = new Vector2(0f / this.width, 8f / this.height);
    }

    public Texture2D GetSourceTexture()
    {
        return this.sourceTexture;
    }

    public void SetSourceTexture(Texture2D texture)
    {
        this.sourceTexture = texture;
    }

    public RenderTarget2D GetFirstPassTarget()
    {
        return this.firstPassTarget;
    }

    public void SetFirstPassTarget(RenderTarget2D target)
    {
        this.firstPassTarget = target;
    }

    public RenderTarget2D GetSecondPassTarget()
    {
        return this.secondPassTarget;
    }

    public void SetSecondPassTarget(RenderTarget2D target)
    {
        this.secondPassTarget = target;
    }

    public Effect GetBlurEffect()
    {
        return this.blurEffect;
    }

    public void SetBlurEffect(Effect effect)
    {
        this.blurEffect = effect;
    }

    public int GetWidth()
    {
        return this.width;
    }

    /// <summary>
    /// Only the stored size changes here, and the offsets are not recomputed. Use SetFirstOffset
    /// and SetSecondOffset, or Initialize, to keep them in step.
    /// </summary>
    public void SetWidth(int width)
    {
        this.width = width;
    }

    public int GetHeight()
    {
        return this.height;
    }

    public void SetHeight(int height)
    {
        this.height = height;
    }

    public Vector2 GetFirstOffset()
    {
        return this.firstOffset;
    }

    public void SetFirstOffset(Vector2 offset)
    {
        this.firstOffset = offset;
    }

    public Vector2 GetSecondOffset()
    {
        return this.secondOffset;
    }

    public void SetSecondOffset(Vector2 offset)
    {
        this.secondOffset = offset;
    }

    public void SetRenderSettings(VoidAction settings)
    {
        this.renderSettings = settings;
    }

    /// <summary>
    /// The value sigma divides the squared distance directly, so it acts as a variance. Taps sit at
    /// distances 1, 3, 5 and 7 on both sides, and doubling each term makes the eight weights sum to
    /// 1. For example, sigma = 4 gives about 0.352, 0.130, 0.0175 and 0.0009. The value sigma must be
    /// positive; at 0 every weight becomes NaN.
    /// </summary>
    public void SetBlurSigma(double sigma)
    {
        float total = 0f;
        for (int i = 0; i < 4; i++)
        {
            double distance = 1.0 + (2.0 * i);
            this.weights[i] = (float)Math.Exp((double)((-0.5 * (distance * distance)) / sigma));
            total += 2f * this.weights[i];
        }
        float scale = 1f / total;
        for (int i = 0; i < 4; i++)
        {
            this.weights[i] *= scale;
        }
    }

    public void ApplyParameters()
    {
        // Sends values to the effect, so call it after SetBlurEffect. Call it again after any
        // change to the offsets, size or weights, because ApplyBlur sends only the texture.
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641007)].SetValue(this.firstOffset);
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641021)].SetValue(this.secondOffset);
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641035)].SetValue(this.width);
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641048)].SetValue(this.height);
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641064)].SetValue(this.weights);
    }

    private void CreateQuad(GraphicsDevice device)
    {
        this.vertexDeclaration = new VertexDeclaration(VertexPositionTexture.VertexDeclaration.GetVertexElements());
        VertexPositionTexture[] points = new VertexPositionTexture[4];
        // The corners span clip space from -1 to 1, with the texture's v axis running downward, so
        // the top-left corner (-1, 1) samples (0, 0). In strip order the four points form two
        // triangles that cover the whole target.
        points[0] = new VertexPositionTexture(new Vector3(-1f, 1f, 0f), new Vector2(0f, 0f));
        points[1] = new VertexPositionTexture(new Vector3(1f, 1f, 0f), new Vector2(1f, 0f));
        points[2] = new VertexPositionTexture(new Vector3(-1f, -1f, 0f), new Vector2(0f, 1f));
        points[3] = new VertexPositionTexture(new Vector3(1f, -1f, 0f), new Vector2(1f, 1f));
        this.vertexBuffer = new VertexBuffer(device, this.vertexDeclaration, 4, BufferUsage.None);
        this.vertexBuffer.SetData<VertexPositionTexture>(points);
    }

    public void Initialize(GraphicsDevice device, int width, int height)
    {
        this.width = width;
        this.height = height;
        // For example, 512 by 256 gives a first offset of (0.015625, 0) and a second of (0,
        // 0.03125).
        this.firstOffset = new Vector2(8f / this.width, 0f / this.height);
        this.secondOffset = new Vector2(0f / this.width, 8f / this.height);
        this.firstPassTarget = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.Depth24);
        this.secondPassTarget = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.Depth24);
        this.CreateQuad(device);
    }

    private void DrawQuad(GraphicsDevice device)
    {
        device.SetVertexBuffer(this.vertexBuffer);
        device.DrawPrimitives(PrimitiveType.TriangleStrip, 0, 2);
    }

    public void ApplyBlur(GraphicsDevice device)
    {
        // Pass 1 reads firstPassTarget, so the passes must run in this order. The result is in
        // secondPassTarget, which is still the device's render target when the method returns.
        this.blurEffect.CurrentTechnique = this.blurEffect.Techniques[StringResolver.DecodeString(1182641078)];
        device.SetRenderTarget(this.firstPassTarget);
        // Each target is cleared to white before its quad is drawn.
        device.Clear(Color.White);
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641094)].SetValue(this.sourceTexture);
        this.blurEffect.CurrentTechnique.Passes[0].Apply();
        this.DrawQuad(device);
        device.SetRenderTarget(this.secondPassTarget);
        device.Clear(Color.White);
        this.blurEffect.Parameters[StringResolver.DecodeString(1182641094)].SetValue(this.firstPassTarget);
        this.blurEffect.CurrentTechnique.Passes[1].Apply();
        this.DrawQuad(device);
    }
}
