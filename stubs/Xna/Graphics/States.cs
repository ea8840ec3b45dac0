// Stand-in for XNA 4.0's render state objects (BlendState, DepthStencilState, RasterizerState, SamplerState) and their enums: plain property holders; see README.md.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum Blend
    {
        One,
        Zero,
        SourceColor,
        InverseSourceColor,
        SourceAlpha,
        InverseSourceAlpha,
        DestinationColor,
        InverseDestinationColor,
        DestinationAlpha,
        InverseDestinationAlpha,
        BlendFactor,
        InverseBlendFactor,
        SourceAlphaSaturation
    }

    public enum BlendFunction
    {
        Add,
        Subtract,
        ReverseSubtract,
        Min,
        Max
    }

    public enum CullMode
    {
        None,
        CullClockwiseFace,
        CullCounterClockwiseFace
    }

    public enum FillMode
    {
        Solid,
        WireFrame
    }

    public enum TextureAddressMode
    {
        Wrap,
        Clamp,
        Mirror
    }

    public enum TextureFilter
    {
        Linear,
        Point,
        Anisotropic,
        LinearMipPoint,
        PointMipLinear,
        MinLinearMagPointMipLinear,
        MinLinearMagPointMipPoint,
        MinPointMagLinearMipLinear,
        MinPointMagLinearMipPoint
    }

    /// <summary>
    /// Every setter on these state classes succeeds at any time, so shared instances such as
    /// Additive or Opaque can be altered for every user; XNA throws InvalidOperationException when
    /// a predefined state, or a state already bound to the device, is changed.
    /// </summary>
    public class BlendState : GraphicsResource
    {
        public static readonly BlendState Additive = new BlendState("BlendState.Additive", Blend.SourceAlpha, Blend.One);
        public static readonly BlendState AlphaBlend = new BlendState("BlendState.AlphaBlend", Blend.One, Blend.InverseSourceAlpha);
        public static readonly BlendState Opaque = new BlendState("BlendState.Opaque", Blend.One, Blend.Zero);

        public BlendState()
        {
            ColorSourceBlend = Blend.One;
            AlphaSourceBlend = Blend.One;
            ColorDestinationBlend = Blend.Zero;
            AlphaDestinationBlend = Blend.Zero;
            ColorBlendFunction = BlendFunction.Add;
            AlphaBlendFunction = BlendFunction.Add;
        }

        private BlendState(string name, Blend source, Blend destination)
            : this()
        {
            Name = name;
            ColorSourceBlend = source;
            AlphaSourceBlend = source;
            ColorDestinationBlend = destination;
            AlphaDestinationBlend = destination;
        }

        public Blend ColorSourceBlend { get; set; }

        public Blend ColorDestinationBlend { get; set; }

        public BlendFunction ColorBlendFunction { get; set; }

        public Blend AlphaSourceBlend { get; set; }

        public Blend AlphaDestinationBlend { get; set; }

        public BlendFunction AlphaBlendFunction { get; set; }
    }

    public class DepthStencilState : GraphicsResource
    {
        public static readonly DepthStencilState Default = new DepthStencilState("DepthStencilState.Default", true, true);
        public static readonly DepthStencilState DepthRead = new DepthStencilState("DepthStencilState.DepthRead", true, false);

        public DepthStencilState()
        {
            DepthBufferEnable = true;
            DepthBufferWriteEnable = true;
        }

        private DepthStencilState(string name, bool depthBufferEnable, bool depthBufferWriteEnable)
            : this()
        {
            Name = name;
            DepthBufferEnable = depthBufferEnable;
            DepthBufferWriteEnable = depthBufferWriteEnable;
        }

        public bool DepthBufferEnable { get; set; }

        public bool DepthBufferWriteEnable { get; set; }
    }

    public class RasterizerState : GraphicsResource
    {
        public static readonly RasterizerState CullCounterClockwise = new RasterizerState("RasterizerState.CullCounterClockwise", CullMode.CullCounterClockwiseFace);

        public RasterizerState()
        {
            CullMode = CullMode.CullCounterClockwiseFace;
            FillMode = FillMode.Solid;
        }

        private RasterizerState(string name, CullMode cullMode)
            : this()
        {
            Name = name;
            CullMode = cullMode;
        }

        public CullMode CullMode { get; set; }

        public FillMode FillMode { get; set; }
    }

    public class SamplerState : GraphicsResource
    {
        public static readonly SamplerState LinearClamp = new SamplerState("SamplerState.LinearClamp", TextureFilter.Linear, TextureAddressMode.Clamp);
        public static readonly SamplerState LinearWrap = new SamplerState("SamplerState.LinearWrap", TextureFilter.Linear, TextureAddressMode.Wrap);

        public SamplerState()
        {
            Filter = TextureFilter.Linear;
            AddressU = TextureAddressMode.Wrap;
            AddressV = TextureAddressMode.Wrap;
            AddressW = TextureAddressMode.Wrap;
        }

        private SamplerState(string name, TextureFilter filter, TextureAddressMode address)
            : this()
        {
            Name = name;
            Filter = filter;
            AddressU = address;
            AddressV = address;
            AddressW = address;
        }

        public TextureFilter Filter { get; set; }

        public TextureAddressMode AddressU { get; set; }

        public TextureAddressMode AddressV { get; set; }

        public TextureAddressMode AddressW { get; set; }

        public float MipMapLevelOfDetailBias { get; set; }
    }
}
