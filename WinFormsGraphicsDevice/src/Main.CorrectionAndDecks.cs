/*
 * Event handlers for the main ribbon form cover several areas: opening tool and import windows,
 * company web links, preparing the file menu, the X/Y coordinate correction fields, and the deck
 * detonator/connector mode. Most handlers read or change the shared terrain (getTerrain) and the
 * Configuration values, then either open a child window with this form as owner or trigger a
 * redraw through set2DOr3D or MyVibrationOptions. The correction text boxes, the plus/minus
 * buttons, the switch and updateTextCorrection all write CorrectionX/CorrectionY. The three deck
 * mode buttons act as one exclusive choice and refill both deck combo boxes through
 * mountComboboxDecksDetonatorsAndSurface. Many handlers wrap their work in an empty catch, so a
 * failure ends the handler with no message.
 */
using DevComponents.DotNetBar;
using Calvobex.GoogleMap.Data;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Opens the electronic timing editor for every borehole, but only when no borehole has an
        /// in-hole detonator of another type. Boreholes with no in-hole detonator (null) are still
        /// added to the list. If there are no boreholes at all, the list is empty and the same
        /// "Only for Electronic Detonators" toast is shown.
        /// </summary>
        private void buttonItemEditElectronicTimes_Click(object sender, EventArgs e)
        {
            List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> list = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
            bool hasNonElectronic = false;
            for (int i = 0; i < this.getTerrain().BoreholesList.Count; i++)
            {
                if (this.getTerrain().BoreholesList[i].InholeDetonator != null && this.getTerrain().BoreholesList[i].InholeDetonator.TypeDetonator != WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                {
                    // The list is left partial here, but hasNonElectronic makes the method return at the check
                    // below, so the partial list is never used.
                    hasNonElectronic = true;
                    break;
                }
                list.Add(this.getTerrain().BoreholesList[i]);
            }
            if (list.Count == 0 | hasNonElectronic)
            {
                ToastNotification.Show(this, "Only for Electronic Detonators...", null, 3000, default(eToastGlowColor));
                return;
            }
            // The editor gets the collected list, in the terrain's order, and this form. It is
            // shown modeless and top-most, so the user can keep working on the main view.
            new WinFormsGraphicsDevice.Controles.updateTimeBoreholes(list, this, null)
            {
                TopMost = true
            }.Show(this);
        }
        /// <summary>
        /// The four import handlers open their import dialog modally, pass this form in, and block
        /// until the dialog closes.
        /// </summary>
        private void buttonImportDatabaseDetonators_Click(object sender, EventArgs e)
        {
            WinFormsGraphicsDevice.Controles.Import.importDetonators importDetonators = new WinFormsGraphicsDevice.Controles.Import.importDetonators(this);
            importDetonators.ShowDialog(this);
        }
        private void buttonImportDatabaseBooster_Click(object sender, EventArgs e)
        {
            WinFormsGraphicsDevice.Controles.Import.Products.importBooster importBooster = new WinFormsGraphicsDevice.Controles.Import.Products.importBooster(this);
            importBooster.ShowDialog(this);
        }
        private void buttonImportDatabaseBulk_Click(object sender, EventArgs e)
        {
            WinFormsGraphicsDevice.Controles.Import.Products.importBulk importBulk = new WinFormsGraphicsDevice.Controles.Import.Products.importBulk(this);
            importBulk.ShowDialog(this);
        }
        private void buttonImportDatabaseCartridge_Click(object sender, EventArgs e)
        {
            WinFormsGraphicsDevice.Controles.Import.Products.importCartridge importCartridge = new WinFormsGraphicsDevice.Controles.Import.Products.importCartridge(this);
            importCartridge.ShowDialog(this);
        }
        /// <summary>
        /// Opens a web page that depends on Usuario.Company. An empty value returns at once. The
        /// lower-cased value is compared with two fixed names, each mapped to its own page, and any
        /// other value does nothing. Process.Start with a web address opens it in the default
        /// browser. Any exception is swallowed, so a missing browser gives no message.
        /// </summary>
        private void buttonItemCompanyWeb_Click(object sender, EventArgs e)
        {
            try
            {
                if (Usuario.Company == "")
                {
                    return;
                }
                // ToLower makes the comparison case-insensitive, so "Telsaren" and "TELSAREN" both
                // match.
                string company = Usuario.Company.ToLower();
                if (company != null)
                {
                    if (!(company == "telsaren"))
                    {
                        if (!(company == "welnefen"))
                        {
                            return;
                        }
                        try
                        {
                            System.Diagnostics.Process.Start("https://www.partner-south.example/");
                            return;
                        }
                        catch
                        {
                            return;
                        }
                    }
                    try
                    {
                        System.Diagnostics.Process.Start("https://www.partner-north.example/en/home/");
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Same company selection as buttonItemCompanyWeb_Click, but each company opens its contact
        /// page instead of its home page.
        /// </summary>
        private void buttonItemCompanyContact_Click(object sender, EventArgs e)
        {
            try
            {
                if (Usuario.Company == "")
                {
                    return;
                }
                string company = Usuario.Company.ToLower();
                if (company != null)
                {
                    if (!(company == "telsaren"))
                    {
                        if (!(company == "welnefen"))
                        {
                            return;
                        }
                        try
                        {
                            System.Diagnostics.Process.Start("https://www.partner-south.example/contato");
                            return;
                        }
                        catch
                        {
                            return;
                        }
                    }
                    try
                    {
                        System.Diagnostics.Process.Start("https://www.partner-north.example/en/contact/");
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Clicking the logo does exactly what buttonItemCompanyWeb_Click does, with the same two
        /// home pages and the same silent handling of unknown companies and errors.
        /// </summary>
        private void pictureBoxCompanyLogo_Click(object sender, EventArgs e)
        {
            try
            {
                if (Usuario.Company == "")
                {
                    return;
                }
                string company = Usuario.Company.ToLower();
                if (company != null)
                {
                    if (!(company == "telsaren"))
                    {
                        if (!(company == "welnefen"))
                        {
                            return;
                        }
                        try
                        {
                            System.Diagnostics.Process.Start("https://www.partner-south.example/");
                            return;
                        }
                        catch
                        {
                            return;
                        }
                    }
                    try
                    {
                        System.Diagnostics.Process.Start("https://www.partner-north.example/en/home/");
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
        private void buttonItemShowAzimuthBoretrack_Click(object sender, EventArgs e)
        {
            // The cast assumes the event came from a DotNetBar ButtonItem. Any other sender throws
            // InvalidCastException here, and there is no catch to stop it.
            ButtonItem buttonToEnable = (ButtonItem)sender;
            this.enableDesableButtons(buttonToEnable);
        }
        /// <summary>
        /// Exports the RHD file only when there is data for it. The user needs at least one
        /// borehole, and at least one borehole must have more than two boretrack measurements, so
        /// three points is the smallest count that qualifies. Any failure in saveRHD is swallowed,
        /// so no success toast appears and no error is shown either.
        /// </summary>
        private void buttonItemExportRHD_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.getTerrain().BoreholesList.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have boreholes...", null, 3000, default(eToastGlowColor));
                }
                else if (!this.getTerrain().BoreholesList.Any((WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole x) => x.BoretrackMeasure.Count > 2))
                {
                    ToastNotification.Show(this, "You don't have deviation measurements...", null, 3000, default(eToastGlowColor));
                }
                else
                {
                    WinFormsGraphicsDevice.Class.General_Class.FileOperations.saveRHD(this);
                    ToastNotification.Show(this, "Data saved successfully...", null, 3000, default(eToastGlowColor));
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Refreshes derived data each time the file menu is opened, so the printing and saving
        /// options see current values. If a step throws, the steps after it are skipped silently.
        /// </summary>
        private void buttonFile_Click(object sender, EventArgs e)
        {
            try
            {
                // The attention label is shown only when all three hold: the volume method is
                // Theoretical, a user-typed theoretical volume is in use, and that volume is below
                // 0.01, for example 0 or 0.005.
                this.labelAttentionVolume.Visible = (this.getConfiguration().VolumeMet == WinFormsGraphicsDevice.Class.General_Class.Configuration.volumeMethod.Theoretical && this.getConfiguration().UseVolumeTheoreticalyInputed && this.getConfiguration().VolumeTheoreticalyInputed < 0.01);
                this.pictureBoxCompanyLogo.Visible = false;
                // The crush/crack calculation runs before the detonating-time update and before
                // the zone list is built. This keeps the file menu showing values computed from
                // the current terrain.
                new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CrushAndCrack().calculateAll(this);
                this.updateHolesDetonatingTimeWithoutCharge();
                this.comboBoxExZonesToBePrinted.Items.Clear();
                // "ALL" is always item 0, and the zones follow in terrain order, so zone i sits at
                // combo index i+1. Selecting index 0 resets the choice to all zones on every
                // opening.
                this.comboBoxExZonesToBePrinted.Items.Add("ALL");
                for (int i = 0; i < this.getTerrain().GeometricalZone.Count; i++)
                {
                    this.comboBoxExZonesToBePrinted.Items.Add(this.getTerrain().GeometricalZone[i].label);
                }
                this.comboBoxExZonesToBePrinted.SelectedIndex = 0;
                this.mountPathOrderString();
            }
            catch
            {
            }
        }
        /// <summary>
        /// The logo is hidden on mouse-down as well as in the click handler. Main_Resize shows it
        /// again once the form is at least 800 pixels wide.
        /// </summary>
        private void buttonFile_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictureBoxCompanyLogo.Visible = false;
        }
        private void Main_Resize(object sender, EventArgs e)
        {
            // Below 800 pixels wide the logo is hidden. For example, 799 hides it and 800 shows
            // it.
            if (base.Width < 800)
            {
                this.pictureBoxCompanyLogo.Visible = false;
                return;
            }
            this.pictureBoxCompanyLogo.Visible = true;
        }
        private void buttonItemSelectBoreholeByLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection dialog opens only if at least one borehole has a non-empty label.
                // Boreholes with a null Label also pass this test, since null differs from "". The
                // dialog is opened with false as its second argument.
                if (this.Terrain.BoreholesList.Any((WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole x) => x.Label != ""))
                {
                    new WinFormsGraphicsDevice.Controles.selectBoreholeByLabel(this, false).ShowDialog(this);
                }
                else
                {
                    ToastNotification.Show(this, "You must define any label for your boreholes...", null, 3000, default(eToastGlowColor));
                }
            }
            catch
            {
            }
        }
        private void buttonItemImportZone_Click(object sender, EventArgs e)
        {
            WinFormsGraphicsDevice.Controles.Import.ImportZone importZone = new WinFormsGraphicsDevice.Controles.Import.ImportZone(this);
            importZone.ShowDialog(this);
        }
        private void buttonItemMerge_Click(object sender, EventArgs e)
        {
            try
            {
                // Merging needs at least one geometrical zone. The empty-zone message is passed
                // through Translation.getTranslation, while most other toasts in this file use
                // fixed English text.
                if (this.getTerrain().GeometricalZone.Count == 0)
                {
                    ToastNotification.Show(this, WinFormsGraphicsDevice.Class.General_Class.Translation.getTranslation("You don't have any zone", this), null, 3000, default(eToastGlowColor));
                }
                else
                {
                    new WinFormsGraphicsDevice.Controles.mergeZones(this).ShowDialog(this);
                }
            }
            catch
            {
            }
        }
        private void buttonCommentsPreLoaded_Click(object sender, EventArgs e)
        {
            WinFormsGraphicsDevice.Controles.Preloaded.Preloaded preloaded = new WinFormsGraphicsDevice.Controles.Preloaded.Preloaded(this);
            preloaded.ShowDialog(this);
        }
        private void buttonItemTimeTool_Click(object sender, EventArgs e)
        {
            try
            {
                // The terrain status and the 2D view are set before the open-window check.
                // Clicking again while the tool is already open still switches the mode, but no
                // second window is created.
                Configuration.setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ElectronicToolRowsAndHoles);
                this.set2DOr3D(WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision2D);
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.ElectronicTool2))
                    {
                        return;
                    }
                }
                // The new window starts from ListAuxDragFlow2, so drag-flow data kept on this form
                // is handed to each new tool window.
                this.ElectronicTool2 = new WinFormsGraphicsDevice.Controles.ElectronicTool2(this)
                {
                    ListAuxDragFlow = this.ListAuxDragFlow2,
                    TopMost = true
                };
                this.ElectronicTool2.Show(this);
            }
            catch
            {
            }
        }
        private void buttonItemOldTimeTool_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as buttonItemTimeTool_Click for the older ElectronicTool window: set
                // the mode, switch to 2D, and return if that window type is already open.
                Configuration.setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.AddElectronicByTool);
                this.set2DOr3D(WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision2D);
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.ElectronicTool))
                    {
                        return;
                    }
                }
                if (this.ElectronicTool == null)
                {
                    this.ElectronicTool = new WinFormsGraphicsDevice.Controles.ElectronicTool(this);
                }
                // The new window copies connectionInterHoles and connectionInterRows from the
                // form's electronicTool value. updateValues then runs before Show so the window
                // opens with those settings loaded.
                this.ElectronicTool = new WinFormsGraphicsDevice.Controles.ElectronicTool(this)
                {
                    connectionInterHoles = this.electronicTool.connectionInterHoles,
                    connectionInterRows = this.electronicTool.connectionInterRows
                };
                this.ElectronicTool.updateValues();
                this.ElectronicTool.TopMost = true;
                this.ElectronicTool.Show(this);
            }
            catch
            {
            }
        }
        private void buttonItemDragAndConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no open-window check here, so each click creates and shows a new
                // ElectronicDragConnect window.
                Configuration.setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.ElectronicDragAndConnect);
                this.set2DOr3D(WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision2D);
                // An empty listAuxELectronicDragConnect uses the one-argument constructor.
                // Otherwise the stored list is passed in so the window starts from it.
                if (this.listAuxELectronicDragConnect.Count == 0)
                {
                    this.ElectronicDragConnect = new WinFormsGraphicsDevice.Controles.ElectronicDragConnect(this);
                }
                else
                {
                    this.ElectronicDragConnect = new WinFormsGraphicsDevice.Controles.ElectronicDragConnect(this, this.listAuxELectronicDragConnect);
                }
                this.ElectronicDragConnect.TopMost = true;
                this.ElectronicDragConnect.Show(this);
                // Owner is assigned after Show(this), which already sets this form as the owner.
                this.ElectronicDragConnect.Owner = this;
            }
            catch
            {
            }
        }
        private void buttonItemDragFlow_Click(object sender, EventArgs e)
        {
            try
            {
                // Like buttonItemDragAndConnect_Click, but for the connection-flow window: the
                // saved listAuxDragFlow is passed in only when it has entries, and each click
                // creates a new window.
                Configuration.setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.DragConnection);
                this.set2DOr3D(WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision2D);
                if (this.listAuxDragFlow.Count == 0)
                {
                    this.dragConnection = new WinFormsGraphicsDevice.Controles.ElectronicDragConnectionFlow(this);
                }
                else
                {
                    this.dragConnection = new WinFormsGraphicsDevice.Controles.ElectronicDragConnectionFlow(this.listAuxDragFlow, this);
                }
                this.dragConnection.TopMost = true;
                this.dragConnection.Show(this);
                this.dragConnection.Owner = this;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Turning correction off sets both offsets to 0. Turning it on reads both text boxes
        /// through NumberComaDotChoose.DotComaSelection, with no range check. An unparsable text
        /// makes that call or a later step throw, and the empty catch ends the handler.
        /// </summary>
        private void switchButtonUseCorrection_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (!this.switchButtonUseCorrection.Value)
                {
                    this.getConfiguration().CorrectionX = 0.0;
                    this.getConfiguration().CorrectionY = 0.0;
                }
                else
                {
                    double correctionX = NumberComaDotChoose.DotComaSelection(this.textBoxCorrectionX.Text);
                    this.getConfiguration().CorrectionX = correctionX;
                    correctionX = NumberComaDotChoose.DotComaSelection(this.textBoxItemCorrectionY.Text);
                    this.getConfiguration().CorrectionY = correctionX;
                }
                // Configuration.UserCorrection is updated to match the switch whether it was
                // turned on or off. The text-box handlers check this flag before recalculating.
                Configuration.UserCorrection = this.switchButtonUseCorrection.Value;
                // While a file is being read, the map refresh is skipped. Otherwise the blast
                // center is reset to an empty list and the vibration map is updated, so the center
                // is derived again with the new offsets.
                if (!this.isReadingFile)
                {
                    this.getTerrain().CenterOfBlast = new List<double>();
                    this.MyVibrationOptions.Map.UpdateData(true, true);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sets both corrections from outside this handler group: the boxes show two decimals, the
        /// stored values keep three, and correction is switched on. For example, 12.3456 is stored
        /// as 12.346 and shown as "12.35".
        /// </summary>
        public void updateTextCorrection(double correctionX, double correctionY)
        {
            try
            {
                this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", correctionX);
                this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", correctionY);
                Configuration.CorrectionX = Math.Round(correctionX, 3);
                Configuration.CorrectionY = Math.Round(correctionY, 3);
                Configuration.UserCorrection = true;
                // If the switch was off, setting it to true runs
                // switchButtonUseCorrection_ValueChanged, which re-reads the text boxes and
                // refreshes the map. If it was already on, no change event fires, so startAll is
                // called directly to recalculate.
                if (!this.switchButtonUseCorrection.Value)
                {
                    this.switchButtonUseCorrection.Value = true;
                }
                else
                {
                    this.MyVibrationOptions.startAll(true, true);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// On mouse-down, the selection length is set to the full text length, counted from the
        /// current selection start.
        /// </summary>
        private void textBoxCorrectionX_MouseDown(object sender, MouseEventArgs e)
        {
            this.textBoxCorrectionX.SelectionLength = this.textBoxCorrectionX.Text.Length;
        }
        /// <summary>
        /// double.TryParse only decides whether the text is numeric in the current culture. The
        /// value actually kept is re-read with DotComaSelection. Anything outside ±1e9, or any text
        /// that fails TryParse, is discarded, and the box shows the stored CorrectionX again.
        /// </summary>
        private void textBoxCorrectionX_LostFocus(object sender, EventArgs e)
        {
            double correctionX;
            if (double.TryParse(this.textBoxCorrectionX.Text, out correctionX))
            {
                correctionX = NumberComaDotChoose.DotComaSelection(this.textBoxCorrectionX.Text);
                if (correctionX > 1E+09 || correctionX < -1E+09)
                {
                    this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                    return;
                }
                // The stored value keeps three decimals while the box shows two with group
                // separators. For example, 1234.5678 is stored as 1234.568 and shown as
                // "1,234.57".
                Configuration.CorrectionX = Math.Round(correctionX, 3);
                this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                // A recalculation runs only when correction is switched on. With it off, the new
                // offset is only stored until the switch is turned on.
                if (Configuration.UserCorrection)
                {
                    this.MyVibrationOptions.startAll(true, true);
                    return;
                }
            }
            else
            {
                this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
            }
        }
        /// <summary>
        /// Pressing Enter (key value 13) commits the X text box with the same parse, range check,
        /// rounding and recalculation as losing focus. Other keys are ignored.
        /// </summary>
        private void textBoxCorrectionX_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                double correctionX;
                if (double.TryParse(this.textBoxCorrectionX.Text, out correctionX))
                {
                    correctionX = NumberComaDotChoose.DotComaSelection(this.textBoxCorrectionX.Text);
                    if (correctionX > 1E+09 || correctionX < -1E+09)
                    {
                        this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                        return;
                    }
                    Configuration.CorrectionX = Math.Round(correctionX, 3);
                    this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                    if (Configuration.UserCorrection)
                    {
                        this.MyVibrationOptions.startAll(true, true);
                        return;
                    }
                }
                else
                {
                    this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
                }
            }
        }
        /// <summary>
        /// Steps CorrectionX by +1 while keeping it at most 1e9, then refreshes the text. This
        /// handler does not call MyVibrationOptions.startAll.
        /// </summary>
        private void buttonItemCorrectionXPlus_Click(object sender, EventArgs e)
        {
            if (Configuration.CorrectionX + 1.0 <= 1E+09)
            {
                Configuration.CorrectionX += 1.0;
                this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
            }
        }
        /// <summary>
        /// Steps CorrectionX by -1 while keeping it at least -1e9. As with the plus button, only
        /// the stored value and its text change.
        /// </summary>
        private void buttonItemCorrectionXMinus_Click(object sender, EventArgs e)
        {
            if (Configuration.CorrectionX - 1.0 >= -1E+09)
            {
                Configuration.CorrectionX -= 1.0;
                this.textBoxCorrectionX.Text = string.Format("{0:#,0.00}", Configuration.CorrectionX);
            }
        }
        private void textBoxItemCorrectionY_MouseDown(object sender, MouseEventArgs e)
        {
            this.textBoxItemCorrectionY.SelectionLength = this.textBoxItemCorrectionY.Text.Length;
        }
        /// <summary>
        /// Y counterpart of textBoxCorrectionX_LostFocus. It uses the same TryParse gate, the same
        /// DotComaSelection value, the same ±1e9 bound, three stored decimals and two shown, and
        /// recalculates only when UserCorrection is on.
        /// </summary>
        private void textBoxItemCorrectionY_LostFocus(object sender, EventArgs e)
        {
            double correctionY;
            if (double.TryParse(this.textBoxItemCorrectionY.Text, out correctionY))
            {
                correctionY = NumberComaDotChoose.DotComaSelection(this.textBoxItemCorrectionY.Text);
                if (correctionY > 1E+09 || correctionY < -1E+09)
                {
                    this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
                    return;
                }
                Configuration.CorrectionY = Math.Round(correctionY, 3);
                this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
                if (Configuration.UserCorrection)
                {
                    this.MyVibrationOptions.startAll(true, true);
                    return;
                }
            }
            else
            {
                this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
            }
        }
        /// <summary>
        /// Enter (key value 13) commits the Y text box in the same way as
        /// textBoxItemCorrectionY_LostFocus.
        /// </summary>
        private void textBoxItemCorrectionY_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                double correctionY;
                if (double.TryParse(this.textBoxItemCorrectionY.Text, out correctionY))
                {
                    correctionY = NumberComaDotChoose.DotComaSelection(this.textBoxItemCorrectionY.Text);
                    if (correctionY > 1E+09 || correctionY < -1E+09)
                    {
                        this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
                        return;
                    }
                    Configuration.CorrectionY = Math.Round(correctionY, 3);
                    this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
                    if (Configuration.UserCorrection)
                    {
                        this.MyVibrationOptions.startAll(true, true);
                        return;
                    }
                }
                else
                {
                    this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
                }
            }
        }
        /// <summary>
        /// Steps CorrectionY by +1 within the 1e9 upper bound and refreshes the text, with no
        /// recalculation.
        /// </summary>
        private void buttonItemCorrectionYPlus_Click(object sender, EventArgs e)
        {
            if (Configuration.CorrectionY + 1.0 <= 1E+09)
            {
                Configuration.CorrectionY += 1.0;
                this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
            }
        }
        /// <summary>
        /// Steps CorrectionY by -1 within the -1e9 lower bound and refreshes the text, with no
        /// recalculation.
        /// </summary>
        private void buttonItemCorrectionYMinus_Click(object sender, EventArgs e)
        {
            if (Configuration.CorrectionY - 1.0 >= -1E+09)
            {
                Configuration.CorrectionY -= 1.0;
                this.textBoxItemCorrectionY.Text = string.Format("{0:#,0.00}", Configuration.CorrectionY);
            }
        }
        /// <summary>
        /// Saves the picker's hour, minute and second as three separate configuration entries. The
        /// date part is not saved here. If one update throws, the entries after it are not written.
        /// </summary>
        private void dateTimePickerDateToday_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DatabaseUpdate.updateConfiguration("lastHour", this.dateTimePickerDateToday.Value.Hour, "", 0f);
                DatabaseUpdate.updateConfiguration("lastMinute", this.dateTimePickerDateToday.Value.Minute, "", 0f);
                DatabaseUpdate.updateConfiguration("lastSecond", this.dateTimePickerDateToday.Value.Second, "", 0f);
            }
            catch
            {
            }
        }
        private void buttonItemNoElectricTool_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches to the no-electric mode in 2D and opens a new window on every click.
                // Show() is called without an owner, unlike the other tool windows here.
                Configuration.setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.NoElectricTool);
                this.set2DOr3D(WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision2D);
                this.NoElectricalTool = new WinFormsGraphicsDevice.Controles.NoElectricTool(this);
                this.NoElectricalTool.TopMost = true;
                this.NoElectricalTool.Show();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Lets other code set the deck display. Setting Checked goes through
        /// buttonItemShowDecks_CheckedChanged, which stores the flag in Configuration.
        /// </summary>
        public void setShowDeck(bool value)
        {
            this.buttonItemShowDecks.Checked = value;
        }
        private void buttonItemShowDecks_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is stored in both directions, but the view is forced to 2D only when
                // decks are turned on. Turning them off leaves the current view as it is.
                Configuration.ShowDecks = this.buttonItemShowDecks.Checked;
                if (this.buttonItemShowDecks.Checked)
                {
                    this.set2DOr3D(WinFormsGraphicsDevice.Class.General_Class.Configuration.Vision2D3D.Vision2D);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Delay mode: the detonator combo is disabled and the connector combo enabled. The
        /// connector list is rebuilt from DualDelay connectors only, and sorting is allowed.
        /// </summary>
        private void buttonItemDeckDelay_Click(object sender, EventArgs e)
        {
            this.buttonItemDeckInhole.Checked = false;
            this.buttonItemDeckSurface.Checked = false;
            this.buttonItemDeckDelay.Checked = true;
            this.buttonItemMode.Image = Properties.Resources.deckMode32;
            this.labelItem57.Enabled = false;
            this.comboBoxItemDeckDetonator.Enabled = false;
            this.labelItem58.Enabled = true;
            this.comboBoxItemDeckConnector.Enabled = true;
            // Connectors (1) are rebuilt before detonators (0). Each call depends on the Checked
            // states set just above to choose its filter.
            this.mountComboboxDecksDetonatorsAndSurface(1);
            this.mountComboboxDecksDetonatorsAndSurface(0);
            this.buttonItemSortDeck.Enabled = true;
        }
        /// <summary>
        /// In-hole mode: only the detonator combo is enabled and sorting is turned off. Because no
        /// mode filter matches, the rebuilt connector list stays empty.
        /// </summary>
        private void buttonItemDeckInhole_Click(object sender, EventArgs e)
        {
            this.buttonItemDeckDelay.Checked = false;
            this.buttonItemDeckSurface.Checked = false;
            this.buttonItemDeckInhole.Checked = true;
            this.buttonItemMode.Image = Properties.Resources.deckMode21;
            this.labelItem57.Enabled = true;
            this.comboBoxItemDeckDetonator.Enabled = true;
            this.labelItem58.Enabled = false;
            this.comboBoxItemDeckConnector.Enabled = false;
            this.mountComboboxDecksDetonatorsAndSurface(1);
            this.mountComboboxDecksDetonatorsAndSurface(0);
            this.buttonItemSortDeck.Enabled = false;
        }
        /// <summary>
        /// Surface mode: both combos are enabled, the connector list holds only SurfaceConnector
        /// items, and sorting is allowed.
        /// </summary>
        private void buttonItemDeckSurface_Click(object sender, EventArgs e)
        {
            this.buttonItemDeckInhole.Checked = false;
            this.buttonItemDeckDelay.Checked = false;
            this.buttonItemDeckSurface.Checked = true;
            this.buttonItemMode.Image = Properties.Resources.deckMode1;
            this.labelItem57.Enabled = true;
            this.comboBoxItemDeckDetonator.Enabled = true;
            this.labelItem58.Enabled = true;
            this.comboBoxItemDeckConnector.Enabled = true;
            this.mountComboboxDecksDetonatorsAndSurface(1);
            this.mountComboboxDecksDetonatorsAndSurface(0);
            this.buttonItemSortDeck.Enabled = true;
        }
        /// <summary>
        /// Bottom and collar form an exclusive pair. Choosing bottom unchecks collar and shows the
        /// bottom-to-top sort icon.
        /// </summary>
        private void buttonItemDeckBottom_Click(object sender, EventArgs e)
        {
            this.buttonItemDeckCollar.Checked = false;
            this.buttonItemDeckBottom.Checked = true;
            this.buttonItemSortDeck.Image = Properties.Resources.downToUp;
        }
        /// <summary>
        /// Choosing collar unchecks bottom and shows the top-to-bottom sort icon.
        /// </summary>
        private void buttonItemDeckCollar_Click(object sender, EventArgs e)
        {
            this.buttonItemDeckBottom.Checked = false;
            this.buttonItemDeckCollar.Checked = true;
            this.buttonItemSortDeck.Image = Properties.Resources.upToDown;
        }
        private void buttonItemDeckAddDetonator_Click(object sender, EventArgs e)
        {
            try
            {
                new addDeckDetonator(this).ShowDialog(this);
            }
            catch
            {
            }
        }
        private void buttonItemDeckAddConnector_Click(object sender, EventArgs e)
        {
            try
            {
                new addDeckConnector(this).ShowDialog(this);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds one deck combo box. The argument 0 selects the detonator combo, and any other
        /// value selects the connector combo. Items are the Detonator objects themselves, shown by
        /// their Name, and the first one is selected.
        /// </summary>
        public void mountComboboxDecksDetonatorsAndSurface(int zeroToDetOrOneToConn)
        {
            try
            {
                if (zeroToDetOrOneToConn == 0)
                {
                    this.comboBoxItemDeckDetonator.Items.Clear();
                    ComboBox.ObjectCollection items = this.comboBoxItemDeckDetonator.Items;
                    // The detonator combo gets all DecksDetonators, with no filter by mode.
                    object[] items2 = this.DecksDetonators.ToArray();
                    items.AddRange(items2);
                    this.comboBoxItemDeckDetonator.DisplayMember = "Name";
                    // If DecksDetonators is empty, Items[0] throws, the catch ends the method, and
                    // the combo is left cleared with nothing selected.
                    this.comboBoxItemDeckDetonator.SelectedItem = this.comboBoxItemDeckDetonator.Items[0];
                }
                else
                {
                    this.comboBoxItemDeckConnector.Items.Clear();
                    // The connector filter follows the checked mode: DualDelay items for delay,
                    // SurfaceConnector items for surface, and none when neither is checked, as in
                    // in-hole mode.
                    if (this.buttonItemDeckDelay.Checked)
                    {
                        ComboBox.ObjectCollection items3 = this.comboBoxItemDeckConnector.Items;
                        object[] items2 = this.DecksConnectors.Where((WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator x) => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay).ToArray<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator>();
                        items3.AddRange(items2);
                    }
                    else if (this.buttonItemDeckSurface.Checked)
                    {
                        ComboBox.ObjectCollection items4 = this.comboBoxItemDeckConnector.Items;
                        object[] items2 = this.DecksConnectors.Where((WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator x) => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector).ToArray<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator>();
                        items4.AddRange(items2);
                    }
                    this.comboBoxItemDeckConnector.DisplayMember = "Name";
                    // When the filtered list is empty, for example in in-hole mode, Items[0]
                    // throws and the catch leaves the connector combo empty with no selection.
                    this.comboBoxItemDeckConnector.SelectedItem = this.comboBoxItemDeckConnector.Items[0];
                }
            }
            catch
            {
            }
        }
    }
}
