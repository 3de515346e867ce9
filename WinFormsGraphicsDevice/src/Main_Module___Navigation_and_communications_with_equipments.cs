/*
 * Event handlers on the Main form that check the current blast plan before opening export,
 * charging, comparison and vendor dialogs, plus the auto-save timer plumbing. Each export or
 * compare handler reads the terrain's borehole list and the edited path's connections, and returns
 * early at the first failed check. On most failed checks it first calls
 * buttonItemVerifyConnection_Click, then shows a toast or message box. The detonation time limit
 * depends on two configuration flags: 30000 ms with DT5, else 20000 ms with XD, else 14000 ms.
 * Auto-save starts a new background worker on each timer tick and shows a label until that worker
 * completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Linq;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles;
using System.Xml.Serialization;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Resources;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using DevComponents.AdvTree;
using System.Net.Http;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Newtonsoft.Json;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;

namespace WinFormsGraphicsDevice
{
    public partial class Main
    {
        /// <summary>
        /// Checks the edited path and the terrain boreholes in a fixed order, then opens the
        /// ExportConflicts dialog.
        /// </summary>
        private void buttonItemExportToBlastMachine_Click(object sender, EventArgs e)
        {

            if (editPath.Connections.Count == 0)
            {
                buttonItemVerifyConnection_Click(null, null);
                ToastNotification.Show(this, "You don't have a path created...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // Must run before the TimeInhole and TypeDetonator checks below, because those read
            // InholeDetonator on both ends of every connection.
            if (editPath.Connections.Any(x => x.b1.InholeDetonator == null || x.b2.InholeDetonator == null))
            {
                buttonItemVerifyConnection_Click(null, null);
                ToastNotification.Show(this, Translation.getTranslation("You have some borehole in your path without connector..."), null, 4000, eToastGlowColor.Blue);
                return;
            }

            // A negative TimeInhole on either end of a connection counts as an unprogrammed
            // detonator.
            if (editPath.Connections.Any(x => x.b1.InholeDetonator.TimeInhole < 0 || x.b2.InholeDetonator.TimeInhole < 0))
            {
                buttonItemVerifyConnection_Click(null, null);
                ToastNotification.Show(this, "You have no programmed detonators inside your paths...", null, 4000, eToastGlowColor.Blue);
                return;
            }

            if (editPath.Connections.Any(x => x.b1.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic || x.b2.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
            {
                buttonItemVerifyConnection_Click(null, null);
                ToastNotification.Show(this, "You are usint a no electronic detonator in some borehole...", null, 4000, eToastGlowColor.Blue);
                return;
            }


            // Rejects the path if either end of any connection is a ghost hole.
            if (editPath.Connections.Any(x => x.b1.Type == WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost || x.b2.Type == WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost))
            {

                buttonItemVerifyConnection_Click(null, null);
                ToastNotification.Show(this, "You can't use ghost holes in your path...", null, 4000, eToastGlowColor.Blue);
                return;
            }


            // bol starts as the terrain's own list. The reassignment below replaces it with a new
            // filtered list, so the terrain list itself is not modified.
            List<Class.Elements_Class.Borehole.Borehole> bol = getTerrain().BoreholesList;
            if (bol.Any(x => x.DetonatingTime < 0))
            {
                bol = bol.Where(x => x.DetonatingTime < 0).ToList();
                // Holes are matched to path connections by Number. A hole without a time that is
                // not on the path does not block the export.
                if (bol.Any(x => EditPath.Connections.Any(p => p.b1.Number == x.Number || p.b2.Number == x.Number)))
                {
                    buttonItemVerifyConnection_Click(null, null);
                    ToastNotification.Show(this, "You have detonators inside paths without time associated...", null, 4000, eToastGlowColor.Blue);
                    return;
                }
            }
            if (getTerrain().BoreholesList.Count > 0)
            {
                // Example: with UseDT5Detonators false and UseXDDetonators true, maxTime is 20000.
                // A hole at 20500 ms, or any deck with a detonatingTime above 20000, blocks the
                // export. Ghost holes are included in this check.
                double maxTime = (Configuration.UseDT5Detonators == true) ? 30000 : (Configuration.UseXDDetonators == true) ? 20000 : 14000;
                if (getTerrain().BoreholesList.Any(x => x.DetonatingTime > maxTime || x.Deck.Any(p => p.detonatingTime > maxTime)))
                {

                    // The message is chosen by comparing against the three possible maxTime
                    // values. The last branch covers 30000.
                    if (maxTime == 14000)
                        MessageBox.Show("The maximum detonation time allowed is 14 seconds, please check the time or activate XD detonators (maximum 20 seconds) or DT5 detonators (maximum 30 seconds) in the options screen!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else if (maxTime == 20000)
                        MessageBox.Show("The maximum detonation time allowed is 20 seconds, please check the time or activate DT5 detonators (maximum 30 seconds) in the options screen!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show("The maximum detonation time allowed is 30 seconds (using DT5 system in the options screen)!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }


            // This check only warns; the dialog below still opens. Example: if the earliest hole
            // fires at 12000 ms, the warning is shown and the export continues.
            if (getTerrain().BoreholesList.Min(x => x.DetonatingTime) >= 10000)
            {
                buttonItemVerifyConnection_Click(null, null);
                DialogResult m = MessageBox.Show("First delay must be below 10s.\nCheck your blast plan.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            Class.DynamicPressure.ExportConflicts f = new Class.DynamicPressure.ExportConflicts(this);
            f.TopMost = true;
            f.ShowDialog();
        }

        /// <summary>
        /// Picks which non-ghost boreholes to pass to ChargeByPowderFactor. If the arrows form a
        /// polygon of at least three points, it uses the holes inside that polygon; otherwise the
        /// selected holes; otherwise all holes. Any exception is swallowed without a message.
        /// </summary>
        private void buttonItem3_Click(object sender, EventArgs e)
        {
            try
            {
                if (Terrain.BoreholesList.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have boreholes...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                // When a polygon exists but no non-ghost hole lies inside it, the else-if chain
                // ends here. Nothing opens, and the code does not fall back to the selected holes.
                if (Terrain.ArrowList.Count > 2 && Terrain.BoreholesList.Count > 0)
                {
                    if (Terrain.BoreholesList.Any(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position) && x.Type != Borehole.typeOfBorehole.Ghost))
                    {                        
                        // The polygon is rebuilt from the arrow sphere positions for each hole
                        // tested, both here and in the Any check above.
                        new ChargeByPowderFactor(Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position) && x.Type != Borehole.typeOfBorehole.Ghost).ToList(), this) { Owner = this }.ShowDialog();

                    }
                }
                else if (Terrain.BoreholesList.Any(x => x.Selected && x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    new ChargeByPowderFactor(Terrain.BoreholesList.Where(x => x.Selected && x.Type != Borehole.typeOfBorehole.Ghost).ToList(), this) { Owner = this }.ShowDialog();
                }                
                else if(Terrain.BoreholesList.Any(x => x.Type != typeOfBorehole.Ghost))
                {
                    new ChargeByPowderFactor(Terrain.BoreholesList.Where(x => x.Type != typeOfBorehole.Ghost).ToList(), this) { Owner = this }.ShowDialog();
                }
               
            }
            catch
            { }
        }

        /// <summary>
        /// Only forwards to the branch-association handler with null arguments.
        /// </summary>
        private void buttonItemExportAustin_Click(object sender, EventArgs e)
        {
            this.buttonItemAssociateBranchs_Click(null, null);
        }

        /// <summary>
        /// Opens the Hanwha dialog once at least one hole holds a detonator and every such
        /// detonator is electronic. Exceptions are swallowed without a message.
        /// </summary>
        private void buttonItemHanwha_Click(object sender, EventArgs e)
        {

            try
            {
                if (getTerrain().BoreholesList.Count == 0)
                {
                    ToastNotification.Show(this, "No holes detected.", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // Holes without an inhole detonator are left out, not rejected. Only the remaining
                // holes take part in the electronic-type check.
                List<Borehole> bols = getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).ToList();
                if (bols.Count == 0)
                {
                    ToastNotification.Show(this, "No detonators inside holes detected.", null, 3000, eToastGlowColor.Blue);
                    return;
                        
                }
                if (bols.Any(x => x.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                {
                    ToastNotification.Show(this, "No electronic detonator detected.", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                Hanwha h = new Hanwha(this);
                h.ShowDialog(this);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Checks the time limit, then asks CompareElectronicData.canBeUsed whether the data is
        /// usable. Its answer decides which dialog variant opens. Any exception is shown as a
        /// translated message box.
        /// </summary>
        private void buttonItemCompareDataGalrevel_Click(object sender, EventArgs e)
        {
            try
            {

                if (getTerrain().BoreholesList.Count > 0)
                {
                    // Unlike the export handler, this limit check ignores ghost holes.
                    List<Borehole> bols = getTerrain().BoreholesList.Where(x => x.Type != typeOfBorehole.Ghost).ToList();
                    double maxTime = (Configuration.UseDT5Detonators == true) ? 30000 : (Configuration.UseXDDetonators == true) ? 20000 : 14000;
                    if (bols.Any(x => x.DetonatingTime > maxTime || x.Deck.Any(p => p.detonatingTime > maxTime)))
                    {

                        if (maxTime == 14000)
                            MessageBox.Show("The maximum detonation time allowed is 14 seconds, please check the time or activate XD detonators (maximum 20 seconds) or DT5 detonators (maximum 30 seconds) in the options screen!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else if (maxTime == 20000)
                            MessageBox.Show("The maximum detonation time allowed is 20 seconds, please check the time or activate DT5 detonators (maximum 30 seconds) in the options screen!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        else
                            MessageBox.Show("The maximum detonation time allowed is 30 seconds (using DT5 system in the options screen)!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }

                }

                CompareElectronicData ft = new CompareElectronicData();
                // canBeUsed returns the string "ok" on success. Any other value is a message shown
                // to the user.
                string t = ft.canBeUsed(this);

                if (t != "ok")
                {
                    // Only this exact text continues without the PU. It opens the dialog with the
                    // flags (false, true).
                    if (t == "No PU detected.")
                    {
                        MessageBox.Show(Translation.getTranslation((t + " Continuing without PU.")), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        CompareElectronicData f = new CompareElectronicData(this, false, true);//versao sem pu
                        // The dialog is shown only if the constructed form sets showDialog.
                        if (f.showDialog)
                        { f.ShowDialog(this); }
                    }
                    else
                    {
                        // Answering No ends the handler. Yes opens the dialog with the flags
                        // (true, false) so the PU information can be edited.
                        if (MessageBox.Show(Translation.getTranslation(t) + "\n" + Translation.getTranslation(("Do you wish to edit the PU information?")), "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                        else
                        {
                            CompareElectronicData f = new CompareElectronicData(this, true, false);
                            f.ShowDialog(this);
                        }
                    }
                }
                else
                {
                    // The path checks run only when canBeUsed returned "ok"; the other branches
                    // open their dialogs without them. The first three checks match the export
                    // handler's, with the null check again before the TimeInhole check.
                    if (editPath.Connections.Count == 0)
                    {
                        buttonItemVerifyConnection_Click(null, null);
                        ToastNotification.Show(this, "You don't have a path created...", null, 3000, eToastGlowColor.Blue);
                        return;
                    }
                    if (editPath.Connections.Any(x => x.b1.InholeDetonator == null || x.b2.InholeDetonator == null))
                    {
                        buttonItemVerifyConnection_Click(null, null);
                        ToastNotification.Show(this, Translation.getTranslation("You have some borehole in your path without connector...", this), null, 4000, eToastGlowColor.Blue);
                        return;
                    }

                    if (editPath.Connections.Any(x => x.b1.InholeDetonator.TimeInhole < 0 || x.b2.InholeDetonator.TimeInhole < 0))
                    {
                        buttonItemVerifyConnection_Click(null, null);
                        ToastNotification.Show(this, "You have no programmed detonators inside your paths...", null, 4000, eToastGlowColor.Blue);
                        return;
                    }


                    // Both flags false is the variant used when the data is usable and the path is
                    // complete.
                    CompareElectronicData f = new CompareElectronicData(this, false, false);
                    f.ShowDialog(this);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(this.Translation.getTranslation(ex.Message));
            }
        }

        /// <summary>
        /// The interval input can be edited only while auto-save is off. The timer runs only while
        /// it is on. The state is stored in the database as 1 or 0.
        /// </summary>
        private void switchButtonAutoSave_ValueChanged(object sender, EventArgs e)
        {
            this.integerInputAutoSave.Enabled = !this.switchButtonAutoSave.Value;
            this.timerAutoSave.Enabled = this.switchButtonAutoSave.Value;
            DatabaseUpdate.updateConfiguration("autoSaveEnable", this.switchButtonAutoSave.Value == true ? 1 : 0, "", 0f);
        }

        /// <summary>
        /// Each tick creates a new BackgroundWorker and attaches the DoWork and completion handlers
        /// to it. The label becomes visible before the work starts. An exception while starting is
        /// swallowed, which can leave the label visible.
        /// </summary>
        private void timerAutoSave_Tick(object sender, EventArgs e)
        {
            try
            {
                this.BackGroundWorkerAutoSave = new BackgroundWorker();
                this.BackGroundWorkerAutoSave.DoWork += new DoWorkEventHandler(this.BackGroundWorkerAutoSave_DoWork);
                this.BackGroundWorkerAutoSave.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackGroundWorkerAutoSave_RunWorkerCompleted);
                this.labelAutoSave.Visible = true;
                this.BackGroundWorkerAutoSave.RunWorkerAsync();
            }
            catch
            {}
        }
        /// <summary>
        /// Hides the label that was shown when this tick's work started.
        /// </summary>
        private void BackGroundWorkerAutoSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.labelAutoSave.Visible = false;
        }
    }
}
