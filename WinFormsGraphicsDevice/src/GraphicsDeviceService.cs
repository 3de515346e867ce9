/*
 * Keeps one XNA GraphicsDevice that all controls share, counted by a static reference count.
 * AddRef builds the device for the first caller's window and size and hands every caller the same
 * instance. Release lowers the count and disposes the device when it reaches zero. ResetDevice
 * only ever grows the back buffer, so one buffer big enough for the largest control serves them
 * all. The events let listeners act before disposal and around a reset.
 */
using System;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Creates and manages the one GraphicsDevice that all the XNA controls share. The device is
    /// made for the window of the first control, and released when the last control is disposed.
    /// </summary>
    class GraphicsDeviceService : IGraphicsDeviceService
    {
        /// <summary>
        /// Shared by every caller and assigned only when the count goes from 0 to 1.
        /// </summary>
        static GraphicsDeviceService singletonInstance;
        /// <summary>
        /// Counts AddRef calls not yet matched by Release. It is changed only through Interlocked,
        /// so concurrent increments and decrements are not lost.
        /// </summary>
        static int referenceCount;

        GraphicsDevice graphicsDevice;
        PresentationParameters parameters;

        GraphicsDeviceService(IntPtr windowHandle, int width, int height)
        {
            parameters = new PresentationParameters();

            // A control can be 0 pixels wide or high during layout. Math.Max keeps the back buffer
            // at least 1x1, so a width of 0 becomes 1.
            parameters.BackBufferWidth = Math.Max(width, 1);
            parameters.BackBufferHeight = Math.Max(height, 1);
            parameters.BackBufferFormat = SurfaceFormat.Color;
            parameters.DepthStencilFormat = DepthFormat.Depth24;
            parameters.DeviceWindowHandle = windowHandle;
            // Immediate presentation shows frames without waiting for the vertical retrace.
            parameters.PresentationInterval = PresentInterval.Immediate;
            parameters.IsFullScreen = false;

            graphicsDevice = new GraphicsDevice(GraphicsAdapter.DefaultAdapter, GraphicsProfile.HiDef, parameters);
        }

        public static GraphicsDeviceService AddRef(IntPtr windowHandle, int width, int height)
        {
            // Only the call that moves the count from 0 to 1 builds the device. Later callers get
            // the existing instance and their size is ignored, which is why ResetDevice has to
            // grow the buffer for them.
            if (Interlocked.Increment(ref referenceCount) == 1)
                singletonInstance = new GraphicsDeviceService(windowHandle, width, height);

            return singletonInstance;
        }

        public void Release(bool disposing)
        {
            // Only the last Release acts. With disposing false, the event and Dispose are skipped
            // and only the reference is dropped.
            if (Interlocked.Decrement(ref referenceCount) == 0)
            {
                if (disposing)
                {
                    DeviceDisposing?.Invoke(this, EventArgs.Empty);
                    graphicsDevice.Dispose();
                }

                graphicsDevice = null;
            }
        }

        /// <summary>
        /// Grows the back buffer when a control is bigger than the device's.
        /// </summary>
        public void ResetDevice(int width, int height)
        {
            DeviceResetting?.Invoke(this, EventArgs.Empty);

            // Each side keeps the larger of the current and requested size, so the buffer never
            // shrinks: 800x600 reset with 640x900 becomes 800x900.
            parameters.BackBufferWidth = Math.Max(parameters.BackBufferWidth, width);
            parameters.BackBufferHeight = Math.Max(parameters.BackBufferHeight, height);

            graphicsDevice.Reset(parameters);

            DeviceReset?.Invoke(this, EventArgs.Empty);
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        public event EventHandler<EventArgs> DeviceCreated;
        public event EventHandler<EventArgs> DeviceDisposing;
        public event EventHandler<EventArgs> DeviceReset;
        public event EventHandler<EventArgs> DeviceResetting;
    }
}
