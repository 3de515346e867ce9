/*
 * Ribbon command handlers on the main form for editing boreholes, choosing the view, importing
 * data and rotating holes. Tool buttons pass the clicked ButtonItem to enableDesableButtons, while
 * editing commands open owned, non-modal tool windows and set the matching Configuration terrain
 * status. Import commands open modal dialogs instead. The two delete commands first reset the
 * simulation clock, the draw counter and the info label, then save an undo state before removing
 * boreholes. Most handlers wrap their work in a catch that discards any exception without a
 * message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.PatternAndLineControl;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Opens one BoreholeInfo window showing the boreholes that match the filter. It returns
        /// early when nothing matches, and closes any BoreholeInfo window already open so that only
        /// one stays on screen.
        /// </summary>
        private void showBoreholeInfo(Func<Borehole, bool> filter)
        {
            try
            {
                // With no matching borehole, no window opens and any existing BoreholeInfo window
                // stays open.
                if (!Terrain.BoreholesList.Any(filter))
                {
                    return;
                }

                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    // Looks the window up by its Name, which is the value assigned when the window
                    // is created below.
                    if (Application.OpenForms[i].Name == "BoreholeInfo")
                    {
                        ((BoreholeInfo)Application.OpenForms[i]).Close();
                        // Closing a form removes it from OpenForms, so the scan stops at the first
                        // match instead of walking indices that have just shifted.
                        break;
                    }
                }

                if (Terrain.BoreholesList.Count > 0)
                {
                    // The window gets a ToList copy of the matches, so later additions to or
                    // removals from BoreholesList do not change the list it holds.
                    BoreholeInfo info = new BoreholeInfo(this, Terrain.BoreholesList.Where(filter).ToList())
                    {
                        TopMost = true,
                        Name = "BoreholeInfo"
                    };
                    info.Show();
                }
            }
            catch
            {
            }
        }

        private void buttonItemEditProductionHoles_Click(object sender, EventArgs e)
        {
            showBoreholeInfo(x => x.Type == Borehole.typeOfBorehole.Production);
        }

        private void buttonItemEditBufferHoles_Click(object sender, EventArgs e)
        {
            showBoreholeInfo(x => x.Type == Borehole.typeOfBorehole.Buffer);
        }

        private void buttonItemEditContourHoles_Click(object sender, EventArgs e)
        {
            showBoreholeInfo(x => x.Type == Borehole.typeOfBorehole.Contour);
        }

        private void buttonItemEditGhostHoles_Click(object sender, EventArgs e)
        {
            showBoreholeInfo(x => x.Type == Borehole.typeOfBorehole.Ghost);
        }

        private void buttonItemEditFirstRow_Click(object sender, EventArgs e)
        {
            // Selects by row rather than by type. For example, holes with LineNumber 0, 2 or -1
            // are left out.
            showBoreholeInfo(x => x.LineNumber == 1);
        }

        private void buttonItemImportPolygon_Click(object sender, EventArgs e)
        {
            ImportZone importZone = new ImportZone(this);
            importZone.ShowDialog(this);
        }

        public void clickInAddPatternButton()
        {
            // Fires the pattern button's Click event as if the user had pressed it, so callers
            // outside the form go through the same handler.
            buttonItemPattern.RaiseClick();
        }

        private void buttonItemAddBorehole_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemEditLabel_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows a three-second toast and opens nothing when there are no boreholes.
                if (Terrain.BoreholesList.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any borehole...", null, 3000, eToastGlowColor.None);
                    return;
                }

                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    // Compares the exact runtime type, so an EditLabels window that is already
                    // open blocks a second one.
                    if (Application.OpenForms[i].GetType() == typeof(EditLabels))
                    {
                        return;
                    }
                }

                EditLabels = new EditLabels(this);
                EditLabels.Owner = this;
                // Switches the terrain to label-editing status before showing the window.
                getConfiguration().setStatusTerrain(Configuration.StatusTerrain.EditLabel);
                EditLabels.Show(this);
            }
            catch
            {
            }
        }

        private void buttonItemDeleteHole_Click(object sender, EventArgs e)
        {
            // Resets the simulation clock to -1, zeroes the draw counter and clears the info label
            // before anything is deleted.
            getTerrain().SimulationReloj = -1d;
            getXNA().TurnsMethodDraw = 0d;
            getLabelInfo().Text = "Info: ";
            getTerrain().SimulationPaused = false;

            if (BoreholeMoveOverLine != null)
            {
                BoreholeMoveOverLine.Selected = false;
            }

            // When arrows exist, deletion is handed to the key-press handler and no borehole
            // branch runs.
            if (Terrain.ArrowList.Count > 0)
            {
                xnaControl1.KeyPressClass1.deletePress();
            }
            else if (getTerrain().BoreholesList.Any(x => x.Selected))
            {
                // Answering No returns before the refresh calls at the end of the method.
                // Declining the delete-all prompt below still reaches them.
                if (MessageBox.Show("Delete all selected boreholes?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }

                // The selection is copied first, so the loop runs over a fixed set even if
                // deleting changes BoreholesList.
                List<Borehole> selected = getTerrain().BoreholesList.Where(x => x.Selected).ToList();
                // The undo state is saved before any borehole is removed, so undo restores the
                // list as it was before the delete.
                UndoRedoClass.save();
                foreach (Borehole borehole in selected)
                {
                    borehole.deleteBorehole(true);
                }
            }
            else if (MessageBox.Show("Delete all boreholes?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                UndoRedoClass.save();
                List<Borehole> boreholes = getTerrain().BoreholesList;
                // Walks from the last index down, so lower indices stay valid if deleteBorehole
                // removes entries as it goes.
                for (int i = boreholes.Count - 1; i >= 0; i--)
                {
                    boreholes[i].deleteBorehole(false);
                }
                // After the per-hole deletes, the borehole, connection, line and isoline lists are
                // all emptied.
                Terrain.BoreholesList.Clear();
                Terrain.ListConnections.Clear();
                Terrain.ListLineBoreholes.Clear();
                Terrain.Isolines.Clear();
            }

            Borehole.calculateShowInformation();
            generalFunctions.updateVisibleHoles(this);
            // Forces a garbage collection after a bulk delete.
            GC.Collect();
        }

        private void buttonItemDeleteUnselected_Click(object sender, EventArgs e)
        {
            try
            {
                getTerrain().SimulationReloj = -1d;
                getXNA().TurnsMethodDraw = 0d;
                getLabelInfo().Text = "Info: ";
                getTerrain().SimulationPaused = false;

                // The arrow case is handled by the key-press handler, in the same way as the
                // delete command above.
                if (Terrain.ArrowList.Count > 0)
                {
                    xnaControl1.KeyPressClass1.deleteUnselectedPress();
                }
                else if (getTerrain().BoreholesList.Any(x => x.Selected))
                {
                    if (MessageBox.Show("Delete all unselected boreholes?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        return;
                    }

                    // Takes a snapshot of every hole that is not selected. This branch runs only
                    // when at least one hole is selected, so the command never deletes every hole.
                    List<Borehole> unselected = getTerrain().BoreholesList.Where(x => !x.Selected).ToList();
                    UndoRedoClass.save();
                    foreach (Borehole borehole in unselected)
                    {
                        borehole.deleteBorehole(true);
                    }
                }

                // Runs even when no branch deleted anything, for example when no hole is selected
                // and there are no arrows.
                generalFunctions.updateVisibleHoles(this);
            }
            catch
            {
            }
        }

        private void buttonItemMoveBorehole_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemMoveHoleOverLine_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        public void setMoveHoleButton()
        {
            try
            {
                // Calls enableDesableButtons with null before selecting the move tool, then marks
                // the move button as checked.
                enableDesableButtons(null);
                buttonItemMoveBorehole_Click(buttonItemMoveBorehole, null);
                buttonItemMoveBorehole.Checked = true;
            }
            catch
            {
            }
        }

        private void buttonItemGarvobexSelectHole_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemSelectBorehole_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemSelectHolesUseCrest_Click(object sender, EventArgs e)
        {
            // Toggles the select button itself, not the button that was clicked. SelectUseCrest is
            // set only when the select button turns on, and this handler never sets it back to
            // false.
            buttonItemSelectBorehole.Checked = !buttonItemSelectBorehole.Checked;
            if (buttonItemSelectBorehole.Checked)
            {
                SelectUseCrest = true;
            }
            enableDesableButtons(buttonItemSelectBorehole);
        }

        private void buttonItemPatternFromBack_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs at least one geometrical line; otherwise it shows a toast and opens
                // nothing.
                if (Terrain.GeometricalLines.Count == 0)
                {
                    ToastNotification.Show(this, "You don`t have lines...", null, 3000, eToastGlowColor.None);
                    return;
                }

                // Forces the 2D view before the window opens. The status is set only after Show.
                set2DOr3D(Configuration.Vision2D3D.Vision2D);
                FromBack = new FromBack(this);
                FromBack.Owner = this;
                FromBack.Show(this);
                Configuration.setStatusTerrain(Configuration.StatusTerrain.FromBack);
            }
            catch
            {
            }
        }

        private void buttonItemHoleAlongLine_Click(object sender, EventArgs e)
        {
            try
            {
                // Needs at least one geometrical line, like the from-back command, but leaves the
                // current 2D or 3D view unchanged.
                if (Terrain.GeometricalLines.Count == 0)
                {
                    ToastNotification.Show(this, "You don`t have lines...", null, 3000, eToastGlowColor.None);
                    return;
                }

                HolesAlongLine = new HolesAlongLine(this);
                HolesAlongLine.Owner = this;
                HolesAlongLine.Show(this);
                Configuration.setStatusTerrain(Configuration.StatusTerrain.HolesAlongLine);
            }
            catch
            {
            }
        }

        private void buttonItemEditBurdenSpacing_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires at least one borehole with a row number of 0 or more. An empty list and
                // a list where every hole has a negative row get different toasts. For example,
                // three holes all on row -1 produce the row message.
                if (!getTerrain().BoreholesList.Any(x => x.LineNumber >= 0))
                {
                    if (getTerrain().BoreholesList.Count == 0)
                    {
                        ToastNotification.Show(this, "Create boreholes first...", null, 3000, eToastGlowColor.None);
                    }
                    else
                    {
                        ToastNotification.Show(this, "Define the number of your rows...", null, 3000, eToastGlowColor.None);
                    }
                    return;
                }

                // The status is set before the window is created here, which is the reverse of the
                // order used in the line-based commands.
                Configuration.setStatusTerrain(Configuration.StatusTerrain.EditBurdenSpacing);
                EditBurdenSpacing = new EditBurdenSpacing(this);
                EditBurdenSpacing.Owner = this;
                EditBurdenSpacing.Show();
            }
            catch
            {
            }
        }

        public void callApplyPattern()
        {
            // Checks the pattern button first and then runs its handler with the button as sender,
            // the same way setMoveHoleButton selects the move tool.
            buttonItemPattern.Checked = true;
            buttonItemPattern_Click(buttonItemPattern, null);
        }

        private void buttonItemPattern_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        private void buttonItemApplyPattern_Click(object sender, EventArgs e)
        {
            // Applying the pattern is handed to the key-press handler's enter action.
            xnaControl1.KeyPressClass1.enterPress();
        }

        public void setViewButtonImageViewAll()
        {
            // Copies the image only when both buttons exist, so a call made before the buttons are
            // created does nothing.
            if (buttonItemViews != null && buttonItemViewAll != null)
            {
                buttonItemViews.Image = buttonItemViewAll.Image;
            }
        }

        private void buttonItemEditToe_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            enableDesableButtons(button);
        }

        /// <summary>
        /// A single shared handler for the view menu items. The clicked item's image is copied onto
        /// the views button, and its Name picks the view mode.
        /// </summary>
        private void buttonItem40_Click(object sender, EventArgs e)
        {
            ButtonItem button = (ButtonItem)sender;
            buttonItemViews.Image = button.Image;

            // A name not listed below still changes the image but leaves ViewsSelection1
            // unchanged.
            switch (button.Name)
            {
                case "buttonItemViewAll":
                    Configuration.ViewsSelection1 = Configuration.ViewsSelection.All;
                    break;
                case "buttonItemViewFreeFace":
                    Configuration.ViewsSelection1 = Configuration.ViewsSelection.FreeFace;
                    break;
                case "buttonItemViewCrestToe":
                    Configuration.ViewsSelection1 = Configuration.ViewsSelection.CrestToe;
                    break;
                case "buttonItemViewCriticalBurden":
                    Configuration.ViewsSelection1 = Configuration.ViewsSelection.CriticalBurden;
                    break;
                case "buttonItemViewsDot":
                    Configuration.ViewsSelection1 = Configuration.ViewsSelection.Dots;
                    break;
                case "buttonItemViewIsolines":
                    // Isolines are rebuilt only when the requested interval differs from the last
                    // one used, which avoids recomputing on each switch back to this view.
                    if (IsolineTerrainInterval != Configuration.LastIsolinesTerrainInterval)
                    {
                        isolineGenericToTerrain.prepareIsolinesTerrain(this, IsolineTerrainInterval);
                    }
                    Configuration.ViewsSelection1 = Configuration.ViewsSelection.Isolines;
                    break;
            }
        }

        private void buttonItemCalculateFloatingDistance_Click(object sender, EventArgs e)
        {
            FloatingDistanceCalculation = new FloatingDistanceCalculation(this);
            // The floating-distance status is set before the window is shown.
            Configuration.setStatusTerrain(Configuration.StatusTerrain.FloatingHolesDistance);
            FloatingDistanceCalculation.Owner = this;
            FloatingDistanceCalculation.Show(this);
        }

        private void buttonItemImportFloating_Click(object sender, EventArgs e)
        {
            ImportFloating importFloating = new ImportFloating(this) { Owner = this };
            importFloating.ShowDialog();
        }

        private void buttonItemDeleteFloating_Click(object sender, EventArgs e)
        {
            // Replaces the list with a new empty one instead of clearing it, so code still holding
            // the old list keeps its contents.
            getTerrain().FloatingHoles = new List<FloatingHole>();
        }

        private void buttonItemImportPattern_Click(object sender, EventArgs e)
        {
            try
            {
                // DefaultImport and Terrain are the two import modes of the same dialog. Any
                // exception from the modal dialog ends in the message below.
                ImportBoreholes importBoreholes = new ImportBoreholes(this, ImportBoreholes.ImportType.DefaultImport);
                importBoreholes.ShowDialog(this);
            }
            catch
            {
                MessageBox.Show("Problems importing boreholes...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonItemImportPatternAsTerrain(object sender, EventArgs e)
        {
            try
            {
                ImportBoreholes importBoreholes = new ImportBoreholes(this, ImportBoreholes.ImportType.Terrain);
                importBoreholes.ShowDialog(this);
            }
            catch
            {
                MessageBox.Show("Problems importing boreholes...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonItemImportIRedes_Click(object sender, EventArgs e)
        {
            try
            {
                ImportIRedes importIRedes = new ImportIRedes(this);
                importIRedes.ShowDialog(this);
            }
            catch
            {
                MessageBox.Show("Problems importing boreholes...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonItemImportSeveralHoles_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog once the file choice has been handled.
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = "c:\\";
                    dialog.Filter = "JSON files (*.json)|*.json|All files (*.*)|*.*";
                    // FilterIndex is 1-based, so the JSON filter is selected first.
                    dialog.FilterIndex = 1;
                    // Restores the process's current directory after the dialog closes.
                    dialog.RestoreDirectory = true;

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        string fileName = dialog.FileName;
                        try
                        {
                            FileOperations.ImportSeveralHoles(this, fileName);
                        }
                        catch (IOException ex)
                        {
                            // Only IOException shows its detail here. Any other exception reaches
                            // the outer catch and gets the generic message.
                            MessageBox.Show("An error occurred while importing the file: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Problems importing boreholes from several holes...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void buttonItemImportHoleFromPicture_Click(object sender, EventArgs e)
        {
            ImportPicture importPicture = new ImportPicture(this);
            // Shown modally without an owner argument, unlike most of the other import dialogs.
            importPicture.ShowDialog();
        }

        private void buttonItemRotate90Right_Click(object sender, EventArgs e)
        {
            // The rotation is stored in a field before the call, and rotateBoreholes reads
            // DegreesToRotate. A turn to the right is -90 degrees here.
            DegreesToRotate = -90f;
            rotateBoreholes();
        }
    }
}
