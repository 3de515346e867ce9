using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.MWD_api.Model;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    /// <summary>
    /// Drill plan against drilled holes (IREDES plan and quality, paired by HoleId), in three
    /// tabs: 0 the collar deviations as a bull's eye around the planned collar, 1 the length
    /// differences and 2 the length differences of the holes planned to one bottom level (both
    /// drawn by LengthControl). The target tolerance (m) and its colour are kept in the json
    /// table under the name given to LoadStatus.
    /// </summary>
    public class BullEyeMWD : UserControl
    {
        private class Status
        {
            public double target = 0.5;
            public int targetColor = Color.LimeGreen.ToArgb();
        }

        private List<Hole> planning = new List<Hole>();
        private List<Hole> quality = new List<Hole>();
        private string configName;
        private bool loading;
        private TabControl tabControl;
        private TabPage tabPageCollar;
        private TabPage tabPageLength;
        private TabPage tabPageLevel;
        private Panel panelBullEye;
        private LengthControl lengthControl;
        private LengthControl lengthControlLevel;
        private ComboBox comboBoxLevel;
        private Label labelTarget;
        private DevComponents.Editors.DoubleInput doubleInputTarget;
        private DevComponents.DotNetBar.ColorPickerButton colorPickerTarget;
        private Label labelAverage;
        private Label labelInside;
        private Label labelZoom;

        public BullEyeMWD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the plan and quality holes among the given ones (all of them when none of the
        /// given is a plan or quality hole) and shows them.
        /// </summary>
        public void ReceiveHoles(List<Borehole> holes)
        {
            var model = Main.GetInstance().IRedesControlViewModel;
            var plan = holes.Where(x => model.HolesPlan.Contains(x)).ToList();
            var qual = holes.Where(x => model.HolesQuality.Contains(x)).ToList();
            if (plan.Count == 0) plan = model.HolesPlan.ToList();
            if (qual.Count == 0) qual = model.HolesQuality.ToList();
            planning = plan.Where(x => x.GarvobexHoleData != null).Select(x => x.GarvobexHoleData).ToList();
            quality = qual.Where(x => x.GarvobexHoleData != null).Select(x => x.GarvobexHoleData).ToList();
            comboBoxLevel.Items.Clear();
            comboBoxLevel.Items.AddRange(planning.Where(x => x.EndPoint != null && !string.IsNullOrEmpty(x.EndPoint.IRPointZ))
                .Select(x => x.EndPoint.IRPointZ).Distinct().OrderBy(x => x).Select(x => (object)x).ToArray());
            showSelectedTab();
        }

        public void LoadStatus(string configName)
        {
            this.configName = configName;
            Status status = new Status();
            try
            {
                var stored = DatabaseExtraction.getAllJson().FirstOrDefault(x => x.configName == configName);
                if (stored != null)
                {
                    status = JsonConvert.DeserializeObject<Status>(stored.stringValue) ?? status;
                }
            }
            catch { }
            loading = true;
            doubleInputTarget.Value = status.target;
            colorPickerTarget.SelectedColor = Color.FromArgb(status.targetColor);
            loading = false;
            showSelectedTab();
        }

        private void saveStatus()
        {
            if (loading || configName == null)
            {
                return;
            }
            DatabaseUpdate.updateJson(configName, JsonConvert.SerializeObject(new Status { target = GetTarget(), targetColor = GetTargetColor().ToArgb() }));
        }

        /// <summary>Tolerance in metres: a hole within it is inside the target.</summary>
        public double GetTarget()
        {
            return doubleInputTarget.Value;
        }

        public Color GetTargetColor()
        {
            return colorPickerTarget.SelectedColor;
        }

        public int GetSelectedTab()
        {
            return tabControl.SelectedIndex;
        }

        /// <summary>Shows the mean absolute error (m) and the share of holes inside the target.</summary>
        public void updateText(double averageError, double inside)
        {
            labelAverage.Text = String.Format("Average error: {0:0.000} m", averageError);
            labelInside.Text = String.Format("Inside target: {0:0.0} %", inside * 100);
        }

        public void updateZoom()
        {
            LengthControl shown = tabControl.SelectedIndex == 2 ? lengthControlLevel : lengthControl;
            labelZoom.Text = String.Format("Zoom: {0:0} %", shown.GetProportion() * 100);
        }

        /// <summary>Pairs of planned and drilled collars, with the plan distance between them.</summary>
        private List<Tuple<Hole, Hole, double, double>> collarDeviations()
        {
            var pairs = new List<Tuple<Hole, Hole, double, double>>();
            foreach (Hole plan in planning)
            {
                Hole drilled = quality.FirstOrDefault(x => x.HoleId == plan.HoleId);
                if (drilled == null || plan.StartPoint == null || drilled.StartPoint == null)
                {
                    continue;
                }
                try
                {
                    double dx = MWD_api.Utils.Utilities.StringToDouble(drilled.StartPoint.IRPointX) - MWD_api.Utils.Utilities.StringToDouble(plan.StartPoint.IRPointX);
                    double dy = MWD_api.Utils.Utilities.StringToDouble(drilled.StartPoint.IRPointY) - MWD_api.Utils.Utilities.StringToDouble(plan.StartPoint.IRPointY);
                    pairs.Add(new Tuple<Hole, Hole, double, double>(plan, drilled, dx, dy));
                }
                catch (ArgumentException) { }
            }
            return pairs;
        }

        private void showSelectedTab()
        {
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    var pairs = collarDeviations();
                    if (pairs.Count > 0)
                    {
                        var distances = pairs.Select(x => Math.Sqrt(x.Item3 * x.Item3 + x.Item4 * x.Item4)).ToList();
                        updateText(distances.Average(), distances.Count(x => x <= GetTarget()) / (double)distances.Count);
                    }
                    panelBullEye.Invalidate();
                    break;
                case 1:
                    if (planning.Count > 0 && quality.Count > 0)
                    {
                        lengthControl.ReceiveData(planning, quality);
                    }
                    break;
                case 2:
                    if (planning.Count > 0 && quality.Count > 0 && comboBoxLevel.SelectedItem != null)
                    {
                        lengthControlLevel.ReceiveData2(planning, quality, (string)comboBoxLevel.SelectedItem);
                    }
                    break;
            }
        }

        private void panelBullEye_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.White);
            var pairs = collarDeviations();
            float cx = panelBullEye.Width / 2f, cy = panelBullEye.Height / 2f;
            double target = Math.Max(GetTarget(), 0.001);
            double reach = Math.Max(target * 3, pairs.Count == 0 ? 0 : pairs.Max(x => Math.Max(Math.Abs(x.Item3), Math.Abs(x.Item4))) * 1.1);
            float scale = (float)(Math.Min(cx, cy) / reach);
            using (Font font = new Font("Arial", 8))
            {
                for (int ring = 3; ring >= 1; ring--)
                {
                    float r = (float)(target * ring * scale);
                    using (SolidBrush fill = new SolidBrush(ring == 1 ? Color.FromArgb(60, GetTargetColor()) : Color.FromArgb(20 * ring, Color.Gray)))
                    {
                        g.FillEllipse(fill, cx - r, cy - r, 2 * r, 2 * r);
                    }
                    g.DrawEllipse(Pens.Gray, cx - r, cy - r, 2 * r, 2 * r);
                    g.DrawString(String.Format("{0:0.00} m", target * ring), font, Brushes.DimGray, cx + r + 2, cy);
                }
                g.DrawLine(Pens.LightGray, cx, 0, cx, panelBullEye.Height);
                g.DrawLine(Pens.LightGray, 0, cy, panelBullEye.Width, cy);
                foreach (var pair in pairs)
                {
                    bool inside = Math.Sqrt(pair.Item3 * pair.Item3 + pair.Item4 * pair.Item4) <= GetTarget();
                    float x = cx + (float)(pair.Item3 * scale), y = cy - (float)(pair.Item4 * scale);
                    using (SolidBrush brush = new SolidBrush(inside ? GetTargetColor() : Color.Red))
                    {
                        g.FillEllipse(brush, x - 4, y - 4, 8, 8);
                    }
                    g.DrawEllipse(Pens.Black, x - 4, y - 4, 8, 8);
                    g.DrawString(pair.Item1.HoleName ?? pair.Item1.HoleId, font, Brushes.Black, x + 5, y - 5);
                }
            }
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.tabPageCollar = new TabPage();
            this.tabPageLength = new TabPage();
            this.tabPageLevel = new TabPage();
            this.panelBullEye = new Panel();
            this.lengthControl = new LengthControl(this);
            this.lengthControlLevel = new LengthControl(this);
            this.comboBoxLevel = new ComboBox();
            this.labelTarget = new Label();
            this.doubleInputTarget = new DevComponents.Editors.DoubleInput();
            this.colorPickerTarget = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelAverage = new Label();
            this.labelInside = new Label();
            this.labelZoom = new Label();
            this.SuspendLayout();
            this.labelTarget.AutoSize = true;
            this.labelTarget.Location = new System.Drawing.Point(8, 10);
            this.labelTarget.Text = "Target (m):";
            this.doubleInputTarget.Location = new System.Drawing.Point(75, 7);
            this.doubleInputTarget.MinValue = 0.01D;
            this.doubleInputTarget.MaxValue = 100D;
            this.doubleInputTarget.Size = new Size(70, 20);
            this.doubleInputTarget.Value = 0.5D;
            this.doubleInputTarget.ValueChanged += (s, e) => { saveStatus(); showSelectedTab(); lengthControl.RefreshPanel(); lengthControlLevel.RefreshPanel(); };
            this.colorPickerTarget.Location = new System.Drawing.Point(150, 5);
            this.colorPickerTarget.Size = new Size(50, 23);
            this.colorPickerTarget.SelectedColor = Color.LimeGreen;
            this.colorPickerTarget.SelectedColorChanged += (s, e) => { saveStatus(); showSelectedTab(); };
            this.labelAverage.AutoSize = true;
            this.labelAverage.Location = new System.Drawing.Point(215, 10);
            this.labelAverage.Text = "Average error: -";
            this.labelInside.AutoSize = true;
            this.labelInside.Location = new System.Drawing.Point(385, 10);
            this.labelInside.Text = "Inside target: -";
            this.labelZoom.AutoSize = true;
            this.labelZoom.Location = new System.Drawing.Point(545, 10);
            this.labelZoom.Text = "";
            this.tabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl.Location = new System.Drawing.Point(0, 34);
            this.tabControl.Size = new Size(780, 426);
            this.tabControl.Controls.Add(this.tabPageCollar);
            this.tabControl.Controls.Add(this.tabPageLength);
            this.tabControl.Controls.Add(this.tabPageLevel);
            this.tabControl.SelectedIndexChanged += (s, e) => showSelectedTab();
            this.tabPageCollar.Text = "Collars";
            this.tabPageCollar.Controls.Add(this.panelBullEye);
            this.panelBullEye.Dock = DockStyle.Fill;
            this.panelBullEye.BackColor = Color.White;
            this.panelBullEye.Paint += new PaintEventHandler(this.panelBullEye_Paint);
            this.panelBullEye.Resize += (s, e) => panelBullEye.Invalidate();
            this.tabPageLength.Text = "Length";
            this.tabPageLength.Controls.Add(this.lengthControl);
            this.lengthControl.Dock = DockStyle.Fill;
            this.tabPageLevel.Text = "Bottom level";
            this.tabPageLevel.Controls.Add(this.lengthControlLevel);
            this.tabPageLevel.Controls.Add(this.comboBoxLevel);
            this.comboBoxLevel.Dock = DockStyle.Top;
            this.comboBoxLevel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLevel.SelectedIndexChanged += (s, e) => showSelectedTab();
            this.lengthControlLevel.Dock = DockStyle.Fill;
            this.Controls.Add(this.labelTarget);
            this.Controls.Add(this.doubleInputTarget);
            this.Controls.Add(this.colorPickerTarget);
            this.Controls.Add(this.labelAverage);
            this.Controls.Add(this.labelInside);
            this.Controls.Add(this.labelZoom);
            this.Controls.Add(this.tabControl);
            this.Name = "BullEyeMWD";
            this.Size = new Size(780, 460);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
