/*
 * Connects the ribbon's check boxes and buttons to the map held in MyVibrationOptions.Map: they
 * show or hide layers, open the structure and charge-limit dialogs, set the PPV option and take a
 * picture of the map. Most visibility handlers await SetVisibleAsync and ignore any exception. The
 * charge-limit and avoid-zone handlers also call UpdateData(false, false) when their layer has no
 * items yet. The structures check box sets the distance check box, both its value and whether it
 * can be used. Public getters let other code read the toggle states.
 */
using Microsoft.Xna.Framework;
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Public accessors for ribbon toggle state, so callers outside the form need not reach the
        /// controls directly.
        /// </summary>
        public bool chargeLimits()
        {
            return checkBoxItemChargeLimits.Checked;
        }
        public bool safetyBlastZone()
        {
            return checkBoxItemSafetyBlastZone.Checked;
        }
        /// <summary>
        /// Reads the Checked state of a toggle button, not of a check box.
        /// </summary>
        public bool clearenzeZoneShow()
        {
            return buttonItemShowSafetyZone.Checked;
        }
        public bool structuresShow()
        {
            return checkBoxItemStructures.Checked;
        }

        private async void checkBoxItemPPVPrediction_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            // Exceptions from the map are caught and dropped, so the check box keeps its new state
            // even if the layer call fails.
            try
            {
                await MyVibrationOptions.Map.layerPPVIsolines.SetVisibleAsync(checkBoxItemPPVPrediction.Checked);
            }
            catch
            {

            }
        }

        private async void checkBoxItemChargeLimits_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                await MyVibrationOptions.Map.layerChargeLimits.SetVisibleAsync(checkBoxItemChargeLimits.Checked);
                // An empty collection is taken to mean the layer was never filled, and
                // UpdateData(false, false) fills it. The check runs after the visibility change,
                // so it also fires when the box is unchecked.
                if (MyVibrationOptions.Map.layerChargeLimits.Collection.Count == 0)
                    MyVibrationOptions.Map.UpdateData(false, false);
            }
            catch
            {

            }
        }

        private async void checkBoxItemSafetyBlastZone_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                await MyVibrationOptions.Map.layerAvoidZone.SetVisibleAsync(checkBoxItemSafetyBlastZone.Checked);
                // Follows the same order as the charge-limit handler: set visibility first, then
                // fill the layer if it is still empty.
                if (MyVibrationOptions.Map.layerAvoidZone.Collection.Count == 0)
                    MyVibrationOptions.Map.UpdateData(false, false);
            }
            catch
            {

            }
        }
        public bool getCheckBoxShowDistanceBlastStructure() { return checkBoxShowDistanceBlastStructure.Checked; }
        private async void checkBoxShowDistanceBlastStructure_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                // Distance lines, the structure markers and the polygon layer all follow this one
                // box. layerStructures is also switched by the structures check box.
                await MyVibrationOptions.Map.layerStructuresLines.SetVisibleAsync(checkBoxShowDistanceBlastStructure.Checked);
                await MyVibrationOptions.Map.layerStructures.SetVisibleAsync(checkBoxShowDistanceBlastStructure.Checked);
                await MyVibrationOptions.Map.polygonLayer.SetVisibleAsync(checkBoxShowDistanceBlastStructure.Checked);
            }
            catch
            {

            }
        }

        private async void checkBoxItemStructures_CheckedChanged(object sender, DevComponents.DotNetBar.CheckBoxChangeEventArgs e)
        {
            try
            {
                await MyVibrationOptions.Map.layerStructures.SetVisibleAsync(checkBoxItemStructures.Checked);
                if (!checkBoxItemStructures.Checked)
                {
                    await MyVibrationOptions.Map.layerStructures.SetVisibleAsync(false);
                }
                // Unchecking structures also unchecks and disables the distance box, so distance
                // lines cannot be shown while structures are hidden.
                checkBoxShowDistanceBlastStructure.Checked = checkBoxItemStructures.Checked;
                checkBoxShowDistanceBlastStructure.Enabled = checkBoxItemStructures.Checked;
            }
            catch
            {

            }
        }

        private async void buttonItemExportStructure_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the dialog without a centre point and prepares it with InitAsync2, unlike
                // the correction button below.
                Controles.CorrectionStructures f = new Controles.CorrectionStructures(this);
                await f.InitAsync2();
                f.Owner = this;
                f.ShowDialog();
            }
            catch
            {

            }
        }
        private async void buttonItemCorrectionStructure_Click(object sender, EventArgs e)
        {
            // The centre is the initial coordinates plus the midpoint of the triangulation
            // vertices plus the correction offset, with Z fixed at 0. Example: initial X 1000,
            // vertex X from 10 to 50, CorrectionX 2 gives 1000 + 25 + 5 + 2 = 1032. Max and Min
            // throw on an empty vertex list, and nothing here catches that.
            Controles.CorrectionStructures f = new Controles.CorrectionStructures(this, new Vector3((float)(getConfiguration().getInitialCoordinates()[0] + getTriangulation().getVertexs().Max(x => x.getPosition().X) / 2 + getTriangulation().getVertexs().Min(x => x.getPosition().X) / 2 + getConfiguration().CorrectionX), (float)(getConfiguration().getInitialCoordinates()[1] + getTriangulation().getVertexs().Max(x => x.getPosition().Y) / 2 + getTriangulation().getVertexs().Min(x => x.getPosition().Y) / 2 + getConfiguration().CorrectionY), 0));
            await f.InitAsync();
            f.Owner = this;
            f.ShowDialog();
            // Runs only after the modal dialog closes, so any structure changes made there are
            // taken into account.
            MyVibrationOptions.Map.calculateStructures();
        }

        private void buttonItemEditChargeLimits_Click(object sender, EventArgs e)
        {
            Controles.FragmentationAndVibration.EditChargeLimits f = new Controles.FragmentationAndVibration.EditChargeLimits(this, MyVibrationOptions);
            f.ShowDialog(this);
        }

        private async void buttonItemAddStructure_CheckedChanged(object sender, EventArgs e)
        {
            // While structure placement is on, the PPV box is disabled and every isoline layer is
            // hidden. When it is turned off, the layers go back to the PPV box's state.
            checkBoxItemPPVPrediction.Enabled = !buttonItemAddStructure.Checked;
            if (buttonItemAddStructure.Checked)
            {
                try
                {
                    for (int i = 0; i < MyVibrationOptions.isolineLayer.Count; i++)
                        await MyVibrationOptions.isolineLayer[i].layer.SetVisibleAsync(false);
                }
                catch
                {

                }
            }
            else
            {
                try
                {
                    for (int i = 0; i < MyVibrationOptions.isolineLayer.Count; i++)
                        await MyVibrationOptions.isolineLayer[i].layer.SetVisibleAsync(checkBoxItemPPVPrediction.Checked);
                }
                catch
                {

                }
            }
        }

        public void setStructuresView(bool view)
        {
            checkBoxItemStructures.Enabled = view;
        }
        public void turnOffAddStructuresButton()
        {
            buttonItemAddStructure.Checked = false;
        }

        public void setTabTopographySelected()
        {
            ribbonControl1.SelectedRibbonTabItem = buttonTopography;
        }

        private void buttonItemApiGoogle_Click(object sender, EventArgs e)
        {
            Controles.setApiKey f = new Controles.setApiKey(this);
            f.ShowDialog(this);
        }

        private async void buttonItemReportPicture_Click(object sender, EventArgs e)
        {
            try
            {
                // The map corners are set before the capture.
                await MyVibrationOptions.Map.SetMapCornersAsync();
                mapImage = getMapImage();
                // Shows a toast for 3000 ms to confirm the picture was stored in mapImage,
                // replacing any earlier one.
                DevComponents.DotNetBar.ToastNotification.Show(this, "Picture taken...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies screen pixels from the map's on-screen origin into an ARGB bitmap the size of the
        /// map. Anything drawn over that region of the screen is captured as well.
        /// </summary>
        private System.Drawing.Bitmap getMapImage()
        {
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(MyVibrationOptions.Map.Width, MyVibrationOptions.Map.Height,
                                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            // Graphics from the image
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(image);
            // Capture the screen region covered by the map.
            graphics.CopyFromScreen(MyVibrationOptions.Map.PointToScreen(new System.Drawing.Point(0, 0)).X, MyVibrationOptions.Map.PointToScreen(new System.Drawing.Point(0, 0)).Y, 0, 0,
                MyVibrationOptions.Map.Bounds.Size,
                                System.Drawing.CopyPixelOperation.SourceCopy);
            return image;
        }

        private void buttonItemPPVScandinavia_CheckedChanged(object sender, EventArgs e)
        {
            // While the button is hidden, a change to Checked is neither saved nor applied.
            if (!buttonItemPPVScandinavia.Visible)
                return;
            Configuration.UsePPVScandinavia = buttonItemPPVScandinavia.Checked;
            // The flag is stored in the database as 1 or 0.
            DatabaseUpdate.updateConfiguration("usePPVScandinavia", Configuration.UsePPVScandinavia == true ? 1 : 0);
            // UpdateData(true, false) recomputes the map with the new PPV setting.
            MyVibrationOptions.Map.UpdateData(true, false);
        }

        private void buttonItemOffset_Click(object sender, EventArgs e)
        {
            // The cast assumes the sender is a ButtonItem and throws for any other sender.
            DevComponents.DotNetBar.ButtonItem button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);

            // Turns on geometric shapes and then saves the whole configuration to the database.
            Configuration.ShowGeometricShapes = true;
            ControlLayers.configurationsToDatabase(this);
        }
    }
}
