using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.Utilities
{
    /// <summary>
    /// Small helpers shared by the MWD views: an information popup and a set of distinct colours.
    /// </summary>
    public static class CommonUtils
    {
        public static void ShowPopup2(string title, string message)
        {
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns count colours whose hues are spread evenly around the colour wheel.
        /// </summary>
        public static List<Color> GenerateColors(int count)
        {
            List<Color> colors = new List<Color>();
            for (int i = 0; i < count; i++)
            {
                double hue = 360.0 * i / count;
                int sector = (int)(hue / 60) % 6;
                double f = hue / 60 - (int)(hue / 60);
                int rising = (int)(255 * f), falling = (int)(255 * (1 - f));
                switch (sector)
                {
                    case 0: colors.Add(Color.FromArgb(255, rising, 0)); break;
                    case 1: colors.Add(Color.FromArgb(falling, 255, 0)); break;
                    case 2: colors.Add(Color.FromArgb(0, 255, rising)); break;
                    case 3: colors.Add(Color.FromArgb(0, falling, 255)); break;
                    case 4: colors.Add(Color.FromArgb(rising, 0, 255)); break;
                    default: colors.Add(Color.FromArgb(255, 0, falling)); break;
                }
            }
            return colors;
        }
    }
}
