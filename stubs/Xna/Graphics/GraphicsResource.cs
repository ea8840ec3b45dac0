// Stand-in for XNA 4.0's Microsoft.Xna.Framework.Graphics.GraphicsResource: the disposable base of textures, buffers, effects and states; see README.md.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public abstract class GraphicsResource : IDisposable
    {
        public GraphicsDevice GraphicsDevice { get; internal set; }

        public string Name { get; set; }

        public object Tag { get; set; }

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }
    }
}
