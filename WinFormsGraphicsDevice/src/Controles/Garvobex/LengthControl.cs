/*
 * Plots, for each hole, the error between a planning hole and its matching quality hole against
 * planned depth, in a panel that can be zoomed and dragged. ReceiveData, ReceiveData2 and
 * ReceiveData3 pair the two lists by HoleId and store in dataHoles a signed error and a colour for
 * each pair. They also compute the mean absolute error and the share of pairs within target,
 * repaint, and pass these figures to the BullEyeMWD owner. Panel1_Paint scales dataHoles into a
 * fixed plot frame. Mouse handlers move and resize panel1 inside the scrolling panel2, while three
 * BackgroundWorkers delay repaints and find the point under the cursor for a tooltip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using WinFormsGraphicsDevice.Controles.Garvobex;
using WinFormsGraphicsDevice.Controles.Import;
using System.Linq;
using WinFormsGraphicsDevice.MWD_api.Model;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    public partial class LengthControl : UserControl
    {
        /// <summary>
        /// True between MouseDown and MouseUp on panel1; it turns mouse moves into drags and blocks
        /// wheel zoom and tooltip lookups.
        /// </summary>
        private bool isClicked = false;
        /// <summary>
        /// Cursor position at mouse-down, in panel1 coordinates. It is not updated while dragging,
        /// because panel1 moves with the cursor and the cursor stays at this same panel1-relative
        /// point.
        /// </summary>
        private Point p;
        /// <summary>
        /// Latest cursor position over panel1, read by the tooltip hit test on a worker thread.
        /// </summary>
        private Point lastPosition;
        /// <summary>
        /// Set while panel1's size or location is being changed, so that any paint raised during
        /// that change returns at once.
        /// </summary>
        private bool avoidPaint;
        /// <summary>
        /// Time of the last pan, zoom or resize; backgroundWorker waits until 500 ms have passed
        /// since this moment.
        /// </summary>
        private DateTime lastUpdate = DateTime.Now;
        /// <summary>
        /// Delays repaints. While it is busy, Panel1_Paint draws only the frame and labels, and
        /// when it completes it repaints with the points.
        /// </summary>
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// Finds the data point under lastPosition and leaves its description in textTootlTip.
        /// </summary>
        private BackgroundWorker backToolTip = new BackgroundWorker();
        /// <summary>
        /// Waits for any running backToolTip scan to finish, then starts a new one, so that at most
        /// one scan runs and one waits however fast the mouse moves.
        /// </summary>
        private BackgroundWorker backToolTipControl = new BackgroundWorker();
        private ToolTip toolTip;
        /// <summary>
        /// Empty means no point lies under the cursor; the completion handler then hides the
        /// tooltip.
        /// </summary>
        private string textTootlTip = "";
        List<Hole> planning = new List<Hole>();
        List<Hole> quality = new List<Hole>();
        /// <summary>
        /// Item1 is the planning hole, Item2 its quality match, Item3 the point colour and Item4
        /// the signed error plotted on the y axis. Public, and replaced as a whole by each
        /// ReceiveData call.
        /// </summary>
        public List<Tuple<Hole, Hole, Color, double>> dataHoles = new List<Tuple<Hole, Hole, Color, double>>();
        private string selectedElevationLevel;
        private BullEyeMWD BullEyeMWD;
        private double averageError;
        private double inside;

        /// <summary>
        /// Only wires handlers. Nothing is drawn until a ReceiveData call fills dataHoles.
        /// </summary>
        public LengthControl(BullEyeMWD BullEyeMWD)
        {
            InitializeComponent();
            this.BullEyeMWD = BullEyeMWD;
            panel1.SizeChanged += Panel1_SizeChanged;
            panel1.Paint += Panel1_Paint;
            panel1.MouseWheel += Panel1_MouseWheel;
            panel1.MouseDown += Panel1_MouseDown;
            panel1.MouseUp += Panel1_MouseUp;
            panel1.MouseMove += Panel1_MouseMove;
            backgroundWorker.DoWork += BackgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            backToolTip.DoWork += BackToolTip_DoWork;
            backToolTip.RunWorkerCompleted += BackToolTip_RunWorkerCompleted;
            backToolTipControl.DoWork += BackToolTipControl_DoWork;
            backToolTipControl.RunWorkerCompleted += BackToolTipControl_RunWorkerCompleted;
        }

        /// <summary>
        /// Length mode. Each error is the quality hole's GetLength minus the planning hole's.
        /// </summary>
        public void ReceiveData(List<Hole> planning, List<Hole> quality)
        {
            this.planning = planning;
            this.quality = quality;

            dataHoles = new List<Tuple<Hole, Hole, Color, double>>();
            // Planning holes that have no quality hole with the same HoleId are dropped. If
            // quality holds duplicate ids, only the first is used.
            for (int i = 0; i < planning.Count; i++)
            {
                var q = quality.FirstOrDefault(x => x.HoleId == planning[i].HoleId);
                if (q != null)
                {
                    dataHoles.Add(new Tuple<Hole, Hole, Color, double>(planning[i], q, Color.White, 0));
                }
            }

            var temp = new List<Tuple<Hole, Hole, Color, double>>();
            Color c1 = Color.Red;
            Color c2 = Color.Blue;

            // Absolute length differences, whose minimum and maximum set the colour scale.
            // DefaultIfEmpty keeps Max and Min from throwing when no pairs matched.
            var vdif = dataHoles.Select(x => Math.Abs(x.Item1.GetLength() - x.Item2.GetLength())).ToList();
            var maxDif = vdif.DefaultIfEmpty(0).Max();
            var minDif = vdif.DefaultIfEmpty(0).Min();
            var target = BullEyeMWD.GetTarget();
            averageError = 0;
            inside = 0;
            int totalIn = 0;
            int totalOut = 0;
            dataHoles.ForEach(x =>
            {
                var difValue = Math.Abs(x.Item1.GetLength() - x.Item2.GetLength());
                myVector3D cc1 = new myVector3D(c1.R, c1.G, c1.B);
                myVector3D cc2 = new myVector3D(c2.R, c2.G, c2.B);
                // Places the difference between the smallest (0) and the largest (1). When all
                // differences are equal, the range is zero, so percent is 0 and every
                // out-of-target point is blue.
                var percent = maxDif > minDif ? (difValue - minDif) / (maxDif - minDif) : 0;
                var dif = cc1 - cc2;
                // Blends from blue at percent 0 to red at percent 1. For example, 0.5 gives
                // (127.5, 0, 127.5), which is cast to (127, 0, 127) below.
                var cbb = cc2 + percent * dif;
                // Differences at or under the target are drawn green and counted as inside,
                // whatever their place on the scale. These are the legend's Inside, Near (blue)
                // and Far (red) classes.
                if (difValue <= target)
                {
                    cbb = new myVector3D(0, 255, 0);
                    totalIn++;
                }
                else
                    totalOut++;
                // Stores the signed error as quality minus planning, so the sign is kept for
                // plotting while colour and average use the absolute value.
                temp.Add(new Tuple<Hole, Hole, Color, double>(x.Item1, x.Item2, Color.FromArgb(255, (int)cbb.X, (int)cbb.Y, (int)cbb.Z), x.Item2.GetLength() - x.Item1.GetLength()));
                averageError += Math.Abs(x.Item2.GetLength() - x.Item1.GetLength());
            });
            averageError = dataHoles.Count > 0 ? averageError / dataHoles.Count : 0;
            // Fraction of matched pairs within target, from 0 to 1. For example, 3 inside and 1
            // outside give 0.75.
            inside = dataHoles.Count > 0 ? totalIn / (totalIn + (double)totalOut) : 0;
            dataHoles = temp;
            panel1.Refresh();
            // The summary text is passed on only while the owner reports tab 1 as selected.
            if (this.BullEyeMWD.GetSelectedTab() == 1)
                this.BullEyeMWD.updateText(averageError, inside);
        }

        /// <summary>
        /// Elevation mode. It is used when plannedLevel parses as a number; otherwise it falls back
        /// to length mode. Each error is the planned level minus the quality hole's end-point Z.
        /// </summary>
        public void ReceiveData3(List<Hole> planning, List<Hole> quality, string plannedLevel)
        {
            // plannedLevel must both be non-empty and parse as a double; anything else falls back
            // to ReceiveData with the unfiltered lists.
            if (!string.IsNullOrEmpty(plannedLevel) && double.TryParse(plannedLevel, out double elevation))
            {
                selectedElevationLevel = plannedLevel;

                // 1) Filtrar planning
                planning = planning
                    .Where(p =>
                        p.EndPoint != null &&
                        !string.IsNullOrEmpty(p.EndPoint.IRPointZ) &&
                        p.EndPoint.IRPointZ == plannedLevel) // Comparación directa
                    .ToList();

                // 2) Filtrar quality: mantener solo los que estén en planning filtrado
                quality = quality
                    .Where(q => planning.Any(p => p.HoleId == q.HoleId))
                    .ToList();

                // The filtered lists are stored, so a later FullRefresh works on them, in length
                // mode.
                this.planning = planning;
                this.quality = quality;
                dataHoles = new List<Tuple<Hole, Hole, Color, double>>();

                for (int i = 0; i < planning.Count; i++)
                {
                    var q = quality.FirstOrDefault(x => x.HoleId == planning[i].HoleId);
                    if (q != null)
                    {
                        dataHoles.Add(new Tuple<Hole, Hole, Color, double>(planning[i], q, Color.White, 0));
                    }
                }

                var temp = new List<Tuple<Hole, Hole, Color, double>>();
                Color c1 = Color.Red;
                Color c2 = Color.Blue;

                foreach (var x in dataHoles)
                {
                    Console.WriteLine("1:" + x.Item1.EndPoint.IRPointZ + " vs " + elevation.ToString());
                    Console.WriteLine("2:" + x.Item2.EndPoint.IRPointZ + " vs " + elevation.ToString());
                }

                List<double> vdif;
                try
                {
                    // If any quality Z fails to parse, the method returns here. dataHoles keeps
                    // the white, zero-error pairs built above, and the statistics and panel stay
                    // as they were.
                    vdif = dataHoles
                        .Select(x => Math.Abs(double.Parse(x.Item2.EndPoint.IRPointZ) - elevation))
                        .ToList();
                }
                catch
                {
                    return;
                }

                var maxDif = vdif.DefaultIfEmpty(0).Max();
                var minDif = vdif.DefaultIfEmpty(0).Min();
                var target = BullEyeMWD.GetTarget();
                averageError = 0;
                inside = 0;
                int totalIn = 0;
                int totalOut = 0;
                dataHoles.ForEach(x =>
                {
                    try
                    {
                        // Parsed again per pair. Any pair that throws is left out of temp, and so
                        // also out of the average and the inside fraction, which are divided by
                        // temp.Count.
                        var difValue = Math.Abs(double.Parse(x.Item2.EndPoint.IRPointZ) - elevation);
                        myVector3D cc1 = new myVector3D(c1.R, c1.G, c1.B);
                        myVector3D cc2 = new myVector3D(c2.R, c2.G, c2.B);
                        var percent = maxDif > minDif ? (difValue - minDif) / (maxDif - minDif) : 0;
                        var dif = cc1 - cc2;
                        var cbb = cc2 + percent * dif;
                        if (difValue <= target)
                        {
                            cbb = new myVector3D(0, 255, 0);
                            totalIn++;
                        }
                        else
                            totalOut++;
                        // The signed error is the planned level minus the quality Z, so a quality
                        // end point below the planned level gives a positive value. The sign is
                        // the opposite of ReceiveData2's.
                        temp.Add(new Tuple<Hole, Hole, Color, double>(x.Item1, x.Item2, Color.FromArgb(255, (int)cbb.X, (int)cbb.Y, (int)cbb.Z), elevation - double.Parse(x.Item2.EndPoint.IRPointZ)));
                        averageError += Math.Abs(elevation - double.Parse(x.Item2.EndPoint.IRPointZ));
                    }
                    catch (Exception)
                    {

                    }
                });
                averageError = temp.Count > 0 ? averageError / temp.Count : 0;
                inside = temp.Count > 0 ? totalIn / (totalIn + (double)totalOut) : 0;
                dataHoles = temp;
                panel1.Refresh();
                // Like ReceiveData, this reports only when tab 1 is selected.
                if (this.BullEyeMWD.GetSelectedTab() == 1)
                    this.BullEyeMWD.updateText(averageError, inside);
            }
            else
                ReceiveData(planning, quality);
        }

        /// <summary>
        /// Same elevation filtering and pairing as ReceiveData3, with the error signed as the
        /// quality Z minus the planned level, and with reporting on tab 1 or tab 2.
        /// </summary>
        public void ReceiveData2(List<Hole> planning, List<Hole> quality, string plannedLevel)
        {
            if (!string.IsNullOrEmpty(plannedLevel) && double.TryParse(plannedLevel, out double elevation))
            {
                selectedElevationLevel = plannedLevel;

                // 1) Filtrar planning
                planning = planning
                    .Where(p =>
                        p.EndPoint != null &&
                        !string.IsNullOrEmpty(p.EndPoint.IRPointZ) &&
                        p.EndPoint.IRPointZ == plannedLevel) // Comparación directa
                    .ToList();

                // 2) Filtrar quality: mantener solo los que estén en planning filtrado
                quality = quality
                    .Where(q => planning.Any(p => p.HoleId == q.HoleId))
                    .ToList();

                this.planning = planning;
                this.quality = quality;
                dataHoles = new List<Tuple<Hole, Hole, Color, double>>();

                for (int i = 0; i < planning.Count; i++)
                {
                    var q = quality.FirstOrDefault(x => x.HoleId == planning[i].HoleId);
                    if (q != null)
                    {
                        dataHoles.Add(new Tuple<Hole, Hole, Color, double>(planning[i], q, Color.White, 0));
                    }
                }

                var temp = new List<Tuple<Hole, Hole, Color, double>>();
                Color c1 = Color.Red;
                Color c2 = Color.Blue;

                foreach (var x in dataHoles)
                {
                    Console.WriteLine("1:" + x.Item1.EndPoint.IRPointZ + " vs " + elevation.ToString());
                    Console.WriteLine("2:" + x.Item2.EndPoint.IRPointZ + " vs " + elevation.ToString());
                }

                List<double> vdif;
                try
                {
                    // If one quality Z cannot be parsed, the method returns without recomputing or
                    // repainting, leaving dataHoles as the white placeholder pairs.
                    vdif = dataHoles
                        .Select(x => Math.Abs(double.Parse(x.Item2.EndPoint.IRPointZ) - elevation))
                        .ToList();
                }
                catch
                {
                    return;
                }

                var maxDif = vdif.DefaultIfEmpty(0).Max();
                var minDif = vdif.DefaultIfEmpty(0).Min();
                var target = BullEyeMWD.GetTarget();
                averageError = 0;
                inside = 0;
                int totalIn = 0;
                int totalOut = 0;
                dataHoles.ForEach(x =>
                {
                    try
                    {
                        var difValue = Math.Abs(elevation - double.Parse(x.Item2.EndPoint.IRPointZ));
                        myVector3D cc1 = new myVector3D(c1.R, c1.G, c1.B);
                        myVector3D cc2 = new myVector3D(c2.R, c2.G, c2.B);
                        var percent = maxDif > minDif ? (difValue - minDif) / (maxDif - minDif) : 0;
                        var dif = cc1 - cc2;
                        var cbb = cc2 + percent * dif;
                        if (difValue <= target)
                        {
                            cbb = new myVector3D(0, 255, 0);
                            totalIn++;
                        }
                        else
                            totalOut++;
                        // Here the sign is quality Z minus planned level, so a quality end point
                        // above the level plots as positive.
                        temp.Add(new Tuple<Hole, Hole, Color, double>(x.Item1, x.Item2, Color.FromArgb(255, (int)cbb.X, (int)cbb.Y, (int)cbb.Z), double.Parse(x.Item2.EndPoint.IRPointZ) - elevation));
                        averageError += Math.Abs(double.Parse(x.Item2.EndPoint.IRPointZ) - elevation);
                    }
                    catch (Exception)
                    {

                    }
                });
                averageError = temp.Count > 0 ? averageError / temp.Count : 0;
                inside = temp.Count > 0 ? totalIn / (totalIn + (double)totalOut) : 0;
                dataHoles = temp;
                panel1.Refresh();
                // Unlike ReceiveData and ReceiveData3, the summary is also sent when tab 2 is
                // selected.
                if (this.BullEyeMWD.GetSelectedTab() == 1 || this.BullEyeMWD.GetSelectedTab() == 2)
                    this.BullEyeMWD.updateText(averageError, inside);
            }
            else
                ReceiveData(planning, quality);
        }

        /// <summary>
        /// Draws the frame, title and axis labels on every paint. Points, target lines, ticks and
        /// legend are drawn only while no redraw delay is pending and dataHoles is not empty.
        /// </summary>
        private void Panel1_Paint(object sender, PaintEventArgs e)
        {
            if (avoidPaint)
                return;
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            // The plot frame runs from 10%/8% to 95%/92% of panel1's size. At 554×422 that is
            // (55.4, 33.76) to (526.3, 388.24), with the centre at (290.85, 211).
            var l = new System.Drawing.PointF(panel1.Width * 0.1f, panel1.Height * 0.08f);
            var r = new System.Drawing.PointF(panel1.Width * 0.95f, panel1.Height * 0.92f);
            var center = new System.Drawing.PointF(panel1.Width * 0.525f, panel1.Height * 0.5f);
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
            System.Drawing.Pen penLine = new System.Drawing.Pen(System.Drawing.Color.Black, 1);
            System.Drawing.Pen penCenter = new System.Drawing.Pen(System.Drawing.Color.Red, 2);
            g.DrawRectangle(pen, l.X, l.Y, (r.X - l.X), (r.Y - l.Y));
            System.Drawing.Font font = new System.Drawing.Font("Arial", 10);
            var text = "Drilling Error vs. Planned Depth";
            System.Drawing.SizeF size = e.Graphics.MeasureString(text, font);
            g.DrawString(text, font, System.Drawing.Brushes.DarkGray, center.X - size.Width / 2, l.Y - 2 - size.Height);

            System.Drawing.Font fontAxs = new System.Drawing.Font("Arial", 8);
            text = "Planned Depth (m)";
            size = e.Graphics.MeasureString(text, font);
            g.DrawString(text, font, System.Drawing.Brushes.DarkGray, center.X - size.Width / 2, r.Y + 5 + fontAxs.GetHeight());
            // The red line at the vertical centre marks zero error.
            g.DrawLine(penCenter, l.X, center.Y, r.X, center.Y);
            System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
            strFormat.FormatFlags = System.Drawing.StringFormatFlags.DirectionVertical;
            text = "Drilling Error (m)";

            size = e.Graphics.MeasureString(text, font);

            // A sample tick label such as "-100.0" is measured so the rotated axis title can sit
            // to the left of the widest tick labels.
            var txt = string.Format("{0:0.0}", -100);
            var sfoo = e.Graphics.MeasureString(txt, fontAxs);

            // get the size
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle();
            rect.Height = (int)size.Height;
            rect.Width = (int)size.Width;
            rect.X = 0;
            rect.Y = 0;
            // setup a string to display

            string stringToDisplay = text;
            System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
            sf.Alignment = System.Drawing.StringAlignment.Center;
            rect.X = 0;
            rect.Y = 0;

            // Moves the origin left of the tick labels and down by half the title's length, so
            // that the -90° rotation runs the text upward, centred on the plot's vertical
            // midpoint.
            g.TranslateTransform(l.X - sfoo.Width - 3, center.Y + size.Width / 2);
            // Rotate the text and draw it to the graphics surface.
            g.RotateTransform(-90);
            g.DrawString(stringToDisplay, fontAxs, System.Drawing.Brushes.Black, rect, sf);
            // reset the transformation on the graphics surface


            g.ResetTransform();
            // The first condition makes pans and zooms show only the empty frame until 500 ms
            // after the last change. The second avoids Min and Max throwing on an empty list.
            if (!backgroundWorker.IsBusy && dataHoles.Count > 0)
            {
                SolidBrush colorSolid = new SolidBrush(BullEyeMWD.GetTargetColor());

                var t = BullEyeMWD.GetTarget();
                // Half a metre of padding on each side keeps the end points off the frame and
                // gives a non-zero range even when there is a single hole.
                var minX = dataHoles.Min(x => x.Item1.GetLength()) - 0.5;
                var maxX = dataHoles.Max(x => x.Item1.GetLength()) + 0.5;
                var miny = dataHoles.Min(x => x.Item4);
                var maxy = dataHoles.Max(x => x.Item4);
                // The y scale is symmetric about zero. The largest absolute error plus 0.2 maps to
                // half the frame height, so every point stays inside the frame.
                var maxAbsY = dataHoles.Max(x => Math.Abs(x.Item4)) + 0.2;
                // Positive values are drawn below the centre, because screen y grows downward. For
                // example, with maxAbsY 1.2 and a frame 354.48 high, t = 0.6 lands 88.62 px below
                // the centre.
                var y = (float)(center.Y + t / (maxAbsY * 2) * (r.Y - l.Y));

                g.DrawLine(new Pen(colorSolid, 2) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }, l.X, y, r.X, y);
                y = (float)(center.Y + (-t) / (maxAbsY * 2) * (r.Y - l.Y));
                g.DrawLine(new Pen(colorSolid, 2) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash }, l.X, y, r.X, y);

                // Each point is a 10 px circle centred on its data position, with a
                // half-transparent fill and an opaque outline in the pair's colour.
                dataHoles.ForEach(row =>
                {
                    var x = (float)(l.X + ((row.Item1.GetLength() - minX) / (maxX - minX)) * (r.X - l.X));
                    y = (float)(center.Y + row.Item4 / (maxAbsY * 2) * (r.Y - l.Y));
                    var cb = row.Item3;
                    colorSolid = new SolidBrush(Color.FromArgb(128, cb.R, cb.G, cb.B));
                    g.FillEllipse(colorSolid, x - 5, y - 5, 10, 10);
                    g.DrawEllipse(new Pen(cb, 1), x - 5, y - 5, 10, 10);
                });
                List<float> hd = dataHoles.Select(x => (float)x.Item1.GetLength()).ToList();
                var minh = hd.Min();
                // X ticks split the planned-length range into ten steps, giving eleven labels.
                // When all planned lengths are within 0.001 of each other, only one tick is drawn,
                // at the common length.
                var hsteep = (hd.Max() - minh) / 10f;
                for (int i = 0; i <= (Math.Abs(hsteep) < 0.001 ? 0 : 10); i++)
                {
                    var x = (float)(l.X + ((minh + hsteep * i - minX) / (maxX - minX)) * (r.X - l.X));
                    y = r.Y + 2;
                    g.DrawLine(penLine, x, r.Y, x, r.Y + 2);
                    txt = string.Format("{0:0.0}", (minh + hsteep * i));
                    size = e.Graphics.MeasureString(txt, fontAxs);
                    g.DrawString(txt, fontAxs, System.Drawing.Brushes.DarkGray, x - ((float)size.Width / 2), r.Y + 3);
                }
                txt = string.Format("{0:0.0}", (0));
                size = e.Graphics.MeasureString(txt, fontAxs);
                var xt = l.X - size.Width - 3;
                var yt = center.Y - size.Height / 2;
                g.DrawLine(penLine, l.X - 3, center.Y, l.X, center.Y);
                g.DrawString(txt, fontAxs, System.Drawing.Brushes.DarkGray, xt, yt);
                // Five y ticks on each side of zero, one maxAbsY/5 apart. The fifth one is at
                // ±maxAbsY, which maps exactly onto the top and bottom edges of the frame.
                hsteep = (float)maxAbsY / 5;
                for (int i = 1; i <= 5; i++)
                {
                    txt = string.Format("{0:0.0}", (i * hsteep));
                    size = e.Graphics.MeasureString(txt, fontAxs);
                    xt = l.X - size.Width - 3;
                    yt = (float)(center.Y + ((i * hsteep) / (maxAbsY * 2) * (r.Y - l.Y)));
                    g.DrawLine(penLine, l.X - 3, yt, l.X, yt);
                    g.DrawString(txt, fontAxs, System.Drawing.Brushes.DarkGray, xt, yt - (float)size.Height / 2);
                    txt = string.Format("{0:0.0}", (-i * hsteep));
                    size = e.Graphics.MeasureString(txt, fontAxs);
                    xt = l.X - size.Width - 3;
                    yt = (float)(center.Y + ((-i * hsteep) / (maxAbsY * 2) * (r.Y - l.Y)));
                    g.DrawLine(penLine, l.X - 3, yt, l.X, yt);
                    g.DrawString(txt, fontAxs, System.Drawing.Brushes.DarkGray, xt, yt - (float)size.Height / 2);
                }
                // Legend width: 23 px of gaps (5 before the first marker, 1 after each marker, 5
                // after each label), plus the three label widths, plus three markers each as wide
                // as the text is tall.
                float w = 23 + e.Graphics.MeasureString("Inside", fontAxs).Width + e.Graphics.MeasureString("Near", fontAxs).Width + e.Graphics.MeasureString("Far", fontAxs).Width + e.Graphics.MeasureString("Inside", fontAxs).Height * 3;
                // Box height is 1.5 text heights. The markers are h/1.5, i.e. one text height, and
                // are inset a quarter of a text height from the top.
                float h = e.Graphics.MeasureString("Inside", fontAxs).Height * 1.5f;
                xt = r.X - 5 - w;
                yt = l.Y + 5;
                g.DrawRectangle(penLine, xt, yt, w, h);
                xt += 5;
                yt += e.Graphics.MeasureString("Inside", fontAxs).Height * 0.25f;
                // These legend colours name the classes set in the ReceiveData methods: inside
                // target, small difference (blue end) and large difference (red end).
                g.FillEllipse(Brushes.Green, xt, yt, h / 1.5f, h / 1.5f);
                xt += 1 + h / 1.5f;
                g.DrawString("Inside", fontAxs, System.Drawing.Brushes.DarkGray, xt, yt);
                xt += 5 + e.Graphics.MeasureString("Inside", fontAxs).Width;
                g.FillEllipse(Brushes.Blue, xt, yt, h / 1.5f, h / 1.5f);
                xt += 1 + h / 1.5f;
                g.DrawString("Near", fontAxs, System.Drawing.Brushes.DarkGray, xt, yt);
                xt += 5 + e.Graphics.MeasureString("Near", fontAxs).Width;
                g.FillEllipse(Brushes.Red, xt, yt, h / 1.5f, h / 1.5f);
                xt += 1 + h / 1.5f;
                g.DrawString("Far", fontAxs, System.Drawing.Brushes.DarkGray, xt, yt);
                xt += 5 + e.Graphics.MeasureString("Far", fontAxs).Width;
            }
        }

        /// <summary>
        /// Runs on a worker thread. It repeats Panel1_Paint's geometry to map each pair to its
        /// pixel, then picks the point within 5 px of the cursor. When several are that close, the
        /// last one in dataHoles wins.
        /// </summary>
        private void BackToolTip_DoWork(object sender, DoWorkEventArgs e)
        {
            // No lookup while a drag is in progress; textTootlTip stays empty, so the tooltip is
            // hidden.
            if (isClicked)
                return;
            var l = new System.Drawing.PointF(panel1.Width * 0.1f, panel1.Height * 0.08f);
            var r = new System.Drawing.PointF(panel1.Width * 0.95f, panel1.Height * 0.92f);
            var center = new System.Drawing.PointF(panel1.Width * 0.525f, panel1.Height * 0.5f);

            var t = BullEyeMWD.GetTarget();
            // With an empty dataHoles, Min throws. BackgroundWorker catches the exception, the
            // text stays empty, and the completion handler hides the tooltip.
            var minX = dataHoles.Min(x => x.Item1.GetLength()) - 0.5;
            var maxX = dataHoles.Max(x => x.Item1.GetLength()) + 0.5;
            var miny = dataHoles.Min(x => x.Item4);
            var maxy = dataHoles.Max(x => x.Item4);
            var maxAbsY = dataHoles.Max(x => Math.Abs(x.Item4)) + 0.2;
            dataHoles.ForEach(row =>
            {
                var x = (float)(l.X + ((row.Item1.GetLength() - minX) / (maxX - minX)) * (r.X - l.X));
                var y = (float)(center.Y + row.Item4 / (maxAbsY * 2) * (r.Y - l.Y));
                Microsoft.Xna.Framework.Vector2 mousePosition = new Microsoft.Xna.Framework.Vector2(x, y);
                Microsoft.Xna.Framework.Vector2 p = new Microsoft.Xna.Framework.Vector2(lastPosition.X, lastPosition.Y);
                if (Microsoft.Xna.Framework.Vector2.Distance(mousePosition, p) <= 5)
                {
                    // The tooltip always reports length values (quality GetLength minus planning
                    // GetLength), even when the plotted error came from an elevation mode.
                    textTootlTip = "Hole: " + row.Item1.HoleId + "\nPlanned depth: " + string.Format("{0:0.00}", row.Item1.GetLength()) + "m\nDrilled depth: " + string.Format("{0:0.00}", row.Item2.GetLength()) + "m\n" +
                        "Difference (Qual - Plan): " + string.Format("{0:0.00}", row.Item2.GetLength() - row.Item1.GetLength()) + "m";
                }
            });
        }

        /// <summary>
        /// Runs on the UI thread. A new text is shown only when the tooltip is inactive, so moving
        /// from one point straight to another keeps the first text until the cursor leaves all
        /// points.
        /// </summary>
        private void BackToolTip_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (textTootlTip != "")
            {
                if (toolTip == null)
                    toolTip = new ToolTip();
                if (!toolTip.Active)
                {
                    toolTip.Active = true;
                    toolTip.SetToolTip(this.panel1, textTootlTip);
                    // Shown 5 px to the right of the cursor.
                    toolTip.Show(textTootlTip, panel1, lastPosition.X + 5, lastPosition.Y);
                }
            }
            else
                if (toolTip != null)
                toolTip.Active = false;
        }

        /// <summary>
        /// Busy-waits on a worker thread until the current scan ends, so a new scan never has to
        /// wait on the UI thread.
        /// </summary>
        private void BackToolTipControl_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            { }
            while (backToolTip.IsBusy);
        }
        private void BackToolTipControl_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Checked again because the scan may have been restarted in the meantime. The text is
            // cleared first so that a scan that finds no point hides the tooltip.
            if (!backToolTip.IsBusy)
            {
                textTootlTip = "";
                backToolTip.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Spins until 500 ms have passed since lastUpdate. Each pan, zoom or resize pushes
        /// lastUpdate forward, so the wait lasts until the input has been quiet for half a second.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            { }
            while ((DateTime.Now - lastUpdate).TotalMilliseconds < 500);
        }
        /// <summary>
        /// The worker is no longer busy at this point, so this repaint draws the points again.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panel1.Refresh();
        }

        /// <summary>
        /// Every move starts a tooltip lookup. Only a held button on a zoomed-in panel moves
        /// panel1.
        /// </summary>
        private void Panel1_MouseMove(object sender, MouseEventArgs e)
        {
            lastPosition.X = e.X;
            lastPosition.Y = e.Y;
            if (!backToolTipControl.IsBusy)
            {
                backToolTipControl.RunWorkerAsync();
            }
            if (!isClicked)
                return;
            // At zoom 1, panel1 exactly fills panel2, so there is nothing to move.
            if (panel1.Size.Width == panel2.Size.Width && panel1.Size.Height == panel2.Size.Height)
                return; // no movement in zoom == 1
            var dx = e.X - p.X;
            var dy = e.Y - p.Y;
            // A horizontal step is rejected when it would push panel1 wholly off the left of
            // panel2 or put its left edge past panel2's right edge. The vertical check below works
            // the same way.
            if (panel1.Location.X + dx + panel1.Size.Width < 0 || panel1.Location.X + dx > panel2.Size.Width)
                dx = 0;
            if (panel1.Location.Y + dy + panel1.Size.Height < 0 || panel1.Location.Y + dy > panel2.Size.Height)
                dy = 0;
            if (dx == 0 && dy == 0)
                return;
            // Setting Location can raise a paint at a half-moved position; this flag suppresses
            // it, and the delayed repaint redraws afterwards.
            avoidPaint = true;
            panel1.Location = new Point(panel1.Location.X + dx, panel1.Location.Y + dy);
            avoidPaint = false;

            lastUpdate = DateTime.Now;
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync();
            }
        }

        private void Panel1_MouseUp(object sender, MouseEventArgs e)
        {
            isClicked = false;
        }

        private void Panel1_MouseDown(object sender, MouseEventArgs e)
        {
            isClicked = true;
            p = new Point(e.X, e.Y);
        }

        /// <summary>
        /// Each notch changes both width and height by 40 px and moves the panel by 20 px, so the
        /// zoom grows or shrinks around the panel's centre. Ignored while dragging.
        /// </summary>
        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            if (isClicked)
                return;
            int delta = 40;
            avoidPaint = true;
            bool dontDoNothing = false;

            // Set when nothing changed (zooming out at original size, or zooming in at the limit),
            // so no redraw delay or repaint is started.
            if (panel1.Size.Width == panel2.Size.Width && panel1.Size.Height == panel2.Size.Height && e.Delta < 0)
                dontDoNothing = true; // nothing to do if is original size and want to zoom out

            if (e.Delta > 0)
            {
                // Zoom in is capped below five times panel2's width. With panel2 at 554, a width
                // of 2730 can still grow to 2770? No: 2770 is not below 2770, so growth stops at
                // 2730.
                if (panel1.Size.Width + delta < 5 * panel2.Size.Width)
                {
                    panel1.Size = new Size(panel1.Size.Width + delta, panel1.Size.Height + delta);
                    panel1.Location = new Point(panel1.Location.X - delta / 2, panel1.Location.Y - delta / 2);
                }
                else dontDoNothing = true;
            }
            else
            {
                if (panel1.Size.Width - delta > panel2.Size.Width)
                {
                    panel1.Size = new Size(panel1.Size.Width - delta, panel1.Size.Height - delta);
                    panel1.Location = new Point(panel1.Location.X + delta / 2, panel1.Location.Y + delta / 2);
                }
                else
                {
                    // Snaps back to exactly panel2's size at the origin instead of going below it.
                    // For example, 574 − 40 = 534 is not above 554, so the width becomes 554.
                    panel1.Size = panel2.Size;
                    panel1.Location = new Point(0, 0);
                }
            }

            // Cleared only after the size change. The synchronous Refresh in Panel1_SizeChanged
            // was suppressed, so the Refresh below is the one that paints.
            avoidPaint = false;

            lastUpdate = DateTime.Now;
            if (toolTip != null)
                toolTip.Active = false;
            if (!dontDoNothing)
            {
                if (!backgroundWorker.IsBusy)
                {
                    backgroundWorker.RunWorkerAsync();
                }
                panel1.Refresh();
            }
            // The owner is told of every wheel event, even when the zoom did not change.
            BullEyeMWD.updateZoom();
        }

        /// <summary>
        /// Also fires when panel2 resizes, since panel1 is anchored to all four of its sides. This
        /// restarts the repaint delay.
        /// </summary>
        private void Panel1_SizeChanged(object sender, EventArgs e)
        {
            lastUpdate = DateTime.Now;
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync();
            }
            panel1.Refresh();
        }

        public void RefreshPanel()
        {
            panel1.Refresh();
        }
        /// <summary>
        /// Recomputes in length mode from the stored lists, which after ReceiveData2 or
        /// ReceiveData3 are the level-filtered ones.
        /// </summary>
        public void FullRefresh()
        {
            ReceiveData(planning, quality);
        }
        /// <summary>
        /// Current zoom factor of panel1 relative to the visible area. For example, 1108 / 554
        /// gives 2.
        /// </summary>
        public float GetProportion()
        {
            return panel1.Width / (float)panel2.Width;
        }
    }
}
