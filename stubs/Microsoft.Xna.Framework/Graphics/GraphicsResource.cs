// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.GraphicsResource.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public abstract class GraphicsResource : IDisposable
    {
        public GraphicsDevice GraphicsDevice { get; internal set; }

        public bool IsDisposed { get; private set; }

        public event EventHandler<EventArgs> Disposing;

        public void Dispose()
        {
            if (IsDisposed)
                return;
            Disposing?.Invoke(this, EventArgs.Empty);
            IsDisposed = true;
        }
    }
}
