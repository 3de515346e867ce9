/*
 * Implements the main form's handlers for managing connections between boreholes and the detonator
 * catalogue. Deleting connections works on one of three scopes, chosen in order: a drawn polygon,
 * the selected holes, or the whole terrain. Each deletion saves an undo point first and redraws
 * the detonating-time isolines afterwards. The detonator editor fills its input controls from the
 * grid's name column (column 6) through mountDetonator, and the update button writes those inputs
 * back to the database, the in-memory list, boreholes and connections. Other handlers open the
 * histogram and center-lift windows, enable inputs per detonator type, and strip quote characters
 * from names.
 */
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice
{

    using Class.TerrainClass;
    using Controles;
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Asks for confirmation in each branch; if the user answers No, nothing is removed, but
        /// the isolines are still rebuilt and the progress bar is reset.
        /// </summary>
        private void buttonItemDeleteAllConnections_Click(object sender, EventArgs e)
        {
            try
            {

                /* check if the selection mode is selectConnections */
                if (this.Configuration.getStatus() == Configuration.StatusTerrain.SelectConnections
                    && Terrain.ArrowList.Count > 2)
                {
                    if (MessageBox.Show("Delete all connections inside the polygon?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {

                        // Saves the undo state before anything is removed, so the whole deletion
                        // can be undone as one step.
                        this.undoRedoClass.save();

                        double total = this.Terrain.ListConnections.Count, val = 0;

                        // Iterates backwards so that RemoveAt(i) only shifts entries that have
                        // already been visited.
                        for (int i = this.Terrain.ListConnections.Count - 1; i >= 0; i--)
                        {
                            // Progress is computed before val is incremented, e.g. with 4
                            // connections it shows 0, 25, 50 and 75; an empty list never enters
                            // the loop, so there is no division by zero.
                            this.getProgressBarItem().Value = (int)((100.0 * val) / total);
                            val += 1;
                            // A connection is kept only when both of its boreholes lie outside the
                            // polygon; one endpoint inside is enough to remove it.
                            if (!Mathes.VerifyIfPointIsInsidePolygon(this.Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), this.Terrain.ListConnections[i].Borehole1.Position))
                            {
                                if (!Mathes.VerifyIfPointIsInsidePolygon(this.Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), this.Terrain.ListConnections[i].Borehole2.Position))
                                {
                                    continue;
                                }
                            }
                            this.Terrain.ListConnections.RemoveAt(i);
                        }

                        // Boreholes inside the polygon lose their in-hole detonator, decks and
                        // extra detonators; update() is called after the lists are replaced so the
                        // borehole can rebuild from its cleared state.
                        foreach (Borehole item in GetInstance().Terrain.BoreholesList)
                        {
                            if (Mathes.VerifyIfPointIsInsidePolygon(this.Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), item.Position))
                            {
                                item.InholeDetonator = null;
                                item.Deck = new List<deck>();
                                item.ExtraDetonators = new List<ExtraDetonator>();
                                item.update();
                            }
                        }

                        total = this.Terrain.BoreholesList.Count; val = 0;

                        // Detonating times are recomputed after removal because the remaining
                        // connection network has changed.
                        this.FindDetonatingTimes.TryFindTimes();

                        // Clearing the arrows discards the polygon, so the next deletion does not
                        // reuse it.
                        this.Terrain.ArrowList.Clear();

                        this.Terrain.PaintDash = true;
                    }
                }
                /* check if there is at least one borehole selected */
                else if (this.Terrain.ListConnections.Any(x => x.Borehole1.Selected || x.Borehole2.Selected))
                {
                    if (MessageBox.Show("Delete connection on selected holes?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.undoRedoClass.save();

                        double total = this.Terrain.ListConnections.Count, val = 0;

                        for (int i = this.Terrain.ListConnections.Count - 1; i >= 0; i--)
                        {
                            this.getProgressBarItem().Value = (int)((100.0 * val) / total);
                            val += 1;
                            // Removes any connection with a selected borehole at either end, again
                            // walking backwards to keep indices valid.
                            if (this.Terrain.ListConnections[i].Borehole1.Selected || this.Terrain.ListConnections[i].Borehole2.Selected)
                            {
                                this.Terrain.ListConnections.RemoveAt(i);
                            }
                        }

                        // Only selected boreholes are cleared here, including selected holes whose
                        // connections all led to unselected holes.
                        foreach (Borehole item in GetInstance().Terrain.BoreholesList.Where(x => x.Selected))
                        {
                            item.InholeDetonator = null;
                            item.Deck = new List<deck>();
                            item.ExtraDetonators = new List<ExtraDetonator>();
                            item.update();
                        }

                        total = this.Terrain.BoreholesList.Count; val = 0;
                        this.FindDetonatingTimes.TryFindTimes();
                    }
                }
                /* delete all connections */
                else if (MessageBox.Show("Delete all connections?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.undoRedoClass.save();

                    double total = this.Terrain.BoreholesList.Count, val = 0;

                    Terrain.ListConnections.Clear();

                    foreach (Borehole item in this.Terrain.BoreholesList)
                    {
                        this.getProgressBarItem().Value = (int)((100.0 * val) / total);
                        val += 1;
                        // Sets DetonatingTime to -1 on every borehole; unlike the other branches,
                        // TryFindTimes is not called here.
                        item.DetonatingTime = -1;
                        item.InholeDetonator = null;
                        item.Deck = new List<deck>();
                        item.ExtraDetonators = new List<ExtraDetonator>();
                        item.update();
                    }
                }
                // Isolines are rebuilt after every branch, so the detonating-time contours reflect
                // the new timing.
                Isolines.prepareIsolinesDetonatingTime(this, this.IsolineInterval);
                this.getProgressBarItem().Value = 0;
            }
            catch { this.getProgressBarItem().Value = 0; }
        }

        private void buttonItemSelectConnections_Click(object sender, EventArgs e)
        {
            // The sender is cast directly, so this handler must be wired only to ButtonItem
            // controls.
            ButtonItem buttonItem = (ButtonItem)sender;
            enableDesableButtons(buttonItem);
        }

        private void buttonItemHistogram_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns early if a Histogram is already open, so at most one instance is shown
                // at a time.
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(Histogram))
                    {
                        return;
                    }
                }

                // Shown with this form as owner and TopMost set, so the window stays in front of
                // the main form.
                new Histogram(this)
                {
                    TopMost = true,
                }.Show(this);
            }
            catch { }
        }

        /// <summary>
        /// Fills the detonator editor controls from the catalogue entry whose name matches
        /// description, ignoring case.
        /// </summary>
        private void mountDetonator(String description)
        {
            try
            {
                // First() throws when no name matches; the empty catch then leaves the controls as
                // they were before the call.
                Detonator detonator = DatabaseExtraction.getDetonators().Where(x => x.Name.ToLower() == description.ToLower()).First();
                this.textBoxDetonatorName.Text = detonator.Name;
                // Shows the price before discount, e.g. a stored price of 90 with Descount 10
                // gives 90 / 0.9 = 100.
                double price = detonator.Price / (1.0 - detonator.Descount / 100.0);
                // The text written to the combo box must match one of its items so that its
                // selected index, and the enabled inputs that depend on it, follow the detonator
                // type.
                switch (detonator.TypeDetonator)
                {
                    case Detonator.typeOfDetonator.DualDelay:
                        this.comboBoxDetonatorType.Text = "Dual Detonator";
                        break;
                    case Detonator.typeOfDetonator.InHoleDelay:
                        this.comboBoxDetonatorType.Text = "Inhole Detonator";
                        break;
                    case Detonator.typeOfDetonator.SurfaceConnector:
                        this.comboBoxDetonatorType.Text = "Surface Connector";
                        break;
                    case Detonator.typeOfDetonator.Electronic:
                        this.comboBoxDetonatorType.Text = "Electronic Detonator";
                        break;
                    case Detonator.typeOfDetonator.Cord:
                        this.comboBoxDetonatorType.Text = "Detonating Cord";
                        if (!getConfiguration().IsMetric)
                        {
                            // For cord in non-metric mode the price is multiplied by 3.28084;
                            // buttonUpdateDetonator_Click divides by the same factor, so a value
                            // read and written back keeps its stored value.
                            price = price * 3.28084;
                        }
                        break;
                }
                this.integerInputSurfaceDelay.Value = (int)detonator.TimeSurface;
                this.integerInputInholeDelay.Value = (int)detonator.TimeInhole;
                this.integerInputDetonatorScatter.Value = (int)detonator.Scatter;
                // Length is stored in meters and multiplied by meter2feet for display when the
                // configuration is not metric.
                this.doubleInputDetonatorLength.Value = detonator.Length * (getConfiguration().IsMetric ? 1.0 : this.meter2feet);
                this.doubleInputGramature.Value = detonator.Gramature;
                // The alpha channel is dropped; only red, green and blue are carried over to the
                // picker.
                this.colorPickerButtonDetonator.SelectedColor = Color.FromArgb(detonator.Color.R, detonator.Color.G, detonator.Color.B);
                this.doubleInputDetonatorPrice.Value = price;
                this.doubleInputDetonatorDescount.Value = detonator.Descount;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Column 6 holds the detonator name, which is the key passed to mountDetonator; RowIndex
        /// is -1 for the header row, which is skipped.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountDetonator(dataGridViewDetonators[6, e.RowIndex].Value.ToString());

                }
            }
            catch { }
        }


        /// <summary>
        /// Mirrors the cell click handler so that keyboard navigation between rows also loads the
        /// editor.
        /// </summary>
        private void dataGridViewDetonators_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0)
                {
                    mountDetonator(dataGridViewDetonators[6, e.RowIndex].Value.ToString());
                }
            }
            catch { }
        }

        /// <summary>
        /// Prepares all boreholes for the center-lift window by switching to 2D, dropping every
        /// connection and giving each hole an electronic detonator.
        /// </summary>
        private void buttonItemCenterLiftMultiple_Click(object sender, EventArgs e)
        {

            this.set2DOr3D(Configuration.Vision2D3D.Vision2D);
            // Replaces the connection list with a new empty one instead of clearing it, so no
            // connection survives.
            this.Terrain.ListConnections = new List<Connection>();

            Detonator detonator;
            // The name comparison here is case-sensitive, unlike mountDetonator; if no name
            // matches, a zero-delay, zero-price electronic detonator with the selected name is
            // built.
            if (!DatabaseExtraction.getDetonators().Any(x => x.Name == this.getSelectedElectronicDetonator()))
            {
                detonator = new Detonator();
                detonator.Name = this.getSelectedElectronicDetonator();
                detonator.TimeInhole = 0;
                detonator.TimeSurface = 0;
                detonator.TypeDetonator = Detonator.typeOfDetonator.Electronic;
                detonator.Price = 0;
            }
            else
            {
                detonator = DatabaseExtraction.getDetonators().Where(x => x.Name == this.getSelectedElectronicDetonator()).First();
            }
            // d refers to the same object as detonator, so zeroing the delays also changes the
            // object returned from the database extraction.
            Detonator d = detonator;
            d.TimeInhole = 0;
            d.TimeSurface = 0;
            foreach (Borehole item in this.Terrain.BoreholesList)
            {
                // Boreholes that already have an electronic in-hole detonator keep it along with
                // their detonating time; all other boreholes get their own copy and a time of 0.
                if (item.InholeDetonator != null)
                {
                    if (item.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        item.FirstBorehole = false;
                        item.DetonatingTime = 0;
                        item.InholeDetonator = d.getCopy();
                        item.ExtraDetonators = new List<ExtraDetonator>();

                    }
                }
                else
                {
                    item.FirstBorehole = false;
                    item.DetonatingTime = 0;
                    item.InholeDetonator = d.getCopy();
                    item.ExtraDetonators = new List<ExtraDetonator>();
                }

                // If even one extra detonator is not electronic, the whole extra list is emptied.
                if (item.ExtraDetonators.Any(x => x.detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                {
                    item.ExtraDetonators = new List<ExtraDetonator>();
                }
                // If any deck is not electronic, every deck gets separate copies of d as both
                // detonator and connector, including decks that were already electronic.
                if (item.Deck.Any(x => x.Detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                {
                    for (int i = 0; i < item.Deck.Count; i++)
                    {
                        item.Deck[i].Detonator = d.getCopy();
                        item.Deck[i].Connector = d.getCopy();
                    }
                }
            }

            this.centerLift = new centerLift(this);
            this.centerLift.Show();
            // Owner is assigned after Show, which makes the center-lift window owned by this form
            // from then on.
            this.centerLift.Owner = this;
        }

        /// <summary>
        /// Resets the shared inputs to their default state first, then enables the controls that
        /// apply to the chosen type.
        /// </summary>
        private void comboBoxDetonatorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.colorPickerButtonDetonator.Enabled = true;
                this.label6.Enabled = true;
                labelGramature.Enabled = false;
                doubleInputGramature.Enabled = false;
                label7.Enabled = true;
                doubleInputDetonatorLength.Enabled = true;
                // The index order is 0 dual, 1 surface, 2 in-hole, 3 electronic, 4 cord, the same
                // mapping buttonUpdateDetonator_Click uses to set TypeDetonator.
                switch (comboBoxDetonatorType.SelectedIndex)
                {
                    case 0: //dual detonator
                        this.integerInputSurfaceDelay.Enabled = true;
                        this.integerInputInholeDelay.Enabled = true;
                        this.colorPickerButtonDetonator.Enabled = true;
                        label3.Enabled = true; label4.Enabled = true;
                        break;
                    case 1: //surface connector
                        this.integerInputSurfaceDelay.Enabled = true;
                        this.integerInputInholeDelay.Enabled = false;
                        this.colorPickerButtonDetonator.Enabled = true;
                        label3.Enabled = true; label4.Enabled = false;
                        break;
                    case 2: //inhole detonator
                        this.integerInputSurfaceDelay.Enabled = false;
                        this.integerInputInholeDelay.Enabled = true;
                        this.colorPickerButtonDetonator.Enabled = false;
                        this.label6.Enabled = false;
                        label3.Enabled = false; label4.Enabled = true;
                        break;
                    case 3://electronic
                        this.integerInputSurfaceDelay.Enabled = false;
                        this.integerInputInholeDelay.Enabled = false;
                        this.colorPickerButtonDetonator.Enabled = false;
                        label3.Enabled = false; label4.Enabled = false;
                        this.label6.Enabled = false;
                        break;
                    // Cord is the only type that enables the gramature input, and the only type
                    // that disables the length input.
                    case 4:
                        this.integerInputSurfaceDelay.Enabled = true;
                        this.integerInputInholeDelay.Enabled = true;
                        this.colorPickerButtonDetonator.Enabled = true;
                        label3.Enabled = true; label4.Enabled = true;
                        label6.Enabled = true;
                        labelGramature.Enabled = true;
                        doubleInputGramature.Enabled = true;
                        label7.Enabled = false;
                        doubleInputDetonatorLength.Enabled = false;
                        break;
                }
            }
            catch { }

        }

        private void buttonUpdateElectronicPrice_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores the new price in the configuration table under "electronicprice" before
                // applying it in memory.
                DatabaseUpdate.updateConfiguration("electronicprice", 0, "", (float)this.doubleInputElectronicPrice.Value);
                /* update all electronic detonators with this new electronic price*/
                foreach (Borehole item in this.Terrain.BoreholesList.Where(x => x.InholeDetonator != null && x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                {
                    item.InholeDetonator.Price = this.doubleInputElectronicPrice.Value;
                }
            }
            catch { }
        }

        /// <summary>
        /// Never returns null: a missing combo box or null text both give an empty string.
        /// </summary>
        public string getSelectedElectronicDetonator()
        {
            if (this.comboBoxItemElectronics == null)
            {
                return "";
            }
            return this.comboBoxItemElectronics.Text ?? "";
        }

        /// <summary>
        /// Replaces the grid's selected detonator with the values in the editor and propagates the
        /// result to the database, AllDetonators, boreholes and connections.
        /// </summary>
        private void buttonUpdateDetonator_Click(object sender, EventArgs e)
        {
            try
            {
                List<Detonator> listDetonators = DatabaseExtraction.getDetonators();

                // SelectedRows[0] throws when no row is selected; the outer catch then ends the
                // handler with no message.
                if (this.dataGridViewDetonators.SelectedRows[0].Index < 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Select a detonator in the grid...");
                    return;
                }

                Detonator selectedDetonator = listDetonators.Where(x => x.Name.ToLower() == this.dataGridViewDetonators[6, this.dataGridViewDetonators.SelectedRows[0].Index].Value.ToString().ToLower()).First();

                // Names must keep at least five characters after removing spaces and apostrophes,
                // e.g. "A B C'D" reduces to "ABCD" and is rejected.
                if (this.textBoxDetonatorName.Text.Replace(" ", "").Replace("'", "").Length < 5)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Invalid Name...");
                    return;
                }

                // The duplicate check skips the detonator being edited, so saving it under its own
                // name (in any case) is allowed; the comparison is by reference, which works
                // because both come from the same listDetonators.
                if (listDetonators.Any(x => x != selectedDetonator && x.Name.ToLower() == this.textBoxDetonatorName.Text.Replace("'", "").ToLower()))
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You are already using this name...");
                    return;
                }
                double price = this.doubleInputDetonatorPrice.Value;
                // Index 4 is cord; its displayed price is divided back by 3.28084 to undo the
                // conversion in mountDetonator.
                if (this.comboBoxDetonatorType.SelectedIndex == 4)
                {
                    if (!getConfiguration().IsMetric)
                    {
                        price = price / 3.28084;
                    }
                }
                // Any index outside 0 to 3, including -1, maps to Cord. Length is divided by
                // meter2feet, reversing the display conversion.
                Detonator newDetonator = new Detonator
                {
                    Name = this.textBoxDetonatorName.Text.Replace("'", ""),
                    Color = new Microsoft.Xna.Framework.Color(colorPickerButtonDetonator.SelectedColor.R, colorPickerButtonDetonator.SelectedColor.G, colorPickerButtonDetonator.SelectedColor.B),
                    Length = this.doubleInputDetonatorLength.Value / (getConfiguration().IsMetric ? 1.0 : this.meter2feet),
                    Scatter = this.integerInputDetonatorScatter.Value,
                    TimeInhole = integerInputInholeDelay.Value,
                    TimeSurface = integerInputSurfaceDelay.Value,
                    TypeDetonator = this.comboBoxDetonatorType.SelectedIndex == 0 ? Detonator.typeOfDetonator.DualDelay :
                                    this.comboBoxDetonatorType.SelectedIndex == 1 ? Detonator.typeOfDetonator.SurfaceConnector :
                                    this.comboBoxDetonatorType.SelectedIndex == 2 ? Detonator.typeOfDetonator.InHoleDelay :
                                    this.comboBoxDetonatorType.SelectedIndex == 3 ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                    Price = price,
                    Descount = this.doubleInputDetonatorDescount.Value,
                    Gramature = this.doubleInputGramature.Value,

                };
                // The old name is read from the still-selected grid row; this is the key used to
                // find the database record.
                if (DatabaseUpdate.tryUpdateDetonator(newDetonator, this.dataGridViewDetonators[6, this.dataGridViewDetonators.SelectedRows[0].Index].Value.ToString()))
                {
                    // Every lookup by the old name must happen before fillDatagridDetonators
                    // rebuilds the grid, because afterwards column 6 of the selected row no longer
                    // holds that name.
                    this.AllDetonators = this.AllDetonators.Where(x => x.Name.ToLower() != this.dataGridViewDetonators[6, this.dataGridViewDetonators.SelectedRows[0].Index].Value.ToString().ToLower()).ToList();

                    this.AllDetonators.Add(newDetonator);

                    for (int i = 0; i < this.Terrain.BoreholesList.Count; i++)
                    {
                        if (this.Terrain.BoreholesList[i].InholeDetonator != null && this.Terrain.BoreholesList[i].InholeDetonator.Name.ToLower() == this.dataGridViewDetonators[6, this.dataGridViewDetonators.SelectedRows[0].Index].Value.ToString().ToLower())
                        {
                            // Matching boreholes and connections all receive the same newDetonator
                            // instance, not copies, so they share one object.
                            this.Terrain.BoreholesList[i].InholeDetonator = newDetonator;
                            this.Terrain.BoreholesList[i].updateOnlyStemmingFace();
                        }
                    }
                    for (int i = 0; i < Terrain.ListConnections.Count; i++)
                    {
                        if (Terrain.ListConnections[i].Detonator.Name.ToLower() == this.dataGridViewDetonators[6, this.dataGridViewDetonators.SelectedRows[0].Index].Value.ToString().ToLower())
                        {
                            Terrain.ListConnections[i].Detonator = newDetonator;
                            Terrain.ListConnections[i].update();
                        }
                    }

                    this.fillDatagridDetonators();

                    // Hides every column except name and price, and applies the "0.00" format to
                    // every column except price.
                    for (int i = 0; i < this.dataGridViewDetonators.Columns.Count; i++)
                    {
                        if (this.dataGridViewDetonators.Columns[i].HeaderText.ToLower() != "name" &&
                            this.dataGridViewDetonators.Columns[i].HeaderText.ToLower() != "price")
                        {
                            this.dataGridViewDetonators.Columns[i].Visible = false;

                        }
                        if (this.dataGridViewDetonators.Columns[i].HeaderText.ToLower() != "price")
                        {
                            this.dataGridViewDetonators.Columns[i].DefaultCellStyle.Format = "0.00";
                        }
                    }

                    for (int i = 0; i < this.dataGridViewDetonators.Rows.Count; i++)
                    {
                        this.dataGridViewDetonators.Rows[i].Selected = false;
                    }

                    // Reselects the row with the new name so that the final mountDetonator call
                    // loads the saved values; if no row matches, SelectedRows[0] throws and the
                    // success toast is skipped.
                    for (int i = 0; i < this.dataGridViewDetonators.Rows.Count; i++)
                    {
                        if (this.dataGridViewDetonators[6, i].Value.ToString().ToLower() == newDetonator.Name.ToLower())
                        {
                            this.dataGridViewDetonators.Rows[i].Selected = true;
                            break;
                        }
                    }
                    this.mountDetonator(this.dataGridViewDetonators[6, this.dataGridViewDetonators.SelectedRows[0].Index].Value.ToString());

                    DevComponents.DotNetBar.ToastNotification.Show(this, "Detonator updated...");
                }
                else
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, "Detonator was not updated...");
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes quote characters as soon as one is typed at the end; names are also stripped of
        /// apostrophes when saved.
        /// </summary>
        private void textBoxDetonatorName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                byte[] result = System.Text.Encoding.ASCII.GetBytes(this.textBoxDetonatorName.Text);
                if (result.Count() > 0)
                {
                    // 39 and 34 are the ASCII codes of the apostrophe and the double quote; quotes
                    // in the middle of the text are removed only when the last character is one.
                    if (result.Last() == 39 || result.Last() == 34)
                    {
                        String temp = "";
                        // ASCII encoding yields one byte per UTF-16 character, so byte index i
                        // matches character index i for Substring, e.g. "Det'" becomes "Det".
                        for (int i = 0; i < result.Length; i++)
                        {
                            if (result[i] != 39 && result[i] != 34)
                            {
                                temp += this.textBoxDetonatorName.Text.Substring(i, 1);
                            }
                        }
                        // Assigning Text raises this handler again, but the new text no longer
                        // ends in a quote, so the second call changes nothing.
                        this.textBoxDetonatorName.Text = temp;
                    }
                }
            }
            catch { }
        }
    }
}
