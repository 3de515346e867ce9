// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.PresentationParameters,
// GraphicsAdapter and IGraphicsDeviceService.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; }
        public DepthFormat DepthStencilFormat { get; set; }
        public IntPtr DeviceWindowHandle { get; set; }
        public PresentInterval PresentationInterval { get; set; }
        public bool IsFullScreen { get; set; }

        public PresentationParameters Clone()
        {
            return (PresentationParameters)MemberwiseClone();
        }
    }

    public sealed class GraphicsAdapter
    {
        private GraphicsAdapter()
        {
        }

        /// <summary>
        /// Here this is a bare object that describes no hardware, unlike XNA, where DefaultAdapter
        /// reports the system's default display adapter.
        /// </summary>
        public static GraphicsAdapter DefaultAdapter { get; } = new GraphicsAdapter();
    }

    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }

        event EventHandler<EventArgs> DeviceCreated;
        event EventHandler<EventArgs> DeviceDisposing;
        event EventHandler<EventArgs> DeviceReset;
        event EventHandler<EventArgs> DeviceResetting;
    }
}
