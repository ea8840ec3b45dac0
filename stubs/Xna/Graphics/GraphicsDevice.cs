// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Graphics.GraphicsDevice (and PresentationParameters, IGraphicsDeviceService): keeps every state set on it and draws nothing; see README.md.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    public class PresentationParameters
    {
        public PresentationParameters()
        {
            BackBufferWidth = 800;
            BackBufferHeight = 480;
            BackBufferFormat = SurfaceFormat.Color;
        }

        public int BackBufferWidth { get; set; }

        public int BackBufferHeight { get; set; }

        public SurfaceFormat BackBufferFormat { get; set; }

        public int MultiSampleCount { get; set; }

        public bool IsFullScreen { get; set; }

        internal PresentationParameters Clone()
        {
            return (PresentationParameters)MemberwiseClone();
        }
    }

    public class GraphicsDevice : IDisposable
    {
        private readonly SamplerStateCollection samplerStates = new SamplerStateCollection();
        private readonly TextureCollection textures = new TextureCollection();
        private PresentationParameters presentationParameters;
        private RenderTargetBinding[] renderTargets = new RenderTargetBinding[0];
        private VertexBufferBinding[] vertexBuffers = new VertexBufferBinding[0];

        internal GraphicsDevice(PresentationParameters presentationParameters)
        {
            Reset(presentationParameters);
            BlendState = BlendState.Opaque;
            DepthStencilState = DepthStencilState.Default;
            RasterizerState = RasterizerState.CullCounterClockwise;
        }

        public PresentationParameters PresentationParameters
        {
            get { return presentationParameters; }
        }

        public Viewport Viewport { get; set; }

        public BlendState BlendState { get; set; }

        public DepthStencilState DepthStencilState { get; set; }

        public RasterizerState RasterizerState { get; set; }

        public SamplerStateCollection SamplerStates
        {
            get { return samplerStates; }
        }

        public TextureCollection Textures
        {
            get { return textures; }
        }

        public IndexBuffer Indices { get; set; }

        public bool IsDisposed { get; private set; }

        public void SetRenderTarget(RenderTarget2D renderTarget)
        {
            if (renderTarget == null)
            {
                SetRenderTargets(null);
            }
            else
            {
                SetRenderTargets(new RenderTargetBinding(renderTarget));
            }
        }

        public void SetRenderTargets(params RenderTargetBinding[] renderTargets)
        {
            this.renderTargets = renderTargets == null ? new RenderTargetBinding[0] : (RenderTargetBinding[])renderTargets.Clone();
            if (this.renderTargets.Length > 0)
            {
                Texture2D target = (Texture2D)this.renderTargets[0].RenderTarget;
                Viewport = new Viewport(0, 0, target.Width, target.Height);
            }
            else
            {
                Viewport = new Viewport(0, 0, presentationParameters.BackBufferWidth, presentationParameters.BackBufferHeight);
            }
        }

        public RenderTargetBinding[] GetRenderTargets()
        {
            return (RenderTargetBinding[])renderTargets.Clone();
        }

        public void SetVertexBuffer(VertexBuffer vertexBuffer)
        {
            SetVertexBuffer(vertexBuffer, 0);
        }

        public void SetVertexBuffer(VertexBuffer vertexBuffer, int vertexOffset)
        {
            vertexBuffers = vertexBuffer == null ? new VertexBufferBinding[0] : new[] { new VertexBufferBinding(vertexBuffer, vertexOffset) };
        }

        public void SetVertexBuffers(params VertexBufferBinding[] vertexBuffers)
        {
            this.vertexBuffers = vertexBuffers == null ? new VertexBufferBinding[0] : (VertexBufferBinding[])vertexBuffers.Clone();
        }

        public VertexBufferBinding[] GetVertexBuffers()
        {
            return (VertexBufferBinding[])vertexBuffers.Clone();
        }

        /// <summary>
        /// Both Clear overloads do nothing here; XNA fills the bound render target or back buffer
        /// with the color, and the second one also clears depth and stencil as the options ask.
        /// </summary>
        public void Clear(Color color)
        {
        }

        public void Clear(ClearOptions options, Color color, float depth, int stencil)
        {
        }

        /// <summary>
        /// Every draw method here returns at once without rendering or checking state; XNA draws
        /// with the bound buffers and effect and throws InvalidOperationException when no valid
        /// vertex buffer is set.
        /// </summary>
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
        }

        public void DrawInstancedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount, int instanceCount)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) where T : struct, IVertexType
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount, VertexDeclaration vertexDeclaration) where T : struct
        {
        }

        public void Dispose()
        {
            IsDisposed = true;
        }

        internal void Reset(PresentationParameters parameters)
        {
            presentationParameters = parameters.Clone();
            SetRenderTargets(null);
        }
    }

    public struct RenderTargetBinding
    {
        private readonly Texture renderTarget;

        public RenderTargetBinding(RenderTarget2D renderTarget)
        {
            this.renderTarget = renderTarget;
        }

        public Texture RenderTarget
        {
            get { return renderTarget; }
        }

        public static implicit operator RenderTargetBinding(RenderTarget2D renderTarget)
        {
            return new RenderTargetBinding(renderTarget);
        }
    }

    public struct VertexBufferBinding
    {
        public VertexBufferBinding(VertexBuffer vertexBuffer)
            : this(vertexBuffer, 0, 0)
        {
        }

        public VertexBufferBinding(VertexBuffer vertexBuffer, int vertexOffset)
            : this(vertexBuffer, vertexOffset, 0)
        {
        }

        public VertexBufferBinding(VertexBuffer vertexBuffer, int vertexOffset, int instanceFrequency)
        {
            VertexBuffer = vertexBuffer;
            VertexOffset = vertexOffset;
            InstanceFrequency = instanceFrequency;
        }

        public VertexBuffer VertexBuffer { get; private set; }

        public int VertexOffset { get; private set; }

        public int InstanceFrequency { get; private set; }
    }

    public sealed class SamplerStateCollection
    {
        private readonly SamplerState[] states = new SamplerState[16];

        internal SamplerStateCollection()
        {
            for (int i = 0; i < states.Length; i++)
            {
                states[i] = SamplerState.LinearWrap;
            }
        }

        public SamplerState this[int index]
        {
            get { return states[index]; }
            set { states[index] = value; }
        }
    }

    public sealed class TextureCollection
    {
        private readonly Texture[] textures = new Texture[16];

        internal TextureCollection()
        {
        }

        public Texture this[int index]
        {
            get { return textures[index]; }
            set { textures[index] = value; }
        }
    }
}
