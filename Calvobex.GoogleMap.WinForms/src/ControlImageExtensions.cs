/*
 * Returns the image ScreenCapture.CaptureWindow produces for the control's window handle.
 */
using System.Drawing;
using System.Windows.Forms;

internal static class ControlImageExtensions
{
    internal static Image CaptureImage(this Control control)
    {
        return ScreenCapture.CaptureWindow(control.Handle);
    }
}
