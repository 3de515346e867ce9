/*
 * Shows a grid of blast holes tested against their dynamic pressure settings and lets the user
 * repair them one at a time or all at once. The constructor keeps the caller's lists, and start
 * rebuilds the whole grid from them in a fixed order: invalid holes first, then valid holes, then
 * holes without a setting. Each repair changes the hole, re-tests it with
 * DynamicPressureClass.TryApplyDPToIndividualHole, moves or replaces the list entry, and calls
 * start again, so grid row indexes always match list positions. Fix All runs the same repairs on a
 * BackgroundWorker, and the spinner's IsRunning flag keeps grid clicks and Check All out while it
 * works. Valid holes with near neighbours can have their timing edited through
 * updateTimeBoreholes, and receiveCheck marks the hole last opened that way as checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Class.DynamicPressure
{
    public partial class DynamicPressureForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Every hole shown, in grid-row order; start replaces it with a new list on each rebuild.
        /// </summary>
        List<Borehole> listHoles = new List<Borehole>();
        /// <summary>
        /// Neighbour lists for the valid holes only, so holesNear[i] belongs to validHoles[i], not
        /// to grid row i.
        /// </summary>
        List<List<Borehole>> holesNear = new List<List<Borehole>>();

        /// <summary>
        /// These are the caller's own list objects, not copies, so every RemoveAt and Add below
        /// also changes the lists the caller holds.
        /// </summary>
        List<Borehole> validHoles, withoutDP;
        /// <summary>
        /// Each entry is read through dynamic members: hole is cast to Borehole and problemNumber
        /// to int, selecting which column gets the warning icon and which repair is tried.
        /// </summary>
        List<dynamic> invalidHoles;

        /// <summary>
        /// Set when Fix All is clicked; FormClosing reads and clears it to treat the next close
        /// attempt specially.
        /// </summary>
        bool fixAllClick = false;
        /// <summary>
        /// Set by the worker once it tries any repair of types 1 to 4; decides whether FormClosing
        /// asks the user or just cancels.
        /// </summary>
        bool showmsgbox = false;

        /// <summary>
        /// Controls whether the Edit Timing and Check columns (indexes 10 and 11) are shown.
        /// </summary>
        bool showLast2Columns;



        /// <summary>
        /// Validates nothing itself; it stores the lists and fills the grid at once, so the form
        /// shows its data before Load.
        /// </summary>
        public DynamicPressureForm(List<Borehole> validHoles, List<dynamic> invalidHoles, List<Borehole> withoutDP=null,bool showLast2Columns=true)
        {
            this.validHoles = validHoles;
            this.invalidHoles = invalidHoles;
            this.withoutDP = withoutDP;
            this.showLast2Columns = showLast2Columns;

            // A null list becomes empty so start can call ForEach on it without a check.
            if (this.withoutDP == null)
            {
                this.withoutDP = new List<Borehole>();
            }

            // InitializeComponent must run first because start writes straight into dataGridView1
            // and its columns.
            InitializeComponent();
            start();
        }

        /// <summary>
        /// Rebuilds the grid from scratch from the three lists, resetting listHoles and holesNear
        /// so they stay in step with the new rows; any exception is shown in a message box and
        /// leaves a partly filled grid.
        /// </summary>
        private void start()
        {
            try
            {
                dataGridView1.Rows.Clear();
                listHoles = new List<Borehole>();
                holesNear = new List<List<Borehole>>();

                
                // Invalid holes take the first rows, so row r with r below invalidHoles.Count is
                // invalidHoles[r]; CellClick depends on this.
                invalidHoles.ForEach(x =>
                {
                    dataGridView1.Rows.Add();

                    // Rows.Add appends, so the new row is always the last one; with
                    // AllowUserToAddRows off there is no trailing blank row to skip.
                    int this_row = dataGridView1.Rows.Count - 1;

                    Borehole this_hole = (Borehole)x.hole;
                    listHoles.Add(this_hole);

                    // Numbering starts at 1 and runs through all three groups, e.g. 2 invalid
                    // holes and 3 valid ones number the first valid row 3.
                    dataGridView1[0, this_row].Value = (this_row + 1).ToString();
                    dataGridView1[1, this_row].Value = this_hole.Number.ToString();
                    dataGridView1[2, this_row].Value = this_hole.Label;

                    int this_col = 1;
                    // Maps the problem number to its image column: 1 to Hole Length (4), 2 to
                    // Charge Column (5), 3 to Diameter (6), 4 to Explosive (7), 5 to Lithology
                    // (8).
                    switch ((int)x.problemNumber)
                    {
                        case 1: this_col = 4; break;
                        case 2: this_col = 5; break;
                        case 3: this_col = 6; break;
                        case 4: this_col = 7; break;
                        case 5: this_col = 8; break;
                    }

                    dataGridView1[this_col, this_row].Value = Properties.Resources.exclamation;

                    // Every invalid row gets the Fix icon in column 9, which CellClick uses as its
                    // button, and a cancel mark in the Check column.
                    dataGridView1[9, this_row].Value = Properties.Resources.fix_24x24;
                    dataGridView1[11, this_row].Value = Properties.Resources.cancel_24x24;
                });

                // Valid holes follow the invalid ones, so valid hole i sits at row
                // invalidHoles.Count + i.
                validHoles.ForEach(x =>
                {
                    dataGridView1.Rows.Add();

                    int this_row = dataGridView1.Rows.Count - 1;

                    Borehole this_hole = x;
                    List<Borehole> near = new List<Borehole>();

                    listHoles.Add(this_hole);
                    dataGridView1[0, this_row].Value = (this_row + 1).ToString();
                    dataGridView1[1, this_row].Value = this_hole.Number.ToString();
                    dataGridView1[2, this_row].Value = this_hole.Label;

                    dataGridView1[3, this_row].Value = Properties.Resources.ok_24x24;

                    // Neighbours are taken from every borehole on the terrain except this one, not
                    // only from the holes listed in this form.
                    near = Main.GetInstance().getTerrain().BoreholesList.Where(p => p != this_hole).ToList();
                    if (near.Count > 0)
                    {
                        // Keeps holes whose 3D distance is within the hole's
                        // DynamicPressure.Distance; with Distance 10, a hole at (6, 8, 0) from
                        // this one at the origin is exactly 10 away and is kept.
                        near = near.Select(p => new { p = p, distance = Microsoft.Xna.Framework.Vector3.Distance(p.Position, this_hole.Position) })
                                   .Where(p => p.distance <= this_hole.DynamicPressure.Distance)?.
                                   Select(p => p.p).
                                   ToList();
                        if (near == null)
                        {
                            near = new List<Borehole>();
                        }
                    }
                    holesNear.Add(near);

                    // A hole with no neighbours in range is marked checked at once; otherwise it
                    // stays unchecked until timing is edited or Check All is used, and start
                    // writes that flag back to the hole.
                    if (holesNear.Last().Count == 0 || this_hole.DynamicPressureChecked)
                    {
                        dataGridView1[11, this_row].Value = Properties.Resources.ok_24x24;
                        this_hole.DynamicPressureChecked = true;
                    }
                    else
                    {
                        // The Edit Timing icon is placed only here, and CellClick requires a
                        // non-null value in column 10 before opening the timing dialog.
                        dataGridView1[10, this_row].Value = Properties.Resources.editTime_24x24;
                        dataGridView1[11, this_row].Value = Properties.Resources.cancel_24x24;

                        this_hole.DynamicPressureChecked = false;
                    }
                });

                // Rows of holes without a dynamic pressure setting, collected here so they can be
                // grayed after all rows exist.
                List<int> grayScale = new List<int>();

                // These rows get no Fix or Edit Timing icon, so clicks on them fall outside every
                // handled range in CellClick.
                withoutDP.ForEach(x => {
                    dataGridView1.Rows.Add();

                    int this_row = dataGridView1.Rows.Count - 1;
                    grayScale.Add(this_row);

                    Borehole this_hole = x;
                    listHoles.Add(this_hole);
                    dataGridView1[0, this_row].Value = (this_row + 1).ToString();
                    dataGridView1[1, this_row].Value = this_hole.Number.ToString();
                    dataGridView1[2, this_row].Value = this_hole.Label;

                    dataGridView1[11, this_row].Value = Properties.Resources.cancel_24x24;
                });

                // An image cell with no value would otherwise draw the grid's default
                // missing-image glyph; a null NullValue leaves empty cells blank.
                dataGridView1.Columns[3].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[4].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[5].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[6].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[7].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[8].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[9].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[10].DefaultCellStyle.NullValue = null;
                dataGridView1.Columns[11].DefaultCellStyle.NullValue = null;

                dataGridView1.Columns[0].ReadOnly = true;
                dataGridView1.Columns[1].ReadOnly = true;
                dataGridView1.Columns[2].ReadOnly = true;
                dataGridView1.Columns[3].ReadOnly = true;
                dataGridView1.Columns[4].ReadOnly = true;
                dataGridView1.Columns[5].ReadOnly = true;
                dataGridView1.Columns[6].ReadOnly = true;
                dataGridView1.Columns[7].ReadOnly = true;
                dataGridView1.Columns[8].ReadOnly = true;
                dataGridView1.Columns[9].ReadOnly = false;
                dataGridView1.Columns[10].ReadOnly = false;
                dataGridView1.Columns[11].ReadOnly = true;

                // Column 0 keeps the running number but is hidden.
                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[10].Visible = this.showLast2Columns;
                dataGridView1.Columns[11].Visible = this.showLast2Columns;


                // Grays the text of every row that came from withoutDP, using the row indexes
                // saved while those rows were added.
                for (int i = 0; i < grayScale.Count; i++)
                {
                    dataGridView1.Rows[grayScale[i]].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Index into validHoles, not a grid row, of the hole whose timing dialog was opened last;
        /// receiveCheck uses it.
        /// </summary>
        int lastRowClicked;

        /// <summary>
        /// Handles the two clickable icon columns: 9 repairs an invalid hole, 10 opens timing
        /// editing for a valid one. Header clicks have RowIndex -1 and are ignored by both checks.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The lists belong to the Fix All worker while it runs.
                if (circularProgress1.IsRunning) return;
                if (e.ColumnIndex == 9 && e.RowIndex >= 0)
                {
                    int row = e.RowIndex;
                    // Only rows below invalidHoles.Count are invalid-hole rows; valid and
                    // withoutDP rows have no Fix icon and are skipped.
                    if (row < invalidHoles.Count)
                    {
                        dynamic p = invalidHoles[row];
                        Borehole this_hole = (Borehole)p.hole;
                        DynamicPressure dp = this_hole.DynamicPressure;

                        // Each case changes the hole to match its DynamicPressure, re-tests it,
                        // then either replaces the entry with the new problem record or moves the
                        // hole to validHoles; if the test returns neither list with entries,
                        // nothing changes and the grid is not rebuilt. Problem numbers other than
                        // 1 to 4 do nothing here.
                        switch ((int)p.problemNumber)
                        {
                            case 1: //HoleLenght_problem

                                // The hole's length is set to the length stored in its
                                // DynamicPressure.
                                double problemLenght = dp.HoleLenght;
                                this_hole.updateLength((float)problemLenght);

                                var validOrInvalid = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                List<dynamic> invalidl = validOrInvalid.invalidHoles;
                                List<Borehole> validl = validOrInvalid.validHoles;

                                // The return stops the valid branch from also running, so a hole
                                // that is still invalid keeps its row with the new problem type.
                                if (invalidl.Count > 0)
                                {
                                    invalidHoles[row] = invalidl[0];
                                    start();
                                    return;
                                }
                                // RemoveAt shifts later invalid rows up by one and the hole is
                                // appended to the end of validHoles, so it reappears as the last
                                // valid row after start.
                                if (validl.Count > 0)
                                {
                                    invalidHoles.RemoveAt(row);
                                    validHoles.Add(validl[0]);
                                    start();
                                }
                                break;

                            case 2: // FullChargeColumn_problem

                                // The difference between the pressure's explosive length and the
                                // hole's current charge length is taken from the stemming,
                                // lengthening the charge by that amount.
                                double chargeColumnLength = this_hole.getChargeColumnLength;
                                if (this_hole.DecksAux.Count > 0)
                                {
                                    // Example: explosive length 8, charge length 6.5 and stemming
                                    // 3 give a difference of 1.5 and new stemming of 1.5.
                                    double problemLenghtc = dp.ExplosiveLenght - chargeColumnLength;
                                    double diference_this = this_hole.Stemming - (float)problemLenghtc;

                                    // With decks, the new stemming is compared with the position
                                    // of the last DecksAux entry; continuing the example, a last
                                    // position of 1.0 is below 1.5, so a warning is shown and the
                                    // hole is left unchanged.
                                    if (diference_this > this_hole.DecksAux.Last().position)
                                    {
                                        Form temp = new Form() { TopMost = true };
                                        MessageBox.Show(temp, "Is not possible to fix the explosive column length due to the deck size.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    }
                                    else
                                    {
                                        this_hole.Stemming = (float)diference_this;
                                        this_hole.update();

                                        var validOrInvalidch = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                        List<dynamic> invalidlc = validOrInvalidch.invalidHoles;
                                        List<Borehole> validlc = validOrInvalidch.validHoles;

                                        if (invalidlc.Count > 0)
                                        {
                                            invalidHoles[row] = invalidlc[0];
                                            start();
                                            return;
                                        }
                                        if (validlc.Count > 0)
                                        {
                                            invalidHoles.RemoveAt(row);
                                            validHoles.Add(validlc[0]);
                                            start();
                                        }
                                    }

                                }
                                else
                                {
                                    // Without decks there is no bound: stemming drops by the
                                    // difference, and a charge already longer than the target
                                    // makes the difference negative and raises the stemming
                                    // instead.
                                    double problemLenghtc = dp.ExplosiveLenght - chargeColumnLength; 
                                    this_hole.Stemming -= (float)problemLenghtc;
                                    this_hole.update();

                                    var validOrInvalidch = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                    List<dynamic> invalidlc = validOrInvalidch.invalidHoles;
                                    List<Borehole> validlc = validOrInvalidch.validHoles;

                                    if (invalidlc.Count > 0)
                                    {
                                        invalidHoles[row] = invalidlc[0];
                                        start();
                                        return;
                                    }
                                    if (validlc.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(row);
                                        validHoles.Add(validlc[0]);
                                        start();
                                    }
                                }

                                break;

                            case 3: // diameter_problem

                                var drillerToBeUsed = dp.Driller;

                                // The driller named by the pressure setting must exist in the
                                // drilling database, matched with Drilling.areEquals; otherwise
                                // only a warning is shown.
                                var driller = DatabaseExtraction.getDrillingFromDB(Main.GetInstance()).FirstOrDefault(x => Drilling.areEquals(x, drillerToBeUsed));

                                if (driller == null)
                                {
                                    Form temp = new Form() { TopMost = true };
                                    MessageBox.Show(temp, "The driller used by the Dynamic Pressure is not available in your database!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    this_hole.Drilling = driller;
                                    // The driller's Diameter is divided by 1000 before being
                                    // stored on the hole, e.g. 152 becomes 0.152.
                                    this_hole.Diameter = driller.Diameter / (float)1000;
                                    this_hole.update();

                                    var validOrInvaliddiameter = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                    List<dynamic> invaliddiameter = validOrInvaliddiameter.invalidHoles;
                                    List<Borehole> validdiameter = validOrInvaliddiameter.validHoles;

                                    if (invaliddiameter.Count > 0)
                                    {
                                        invalidHoles[row] = invaliddiameter[0];
                                        start();
                                        return;
                                    }
                                    if (validdiameter.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(row);
                                        validHoles.Add(validdiameter[0]);
                                        start();
                                    }
                                }
                                break;


                            case 4://charge_column_problem

                                ChargeRule cr = new ChargeRule();

                                // The explosive is looked up among all loaded explosives with
                                // compareTwoExplosivesWithoutName, so a match does not depend on
                                // the name.
                                var explosiveUsed = Main.GetInstance().AllExplosives.FirstOrDefault(x => Explosives.compareTwoExplosivesWithoutName(x, dp.Explosive, true));
                                if (explosiveUsed == null)
                                {
                                    Form temp = new Form() { TopMost = true };
                                    MessageBox.Show(temp, "The explosive used by the Dynamic Pressure is not available in your database!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                else
                                {
                                    // Boosters are refused and the hole is left as it was.
                                    if (explosiveUsed.TypeExplosive == Explosives.typeOfExplosive.booster)
                                    {
                                        Form temp = new Form() { TopMost = true };
                                        MessageBox.Show(temp, "The explosive used by the Dynamic Pressure is a booster!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    }
                                    else
                                    {
                                        // The new rule's code is one above the highest existing
                                        // code, or 1 when there are none; codes 3 and 7 give 8. It
                                        // charges deck 1 with quantity 100 of the found explosive.
                                        cr = new ChargeRule()
                                        {
                                            Code = (Main.GetInstance().AllChargeRules.Count > 0) ? Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1 : 1,
                                            DeckNumber = 1,
                                            Explosive = explosiveUsed,
                                            IsFit = false,
                                            Metric = false,
                                            Qty = 100,
                                            RuleName = "",
                                        };

                                        // Extra detonators, decks and entered charges are cleared
                                        // before the charge is rebuilt from the single new rule.
                                        this_hole.ChargeRuleCode = cr.Code;
                                        this_hole.ExtraDetonators = new List<ExtraDetonator>();
                                        this_hole.Deck = new List<deck>();
                                        this_hole.InputedChargeList = new List<InputedChargeAuxiliar>();

                                        // The rule is passed in a one-item list because it is not
                                        // yet in AllChargeRules.
                                        ChargeRule.calculateChargeCylinder(cr.Code, this_hole, new List<ChargeRule>() { cr });

                                        this_hole.update();

                                        // The rule is added after its code was taken, so the next
                                        // new rule gets a higher code; it stays in the list even
                                        // if the hole remains invalid.
                                        Main.GetInstance().AllChargeRules.Add(cr);

                                        var validOrInvalidh = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                        List<dynamic> invalidh = validOrInvalidh.invalidHoles;
                                        List<Borehole> validh = validOrInvalidh.validHoles;

                                        if (invalidh.Count > 0)
                                        {
                                            invalidHoles[row] = invalidh[0];
                                            start();
                                            return;
                                        }
                                        if (validh.Count > 0)
                                        {
                                            invalidHoles.RemoveAt(row);
                                            validHoles.Add(validh[0]);
                                            start();
                                        }
                                    }
                                }

                                break;
                        }

                    }
                }


                if (e.ColumnIndex == 10 && e.RowIndex >= 0)
                {
                    int rowr = e.RowIndex;
                    // Only valid-hole rows that were given an Edit Timing icon qualify; the upper
                    // bound excludes the withoutDP rows that follow.
                    if (dataGridView1[10, rowr].Value != null && rowr >= invalidHoles.Count && rowr < (invalidHoles.Count + validHoles.Count))
                    {
                        // Converts the grid row to a validHoles index, e.g. with 3 invalid holes
                        // row 5 is validHoles[2] and holesNear[2].
                        int row = rowr - invalidHoles.Count;
                        lastRowClicked = row;

                        List<Borehole> near = holesNear[row];
                        // Timing can only be edited when every neighbour has a non-negative
                        // detonating time and an electronic in-hole detonator; either failure
                        // shows the same warning.
                        if (near.Any(x=>x.DetonatingTime < 0))
                        {
                            Form temp = new Form() { TopMost = true };
                            MessageBox.Show(temp, "You must to have electronic detonators inside all your holes.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            if (near.Any(x=>x.InholeDetonator.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic))
                            { 
                                Form temp = new Form() { TopMost = true };
                                MessageBox.Show(temp, "You must to have electronic detonators inside all your holes.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else
                            {
                                // The dialog opens modally with this form as owner, so CellClick
                                // returns only after it closes.
                                if (near.Count > 0)
                                {
                                    var form = new updateTimeBoreholes(near, Main.GetInstance(), this)
                                    {
                                        TopMost = true
                                    };
                                    form.ShowDialog(this);
                                }
                            }
                        }
                    }
                }
            } 
            catch(Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Marks the valid hole at lastRowClicked as checked and rebuilds the grid; it only makes
        /// sense after CellClick has opened a timing dialog, and a stale index ends in the caught
        /// exception's message.
        /// </summary>
        public void receiveCheck()
        {
            try
            {
                validHoles[lastRowClicked].DynamicPressureChecked = true;
                start();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Starts the repair worker; the spinner's IsRunning stays true until the worker completes
        /// and blocks grid clicks and Check All meanwhile.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // This button has DialogResult.Cancel in the designer, so in a modal dialog the
                // click also requests a close; this flag lets FormClosing handle that close.
                fixAllClick = true;

                circularProgress1.Visible = true;
                this.circularProgress1.IsRunning = true;

                // A new worker is made for each click and only its completion handler touches the
                // spinner and the grid.
                BackgroundWorker background = new BackgroundWorker();
                background.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Background_RunWorkerCompleted);
                background.DoWork += new DoWorkEventHandler(Background_DoWork);
                background.RunWorkerAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Repeats the single-hole repairs for every invalid hole without showing any message; a
        /// missing driller or explosive, a booster, or the deck bound just skips that attempt.
        /// </summary>
        void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            showmsgbox = false;

            // Walks backwards so RemoveAt on the current index never moves entries not yet
            // visited; with 3 entries, removing index 2 leaves indexes 0 and 1 in place.
            for (int row = invalidHoles.Count - 1; row >= 0; row--)
            {
                int this_row = row;
                dynamic p = invalidHoles[this_row];
                Borehole this_hole = (Borehole)p.hole;
                DynamicPressure dp = this_hole.DynamicPressure;

                // Up to 10 attempts per hole: after each failed re-test p holds the new problem
                // record, so the next attempt can apply a different repair; setting tries to 10
                // ends the loop once the hole becomes valid.
                for (int tries = 0; tries < 10; tries++)
                {

                    switch ((int)p.problemNumber)
                    {
                        case 1: //HoleLenght_problem

                            // Any attempted repair of types 1 to 4 sets this, whether or not it
                            // succeeds.
                            showmsgbox = true;

                            double problemLenght = dp.HoleLenght;
                            this_hole.updateLength((float)problemLenght);

                            var validOrInvalid = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                            List<dynamic> invalidl = validOrInvalid.invalidHoles;
                            List<Borehole> validl = validOrInvalid.validHoles;

                            if (invalidl.Count > 0)
                            {
                                invalidHoles[this_row] = invalidl[0];
                                p = invalidHoles[this_row];
                            }
                            if (validl.Count > 0)
                            {
                                invalidHoles.RemoveAt(this_row);
                                validHoles.Add(validl[0]);
                                tries = 10;
                            }
                            break;

                        case 2: // FullChargeColumn_problem

                            showmsgbox = true;

                            double chargeColumnLength = this_hole.getChargeColumnLength;

                            if (this_hole.DecksAux.Count > 0)
                            {
                                double problemLenghtc = dp.ExplosiveLenght - chargeColumnLength;
                                double diference_this = this_hole.Stemming - (float)problemLenghtc;

                                // The condition is the reverse of the click handler's deck check:
                                // the stemming is changed only when it does not pass the last deck
                                // position.
                                if (diference_this <= this_hole.DecksAux.Last().position)
                                {
                                    this_hole.Stemming = (float)diference_this;
                                    this_hole.update();

                                    var validOrInvalidch = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                    List<dynamic> invalidlc = validOrInvalidch.invalidHoles;
                                    List<Borehole> validlc = validOrInvalidch.validHoles;

                                    if (invalidlc.Count > 0)
                                    {
                                        invalidHoles[this_row] = invalidlc[0];
                                        p = invalidHoles[this_row];
                                    }
                                    if (validlc.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(this_row);
                                        validHoles.Add(validlc[0]);
                                        tries = 10;
                                    }
                                }

                            }
                            else
                            {
                                double problemLenghtc = dp.ExplosiveLenght - chargeColumnLength;
                                this_hole.Stemming -= (float)problemLenghtc;
                                this_hole.update();

                                var validOrInvalidch = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                List<dynamic> invalidlc = validOrInvalidch.invalidHoles;
                                List<Borehole> validlc = validOrInvalidch.validHoles;

                                if (invalidlc.Count > 0)
                                {
                                    invalidHoles[this_row] = invalidlc[0];
                                    p = invalidHoles[this_row];
                                }
                                if (validlc.Count > 0)
                                {
                                    invalidHoles.RemoveAt(this_row);
                                    validHoles.Add(validlc[0]);
                                    tries = 10;
                                }
                            }

                            break;

                        case 3: // diameter_problem

                            showmsgbox = true;

                            var drillerToBeUsed = dp.Driller;

                            var driller = DatabaseExtraction.getDrillingFromDB(Main.GetInstance()).FirstOrDefault(x => Drilling.areEquals(x, drillerToBeUsed));

                            if (driller != null)
                            {
                                this_hole.Drilling = driller;
                                this_hole.Diameter = driller.Diameter / (float)1000;
                                this_hole.update();

                                var validOrInvaliddiameter = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                List<dynamic> invaliddiameter = validOrInvaliddiameter.invalidHoles;
                                List<Borehole> validdiameter = validOrInvaliddiameter.validHoles;

                                if (invaliddiameter.Count > 0)
                                {
                                    invalidHoles[this_row] = invaliddiameter[0];
                                    p = invalidHoles[this_row];
                                }
                                if (validdiameter.Count > 0)
                                {
                                    invalidHoles.RemoveAt(this_row);
                                    validHoles.Add(validdiameter[0]);
                                    tries = 10;
                                }
                            }
                            break;


                        case 4://charge_column_problem

                            showmsgbox = true;

                            ChargeRule cr = new ChargeRule();

                            var explosiveUsed = Main.GetInstance().AllExplosives.FirstOrDefault(x => Explosives.compareTwoExplosivesWithoutName(x, dp.Explosive, true));
                            if (explosiveUsed != null)
                            {
                                if (explosiveUsed.TypeExplosive != Explosives.typeOfExplosive.booster)
                                {
                                    cr = new ChargeRule()
                                    {
                                        Code = (Main.GetInstance().AllChargeRules.Count > 0) ? Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1 : 1,
                                        DeckNumber = 1,
                                        Explosive = explosiveUsed,
                                        IsFit = false,
                                        Metric = false,
                                        Qty = 100,
                                        RuleName = "",
                                    };

                                    this_hole.ChargeRuleCode = cr.Code;
                                    this_hole.ExtraDetonators = new List<ExtraDetonator>();
                                    this_hole.Deck = new List<deck>();
                                    this_hole.InputedChargeList = new List<InputedChargeAuxiliar>();

                                    ChargeRule.calculateChargeCylinder(cr.Code, this_hole, new List<ChargeRule>() { cr });

                                    this_hole.update();

                                    Main.GetInstance().AllChargeRules.Add(cr);

                                    var validOrInvalidh = DynamicPressureClass.TryApplyDPToIndividualHole(this_hole, dp);
                                    List<dynamic> invalidh = validOrInvalidh.invalidHoles;
                                    List<Borehole> validh = validOrInvalidh.validHoles;

                                    if (invalidh.Count > 0)
                                    {
                                        invalidHoles[this_row] = invalidh[0];
                                        p = invalidHoles[this_row];
                                    }
                                    if (validh.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(this_row);
                                        validHoles.Add(validh[0]);
                                        tries = 10;
                                    }
                                }
                            }

                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after the worker ends, hides and stops the spinner, which reopens grid clicks and
        /// Check All, and rebuilds the grid from the lists the worker changed.
        /// </summary>
        void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.circularProgress1.Visible = false;
            this.circularProgress1.IsRunning = false;
            start();
        }

        /// <summary>
        /// Only the first close attempt after a Fix All click is intercepted; the flag is cleared
        /// here, so any later close goes through normally.
        /// </summary>
        private void DynamicPressureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fixAllClick)
            {
                fixAllClick = false;
                // When the worker tried at least one repair the user chooses whether to close;
                // answering No keeps the form open.
                if (showmsgbox)
                {
                    if (DialogResult.No == MessageBox.Show("Close this form?", "Message", MessageBoxButtons.YesNo))
                    {
                        e.Cancel = true;
                    }
                }
                else
                {
                    // When no repair was tried yet, the close is cancelled without asking.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Marks every valid hole as checked and rebuilds, so each valid row shows the OK mark in
        /// Check and loses its Edit Timing icon; ignored while Fix All runs.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (circularProgress1.IsRunning) return;
            validHoles.ForEach(x => {
                x.DynamicPressureChecked = true;
            });
            start();
        }

        /// <summary>
        /// Grows the form one pixel at a time until the Close button fits inside the margins.
        /// </summary>
        private void DynamicPressureForm_Load(object sender, EventArgs e)
        {
            // The button's bottom is 715 + 57 = 772, so the height grows until it reaches at least
            // 832.
            while(buttonOk.Location.Y + (buttonOk.Size.Height) > this.Size.Height - 60)
            {
                this.Size = new Size(this.Size.Width, this.Size.Height + 1);
            }

            // The button's right edge is 1319 + 176 = 1495, so the width grows until it reaches at
            // least 1525.
            while (buttonOk.Location.X + (buttonOk.Size.Width) > this.Size.Width - 30)
            {
                this.Size = new Size(this.Size.Width + 1, this.Size.Height);
            }
        }
    }
}
