/*
 * Handles ribbon and grid events on the main form: blast report and plan actions sent to the web
 * service layer, jumps from mistake-search results to the matching editor, and switching on the
 * electronic polyline tool. It also holds the brush inputs for burden, spacing, angle and azimuth.
 * Each brush value is edited through a text box (Enter, Esc, mouse-down, lost focus) and a pair of
 * plus/minus buttons, and all of them share one pattern: the BrBurden, BrSpacing, BrAngle or
 * BrAzimuth property holds the value, and the text box is always rewritten from that property with
 * one decimal and a unit suffix. Out-of-range or unparsable input leaves the property unchanged
 * and restores the previous text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice {
    public partial class Main : DevComponents.DotNetBar.RibbonForm {

        /// <summary>
        /// Forwards to the main verify-connection handler with null sender and event args, so two
        /// ribbon buttons run the same check.
        /// </summary>
        private void buttonItemVerifyConnection2_Click(object sender, EventArgs e) {
            buttonItemVerifyConnection_Click(null, null);
        }
        /// <summary>
        /// Maps a result id from the mistake search to the view that lets the user act on it; ids
        /// other than 1 to 4 do nothing.
        /// </summary>
        public void resultOfSearchForMistakes(long id) {
            try {
                switch (id) {
                    // Id 1 switches to the boreholes ribbon tab and clicks the burden editing
                    // button in code, as if the user had pressed it.
                    case 1: {
                        ribbonControl1.SelectedRibbonTabItem = buttonBoreholes;
                        buttonItemEditBurden.RaiseClick();
                        break;
                    }
                    case 2: {
                        ribbonControl1.SelectedRibbonTabItem = buttonBoreholes;
                        buttonItemEditSpacing.RaiseClick();
                        break;
                    }
                    // Id 3 opens the info window for the borehole whose index is the first entry
                    // of outliersForVerification. If that list is empty or the index is outside
                    // BoreholesList, the exception is caught below and no window opens.
                    case 3: {
                        BoreholeInfo boreholeInfo = new BoreholeInfo(this, new List<Borehole> { getTerrain().BoreholesList[outliersForVerification[0]] })
                        {
                            Name = "BoreholeInfo"
                        };
                        // The first tab is chosen before Show, so the window appears already on
                        // that page.
                        boreholeInfo.setTabpage(0);
                        boreholeInfo.Show();
                        break;
                    }
                    case 4: {
                        ribbonControl1.SelectedRibbonTabItem = ribbonTabItemAttenuationMap;
                        break;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Closes one open desktop alert, the one with AlertId 100. It scans Application.OpenForms
        /// from the end and stops after the first match, so any other alert with the same id stays
        /// open.
        /// </summary>
        public void resultOfSearchForMistakesConnections(long id) {
            try {
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--) {
                    if (Application.OpenForms[i].GetType() == typeof(DevComponents.DotNetBar.Controls.DesktopAlertWindow)) {
                        DevComponents.DotNetBar.Controls.DesktopAlertWindow desktopAlertWindow = (DevComponents.DotNetBar.Controls.DesktopAlertWindow)Application.OpenForms[i];
                        if (desktopAlertWindow.AlertId == 100L) {
                            desktopAlertWindow.Close();
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        #region ButtonItemSendBlastReport

        /// <summary>
        /// Sends the blast report for the selected blast. A project row must also be selected,
        /// although only the blasts grid supplies data. The first cell of the selected blast row is
        /// passed as a string, and the user must confirm first. A null cell value throws in
        /// ToString, and the catch then ends the handler with no message.
        /// </summary>
        private void buttonItemSnedBlastReport_Click(object sender, EventArgs e) {
            try {
                if (dataGridViewAllProjects.SelectedRows.Count == 0) 
                            { ToastNotification.Show(this, "Select a project on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (dataGridViewAllBlasts.SelectedRows.Count == 0) 
                            { ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (MessageBox.Show("Send blast report?\nThis report will be sent for each member of the project.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                webServices.sendEmailBlastReport(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Same checks as the send handler but with no confirmation. The first two cells of the
        /// selected blast row are passed to the web service.
        /// </summary>
        private void buttonItemDownloadBlastReport_Click(object sender, EventArgs e) {
            try {
                if (dataGridViewAllProjects.SelectedRows.Count == 0) 
                    { ToastNotification.Show(this, "Select a project on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (dataGridViewAllBlasts.SelectedRows.Count == 0) 
                    { ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                webServices.downloadBlastReport(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Same flow as the blast report sender, calling sendEmailBlastPlan with the first cell of
        /// the selected blast row after a Yes in the confirmation box.
        /// </summary>
        private void buttonItemSendBlastPlan_Click(object sender, EventArgs e) {
            try {
                if (dataGridViewAllProjects.SelectedRows.Count == 0) { ToastNotification.Show(this, "Select a project on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (dataGridViewAllBlasts.SelectedRows.Count == 0) { ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (MessageBox.Show("Send blast plan?\nThis plan will be sent for each member of the project.", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { return; }
                webServices.sendEmailBlastPlan(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());
            }
            catch { }
        }

        /// <summary>
        /// Asks the web service for a borehole report in "xlsx" format for the selected blast,
        /// passing its first two cells. The CSV handler below differs only in the format string.
        /// </summary>
        private void buttonItemGenerateExcelBlastReport_Click(object sender, EventArgs e) {
            try {
                if (dataGridViewAllProjects.SelectedRows.Count == 0) { ToastNotification.Show(this, "Select a project on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (dataGridViewAllBlasts.SelectedRows.Count == 0) { ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                webServices.generateBoreholesReport(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), "xlsx", dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());
            }
            catch { }
        }

        private void buttonItemGenerateCsvBlastReport_Click(object sender, EventArgs e) {
            try {
                if (dataGridViewAllProjects.SelectedRows.Count == 0) { ToastNotification.Show(this, "Select a project on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                if (dataGridViewAllBlasts.SelectedRows.Count == 0) { ToastNotification.Show(this, "Select a blast on the grid...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red); return; }
                webServices.generateBoreholesReport(dataGridViewAllBlasts[0, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString(), "csv", dataGridViewAllBlasts[1, dataGridViewAllBlasts.SelectedRows[0].Index].Value.ToString());
            }
            catch { }
        }

        /// <summary>
        /// While the popup of the send-report button is open its symbol is drawn white, and
        /// PopupClose puts back the other color, so both handlers must stay wired as a pair.
        /// </summary>
        private void buttonSendBlastReport_PopupOpen(object sender, EventArgs e) {
            buttonSendBlastReport.SymbolColor = Color.FromArgb(255, 255, 255);
        }

        private void buttonSendBlastReport_PopupClose(object sender, EventArgs e) {
            buttonSendBlastReport.SymbolColor = Color.FromArgb(178, 58, 0);
        }
        #endregion ButtonItemSendBlastReport

        #region PolyLine Electronic
        /// <summary>
        /// The cast means this handler expects to be wired only to ButtonItem controls.
        /// enableDesableButtons receives the clicked item.
        /// </summary>
        private void buttonItemElectronicVector_Click(object sender, EventArgs e) {
            ButtonItem item = (ButtonItem)sender;
            enableDesableButtons(item);
        }

        /// <summary>
        /// Checking the polyline tool puts the terrain in PolyLinesTool status, forces the 2D view
        /// and clears every timing so that lines can be drawn afresh. Unchecking only returns to
        /// FreeCam and restores nothing that was cleared.
        /// </summary>
        private void buttonItemELectronicPolyLine_CheckedChanged(object sender, EventArgs e) {
            try {
                if (buttonItemELectronicPolyLine.Checked) {
                    Configuration.setStatusTerrain(Configuration.StatusTerrain.PolyLinesTool);
                    set2DOr3D(Configuration.Vision2D3D.Vision2D);
                    // The tool object is created once on first use and kept on the terrain for
                    // later checks.
                    if (this.Terrain.PolyLinesToolElectronic == null)
                        this.Terrain.PolyLinesToolElectronic = new PolyLinesToolElectronic(this);
                    // Called before the connection list and the inhole detonators are overwritten,
                    // so it runs while the earlier state is still in place.
                    undoRedoClass.save();
                    this.Terrain.ListConnections = new List<Connection>();
                    // Price and discount come from the first database detonator whose name equals
                    // the selected electronic detonator. If no name matches, both fall back to
                    // 0.0. The detonator list is queried again for each Any and First call.
                    double tempPrice = DatabaseExtraction.getDetonators().Any(x => x.Name == getSelectedElectronicDetonator())
                        ? DatabaseExtraction.getDetonators().First(x => x.Name == getSelectedElectronicDetonator()).Price : 0.0;
                    double tempDescount = DatabaseExtraction.getDetonators().Any(x => x.Name == getSelectedElectronicDetonator())
                        ? DatabaseExtraction.getDetonators().First(x => x.Name == getSelectedElectronicDetonator()).Descount : 0.0;
                    // Every borehole gets a new electronic detonator with zero inhole and surface
                    // times and the looked-up price and discount. Its detonating time and warning
                    // number are reset to 0 as well.
                    for (int i = 0; i < this.Terrain.BoreholesList.Count; i++) {
                        //Remover os tempos das inholes para que o desenho das polylines na 
                        this.Terrain.BoreholesList[i].InholeDetonator = new Detonator()
                        {
                            Name = getSelectedElectronicDetonator(),
                            TimeInhole = 0,
                            TimeSurface = 0,
                            TypeDetonator = Detonator.typeOfDetonator.Electronic,
                            Price = tempPrice,
                            Descount = tempDescount
                        };
                        this.Terrain.BoreholesList[i].DetonatingTime = 0;
                        this.Terrain.BoreholesList[i].WarningNumber = 0;
                    }
                    //Determinar as polylines de acordo com o filtro seleccionado
                    this.Terrain.PolyLinesToolElectronic.resetLines();
                }
                else {
                    Configuration.setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                }
            }
            catch { }
        }

        #endregion PolyLine Electronic

        #region TextBox Burden Brush

        /// <summary>
        /// Enter accepts the typed burden value and Esc throws it away. Both finish by rewriting
        /// the text box from BrBurden, so the field always shows the stored value with its unit.
        /// </summary>
        private void textBoxBrBurden_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyValue == 13) {//Enter

                // The unit suffix is removed before parsing. TryParse only decides whether the
                // text is accepted; the value kept is the one returned by
                // NumberComaDotChoose.DotComaSelection on the same text.
                if (double.TryParse(textBoxBrBurden.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""), out double res)) {
                    res = NumberComaDotChoose.DotComaSelection(textBoxBrBurden.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""));
                    // The 0 to 1000 range is checked on the value as typed, in display units.
                    // Outside that range the old value is shown again and nothing is stored.
                    if (res > 1000 || res < 0) {
                        textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                        return;
                    }
                    // Metric input is stored as typed. Imperial input is divided by 0.30478 and
                    // multiplied back for display, e.g. typing 10 stores about 32.81, which is
                    // shown as "10.0 ms/ft".
                    BrBurden = res / (getConfiguration().IsMetric ? 1 : 0.30478);
                    textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                }
                else {
                    textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                }
            }

            if (e.KeyValue == 27) {//ESC
                textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                // After Esc, focus goes to the XNA view, so keyboard input returns to the drawing
                // area.
                xnaControl1.Focus();
            }
        }

        /// <summary>
        /// Clicking the box removes the unit suffix so only the bare number is edited. Enter or
        /// LostFocus add the suffix back when they rewrite the text.
        /// </summary>
        private void textBoxBrBurden_MouseDown(object sender, MouseEventArgs e) {
            textBoxBrBurden.Text = textBoxBrBurden.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", "");
            textBoxBrBurden.SelectionLength = textBoxBrBurden.Text.Length;
        }

        /// <summary>
        /// Applies the same parse, range check and unit conversion as Enter, so leaving the box
        /// commits a valid value instead of discarding it.
        /// </summary>
        private void textBoxBrBurden_LostFocus(object sender, EventArgs e) {
            if (double.TryParse(textBoxBrBurden.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""), out double res)) {
                res = NumberComaDotChoose.DotComaSelection(textBoxBrBurden.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""));
                if (res > 1000 || res < 0) {
                    textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                    return;
                }
                BrBurden = res / (getConfiguration().IsMetric ? 1 : 0.30478);
                textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
            else {
                textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
        }

        #endregion TextBox Burden Brush

        #region TextBox Spacing Brush

        /// <summary>
        /// Works like the burden box but stores into BrSpacing, with the same 0 to 1000 range in
        /// display units and the same 0.30478 conversion for imperial.
        /// </summary>
        private void textBoxBrSpacing_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyValue == 13) {//Enter
                if (double.TryParse(textBoxBrSpacing.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""), out double res)) {
                    res = NumberComaDotChoose.DotComaSelection(textBoxBrSpacing.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""));
                    if (res > 1000 || res < 0) {
                        textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                        return;
                    }
                    BrSpacing = res / (getConfiguration().IsMetric ? 1 : 0.30478);
                    textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                }
                else {
                    textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                }
            }

            if (e.KeyValue == 27) {//ESC
                textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                xnaControl1.Focus();
            }
        }

        /// <summary>
        /// Leaving the spacing box commits a valid entry in the same way as Enter. Invalid text is
        /// replaced by the current BrSpacing.
        /// </summary>
        private void textBoxBrSpacing_LostFocus(object sender, EventArgs e) {
            if (double.TryParse(textBoxBrSpacing.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""), out double res)) {
                res = NumberComaDotChoose.DotComaSelection(textBoxBrSpacing.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", ""));
                if (res > 1000 || res < 0) {
                    textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
                    return;
                }
                BrSpacing = res / (getConfiguration().IsMetric ? 1 : 0.30478);
                textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
            else {
                textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
        }

        /// <summary>
        /// Strips the unit so the user edits only the number. The commit paths add it back.
        /// </summary>
        private void textBoxBrSpacing_MouseDown(object sender, MouseEventArgs e) {
            textBoxBrSpacing.Text = textBoxBrSpacing.Text.Replace(getConfiguration().IsMetric ? " ms/m" : " ms/ft", "");
            textBoxBrSpacing.SelectionLength = textBoxBrSpacing.Text.Length;
        }

        #endregion TextBox Spacing Brush

        #region TextBox Angle Brush

        /// <summary>
        /// The angle uses the suffix " º" and needs no unit conversion. Accepted values run from 10
        /// to 180 inclusive, e.g. 5 or 181 leave BrAngle unchanged.
        /// </summary>
        private void textBoxBrAngle_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyValue == 13) {//Enter
                if (double.TryParse(textBoxBrAngle.Text.Replace(" º", ""), out double res)) {
                    res = NumberComaDotChoose.DotComaSelection(textBoxBrAngle.Text.Replace(" º", ""));
                    if (res > 180 || res < 10) {
                        textBoxBrAngle.Text = string.Format("{0:0.0}", (BrAngle)) + " º";
                        return;
                    }
                    BrAngle = res;
                    textBoxBrAngle.Text = string.Format("{0:0.0}", BrAngle) + " º";
                }
                else {
                    textBoxBrAngle.Text = string.Format("{0:0.0}", BrAngle) + " º";
                }
            }
            if (e.KeyValue == 27) {//ESC
                textBoxBrAngle.Text = string.Format("{0:0.0}", BrAngle) + " º";
                xnaControl1.Focus();
            }
        }

        /// <summary>
        /// Strips the degree suffix before editing. The commit handlers append it again.
        /// </summary>
        private void textBoxBrAngle_MouseDown(object sender, MouseEventArgs e) {
            textBoxBrAngle.Text = textBoxBrAngle.Text.Replace(" º", "");
            textBoxBrAngle.SelectionLength = textBoxBrAngle.Text.Length;
        }

        /// <summary>
        /// Commits the angle on focus loss with the same 10 to 180 check as Enter.
        /// </summary>
        private void textBoxBrAngle_LostFocus(object sender, EventArgs e) {
            if (double.TryParse(textBoxBrAngle.Text.Replace(" º", ""), out double res)) {
                res = NumberComaDotChoose.DotComaSelection(textBoxBrAngle.Text.Replace(" º", ""));
                if (res > 180 || res < 10) {
                    textBoxBrAngle.Text = string.Format("{0:0.0}", (BrAngle)) + " º";
                    return;
                }
                BrAngle = res;
                textBoxBrAngle.Text = string.Format("{0:0.0}", (BrAngle)) + " º";
            }
            else {
                textBoxBrAngle.Text = string.Format("{0:0.0}", BrAngle) + " º";
            }
        }

        #endregion TextBox Angle Brush

        #region Buttons Addition and Subtract Burden

        /// <summary>
        /// In metric each click adds 0.1 to BrBurden. In imperial it adds 0.3281, which shows as
        /// about 0.1 ms/ft after the 0.30478 factor (0.3281 × 0.30478 ≈ 0.1). The limit of 1000 is
        /// tested on the stored value, not the displayed one.
        /// </summary>
        private void buttonItembrburdenplus_Click(object sender, EventArgs e) {
            if (BrBurden + (getConfiguration().IsMetric ? 0.1 : 0.3281) < 1000) {
                BrBurden = BrBurden + (getConfiguration().IsMetric ? 0.1 : 0.3281);
                textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
        }

        /// <summary>
        /// Lowers BrBurden by one step only if the result stays at or above 0, e.g. 0.05 in metric
        /// is left as it is because 0.05 − 0.1 is negative.
        /// </summary>
        private void buttonItembrburdenminus_Click(object sender, EventArgs e) {
            if (BrBurden - (getConfiguration().IsMetric ? 0.1 : 0.3281) >= 0) {
                BrBurden = BrBurden - (getConfiguration().IsMetric ? 0.1 : 0.3281);
                textBoxBrBurden.Text = string.Format("{0:0.0}", (BrBurden * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
        }

        #endregion Buttons Addition and Subtract Burden

        #region Buttons Addition and Subtract Spacing

        /// <summary>
        /// Same stepping as the burden plus button, applied to BrSpacing, with the stored value
        /// kept below 1000.
        /// </summary>
        private void buttonItembrpacingplus_Click(object sender, EventArgs e) {
            if (BrSpacing + (getConfiguration().IsMetric ? 0.1 : 0.3281) < 1000) {
                BrSpacing = BrSpacing + (getConfiguration().IsMetric ? 0.1 : 0.3281);
                textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
        }

        /// <summary>
        /// Lowers BrSpacing by one unit-dependent step and refuses any step that would go below 0.
        /// </summary>
        private void buttonItembbrpacingminus_Click(object sender, EventArgs e) {
            if (BrSpacing - (getConfiguration().IsMetric ? 0.1 : 0.3281) >= 0) {
                BrSpacing = BrSpacing - (getConfiguration().IsMetric ? 0.1 : 0.3281);
                textBoxBrSpacing.Text = string.Format("{0:0.0}", (BrSpacing * (getConfiguration().IsMetric ? 1 : 0.30478))) + (getConfiguration().IsMetric ? " ms/m" : " ms/ft");
            }
        }

        #endregion Buttons Addition and Subtract Spacing

        #region Buttons Addition and Subtract Angle

        /// <summary>
        /// Raises the angle by whole degrees up to 180. From 179.5 one click gives 180.5 is
        /// refused, so the value stays at 179.5.
        /// </summary>
        private void buttonItembrangleplus_Click(object sender, EventArgs e) {
            if (BrAngle + 1 <= 180) {
                BrAngle += 1;
                textBoxBrAngle.Text = string.Format("{0:0.0}", BrAngle) + " º";
            }
        }

        /// <summary>
        /// Lowers the angle by one degree and will not go below the lower bound of 10.
        /// </summary>
        private void buttonItembrangleminus_Click(object sender, EventArgs e) {
            if (BrAngle - 1 >= 10) {
                BrAngle -= 1;
                textBoxBrAngle.Text = string.Format("{0:0.0}", BrAngle) + " º";
            }
        }

        #endregion Buttons Addition and Subtract Angle

        #region TextBox Azimute Brush

        /// <summary>
        /// The azimuth takes 0 to 360 inclusive in degrees, with no unit conversion, and otherwise
        /// follows the same Enter and Esc pattern as the other brush boxes.
        /// </summary>
        private void textBoxBrAzimuth_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyValue == 13) {//Enter
                if (double.TryParse(textBoxBrAzimuth.Text.Replace(" º", ""), out double res)) {
                    res = NumberComaDotChoose.DotComaSelection(textBoxBrAzimuth.Text.Replace(" º", ""));
                    if (res > 360 || res < 0) {
                        textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
                        return;
                    }
                    BrAzimuth = res;
                    textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
                }
                else {
                    textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
                }
            }
            if (e.KeyValue == 27) {//ESC
                textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
                xnaControl1.Focus();
            }
        }

        /// <summary>
        /// Commits the azimuth on focus loss with the same 0 to 360 check as Enter.
        /// </summary>
        private void textBoxBrAzimuth_LostFocus(object sender, EventArgs e) {
            if (double.TryParse(textBoxBrAzimuth.Text.Replace(" º", ""), out double res)) {
                res = NumberComaDotChoose.DotComaSelection(textBoxBrAzimuth.Text.Replace(" º", ""));
                if (res > 360 || res < 0) {
                    textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
                    return;
                }
                BrAzimuth = res;
                textBoxBrAzimuth.Text = string.Format("{0:0.0}", (BrAzimuth)) + " º";
            }
            else {
                textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
            }
        }

        /// <summary>
        /// Strips the degree suffix so the bare number is edited.
        /// </summary>
        private void textBoxBrAzimuth_MouseDown(object sender, MouseEventArgs e) {
            textBoxBrAzimuth.Text = textBoxBrAzimuth.Text.Replace(" º", "");
            textBoxBrAzimuth.SelectionLength = textBoxBrAzimuth.Text.Length;
        }

        #endregion TextBox Azimute Brush

        #region Buttons Addition and Subtract Azimuth

        /// <summary>
        /// Steps the azimuth by 0.1 degree within 0 to 360. The repeated floating-point addition is
        /// hidden by the one-decimal display.
        /// </summary>
        private void buttonItembrazimuthplus_Click(object sender, EventArgs e) {
            if (BrAzimuth + 0.1 <= 360) {
                BrAzimuth += 0.1;
                textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
            }
        }

        /// <summary>
        /// Lowers the azimuth by 0.1 only while the result stays at or above 0.
        /// </summary>
        private void buttonItembrazimuthminus_Click(object sender, EventArgs e) {
            if (BrAzimuth - 0.1 >= 0) {
                BrAzimuth -= 0.1;
                textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
            }
        }

        #endregion Buttons Addition and Subtract Azimuth

        /// <summary>
        /// Assigns the backing field brAzimuth directly rather than going through BrAzimuth, and
        /// does no 0 to 360 check of its own. The text box is then refreshed from the property.
        /// </summary>
        public void setBrAzimuth(double azimuth) {
            brAzimuth = azimuth;
            textBoxBrAzimuth.Text = string.Format("{0:0.0}", BrAzimuth) + " º";
        }

        #region Electronic Centers
        /// <summary>
        /// Same as the electronic vector handler: sender must be a ButtonItem, which is handed to
        /// enableDesableButtons.
        /// </summary>
        private void buttonItemElectronicCenter_Click(object sender, EventArgs e) {
            ButtonItem item = (ButtonItem)sender;
            enableDesableButtons(item);
        }

        #endregion
    }
}
