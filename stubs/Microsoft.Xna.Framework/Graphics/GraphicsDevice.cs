// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.GraphicsDevice.
// A plain renderer: it keeps the buffers, states and viewport set on it and draws nothing;
// Clear paints the window the device was made for in the clear colour.
using System;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice : IDisposable
    {
        private VertexBuffer vertexBuffer;

        /// <summary>
        /// The adapter and profile are ignored, while in XNA the profile sets the limits of what
        /// the device accepts.
        /// </summary>
        public GraphicsDevice(GraphicsAdapter adapter, GraphicsProfile graphicsProfile, PresentationParameters presentationParameters)
        {
            Reset(presentationParameters);
        }

        public PresentationParameters PresentationParameters { get; private set; }
        public GraphicsDeviceStatus GraphicsDeviceStatus => IsDisposed ? GraphicsDeviceStatus.Lost : GraphicsDeviceStatus.Normal;
        public bool IsDisposed { get; private set; }
        public Viewport Viewport { get; set; }

        public BlendState BlendState { get; set; } = BlendState.Opaque;
        public DepthStencilState DepthStencilState { get; set; } = DepthStencilState.Default;
        public RasterizerState RasterizerState { get; set; } = RasterizerState.CullCounterClockwise;
        public IndexBuffer Indices { get; set; }

        public void Reset(PresentationParameters presentationParameters)
        {
            PresentationParameters = presentationParameters.Clone();
            Viewport = new Viewport(0, 0, PresentationParameters.BackBufferWidth, PresentationParameters.BackBufferHeight);
        }

        public void Clear(Color color)
        {
            Control control = Control.FromHandle(PresentationParameters.DeviceWindowHandle);
            if (control == null)
                return;
            System.Drawing.Color background = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
            if (control.BackColor != background)
                control.BackColor = background;
        }

        /// <summary>
        /// Does nothing, whereas XNA shows the back buffer in the window.
        /// </summary>
        public void Present(Rectangle? sourceRectangle, Rectangle? destinationRectangle, IntPtr overrideWindowHandle)
        {
        }

        public void SetVertexBuffer(VertexBuffer vertexBuffer)
        {
            this.vertexBuffer = vertexBuffer;
        }

        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
