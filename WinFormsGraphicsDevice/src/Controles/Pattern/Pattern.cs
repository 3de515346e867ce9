/*
 * Edits the pattern settings held in Main.getTerrain().Pattern through numeric inputs, three
 * pattern-type buttons and two optional grids of per-row burdens and spacings. When the
 * configuration is not metric, displayed values are the stored ones multiplied by 3.281. The
 * constructor resets parts of the shared Pattern and picks the thread culture before
 * InitializeComponent. It then loads the current values into the inputs while canChange is still
 * false, and only after that lets input events write back. Input changes are funnelled into update
 * or updateWithOutFocusOnXNA, which copy the form into Pattern and refresh its arrows when
 * flagged. The attenuation check box fits a line to the crest or toe points and places two markers
 * and a Line on its longest span, and the blocked flag stops that routine from re-selecting radio
 * buttons when it re-enters from them.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Mouse_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Controles.Pattern
{
    public partial class Pattern : UserControl
    {
        /// <summary>
        /// Host form that supplies the terrain, the configuration and the XNA view; every read and
        /// write of pattern state goes through it.
        /// </summary>
        private Main Main;
        /// <summary>
        /// True until Pattern_Load runs, and again while a crest/toe radio handler re-runs
        /// checkBox1_CheckedChanged. While it is true, that handler skips choosing which crest/toe
        /// button is enabled and checked, and the radio handlers return at once.
        /// </summary>
        public bool blocked = true;
        /// <summary>
        /// Row labels edited through EditLabels or built by fillPatternLabel; update discards them
        /// whenever the row count changes.
        /// </summary>
        public List<patternLabelAux> PatternLabelAux { get => patternLabelAux; set => patternLabelAux = value; }

        private List<patternLabelAux> patternLabelAux = new List<patternLabelAux>();
        /// <summary>
        /// False while the constructor fills the inputs and while updateAzimuth sets the azimuth,
        /// so the ValueChanged handlers fired by those assignments do not write back into Pattern.
        /// </summary>
        private bool canChange;
        /// <summary>
        /// Drag origin in XNA client coordinates, set on a title-bar mouse down or by setFirstPoint
        /// and consumed by panel1_MouseMove.
        /// </summary>
        private Point firstPoint;
        /// <summary>
        /// Collapsed width computed in the constructor; timer1_Tick animates between it and three
        /// times it.
        /// </summary>
        private int initialWidth;
        /// <summary>
        /// Set by buttonOk_Click when the background worker is still busy, recording that the start
        /// is pending.
        /// </summary>
        public bool startAfterBackGround;

        public Pattern(Main Main)
        {
            this.Main = Main;
            // Clears attenuation, markers, arrow drawing and the per-row lists on the shared
            // Pattern, while the numeric settings read further down are kept.
            Main.getTerrain().Pattern.UseAttenuation = false;
            Main.getTerrain().Pattern.Marker1 = null;
            Main.getTerrain().Pattern.Marker2 = null;
            Main.getTerrain().Pattern.DrawArrow = false;
            Main.getTerrain().Pattern.Update = false;
            Main.getTerrain().Pattern.AllBurdens = new List<double>();
            Main.getTerrain().Pattern.AllSpacings = new List<double>();
            CultureInfo culture;
            // Culture defaults to en-US; a stored actualLanguage that is non-empty and not es-ES
            // replaces it, and any failure while reading the configurations leaves the default.
            string cultereGridEvent = "en-US";
            try
            {
                var configs = DatabaseExtraction.getAllConfigurations();
                if (configs.Any(x => x.configName == "actualLanguage"))
                {
                    string lang = configs.First(x => x.configName == "actualLanguage").stringValue;
                    if (lang != "" && lang != "es-ES")
                    {
                        cultereGridEvent = lang;
                    }

                }
            }
            catch { }
            culture = CultureInfo.CreateSpecificCulture(cultereGridEvent);
            // With the separator forced to '.', double.TryParse in the grid handlers and the
            // String.Format cell texts use a dot whatever the language.
            culture.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture; 
            // CurrentUICulture must be set before this call, because ApplyResources without an
            // explicit culture uses it to pick the localized texts and layout.
            InitializeComponent();
            metricAndImperial.changeToImperial(this, Main);
            // Both grids start empty; rows are only added by buttonX2 and buttonX4, since users
            // cannot add rows themselves.
            allBurdens.Rows.Clear();
            allSpacings.Rows.Clear();
            // The width ends past the burden input by checkBox1's left offset plus 3 pixels; it is
            // stored as initialWidth for the grid animation.
            Size = new Size(burden.Location.X + burden.Size.Width + checkBox1.Location.X + 3, Size.Height);
            initialWidth = Size.Width;
            // With more than two arrow points already selected, hole and row counts are locked.
            if (Main.getTerrain().ArrowList.Count > 2)
            {
                holesPerRow.Enabled = false;
                numberOfRows.Enabled = false;
            }
            // Burden is stored as its absolute value before display. Inputs show metric values
            // directly or multiplied by 3.281 otherwise, so a stored 3.0 appears as 9.84.
            Main.getTerrain().Pattern.Burden = Math.Abs(Main.getTerrain().Pattern.Burden);
            burden.Value = (decimal)Main.getTerrain().Pattern.Burden * (Main.getConfiguration().IsMetric ? 1 : (decimal)3.281);
            spacing.Value = (decimal)Main.getTerrain().Pattern.Spacing * (Main.getConfiguration().IsMetric ? 1 : (decimal)3.281);
            holesPerRow.Value = Main.getTerrain().Pattern.HolesPerRow;
            numberOfRows.Value = Main.getTerrain().Pattern.NumberOfRows;
            azimuth.Value = (decimal)Main.getTerrain().Pattern.Azimuth;
            // Values other than 0, -1 and +1 check none of the buttons, and Pattern_Load then
            // falls back to radioButton1. These Checked changes still reach update, which returns
            // because canChange is false.
            switch (Main.getTerrain().Pattern.TypeOfPattern)
            {
                case 0:
                    radioButton1.Checked = true;
                    break;
                case -1:
                    radioButton2.Checked = true;
                    break;
                case +1:
                    radioButton3.Checked = true;
                    break;
            }
            // From here on, input events write back into Pattern.
            canChange = true;
            // A mouse down on this control, its direct children or their children raises the panel
            // with BringToFront. label1 and panel1, wherever they are found at those two levels,
            // also record the drag origin.
            foreach (Control c in Controls)
            {
                c.MouseDown += focused;
                if (c.Name == "label1" || c.Name == "panel1")
                {
                    c.MouseDown += new MouseEventHandler(C_MouseDown);
                }
                foreach (Control c1 in c.Controls)
                {
                    if (c1.Name == "label1" || c1.Name == "panel1")
                    {
                        c1.MouseDown += new MouseEventHandler(C_MouseDown);
                    }
                    c1.MouseDown += focused;
                }
            }
            MouseDown += focused;
        }

        /// <summary>
        /// Hides the check box that switches the per-row grids on; any exception is ignored.
        /// </summary>
        public void unableMultipleBurden()
        {
            try
            {
                checkBox2.Visible = false;
            }
            catch { }
        }
        /// <summary>
        /// Converts the press point through panel1's screen position into XNA client coordinates,
        /// the space panel1_MouseMove drags in.
        /// </summary>
        private void C_MouseDown(object sender, MouseEventArgs e)
        {
            firstPoint = Main.getXNA().PointToClient(panel1.PointToScreen(new Point(e.X,e.Y)));
        }

        /// <summary>
        /// Shared MouseDown handler that puts the clicked panel above its sibling controls.
        /// </summary>
        private void focused(object sender, EventArgs e)
        {
            BringToFront();
        }

        /// <summary>
        /// Lets other code set the drag origin directly, in the XNA client coordinates
        /// panel1_MouseMove expects.
        /// </summary>
        public void setFirstPoint(Point p)
        {
            firstPoint = p;
        }
        /// <summary>
        /// radioButton1 is checked here only when the constructor selected neither of the other
        /// types. If either line is null, checkBox1 stays enabled. It is disabled only
        /// when both lines have fewer than two points.
        /// </summary>
        private void Pattern_Load(object sender, EventArgs e)
        {
            Main.getTerrain().Pattern.ControlPattern = this;
            if (!radioButton2.Checked && !radioButton3.Checked)
                radioButton1.Checked = true;
            // blocked is cleared only once the pattern type is settled, so crest/toe radio events
            // raised earlier do nothing.
            blocked = false;
            if(Main.getTerrain().CrestAndToe.Crest == null || Main.getTerrain().CrestAndToe.Toe == null)
            {
                return;
            }
            if (Main.getTerrain().CrestAndToe.Crest.Count < 2 && Main.getTerrain().CrestAndToe.Toe.Count < 2)
            {
                checkBox1.Enabled = false;
            }
        }

        /// <summary>
        /// Shared ValueChanged handler for burden, spacing, holes per row, rows and azimuth.
        /// Whichever input fired, it clamps burden away from zero: 0 and 0.05 become 0.1, and -0.05
        /// becomes -0.1. Assigning Value raises the event again, so the nested call runs update
        /// with the clamped value and the outer call runs it once more.
        /// </summary>
        private void burden_ValueChanged(object sender, EventArgs e)
        {
            if (burden.Value >= 0 && burden.Value < 0.1M)
            {
                burden.Value = (decimal)0.1;
            }
            else if (burden.Value > -0.1M && burden.Value < 0)
            {
                burden.Value = -(decimal)0.1;
            }
            update();
        }

        /// <summary>
        /// Copies the whole form into Pattern, dividing lengths by 3.281 when imperial. It rebuilds
        /// the per-row lists from the grids when checkBox2 is checked and empties them otherwise,
        /// refreshes the arrows as flagged, and finally hands keyboard focus to the XNA view.
        /// </summary>
        private void update()
        {
            if (!canChange)
                return;
            // This comparison has to run before NumberOfRows is overwritten below; a changed row
            // count drops the edited labels.
            if(Main.getTerrain().Pattern.NumberOfRows != (int)numberOfRows.Value)
            {
                PatternLabelAux = new List<patternLabelAux>();
            }
            Main.getTerrain().Pattern.Burden = (float)burden.Value / (Main.getConfiguration().IsMetric ? 1 : (float)3.281);
            Main.getTerrain().Pattern.Spacing = (float)spacing.Value / (Main.getConfiguration().IsMetric ? 1 : (float)3.281);
            Main.getTerrain().Pattern.HolesPerRow = (int)holesPerRow.Value;
            Main.getTerrain().Pattern.NumberOfRows = (int)numberOfRows.Value;
            Main.getTerrain().Pattern.Azimuth = (float)azimuth.Value;
            Main.getTerrain().Pattern.UseAttenuation = checkBox1.Checked;
            Main.getTerrain().Pattern.Attenuation = (float)attenuation.Value;
            Main.getTerrain().Pattern.Attenuation2 = (float)attenuationToe.Value;
            Main.getTerrain().Pattern.UseCrest = radioButtonCrest.Checked;
            Main.getTerrain().Pattern.UseCrestAndToe = radioButtonCrestAndToe.Checked;
            // Only column 1 is read and empty cells are skipped. Each text goes through
            // NumberComaDotChoose.DotComaSelection before the unit division, so '9.84' in imperial
            // becomes about 3.0.
            if (checkBox2.Checked)
            {
                List<double> tempList = new List<double>();
                for(int i = 0;i  < allBurdens.Rows.Count; i++)
                {
                    if(allBurdens[1,i].Value != null)
                    {
                        tempList.Add(NumberComaDotChoose.DotComaSelection(allBurdens[1, i].Value.ToString()));
                        tempList[tempList.Count - 1] = tempList.Last() / (Main.getConfiguration().IsMetric ? 1 : 3.281);
                    }
                }
                if(tempList.Count == 0)
                {
                    Main.getTerrain().Pattern.AllBurdens = new List<double>();
                }
                else
                {
                    Main.getTerrain().Pattern.AllBurdens = tempList;
                }

                List<double> tempList2 = new List<double>();
                for (int i = 0; i < allSpacings.Rows.Count; i++)
                {
                    if (allSpacings[1, i].Value != null)
                    {
                        tempList2.Add(NumberComaDotChoose.DotComaSelection(allSpacings[1, i].Value.ToString()));
                        tempList2[tempList2.Count - 1] = tempList2.Last() / (Main.getConfiguration().IsMetric ? 1 : 3.281);
                    }
                }
                if (tempList2.Count == 0)
                {
                    Main.getTerrain().Pattern.AllSpacings = new List<double>();
                }
                else
                {
                    Main.getTerrain().Pattern.AllSpacings = tempList2;
                }
            }
            else
            {
                Main.getTerrain().Pattern.AllBurdens = new List<double>();
                Main.getTerrain().Pattern.AllSpacings = new List<double>();
            }
            // radioButton1, radioButton2 and radioButton3 map to TypeOfPattern 0, -1 and +1, the
            // same mapping the constructor reads back.
            if (radioButton1.Checked)
                Main.getTerrain().Pattern.TypeOfPattern = 0;
            else if (radioButton2.Checked)
                Main.getTerrain().Pattern.TypeOfPattern = -1;
            else
                Main.getTerrain().Pattern.TypeOfPattern = +1;
            // Both refreshes can run in one call; the attenuation refresh follows whenever
            // UseAttenuation is set, regardless of DrawArrow.
            if (Main.getTerrain().Pattern.DrawArrow)
            {
                Main.getTerrain().Pattern.updateArow(Main.getXNA());
            }
            if (Main.getTerrain().Pattern.UseAttenuation)
            {
                Main.getTerrain().Pattern.updateArowUsingAttenuation(Main.getXNA());
            }
            Main.getXNA().Focus();
        }

        /// <summary>
        /// Used after grid edits and row additions, this version leaves focus on the panel. Unlike
        /// update, it also fills AllHolesPerRow from column 2 of allSpacings. It neither resets
        /// PatternLabelAux nor writes Attenuation2 or UseCrestAndToe.
        /// </summary>
        private void updateWithOutFocusOnXNA()
        {
            if (!canChange)
                return;
            Main.getTerrain().Pattern.Burden = (float)burden.Value / (Main.getConfiguration().IsMetric ? 1 : (float)3.281);
            Main.getTerrain().Pattern.Spacing = (float)spacing.Value / (Main.getConfiguration().IsMetric ? 1 : (float)3.281);
            Main.getTerrain().Pattern.HolesPerRow = (int)holesPerRow.Value;
            Main.getTerrain().Pattern.NumberOfRows = (int)numberOfRows.Value;
            Main.getTerrain().Pattern.Azimuth = (float)azimuth.Value;
            Main.getTerrain().Pattern.UseAttenuation = checkBox1.Checked;
            Main.getTerrain().Pattern.Attenuation = (float)attenuation.Value;
            Main.getTerrain().Pattern.UseCrest = radioButtonCrest.Checked;
            if (checkBox2.Checked)
            {
                List<double> tempList = new List<double>();
                for (int i = 0; i < allBurdens.Rows.Count; i++)
                {
                    if (allBurdens[1, i].Value != null)
                    {
                        tempList.Add(NumberComaDotChoose.DotComaSelection(allBurdens[1, i].Value.ToString()));
                        tempList[tempList.Count - 1] = tempList.Last() / (Main.getConfiguration().IsMetric ? 1 : 3.281);
                    }
                }
                if (tempList.Count == 0)
                {
                    Main.getTerrain().Pattern.AllBurdens = new List<double>();
                }
                else
                {
                    Main.getTerrain().Pattern.AllBurdens = tempList;
                }

                List<double> tempList2 = new List<double>();
                for (int i = 0; i < allSpacings.Rows.Count; i++)
                {
                    if (allSpacings[1, i].Value != null)
                    {
                        tempList2.Add(NumberComaDotChoose.DotComaSelection(allSpacings[1, i].Value.ToString()));
                        tempList2[tempList2.Count - 1] = tempList2.Last() / (Main.getConfiguration().IsMetric ? 1 : 3.281);
                    }
                }
                if (tempList2.Count == 0)
                {
                    Main.getTerrain().Pattern.AllSpacings = new List<double>();
                }
                else
                {
                    Main.getTerrain().Pattern.AllSpacings = tempList2;
                }

                // Holes per row come from column 2 of the same grid, truncated to int. Null cells
                // are skipped independently of column 1, so this list can be shorter than
                // AllSpacings.
                List<int> AllHolesPerRow = new List<int>();
                for (int i = 0; i < allSpacings.Rows.Count; i++)
                {
                    if (allSpacings[2, i].Value != null)
                    {
                        AllHolesPerRow.Add((int)NumberComaDotChoose.DotComaSelection(allSpacings[2, i].Value.ToString()));
                    }
                }
                if (AllHolesPerRow.Count == 0)
                {
                    Main.getTerrain().Pattern.AllHolesPerRow = new List<int>();
                }
                else
                {
                    Main.getTerrain().Pattern.AllHolesPerRow = AllHolesPerRow;
                }
            }
            else
            {
                // When the grids are off, only the burden and spacing lists are emptied;
                // AllHolesPerRow keeps whatever it held.
                Main.getTerrain().Pattern.AllBurdens = new List<double>();
                Main.getTerrain().Pattern.AllSpacings = new List<double>();
            }
            if (radioButton1.Checked)
                Main.getTerrain().Pattern.TypeOfPattern = 0;
            else if (radioButton2.Checked)
                Main.getTerrain().Pattern.TypeOfPattern = -1;
            else
                Main.getTerrain().Pattern.TypeOfPattern = +1;
            if (Main.getTerrain().Pattern.DrawArrow)
            {
                Main.getTerrain().Pattern.updateArow(Main.getXNA());
            }
            if (Main.getTerrain().Pattern.UseAttenuation)
            {
                Main.getTerrain().Pattern.updateArowUsingAttenuation(Main.getXNA());
            }
        }

        /// <summary>
        /// Each pattern-type button pushes the new TypeOfPattern through update. The button being
        /// unchecked fires too, so update runs twice per switch.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            update();
        }
        /// <summary>
        /// Stores the absolute metric burden and spacing on Main, so -9.84 shown in imperial gives
        /// about 3.0.
        /// </summary>
        public void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                Main.TheoreticalBurden = Math.Abs((Double)burden.Value / (Main.getConfiguration().IsMetric ? 1 : (Double)3.281));
                Main.TheoreticalSpacing = Math.Abs((Double)spacing.Value / (Main.getConfiguration().IsMetric ? 1 : (Double)3.281));
                // When the worker is idle, the confirmation is sent as an Enter press on the XNA
                // key handler and the panel is disabled. Otherwise the spinner starts and
                // startAfterBackGround marks the start as pending; any exception is ignored.
                if (!Main.getTerrain().Pattern.BackgroundWorkerMountBoreholes1.IsBusy)
                {
                    Main.getXNA().KeyPressClass1.enterPress();
                    Enabled = false;
                }
                else
                {
                    startAfterBackGround = true;
                    circularProgress1.Visible = true;
                    circularProgress1.IsRunning = true;
                }
            }
            catch { }
        }

        /// <summary>
        /// Closing goes through the XNA key handler as an Escape press rather than removing the
        /// control here.
        /// </summary>
        private void Close()
        {
            Main.getXNA().KeyPressClass1.escPress();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Highlights the title bar and moves the panel with MouseEventsXNA.MoveControlUser
        /// relative to firstPoint; label1_MouseLeave restores the grey.
        /// </summary>
        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            panel1.BackColor = Color.LightBlue;
            label1.BackColor = Color.LightBlue;

            MouseEventsXNA.MoveControlUser(e, sender, firstPoint, this, Main.getXNA());
        }

        /// <summary>
        /// Normalizes an azimuth set from outside, without writing back. At or below 360 it adds
        /// 360 first: -90 gives 270 and 360 gives 0. Above 360 it takes the remainder, so 450 gives
        /// 90. The C# remainder keeps the sign, so -400 gives -40, which is still inside the
        /// input's ±360 range.
        /// </summary>
        public void updateAzimuth(decimal value)
        {
            canChange = false;
            if(value <= 360)
                azimuth.Value = (360 + value) % 360;
            else
                azimuth.Value = value % 360;
            canChange = true;
        }

        private void label1_MouseLeave(object sender, EventArgs e)
        {
            panel1.BackColor = Color.FromArgb(224, 224, 224);
            label1.BackColor = Color.FromArgb(224, 224, 224);
        }

        /// <summary>
        /// Shared Leave handler for the inputs, the type buttons and buttonOk: leaving any of them
        /// hands focus to the XNA view.
        /// </summary>
        private void radioButton1_Leave(object sender, EventArgs e)
        {
            Main.getXNA().Focus();
        }

        /// <summary>
        /// Switches line-based attenuation on or off. While any arrow point is selected, it only
        /// shows a toast and returns before touching the other controls or Pattern.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (Main.getTerrain().ArrowList.Count > 0)
                {
                    ToastNotification.Show(Main, "Clear all select points...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                groupBox1.Enabled = checkBox1.Checked;
                // Radio buttons are re-chosen only on a direct toggle. If both lines have two or
                // more points, all three are enabled and Crest is checked. If only the crest is
                // usable, Crest is checked and Toe is disabled; otherwise Toe is checked and Crest
                // is disabled. CrestAndToe is enabled only in the first case.
                if (!blocked)
                {
                    if (Main.getTerrain().CrestAndToe.Crest.Count >= 2 && Main.getTerrain().CrestAndToe.Toe.Count >= 2)
                    {
                        radioButtonToe.Enabled = true;
                        radioButtonCrest.Enabled = true;
                        radioButtonCrest.Checked = true;
                        radioButtonCrestAndToe.Enabled = true;

                    }
                    else
                    {
                        radioButtonCrestAndToe.Enabled = false;
                        if (Main.getTerrain().CrestAndToe.Crest.Count >= 2)
                        {
                            radioButtonToe.Enabled = false;
                            radioButtonCrest.Enabled = true;
                            radioButtonCrest.Checked = true;
                        }
                        else
                        {
                            radioButtonCrest.Enabled = false;
                            radioButtonToe.Checked = true;
                            radioButtonToe.Enabled = true;
                        }
                    }
                }
                attenuation.Enabled = checkBox1.Checked;
                // The second attenuation input is enabled only when attenuation is on and
                // CrestAndToe is checked.
                if (checkBox1.Checked)
                {
                    if (radioButtonCrestAndToe.Checked)
                    {
                        attenuationToe.Enabled = true;
                        labelAttenuationToe.Enabled = true;
                    }
                    else
                    {
                        attenuationToe.Enabled = false;
                        labelAttenuationToe.Enabled = false;
                    }
                }
                else
                {
                    attenuationToe.Enabled = false;
                    labelAttenuationToe.Enabled = false;
                }
                // Azimuth is editable only while attenuation is off.
                azimuth.Enabled = !checkBox1.Checked;
                if (checkBox1.Checked)
                {
                    // The crest line is used when Crest or CrestAndToe is checked, otherwise the
                    // toe line. The result of RegresionMMQ2D is used below as y = X + Y·x.
                    Vector3 equation = Mathes.RegresionMMQ2D(radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest : Main.getTerrain().CrestAndToe.Toe);
                    int selectedPoint1 = 0;
                    int selectedPoint2 = 0;
                    // Every point pair is tried to find the largest distance in the XY plane,
                    // ignoring Z; starting from -1000, the first pair is always taken. Points
                    // (0,0), (3,4) and (1,1) select pair 0–1 at distance 5. With fewer than two
                    // points, the loops do not run and both indices stay 0.
                    float dist = -1000;
                    Vector3 position1;
                    Vector3 position2;
                    for (int i = 0; i < (radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest.Count - 1 : Main.getTerrain().CrestAndToe.Toe.Count - 1); i++)
                    {
                        for (int j = i + 1; j < (radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest.Count : Main.getTerrain().CrestAndToe.Toe.Count); j++)
                        {
                            Vector3 P1 = radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest[i] : Main.getTerrain().CrestAndToe.Toe[i];
                            Vector3 P2 = radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest[j] : Main.getTerrain().CrestAndToe.Toe[j];
                            float Dist = Vector3.Distance(new Vector3(P1.X, P1.Y, 0), new Vector3(P2.X, P2.Y, 0));
                            if (Dist > dist)
                            {
                                dist = Dist;
                                selectedPoint1 = i;
                                selectedPoint2 = j;
                            }
                        }
                    }

                    position1 = radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest[selectedPoint1] : Main.getTerrain().CrestAndToe.Toe[selectedPoint1];
                    position2 = radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest[selectedPoint2] : Main.getTerrain().CrestAndToe.Toe[selectedPoint2];
                    // Both ends are moved onto the fitted line by keeping X, recomputing Y and
                    // setting Z to 0. With X=1 and Y=2, a point at x=3 becomes (3, 7, 0).
                    position1 = new Vector3(position1.X, equation.X + equation.Y * position1.X, 0);
                    position2 = new Vector3(position2.X, equation.X + equation.Y * position2.X, 0);
                    // FindAltitud.GetXyzPosition supplies the full position of each projected
                    // point; when it reports none, the original point is used instead.
                    FindAltitud.boolPlusPosition positions = FindAltitud.GetXyzPosition(Main, position1);
                    if(positions.founded)
                        position1 = positions.position;
                    else
                        position1 = radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest[selectedPoint1] : Main.getTerrain().CrestAndToe.Toe[selectedPoint1];
                    positions = FindAltitud.GetXyzPosition(Main, position2);
                    if(positions.founded)
                        position2 = positions.position;
                    else
                        position2 = radioButtonCrest.Checked || radioButtonCrestAndToe.Checked ? Main.getTerrain().CrestAndToe.Crest[selectedPoint2] : Main.getTerrain().CrestAndToe.Toe[selectedPoint2];
                    // The purple markers and the Line between them are stored on Pattern;
                    // unchecking clears only the markers.
                    Main.getTerrain().Pattern.Marker1 = new DrawPoint(position1, 1, Main.getXNA(), Microsoft.Xna.Framework.Color.Purple);
                    Main.getTerrain().Pattern.Marker2 = new DrawPoint(position2, 1, Main.getXNA(), Microsoft.Xna.Framework.Color.Purple);
                    Main.getTerrain().Pattern.Line = new Line(Main.getTerrain().Pattern.Marker1, Main.getTerrain().Pattern.Marker2, Main, false);
                }
                else
                {
                    Main.getTerrain().Pattern.Marker1 = null;
                    Main.getTerrain().Pattern.Marker2 = null;
                }
                // Arrow drawing is switched off before update, so only the attenuation refresh can
                // run there.
                Main.getTerrain().Pattern.DrawArrow = false;
                update();
            }
            catch { }
        }

        private void Pattern_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void attenuation_ValueChanged(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Toggling the per-row mode discards both grids and both lists, then starts the width
        /// animation. checkBox2 stays disabled until timer1_Tick reaches its target, so it cannot
        /// be toggled mid-animation.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            checkBox2.Enabled = false;
            Main.getTerrain().Pattern.AllBurdens = new List<double>();
            allBurdens.Rows.Clear();
            Main.getTerrain().Pattern.AllSpacings = new List<double>();
            allSpacings.Rows.Clear();
            update();
            timer1.Enabled = true;
        }

        /// <summary>
        /// Steps the width by initialWidth/15 per tick (integer division, so 310 gives 20) toward
        /// 3·initialWidth or back to initialWidth, snapping to the target at the end. With 300, the
        /// panel reaches 900 after 30 steps and stops on the next tick.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            double l = initialWidth / 15;
            if (checkBox2.Checked)
            {
                if (Size.Width < 3 * initialWidth)
                {
                    Size = new Size((int)(Size.Width + l), Size.Height);
                }
                else
                {
                    Size = new Size(3 * initialWidth, Size.Height);
                    checkBox2.Enabled = true;
                    timer1.Enabled = false;
                }
            }
            else
            {
                if (Size.Width > initialWidth)
                {
                    Size = new Size((int)(Size.Width - l), Size.Height);
                }
                else
                {
                    Size = new Size(initialWidth, Size.Height);
                    checkBox2.Enabled = true;
                    timer1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Appends a burden row filled with the current burden input. The index column is the row
        /// count plus one when attenuation is off, so the first row reads 2 then, and 1 with
        /// attenuation on.
        /// </summary>
        private void buttonX2_Click(object sender, EventArgs e)
        {
            allBurdens.Rows.Add();
            allBurdens[0, allBurdens.Rows.Count - 1].Value = String.Format("{0:0}", allBurdens.Rows.Count + (checkBox1.Checked ? 0 : 1));
            allBurdens[1, allBurdens.Rows.Count - 1].Value = String.Format("{0:0.00}", burden.Value);
            allBurdens.ForeColor = Color.Black;
            updateWithOutFocusOnXNA();
        }

        /// <summary>
        /// Clearing the grid and calling update leaves AllBurdens empty while checkBox2 stays
        /// checked.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            allBurdens.Rows.Clear();
            update();
        }

        /// <summary>
        /// A null cell, or text that double.TryParse rejects, is reset to the current burden input.
        /// Parsed values keep their sign but are clamped to 0.1–100 in magnitude: 0.05 gives 0.10,
        /// -0.02 gives -0.10, 0 gives -0.10 because zero is not above 0, and 150 gives 100.00.
        /// </summary>
        private void allBurdens_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (allBurdens[1, e.RowIndex].Value == null)
            {
                allBurdens[1, e.RowIndex].Value = String.Format("{0:0.00}", burden.Value);
            }
            else
            {
                double valueNew;
                if (!(double.TryParse(allBurdens[1, e.RowIndex].Value.ToString(), out valueNew)))
                {
                    allBurdens[1, e.RowIndex].Value = String.Format("{0:0.00}", burden.Value);
                }
                else
                {
                    double auxDouble = NumberComaDotChoose.DotComaSelection(allBurdens[1, e.RowIndex].Value.ToString());
                    if (Math.Abs(auxDouble) < 0.1)
                    {
                        if (auxDouble > 0)
                        {
                            auxDouble = 0.1;
                        }
                        else
                        {
                            auxDouble = -0.1;
                        }
                    }
                    else if (auxDouble > 100)
                    {
                        auxDouble = 100;
                    }
                    else if (auxDouble < -100)
                    {
                        auxDouble = -100;
                    }
                    allBurdens[1, e.RowIndex].Value = String.Format("{0:0.00}", auxDouble);
                }
            }
            updateWithOutFocusOnXNA();
        }

        /// <summary>
        /// Re-runs checkBox1_CheckedChanged with blocked set, so the markers are rebuilt for the
        /// chosen line without the handler re-selecting buttons and landing back here.
        /// </summary>
        private void radioButtonToe_CheckedChanged(object sender, EventArgs e)
        {
            if (blocked)
                return;
            blocked = true;
            checkBox1_CheckedChanged(null, null);
            blocked = false;
        }

        /// <summary>
        /// Selecting CrestAndToe, which has no handler of its own, reaches this code or the Toe
        /// handler through the previously checked button being unchecked.
        /// </summary>
        private void radioButtonCrest_CheckedChanged(object sender, EventArgs e)
        {
            if(blocked)
                return;
            blocked = true;
            checkBox1_CheckedChanged(null, null);
            blocked = false;
        }

        /// <summary>
        /// Appends a spacing row holding its plain row number, the current spacing and the current
        /// holes per row in columns 0, 1 and 2.
        /// </summary>
        private void buttonX4_Click(object sender, EventArgs e)
        {
            allSpacings.Rows.Add();
            allSpacings[0, allSpacings.Rows.Count - 1].Value = String.Format("{0:0}", allSpacings.Rows.Count);
            allSpacings[1, allSpacings.Rows.Count - 1].Value = String.Format("{0:0.00}", spacing.Value);
            allSpacings[2, allSpacings.Rows.Count - 1].Value = String.Format("{0:0}", holesPerRow.Value);
            allSpacings.ForeColor = Color.Black;
            updateWithOutFocusOnXNA();
        }

        private void buttonX3_Click(object sender, EventArgs e)
        {
            allSpacings.Rows.Clear();
            update();
        }

        /// <summary>
        /// Column 1 is clamped to 0.1–100 with no negatives, so -5 and 0.05 give 0.10 and 250 gives
        /// 100.00. Column 2 is clamped to 1–1000 and rounded with Math.Round's default to-even
        /// rule: 2.5 gives 2 and 3.5 gives 4. Null or unparseable cells fall back to the matching
        /// input, and edits in any column end with an update.
        /// </summary>
        private void allSpacings_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            double resultDouble;
            if (e.ColumnIndex == 1)
            {
                if (allSpacings[1, e.RowIndex].Value == null)
                {
                    allSpacings[1, e.RowIndex].Value = String.Format("{0:0.00}", spacing.Value);
                }
                else
                {
                    if (!(double.TryParse(allSpacings[1, e.RowIndex].Value.ToString(), out resultDouble)))
                    {
                        allSpacings[1, e.RowIndex].Value = String.Format("{0:0.00}", spacing.Value);
                    }
                    else
                    {
                        double auxDouble = NumberComaDotChoose.DotComaSelection(allSpacings[1, e.RowIndex].Value.ToString());
                        if (Math.Abs(auxDouble) < 0.1)
                        {
                            auxDouble = 0.1; ;
                        }
                        else if (auxDouble > 100)
                        {
                            auxDouble = 100;
                        }
                        else if (auxDouble < 0.1)
                        {
                            auxDouble = 0.1;
                        }
                        allSpacings[1, e.RowIndex].Value = String.Format("{0:0.00}", auxDouble);
                    }
                }
            }
            else if(e.ColumnIndex == 2)
            {
                if (allSpacings[2, e.RowIndex].Value == null)
                {
                    allSpacings[2, e.RowIndex].Value = String.Format("{0:0}", holesPerRow.Value);
                }
                else
                {
                    if (!(double.TryParse(allSpacings[2, e.RowIndex].Value.ToString(), out resultDouble)))
                    {
                        allSpacings[2, e.RowIndex].Value = String.Format("{0:0}", holesPerRow.Value);
                    }
                    else
                    {
                        double auxDouble = NumberComaDotChoose.DotComaSelection(allSpacings[2, e.RowIndex].Value.ToString());
                        if (auxDouble < 1)
                        {
                            auxDouble = 1;
                        }
                        else if (auxDouble > 1000)
                        {
                            auxDouble = 1000;
                        }
                        allSpacings[2, e.RowIndex].Value = String.Format("{0:0}", Math.Round(auxDouble,0));
                    }
                }
            }
            updateWithOutFocusOnXNA();
        }

        private void attenuationToe_ValueChanged(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Opens EditLabels modally, passing the existing labels or, when there are none, the
        /// current row count.
        /// </summary>
        private void buttonX5_Click(object sender, EventArgs e)
        {

            if (PatternLabelAux.Count > 0)
            {
                EditLabels one = new EditLabels(this, Main, PatternLabelAux);
                one.ShowDialog(this);
            }else
            {
                EditLabels one = new EditLabels(this, Main, (int)numberOfRows.Value);
                one.ShowDialog(this);
            }
        }

        /// <summary>
        /// Keeps a reference to the given label grid for fillPatternLabel, enables the label check
        /// box, rebuilds the labels and then checks the box.
        /// </summary>
        public void fillDatagridLabel(DataGridView DataGridView)
        {
            try
            {
                dataGridViewLabel = DataGridView;
                checkBoxUseLabel.Enabled = true;
                fillPatternLabel();
                checkBoxUseLabel.Checked = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Rebuilds PatternLabelAux from the stored grid. Column 1 gives each row's name and column
        /// 2 its first hole number, counted up for holesPerRow holes, so start 101 with 3 holes
        /// gives 101, 102 and 103. A null or non-integer cell stops the loop and keeps the rows
        /// built so far.
        /// </summary>
        public void fillPatternLabel()
        {
            try
            {
                PatternLabelAux = new List<patternLabelAux>();
                int count = dataGridViewLabel.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    PatternLabelAux.Add(new patternLabelAux { Row = dataGridViewLabel[1, i].Value.ToString() });
                    PatternLabelAux.Last().holeLabels = new List<int>();
                    int start = Convert.ToInt32(dataGridViewLabel[2, i].Value.ToString());
                    for (int j = 0; j < holesPerRow.Value; j++)
                    {
                        PatternLabelAux.Last().holeLabels.Add(j + start);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Callers learn here whether labels are to be applied, read straight from
        /// checkBoxUseLabel.
        /// </summary>
        public bool useLabel()
        {
            return checkBoxUseLabel.Checked;
        }

        private void checkBoxUseLabel_CheckedChanged(object sender, EventArgs e)
        {
            
        }
    }
}
