/*
 * Handles a group of ribbon commands on the main form. It checks whether boreholes carry IRedes
 * plan or quality data. It opens the BullEyeView, MWDView, SelectiveCharge and StemmingControl
 * windows, using the selected holes or, when none are selected, the terrain's whole borehole list.
 * It runs an optional one-second timer that shows the process working set in a ribbon label. It
 * hides ribbon bar titles, toggles integration tab visibility and saves each choice through
 * DatabaseUpdate.updateConfiguration, and it keeps the PDF preview combo box off header entries.
 * Dispose releases the designer component container before the base form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Returns true when any terrain borehole has IRedesType Plan or Qual, or when the view
        /// model already holds plan or quality holes. Any exception thrown inside is swallowed and
        /// the method returns false instead of propagating.
        /// </summary>
        public bool iredesExist(bool setPlan = false)
        {
            try
            {
                var foundPlan = getTerrain().BoreholesList.Any(x => x.IRedesType == MWD_api.Model.PlanOrQual.Plan);
                var foundQual = getTerrain().BoreholesList.Any(x => x.IRedesType == MWD_api.Model.PlanOrQual.Qual);
                var foundChooseTypeList =
                    IRedesControlViewModel.HolesPlan.Count != 0 || IRedesControlViewModel.HolesQuality.Count != 0;

                if (foundPlan || foundQual || foundChooseTypeList)
                {
                    // The type is switched to Plan only when nothing is chosen yet or setPlan is
                    // true, so an existing Qual choice survives a plain check.
                    if (IRedesControlViewModel.SelectedTypeDrill == MWD_api.Model.PlanOrQual.None || setPlan)
                    {
                        IRedesControlViewModel.SelectHoleByType(MWD_api.Model.PlanOrQual.Plan);
                    }
                    return true;
                }
            }
            catch
            {
                // Ignore
            }
            return false;
        }

        /// <summary>
        /// Only one BullEyeView is used: an open one is brought to the front, and the method
        /// returns before any holes are collected.
        /// </summary>
        private void buttonItem90_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].GetType() == typeof(Controles.Garvobex.BullEyeView))
                {
                    Application.OpenForms[i].BringToFront();
                    return;
                }
            }

            List<Class.Elements_Class.Borehole.Borehole> myHoles = new List<Class.Elements_Class.Borehole.Borehole>();

            // The empty list created above is replaced here, so only the result of getHoles(false)
            // reaches the view.
            myHoles = IRedesControlViewModel.getHoles(false);

            // Both the plan and the quality lists must be non-empty; with only one of them filled,
            // a red toast is shown for 3000 ms instead of the view.
            if (IRedesControlViewModel.HolesPlan.Count != 0 && IRedesControlViewModel.HolesQuality.Count != 0)
            {
                Controles.Garvobex.BullEyeView bullView = new Controles.Garvobex.BullEyeView();
                bullView.bullEye.ReceiveHoles(myHoles);
                bullView.Show(this);
            }
            else
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have holes with IRedes data (quality and planning)...",
                    null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
            }
        }

        private void buttonItemMWDData_Click(object sender, EventArgs e)
        {
            // iredesExist may first select Plan when nothing was chosen; the next call then asks
            // for Qual, so quality is the requested type before the MWD view opens.
            if (iredesExist())
            {
                IRedesControlViewModel.SelectHoleByType(MWD_api.Model.PlanOrQual.Qual);
            }

            var holes = Class.Elements_Class.Borehole.Borehole.GetSelectedHoles();

            // With no selection, all terrain boreholes are used; the second check below catches a
            // terrain that has none.
            if (holes.Count == 0)
            {
                holes = Terrain.BoreholesList;
            }

            if (holes.Count == 0)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have selected boreholes...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                return;
            }
            // The new window replaces the reference held in MWDView and is shown modeless, on top
            // of other windows.
            MWDView = new Controles.Garvobex.MWDView(holes)
            {
                TopMost = true
            };
            MWDView.Show();
        }

        #region Memory

        private void updateMemory()
        {
            // WorkingSet64 is in bytes, and dividing by 1,000,000 gives decimal megabytes with one
            // decimal place: 123,456,789 bytes shows as "MU: 123.5".
            float ramUsage = Process.GetCurrentProcess().WorkingSet64;

            this.labelItemMemoryUsage.Text = "MU: " + (ramUsage / 1000000).ToString("0.0");
        }

        private void checkBoxMemoryUsage_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMemoryUsage.Checked == true)
            {
                // The timer is created on the first check and reused afterwards, ticking every
                // 1000 ms into updateMemory.
                if (timerMemory == null)
                {
                    timerMemory = new Timer();
                    timerMemory.Tick += TimerMemory_Tick;
                    timerMemory.Interval = 1000;
                }

                timerMemory.Start();
                labelItemMemoryUsage.Visible = true;
            }
            else
            {
                timerMemory.Stop();
                labelItemMemoryUsage.Visible = false;
            }
        }

        private void TimerMemory_Tick(object sender, EventArgs e)
        {
            updateMemory();
        }

        #endregion

        private void buttonItemGarvobexSelectiveCharge_Click(object sender, EventArgs e)
        {
            var holes = Class.Elements_Class.Borehole.Borehole.GetSelectedHoles();

            if (holes.Count == 0 && getTerrain().BoreholesList.Count > 0)
            { 
                holes = getTerrain().BoreholesList; 
            }

            // The filter runs after the fallback, so an empty result means neither the selection
            // nor the terrain has holes with Garvobex parameters.
            holes = holes.Where(x => x.ListGarvobexParameters.Count > 0).ToList();

            if (holes.Count == 0)
            {
                DevComponents.DotNetBar.ToastNotification.Show(this, "You don't have selected boreholes or holes with MWD data...",
                    null, 3000, DevComponents.DotNetBar.eToastGlowColor.Red);
                return;
            }

            Controles.Garvobex.SelectiveCharge selectiveCharge = new Controles.Garvobex.SelectiveCharge(holes)
            {
                TopMost = true
            };
            selectiveCharge.ShowDialog();
        }

        /// <summary>
        /// Walks only the direct children of ribbonControl1 and, inside each RibbonPanel, hides the
        /// title of each direct RibbonBar child. The exact type comparison skips subclasses of
        /// either type. It also sets IsChinese to true.
        /// </summary>
        public void ClearAllRibbonsLabels()
        {
            IsChinese = true;

            foreach (Control control in ribbonControl1.Controls)
            {
                if (control.GetType() == typeof(DevComponents.DotNetBar.RibbonPanel))
                {
                    foreach (Control item in ((DevComponents.DotNetBar.RibbonPanel)control).Controls)
                    {
                        if (item.GetType() == typeof(DevComponents.DotNetBar.RibbonBar))
                        {
                            ((DevComponents.DotNetBar.RibbonBar)item).TitleVisible = false;
                        }
                    }
                }
            }
        }

        private void checkBoxTurnOffLabels_CheckedChanged(object sender, EventArgs e)
        {
            // While avoidUpdateParametersFlyrock is set, the handler does nothing, so the check
            // box can change without saving the setting or touching the ribbon.
            if (avoidUpdateParametersFlyrock == true) return;

            // Checking saves 1 and hides the titles at once. Unchecking saves 0 and only asks for
            // a restart, because titles hidden earlier are not restored here.
            if (checkBoxTurnOffLabels.Checked == true)
            {
                Class.Database.DatabaseUpdate.updateConfiguration("turnOffLabelsRibbons", 1, "", 0);
                ClearAllRibbonsLabels();
            }
            else
            {
                Class.Database.DatabaseUpdate.updateConfiguration("turnOffLabelsRibbons", 0, "", 0);
                MessageBox.Show("You need to restart O-PitSurface to validate this configuration.");
            }
            // The box is disabled after either change, so the setting can be flipped only once
            // while the form is open.
            checkBoxTurnOffLabels.Enabled = false;
        }

        private void buttonItem75_Click_1(object sender, EventArgs e)
        {
            var holes = Class.Elements_Class.Borehole.Borehole.GetSelectedHoles();

            if (holes.Count == 0 && getTerrain().BoreholesList.Count > 0)
            {
                holes = getTerrain().BoreholesList;
            }

            // When there are no holes at all, the stemming window receives null rather than an
            // empty list.
            Controles.Garvobex.StemmingControl stemming = new Controles.Garvobex.StemmingControl(holes.Count == 0 ? null : holes)
            {
                TopMost = true
            };
            stemming.ShowDialog();
        }


        #region

        private void checkBox8_CheckedChanged(object sender, EventArgs e)
        {
            // A sender that is not a CheckBox hides the integration tabs without saving any
            // configuration.
            if (sender is CheckBox chkMWD)
            {
                bool visibility = chkMWD.Checked;
                SetIntegrationsTabVisibility(visibility);
                Class.Database.DatabaseUpdate.updateConfiguration("showintegrationstabs", visibility ? 1 : 0, "", 0);
            }
            else
            {
                SetIntegrationsTabVisibility(false);
            }
        }

        /// <summary>
        /// Both integration tabs share one flag. When hiding them, the ribbon selection moves to
        /// buttonTopography so it is not left on a hidden tab.
        /// </summary>
        public void SetIntegrationsTabVisibility(bool visibility)
        {
            ribbonTabItemMelbemex.Visible = visibility;
            ribbonTabItemJalberen.Visible = visibility;

            ribbonTabItemJalberen.Refresh();
            ribbonTabItemJalberen.Parent.Refresh();

            if (!visibility)
            {
                buttonTopography.Select();
                this.ribbonControl1.SelectedRibbonTabItem = buttonTopography;
            }
        }
        #endregion

        private void pdf_comboBoxPreviewOption_SelectionChangeCommitted(object sender, EventArgs e)
        {
            List<string> headerList = new List<string>();
            headerList.Add("");
            headerList.Add("PLANS");

            // The blank entry and "PLANS" act as headers: choosing one shows a message and
            // restores pdfPreviewDropdownLastValidIndex, and any other choice becomes the new last
            // valid index.
            string item = comboBoxPreviewOption.SelectedItem.ToString();
            if (headerList.Contains(item))
            {
                MessageBox.Show("Cannot select empty or header.");
                comboBoxPreviewOption.SelectedIndex = pdfPreviewDropdownLastValidIndex;
                return;
            }
            pdfPreviewDropdownLastValidIndex = comboBoxPreviewOption.SelectedIndex;
        }




        private void checkBox9_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the integrations box: the choice is applied at once and stored as 1
            // or 0 under its own configuration key.
            if (sender is CheckBox chkUltradesign)
            {
                bool visibility = chkUltradesign.Checked;
                this.SetUltraDesignVisibility(visibility);
                Class.Database.DatabaseUpdate.updateConfiguration("showultradesign", visibility ? 1 : 0, "", 0);
            }
        }

        private void checkBox10_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the Garvobex visibility and stores it as 1 or 0; a sender that is not a
            // CheckBox is ignored.
            if (sender is CheckBox chkMWD)
            {
                bool visibility = chkMWD.Checked;
                this.SetGarvobexVisibility(visibility);
                Class.Database.DatabaseUpdate.updateConfiguration("showepiroc", visibility ? 1 : 0, "", 0);
            }
        }

        /// <summary>
        /// The component container is disposed only on an explicit Dispose, not from a finalizer,
        /// and base.Dispose runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
