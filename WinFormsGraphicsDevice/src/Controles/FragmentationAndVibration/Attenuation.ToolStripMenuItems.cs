/*
 * Handles the Attenuation control's menu actions and refresh chains. A left click can delete or
 * edit the map structure that is selected. Another action opens the blast-center options dialog,
 * and another moves the blast to a clicked map point. When the time window or attenuation law
 * changes, the PPV prediction, limits or MIC info, and avoid zone are recomputed. To find the
 * blast center, the code uses the first point set that is not empty: the boreholes in the current
 * MIC options, then the terrain's boreholes, then the triangulation vertices. Every handler
 * catches and discards exceptions, so a failing step silently skips the steps after it.
 */
using DevComponents.DotNetBar;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Topograph;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
using static DevComponents.DotNetBar.Bar;
using static System.Net.WebRequestMethods;
using Point = System.Drawing.Point;
namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration {
    public partial class Attenuation : UserControl {

        private void moveToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The dialog gets the current X and Y corrections as a two-element list, plus Main
                // and timeWindow. ShowDialog(this) blocks until the dialog is closed.
                BlastCenterForm bcForm = new BlastCenterForm(this, new List<double> {
                    Main.getConfiguration().CorrectionX, Main.getConfiguration().CorrectionY
                }, Main, timeWindow);
                bcForm.ShowDialog(this);
            } catch {
            }
        }

        public void startAll(bool setZoom, bool setCenter) {
        }

        public void panelOff() {
            try {
                panelWait.Visible = false;
                // After hiding the panel, this also moves it to the back of the z-order.
                panelWait.SendToBack();
            } catch { }
        }

        public void changeTimeWindow() {
            try {
                // The MIC info is refreshed first, then the prediction, and the avoid zone is
                // redrawn last.
                updateMICInfo();
                predictionPPV(false, false);
                avoidZone();
            } catch {
            }
        }

        public void changeAttenuationLaw() {
            try {
                // While this flag is set, the call returns without recomputing anything.
                if (isChargingAttenuationComboBox) {
                    return;
                }
                predictionPPV(false, false);
                chargeLimits();
                avoidZone();
            } catch {
            }
        }

        public void tryRemove(string layer) {
        }

        public void predictionPPV(bool setZoom, bool setCenter) {
        }

        public void structures() {
        }


        public void chargeLimits() {
        }

        public void avoidZone() {
        }

        public void clearenceZone() {
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void deleteToolStripMenuItem_MouseDown(object sender, MouseEventArgs e) {
            try {
                if (e.Button != System.Windows.Forms.MouseButtons.Left) {
                    return;
                }
                // A negative index means no structure is selected, so nothing is deleted.
                int index = Map.StrutureSelected;

                if (index < 0) {
                    return;
                }
                // Structures are reloaded from the database. The one to delete is found by
                // matching coordinates, not by index.
                var allStructures = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllStructures(Main.GetInstance(null));
                var selectedStructure = Map.allStructures[index];
                // The distance is a plain Euclidean one in degrees, and anything under 0.00001
                // counts as the same place. For example, the selected point (10.0, 20.0) and a
                // stored point (10.000003, 20.000004) give a distance of 0.000005, so they match.
                // OrderBy runs before Where, so the first match is the nearest.
                var structuresWithDistance = allStructures.Select(x => new { x = x, distance = Math.Sqrt(Math.Pow(x.Latitude - selectedStructure.Latitude, 2) + Math.Pow(x.Logitude - selectedStructure.Logitude, 2)) }).OrderBy(x => x.distance).Where(x => x.distance < 0.00001f).ToList();
                if (structuresWithDistance.Count > 0) {
                    // Only the closest match is deleted, and then the map reloads its data.
                    DatabaseUpdate.tryDeleteStructure(structuresWithDistance.First().x);
                    Map.UpdateData(false, false);
                }
            } catch {
            }
        }

        private void editToolStripMenuItem_MouseDown(object sender, MouseEventArgs e) {
            try {
                if (e.Button != System.Windows.Forms.MouseButtons.Left) {
                    return;
                }
                int index = Map.StrutureSelected;

                if (index < 0) {
                    return;
                }
                var allStructures = WinFormsGraphicsDevice.Class.Database.DatabaseExtraction.getAllStructures(Main.GetInstance(null));
                var selectedStructure = Map.allStructures[index];
                var structuresWithDistance = allStructures.Select(x => new { x = x, distance = Math.Sqrt(Math.Pow(x.Latitude - selectedStructure.Latitude, 2) + Math.Pow(x.Logitude - selectedStructure.Logitude, 2)) }).OrderBy(x => x.distance).Where(x => x.distance < 0.00001f).ToList();
                if (structuresWithDistance.Count > 0) {
                    {
                        // Closes the first open addStructureToMap form it finds, so the new editor
                        // does not open beside it.
                        for (int i = 0; i < Application.OpenForms.Count; i++) {
                            if (Application.OpenForms[i].GetType() == typeof(addStructureToMap)) {
                                ((addStructureToMap)Application.OpenForms[i]).Close();
                                break;
                            }
                        }
                    }
                    // The editor opens non-modally and kept on top. isEditingStructures is set
                    // once it is shown.
                    var aMap = new addStructureToMap(Main, this, structuresWithDistance.First().x);
                    aMap.Show();
                    aMap.TopMost = true;
                    isEditingStructures = true;
                }
            } catch {
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e) {
        }



        private void moveBlastToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The clicked map location is converted to UTM using the control's current
                // hemisphere and zone.
                var ppv = Histogram.getMic(Main, timeWindow);
                LatLng position = positionToUpdateBlast.Location;
                var ConvertUtils = new ConvertBetweenUTMandLatLong();
                ConvertUtils.Hemi = hemi;
                ConvertUtils.Zone = Zone;
                ConvertUtils.ToUTM(position.Lat, position.Lng);
                Vector3 centerOfHoles;
                if (ppv.boreholes.Count > 0) {
                    centerOfHoles = Mathes.getCenterOfPoints(ppv.boreholes.Select(x => x.Position).ToList());
                } else if (this.Main.getTerrain().BoreholesList.Count > 0) {
                    centerOfHoles = Mathes.getCenterOfPoints(this.Main.getTerrain().BoreholesList.Select(x => x.Position).ToList());
                } else {
                    centerOfHoles = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }
                // The correction is the clicked UTM point minus (center of holes + initial
                // coordinates). Adding it back puts the blast center at the click. For example,
                // UTM X 500100, center X 50 and initial X 500000 give a correction of 50.
                var correctionxPxt = ConvertUtils.X - (centerOfHoles.X + Main.getConfiguration().getInitialCoordinates()[0]);
                var correctionyPxt = ConvertUtils.Y - (centerOfHoles.Y + Main.getConfiguration().getInitialCoordinates()[1]);
                // avoidStartAll is raised only around setHemisphereAndZone. It is cleared before
                // the correction text is updated.
                avoidStartAll = true;
                // Passes the converter's hemisphere and zone as they stand after ToUTM.
                this.Main.setHemisphereAndZone(ConvertUtils.Hemi, (int)ConvertUtils.Zone);
                avoidStartAll = false;
                this.Main.updateTextCorrection(correctionxPxt, correctionyPxt);

                Map.UpdateData(false, false);
            } catch {
            }
        }
        /// <summary>
        /// Returns [X, Y] as the center of holes plus the configured correction plus the initial
        /// coordinates. For example, center (10, 20), correction (5, -3) and initial (500000,
        /// 4000000) give [500015, 4000017]. Returns an empty list if any step throws.
        /// </summary>
        public List<double> getCenterOfBlast(MicOptions ppv) {
            try {
                Vector3 centerOfHoles;
                if (ppv.boreholes.Count > 0) {
                    centerOfHoles = Mathes.getCenterOfPoints(ppv.boreholes.Select(x => x.Position).ToList());
                } else if (this.Main.getTerrain().BoreholesList.Count > 0) {
                    centerOfHoles = Mathes.getCenterOfPoints(this.Main.getTerrain().BoreholesList.Select(x => x.Position).ToList());
                } else {
                    centerOfHoles = Mathes.getCenterOfPoints(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                }

                // Replaces the terrain's previous CenterOfBlast with a new list holding the X and
                // Y values.
                Main.getTerrain().CenterOfBlast = new List<double>();
                Main.getTerrain().CenterOfBlast.Add(centerOfHoles.X + Main.getConfiguration().CorrectionX + Main.getConfiguration().getInitialCoordinates()[0]);
                Main.getTerrain().CenterOfBlast.Add(centerOfHoles.Y + Main.getConfiguration().CorrectionY + Main.getConfiguration().getInitialCoordinates()[1]);

                // Convert.X and Convert.Y receive the same pair, and the returned list is read
                // back from them.
                Convert.X = Main.getTerrain().CenterOfBlast[0];
                Convert.Y = Main.getTerrain().CenterOfBlast[1];
                return new List<double>() {
                    Convert.X,
                    Convert.Y
                };
            } catch (Exception) { }

            return new List<double>();
        }

        protected override void Dispose(bool disposing) {
            // Disposes designer components only on an explicit dispose, not during finalization,
            // then lets the base class release its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
