// Stands in for Microsoft XNA Framework 4.0: Microsoft.Xna.Framework.Graphics.SpriteFont.
// The compiled font (.xnb) is not available: text is measured with System.Drawing in Arial at the
// font's size in points (pixels at 96 dpi, as the XNA content pipeline renders it). Its characters
// are those of XNA's default sprite font description (32 to 126).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    public sealed class SpriteFont
    {
        private static readonly Bitmap measureSurface = new Bitmap(1, 1);
        private static readonly System.Drawing.Graphics measureGraphics = System.Drawing.Graphics.FromImage(measureSurface);
        private readonly Font font;
        private readonly int lineSpacing;

        internal SpriteFont(float size)
        {
            font = new Font("Arial", size * 96f / 72f, GraphicsUnit.Pixel);
            lineSpacing = (int)Math.Ceiling(font.GetHeight(96f));
        }

        public ReadOnlyCollection<char> Characters { get; } = new ReadOnlyCollection<char>(Enumerable.Range(32, 95).Select(c => (char)c).ToList());

        public Vector2 MeasureString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return Vector2.Zero;
            string[] lines = text.Replace("\r", "").Split('\n');
            float width = 0f;
            lock (measureGraphics)
            {
                foreach (string line in lines)
                {
                    float lineWidth = line.Length == 0 ? 0f : measureGraphics.MeasureString(line, font, PointF.Empty, StringFormat.GenericTypographic).Width;
                    width = Math.Max(width, lineWidth);
                }
            }
            return new Vector2(width, lines.Length * lineSpacing);
        }
    }
}
