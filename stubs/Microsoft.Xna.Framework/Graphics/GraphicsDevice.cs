// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.GraphicsDevice.
// A plain renderer: it keeps the buffers, states and viewport set on it and draws nothing;
// Clear paints the window the device was made for in the clear colour.
using System;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    public class GraphicsDevice : IDisposable
    {
        private Viewport viewport;

        public GraphicsDevice(GraphicsAdapter adapter, GraphicsProfile graphicsProfile, PresentationParameters presentationParameters)
        {
            Adapter = adapter;
            GraphicsProfile = graphicsProfile;
            Reset(presentationParameters);
        }

        public GraphicsAdapter Adapter { get; }
        public GraphicsProfile GraphicsProfile { get; }
        public PresentationParameters PresentationParameters { get; private set; }
        public GraphicsDeviceStatus GraphicsDeviceStatus => IsDisposed ? GraphicsDeviceStatus.Lost : GraphicsDeviceStatus.Normal;
        public bool IsDisposed { get; private set; }

        public Viewport Viewport
        {
            get => viewport;
            set => viewport = value;
        }

        public BlendState BlendState { get; set; } = BlendState.Opaque;
        public DepthStencilState DepthStencilState { get; set; } = DepthStencilState.Default;
        public RasterizerState RasterizerState { get; set; } = RasterizerState.CullCounterClockwise;
        public IndexBuffer Indices { get; set; }
        public VertexBuffer VertexBuffer { get; private set; }

        public event EventHandler<EventArgs> DeviceResetting;
        public event EventHandler<EventArgs> DeviceReset;
        public event EventHandler<EventArgs> Disposing;

        public void Reset()
        {
            Reset(PresentationParameters);
        }

        public void Reset(PresentationParameters presentationParameters)
        {
            DeviceResetting?.Invoke(this, EventArgs.Empty);
            PresentationParameters = presentationParameters.Clone();
            viewport = new Viewport(0, 0, PresentationParameters.BackBufferWidth, PresentationParameters.BackBufferHeight);
            DeviceReset?.Invoke(this, EventArgs.Empty);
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

        public void Present(Rectangle? sourceRectangle, Rectangle? destinationRectangle, IntPtr overrideWindowHandle)
        {
        }

        public void SetVertexBuffer(VertexBuffer vertexBuffer)
        {
            VertexBuffer = vertexBuffer;
        }

        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) where T : struct, IVertexType
        {
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            Disposing?.Invoke(this, EventArgs.Empty);
            IsDisposed = true;
        }
    }
}
