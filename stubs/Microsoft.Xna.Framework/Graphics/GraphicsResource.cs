// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.GraphicsResource
// (nothing is held on a GPU, so disposing frees nothing).
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public abstract class GraphicsResource : IDisposable
    {
        public GraphicsDevice GraphicsDevice { get; internal set; }

        public void Dispose()
        {
        }
    }
}
