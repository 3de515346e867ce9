/*
 * Lets the user edit the firing times of a set of boreholes in a grid, writes each accepted time
 * straight into the borehole objects, and rolls the changes back on cancel. The constructor saves
 * an undo state and finds the holes linked by drag flows. PopulateDataGrid then turns the filtered
 * holes into one row per timed detonator (collar, decks, extras) and hides rows whose detonator or
 * charge is flagged invalid. CellEnter and CellEndEdit find the borehole through the hidden
 * hole-number column and use the hidden type and position columns to choose which detonator time
 * to set, rebuilding the detonating-time isolines for main-detonator times. On a close without
 * confirmation, FormClosing either replays the times captured for a single hole or calls undo, and
 * FormClosed notifies the dynamic pressure form after the check button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Represents a form for updating detonating times of boreholes.
    /// </summary>
    public partial class updateTimeBoreholes : Form
    {
        /// <summary>
        /// The caller's list itself is kept, not a copy, so every time written below changes the
        /// caller's borehole objects directly.
        /// </summary>
        private List<Borehole> boreholes = new List<Borehole>();
        private Main Main;

        /// <summary>
        /// Set by the OK and check buttons; while it is false, FormClosing rolls the edits back.
        /// </summary>
        private bool confirm;
        /// <summary>
        /// Holes currently listed, ordered by Number; the edit handlers look up a row's hole in
        /// this list by its number.
        /// </summary>
        private List<Borehole> selectedHoles = new List<Borehole>();
        /// <summary>
        /// Holes named as the source or target of any entry in Main.ListAuxDragFlow, matched by
        /// GlobalId; the set copy below gives quick lookups for the drag-tool filter.
        /// </summary>
        private List<Borehole> holesWithDragTool = new List<Borehole>();
        private HashSet<Borehole> setHolesWithDragTool = new HashSet<Borehole>();
        private DynamicPressureForm DynamicPressureForm;

        /// <summary>
        /// Grid column positions the handlers rely on: column 3 holds the hole number, 4 the row
        /// type and 2 the editable time, while the position column is read as the literal 5.
        /// </summary>
        private int boreholeNumberColumnIndex = 3;
        private int typeColumnIndex = 4;
        private int detonatingTimeIndex = 2;

        /// <summary>
        /// Cell text captured on entering a time cell and written back when an edit is rejected.
        /// </summary>
        private string textBackup = "";
        /// <summary>
        /// Filled the first time a single hole is listed; FormClosing reads it back by position.
        /// </summary>
        private List<double> timesBack = new List<double>();
        /// <summary>
        /// The single hole whose times went into timesBack; once set it is not cleared, so later
        /// rebuilds of the grid keep the first capture.
        /// </summary>
        private Borehole holeBack;
        /// <summary>
        /// Whether that hole had a main detonator at capture time, which tells FormClosing whether
        /// timesBack starts with that detonator's time.
        /// </summary>
        private bool inholeBack;

        /// <summary>
        /// Set by the caller; when true, a cancel restores the captured hole from timesBack instead
        /// of calling undo.
        /// </summary>
        public bool isFromBoreholeInfo;
        /// <summary>
        /// Marks a close through the check button, so FormClosed can notify the dynamic pressure
        /// form.
        /// </summary>
        private bool checkButtonClicked = false;

        /// <summary>
        /// Row indexes, in listing order, of rows whose detonator and charge are flagged invalid;
        /// HideRows hides them again after each edit.
        /// </summary>
        private List<int> toHide = new List<int>();
        /// <summary>
        /// Price given to any electronic detonator that CellEndEdit creates for a hole that had no
        /// main detonator.
        /// </summary>
        private double electronicPrice;

        /// <summary>
        /// Any exception during setup is caught and ignored, so the form still opens.
        /// </summary>
        public updateTimeBoreholes(List<Borehole> boreholes, Main Main, DynamicPressureForm DynamicPressureForm = null)
        {
            try
            {
                this.Main = Main;

                this.boreholes = boreholes;
                this.DynamicPressureForm = DynamicPressureForm;

                InitializeComponent();

                // Saves an undo state before anything is edited; the cancel path in FormClosing
                // undoes back to it when the form is not opened from borehole info.
                Main.UndoRedoClass.save();

                if (DynamicPressureForm != null)
                {
                    // The check button is shown only to callers that pass a dynamic pressure form,
                    // which FormClosed later notifies.
                    buttonCheck.Visible = true;
                }

                // List of all the boreholes that have a drag tool
                holesWithDragTool = boreholes.Where(x => Main.ListAuxDragFlow.Any(p => (p.from == x.GlobalId || p.to == x.GlobalId)))
                    .ToList();
                setHolesWithDragTool = new HashSet<Borehole>(holesWithDragTool);

                // Read once here and reused for every detonator created in CellEndEdit.
                electronicPrice = DatabaseExtraction.getElectronicPrice();

                PopulateDataGrid();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// This method populates the datagrid
        /// </summary>
        private void PopulateDataGrid()
        {
            // The spinner covers the rebuild; timer2 later hides it and shows the grid again.
            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            dataGridView1.Visible = false;


            selectedHoles = new List<Borehole>();

            // If the user don't want to see the holes with detonating time or inholedetonator equal to null indicates a empty hole
            if (!checkBoxShowEmpty.Checked)
            {
                // The default view lists holes with a main detonator and a non-negative time. The
                // empty view is its exact complement: no main detonator, or a negative time.
                selectedHoles = boreholes.Where(x => x.InholeDetonator != null && x.DetonatingTime >= 0).OrderBy(x => x.Number).ToList();
            }
            else
            {
                selectedHoles = boreholes.Where(x => x.InholeDetonator == null || x.DetonatingTime < 0).OrderBy(x => x.Number).ToList();
            }

            // The drag-tool filter narrows whichever of the two views was chosen.
            if (checkBoxDragToolOnly.Checked)
            {
                selectedHoles = selectedHoles.Where(x => setHolesWithDragTool.Contains(x)).ToList();
            }

            List<HoleNumberAndTime> listNumberAndTimes = new List<HoleNumberAndTime>();

            // timesBack is reset only while no hole has been captured, so the first capture
            // survives later rebuilds.
            if (holeBack == null)
            {
                timesBack = new List<double>();
            }
            // Captures the restore times the first time the filters leave exactly one hole, in the
            // order FormClosing replays them: the main detonator (if any), then each deck, then
            // each extra. Example: main 100, decks 120 and 140, and one extra at 160 give [100,
            // 120, 140, 160].
            if (selectedHoles.Count == 1 && holeBack == null)
            {
                Borehole p = selectedHoles.First();
                holeBack = p;
                inholeBack = p.InholeDetonator != null;

                if (p.InholeDetonator != null)
                {
                    timesBack.Add(p.InholeDetonator.TimeInhole);
                }

                for (int i = 0;i < p.Deck.Count; ++i)
                {
                    timesBack.Add(p.Deck[i].detonatingTime);
                }

                for (int i = 0; i < p.ExtraDetonators.Count; ++i)
                {
                    timesBack.Add(p.ExtraDetonators[i].detonator.TimeInhole);
                }
            }

            // Rows are appended in hole order, so each row's index is recorded as Count - 1 right
            // after it is added.
            toHide = new List<int>();
            // Row types are 0 for a collar header with no time, 1 for the main or first-deck time,
            // 2 for a later deck and 3 for an extra detonator; position indexes Deck or
            // ExtraDetonators.
            for (int i = 0; i < selectedHoles.Count; i++)
            {
                // If the hole has decks, the time of each deck is stored
                if (selectedHoles[i].DecksAux.Count > 0 && selectedHoles[i].Deck.Count > 0)
                {
                    // The collar
                    listNumberAndTimes.Add(new HoleNumberAndTime { Detonating_Time = "", Number = "" + selectedHoles[i].Number, holeNumber = selectedHoles[i].Number, type = 0, position = 0, Hole_Label = selectedHoles[i].Label });
                    // The first deck shows the hole's own DetonatingTime. A negative time shows as
                    // an empty cell, and other times are rounded to whole numbers by the {0:0}
                    // format.
                    listNumberAndTimes.Add(new HoleNumberAndTime { Detonating_Time = selectedHoles[i].DetonatingTime >= 0 ? string.Format("{0:0}", selectedHoles[i].DetonatingTime) : "", Number = "Deck 1", holeNumber = selectedHoles[i].Number, type = 1, position = 0, Hole_Label = selectedHoles[i].Label });
                    // IsValidDetonatorAndCharge holds one flag per deck: index 0 for this first
                    // deck and index j+1 for Deck[j].
                    if(!selectedHoles[i].IsValidDetonatorAndCharge.First())
                    {
                        toHide.Add(listNumberAndTimes.Count - 1);
                    }

                    // Only decks that also have a DecksAux entry get a row. Example: hole 7 with
                    // two entries in both Deck and DecksAux gives the rows 7 (type 0), Deck 1
                    // (type 1), Deck 2 (type 2, position 0) and Deck 3 (type 2, position 1).
                    for (int j = 0; j < selectedHoles[i].Deck.Count; j++)
                    {
                        if (j < selectedHoles[i].DecksAux.Count)
                        {
                            listNumberAndTimes.Add(new HoleNumberAndTime { Detonating_Time = selectedHoles[i].Deck[j].detonatingTime >= 0 ? string.Format("{0:0}", selectedHoles[i].Deck[j].detonatingTime) : "", Number = "Deck " + (j + 2), holeNumber = selectedHoles[i].Number, type = 2, position = j, Hole_Label = selectedHoles[i].Label });
                            if (!selectedHoles[i].IsValidDetonatorAndCharge[j+1])
                            {
                                toHide.Add(listNumberAndTimes.Count - 1);
                            }
                        }
                    }
                }
                // If the hole does not have decks, only the time of the detonator in the hole is retrieven
                else
                {
                    listNumberAndTimes.Add(new HoleNumberAndTime { Detonating_Time = selectedHoles[i].DetonatingTime >= 0 ? string.Format("{0:0}", selectedHoles[i].DetonatingTime) : "", Number = "Hole " + selectedHoles[i].Number, holeNumber = selectedHoles[i].Number, type = 1, position = 0, Hole_Label = selectedHoles[i].Label });
                    // Unlike the deck branch, this branch checks that the flag list is non-empty
                    // before reading its first element.
                    if(selectedHoles[i].IsValidDetonatorAndCharge.Count > 0 && !selectedHoles[i].IsValidDetonatorAndCharge.First())
                    {
                        toHide.Add(listNumberAndTimes.Count - 1);
                    }
                }
                // Extra detonators follow each hole's other rows, labelled from 1 upward, with
                // position as their index in ExtraDetonators.
                for(int j = 0; j < selectedHoles[i].ExtraDetonators.Count; j++)
                {
                    listNumberAndTimes.Add(new HoleNumberAndTime { Detonating_Time = selectedHoles[i].ExtraDetonators[j].detonator.TimeInhole >= 0 ? string.Format("{0:0}", selectedHoles[i].ExtraDetonators[j].detonator.TimeInhole) : "", Number = "Extra " + (j + 1), holeNumber = selectedHoles[i].Number, type = 3, position = j, Hole_Label = selectedHoles[i].Label });
                }
            }

            // Columns are generated from the bound rows; columns 0 and 1 are read-only labels, and
            // only the time column can be edited.
            dataGridView1.DataSource = listNumberAndTimes;
            dataGridView1.Columns[0].ReadOnly = true;
            dataGridView1.Columns[1].ReadOnly = true;
            dataGridView1.Columns[detonatingTimeIndex].ReadOnly = false;

            // Only the required columns are shown
            dataGridView1.Columns[2].Visible = true;
            // The hole number, type and position columns stay hidden but are still read by the
            // handlers.
            dataGridView1.Columns[3].Visible = false;
            dataGridView1.Columns[4].Visible = false;
            dataGridView1.Columns[5].Visible = false;

            dataGridView1.Columns[1].HeaderText = "Hole Label";
            dataGridView1.Columns[detonatingTimeIndex].HeaderText = "Detonating Time";
            dataGridView1.Columns[detonatingTimeIndex].DefaultCellStyle.Format = "0";
            dataGridView1.Columns[0].DefaultCellStyle.SelectionForeColor = Color.Black;

            // Binding is suspended while rows are hidden, because a bound DataGridView refuses to
            // hide the row at the currency manager's current position.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
            cm.SuspendBinding();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Example: toHide [2, 5] hides the third and sixth rows; the indexes match because
                // the rows follow the order of listNumberAndTimes.
                if (toHide.Any(x => x == i))
                {
                    dataGridView1.Rows[i].Visible = false;
                }
            }
            cm.ResumeBinding();

            // Both timers restart on every rebuild, so the new rows are recolored and the grid is
            // shown again.
            timer2.Enabled = true;
            timer1.Enabled = true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Keeps the edits, because FormClosing skips its rollback when confirm is set.
            confirm = true;
            Close();
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            // Closes without setting confirm, so FormClosing rolls the edits back.
            Close();
        }

        /// <summary>
        /// Entering any cell marks the row's hole on the main view; entering a time cell first
        /// writes the cell's current value back into the matching detonator.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // If the cell is part of the detonator times
                if (e.ColumnIndex == detonatingTimeIndex)
                {
                    // A backup of the time is saved in case the entered text is invalid
                    textBackup = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();


                    // The type column is compared as text, and both the plain and the zero-padded
                    // forms are accepted.
                    switch (dataGridView1[typeColumnIndex, e.RowIndex].Value.ToString())
                    {
                        // Case where is the inhole detonator
                        case "1":
                        case "01":
                            // Finds the row's hole by number; if it is not listed, First throws,
                            // and the catch below ends the handler without marking the hole.
                            Borehole bo = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));

                            // If the borehole had a null inhole detonator, allow to change that
                            if(bo.InholeDetonator == null)
                            {
                                break;
                            }
                            bo.InholeDetonator.TimeInhole = Convert.ToDouble(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString());
                            bo.DetonatingTime = bo.InholeDetonator.TimeInhole;
                            Isolines.prepareIsolinesDetonatingTime(Main, Main.IsolineInterval);
                            break;

                        // Case where is a deck detonator
                        case "2":
                        case "02":
                            Borehole bd = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));
                            if(bd.InholeDetonator == null)
                            {
                                break;
                            }
                            // Column 5 holds the row's position, which here is the index into
                            // Deck.
                            int pos = Convert.ToInt32(dataGridView1[5, e.RowIndex].Value.ToString());
                            bd.Deck[pos].detonatingTime = Convert.ToDouble(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString());
                            // The deck time and the deck detonator's inhole time are kept equal.
                            bd.Deck[pos].Detonator.TimeInhole = bd.Deck[pos].detonatingTime;
                            break;

                        // Case where it an extra detonator
                        case "3":
                        case "03":
                            Borehole be = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));
                            if (be.InholeDetonator == null)
                            {
                                break;
                            }
                            // Here the position indexes ExtraDetonators, and only that detonator's
                            // time is set.
                            int posb = Convert.ToInt32(dataGridView1[5, e.RowIndex].Value.ToString());
                            be.ExtraDetonators[posb].detonator.TimeInhole = Convert.ToDouble(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString());
                            break;

                    }

                }

                dataGridView1.DefaultCellStyle.ForeColor = Color.Black;
                dataGridView1.DefaultCellStyle.SelectionForeColor = Color.Black;

                // Runs for every column. It marks the hole with a red point whose size is the
                // diameter times the zoom setting times 2.2; for example, diameter 0.1 with zoom
                // 10 gives 2.2.
                Borehole bq = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));
                this.Main.SelectedBoreholeElectronic = new DrawPoint(bq.Position, bq.Diameter * this.Main.getConfiguration().ZoomBoreholeDiameter * 2.2f, this.Main.getXNA(), Microsoft.Xna.Framework.Color.Red);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// After an edit, validates the typed time and writes it into the main, deck or extra
        /// detonator chosen by the row's type.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Rows that should not be modifiable
                HideRows();

                // Validation to prevent silent crashes
                if (e.RowIndex < 0)
                {
                    return;
                }

                if (dataGridView1.Rows.Count == 0)
                {
                    return;
                }

                if (e.RowIndex >= dataGridView1.Rows.Count)
                {
                    return;
                }

                // Asegurarse de que el valor es un número válido
                if (!double.TryParse(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString(), out double val))
                {
                    dataGridView1[detonatingTimeIndex, e.RowIndex].Value = textBackup;
                    return;
                }

                // El tiempo máximo de los detonadores será de 30000
                if (val > 30000)
                {
                    // Example: typing 45000 leaves 30000 both in the cell and in val.
                    dataGridView1[detonatingTimeIndex, e.RowIndex].Value = "30000";
                    val = 30000;
                }

                // El tiempo mínimo de los detonadores trendrá que ser 0
                if (val < 0)
                {
                    // Example: -5 is rejected and the previous text is restored, not clamped to 0.
                    dataGridView1[detonatingTimeIndex, e.RowIndex].Value = textBackup;
                    return;
                }

                switch (dataGridView1[typeColumnIndex, e.RowIndex].Value.ToString())
                {
                    // Case where it should not be a valid Detonator
                    case "0":
                    // Collar rows carry no time, so any value typed there is cleared.
                    case "00":
                        dataGridView1[detonatingTimeIndex, e.RowIndex].Value = "";
                        return;

                    // Case where is the inhole detonator
                    case "1":
                    case "01":
                        Borehole b = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));
                        
                        // If the borehole had a null inhole detonator, allow to change that with an electronic detonator
                        if (b.InholeDetonator == null)
                        {
                            // A hole given a time here gets a new electronic main detonator whose
                            // times start unset at -1, and it is no longer marked as the first
                            // borehole.
                            b.FirstBorehole = false;
                            b.DetonatingTime = -1;
                            b.InholeDetonator = new Detonator() { Name = "Electronic", TimeInhole = -1, TimeSurface = -1, TypeDetonator = Detonator.typeOfDetonator.Electronic, Price = this.electronicPrice };
                            // If any extra detonator is not electronic, all the extras are
                            // dropped, not only the non-electronic ones.
                            if (b.ExtraDetonators.Any(x => x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            {
                                b.ExtraDetonators = new List<ExtraDetonator>();
                            }
                        }
                        // Reads the cell rather than val, so a value clamped to 30000 is read back
                        // from the cell.
                        b.InholeDetonator.TimeInhole = Convert.ToDouble(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString());
                        b.DetonatingTime = b.InholeDetonator.TimeInhole;
                        // Only main-detonator edits rebuild the isolines here.
                        Isolines.prepareIsolinesDetonatingTime(this.Main, this.Main.IsolineInterval);
                        break;

                    // Case where is a deck detonator
                    case "2":
                    case "02":
                        Borehole bq = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));
                        // Deck and extra edits create the same electronic main detonator when the
                        // hole lacks one.
                        if (bq.InholeDetonator == null)
                        {
                            bq.FirstBorehole = false;
                            bq.DetonatingTime = -1;
                            bq.InholeDetonator = new Detonator() { Name = "Electronic", TimeInhole = -1, TimeSurface = -1, TypeDetonator = Detonator.typeOfDetonator.Electronic, Price = this.electronicPrice };
                            if (bq.ExtraDetonators.Any(x => x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            {
                                bq.ExtraDetonators = new List<ExtraDetonator>();
                            }
                        }
                        // Column 5 indexes Deck, and the deck and its detonator receive the same
                        // time.
                        int pos = Convert.ToInt32(dataGridView1[5, e.RowIndex].Value.ToString());
                        bq.Deck[pos].detonatingTime = Convert.ToDouble(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString());
                        bq.Deck[pos].Detonator.TimeInhole = bq.Deck[pos].detonatingTime;
                        break;

                    // Case where it's an extra detonator
                    case "3":
                    case "03":
                        Borehole bw = selectedHoles.First(x => x.Number == Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, e.RowIndex].Value.ToString()));
                        if (bw.InholeDetonator == null)
                        {
                            bw.FirstBorehole = false;
                            bw.DetonatingTime = -1;
                            bw.InholeDetonator = new Detonator() { Name = "Electronic", TimeInhole = -1, TimeSurface = -1, TypeDetonator = Detonator.typeOfDetonator.Electronic, Price = this.electronicPrice };
                            if (bw.ExtraDetonators.Any(x => x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                            {
                                bw.ExtraDetonators = new List<ExtraDetonator>();
                            }
                        }
                        // Here the position indexes ExtraDetonators.
                        int posb = Convert.ToInt32(dataGridView1[5, e.RowIndex].Value.ToString());
                        bw.ExtraDetonators[posb].detonator.TimeInhole = Convert.ToDouble(dataGridView1[detonatingTimeIndex, e.RowIndex].Value.ToString());
                        break;

                }

                dataGridView1.DefaultCellStyle.ForeColor = Color.Black;
                dataGridView1.DefaultCellStyle.SelectionForeColor = Color.Black;
            }
            catch (Exception)
            {
                // Any failure, such as a hole number not found in selectedHoles or a position out
                // of range, puts the backup text back in the cell.
                dataGridView1[detonatingTimeIndex, e.RowIndex].Value = textBackup;
            }
        }

        /// <summary>
        /// Rolls back unconfirmed edits and clears the hole marker on every close.
        /// </summary>
        private void updateTimeBoreholes_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!confirm)
            {
                // A form opened from borehole info restores only the captured single hole; any
                // other form undoes back to the state saved in the constructor.
                if (isFromBoreholeInfo)
                {
                    // pos walks timesBack in capture order, and each step stops once the list runs
                    // out.
                    int pos = 0;
                    Borehole b = holeBack;

                    // The main time is restored only if the hole had a main detonator at capture
                    // and still has one; if it had none, timesBack starts with the deck times.
                    if (b != null && inholeBack && b.InholeDetonator != null && pos < timesBack.Count)
                    {
                        // If cancel is clicked, back to the stored times
                        b.InholeDetonator.TimeInhole = timesBack[pos];
                        b.DetonatingTime = timesBack[pos];
                        pos++;
                    }

                    // Example: [100, 120, 140, 160] with two decks and one extra restores main
                    // 100, decks 120 and 140, and extra 160.
                    for (int i = 0; b != null && i < b.Deck.Count && pos < timesBack.Count; ++i)
                    {
                        b.Deck[i].detonatingTime = timesBack[pos];
                        b.Deck[i].Detonator.TimeInhole = timesBack[pos];
                        pos++;
                    }

                    for (int i = 0; b != null && i < b.ExtraDetonators.Count && pos < timesBack.Count; ++i)
                    {
                        b.ExtraDetonators[i].detonator.TimeInhole = timesBack[pos];
                        pos++;
                    }

                    // The isolines are rebuilt from the restored times.
                    Isolines.prepareIsolinesDetonatingTime(this.Main, this.Main.IsolineInterval);
                }
                else
                {
                    // If cancel is clicked, back to the stored times
                    this.Main.UndoRedoClass.undo();
                    // The isolines are rebuilt for the undone state.
                    Isolines.prepareIsolinesDetonatingTime(this.Main, this.Main.IsolineInterval);
                }

            }
            // Cleared whether or not the edits were confirmed, so the red marker does not stay on
            // the main view.
            this.Main.SelectedBoreholeElectronic = null;

        }

        /// <summary>
        /// If the entered data is not an integer, this message will appear
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The grid raises this event for a value it cannot store in the bound cell; showing
            // the message is the only response.
            MessageBox.Show("You need to introduce an integer data!", "",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            
        }

        /// <summary>
        /// This method hide rows that should not be visible
        /// </summary>
        private void HideRows()
        {
            try
            {
                // Nothing is done when the grid is empty or no row was flagged.
                if (dataGridView1.Rows.Count == 0 || toHide == null || toHide.Count == 0)
                {
                    return;
                }

                CurrencyManager cm = (CurrencyManager)this.BindingContext[dataGridView1.DataSource];
                // Suspended for the same reason as in PopulateDataGrid: otherwise the current row
                // could not be hidden.
                cm.SuspendBinding();

                foreach (var rowIndex in toHide)
                {
                    // Indexes outside the current grid are skipped.
                    if (rowIndex >= 0 && rowIndex < dataGridView1.Rows.Count)
                    {
                        dataGridView1.Rows[rowIndex].Visible = false;
                    }
                }

                cm.ResumeBinding();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Background for the rows of the matrix
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Colors by row index alone, independent of the per-hole grouping that timer1 applies
            // to row styles.
            if (e.RowIndex % 2 == 0)
            {
                e.CellStyle.BackColor = Color.White;
            }
            else
            {
                e.CellStyle.BackColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Apply backcolor for the rows and change the selection forecolor for the first column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {

            try
            {
                // Runs once per rebuild: it disables itself at once, and PopulateDataGrid turns it
                // back on.
                timer1.Enabled = false;

                // cont counts the hole changes so far, so all rows of one hole share a color.
                // Example: hole numbers 3, 3, 5, 8 give cont 0, 0, 1, 2 and the colors gray, gray,
                // white, gray.
                int cont = 0;
                // On an empty grid, reading row 0 throws, and the catch ends the tick.
                int idRefExistingHole = Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, 0].Value.ToString());
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    int currentHoleNumber = Convert.ToInt32(dataGridView1[boreholeNumberColumnIndex, i].Value.ToString());
                    if (currentHoleNumber != idRefExistingHole)
                    {
                        cont = cont + 1;
                        idRefExistingHole = currentHoleNumber;
                    }

                    if (cont % 2 == 0)
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGray;
                        // The selection colors of column 0 match the row color, so a selected
                        // label cell looks the same as an unselected one.
                        dataGridView1.Rows[i].Cells[0].Style.SelectionBackColor = Color.LightGray;
                        dataGridView1.Rows[i].Cells[0].Style.SelectionForeColor = Color.Black;
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1.Rows[i].Cells[0].Style.SelectionBackColor = Color.White;
                        dataGridView1.Rows[i].Cells[0].Style.SelectionForeColor = Color.Black;
                    }
                }
            }
            catch
            {
            }
        }

        private void updateTimeBoreholes_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fires 500 ms after a rebuild, disables itself, hides the spinner and shows the grid.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            dataGridView1_CellValidating(null, null);

            timer2.Enabled = false;

            circularProgress1.Visible = false;
            dataGridView1.Visible = true;
        }

        private void buttonCheck_Click(object sender, EventArgs e)
        {
            // Also confirms, so the edits are kept, and flags FormClosed to call receiveCheck.
            confirm = true;
            checkButtonClicked = true;
            Close();
        }

        private void updateTimeBoreholes_FormClosed(object sender, FormClosedEventArgs e)
        {
            // receiveCheck runs only after a check-button close, once FormClosing has already kept
            // the edits.
            if (this.DynamicPressureForm != null && checkButtonClicked)
            {
                this.DynamicPressureForm.receiveCheck();
            }
        }

        private void dataGridView1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void buttonOk_MouseEnter(object sender, EventArgs e)
        {
            buttonOk.Focus();
        }

        private void checkBoxShowEmpty_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilding the grid also rebuilds toHide; timesBack keeps its first capture. Edits already written to the
            // boreholes remain.
            PopulateDataGrid();
        }

        private void checkBoxDragToolOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Performs the same rebuild as the empty-holes box, now with the drag-tool filter
            // switched.
            PopulateDataGrid();
        }
    }
}
