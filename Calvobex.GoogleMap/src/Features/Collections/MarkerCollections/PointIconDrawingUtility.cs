using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.DisplaySettings;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>
    /// Draws the image of a pin the page shows (ball, bubble, foam pins and icons): a disc in the
    /// settings' fill colour with the pin's text in the text colour, saved as PNG in the render
    /// folder. Written from the pin collections, its callers.
    /// </summary>
    internal static class PointIconDrawingUtility
    {
        private const int Size = 32;

        internal static string GetIconPath(DrawableMarkerDisplaySettings settings, string renderDirectory, string text)
        {
            Directory.CreateDirectory(renderDirectory);
            var fill = settings.FillColor;
            var textColor = settings.TextColor;
            var name = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}_{4:X2}{5:X2}{6:X2}{7:X2}_{8:X8}.png",
                fill.A, fill.R, fill.G, fill.B, textColor.A, textColor.R, textColor.G, textColor.B,
                (text ?? string.Empty).GetHashCode());
            var path = Path.Combine(renderDirectory, name);
            if (File.Exists(path))
                return path;
            using (var bitmap = new Bitmap(Size, Size))
            using (var graphics = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(ToColor(fill)))
            using (var textBrush = new SolidBrush(ToColor(textColor)))
            using (var font = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                graphics.Clear(Color.Transparent);
                graphics.FillEllipse(brush, 1, 1, Size - 2, Size - 2);
                graphics.DrawString(text ?? string.Empty, font, textBrush, new RectangleF(0, 0, Size, Size), format);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// The file's address as the page loads it (file:///...).
        /// </summary>
        internal static string ToIconUri(string path)
        {
            return new Uri(path).AbsoluteUri;
        }

        private static Color ToColor(CalvobexColor color)
        {
            return Color.FromArgb(color.A, color.R, color.G, color.B);
        }
    }
}
