/*
 * Builds a dialog that turns the measurement points and blasts selected on the dashboard into
 * structures and saves them to the database. The constructor calls starter, which fills two grids
 * that share one ten-column layout, and only then attaches the cell handlers, so the values
 * written during setup are never validated or clamped. While the user edits, CellEnter saves the
 * cell's current text and CellValueChanged clamps and rounds numeric input or restores that saved
 * text. button1_Click then reads each ticked row of both grids, builds a Structure, resolves
 * conflicts with existing structures closer than 1 unit through the MelbemexNearStructure dialog,
 * and inserts what is left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Schema;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Class.Database;
using System.Linq.Expressions;
using static WinFormsGraphicsDevice.Melbemex.MelbemexMeasurePoints;

namespace WinFormsGraphicsDevice.Melbemex
{
    public partial class AddNewStructures : Form
    {
        /// <summary>
        /// Source of MeasurementPointsList and MeasurementBlastsList, which starter reads once when
        /// the form is built; later changes to those lists do not reach the grids.
        /// </summary>
        private MelbemexDash MelbemexDash;
        /// <summary>
        /// Passed to every database call and to each new Structure, so it must be set before
        /// starter or button1_Click run.
        /// </summary>
        private Main Main;
        /// <summary>
        /// When true, button1_Click skips the conflict dialog and reuses the last conflictResult
        /// for every later conflict in the same click. It is public and is read right after
        /// MelbemexNearStructure, which is given this form, closes. Each click resets it to false.
        /// </summary>
        public bool sameOperation = false;
        /// <summary>
        /// Conflict choice read by button1_Click: 0 aborts the whole run, 1 skips the new row, 2
        /// deletes the nearby existing structures, and 3 shifts the new structure east until it is
        /// clear. Each click resets it to 1.
        /// </summary>
        public int conflictResult = 1;

        /// <summary>
        /// Filled by starter with one entry per selected item, holding defaults, lat/lng and
        /// computed UTM x/y. Rows are inserted from the grid cells, not from these entries.
        /// </summary>
        private List<auxToAddStructure> points = new List<auxToAddStructure>();
        /// <summary>
        /// Appended after points into a combined list in button1_Click. The grid rows, not this
        /// list, decide what gets inserted.
        /// </summary>
        private List<auxToAddStructure> blasts = new List<auxToAddStructure>();
        /// <summary>
        /// Text a cell held when it was entered. Both grids share it, so it always belongs to the
        /// cell entered most recently, whichever grid that was.
        /// </summary>
        private string backup = "";
        public AddNewStructures(MelbemexDash MelbemexDash, Main Main)
        {
            this.Main = Main;
            this.MelbemexDash = MelbemexDash;
            // The designer must create the grids before starter adds columns and rows to them.
            InitializeComponent();
            this.starter();

            // Subscribed only after starter has filled the grid, so its initial values are not
            // clamped. Both grids use the same two handlers because their columns share the same
            // meaning at each index.
            dataGridViewPoints.CellValueChanged += DataGridViewPoints_CellValueChanged;
            dataGridViewPoints.CellEnter += DataGridViewPoints_CellEnter;

            dataGridViewBlasts.CellValueChanged += DataGridViewPoints_CellValueChanged;
            dataGridViewBlasts.CellEnter += DataGridViewPoints_CellEnter;
        }

        /// <summary>
        /// Saves the entered cell's text so that CellValueChanged can put it back if the new input
        /// does not parse.
        /// </summary>
        private void DataGridViewPoints_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                // A cell whose Value is null makes ToString throw. The empty catch then leaves
                // backup holding the previous cell's text, and that text is what a bad entry would
                // be reset to.
                backup = dgv[e.ColumnIndex, e.RowIndex].Value.ToString();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Validates an edited cell by its column. Columns 2 to 6 map to cases 0 to 4. Each numeric
        /// case parses the text, clamps it to a range, rounds it, and writes it back; text that
        /// does not parse is replaced by backup. Column 1, the name, is cut to 10 characters.
        /// Columns 0, 7, 8 and 9 (checkboxes and combos) are left alone. Any exception is
        /// swallowed.
        /// </summary>
        private void DataGridViewPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = (DataGridView)sender;
                // Header cells report RowIndex -1 and are ignored.
                if (e.RowIndex >= 0)
                {
                    // Subtracting 2 means case 0 is column 2 (PPV), cases 1 and 2 are Lat and Lng,
                    // case 3 is acceleration and case 4 is frequency. Column 1 (name) gives -1 and
                    // is handled after the switch.
                    switch (e.ColumnIndex - 2)
                    {
                        case 0:
                            // A null Value is tested as an empty string, which fails to parse and
                            // so takes the restore branch instead of throwing. TryParse only
                            // checks that the text is numeric; DotComaSelection produces the
                            // actual number.
                            if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out _))
                            {
                                double help = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
                                // PPV limit is held between 0.1 and 100000 at one decimal. For
                                // example, "0.04" becomes 0.1, "250.37" becomes 250.4 and "123456"
                                // becomes 100000.
                                if (help < 0.1)
                                {
                                    help = 0.1;
                                }
                                else if (help > 100000)
                                {
                                    help = 100000;
                                }
                                // Writing Value from inside this handler raises CellValueChanged
                                // again for the same cell. The value is then already in range and
                                // rounded, so it passes through the same branch unchanged.
                                dgv[e.ColumnIndex, e.RowIndex].Value = Math.Round(help, 1);
                            }
                            else
                            {
                                // Input that cannot be read as a number goes back to the text
                                // saved in CellEnter, stored as a string rather than a double.
                                dgv[e.ColumnIndex, e.RowIndex].Value = backup;
                            }
                            break;
                        case 1:
                            // Lat column. It is set read-only in starter, so edits normally do not
                            // arrive here. The range is -1000000 to 100000, rounded to 5 decimals.
                            if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out _))
                            {
                                double help = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
                                if (help < -1000000)
                                {
                                    help = -1000000;
                                }
                                else if (help > 100000)
                                {
                                    help = 100000;
                                }
                                dgv[e.ColumnIndex, e.RowIndex].Value = Math.Round(help, 5);
                            }
                            else
                            {
                                dgv[e.ColumnIndex, e.RowIndex].Value = backup;
                            }
                            break;
                        case 2:
                            // Lng column, with the same read-only setting, range and rounding as
                            // the Lat case above.
                            if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out _))
                            {
                                double help = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
                                if (help < -1000000)
                                {
                                    help = -1000000;
                                }
                                else if (help > 100000)
                                {
                                    help = 100000;
                                }
                                dgv[e.ColumnIndex, e.RowIndex].Value = Math.Round(help, 5);
                            }
                            else
                            {
                                dgv[e.ColumnIndex, e.RowIndex].Value = backup;
                            }
                            break;
                        case 3:
                            // Acceleration is kept between 0.1 and 100000 at two decimals, which
                            // matches the "0.00" display format. For example, "9.876" is stored as
                            // 9.88.
                            if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out _))
                            {
                                double help = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
                                if (help < 0.1)
                                {
                                    help = 0.1;
                                }
                                else if (help > 100000)
                                {
                                    help = 100000;
                                }
                                dgv[e.ColumnIndex, e.RowIndex].Value = Math.Round(help, 2);
                            }
                            else
                            {
                                dgv[e.ColumnIndex, e.RowIndex].Value = backup;
                            }
                            break;
                        case 4:
                            // Frequency is kept between 1 and 100000 as a whole number. Math.Round
                            // uses banker's rounding by default, so 2.5 becomes 2 and 3.5 becomes
                            // 4, while 0.4 is first clamped to 1.
                            if (double.TryParse(dgv[e.ColumnIndex, e.RowIndex].Value == null ? "" : dgv[e.ColumnIndex, e.RowIndex].Value.ToString(), out _))
                            {
                                double help = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(dgv[e.ColumnIndex, e.RowIndex].Value.ToString());
                                if (help < 1)
                                {
                                    help = 1;
                                }
                                else if (help > 100000)
                                {
                                    help = 100000;
                                }
                                dgv[e.ColumnIndex, e.RowIndex].Value = Math.Round(help, 0);
                            }
                            else
                            {
                                dgv[e.ColumnIndex, e.RowIndex].Value = backup;
                            }
                            break;
                    }
                    // Column 1 holds the name. Anything longer than 10 characters keeps only its
                    // first 10, so "Structure_North" becomes "Structure_". Null names are left as
                    // they are.
                    if (e.ColumnIndex - 2 == -1)
                    {
                        if (dgv[e.ColumnIndex, e.RowIndex].Value != null)
                        {
                            if (dgv[e.ColumnIndex, e.RowIndex].Value.ToString().Length > 10)
                            {
                                dgv[e.ColumnIndex, e.RowIndex].Value = dgv[e.ColumnIndex, e.RowIndex].Value.ToString().Substring(0, 10);
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds each grid only when the matching dashboard list has a selected entry with a
        /// latitude; otherwise that grid keeps no columns. The resulting layout is: 0 include
        /// checkbox, 1 name, 2 PPV, 3 lat, 4 lng, 5 acceleration, 6 frequency, 7 based-G checkbox,
        /// 8 Fk combo, 9 classification combo. button1_Click reads cells by these indexes.
        /// </summary>
        private void starter()
        {
            try
            {
                if (MelbemexDash.MeasurementPointsList.Any(x => x.lat.HasValue && x.Selected))
                {
                    List<MeasurementPoints> measurements = MelbemexDash.MeasurementPointsList.Where(x => x.lat.HasValue && x.Selected).ToList();
                    // Each new entry starts with PPV 15, acceleration 10, frequency 5, zero
                    // corrections and based-G off. These defaults are then copied into the grid
                    // cells below.
                    this.points = measurements.Select(x => new auxToAddStructure() { Name = x.Name, Acceleration = 10, Frequency = 5, Correction_X = 0, Correction_Y = 0, based_in_G = false, PPV_Limit = 15, Lat = (double)x.lat, Lng = (double)x.lgt }).ToList();

                    // One converter is reused for every row. Latitude and Longitude are set again
                    // before each ToUTM call, so no row keeps the previous row's result.
                    ConvertBetweenUTMandLatLong cn = new ConvertBetweenUTMandLatLong();


                    // Columns are created here in index order: a checkbox at 0, six text columns
                    // at 1 to 6, and a checkbox at 7. Columns 8 and 9 are added only after the
                    // rows exist.
                    this.dataGridViewPoints.Columns.Add(new DataGridViewCheckBoxColumn());
                    for (int i = 0; i < 6; i++)
                    {
                        this.dataGridViewPoints.Columns.Add("col_" + i.ToString(), "col_" + i.ToString());
                    }
                    this.dataGridViewPoints.Columns.Add(new DataGridViewCheckBoxColumn());

                    for (int i = 0; i < this.points.Count; i++)
                    {
                        // The new row is always the last one, which is why Rows.Count - 1 picks it
                        // in the assignments below. AllowUserToAddRows is off, so there is no
                        // trailing empty row to skip.
                        this.dataGridViewPoints.Rows.Add();
                        cn.Latitude = this.points[i].Lat;
                        cn.Longitude = this.points[i].Lng;
                        cn.ToUTM();
                        this.points[i].x = cn.X;
                        this.points[i].y = cn.Y;

                        // Every row starts ticked, so by default all selected points are inserted.
                        // The based-G checkbox in column 7 is left null, and button1_Click treats
                        // null as false.
                        this.dataGridViewPoints[0, this.dataGridViewPoints.Rows.Count - 1].Value = true;
                        this.dataGridViewPoints[1, this.dataGridViewPoints.Rows.Count - 1].Value = this.points[i].Name;
                        this.dataGridViewPoints[2, this.dataGridViewPoints.Rows.Count - 1].Value = this.points[i].PPV_Limit;
                        this.dataGridViewPoints[3, this.dataGridViewPoints.Rows.Count - 1].Value = this.points[i].Lat;
                        this.dataGridViewPoints[4, this.dataGridViewPoints.Rows.Count - 1].Value = this.points[i].Lng;
                        this.dataGridViewPoints[5, this.dataGridViewPoints.Rows.Count - 1].Value = this.points[i].Acceleration;
                        this.dataGridViewPoints[6, this.dataGridViewPoints.Rows.Count - 1].Value = this.points[i].Frequency;
                    }

                    this.dataGridViewPoints.Columns[0].HeaderText = "";
                    this.dataGridViewPoints.Columns[0].ReadOnly = false;

                    this.dataGridViewPoints.Columns[1].HeaderText = "Name";
                    this.dataGridViewPoints.Columns[1].ReadOnly = false;

                    this.dataGridViewPoints.Columns[2].HeaderText = "PPV Limit (mm/s)";
                    this.dataGridViewPoints.Columns[2].ReadOnly = false;
                    this.dataGridViewPoints.Columns[2].DefaultCellStyle.Format = "0.0";

                    this.dataGridViewPoints.Columns[3].HeaderText = "Lat";
                    // Lat and Lng are display-only. button1_Click recomputes UTM from these two
                    // cells, so making them editable would move the saved structure.
                    this.dataGridViewPoints.Columns[3].ReadOnly = true;
                    this.dataGridViewPoints.Columns[3].DefaultCellStyle.Format = "0.00000";

                    this.dataGridViewPoints.Columns[4].HeaderText = "Lng";
                    this.dataGridViewPoints.Columns[4].ReadOnly = true;
                    this.dataGridViewPoints.Columns[4].DefaultCellStyle.Format = "0.00000";

                    this.dataGridViewPoints.Columns[5].HeaderText = "Ac. (m/s2)";
                    this.dataGridViewPoints.Columns[5].ReadOnly = false;
                    this.dataGridViewPoints.Columns[5].DefaultCellStyle.Format = "0.00";

                    this.dataGridViewPoints.Columns[6].HeaderText = "Freq. (Hz)";
                    this.dataGridViewPoints.Columns[6].ReadOnly = false;
                    this.dataGridViewPoints.Columns[6].DefaultCellStyle.Format = "0";

                    this.dataGridViewPoints.Columns[7].HeaderText = "Based G";
                    this.dataGridViewPoints.Columns[7].ReadOnly = false;

                    // Adding a column after the rows exist gives every row a plain cell at index
                    // 8. The loop then replaces each of those cells with its own combo cell.
                    this.dataGridViewPoints.Columns.Add("Col_Fk", "Col_Fk");
                    for (int i = 0; i < this.dataGridViewPoints.Rows.Count; i++)
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add("0.55");
                        cb.Items.Add("0.65");
                        cb.Items.Add("0.85");
                        cb.Items.Add("1.00");
                        cb.Items.Add("1.20");
                        cb.Items.Add("1.25");
                        cb.Items.Add("1.50");
                        cb.Items.Add("1.75");
                        cb.Items.Add("2.00");
                        // Items[3] makes "1.00" the default Fk. button1_Click parses the chosen
                        // string, so "1.25" is saved as 1.25.
                        cb.Value = cb.Items[3];
                        this.dataGridViewPoints[8, i] = cb;
                    }
                    this.dataGridViewPoints.Columns[8].HeaderText = "Fk";
                    this.dataGridViewPoints.Columns[8].ReadOnly = false;

                    this.dataGridViewPoints.Columns.Add("Col_rock", "Col_rock");
                    for (int i = 0; i < this.dataGridViewPoints.Rows.Count; i++)
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add("Soft-clay");
                        cb.Items.Add("Resilient clay");
                        cb.Items.Add("Compact sand");
                        cb.Items.Add("Solid bedrock");
                        // Items[1] makes "Resilient clay" the default. button1_Click saves the
                        // item's position, not its text, so this default is stored as 1.
                        cb.Value = cb.Items[1];
                        this.dataGridViewPoints[9, i] = cb;
                    }
                    this.dataGridViewPoints.Columns[9].HeaderText = "Classification";
                    this.dataGridViewPoints.Columns[9].ReadOnly = false;


                    // Fill weights are relative because AutoSizeColumnsMode is Fill. For example,
                    // column 0 gets about 11/287 of the width and column 7 about 20/287.
                    this.dataGridViewPoints.Columns[0].FillWeight = 11f;
                    this.dataGridViewPoints.Columns[1].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[2].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[3].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[4].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[5].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[6].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[7].FillWeight = 20f;
                    this.dataGridViewPoints.Columns[8].FillWeight = 32f;
                    this.dataGridViewPoints.Columns[9].FillWeight = 32f;
                }
                // The blasts grid is built with the same columns, defaults and combos as the
                // points grid above, using selected MeasurementBlasts entries. The matching
                // indexes let the shared handlers and button1_Click treat both grids alike.
                if (MelbemexDash.MeasurementBlastsList.Any(x => x.lat.HasValue && x.Selected))
                {
                    List<MeasurementBlasts> measurements = MelbemexDash.MeasurementBlastsList.Where(x => x.lat.HasValue && x.Selected).ToList();
                    this.points = measurements.Select(x => new auxToAddStructure() { Name = x.Name, Acceleration = 10, Frequency = 5, Correction_X = 0, Correction_Y = 0, based_in_G = false, PPV_Limit = 15, Lat = (double)x.lat, Lng = (double)x.lgt }).ToList();

                    ConvertBetweenUTMandLatLong cn = new ConvertBetweenUTMandLatLong();


                    this.dataGridViewBlasts.Columns.Add(new DataGridViewCheckBoxColumn());
                    for (int i = 0; i < 6; i++)
                    {
                        this.dataGridViewBlasts.Columns.Add("col_" + i.ToString(), "col_" + i.ToString());
                    }
                    this.dataGridViewBlasts.Columns.Add(new DataGridViewCheckBoxColumn());

                    for (int i = 0; i < this.points.Count; i++)
                    {
                        this.dataGridViewBlasts.Rows.Add();
                        cn.Latitude = this.points[i].Lat;
                        cn.Longitude = this.points[i].Lng;
                        cn.ToUTM();
                        this.points[i].x = cn.X;
                        this.points[i].y = cn.Y;

                        this.dataGridViewBlasts[0, this.dataGridViewBlasts.Rows.Count - 1].Value = true;
                        this.dataGridViewBlasts[1, this.dataGridViewBlasts.Rows.Count - 1].Value = this.points[i].Name;
                        this.dataGridViewBlasts[2, this.dataGridViewBlasts.Rows.Count - 1].Value = this.points[i].PPV_Limit;
                        this.dataGridViewBlasts[3, this.dataGridViewBlasts.Rows.Count - 1].Value = this.points[i].Lat;
                        this.dataGridViewBlasts[4, this.dataGridViewBlasts.Rows.Count - 1].Value = this.points[i].Lng;
                        this.dataGridViewBlasts[5, this.dataGridViewBlasts.Rows.Count - 1].Value = this.points[i].Acceleration;
                        this.dataGridViewBlasts[6, this.dataGridViewBlasts.Rows.Count - 1].Value = this.points[i].Frequency;
                    }

                    this.dataGridViewBlasts.Columns[0].HeaderText = "";
                    this.dataGridViewBlasts.Columns[0].ReadOnly = false;

                    this.dataGridViewBlasts.Columns[1].HeaderText = "Name";
                    this.dataGridViewBlasts.Columns[1].ReadOnly = false;

                    this.dataGridViewBlasts.Columns[2].HeaderText = "PPV Limit (mm/s)";
                    this.dataGridViewBlasts.Columns[2].ReadOnly = false;
                    this.dataGridViewBlasts.Columns[2].DefaultCellStyle.Format = "0.0";

                    this.dataGridViewBlasts.Columns[3].HeaderText = "Lat";
                    this.dataGridViewBlasts.Columns[3].ReadOnly = true;
                    this.dataGridViewBlasts.Columns[3].DefaultCellStyle.Format = "0.00000";

                    this.dataGridViewBlasts.Columns[4].HeaderText = "Lng";
                    this.dataGridViewBlasts.Columns[4].ReadOnly = true;
                    this.dataGridViewBlasts.Columns[4].DefaultCellStyle.Format = "0.00000";

                    this.dataGridViewBlasts.Columns[5].HeaderText = "Ac. (m/s2)";
                    this.dataGridViewBlasts.Columns[5].ReadOnly = false;
                    this.dataGridViewBlasts.Columns[5].DefaultCellStyle.Format = "0.00";

                    this.dataGridViewBlasts.Columns[6].HeaderText = "Freq. (Hz)";
                    this.dataGridViewBlasts.Columns[6].ReadOnly = false;
                    this.dataGridViewBlasts.Columns[6].DefaultCellStyle.Format = "0";

                    this.dataGridViewBlasts.Columns[7].HeaderText = "Based G";
                    this.dataGridViewBlasts.Columns[7].ReadOnly = false;

                    this.dataGridViewBlasts.Columns.Add("Col_Fk", "Col_Fk");
                    for (int i = 0; i < this.dataGridViewBlasts.Rows.Count; i++)
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add("0.55");
                        cb.Items.Add("0.65");
                        cb.Items.Add("0.85");
                        cb.Items.Add("1.00");
                        cb.Items.Add("1.20");
                        cb.Items.Add("1.25");
                        cb.Items.Add("1.50");
                        cb.Items.Add("1.75");
                        cb.Items.Add("2.00");
                        cb.Value = cb.Items[3];
                        this.dataGridViewBlasts[8, i] = cb;
                    }
                    this.dataGridViewBlasts.Columns[8].HeaderText = "Fk";
                    this.dataGridViewBlasts.Columns[8].ReadOnly = false;

                    this.dataGridViewBlasts.Columns.Add("Col_rock", "Col_rock");
                    for (int i = 0; i < this.dataGridViewBlasts.Rows.Count; i++)
                    {
                        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                        cb.Items.Add("Soft-clay");
                        cb.Items.Add("Resilient clay");
                        cb.Items.Add("Compact sand");
                        cb.Items.Add("Solid bedrock");
                        cb.Value = cb.Items[1];
                        this.dataGridViewBlasts[9, i] = cb;
                    }
                    this.dataGridViewBlasts.Columns[9].HeaderText = "Classification";
                    this.dataGridViewBlasts.Columns[9].ReadOnly = false;


                    this.dataGridViewBlasts.Columns[0].FillWeight = 11f;
                    this.dataGridViewBlasts.Columns[1].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[2].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[3].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[4].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[5].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[6].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[7].FillWeight = 20f;
                    this.dataGridViewBlasts.Columns[8].FillWeight = 32f;
                    this.dataGridViewBlasts.Columns[9].FillWeight = 32f;
                }
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Inserts one Structure for each ticked row, first from the points grid and then from the
        /// blasts grid. For each row it recomputes UTM from the lat/lng cells and checks for
        /// existing structures closer than 1 unit, applying conflictResult when it finds one. When
        /// it finishes it shows success or failure and closes the form. A conflictResult of 0
        /// returns straight away, with no message and without closing; rows inserted before that
        /// stay in the database.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // Loaded once as the reference for conflicts in the points grid. It is
                    // reloaded only after a deletion, so two new rows in the same grid less than 1
                    // apart do not trigger the dialog for each other.
                    List<Class.Elements_Class.Structure> allStructures = Class.Database.DatabaseExtraction.getAllStructures(Main);
                    List<auxToAddStructure> gg = new List<auxToAddStructure>();
                    gg.AddRange(this.points);
                    gg.AddRange(this.blasts);

                    // Reset for each click, so a choice made in an earlier click does not carry
                    // over.
                    this.sameOperation = false;
                    this.conflictResult = 1;
                    // addNewStructure reports a failed insert by returning false, not by throwing.
                    bool notSaved = false;

                    for (int i = 0; i < this.dataGridViewPoints.Rows.Count; i++)
                    {

                        // The cast assumes the include checkbox holds a bool, as starter sets it.
                        // A null or other value throws, and the inner catch reports the exception.
                        if ((bool)this.dataGridViewPoints[0, i].Value == true)
                        {
                            ConvertBetweenUTMandLatLong utm = new ConvertBetweenUTMandLatLong();
                            // UTM is recomputed from the displayed Lat/Lng rather than reused from
                            // the points list, so the saved X/Y always matches what the row shows.
                            utm.Latitude = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewPoints[3, i].Value.ToString());
                            utm.Longitude = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewPoints[4, i].Value.ToString());
                            utm.ToUTM();

                            DataGridViewComboBoxCell classificationCell = (DataGridViewComboBoxCell)this.dataGridViewPoints[9, i];
                            int classification = 0;
                            // Finds the position of the chosen classification in the combo's item
                            // list. The comparison is between object references, not string
                            // contents; if no item matches, the index stays 0, the first
                            // classification.
                            for (int c = 0; c < classificationCell.Items.Count; c++)
                            {
                                if (classificationCell.Items[c] == classificationCell.Value)
                                {
                                    classification = c;
                                    break;
                                }
                            }

                            Class.Elements_Class.Structure structure = new Class.Elements_Class.Structure(this.Main)
                            {
                                Color = Color.Green,
                                Name = this.dataGridViewPoints[1, i].Value != null ? this.dataGridViewPoints[1, i].Value.ToString() : "",
                                Ppv = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewPoints[2, i].Value.ToString()),
                                Latitude = utm.Latitude,
                                Logitude = utm.Longitude,
                                X = utm.X,
                                Y = utm.Y,
                                PpvFinlandCalculator = new Class.Elements_Class.PPVFinlandCalculator()
                                {
                                    Fk = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewPoints[8, i].Value.ToString()),
                                    V1 = classification,
                                    Ace = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewPoints[5, i].Value.ToString()),
                                    Freq = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewPoints[6, i].Value.ToString()),
                                    UseValueBasedG = Equals(this.dataGridViewPoints[7, i].Value, true)
                                },
                                Cx = 0,
                                Cy = 0
                            };

                            bool dontAdd = false;
                            // A conflict is an existing structure whose corrected position (X +
                            // Cx, Y + Cy) lies less than 1 UTM unit from the new one. For example,
                            // existing (500000.3, 4000000.4) against new (500000.0, 4000000.0)
                            // gives a distance of 0.5, which counts as a conflict.
                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                            {
                                if (!sameOperation)
                                {
                                    // The dialog receives this form, and conflictResult and
                                    // sameOperation are read right after it closes. Once
                                    // sameOperation is true, later conflicts reuse the same choice
                                    // without asking again.
                                    MelbemexNearStructure nw = new MelbemexNearStructure(structure, this);
                                    nw.ShowDialog(this);
                                }

                                // 0 leaves the handler at once. The remaining rows are not
                                // processed, no summary is shown, and the form stays open.
                                if (conflictResult == 0) { return; }

                                switch (conflictResult)
                                {
                                    case 1:
                                        dontAdd = true;
                                        break;
                                    case 2:
                                        // Deletes the first conflicting structure and reloads the
                                        // list, repeating until none is within 1 unit. The loop
                                        // stops after 100 deletions even if a conflict remains.
                                        for (int o = 0; o < 100; o++)
                                        {
                                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                                            {
                                                DatabaseUpdate.tryDeleteStructure(allStructures.First(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1));
                                                allStructures = Class.Database.DatabaseExtraction.getAllStructures(Main);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        break;
                                    case 3:
                                        // Moves the new structure 5 units east at a time and
                                        // recomputes its lat/lng in the same UTM zone and
                                        // hemisphere, up to 100 steps (500 units). For example, an
                                        // existing structure 0.4 away ends up 5.4 away after one
                                        // step, which clears the conflict. The list is not
                                        // reloaded here because nothing is deleted.
                                        for (int o = 0; o < 100; o++)
                                        {
                                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                                            {
                                                structure.X = structure.X + 5;
                                                ConvertBetweenUTMandLatLong cn = new ConvertBetweenUTMandLatLong();
                                                cn.Hemi = utm.Hemi;
                                                cn.Zone = utm.Zone;
                                                cn.X = structure.X;
                                                cn.Y = structure.Y;
                                                cn.ToLatLon();
                                                structure.Latitude = cn.Latitude;
                                                structure.Logitude = cn.Longitude;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        break;
                                }
                            }

                            if (!dontAdd)
                            {
                                // A row is still inserted when case 3 runs out of steps or when
                                // case 2 stops after 100 deletions.
                                if (!DatabaseInserction.addNewStructure(structure, Main))
                                {
                                    notSaved = true;
                                }
                            }

                        }

                    }

                    // Reloaded so that blasts are also checked against the structures just
                    // inserted from the points grid.
                    allStructures = Class.Database.DatabaseExtraction.getAllStructures(Main);

                    // Same steps as the points loop, applied to the blasts grid. conflictResult
                    // and sameOperation carry over from the points loop, so a choice applied to
                    // all conflicts there also covers blasts.
                    for (int i = 0; i < this.dataGridViewBlasts.Rows.Count; i++)
                    {

                        if ((bool)this.dataGridViewBlasts[0, i].Value == true)
                        {
                            ConvertBetweenUTMandLatLong utm = new ConvertBetweenUTMandLatLong();
                            utm.Latitude = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewBlasts[3, i].Value.ToString());
                            utm.Longitude = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewBlasts[4, i].Value.ToString());
                            utm.ToUTM();

                            DataGridViewComboBoxCell classificationCell = (DataGridViewComboBoxCell)this.dataGridViewBlasts[9, i];
                            int classification = 0;
                            for (int c = 0; c < classificationCell.Items.Count; c++)
                            {
                                if (classificationCell.Items[c] == classificationCell.Value)
                                {
                                    classification = c;
                                    break;
                                }
                            }

                            Class.Elements_Class.Structure structure = new Class.Elements_Class.Structure(this.Main)
                            {
                                Color = Color.Green,
                                Name = this.dataGridViewBlasts[1, i].Value != null ? this.dataGridViewBlasts[1, i].Value.ToString() : "",
                                Ppv = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewBlasts[2, i].Value.ToString()),
                                Latitude = utm.Latitude,
                                Logitude = utm.Longitude,
                                X = utm.X,
                                Y = utm.Y,
                                PpvFinlandCalculator = new Class.Elements_Class.PPVFinlandCalculator()
                                {
                                    Fk = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewBlasts[8, i].Value.ToString()),
                                    V1 = classification,
                                    Ace = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewBlasts[5, i].Value.ToString()),
                                    Freq = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(this.dataGridViewBlasts[6, i].Value.ToString()),
                                    UseValueBasedG = Equals(this.dataGridViewBlasts[7, i].Value, true)
                                },
                                Cx = 0,
                                Cy = 0
                            };

                            bool dontAdd = false;
                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                            {
                                if (!sameOperation)
                                {
                                    MelbemexNearStructure nw = new MelbemexNearStructure(structure, this);
                                    nw.ShowDialog(this);
                                }

                                if (conflictResult == 0) { return; }

                                switch (conflictResult)
                                {
                                    case 1:
                                        dontAdd = true;
                                        break;
                                    case 2:
                                        for (int o = 0; o < 100; o++)
                                        {
                                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                                            {
                                                DatabaseUpdate.tryDeleteStructure(allStructures.First(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1));
                                                allStructures = Class.Database.DatabaseExtraction.getAllStructures(Main);
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        break;
                                    case 3:
                                        for (int o = 0; o < 100; o++)
                                        {
                                            if (allStructures.Any(x => Math.Sqrt(Math.Pow((x.X + x.Cx) - structure.X - structure.Cx, 2) + Math.Pow((x.Y + x.Cy) - structure.Y - structure.Cy, 2)) < 1))
                                            {
                                                structure.X = structure.X + 5;
                                                ConvertBetweenUTMandLatLong cn = new ConvertBetweenUTMandLatLong();
                                                cn.Hemi = utm.Hemi;
                                                cn.Zone = utm.Zone;
                                                cn.X = structure.X;
                                                cn.Y = structure.Y;
                                                cn.ToLatLon();
                                                structure.Latitude = cn.Latitude;
                                                structure.Logitude = cn.Longitude;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        break;
                                }
                            }

                            if (!dontAdd)
                            {
                                if (!DatabaseInserction.addNewStructure(structure, Main))
                                {
                                    notSaved = true;
                                }
                            }

                        }

                    }

                    // The progress indicator is shown and hidden again with nothing in between,
                    // after all inserts have already run, and the buttons are re-enabled at the
                    // same point.
                    this.circularProgress1.Visible = true;
                    this.circularProgress1.IsRunning = true;
                    this.button1.Enabled = false;
                    this.buttonOk.Enabled = false;



                    this.circularProgress1.Visible = false;
                    this.circularProgress1.IsRunning = false;
                    this.button1.Enabled = true;
                    this.buttonOk.Enabled = true;
                    // Only the false-return failures collected in notSaved reach this message.
                    // Exceptions are reported by the catch below, which includes the exception
                    // text.
                    if (notSaved)
                    {
                        MessageBox.Show("Some data could not be saved.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("Data inserted with success.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception ee)
                {
                    MessageBox.Show("Some data could not be saved: " + ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Runs after both the success message and the error message, but not after the
                // early return taken when conflictResult is 0.
                this.Close();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Closes without saving. Any inserts made by an earlier click stay in the database.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
