/*
 * Event handlers for the main ribbon form. They cover editing borehole detonation times, saving
 * clearance-zone settings to the configuration database, opening the Melbemex dialogs, borehole
 * geometry tools, a per-segment angle/azimuth CSV export, an Excel report export and toggling heat
 * maps. Many handlers pick which boreholes to act on in the same order: first those inside the
 * polygon drawn in Terrain.ArrowList (more than two points), then the selected holes, then all
 * holes. Editing handlers save an undo state before changing anything. Several tools switch to 2D
 * and set a terrain status so later clicks on the terrain go to the open tool. Many handlers
 * swallow exceptions silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DevComponents.DotNetBar;
using System.Diagnostics;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Microsoft.VisualBasic;
using System.Net;
using WinFormsGraphicsDevice.Class.Database;
using System.IO;
using static System.Net.WebRequestMethods;
using System.Windows.Forms.DataVisualization.Charting;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Melbemex;
using System.Net.Mail;
using System.ComponentModel;
using System.Runtime.ConstrainedExecution;
using WinFormsGraphicsDevice.Properties;
using Microsoft.Xna.Framework.Input;
using System.Linq.Expressions;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        #region events
        /// <summary>
        /// Runs guard checks in order, each of which stops with a toast. There must be boreholes,
        /// at least one with DetonatingTime &gt;= 0, at least one with an in-hole detonator, and at
        /// least one of those detonators must be electronic. Only then does it choose the holes
        /// whose times the UpdateTime dialog edits.
        /// </summary>
        private void buttonItemTranslateTime_Click(object sender, EventArgs e)
        {
            try
            {
                if (Terrain.BoreholesList.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have boreholes...");
                    return;
                }
                else if (Terrain.BoreholesList.Where(x => x.DetonatingTime >= 0).ToList().Count == 0)
                {
                    ToastNotification.Show(this, "You don't have any programmed detonators...");
                    return;
                }
                else if (!Terrain.BoreholesList.Any(x => x.InholeDetonator != null))
                {
                    ToastNotification.Show(this, "You don't have any programmed detonators...");
                    return;
                }
                //verificar se há eletronicos
                else if (!Terrain.BoreholesList.Where(x=> x.InholeDetonator != null).Any(x=> x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                {
                    ToastNotification.Show(this, "You don't have any programmed detonators...");
                    return;
                }
                else
                {
                    // Three or more arrow points are treated as a polygon whose vertices are the
                    // arrows' sphere positions. Only holes with a non-negative detonating time
                    // that lie inside it are passed on.
                    if (Terrain.ArrowList.Count > 2)
                    {
                        if (Terrain.BoreholesList.Any(x => x.DetonatingTime >= 0 &&
                     Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => (p.sphere.Position)).ToList(), x.Position)))
                        {
                            // The undo state is saved before the modal dialog opens, so any time
                            // changes it makes can be undone as one step.
                            UndoRedoClass.save();
                            // The polygon vertex list is rebuilt inside the predicate for every
                            // borehole, and the same test as the Any check above is repeated to
                            // build the list.
                            UpdateTime updateTime = new UpdateTime(Terrain.BoreholesList.Where(x => x.DetonatingTime >= 0 &&
                     Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => (p.sphere.Position)).ToList(), x.Position)).ToList(), this);
                            updateTime.ShowDialog(this);
                        }
                        else
                        {
                            ToastNotification.Show(this, "No valid holes inside the polygon...");
                            return;
                        }

                    }
                    else if (getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0 && x.Selected))
                    {
                        // Without a polygon, the selected holes that have a non-negative
                        // detonating time are used.
                        UndoRedoClass.save();
                        UpdateTime updateTime = new UpdateTime(Terrain.BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Selected).ToList(), this);
                        updateTime.ShowDialog(this);
                    }
                    else if (Terrain.BoreholesList.Count > 0)
                    {
                        UndoRedoClass.save();
                        UpdateTime updateTime = new UpdateTime(Terrain.BoreholesList, this);
                        updateTime.ShowDialog(this);
                    }
                }
            }
            catch (Exception) { }
        }

        private void doubleInputClearenceZoneK_ValueChanged(object sender, EventArgs e)
        {
            // Integer settings go in the second argument and float settings in the fourth. This
            // one is a float, so the integer slot is 0.
            DatabaseUpdate.updateConfiguration("clearenceZoneK", 0, "", (float)doubleInputClearenceZoneK.Value);
        }
        private void integerInputClearenceZoneSF_ValueChanged(object sender, EventArgs e)
        {
            DatabaseUpdate.updateConfiguration("clearenceZoneSF", integerInputClearenceZoneSF.Value, "", 0);
        }

        private void integerInputClearenceZoneSFE_ValueChanged(object sender, EventArgs e)
        {
            DatabaseUpdate.updateConfiguration("clearenceZoneSFE", integerInputClearenceZoneSFE.Value, "", 0);
        }

        /// <summary>
        /// async void handler, so awaiting the layer visibility change does not block the UI
        /// thread. A failure is swallowed and the checkbox state is left as clicked.
        /// </summary>
        private async void buttonItemShowSafetyZone_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                await MyVibrationOptions.Map.layerClearanceZone.SetVisibleAsync(buttonItemShowSafetyZone.Checked);
            }
            catch { }
        }

        private void checkBoxClearenceManualUse_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The checkbox is stored as 1 or 0 because the configuration row has no boolean
                // slot.
                DatabaseUpdate.updateConfiguration("clearenceZoneManual", checkBoxClearenceManualUse.Checked == true ? 1 : 0, "", 0);
            }
            catch { }
        }

        private void integerInputClearenceZoneSFManual_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The manual distance is entered in the display unit. When not metric, it is
                // divided by meter2feet to convert back to meters, then rounded to a whole number
                // before storing. The stored value is therefore always metric.
                DatabaseUpdate.updateConfiguration("clearenceZoneSFManual", (int)Math.Round((integerInputClearenceZoneSFManual.Value / (Configuration.IsMetric ? 1 : meter2feet)), 0), "", 0);
            }
            catch
            {

            }
        }

        private void integerInputClearenceZoneSFEManual_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same conversion as the manual SF value: divide by meter2feet only when imperial,
                // then round to an integer.
                DatabaseUpdate.updateConfiguration("clearenceZoneSFEManual", (int)Math.Round((integerInputClearenceZoneSFEManual.Value / (Configuration.IsMetric ? 1 : meter2feet)), 0), "", 0);
            }
            catch
            {

            }
        }

        private void checkBoxPrintTheoreticalBench_CheckedChanged(object sender, EventArgs e)
        {
            // Regenerates the print preview so the theoretical bench option shows immediately.
            preparePreview();
        }

        private void checkBoxCumulativeShowNominal_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the in-memory configuration changes here, unlike the neighbouring settings,
                // which are also written to the database.
                Configuration.ShowNominalDelayOnly = checkBoxCumulativeShowNominal.Checked;
            }
            catch
            {

            }
        }

        private void checkBoxShowCoordinatesInFeet_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Persisted as 1 or 0 and mirrored into the live configuration so the change
                // applies without a reload.
                DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", checkBoxShowCoordinatesInFeet.Checked == true ? 1 : 0, "", 0);
                getConfiguration().ShowCoordinatesInFeet = checkBoxShowCoordinatesInFeet.Checked;
            }
            catch
            {

            }
        }

        private void buttonItemMelbemexMergeProjects_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty stored credential string blocks the dialog and tells the user to fill
                // it in first.
                if (WinFormsGraphicsDevice.Properties.Settings.Default.MelbemexCredentials == "") { System.Windows.Forms.MessageBox.Show("Go to options and insert your Melbemex credentials.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
                else
                {
                    MergeProjects merge_projecs = new MergeProjects(this);
                    merge_projecs.Owner = this;
                    // Modal with this form as owner, so the main window stays blocked until the
                    // merge dialog closes.
                    merge_projecs.ShowDialog(this);
                }

            }
            catch { }
        }

        private void buttonItemSyncProjects_Click(object sender, EventArgs e)
        {
            try
            {
                if (WinFormsGraphicsDevice.Properties.Settings.Default.MelbemexCredentials == "") { System.Windows.Forms.MessageBox.Show("Go to options and insert your Melbemex credentials.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
                else
                {
                    SyncProjects syncProjects = new SyncProjects(this);
                    syncProjects.Owner = this;
                    syncProjects.ShowDialog(this);
                }
            }
            catch { }
        }

        private void buttonItemMelbemexMeasurementList_Click(object sender, EventArgs e)
        {
            try
            {
                // Same credential gate as the other Melbemex actions.
                if (WinFormsGraphicsDevice.Properties.Settings.Default.MelbemexCredentials == "") { System.Windows.Forms.MessageBox.Show("Go to options and insert your Melbemex credentials.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }
                else
                {
                    // Rather than opening a window, the progress control is docked to fill the
                    // graphics control and brought to the front, covering the 3D view while it
                    // works.
                    circularProgressMelbemex cp = new circularProgressMelbemex(this);
                    getXNA().Controls.Add(cp);
                    cp.BringToFront();
                    cp.Dock = System.Windows.Forms.DockStyle.Fill;
                }
            }
            catch { }
        }

        private void buttonItemMelbemexProjectUsers_Click(object sender, EventArgs e)
        {
            try
            {
                // This dialog opens without the stored-credentials check made by the other
                // Melbemex handlers.
                MelbemexEmailList melbemex = new MelbemexEmailList(this);
                melbemex.Owner = this;
                melbemex.ShowDialog(this);
            }
            catch { }
        }

        private void buttonItemFilterHolesByGeometry_Click(object sender, EventArgs e)
        {
            // Opened modeless and topmost so the user can keep working in the view. Unlike most
            // handlers here, it has no try/catch.
            FilterHolesByGeometry filterHolesByGeometry = new FilterHolesByGeometry(this);
            filterHolesByGeometry.TopMost = true;
            filterHolesByGeometry.Show(this);
        }
        private void buttonItemProximityRing_Click(object sender, EventArgs e)
        {
            try
            {
                ProximityRings pr = new ProximityRings(this);
                // Shown before TopMost is set, so it is briefly not topmost.
                pr.Show(this);
                pr.TopMost = true;
                
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Builds the hole-toe-to-line tool for a chosen scope: holes inside a three-plus-point
        /// polygon, else the selected holes, else the constructor with no list. A polygon that
        /// encloses no holes falls back to that no-list constructor.
        /// </summary>
        private void buttonItemHoleToeoLine_Click(object sender, EventArgs e)
        {
            try
            {
                if (Terrain.ArrowList.Count > 2)
                {
                    List< Borehole> BoreholesSelectedInsidePolygon = getTerrain().BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(
                        getTerrain().ArrowList.Select(p => (p.sphere.Position)).ToList(), x.Position)).ToList();
                    if (BoreholesSelectedInsidePolygon.Count > 0)
                        HoleToeToLine = new Class.Elements_Class.Borehole.HoleToeToLine(this, BoreholesSelectedInsidePolygon);
                    else
                        HoleToeToLine = new Class.Elements_Class.Borehole.HoleToeToLine(this);
                }
                else if (getTerrain().BoreholesList.Any(x => x.Selected))
                {
                    List<Borehole> BoreholesSelected = getTerrain().BoreholesList.Where(x => x.Selected).ToList();
                    HoleToeToLine = new Class.Elements_Class.Borehole.HoleToeToLine(this, BoreholesSelected);
                }
                else
                {
                    HoleToeToLine = new Class.Elements_Class.Borehole.HoleToeToLine(this);
                }

                // The polygon is cleared after use so it does not affect the next polygon-based
                // tool.
                Terrain.ArrowList = new List<arrow>();
                // The tool works in 2D, and the terrain status routes subsequent terrain clicks to
                // it.
                set2DOr3D(Configuration.Vision2D3D.Vision2D);
                getConfiguration().setStatusTerrain(Configuration.StatusTerrain.SetHoleToeToLine);
            }
            catch (Exception) { }
        }

        private void buttonItemAllHolesSamePosition_Click(object sender, EventArgs e)
        {
            try
            {
                // With fewer than two holes, there is nothing to align to.
                if (Terrain.BoreholesList.Count < 2)
                    return;

                undoRedoClass.save();

                // The list is replaced by a copy sorted by Number, so this ordering stays in the
                // terrain afterwards. The lowest-numbered hole becomes the anchor.
                Terrain.BoreholesList = Terrain.BoreholesList.OrderBy(x => x.Number).ToList();

                Vector3 positionToAll = Terrain.BoreholesList.First().Position;

                // Starts at 1 so the anchor keeps its own position. Every other hole is moved to
                // it while keeping its length.
                for (int i = 1; i < Terrain.BoreholesList.Count; i++)
                {
                    Terrain.BoreholesList[i].updatePositionKeepingLength(positionToAll);
                }



            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one semicolon-separated CSV row per boretrack segment, but only for holes with at
        /// least two measured points. ANumber counts only the exported holes, so if holes 1 and 3
        /// have tracks they are labelled #1 and #2.
        /// </summary>
        private void buttonItemExportAngleAzimuth_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> areaLines = new List<string>();

                List<Borehole> boreholes = Terrain.BoreholesList.OrderBy(x => x.Number).ToList();
                int ANumber = 0;
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Borehole borehole = boreholes[i];
                    int bMeasure = 1;
                    // A single measured point forms no segment, so such holes are skipped and do
                    // not consume an ANumber.
                    if (borehole.BoretrackMeasure.Count > 1)
                    {
                        List<Vector3> bMeasures = borehole.BoretrackMeasure;
                        ANumber ++;
                        for (int j = 0; j < bMeasures.Count - 1; j++)
                        {
                            List<string> Columns = new List<string>();
                            Columns.Add($"# {ANumber}");
                            Columns.Add($"{bMeasure}");
                            bMeasure++;
                            Vector3 p1 = bMeasures[j];
                            Vector3 p2 = bMeasures[j + 1];

                            Vector3 v = p2 - p1;
                            double length = v.Length();

                            // Inclination is measured against straight down (0,0,-1). A perfectly
                            // vertical segment gives 0, and azimuth then stays 0.
                            double angle = Mathes.angleBetweenVectors(v, new Vector3(0, 0, -1));
                            double azimuth = 0;
                            if (angle > 0)
                            {
                                // Azimuth is measured on the horizontal projection against +Y.
                                // When X is negative, a value under 90 is negated and any other
                                // value becomes 360 minus it. For example, v=(-1,0,-1) gives a
                                // projection (-1,0,0), an angle of 90 and a stored azimuth of 270.
                                v = new Vector3(v.X, v.Y, 0);
                                azimuth = Mathes.angleBetweenVectors(v, new Vector3(0, 1, 0));
                                if (v.X < 0 && azimuth < 90)
                                {
                                    azimuth = -azimuth;
                                }
                                else if (v.X < 0)
                                {
                                    azimuth = 360 - azimuth;
                                }
                            }


                            // Commas are replaced with dots so a culture that uses a decimal comma
                            // does not clash with the CSV format. Values are rounded to two
                            // decimals.
                            Columns.Add(Math.Round(length,2).ToString().Replace(",", "."));
                            Columns.Add(Math.Round(angle, 2).ToString().Replace(",", "."));
                            Columns.Add(Math.Round(azimuth, 2).ToString().Replace(",", "."));
                            // The hole's real toe position is repeated on every segment row of
                            // that hole, not the segment's end point.
                            Columns.Add(Math.Round(borehole.getToeRealPosition().X, 2).ToString().Replace(",", "."));
                            Columns.Add(Math.Round(borehole.getToeRealPosition().Y,2).ToString().Replace(",","."));
                            Columns.Add(Math.Round(borehole.getToeRealPosition().Z, 2).ToString().Replace(",","."));

                            areaLines.Add(String.Join(";",Columns));
                        }
                    }
                    
                }

                if (areaLines.Count > 0)
                {
                    // Rows are joined with a bare "\n" line ending.
                    var lines = String.Join("\n", areaLines);

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = "csv|*.csv";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {

                        System.IO.File.WriteAllText(saveFileDialog.FileName , lines);

                    }
                    // This message appears whether or not the save dialog was confirmed.
                    System.Windows.Forms.MessageBox.Show("Exported");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Empty list");
                }


            }
            catch (Exception)
            {
            }
        }

        private void buttonSaveToExcel_Click(object sender, EventArgs e)
        {
            try
            {
                //if file exists
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\opitReport2.xlsx";
                if (!System.IO.File.Exists(fileName))
                {
                    // Without a connection the template cannot be fetched, so the export stops.
                    if (!generalFunctions.AccesoInternet())
                    {
                        ToastNotification.Show(this, "You need internet connection because this is the first time you are using this feature");
                        return;
                    }
                    // The download runs on a BackgroundWorker so the UI stays responsive. The
                    // method returns immediately, and RunWorkerCompleted performs the export.
                    BackgroundWorker bw = new BackgroundWorker();
                    bw.RunWorkerCompleted += BackgroundGetExcel_RunWorkerCompleted;
                    bw.DoWork += BackgroundGetExcel_DoWork;
                    bw.RunWorkerAsync();
                    return;
                }
                // The template is already present, so the report is written synchronously.
                SaveExcelBlast saveExcelBlast = new SaveExcelBlast(this, getPrintOptions());
                saveExcelBlast.saveToExcel();
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message + "\n" + exception.StackTrace);
            }
        }

        private void BackgroundGetExcel_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebClient myWebClient = new WebClient();
                // The download address comes from the "serverAddress" configuration row plus the
                // template name. If that row is missing, First throws and the error is shown.
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//opitReport2.xlsx";
                string fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\opitReport2.xlsx";
                myWebClient.DownloadFile(address, fileName);
            }
            catch (Exception exception)
            {
                // Shown on the window's thread: this runs in the download's worker.
                Invoke(new Action(() => System.Windows.Forms.MessageBox.Show(exception.Message + "\n" + exception.StackTrace)));
            }
        }

        /// <summary>
        /// Runs on the UI thread after the download attempt. DoWork catches its own errors, so this
        /// always runs, and it checks the file exists before exporting.
        /// </summary>
        private void BackgroundGetExcel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                //if file exists
                if (!System.IO.File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\O-jalnetra\opitReport2.xlsx"))
                {
                    ToastNotification.Show(this, "Was not possible to download template report");
                    return;
                }
                // Same export as the direct path once the template is on disk.
                SaveExcelBlast saveExcelBlast = new SaveExcelBlast(this, getPrintOptions());
                saveExcelBlast.saveToExcel();
            }
            catch (Exception exception)
            {
                System.Windows.Forms.MessageBox.Show(exception.Message + "\n" + exception.StackTrace);
            }
        }

        private void buttonItemBetweenCrestLine_Click(object sender, EventArgs e)
        {
            try
            {
                // Both geometric lines and a crest are required. Each missing one stops with its
                // own toast.
                if (Terrain.GeometricalLines.Count == 0)
                {
                    ToastNotification.Show(this, "You don`t have lines...");
                    return;
                }

                if (Terrain.CrestAndToe.Crest.Count == 0)
                {
                    ToastNotification.Show(this, "You don`t have crest created...");
                    return;
                }

                // Switches to 2D and disables the ribbon while the modeless tool window is open.
                // Setting the terrain status routes terrain clicks to adding holes between the
                // crest and a line.
                set2DOr3D(Configuration.Vision2D3D.Vision2D);
                setEnableRibbonControl(false);
                //
                HolesBetwennCrestAndLine = new Controles.PatternAndLineControl.HolesBetwennCrestAndLine(this);
                HolesBetwennCrestAndLine.TopMost = true;
                HolesBetwennCrestAndLine.Show(this);
                //
                Configuration.setStatusTerrain(Configuration.StatusTerrain.addHolesBetweenCrestLine);
            }
            catch { }
        }

        private void buttonItemHolesBackCrestPolygon_Click(object sender, EventArgs e)
        {
            try
            {
                // Requires at least one geometric polygon before opening the tool.
                if (Terrain.GeometricalZone.Count == 0)
                {
                    ToastNotification.Show(this, "You don`t have polygons...");
                    return;
                }

                // Same setup as the crest-line tool: 2D view, ribbon disabled, modeless topmost
                // window, and the terrain status set for the polygon mode.
                set2DOr3D(Configuration.Vision2D3D.Vision2D);
                setEnableRibbonControl(false);
                //
                HolesBackUsingPolygon = new Controles.PatternAndLineControl.HolesBackUsingPolygon(this);
                HolesBackUsingPolygon.TopMost = true;
                HolesBackUsingPolygon.Show(this);
                //
                Configuration.setStatusTerrain(Configuration.StatusTerrain.addHolesCrestLinePolygon);
            }
            catch { }
        }
        /// <summary>
        /// Acts as a toggle with one shared HeatMap field. If none exists, an altitude map is
        /// created. If the current one is altitude, it is removed by setting the field to null. If
        /// another type is shown, it is replaced by altitude.
        /// </summary>
        private void buttonItemHeatMapAltitud_Click(object sender, EventArgs e)
        {
            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new Class.Elements_Class.HeatMap(this, Class.Elements_Class.typeHeatMap.Altitud);
                    return;
                }
                else if (HeatMap.TypeHeatMap == Class.Elements_Class.typeHeatMap.Altitud)
                {
                    HeatMap = null;
                    return;
                }
                else
                {
                    HeatMap = new Class.Elements_Class.HeatMap(this, Class.Elements_Class.typeHeatMap.Altitud);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the console only and are not shown to the user.
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Same toggle logic as the altitude button, for depth. Pressing depth while the altitude
        /// map is shown replaces it, and pressing depth again removes it.
        /// </summary>
        private void buttonItemHeatMapDepth_Click(object sender, EventArgs e)
        {
            try
            {
                if (HeatMap == null)
                {
                    HeatMap = new Class.Elements_Class.HeatMap(this, Class.Elements_Class.typeHeatMap.Depth);
                    return;
                }
                else if (HeatMap.TypeHeatMap == Class.Elements_Class.typeHeatMap.Depth)
                {
                    HeatMap = null;
                    return;
                }
                else
                {
                    HeatMap = new Class.Elements_Class.HeatMap(this, Class.Elements_Class.typeHeatMap.Depth);
                    return;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        #endregion
    }

}
