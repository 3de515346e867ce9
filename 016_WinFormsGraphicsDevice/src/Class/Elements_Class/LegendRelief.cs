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
    /// HeatMap passes its bands; the detonating-time relief (Main) reads the palette saved under
    /// "reliefAuxJson".
    /// </summary>
    public class LegendRelief : Form
    {
        private readonly Main Main;
        private readonly List<reliefAux> bands;
        private const int RowHeight = 22;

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
            return stored == null ? new List<reliefAux>() : JsonConvert.DeserializeObject<List<reliefAux>>(stored.stringValue) ?? new List<reliefAux>();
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
