/*
 * Lets the user map borehole length bands (From, To) to named charge rules, previews the chosen
 * rule as a drawn charge column, and applies the bands to the terrain's boreholes. Load fills the
 * grid from the saved "ChargeSelectiveByLength" JSON, with one combo cell per row listing every
 * distinct rule name. Entering a cell records the cell's old text in backup and which row's rule
 * to preview. CellEndEdit validates the text and calls fixValues to keep the bands in order.
 * buttonOK_Click gives each rule name a code in Main's AllChargeRules, recharges the boreholes in
 * each band, and saves the rows back as JSON.
 */
using WinFormsGraphicsDevice.Class.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Newtonsoft.Json;
using System.Dynamic;
using System.Drawing;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.General_Class;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class ChargeSelective : Form
    {
        /// <summary>
        /// Every charge rule entry read from the database. A rule name can have several entries,
        /// which is why names are deduplicated for the combo lists and filtered back into lists by
        /// name.
        /// </summary>
        List<ChargeRule> rules = new List<ChargeRule>();
        /// <summary>
        /// Entries of the rule shown in panelBorehole. When it is empty, the Paint handler only
        /// clears the panel.
        /// </summary>
        List<ChargeRule> tempRule = new List<ChargeRule>();

        /// <summary>
        /// Text of the cell when it was entered. CellEndEdit writes it back when the new From or To
        /// text does not parse.
        /// </summary>
        string backup;
        /// <summary>
        /// Name of the previewed rule. An empty string makes the panel paint blank.
        /// </summary>
        string selectedRule = "";
        /// <summary>
        /// Row of the last entered cell, or -1 after a header cell. CurrentCellDirtyStateChanged
        /// does nothing while it is -1.
        /// </summary>
        int rowSelected = -1;
        public ChargeSelective()
        {
            InitializeComponent();
        }
        //Load
        private void ChargeSelective_Load(object sender, EventArgs e)
        {
            // The catch is empty, so a failure such as an unreadable saved entry stops filling at
            // that row. The rest of the load is skipped and the grid stays partly built.
            try
            {
                rules = DatabaseExtraction.getChargeRules();

                // Rule names, distinct and sorted, become the items of each row's combo cell.
                // buttonAddDetonator_Click builds the same list.
                List<string> chargeList = rules.Select(x => x.RuleName)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                List<DatabaseDefaultConfiguration> allJsons = DatabaseExtraction.getAllJson();
                // Rows are restored only if a configuration with this name was saved by
                // buttonOK_Click.
                if (allJsons.Any(x => x.configName == "ChargeSelectiveByLength"))
                {
                    // Each entry holds from, to and ruleName. from and to were saved as the grid's
                    // text and are read back as double here.
                    List<dynamic> variables = JsonConvert.DeserializeObject<List<dynamic>>(allJsons.First(x => x.configName == "ChargeSelectiveByLength").stringValue);
                    for (int i = 0; i < variables.Count; i++)
                    {
                        dataGridView1.Rows.Add();
                        // The saved strings are turned into numbers here, so restored cells hold
                        // doubles. Cells written elsewhere hold 2-decimal strings, and the readers
                        // call ToString before parsing, so both forms work.
                        dataGridView1[0, i].Value = NumberComaDotChoose.DotComaSelection((string)variables[i].from);
                        dataGridView1[1, i].Value = NumberComaDotChoose.DotComaSelection((string)variables[i].to);
                        DataGridViewComboBoxCell temp = new DataGridViewComboBoxCell();
                        int toSelect = 0;
                        for (int k = 0; k < chargeList.Count; k++)
                        {
                            temp.Items.Add(chargeList[k]);
                            // Marks the saved rule's index; for example, saved "B" in
                            // ["A","B","C"] selects index 1. If the saved name is no longer among
                            // the rules, toSelect stays 0 and the first name alphabetically is
                            // selected.
                            if (chargeList[k] == (string)variables[i].ruleName)
                            {
                                toSelect = k;
                            }
                        }
                        // With no rules at all, Items is empty and this indexing throws, which
                        // ends the load through the catch.
                        temp.Value = temp.Items[toSelect];
                        dataGridView1[2, i] = temp;
                    }
                }

                dataGridView1.Columns[0].ReadOnly = false;
                dataGridView1.Columns[1].ReadOnly = false;
                dataGridView1.Columns[2].ReadOnly = false;

                // Keeps the user's row order, which fixValues and buttonOK_Click treat as
                // ascending bands. InitializeComponent marks only From and To as NotSortable, so
                // this loop also covers Charge Rule.
                foreach (DataGridViewColumn a in dataGridView1.Columns)
                {
                    a.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch
            {

            }
        }
        //Add Rules
        private void buttonAddDetonator_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1.Rows.Add();
                int ct = dataGridView1.Rows.Count - 1;
                // Placeholder values that the branch below replaces with strings.
                dataGridView1[0, ct].Value = 0.0;
                dataGridView1[1, ct].Value = 0.0;
                List<string> chargeList = rules.Select(x => x.RuleName)
                    .Distinct()
                    .OrderBy(x => x)
                    .ToList();

                DataGridViewComboBoxCell temp = new DataGridViewComboBoxCell();
                for (int i = 0; i < chargeList.Count; i++)
                {
                    temp.Items.Add(chargeList[i]);
                }
                // The new row starts on the first rule name. If there are no rules this throws,
                // leaving the added row with 0.0 values and a plain text cell.
                temp.Value = temp.Items[0];
                dataGridView1[2, ct] = temp;

                // The first row spans 0 to 10. Each later row starts at the previous row's To and
                // is 10 wide; for example, a previous To of "25.5" gives a new row of 25.5 to
                // 35.5.
                if (dataGridView1.Rows.Count == 1)
                {
                    dataGridView1[0, ct].Value = Math.Round(0D, 2).ToString();
                    dataGridView1[1, ct].Value = Math.Round(10D, 2).ToString();
                }
                else
                {
                    double number = NumberComaDotChoose.DotComaSelection(dataGridView1[1, ct - 1].Value.ToString());
                    dataGridView1[0, ct].Value = Math.Round(number, 2).ToString();
                    dataGridView1[1, ct].Value = Math.Round(number + 10, 2).ToString();
                }
            }
            catch
            {

            }
        }
        //Remove Rules
        private void buttonDetonatorDelete_Click(object sender, EventArgs e)
        {
            // Removes only the bottom row, so the remaining bands stay contiguous. The guard makes
            // a click on an empty grid do nothing.
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.Rows.RemoveAt(dataGridView1.Rows.Count - 1);
            }
        }
        //Entrar na célula
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Set before the header check, so entering a header cell leaves rowSelected at -1
                // and turns off the dirty-state handler.
                rowSelected = e.RowIndex;

                if (e.RowIndex == -1)
                {
                    return;
                }

                if (e.ColumnIndex == 2)
                {
                    backup = dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString();
                }
                else if (e.ColumnIndex == 1 || e.ColumnIndex == 0)
                {
                    // The null-conditional lets an empty From or To cell give a null backup
                    // instead of throwing.
                    backup = dataGridView1[e.ColumnIndex, e.RowIndex].Value?.ToString();
                    // Entering From or To switches the preview to that row's rule. Picking a rule
                    // in the combo updates it through CurrentCellDirtyStateChanged instead.
                    if (dataGridView1[2, rowSelected].Value != null)
                    {
                        selectedRule = dataGridView1[2, rowSelected].Value.ToString();
                        tempRule = rules.Where(x => x.RuleName == dataGridView1[2, rowSelected].Value.ToString()).ToList();
                        label2.Text = "Rule: " + dataGridView1[2, rowSelected].Value.ToString();
                        // Right-aligns the label with the grid's right edge, whatever the rule
                        // name's width.
                        label2.Location = new System.Drawing.Point(dataGridView1.Location.X + dataGridView1.Size.Width - label2.Size.Width, label2.Location.Y);
                        // Refresh repaints the panel at once, so panelBorehole_Paint runs with the
                        // new tempRule.
                        this.panelBorehole.Refresh();
                    }
                }
            }
            catch
            {

            }
        }
        //sair da célula
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            //Data filter
            try
            {
                if (e.RowIndex == -1)
                {
                    return;
                }

                double number;
                switch (e.ColumnIndex)
                {
                    case 0:
                    case 1:
                        // TryParse decides whether the text is a number, and DotComaSelection then
                        // converts it. The value is stored rounded to two decimals, so "3.456"
                        // becomes "3.46". Text that does not parse is replaced by the value from
                        // before the edit.
                        if (double.TryParse(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString(), out number))
                        {
                            double value = NumberComaDotChoose.DotComaSelection(dataGridView1[e.ColumnIndex, e.RowIndex].Value.ToString());
                            dataGridView1[e.ColumnIndex, e.RowIndex].Value = Math.Round(value, 2).ToString();
                        }
                        else
                        {
                            dataGridView1[e.ColumnIndex, e.RowIndex].Value = backup;
                        }
                        break;
                    case 2:
                        break;
                }
                // Runs after every edit, including a rule change, so all band limits are
                // re-checked each time.
                this.fixValues();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Walks the rows top to bottom, making every band start no lower than the previous band's
        /// To and end no lower than its own From. Values are only raised, never lowered, and are
        /// rewritten as 2-decimal strings. For example, rows (0,10) and (5,8) become (0,10) and
        /// (10,10). A null or non-numeric cell throws, so that row and the rows after it are left
        /// as they were.
        /// </summary>
        public void fixValues()
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    double clr1d = NumberComaDotChoose.DotComaSelection(dataGridView1[0, i].Value.ToString());
                    double clr2d = NumberComaDotChoose.DotComaSelection(dataGridView1[1, i].Value.ToString());
                    if (i > 0)
                    {
                        // Reads the previous row's To after this pass has already corrected it, so
                        // each fix carries down the grid.
                        double lastRowValue = NumberComaDotChoose.DotComaSelection(dataGridView1[1, i - 1].Value.ToString());
                        if (clr1d < lastRowValue)
                        {
                            clr1d = lastRowValue;
                        }
                    }
                    if (clr2d < clr1d)
                    {
                        clr2d = clr1d;
                    }

                    dataGridView1[0, i].Value = Math.Round(clr1d, 2).ToString();
                    dataGridView1[1, i].Value = Math.Round(clr2d, 2).ToString();
                }
            }
            catch
            {

            }
        }
        //Validar regras
        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty grid removes the saved configuration. No borehole is changed, but the
                // notice is still shown and the dialog closes.
                if (dataGridView1.Rows.Count == 0)
                {
                    DatabaseUpdate.deleteJson("ChargeSelectiveByLength");
                }
                else
                {
                    List<dynamic> variables = new List<dynamic>();
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Property names from, to and ruleName must match what
                        // ChargeSelective_Load reads back.
                        dynamic value = new ExpandoObject();
                        value.from = dataGridView1[0, i].Value.ToString();
                        value.to = dataGridView1[1, i].Value.ToString();
                        value.ruleName = dataGridView1[2, i].Value.ToString();
                        variables.Add(value);

                        // Runs once for each row, before that row changes any borehole.
                        Main.GetInstance().UndoRedoClass.save();

                        //Numerar as Cargas
                        int ruleCode;
                        // A new code is one above the highest code in use, or 1 when none are
                        // registered; for example, existing codes {1, 4} give 5.
                        if (Main.GetInstance().AllChargeRules.Count == 0)
                        {
                            ruleCode = 1;
                        }
                        else
                        {
                            ruleCode = Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1;
                        }
                        // A rule name that is already registered (compared case-insensitively)
                        // keeps its code, and the computed code is dropped. Otherwise every entry
                        // of that rule is copied in under the new code, so each name holds one
                        // code and repeated rows share it.
                        if (Main.GetInstance().AllChargeRules.Any(x => x.RuleName.ToLower() == dataGridView1[2, i].Value.ToString().ToLower()))
                        {
                            ruleCode = Main.GetInstance().AllChargeRules.First(x => x.RuleName.ToLower() == dataGridView1[2, i].Value.ToString().ToLower()).Code;
                        }
                        else
                        {
                            List<ChargeRule> temp = rules.Where(x => x.RuleName.ToLower() == dataGridView1[2, i].Value.ToString().ToLower()).ToList();
                            Main.GetInstance().AllChargeRules.AddRange(temp.Select(x => new ChargeRule
                            {
                                RuleName = dataGridView1[2, i].Value.ToString(),
                                Code = ruleCode,
                                DeckNumber = x.DeckNumber,
                                Explosive = x.Explosive,
                                Metric = x.Metric,
                                Qty = x.Qty
                            }).ToList());
                        }

                        List<Borehole> boreholes = new List<Borehole>();
                        // The first row includes both ends. A later row whose From equals the
                        // previous To leaves out lengths exactly on that boundary, because the
                        // previous row already included them. For example, with rows (0,10) and
                        // (10,20), a length of 10 goes to the first rule and 10.01 to the second.
                        // Boreholes outside every band keep their current rule code.
                        if (i == 0)
                        {
                            boreholes = Main.GetInstance().getTerrain().BoreholesList
                                .Where(x => x.Length >= NumberComaDotChoose.DotComaSelection(dataGridView1[0, i].Value.ToString()) && x.Length <= NumberComaDotChoose.DotComaSelection(dataGridView1[1, i].Value.ToString()))
                                .ToList();
                        }
                        else
                        {
                            if (NumberComaDotChoose.DotComaSelection(dataGridView1[0, i].Value.ToString()) == NumberComaDotChoose.DotComaSelection(dataGridView1[1, i - 1].Value.ToString()))
                            {
                                boreholes = Main.GetInstance().getTerrain().BoreholesList
                                .Where(x => x.Length > NumberComaDotChoose.DotComaSelection(dataGridView1[0, i].Value.ToString()) && x.Length <= NumberComaDotChoose.DotComaSelection(dataGridView1[1, i].Value.ToString()))
                                .ToList();
                            }
                            else
                            {
                                boreholes = Main.GetInstance().getTerrain().BoreholesList
                                .Where(x => x.Length >= NumberComaDotChoose.DotComaSelection(dataGridView1[0, i].Value.ToString()) && x.Length <= NumberComaDotChoose.DotComaSelection(dataGridView1[1, i].Value.ToString()))
                                .ToList();
                            }
                        }

                        foreach (Borehole b in boreholes)
                        {
                            b.ChargeRuleCode = ruleCode;
                            // The charge is recomputed from the full AllChargeRules list, which by
                            // now contains this row's code.
                            ChargeRule.calculateChargeCylinder(b.ChargeRuleCode, b, Main.GetInstance().AllChargeRules);
                            b.update();
                        }
                    }
                    // Saved only after every row is processed. If a row throws, earlier rows have
                    // already recharged their boreholes, nothing is saved, and the dialog stays
                    // open.
                    DatabaseUpdate.updateJson("ChargeSelectiveByLength", JsonConvert.SerializeObject(variables));
                }
                DevComponents.DotNetBar.ToastNotification.Show(Main.GetInstance(), Translation.getTranslation("All Holes charged...", Main.GetInstance()));
                this.Close();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Draws the previewed rule from the panel's bottom upward. Three cursors track tops:
        /// fillStep for bulk, height for cartridges and height2 for boosters. Metric amounts are
        /// scaled by ratio, and percentage amounts are taken as percent of the panel height.
        /// Quantity labels are drawn last, so later fills do not cover them.
        /// </summary>
        private void panelBorehole_Paint(object sender, PaintEventArgs e)
        {

            try
            {
                Graphics graphics = e.Graphics;
                if (tempRule.Count == 0 || selectedRule == "")
                {
                    graphics.Clear(Color.White);
                    return;
                }
                Rectangle rect = new Rectangle();
                int bulkCount = 1;
                int cartridgeCount = 1;
                double height = panelBorehole.Height;
                double fillStep = panelBorehole.Height;
                double height2 = panelBorehole.Height;
                double heightCounter = 0;
                // Total length in rule units: metric non-booster entries add Qty, and boosters add
                // Qty times the explosive length. Percentage entries add nothing.
                foreach (ChargeRule a in tempRule)
                {
                    if (a.Explosive.TypeExplosive != typeOfExplosive.booster)
                    {
                        if (a.Metric)
                        {
                            heightCounter += a.Qty;
                        }
                    }
                    else
                    {
                        heightCounter += a.Qty * a.Explosive.Length;
                    }
                }

                double ratio = 0;
                if (heightCounter > 0)
                {
                    // Two spare units keep the column below the panel top; for example, a total of
                    // 8 gives ratio 10, so 4 metric units fill 40% of the height. With no metric
                    // length, ratio is 3.
                    ratio = heightCounter + 2;
                }
                else
                {
                    ratio = 3;
                }
                List<Rectangle> values = new List<Rectangle>();
                List<string> qty = new List<string>();

                for (int i = 0; i < tempRule.Count; i++)
                {
                    switch (tempRule[i].Explosive.TypeExplosive)
                    {
                        case typeOfExplosive.bulk:
                            {
                                Color color;
                                // bulkCount starts at 1, so the first bulk entry is the darker
                                // shade and the shades alternate after that.
                                if (bulkCount % 2 == 0)
                                {
                                    color = Color.FromArgb(180, 239, 153, 00);
                                }
                                else
                                {
                                    color = Color.FromArgb(180, 178, 059, 00);
                                }

                                // A DECK entry restarts the bulk stack on top of everything drawn
                                // so far. Other bulk entries continue from fillStep, so their
                                // translucent fill can lie over cartridges and boosters placed
                                // since.
                                if (tempRule[i].Explosive.ExplosiveName == "DECK")
                                {
                                    fillStep = height;
                                }

                                bulkCount++;
                                double value = 0;
                                if (tempRule[i].Metric)
                                {
                                    value = (tempRule[i].Qty / ratio) * panelBorehole.Height;
                                }
                                else
                                {
                                    value = (tempRule[i].Qty / 100) * panelBorehole.Height;
                                }
                                rect = new Rectangle(0, (int)(fillStep - value), panelBorehole.Width, (int)value);
                                graphics.FillRectangle(new SolidBrush(color), rect);
                                fillStep -= value;
                                // Raises the cartridge and booster cursors to the new bulk top
                                // only when that top is higher. Explosives placed after this then
                                // sit above the bulk.
                                if (fillStep < height)
                                {
                                    height = fillStep;
                                }
                                if (fillStep < height2)
                                {
                                    height2 = fillStep;
                                }
                                break;

                            }
                        case typeOfExplosive.cartridge:
                            {
                                Color color;
                                if (cartridgeCount % 2 == 0)
                                {
                                    color = Color.FromArgb(147, 011, 00);
                                }
                                else
                                {
                                    color = Color.FromArgb(84, 06, 00);
                                }
                                cartridgeCount++;
                                double value = 0;

                                if (tempRule[i].Metric)
                                {
                                    // A metric cartridge's height is Qty times the explosive
                                    // length times (1 − Crushing/100), divided by ratio, as a
                                    // share of the panel height.
                                    value = (tempRule[i].Qty * tempRule[i].Explosive.Length * (1 - (tempRule[i].Explosive.Crushing / 100)) / ratio) * panelBorehole.Height;
                                }
                                else
                                {
                                    value = (tempRule[i].Qty / 100) * panelBorehole.Height;
                                }
                                // Cartridges fill the middle half of the width from the cartridge
                                // cursor upward.
                                rect = new Rectangle((int)(panelBorehole.Width * 0.25), (int)(height - value), (int)(panelBorehole.Width * 0.50), (int)value);
                                graphics.FillRectangle(new SolidBrush(color), rect);
                                if (tempRule[i].Qty > 0)
                                {
                                    string compacted;
                                    if (tempRule[i].Metric)
                                    {
                                        compacted = string.Format("{0:0}", tempRule[i].Qty);
                                    }
                                    else
                                    {
                                        compacted = string.Format("{0:0}", tempRule[i].Qty) + "%";
                                    }
                                    SizeF measured = graphics.MeasureString(compacted, new System.Drawing.Font("arial", 7));
                                    // Only the text position is kept, centred in the cartridge
                                    // block; the 10 by 10 size is not used when drawing.
                                    values.Add(new Rectangle((int)((panelBorehole.Width / 2) - (measured.Width / 2)), (int)(height - (value / 2) - (measured.Height / 2)), 10, 10));
                                    qty.Add(compacted);
                                }
                                height -= value;
                                height2 -= value;
                                break;

                            }
                        case typeOfExplosive.booster:
                            {
                                double value = (tempRule[i].Qty * tempRule[i].Explosive.Length / ratio) * panelBorehole.Height;
                                // Boosters are a pink strip in the middle 20% of the width,
                                // stacked from height2. They move both cursors up.
                                rect = new Rectangle((int)(panelBorehole.Width * 0.40), (int)(height2 - value), (int)(panelBorehole.Width * 0.2), (int)value);
                                graphics.FillRectangle(new SolidBrush(Color.HotPink), rect);
                                height -= value;
                                height2 -= value;
                                break;

                            }
                    }
                }

                for (int i = 0; i < values.Count; i++)
                {
                    graphics.DrawString(qty[i], new System.Drawing.Font("arial", 7), new SolidBrush(Color.White), values[i].X, values[i].Y);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// A combo cell reports its new value only after a commit. Committing as soon as the cell
        /// turns dirty updates the preview the moment a rule is picked. It also commits From and To
        /// text and refreshes the preview for that row's rule.
        /// </summary>
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (rowSelected == -1)
                {
                    return;
                }
                if (this.dataGridView1.IsCurrentCellDirty)
                {
                    this.dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    selectedRule = dataGridView1[2, rowSelected].Value.ToString();
                    tempRule = rules.Where(x => x.RuleName == dataGridView1[2, rowSelected].Value.ToString()).ToList();
                    label2.Text = "Rule: " + dataGridView1[2, rowSelected].Value.ToString();
                    label2.Location = new System.Drawing.Point(dataGridView1.Location.X + dataGridView1.Size.Width - label2.Size.Width, label2.Location.Y);
                    this.panelBorehole.Refresh();
                }
            }
            catch
            {

            }

        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Closes without saving; only buttonOK_Click writes the configuration or changes
            // boreholes.
            this.Close();
        }
    }
}
