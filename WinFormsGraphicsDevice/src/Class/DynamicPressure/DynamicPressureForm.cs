/*
 * Shows boreholes that were checked against their dynamic pressure settings in one grid and lets
 * the user repair them one at a time or all together. The constructor receives three lists:
 * failing holes with a problem code, passing holes, and holes without dynamic pressure. start()
 * rebuilds the grid from them in that order, so a grid row maps back into those lists by offset. A
 * Fix click changes the hole's length, stemming, drilling or charge rule, reruns
 * DynamicPressureClass.TryApplyDPToIndividualHole, moves the hole between the invalid and valid
 * lists and then calls start() again. Fix All runs the same repairs on a BackgroundWorker, and the
 * progress control's IsRunning flag blocks grid clicks and Check All until the completion handler
 * rebuilds the grid.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.DynamicPressure
{
    public partial class DynamicPressureForm : Form
    {
        /// <summary>
        /// Every hole in grid row order (invalid, then valid, then without dynamic pressure);
        /// start() recreates it on each rebuild.
        /// </summary>
        List<Borehole> listHoles = new List<Borehole>();
        /// <summary>
        /// Held by reference, so adding repaired holes and setting their checked flags also changes
        /// the caller's list; holesNear is kept parallel to it.
        /// </summary>
        List<Borehole> validHoles;
        /// <summary>
        /// Listed last and greyed out, with only a cancel icon in the Check column; the constructor
        /// replaces null with an empty list.
        /// </summary>
        List<Borehole> withoutDP;
        /// <summary>
        /// One entry per valid hole, in validHoles order, holding the other terrain holes within
        /// that hole's dynamic pressure distance; an Edit Timing click reaches it through row minus
        /// invalidHoles.Count.
        /// </summary>
        List<List<Borehole>> holesNear = new List<List<Borehole>>();
        /// <summary>
        /// Each item exposes .hole (a Borehole) and .problemNumber; these fill the first grid rows,
        /// so for those rows the grid row index equals the list index.
        /// </summary>
        List<dynamic> invalidHoles;
        /// <summary>
        /// Set when Fix All starts and cleared by the first close attempt after it, which is the
        /// only close that FormClosing intercepts.
        /// </summary>
        bool fixAllClick = false;
        /// <summary>
        /// Set by the worker when at least one hole hit a repair case from 1 to 4; it decides
        /// whether the first close after Fix All asks or is cancelled silently.
        /// </summary>
        bool showmsgbox = false;
        /// <summary>
        /// Controls the visibility of the Edit Timing and Check columns (indexes 10 and 11).
        /// </summary>
        bool showLast2Columns = true;
        /// <summary>
        /// Index into validHoles and holesNear of the last Edit Timing click; receiveCheck marks
        /// that hole.
        /// </summary>
        int lastRowClicked = 0;

        /// <summary>
        /// Keeps the caller's lists rather than copies, so every repair done here is visible to the
        /// caller after the form closes.
        /// </summary>
        public DynamicPressureForm(List<Borehole> validHoles, List<dynamic> invalidHoles, List<Borehole> withoutDP = null, bool showLast2Columns = true)
        {
            this.validHoles = validHoles;
            this.invalidHoles = invalidHoles;
            this.withoutDP = withoutDP;
            this.showLast2Columns = showLast2Columns;
            // Without this, start() would throw on withoutDP.ForEach when the optional argument is
            // omitted.
            if (this.withoutDP == null) this.withoutDP = new List<Borehole>();
            InitializeComponent();

            // Must follow InitializeComponent, because start() fills dataGridView1, which exists
            // only after that call.
            start();
        }

        /// <summary>
        /// Rebuilds the grid and the parallel lists from invalidHoles, validHoles and withoutDP,
        /// and is called again after every change to them. Any exception shows its message and
        /// leaves the grid partly filled.
        /// </summary>
        private void start()
        {
            try {
                dataGridView1.Rows.Clear();
                listHoles = new List<Borehole>();
                // Both lists are rebuilt from scratch so their indexes stay aligned with the new
                // rows.
                holesNear = new List<List<Borehole>>();

                invalidHoles.ForEach(x =>
                {
                    dataGridView1.Rows.Add();
                    int line = dataGridView1.Rows.Count - 1;

                    var hole = (Borehole)x.hole;

                    listHoles.Add(hole);

                    dataGridView1[0, line].Value = (line + 1).ToString();
                    dataGridView1[1, line].Value = hole.Number.ToString();
                    dataGridView1[2, line].Value = hole.Label;

                    // Problem codes 1 to 5 map to the image columns 4 to 8 (Hole Length, Charge
                    // Column, Diameter, Explosive, Lithology). For example, problemNumber 3 puts
                    // the exclamation icon in column 6, Diameter.
                    var typeProblem = 1;
                    switch ((int)x.problemNumber)
                    {
                        case 1:
                            typeProblem = 4;
                            break;
                        case 2:
                            typeProblem = 5;
                            break;
                        case 3:
                            typeProblem = 6;
                            break;
                        case 4:
                            typeProblem = 7;
                            break;
                        case 5:
                            typeProblem = 8;
                            break;
                    }
                    dataGridView1[typeProblem, line].Value = Properties.Resources.exclamation;
                    // The fix icon in column 9 marks the cell that CellClick treats as a repair
                    // request for this row.
                    dataGridView1[9, line].Value = Properties.Resources.fix_24x24;
                    dataGridView1[11, line].Value = Properties.Resources.cancel_24x24;
                });

                validHoles.ForEach(x =>
                {
                    dataGridView1.Rows.Add();
                    int line = dataGridView1.Rows.Count - 1;

                    Borehole hole = x;
                    
                    List<Borehole> nearbyBoreholes = new List<Borehole>();
                    
                    listHoles.Add(hole);

                    dataGridView1[0, line].Value = (line + 1).ToString();
                    dataGridView1[1, line].Value = hole.Number.ToString();
                    dataGridView1[2, line].Value = hole.Label;
                    // Valid rows get the OK icon in column 3 and never get a fix icon, so a Fix
                    // click on them does nothing.
                    dataGridView1[3, line].Value = Properties.Resources.ok_24x24;

                    //1st column nearby
                    nearbyBoreholes = Main.GetInstance().getTerrain().BoreholesList
                                            .Where(p => p != hole).ToList();

                    // Keeps only the holes whose straight-line distance is at most the hole's
                    // DynamicPressure.Distance. For example, with a distance of 5, a hole at
                    // (3,4,0) measured from (0,0,0) is exactly 5 away and is kept.
                    if (nearbyBoreholes.Count > 0)
                    {
                        var query2 = nearbyBoreholes.Select(p =>
                         new { p, distance = Vector3.Distance(p.Position, hole.Position) }).
                         Where(p => p.distance <= hole.DynamicPressure.Distance);

                        nearbyBoreholes = query2?.Select(p => p.p).ToList() ?? new List<Borehole>();
                    }
                    // Added even when empty, so holesNear[i] always belongs to validHoles[i].
                    holesNear.Add(nearbyBoreholes);


                    // A hole with no neighbours is treated as checked automatically. Only an
                    // unchecked hole with neighbours gets the edit-timing icon, and CellClick uses
                    // that non-null cell as the gate for opening the timing editor.
                    if (holesNear.Last().Count == 0 || hole.DynamicPressureChecked)
                    {
                        dataGridView1[11, line].Value = Properties.Resources.ok_24x24;
                        hole.DynamicPressureChecked = true;
                    }
                    else
                    {
                        dataGridView1[10, line].Value = Properties.Resources.editTime_24x24;
                        dataGridView1[11, line].Value = Properties.Resources.cancel_24x24;
                        hole.DynamicPressureChecked = false;
                    }
                });

                // Row indexes of the holes without dynamic pressure, collected so they can be
                // greyed after every row exists.
                List<int> grayScale = new List<int>();

                withoutDP.ForEach(x =>
                {
                    dataGridView1.Rows.Add();
                    int line = dataGridView1.Rows.Count - 1;

                    grayScale.Add(line);

                    Borehole hole = x;

                    listHoles.Add(hole);

                    dataGridView1[0, line].Value = (line + 1).ToString();
                    dataGridView1[1, line].Value = hole.Number.ToString();
                    dataGridView1[2, line].Value = hole.Label;
                    dataGridView1[11, line].Value = Properties.Resources.cancel_24x24;
                });

                // Columns 3 to 11 are image columns; clearing NullValue makes empty cells show
                // nothing instead of the default missing-image placeholder of
                // DataGridViewImageCell.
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

                // The # column is filled but hidden; rows are identified by Hole Number and Hole
                // Label.
                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[10].Visible = showLast2Columns;
                dataGridView1.Columns[11].Visible = showLast2Columns;
                for (int i = 0; i < grayScale.Count; i++)
                {
                    dataGridView1.Rows[grayScale[i]].DefaultCellStyle.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
            catch (Exception e){
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Column 9 clicks on invalid rows repair that hole; column 10 clicks on unchecked valid
        /// rows open the timing editor for its neighbours. Clicks are ignored while Fix All is
        /// running, and any exception is shown as a message.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The lists belong to the Fix All worker while it runs.
                if (circularProgress1.IsRunning) return;
                // RowIndex is -1 for header clicks, so the check keeps header clicks out of the
                // list lookups.
                if (e.ColumnIndex == 9 && e.RowIndex >= 0)
                {
                    int row = e.RowIndex;
                    // Rows from validHoles and withoutDP have no repair; only the first
                    // invalidHoles.Count rows map to a problem. Problem 5 (lithology) has no case
                    // below, so its Fix click changes nothing.
                    if (row < invalidHoles.Count)
                    {
                        var invalid = invalidHoles[row];
                        Borehole hole = (Borehole)invalid.hole;
                        DynamicPressure dp = hole.DynamicPressure;

                        //1- Altura hole não é suficiente;
                        //2- Altura da carga não é suficiente;
                        //3- Uso de um broca diferente do especificado;
                        //4- Uso de um explosivo diferente do especificado.
                        //5- Explosive used in Dynamic Pressure is a booster!
                        switch ((int)invalid.problemNumber){
                            // Sets the hole to the length required by the dynamic pressure, then
                            // checks the hole again.
                            case 1:
                                var lengthDP = dp.HoleLenght;
                                hole.updateLength((float)lengthDP);

                                // Only the first entry of each returned list is used. If the hole
                                // still fails, the new problem replaces the old entry so its row
                                // shows the new cause; if it passes, it moves to the end of
                                // validHoles. When both lists are empty, nothing changes and the
                                // grid is not rebuilt.
                                var resultOK1s = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                var invalidHoles1s = (List<dynamic>)resultOK1s.invalidHoles;
                                var validHoles1s = (List<Borehole>)resultOK1s.validHoles;

                                if (invalidHoles1s.Count > 0)
                                {
                                    invalidHoles[row] = invalidHoles1s[0];
                                    start();
                                }
                                else if (validHoles1s.Count > 0)
                                {
                                    invalidHoles.RemoveAt(row);
                                    validHoles.Add(validHoles1s[0]);
                                    start();
                                }
                                break;
                            case 2:
                                // Lengthens the charge column by shortening the stemming by the
                                // shortfall; a negative shortfall lengthens the stemming instead.
                                var chargeColumLength = hole.getChargeColumnLength;
                                if (hole.DecksAux.Count > 0)
                                {
                                    var difference = dp.ExplosiveLenght - chargeColumLength;
                                    var resultStemming = hole.Stemming - (float)difference;
                                    // With decks, the new stemming may not pass the last deck's
                                    // position. For example, explosive length 6, charge column 4
                                    // and stemming 3 give a new stemming of 1, which is accepted
                                    // when the last deck sits at 2.
                                    if (resultStemming > hole.DecksAux.Last().position)
                                    {
                                        // The owner form is created with TopMost set so the
                                        // warning appears above other windows.
                                        System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form
                                        { TopMost = true }, "Is not possible to fix the explosive column length due to the deck size.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                        return;
                                    }
                                    hole.Stemming = (float)resultStemming;
                                    hole.update();
                                    var resultOK = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                    var invalidHolesResult = (List<dynamic>)resultOK.invalidHoles;
                                    var validHolesResult = (List<Borehole>)resultOK.validHoles;

                                    if (invalidHolesResult.Count > 0)
                                    {
                                        invalidHoles[row] = invalidHolesResult[0];
                                        start();
                                    }
                                    else if (validHolesResult.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(row);
                                        validHoles.Add(validHolesResult[0]);
                                        start();
                                    }
                                }
                                else
                                {
                                    // Without decks, the stemming is reduced with no bound check.
                                    var differenceSup = dp.ExplosiveLenght - chargeColumLength;
                                    hole.Stemming -= (float)differenceSup;
                                    hole.update();
                                    var result = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                    var invalidHolesResult = (List<dynamic>)result.invalidHoles;
                                    var validHolesResult = (List<Borehole>)result.validHoles;

                                    if (invalidHolesResult.Count > 0)
                                    {
                                        invalidHoles[row] = invalidHolesResult[0];
                                        start();
                                    }
                                    else if (validHolesResult.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(row);
                                        validHoles.Add(validHolesResult[0]);
                                        start();
                                    }
                                }

                                break;
                            case 3:
                                // Looks up a drilling in the database that Drilling.areEquals
                                // matches to the one in the dynamic pressure; if none is found,
                                // the hole is left unchanged.
                                var drillerToBeUsed = dp.Driller;
                                Drilling newDriller = Database.DatabaseExtraction.getDrillingFromDB(Main.GetInstance()).FirstOrDefault(x => Drilling.areEquals(x,drillerToBeUsed));
                                if (newDriller == null)
                                {
                                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form
                                    { TopMost = true }, "The driller used by the Dynamic Pressure is not available in your database!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    return;
                                }
                                hole.Drilling = newDriller;
                                // The drilling's Diameter is divided by 1000 before it is stored
                                // on the hole, so 102 becomes 0.102.
                                hole.Diameter = (float)newDriller.Diameter/1000;
                                hole.update();
                                var resultOkSupe = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                var invalidHolesSupe = (List<dynamic>)resultOkSupe.invalidHoles;
                                var validHolesSupe = (List<Borehole>)resultOkSupe.validHoles;

                                if (invalidHolesSupe.Count > 0)
                                {
                                    invalidHoles[row] = invalidHolesSupe[0];
                                    start();
                                }
                                else if (validHolesSupe.Count > 0)
                                {
                                    invalidHoles.RemoveAt(row);
                                    validHoles.Add(validHolesSupe[0]);
                                    start();
                                }
                                break;
                            case 4:
                                var newRule = new ChargeRule();
                                // Matches an installed explosive to the dynamic pressure's
                                // explosive while ignoring the name; a missing or booster match
                                // stops the repair before the hole is touched.
                                var exp = Main.GetInstance().AllExplosives.FirstOrDefault(x => Explosives.compareTwoExplosivesWithoutName(x, dp.Explosive,true));
                                if (exp == null)
                                {
                                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form
                                    { TopMost = true }, "The explosive used by the Dynamic Pressure is not available in your database!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    return;
                                }
                                else if (exp.TypeExplosive == Explosives.typeOfExplosive.booster)
                                {
                                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form
                                    { TopMost = true }, "The explosive used by the Dynamic Pressure is a booster!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                    return;
                                }
                                else
                                {
                                    // The new rule code is one more than the highest existing
                                    // code, or 1 when there are no rules. For example, existing
                                    // codes 3 and 7 give 8. The rule loads one deck at quantity
                                    // 100 with the matched explosive.
                                    var definedAutomatically = new ChargeRule
                                    {
                                        Code = Main.GetInstance().AllChargeRules.Count > 0 ? Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1 : 1,
                                        DeckNumber = 1,
                                        Explosive = exp,
                                        IsFit = false,
                                        Metric = false,
                                        Qty = 100,
                                        RuleName = ""
                                    };

                                    // Extra detonators, decks and inputted charges are cleared
                                    // first, so calculateChargeCylinder recharges the hole from
                                    // the new rule alone.
                                    hole.ChargeRuleCode = definedAutomatically.Code;
                                    hole.ExtraDetonators = new List<ExtraDetonator>();
                                    hole.Deck = new List<deck>();
                                    hole.InputedChargeList = new List<InputedChargeAuxiliar>();
                                    ChargeRule.calculateChargeCylinder(definedAutomatically.Code, hole, new List<ChargeRule> { definedAutomatically });

                                    hole.update();
                                    // The rule is registered after the hole is charged; the next
                                    // automatic rule then computes its code from a list that
                                    // already includes this one.
                                    Main.GetInstance().AllChargeRules.Add(definedAutomatically);
                                    var resultOkSup = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                    var invalidHolesSup = (List<dynamic>)resultOkSup.invalidHoles;
                                    var validHolesSup = (List<Borehole>)resultOkSup.validHoles;

                                    if (invalidHolesSup.Count > 0)
                                    {
                                        invalidHoles[row] = invalidHolesSup[0];
                                        start();
                                    }
                                    else if (validHolesSup.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(row);
                                        validHoles.Add(validHolesSup[0]);
                                        start();
                                    }
                                }
                                break;
                        }
                    }
                }
                // Edit Timing is handled separately from Fix, so each click runs at most one of
                // the two blocks.
                if (e.ColumnIndex == 10 && e.RowIndex >= 0)
                {
                    var lineClicked = e.RowIndex;
                    //Edit Time and Redesign only for not echeck yet
                    if (dataGridView1[10, lineClicked].Value != null && lineClicked >= invalidHoles.Count && lineClicked < (invalidHoles.Count + validHoles.Count))
                    {
                        // Converts a grid row into a validHoles/holesNear index. For example, with
                        // 3 invalid holes, row 5 gives index 2.
                        var lineClicked2 = lineClicked - invalidHoles.Count;
                        lastRowClicked = lineClicked2;

                        var DPHoleNear = holesNear[lineClicked2];
                        // All neighbours must already have a non-negative detonating time and an
                        // electronic in-hole detonator; otherwise the editor is not opened.
                        if(DPHoleNear.Any(x=>x.DetonatingTime < 0))
                        {
                            System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form
                            { TopMost = true }, "You must to have electronic detonators inside all your holes.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        else if (DPHoleNear.Any(x => x.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic ))
                        {
                            System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form
                            { TopMost = true }, "You must to have electronic detonators inside all your holes.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return;
                        }

                        //Edit Time for these holes
                        if (DPHoleNear.Count > 0)
                        {
                            // Opens the timing editor modally for the neighbouring holes and
                            // passes this form to it; lastRowClicked stays set for receiveCheck.
                            Controles.updateTimeBoreholes fbct = new Controles.updateTimeBoreholes(DPHoleNear, Main.GetInstance(), this)
                            { TopMost = true };
                            fbct.ShowDialog(this);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Public entry point that marks the hole from the last Edit Timing click as checked and
        /// rebuilds the grid, which replaces its cancel icon with OK and removes its edit-timing
        /// icon.
        /// </summary>
        public void receiveCheck()
        {
            try
            {
                validHoles[lastRowClicked].DynamicPressureChecked = true;
                start();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        /// buttonOk also has DialogResult Cancel; the close still goes through FormClosing.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }


        #region FixAllGeometries Defective tab
        /// <summary>
        /// Sets IsRunning on the progress control before the worker starts, because CellClick and
        /// button2_Click read that flag to stay away from the lists while the worker changes them.
        /// RunWorkerCompleted is raised on this UI thread, and there the flag is cleared.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                fixAllClick = true;
                circularProgress1.Visible = true;
                circularProgress1.IsRunning = true;

                BackgroundWorker bw = new BackgroundWorker();
                bw.RunWorkerCompleted += Background_RunWorkerCompleted;
                bw.DoWork += Background_DoWork;
                bw.RunWorkerAsync();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on a worker thread and touches no controls; it only changes the holes and the
        /// invalidHoles and validHoles lists, which start() later turns into rows.
        /// </summary>
        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            showmsgbox = false;
            // Walks backwards so that RemoveAt(i) shifts only entries that have already been
            // visited. For example, removing index 2 of 3 leaves indexes 0 and 1 unchanged.
            for (int i = invalidHoles.Count-1; i >= 0; i-- )
            {
                var indexElement = i;
                var element = invalidHoles[indexElement];
                var hole = (Borehole)element.hole;
                DynamicPressure dp = hole.DynamicPressure;

                //1- Altura hole não é suficiente;
                //2- Altura da carga não é suficiente;
                //3- Uso de um broca diferente do especificado;
                //4- Uso de um explosivo diferente do especificado.
                //5- Explosive used in Dynamic Pressure is a booster!
                bool condition = false;
                // Makes up to 10 attempts per hole and stops once it passes. After each failed
                // attempt, element is replaced by the new result, so the next attempt may take a
                // different case. A case that cannot act (a deck limit, a missing drilling, a
                // booster or an unknown explosive, or problem 5) repeats without effect until the
                // limit.
                for (int j = 0; !condition && j < 10; j++){
                    switch ((int)element.problemNumber){
                        case 1:
                            showmsgbox = true;
                            var lengthDP = dp.HoleLenght;
                            hole.updateLength((float)lengthDP);

                            var result = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                            var invalidHolesResult = (List<dynamic>)result.invalidHoles;
                            var validHolesResult = (List<Borehole>)result.validHoles;

                            if (invalidHolesResult.Count > 0)
                            {
                                invalidHoles[indexElement] = invalidHolesResult[0];
                                element = invalidHoles[indexElement];
                            }
                            // The two checks are independent here, unlike the else-if in
                            // CellClick, so a result that holds both lists first replaces the
                            // entry and then removes it.
                            if (validHolesResult.Count > 0)
                            {
                                invalidHoles.RemoveAt(indexElement);
                                validHoles.Add(validHolesResult[0]);
                                condition = true;
                            }
                            break;
                        case 2:
                            showmsgbox = true;
                            var chargeColumLength = hole.getChargeColumnLength;
                            if (hole.DecksAux.Count > 0)
                            {
                                var difference = dp.ExplosiveLenght - chargeColumLength;
                                var resultStemming = hole.Stemming - (float)difference;
                                // The inverse of the CellClick warning test: when the deck would
                                // be passed, the hole is skipped silently instead of raising a
                                // warning.
                                if (resultStemming <= hole.DecksAux.Last().position)
                                {
                                    hole.Stemming = (float)resultStemming;
                                    hole.update();
                                    var result1 = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                    var invalidHolesResult1 = (List<dynamic>)result1.invalidHoles;
                                    var validHolesResult1 = (List<Borehole>)result1.validHoles;

                                    if (invalidHolesResult1.Count > 0)
                                    {
                                        invalidHoles[indexElement] = invalidHolesResult1[0];
                                        element = invalidHoles[indexElement];
                                    }
                                    if (validHolesResult1.Count > 0)
                                    {
                                        invalidHoles.RemoveAt(indexElement);
                                        validHoles.Add(validHolesResult1[0]);
                                        condition = true;
                                    }
                                }
                            }
                            else
                            {
                                var differenceSup = dp.ExplosiveLenght - chargeColumLength;
                                hole.Stemming -= (float)differenceSup;
                                hole.update();
                                var result1 = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                var invalidHolesResult1 = (List<dynamic>)result1.invalidHoles;
                                var validHolesResult1 = (List<Borehole>)result1.validHoles;

                                if (invalidHolesResult1.Count > 0)
                                {
                                    invalidHoles[indexElement] = invalidHolesResult1[0];
                                    element = invalidHoles[indexElement];
                                }
                                if (validHolesResult1.Count > 0)
                                {
                                    invalidHoles.RemoveAt(indexElement);
                                    validHoles.Add(validHolesResult1[0]);
                                    condition = true;
                                }
                            }

                            break;
                        case 3:
                            showmsgbox = true;
                            var drillerToBeUsed = dp.Driller;
                            Drilling newDriller = Database.DatabaseExtraction.getDrillingFromDB(Main.GetInstance()).FirstOrDefault(x => Drilling.areEquals(x, drillerToBeUsed));
                            if (newDriller != null)
                            {
                                hole.Drilling = newDriller;
                                hole.Diameter = (float)newDriller.Diameter / 1000;
                                hole.update();
                                var result1 = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                var invalidHolesResult1 = (List<dynamic>)result1.invalidHoles;
                                var validHolesResult1 = (List<Borehole>)result1.validHoles;

                                if (invalidHolesResult1.Count > 0)
                                {
                                    invalidHoles[indexElement] = invalidHolesResult1[0];
                                    element = invalidHoles[indexElement];
                                }
                                if (validHolesResult1.Count > 0)
                                {
                                    invalidHoles.RemoveAt(indexElement);
                                    validHoles.Add(validHolesResult1[0]);
                                    condition = true;
                                }
                            }
                            break;
                        case 4:
                            showmsgbox = true;
                            var newRule = new ChargeRule();
                            var exp = Main.GetInstance().AllExplosives.FirstOrDefault(x => Explosives.compareTwoExplosivesWithoutName(x, dp.Explosive, true));
                            if (exp != null && exp.TypeExplosive != Explosives.typeOfExplosive.booster)
                            {
                                // Builds the same automatic rule as the Fix click. The code is
                                // recomputed from AllChargeRules on each attempt, so every hole
                                // fixed in one run gets its own new code.
                                var definedAutomatically = new ChargeRule
                                {
                                    Code = Main.GetInstance().AllChargeRules.Count > 0 ? Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1 : 1,
                                    DeckNumber = 1,
                                    Explosive = exp,
                                    IsFit = false,
                                    Metric = false,
                                    Qty = 100,
                                    RuleName = ""
                                };

                                hole.ChargeRuleCode = definedAutomatically.Code;
                                hole.ExtraDetonators = new List<ExtraDetonator>();
                                hole.Deck = new List<deck>();
                                hole.InputedChargeList = new List<InputedChargeAuxiliar>();
                                ChargeRule.calculateChargeCylinder(definedAutomatically.Code, hole, new List<ChargeRule> { definedAutomatically });

                                hole.update();
                                Main.GetInstance().AllChargeRules.Add(definedAutomatically);
                                var result1 = DynamicPressureClass.TryApplyDPToIndividualHole(hole, dp);
                                var invalidHolesResult1 = (List<dynamic>)result1.invalidHoles;
                                var validHolesResult1 = (List<Borehole>)result1.validHoles;

                                if (invalidHolesResult1.Count > 0)
                                {
                                    invalidHoles[indexElement] = invalidHolesResult1[0];
                                    element = invalidHoles[indexElement];
                                }
                                if (validHolesResult1.Count > 0)
                                {
                                    invalidHoles.RemoveAt(indexElement);
                                    validHoles.Add(validHolesResult1[0]);
                                    condition = true;
                                }
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Clears IsRunning, which enables grid clicks and Check All again, and rebuilds the grid
        /// from the lists the worker changed.
        /// </summary>
        private void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            start();
        }

        /// <summary>
        /// Only the first close after Fix All is intercepted. If any repair was attempted, the user
        /// is asked and No keeps the form open; otherwise the close is cancelled without a prompt.
        /// Since fixAllClick is cleared either way, the next close goes through. For example, a Fix
        /// All over lithology problems only makes the first Close do nothing.
        /// </summary>
        private void DynamicPressureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (fixAllClick == true)
            {
                fixAllClick = false;
                if (showmsgbox)
                {
                    if (System.Windows.Forms.DialogResult.No == MessageBox.Show("Close this form?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.None))
                        e.Cancel = true;
                }
                else
                    e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Ignored while Fix All runs; it marks every valid hole checked, so the rebuild shows OK
        /// in each valid row's Check column.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (circularProgress1.IsRunning) return;
            validHoles.ForEach(x=>x.DynamicPressureChecked=true);
            start();
        }

        /// <summary>
        /// Grows the form one pixel at a time until the Close button fits, with 60 pixels to spare
        /// below and 30 to the right. For example, a button bottom at 772 in an 800-pixel-tall form
        /// grows the form to 832.
        /// </summary>
        private void DynamicPressureForm_Load(object sender, EventArgs e)
        {
            while (buttonOk.Location.Y + buttonOk.Size.Height > this.Size.Height - 60)
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + 1);
            while (buttonOk.Location.X + buttonOk.Size.Width > this.Size.Width - 30)
                this.Size = new System.Drawing.Size(this.Size.Width + 1, this.Size.Height);
        }
    }
}
