/*
 * Ribbon handlers on the main form that edit the terrain model and the bench bottom plane. The
 * plane-regression handler fits a plane to every triangulation vertex and flags points whose
 * distance to it falls outside a band around the mean distance. Flagged points inside the convex
 * hull of the boreholes are spared, and on confirmation the terrain is retriangulated from the
 * remaining points plus the borehole positions. The bench handlers step or accept typed values for
 * Level, Inclination and Azimuth on BenchBottom, call mountBench after each change, then rewrite
 * the matching text box; MouseDown must store the formatted text in BenchLevel, BenchInclination
 * or BenchAzimuth so that LostFocus or Enter can restore it. Other handlers open import dialogs,
 * build preset terrains from fixed DefaultTerrainProperties, toggle the expand-terrain popup
 * items, and clear the line data of boreholes inside a picked polygon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        #region plane regresion

        /// <summary>
        /// Approximates a plane to the terrain 3D model, and deletes the farther points from the calculated plane.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem36_Click(object sender, EventArgs e)
        {
            // The undo snapshot is taken before anything is analysed, so it is stored even when no
            // outliers are found or the user cancels.
            UndoRedoClass.save(); //Undo/Redo menu

            // Only vertex positions are kept; the outlier list below holds indexes into this list,
            // so allPoints must not be reordered before the removal loop.
            var allPoints = getTriangulation().getVertexs().Select(x => x.getPosition()).ToList(); //Obtains all the trianglation points from the terrain
            var myPlane = Class.MathematicalAndLogicalClass.Mathes.RegresionByMinRes3D(allPoints, 200); //Obtains the plane from the terrain points

            //the outliers are calculate using the 2.3263-standard-deviation-criteria, taking into account the average distance between the original poitns to the projected points.

            List<int> outliers = new List<int>();
            List<float> distances = new List<float>();

            // Each distance is the length from a point to its projection on the fitted plane, so
            // distances[i] lines up with allPoints[i] and is never negative.
            distances = allPoints.Select(x => (Class.MathematicalAndLogicalClass.Mathes.projectionPointInPlane(x, myPlane) - x).Length()).ToList();

            float average = distances.Average();
            // The mean and standard deviation of these distances define the acceptance band used
            // in the loop; LINQ Average throws on an empty list, so the triangulation needs at
            // least one vertex here.
            float stDesv = Class.MathematicalAndLogicalClass.Mathes.StdDesv(distances);

            //Data Points can be eliminated
            List<Vector3> lastPoints = new List<Vector3>();
            // Borehole positions are gathered so that their convex hull can keep points near the
            // data from being removed.
            if(Terrain.BoreholesList.Count > 0)
            lastPoints.AddRange(Terrain.BoreholesList.Select(x => x.Position).ToList());
            // lastPoints is replaced by the result of ConvexHull.getPoly; later code treats more
            // than two points as a polygon and one or two points as loose points to add back.
            lastPoints = Class.MathematicalAndLogicalClass.ConvexHull.getPoly(lastPoints);

            #region Loop
            for (int i = 0; i < distances.Count; i++)
            {
                // Example: with average 1.0 and stDesv 0.5 the band is 1.0 ± 1.16315, that is
                // -0.16315 to 2.16315, so a distance of 2.5 is flagged while 0.0 is not.
                if (distances[i] < average - 2.3263f * stDesv || distances[i] > average + 2.3263f * stDesv)
                {
                    // When a polygon is available, a point outside the band is flagged only if it
                    // also lies outside that polygon; points inside the borehole area stay even
                    // when far from the plane.
                    if (lastPoints.Count > 2)
                    {
                        if (!Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(lastPoints, allPoints[i]))
                        {
                            outliers.Add(i);
                        }
                    }
                    else
                    {
                        // Without a usable polygon, every point outside the band is flagged.
                        outliers.Add(i);
                    }
                }
            }
            #endregion

            if (outliers.Count > 0)
            {
                // Yes removes the points and retriangulates, and Cancel returns; No passes both
                // checks and leaves the terrain unchanged.
                var result = MessageBox.Show("O-Jalnetra has detected " + outliers.Count + " outliers." + "\nWould you like to eliminate those points?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    // Indexes were added in ascending order, so removing from the end keeps the
                    // earlier ones valid. Example: with outliers [2, 5], removing 2 first would
                    // shift the point at 5 down to 4.
                    for (int i = outliers.Count - 1; i >= 0; i--)
                    {
                        allPoints.RemoveAt(outliers[i]);
                    }

                    //new triangulation to recreate the terrain
                    backupBoreholes = Terrain.BoreholesList; //Backup of the Boreholes
                    // These references, along with backupBoreholes and the settings object below,
                    // are captured before StartTriangulation rebuilds the terrain, so they must be
                    // assigned before that call.
                    CrestAndToeBackUp = Terrain.CrestAndToe; //Back-up of the the lines that create the cut and the toe
                    BackupConnections = getTerrain().ListConnections; //BackUp of Connections
                    //Backup for the cut and expand menu
                    backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand()
                    {
                        benchColor = getConfiguration().BenchBottomColor, //Bench Bottom Color
                        benchSolidTriangulation = getConfiguration().BenchSolidTriangulation, //Status if the Bench is Solid or not
                        benchAzimuth = getBenchBottom().Azimuth, //Bench Bottom Azimuth
                        benchInclination = getBenchBottom().Inclination, //Bench Angle of inclination
                        benchLevel = getBenchBottom().Level, //Bench Level
                        showIsolinesTerrain = getConfiguration().ShowIsolinesTerrain, //Bool if the Isolines are shown or not
                        geometricalPoints = getTerrain().GeometricalPoints, //Geometrical Points placed
                        geometricalLines = getTerrain().GeometricalLines, //Geometrical Lines placed
                        connectionPath = EditPath.Connections.Select(x => Class.SaveFiles.editPathToSave.toFile(x)).ToList(),
                    };

                    // Hull points are added back only when there are one or two of them; the
                    // borehole positions added next and the Distinct call then drop any repeated
                    // vector.
                    if (lastPoints.Count > 0 && lastPoints.Count <= 2)
                        allPoints.AddRange(lastPoints);
                    //We add the boreholes to the triangulated surface
                    allPoints.AddRange(Terrain.BoreholesList.Select(x => x.Position).ToList());
                    // Distinct compares Vector3 values exactly, so a borehole at the same position
                    // as a kept vertex enters the triangulation once, while positions that differ
                    // by any small amount are both kept.
                    allPoints = allPoints.Distinct().ToList();

                    // This is where the terrain changes; before this call the handler has only
                    // read state and stored backups.
                    getTriangulationOperations().StartTriangulation(allPoints, Configuration.getInitialCoordinates(), false, true, false);
                }
            }
            else
            {
                // A toast replaces the dialog when nothing is flagged, including when every point
                // outside the band lies inside the borehole polygon.
                DevComponents.DotNetBar.ToastNotification.Show(this, "No outliers detected...");
            }
        }

        #endregion plane regresion

        #region SHARPEN TERRAIN

        /// <summary>
        /// Once we open the window we update the menu to mark that the items are opened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemExpandTerrain_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // Opening the popup checks the expand item, and the slider and apply button follow
            // that checked state, so they are enabled only while the popup is open.
            buttonItemExpandTerrain.Checked = true;

            sliderItemExpandTerrain.Enabled = buttonItemExpandTerrain.Checked;
            buttonItemApplyExpansionTerrain.Enabled = buttonItemExpandTerrain.Checked;
            // The cast requires the event to come from a DotNetBar ButtonItem; that item is passed
            // on to enableDesableButtons.
            DevComponents.DotNetBar.ButtonItem btnItm = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(btnItm);
        }

        /// <summary>
        /// Once we close the window we update the menu to mark that the items are closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemExpandTerrain_PopupClose(object sender, EventArgs e)
        {
            // Closing mirrors the open handler: clearing Checked disables the slider and the apply
            // button again.
            buttonItemExpandTerrain.Checked = false;

            sliderItemExpandTerrain.Enabled = buttonItemExpandTerrain.Checked;
            buttonItemApplyExpansionTerrain.Enabled = buttonItemExpandTerrain.Checked;
            DevComponents.DotNetBar.ButtonItem btnItm = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(btnItm);
        }

        #endregion SHARPEN TERRAIN

        #region model Bench

        /// <summary>
        /// Changes the Level of the bench to 0.1 more
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem82_Click(object sender, EventArgs e)
        {
            // Level is stored relative to the z of the initial coordinates, which is why the
            // display adds getInitialCoordinates()[2] back before applying the unit factor.
            BenchBottom.Level += 0.1;//Raise the BenchBottom plane Level by 0.1
            BenchBottom.mountBench(); //Move the points according to the new plane position
            //209 - added m or ft acording to the configuration
            textBoxItemBenchLevel.Text = string.Format("{0:0.00}", (BenchBottom.Level + Configuration.getInitialCoordinates()[2]) * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
        }

        /// <summary>
        /// Changes the Level of the bench to 0.1 less
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem83_Click(object sender, EventArgs e)
        {
            // The buttons apply no range check to Level; the ±100000 limit applies only to typed
            // values.
            BenchBottom.Level -= 0.1;//Lower the BenchBottom plane Level by 0.1
            BenchBottom.mountBench(); //Move the points according to the new plane position
            //209 - added m or ft acording to the configuration
            textBoxItemBenchLevel.Text = string.Format("{0:0.00}", (BenchBottom.Level + Configuration.getInitialCoordinates()[2]) * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
        }
        /// <summary>
        /// Changes the Inclination of the bench to 1 degree more
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem84_Click(object sender, EventArgs e)
        {
            // The step is refused when it would pass 45 degrees, the same limit used for typed
            // inclination; for example, at 45 the click returns without calling mountBench.
            if (BenchBottom.Inclination + 1 > 45)
                return;
            BenchBottom.Inclination += 1;
            BenchBottom.mountBench(); //Move the points according to the new plane position
            textBoxItemBenchInclination.Text = string.Format("{0:0}", BenchBottom.Inclination) + " º";
        }

        /// <summary>
        /// Changes the Inclination of the bench to 1 degree less
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem85_Click(object sender, EventArgs e)
        {
            // At -45 the decrement is refused, so button steps that start inside -45..45 keep
            // Inclination within that range.
            if (BenchBottom.Inclination - 1 < -45)
                return;
            BenchBottom.Inclination -= 1;
            BenchBottom.mountBench(); //Move the points according to the new plane position
            textBoxItemBenchInclination.Text = string.Format("{0:0}", BenchBottom.Inclination) + " º";
        }

        /// <summary>
        /// Changes the Azimuth of the bench to 1 degree more
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem86_Click(object sender, EventArgs e)
        {
            // Azimuth may rise to 360; at 360 a further click does nothing.
            if (BenchBottom.Azimuth + 1 > 360)
                return;
            BenchBottom.Azimuth += 1;
            BenchBottom.mountBench(); //Move the points according to the new plane position
            textBoxItemBenchAzimuth.Text = string.Format("{0:0}", BenchBottom.Azimuth) + " º";
        }

        /// <summary>
        /// Changes the Azimuth of the bench to 1 degree less
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem87_Click(object sender, EventArgs e)
        {
            // The lower limit is -360, the same span the text box accepts, so button steps can
            // cover 720 degrees in total.
            if (BenchBottom.Azimuth - 1 < -360)
                return;
            BenchBottom.Azimuth -= 1;
            BenchBottom.mountBench(); //Move the points according to the new plane position
            textBoxItemBenchAzimuth.Text = string.Format("{0:0}", BenchBottom.Azimuth) + " º";
        }

        #endregion model Bench
        #region MULTI-IMPORT

        /// <summary>
        /// Button Import Layer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemImportLayer_Click(object sender, EventArgs e)
        {
            try
            {
                // The same import form as the terrain button is opened, with true as an extra
                // argument; any exception while creating or showing it is discarded.
                Controles.Import.ImportTerrainInformation frm = new Controles.Import.ImportTerrainInformation(this, true);
                frm.ShowDialog(this);
            }
            catch { }
        }

        /// <summary>
        /// Button import Terrain, Opens the Import Terrain Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemImportTerrain_Click(object sender, EventArgs e)
        {
            // This call has no try block, so an exception from the form reaches the caller.
            Controles.Import.ImportTerrainInformation frm = new Controles.Import.ImportTerrainInformation(this);
            frm.ShowDialog(this);
        }

        #endregion

        #region models 1-5

        /// <summary>
        /// Builds the first preset from fixed values: start point at the origin, model 1, azimuth
        /// -90, Height 100, Width and widtchToe 20. True is passed on to
        /// startTriangulationUsingDefault.
        /// </summary>
        private void buttonItemModel1_Click(object sender, EventArgs e)
        {
            try
            {
                Controles.Import.DefaultTerrainProperties defaultTerrainProperties = new Controles.Import.DefaultTerrainProperties
                {
                    startPoint = new List<double> { 0, 0, 0 },
                    model = 1,
                    altitud = 10,
                    Angle = 5,
                    azimuth = -90,
                    Height = 100,
                    widtchToe = 20,
                    Width = 20
                };

                Controles.Import.DefaultTerrain.startTriangulationUsingDefault(this, defaultTerrainProperties, true);

                // tryUpdateToServer runs only if triangulation returns without throwing; an
                // exception from either call goes to receiveNewError along with the current method
                // and Usuario.
                Class.Error_Class.ErrorManagement em = new Class.Error_Class.ErrorManagement();
                em.tryUpdateToServer();
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex, Usuario);
            }
        }

        /// <summary>
        /// Same flow as model 1, with model 2, azimuth 0, Height 50, Width 50 and widtchToe 30.
        /// </summary>
        private void buttonItemModel2_Click(object sender, EventArgs e)
        {
            try
            {
                Controles.Import.DefaultTerrainProperties defaultTerrainProperties = new Controles.Import.DefaultTerrainProperties
                {
                    startPoint = new List<double> { 0, 0, 0 },
                    model = 2,
                    altitud = 10,
                    Angle = 5,
                    azimuth = 0,
                    Height = 50,
                    widtchToe = 30,
                    Width = 50
                };

                Controles.Import.DefaultTerrain.startTriangulationUsingDefault(this, defaultTerrainProperties, true);

                Class.Error_Class.ErrorManagement em = new Class.Error_Class.ErrorManagement();
                em.tryUpdateToServer();
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex, Usuario);
            }
        }

        /// <summary>
        /// Model 3 differs from model 2 by widtchToe 0 and an added benchWidth of 20.
        /// </summary>
        private void buttonItemModel3_Click(object sender, EventArgs e)
        {
            try
            {
                Controles.Import.DefaultTerrainProperties defaultTerrainProperties = new Controles.Import.DefaultTerrainProperties
                {
                    startPoint = new List<double> { 0, 0, 0 },
                    model = 3,
                    altitud = 10,
                    Angle = 5,
                    azimuth = 0,
                    Height = 50,
                    widtchToe = 0,
                    Width = 50,
                    benchWidth = 20
                };

                Controles.Import.DefaultTerrain.startTriangulationUsingDefault(this, defaultTerrainProperties, true);

                Class.Error_Class.ErrorManagement em = new Class.Error_Class.ErrorManagement();
                em.tryUpdateToServer();
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex, Usuario);
            }
        }

        /// <summary>
        /// Model 4 matches model 3 except that Width is doubled to 100.
        /// </summary>
        private void buttonItemModel4_Click(object sender, EventArgs e)
        {
            try
            {
                Controles.Import.DefaultTerrainProperties defaultTerrainProperties = new Controles.Import.DefaultTerrainProperties
                {
                    startPoint = new List<double> { 0, 0, 0 },
                    model = 4,
                    altitud = 10,
                    Angle = 5,
                    azimuth = 0,
                    Height = 50,
                    widtchToe = 0,
                    Width = 100,
                    benchWidth = 20
                };


                Controles.Import.DefaultTerrain.startTriangulationUsingDefault(this, defaultTerrainProperties, true);

                Class.Error_Class.ErrorManagement em = new Class.Error_Class.ErrorManagement();
                em.tryUpdateToServer();
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex, Usuario);
            }
        }

        private void buttonItemModel5_Click(object sender, EventArgs e)
        {
            try
            {
                // Model 5 is the only preset here that sets altitud2, Angle2 and Width2, each
                // equal to its first counterpart.
                Controles.Import.DefaultTerrainProperties defaultTerrainProperties = new Controles.Import.DefaultTerrainProperties
                {
                    startPoint = new List<double> { 0, 0, 0 },
                    model = 5,
                    altitud = 10,
                    altitud2 = 10,
                    Angle = 5,
                    Angle2 = 5,
                    azimuth = -90,
                    Height = 50,
                    widtchToe = 10,
                    Width = 10,
                    Width2 = 10,
                    benchWidth = 20
                };

                Controles.Import.DefaultTerrain.startTriangulationUsingDefault(this, defaultTerrainProperties, true);

                Class.Error_Class.ErrorManagement em = new Class.Error_Class.ErrorManagement();
                em.tryUpdateToServer();
            }
            catch (Exception ex)
            {
                Class.Error_Class.ErrorManagement.receiveNewError(System.Reflection.MethodInfo.GetCurrentMethod(), ex, Usuario);
            }
        }

        #endregion

        #region AUTOMATIONS
        /// <summary>
        /// Button Automations opens the DefaultTerrainOptions form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItem16_Click(object sender, EventArgs e)
        {
            // The form receives this Main instance and is shown modally, so the handler returns
            // only after the form closes.
            Controles.DefaultTerrainOptions frm = new Controles.DefaultTerrainOptions(this);
            frm.ShowDialog(this);
        }

        #endregion AUTOMATIONS

        #region import laser

        /// <summary>
        /// Button Import Laser Opens the ImportTerrainLaser From
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemImportLaser_Click(object sender, EventArgs e)
        {
            // Laser import also runs modally with this form as owner, and has no exception
            // handling.
            Controles.Import.ImportTerrainLaser frm = new Controles.Import.ImportTerrainLaser(this);
            frm.ShowDialog(this);
        }

        #region Outlayers
        private void buttonItemOutlayers_Click(object sender, EventArgs e)
        {
        }

        #endregion Outlayers

        #endregion

        #region cut/Expand terrain

        /// <summary>
        /// Cutting terrain, once we applied a cut we disable previous cuts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemCutTerrain_Click(object sender, EventArgs e)
        {
            // Only the button state is updated here, through enableDesableButtons; no terrain data
            // is touched in this handler.
            DevComponents.DotNetBar.ButtonItem btnItm = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(btnItm);
        }

        /// <summary>
        /// Apply new expansion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonItemApplyExpansionTerrain_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception from ApplyNewPoints is caught and dropped, so a failed expansion
                // shows no message.
                ExpandTerrain1.ApplyNewPoints();
            }
            catch { }
        }

        #endregion

        #region Model Bench

        /// <summary>
        /// Refreshes all three text boxes from BenchBottom when the popup opens. Example: Level 5
        /// with initial z 100 in metric gives "105.00 m"; in feet, the same 105 is multiplied by
        /// meter2feet before formatting.
        /// </summary>
        private void buttonItemBenchBottom_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            //209 - added m or ft acording to the configuration
            textBoxItemBenchLevel.Text = string.Format("{0:0.00}", (BenchBottom.Level + Configuration.getInitialCoordinates()[2]) * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
            textBoxItemBenchInclination.Text = string.Format("{0:0}", BenchBottom.Inclination) + " º";
            textBoxItemBenchAzimuth.Text = string.Format("{0:0}", BenchBottom.Azimuth) + " º";
        }

        /// <summary>
        /// Stores the formatted text in BenchLevel for LostFocus or Enter to restore, then strips
        /// the active unit suffix so only the number is edited; the selection length is set to the
        /// length of the remaining text.
        /// </summary>
        private void textBoxItemBenchLevel_MouseDown(object sender, MouseEventArgs e)
        {
            //209 - added m or ft acording to the configuration
            BenchLevel = textBoxItemBenchLevel.Text;
            textBoxItemBenchLevel.Text = textBoxItemBenchLevel.Text.Replace(getConfiguration().IsMetric ? " m":" ft", "");
            textBoxItemBenchLevel.SelectionLength = textBoxItemBenchLevel.Text.Length;

        }
        /// <summary>
        /// Commits a typed level when focus leaves. Example in metric with initial z 100: typing
        /// 105 stores Level 5 and redisplays "105.00 m", while typing 200000 fails the ±100000
        /// check and restores the text saved in MouseDown.
        /// </summary>
        private void textBoxItemBenchLevel_LostFocus(object sender, EventArgs e)
        {
            //209 - added m or ft acording to the configuration
            double numeroConvertido;

            // TryParse only decides whether the text is accepted; the value actually used comes
            // from DotComaSelection on the same stripped text.
            if (double.TryParse(textBoxItemBenchLevel.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""), out numeroConvertido))
            {
                numeroConvertido = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemBenchLevel.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""));
                // The limit applies to the displayed value, in metres or feet, before conversion.
                if (numeroConvertido > 100000 || numeroConvertido < -100000)
                {
                    textBoxItemBenchLevel.Text = BenchLevel;
                    return;
                }
                // This inverts the display formula: divide by meter2feet in imperial mode, then
                // subtract the initial z to get the relative Level.
                BenchBottom.Level = numeroConvertido / (getConfiguration().IsMetric ? 1 : meter2feet) - Configuration.getInitialCoordinates()[2];
                BenchBottom.mountBench();
                textBoxItemBenchLevel.Text = string.Format("{0:0.00}", (BenchBottom.Level + Configuration.getInitialCoordinates()[2]) * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
            }
            else
            {
                // Text that does not parse, such as an empty box, restores the last formatted
                // value.
                textBoxItemBenchLevel.Text = BenchLevel;
            }
        }
        private void textBoxItemBenchInclination_MouseDown(object sender, MouseEventArgs e)
        {
            // Inclination follows the level pattern without units: the degree suffix is removed
            // when editing starts and added back on commit.
            BenchInclination = textBoxItemBenchInclination.Text;
            textBoxItemBenchInclination.Text = textBoxItemBenchInclination.Text.Replace(" º", "");
            textBoxItemBenchInclination.SelectionLength = textBoxItemBenchInclination.Text.Length;
        }
        private void textBoxItemBenchInclination_LostFocus(object sender, EventArgs e)
        {
            double numeroConvertido;
            if (double.TryParse(textBoxItemBenchInclination.Text.Replace(" º", ""), out numeroConvertido))
            {
                numeroConvertido = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemBenchInclination.Text.Replace(" º", ""));
                // Typed inclination outside -45..45 is rejected; for example, 50 restores the
                // saved text and leaves BenchBottom unchanged.
                if (numeroConvertido > 45 || numeroConvertido < -45)
                {
                    textBoxItemBenchInclination.Text = BenchInclination;
                    return;
                }
                BenchBottom.Inclination = numeroConvertido;
                BenchBottom.mountBench();
                // {0:0} rounds only for display; a typed 12.6 is stored unrounded and shown as 13.
                textBoxItemBenchInclination.Text = string.Format("{0:0}", BenchBottom.Inclination) + " º";
            }
            else
            {
                textBoxItemBenchInclination.Text = BenchInclination;
            }
        }

        private void textBoxItemBenchAzimuth_MouseDown(object sender, MouseEventArgs e)
        {
            // The saved text is what LostFocus and KeyDown fall back to; if MouseDown never ran,
            // BenchAzimuth keeps whatever value it held before.
            BenchAzimuth = textBoxItemBenchAzimuth.Text;
            textBoxItemBenchAzimuth.Text = textBoxItemBenchAzimuth.Text.Replace(" º", "");
            textBoxItemBenchAzimuth.SelectionLength = textBoxItemBenchAzimuth.Text.Length;

        }
        private void textBoxItemBenchAzimuth_LostFocus(object sender, EventArgs e)
        {
            double numeroConvertido;

            if (double.TryParse(textBoxItemBenchAzimuth.Text.Replace(" º", ""), out numeroConvertido))
            {
                numeroConvertido = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemBenchAzimuth.Text.Replace(" º", ""));
                // The accepted azimuth range is -360..360 inclusive; for example, -360 and 360
                // pass while 361 is restored.
                if (numeroConvertido > 360 || numeroConvertido < -360)
                {
                    textBoxItemBenchAzimuth.Text = BenchAzimuth;
                    return;
                }
                BenchBottom.Azimuth = numeroConvertido;
                BenchBottom.mountBench();
                textBoxItemBenchAzimuth.Text = string.Format("{0:0}", BenchBottom.Azimuth) + " º";
            }
            else
            {
                textBoxItemBenchAzimuth.Text = BenchAzimuth;
            }
        }

        private void textBoxItemBenchAzimuth_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the value the same way as losing focus; other keys leave the text
            // untouched.
            if (e.KeyValue == 13) //INTRO
            {
                double numeroConvertido;

                if (double.TryParse(textBoxItemBenchAzimuth.Text.Replace(" º", ""), out numeroConvertido))
                {
                    numeroConvertido = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemBenchAzimuth.Text.Replace(" º", ""));
                    if (numeroConvertido > 360 || numeroConvertido < -360)
                    {
                        textBoxItemBenchAzimuth.Text = BenchAzimuth;
                        return;
                    }
                    BenchBottom.Azimuth = numeroConvertido;
                    BenchBottom.mountBench();
                    textBoxItemBenchAzimuth.Text = string.Format("{0:0}", BenchBottom.Azimuth) + " º";
                }
                else
                {
                    textBoxItemBenchAzimuth.Text = BenchAzimuth;
                }
            }
        }

        /// <summary>
        /// Same commit steps as textBoxItemBenchLevel_LostFocus, triggered by Enter instead of
        /// focus loss; both handlers must change together to keep the unit conversion consistent.
        /// </summary>
        private void textBoxItemBenchLevel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13) //INTRO
            {
                double numeroConvertido;

                if (double.TryParse(textBoxItemBenchLevel.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""), out numeroConvertido))
                {
                    numeroConvertido = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemBenchLevel.Text.Replace(getConfiguration().IsMetric ? " m" : " ft", ""));
                    if (numeroConvertido > 100000 || numeroConvertido < -100000)
                    {
                        textBoxItemBenchLevel.Text = BenchLevel;
                        return;
                    }
                    BenchBottom.Level = numeroConvertido / (getConfiguration().IsMetric ? 1 : meter2feet) - Configuration.getInitialCoordinates()[2];
                    BenchBottom.mountBench();
                    textBoxItemBenchLevel.Text = string.Format("{0:0.00}", (BenchBottom.Level + Configuration.getInitialCoordinates()[2]) * (getConfiguration().IsMetric ? 1 : meter2feet)) + (getConfiguration().IsMetric ? " m" : " ft");
                }
                else
                {
                    textBoxItemBenchLevel.Text = BenchLevel;
                }
            }
        }

        /// <summary>
        /// Enter commits inclination with the same ±45 rule as the LostFocus handler.
        /// </summary>
        private void textBoxItemBenchInclination_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13)
            {
                double numeroConvertido;

                if (double.TryParse(textBoxItemBenchInclination.Text.Replace(" º", ""), out numeroConvertido))
                {
                    numeroConvertido = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemBenchInclination.Text.Replace(" º", ""));
                    if (numeroConvertido > 45 || numeroConvertido < -45)
                    {
                        textBoxItemBenchInclination.Text = BenchInclination;
                        return;
                    }
                    BenchBottom.Inclination = numeroConvertido;
                    BenchBottom.mountBench();
                    textBoxItemBenchInclination.Text = string.Format("{0:0}", BenchBottom.Inclination) + " º";
                }
                else
                {
                    textBoxItemBenchInclination.Text = BenchInclination;
                }
            }
        }

        #endregion

        #region Borehole Lines
        private void buttonItemLines_Click(object sender, EventArgs e)
        {
            // Any exception in this handler is caught and ignored, so failures show no message.
            try
            {
                List<Microsoft.Xna.Framework.Vector3> polygon = new List<Microsoft.Xna.Framework.Vector3>();
                // The polygon vertices are the sphere positions of the arrows the user has placed,
                // in ArrowList order.
                polygon.AddRange(getTerrain().ArrowList.Select(x => x.sphere.Position).ToList());

                // One or two arrows cannot form a polygon, so the handler resets the progress bar
                // and stops; zero arrows is handled below as selecting every borehole.
                if (polygon.Count < 3 && polygon.Count > 0) // Si existen 1 o 2 puntos
                {
                    getProgressBarItem().Value = 0;
                    DevComponents.DotNetBar.ToastNotification.Show(this, "You need to choose at least 3 points...");
                    return;
                }


                List<Class.Elements_Class.Borehole.Borehole> bothList = new List<Class.Elements_Class.Borehole.Borehole>();
                string message1 = "";
                string message2 = "";

                // With no arrows, bothList is BoreholesList itself, so every borehole loses its
                // line data.
                if (polygon.Count == 0)
                {
                    message1 = "Delete all rows?";
                    bothList = getTerrain().BoreholesList;
                    message2 = "You don't have boreholes...";
                }
                else
                {
                    message1 = "Delete the row information of the boreholes inside the polygon?";
                    // With three or more arrows, only boreholes whose position passes
                    // VerifyIfPointIsInsidePolygon are kept.
                    bothList = getTerrain().BoreholesList.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(polygon, x.Position)).ToList();
                    message2 = "You don't have boreholes inside the selection...";
                }



                // The question is asked before checking whether any borehole matched, so the user
                // may confirm and then see message2.
                if (System.Windows.Forms.MessageBox.Show(message1, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }

                // The toast does not return; the undo snapshot and updateAll below still run with
                // an empty list.
                if (bothList.Count == 0)
                {
                    DevComponents.DotNetBar.ToastNotification.Show(this, message2);
                }

                UndoRedoClass.save(); //Undo/Redo menu

                foreach (var item in bothList)
                {
                    // A LineNumber of 0 and a null SelectedLineSphere together clear the row
                    // assignment of each selected borehole.
                    item.LineNumber = 0;
                    item.SelectedLineSphere = null;
                }

                // updateAll is called once after the loop rather than once per borehole, so the
                // lines refresh from the final state.
                Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(this);
            }
            catch (Exception)
            {

            }

        }
        #endregion
    }
}
