// Stand-in for XNA 4.0's graphics format and drawing enums (SurfaceFormat, DepthFormat, PrimitiveType, SpriteSortMode, ...); see README.md.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SurfaceFormat
    {
        Color,
        Bgr565,
        Bgra5551,
        Bgra4444,
        Dxt1,
        Dxt3,
        Dxt5,
        NormalizedByte2,
        NormalizedByte4,
        Rgba1010102,
        Rg32,
        Rgba64,
        Alpha8,
        Single,
        Vector2,
        Vector4,
        HalfSingle,
        HalfVector2,
        HalfVector4,
        HdrBlendable
    }

    public enum DepthFormat
    {
        None,
        Depth16,
        Depth24,
        Depth24Stencil8
    }

    public enum RenderTargetUsage
    {
        DiscardContents,
        PreserveContents,
        PlatformContents
    }

    public enum PrimitiveType
    {
        TriangleList,
        TriangleStrip,
        LineList,
        LineStrip
    }

    [Flags]
    public enum BufferUsage
    {
        None = 0,
        WriteOnly = 1
    }

    [Flags]
    public enum ClearOptions
    {
        Target = 1,
        DepthBuffer = 2,
        Stencil = 4
    }

    public enum IndexElementSize
    {
        SixteenBits,
        ThirtyTwoBits
    }

    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
        Texture,
        BackToFront,
        FrontToBack
    }

    [Flags]
    public enum SpriteEffects
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2
    }
}
