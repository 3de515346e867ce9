using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The electronic timing tool by links (ribbon "old time tool", status AddElectronicByTool).
    /// Each click on a hole after the first links the previous hole to it, as a link between
    /// holes of a row (delay "between holes") or between rows (delay "between rows"). Holes that
    /// no link reaches start at the first time; every other hole fires its link's delay after the
    /// hole before it. The links are kept with the design (saved in the file) and the times are
    /// written to the holes and their in-hole detonators.
    /// </summary>
    public class ElectronicTool : Form
    {
        private Main Main;

        public List<holesAndElectronic> connectionInterHoles = new List<holesAndElectronic>();
        public List<holesAndElectronic> connectionInterRows = new List<holesAndElectronic>();
        /// <summary>
        /// The hole the next link starts from (none, or one).
        /// </summary>
        public List<Borehole> holesSelected = new List<Borehole>();
        public ElectronicToolStatus status = ElectronicToolStatus.innerHoles;

        private NumericUpDown firstTime;
        private NumericUpDown interHoles;
        private NumericUpDown interRows;
        private RadioButton radioInterHoles;
        private RadioButton radioInterRows;
        private Button buttonClose;

        /// <summary>
        /// Holder of the links while a file is loaded; setMain attaches it to the program.
        /// </summary>
        public ElectronicTool()
        {
        }

        public ElectronicTool(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        public void setMain(Main Main)
        {
            this.Main = Main;
        }

        private void InitializeComponent()
        {
            Label labelFirst = new Label { Left = 12, Top = 15, AutoSize = true, Text = "First time (ms):" };
            firstTime = new NumericUpDown { Left = 140, Top = 12, Width = 80, Maximum = 100000 };
            Label labelHoles = new Label { Left = 12, Top = 43, AutoSize = true, Text = "Between holes (ms):" };
            interHoles = new NumericUpDown { Left = 140, Top = 40, Width = 80, Maximum = 100000, Value = 25 };
            Label labelRows = new Label { Left = 12, Top = 71, AutoSize = true, Text = "Between rows (ms):" };
            interRows = new NumericUpDown { Left = 140, Top = 68, Width = 80, Maximum = 100000, Value = 100 };
            radioInterHoles = new RadioButton { Left = 12, Top = 98, AutoSize = true, Text = "Link holes", Checked = true };
            radioInterRows = new RadioButton { Left = 120, Top = 98, AutoSize = true, Text = "Link rows" };
            buttonClose = new Button { Left = 160, Top = 126, Width = 60, Text = "Close" };
            radioInterHoles.CheckedChanged += (s, e) => status = radioInterHoles.Checked ? ElectronicToolStatus.innerHoles : ElectronicToolStatus.innerRows;
            firstTime.ValueChanged += (s, e) => calculate();
            interHoles.ValueChanged += (s, e) => calculate();
            interRows.ValueChanged += (s, e) => calculate();
            buttonClose.Click += (s, e) => Close();
            FormClosed += (s, e) =>
            {
                holesSelected = new List<Borehole>();
                if (Main.getConfiguration().getStatus() == Configuration.StatusTerrain.AddElectronicByTool)
                    Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            };
            Controls.AddRange(new Control[] { labelFirst, firstTime, labelHoles, interHoles, labelRows, interRows, radioInterHoles, radioInterRows, buttonClose });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(232, 160);
            Text = "Electronic timing";
        }

        /// <summary>
        /// Shows the first time and the two delays the links carry now.
        /// </summary>
        public void updateValues()
        {
            List<holesAndElectronic> all = connectionInterHoles.Concat(connectionInterRows).ToList();
            if (all.Count == 0)
                return;
            firstTime.Value = clamp(firstTime, all.Min(x => x.Time1));
            if (connectionInterHoles.Count > 0)
                interHoles.Value = clamp(interHoles, connectionInterHoles[0].Time2 - connectionInterHoles[0].Time1);
            if (connectionInterRows.Count > 0)
                interRows.Value = clamp(interRows, connectionInterRows[0].Time2 - connectionInterRows[0].Time1);
        }

        private static decimal clamp(NumericUpDown numeric, double value)
        {
            return Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, (decimal)value));
        }

        private Borehole holeAt(Point e)
        {
            return Main.getTerrain().BoreholesList.FirstOrDefault(x => x.verifyIntersection(e));
        }

        /// <summary>
        /// Left click: the first hole clicked is the start; each further hole is linked from the
        /// previous one and becomes the start of the next link. A hole keeps only its latest
        /// incoming link.
        /// </summary>
        public void tryAddTime(Point e)
        {
            Borehole hole = holeAt(e);
            if (hole == null)
                return;
            if (holesSelected.Count == 0)
            {
                holesSelected.Add(hole);
                return;
            }
            if (hole == holesSelected[0])
                return;
            Borehole from = holesSelected[0];
            connectionInterHoles = connectionInterHoles.Where(x => x.b2 != hole).ToList();
            connectionInterRows = connectionInterRows.Where(x => x.b2 != hole).ToList();
            holesAndElectronic link = new holesAndElectronic { b1 = from, b2 = hole };
            if (status == ElectronicToolStatus.innerRows)
                connectionInterRows.Add(link);
            else
                connectionInterHoles.Add(link);
            holesSelected = new List<Borehole> { hole };
            calculate();
        }

        /// <summary>
        /// Right click: removes the links that start or end at the hole clicked.
        /// </summary>
        public void tryDeleteTime(Point e)
        {
            Borehole hole = holeAt(e);
            if (hole == null)
                return;
            connectionInterHoles = connectionInterHoles.Where(x => x.b1 != hole && x.b2 != hole).ToList();
            connectionInterRows = connectionInterRows.Where(x => x.b1 != hole && x.b2 != hole).ToList();
            holesSelected = new List<Borehole>();
            calculate();
        }

        /// <summary>
        /// Times from the links: holes that start links and end none fire at the first time, and
        /// each link's end fires its delay after its start (a chain of n links settles within n
        /// passes; a loop stops there).
        /// </summary>
        public void calculate()
        {
            if (Main == null || firstTime == null)
                return;
            List<holesAndElectronic> all = connectionInterHoles.Concat(connectionInterRows).ToList();
            Dictionary<Borehole, double> times = new Dictionary<Borehole, double>();
            foreach (holesAndElectronic link in all.Where(x => !all.Any(p => p.b2 == x.b1)))
                times[link.b1] = (double)firstTime.Value;
            for (int pass = 0; pass < all.Count; pass++)
            {
                bool changed = false;
                foreach (holesAndElectronic link in all)
                {
                    if (!times.ContainsKey(link.b1))
                        continue;
                    double delay = (double)(connectionInterRows.Contains(link) ? interRows.Value : interHoles.Value);
                    double time = times[link.b1] + delay;
                    if (!times.ContainsKey(link.b2) || times[link.b2] != time)
                    {
                        times[link.b2] = time;
                        changed = true;
                    }
                }
                if (!changed)
                    break;
            }
            foreach (holesAndElectronic link in all.Where(x => times.ContainsKey(x.b1) && times.ContainsKey(x.b2)))
            {
                link.Time1 = times[link.b1];
                link.Time2 = times[link.b2];
            }
            Main.FindDetonatingTimes.TryFindTimes();
        }
    }
}
