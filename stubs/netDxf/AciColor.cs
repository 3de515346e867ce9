// Stands in for netDxf.AciColor of the netDxf library, which no registry serves: an AutoCAD
// Color Index, picked as the palette entry nearest to a given RGB colour.
using System;

namespace netDxf
{
    public class AciColor
    {
        private static readonly System.Drawing.Color[] palette = BuildPalette();

        public short Index { get; }
        public byte R => palette[Index].R;
        public byte G => palette[Index].G;
        public byte B => palette[Index].B;

        public AciColor(short index)
        {
            if (index < 0 || index > 256) throw new ArgumentOutOfRangeException(nameof(index));
            Index = index;
        }

        /// <summary>
        /// Only the nearest index is kept, so R, G and B later give the palette entry's values.
        /// netDxf's AciColor keeps the exact RGB as a true colour beside the index.
        /// </summary>
        public AciColor(System.Drawing.Color color)
        {
            int best = 7; int bestDistance = int.MaxValue;
            for (int i = 1; i < 256; i++)
            {
                int dr = palette[i].R - color.R, dg = palette[i].G - color.G, db = palette[i].B - color.B;
                int d = dr * dr + dg * dg + db * db;
                if (d < bestDistance) { bestDistance = d; best = i; }
            }
            Index = (short)best;
        }

        public static AciColor ByLayer => new AciColor(256);

        public System.Drawing.Color ToColor() => Index > 0 && Index < 256 ? palette[Index] : System.Drawing.Color.White;

        // Indexes 1-9 are the named colours; 10-249 run through 24 hues, each in ten shades
        // (five brightnesses, full and half saturation); 250-255 are greys.
        private static System.Drawing.Color[] BuildPalette()
        {
            var p = new System.Drawing.Color[256];
            p[0] = System.Drawing.Color.Black;
            int[][] named = { new[] { 255, 0, 0 }, new[] { 255, 255, 0 }, new[] { 0, 255, 0 }, new[] { 0, 255, 255 }, new[] { 0, 0, 255 }, new[] { 255, 0, 255 }, new[] { 255, 255, 255 }, new[] { 128, 128, 128 }, new[] { 192, 192, 192 } };
            for (int i = 0; i < 9; i++) p[i + 1] = System.Drawing.Color.FromArgb(named[i][0], named[i][1], named[i][2]);
            double[] value = { 1.0, 0.8, 0.6, 0.5, 0.3 };
            for (int i = 10; i < 250; i++)
            {
                double hue = (i / 10 - 1) * 15.0;
                int shade = i % 10;
                double v = value[shade / 2], s = shade % 2 == 0 ? 1.0 : 0.5;
                p[i] = FromHsv(hue, s, v);
            }
            int[] greys = { 51, 91, 132, 173, 214, 255 };
            for (int i = 0; i < 6; i++) p[250 + i] = System.Drawing.Color.FromArgb(greys[i], greys[i], greys[i]);
            return p;
        }

        private static System.Drawing.Color FromHsv(double hue, double s, double v)
        {
            double c = v * s, x = c * (1 - Math.Abs(hue / 60 % 2 - 1)), m = v - c;
            double r, g, b;
            if (hue < 60) { r = c; g = x; b = 0; }
            else if (hue < 120) { r = x; g = c; b = 0; }
            else if (hue < 180) { r = 0; g = c; b = x; }
            else if (hue < 240) { r = 0; g = x; b = c; }
            else if (hue < 300) { r = x; g = 0; b = c; }
            else { r = c; g = 0; b = x; }
            return System.Drawing.Color.FromArgb((int)Math.Round((r + m) * 255), (int)Math.Round((g + m) * 255), (int)Math.Round((b + m) * 255));
        }
    }
}
