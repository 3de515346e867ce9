/*
 * Measures the time between WPF render callbacks and prints the average frame time and FPS to the
 * console every 100 frames, then resets the totals.
 */
using System;

namespace WpfApp.Util.Monitoring
{
    using System;
    using System.Windows.Media;
    using System.Diagnostics;

    public class FrameTimer
    {
        private Stopwatch _stopwatch;
        private long _frameCount = 0;
        private double _totalFrameTime = 0;
        private int _reportingInterval = 100;

        public FrameTimer()
        {
            _stopwatch = new Stopwatch();
            // Rendering is a static event, so the instance stays referenced and keeps reporting
            // until Stop unhooks it.
            CompositionTarget.Rendering += OnRendering;
            _stopwatch.Start();
        }

        private void OnRendering(object sender, EventArgs e)
        {
            _stopwatch.Stop();

            _totalFrameTime += _stopwatch.Elapsed.TotalMilliseconds;
            _frameCount++;

            // Example: 100 frames totalling 1667 ms give an average of 16.67 ms, printed as 17 ms,
            // and 59.99 FPS, printed as 60.
            if (_frameCount % _reportingInterval == 0)
            {
                double averageFrameTime = _totalFrameTime / _frameCount;
                double averageFps = 1000.0 / averageFrameTime;

                int roundedFrameTime = (int)Math.Round(averageFrameTime);
                int roundedFps = (int)Math.Round(averageFps);

                Console.WriteLine($"Average Frame Time: {roundedFrameTime} ms");
                Console.WriteLine($"Average FPS: {roundedFps}");

                _totalFrameTime = 0;
                _frameCount = 0;
            }

            // Restarting here makes each sample the span between two consecutive callbacks.
            _stopwatch.Restart();
        }

        public void Stop()
        {
            CompositionTarget.Rendering -= OnRendering;
            _stopwatch.Stop();
        }
    }


}
