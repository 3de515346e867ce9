using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Small window beside the 3D view with the colour bands of the map on screen: one row per
    /// band, a swatch blending color1 into color2 ("R.G.B" text) and the band's range br1 - br2.
    /// HeatMap passes its bands; the detonating-time relief (Main) shows the palette saved under
    /// "reliefAuxJson", or, where none or an empty one is saved, the built-in ramp that
    /// MapColorsDetonatingTimeByIsoline colours with (0 to 75).
    /// </summary>
    public class LegendRelief : Form
    {
        private readonly Main Main;
        private readonly List<reliefAux> bands;
        private const int RowHeight = 22;
        private static readonly double[] rampLimits = { 0, 2.5, 5, 7.5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 60, 75 };
        private static readonly string[] rampColors = { "255.0.0", "255.0.90", "255.0.180", "245.0.255", "125.0.255", "13.0.255", "0.96.255", "0.186.255", "0.255.186", "0.255.84", "36.255.0", "138.255.0", "228.255.0", "255.156.0", "0.0.0" };

        public LegendRelief(Main Main) : this(Main, storedReliefBands())
        {
        }

        public LegendRelief(Main Main, List<reliefAux> bands)
        {
            this.Main = Main;
            this.bands = bands ?? new List<reliefAux>();
            Text = "Legend";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;
            ClientSize = new Size(190, Math.Max(1, this.bands.Count) * RowHeight + 10);
            DoubleBuffered = true;
        }

        private static List<reliefAux> storedReliefBands()
        {
            DatabaseDefaultConfiguration stored = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == "reliefAuxJson");
            List<reliefAux> bands = stored == null ? null : JsonConvert.DeserializeObject<List<reliefAux>>(stored.stringValue);
            return bands != null && bands.Count > 0 ? bands : Enumerable.Range(0, rampLimits.Length - 1).Select(i => new reliefAux { br1 = rampLimits[i], br2 = rampLimits[i + 1], color1 = rampColors[i], color2 = rampColors[i + 1] }).ToList();
        }

        private static Color toColor(string rgb)
        {
            string[] parts = rgb.Split('.');
            return Color.FromArgb(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < bands.Count; i++)
            {
                Rectangle swatch = new Rectangle(8, 5 + i * RowHeight, 50, RowHeight - 4);
                using (LinearGradientBrush brush = new LinearGradientBrush(swatch, toColor(bands[i].color1), toColor(bands[i].color2), LinearGradientMode.Horizontal))
                {
                    e.Graphics.FillRectangle(brush, swatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                e.Graphics.DrawString(string.Format("{0:0.##} - {1:0.##}", bands[i].br1, bands[i].br2), Font, Brushes.Black, 66, swatch.Top + 2);
            }
        }
    }
}
