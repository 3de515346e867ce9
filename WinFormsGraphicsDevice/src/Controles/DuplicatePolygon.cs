/*
 * Lets the user click a terrain zone on screen and builds a copy of its outline shifted sideways
 * by a chosen distance; Apply adds that copy to the terrain as a new zone. Opening the form sets
 * the terrain status to DuplicatePolygon, and closing it sets it back to FreeCam and clears Zone.
 * selectPolygon sets Zone, and calculate rebuilds Points from it each time the selection, the
 * offset or Reverse changes. buttonOk_Click then places each point of Points on the terrain before
 * creating the zone.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Controles {
    public partial class DuplicatePolygon : Form {

        private Main Main;
        /// <summary>
        /// The zone being duplicated; null when nothing is selected.
        /// </summary>
        public GeometricalZone Zone;

        /// <summary>
        /// Offset outline shown as the preview and read by Apply; it refers to Zone's own list
        /// until calculate replaces it.
        /// </summary>
        public List<Vector3> Points = new List<Vector3>();

        /// <summary>
        /// Divides the entered value to get metres: 1 when metric, 3.281 for feet, so 10 ft becomes
        /// about 3.05.
        /// </summary>
        private double factor = 1;


        public DuplicatePolygon(Main Main) {
            this.Main = Main;
            InitializeComponent();

            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.DuplicatePolygon);

        }

        private void DuplicatePolygon_Load(object sender, EventArgs e) {
            try {
                if (!this.Main.getConfiguration().IsMetric) {
                    factor = 3.281;
                    label1.Text = "Offset (ft):";
                }
            } catch (Exception) {

            }
        }



        public void selectPolygon(Point e) {
            try {

                // With no zones there is nothing to hit, and calculate is skipped.
                if (Main.getTerrain().GeometricalZone.Count == 0) {
                    return;
                }
                List<GeometricalZone> ListZone = new List<GeometricalZone>();
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++) {
                    GeometricalZone z = Main.getTerrain().GeometricalZone[i];

                    List<Vector3> zoneM = z.points;



                    if (zoneM.Count > 0) {
                        // Each vertex is projected to the screen and only those with projected Z
                        // below 1 are kept, so a zone with fewer than three such vertices cannot
                        // be clicked.
                        zoneM = zoneM.Select(x => Main.getXNA().getProjectedPointFromRealToScreen(x)).ToList();

                        zoneM = zoneM.Where(x => x.Z < 1).ToList();
                        if (zoneM.Count > 2) {
                            // The click is tested against the convex hull of the projected
                            // vertices, so a click inside a concave notch of a zone still selects
                            // it.
                            zoneM = ConvexHull.getPoly(zoneM);

                            if (Mathes.VerifyIfPointIsInsidePolygon(zoneM, new Vector3(e.X, e.Y, 0))) {
                                ListZone.Add(z);
                            }

                        }
                    }
                }

                // A single hit toggles the selection, so clicking the selected zone again clears
                // Zone. Overlapping hits open SelectZone with this form so one can be chosen, and
                // no hit returns without touching the preview.
                if (ListZone.Count == 1) {
                    if (Zone == ListZone[0]) {
                        Zone = null;
                    } else {
                        Zone = ListZone[0];
                    }

                } else if (ListZone.Count > 1) {

                    SelectZone sZone = new SelectZone(ListZone, this);
                    sZone.ShowDialog();


                } else {
                    return;
                }

            } catch {

            }

            calculate();

        }

        private void buttonClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void doubleInput1_ValueChanged(object sender, EventArgs e) {
            calculate();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e) {
            calculate();
        }

        private void DuplicatePolygon_FormClosed(object sender, FormClosedEventArgs e) {
            this.Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
            Zone = null;
        }

        private void calculate() {
            try {
                if (Zone == null) {
                    Points = new List<Vector3>();
                } else {
                    Points = Zone.points;
                }

                // With fewer than three points no outline is built, and Points is left empty or as
                // the zone's own list.
                if (Zone == null || Points.Count < 3) {
                    return;
                }

                List<Vector3> Points2 = new List<Vector3>();

                Vector3 FirstPoint = new Vector3(Points[0].X, Points[0].Y, Points[0].Z);
                Vector3 SecondPoint = new Vector3(Points[1].X, Points[1].Y, Points[1].Z);

                Vector3 Dir = SecondPoint - FirstPoint;

                // Z is dropped before normalising so that an edge's slope does not shorten the
                // horizontal shift.
                Dir = new Vector3(Dir.X, Dir.Y, 0);
                Dir.Normalize();

                Dir = Mathes.RotationXYbyAnyDegrees(Dir, Vector3.Zero, 90);

                if (checkBox1.Checked) {
                    Dir = Dir * -1;
                }





                // The entered value is turned into metres, and the same offset is applied to every
                // edge.
                float offset = (float)(doubleInput1.Value / factor);
                FirstPoint += Dir * offset;
                SecondPoint += Dir * offset;
                Mathes.intersectionTwoLines i;
                i = new Mathes.intersectionTwoLines();

                // Each pass shifts the edge from Points[j] to the next point, and the last pass
                // wraps to Points[0]. For a square 0-3, Points2 grows to F, I01, I12, I23 and then
                // P0', where I01 is where shifted edges 0-1 and 1-2 meet.
                for (int j = 1; j < Points.Count; j++) {
                    Vector3 Point1 = new Vector3(Points[j % Points.Count].X, Points[j % Points.Count].Y, Points[j % Points.Count].Z);
                    Vector3 Point2 = new Vector3(Points[(j + 1) % Points.Count].X, Points[(j + 1) % Points.Count].Y, Points[(j + 1) % Points.Count].Z);
                    Vector3 Dir2 = Point2 - Point1;

                    Dir2 = new Vector3(Dir2.X, Dir2.Y, 0);
                    Dir2.Normalize();

                    Dir2 = Mathes.RotationXYbyAnyDegrees(Dir2, Vector3.Zero, 90);

                    if (checkBox1.Checked) {
                        Dir2 = Dir2 * -1;
                    }

                    Point1 += Dir2 * offset;
                    Point2 += Dir2 * offset;

                    i = Mathes.getIntersectionTwoLines2D(FirstPoint, SecondPoint, Point1, Point2);

                    // When the two shifted lines give no intersection, the previous end is
                    // replaced by this edge's end and no corner is added.
                    if (i.isSingular) {
                        if (Points2.Count == 0) {
                            Points2.AddRange(new List<Vector3>() { FirstPoint, Point2 });
                        } else {

                            Points2[Points2.Count - 1] = Point2;
                        }
                    } else {
                        if (Points2.Count == 0) {
                            Points2.AddRange(new List<Vector3>() { FirstPoint, i.intersection, Point2 });
                        } else {
                            Points2[Points2.Count - 1] = i.intersection;
                            Points2.AddRange(new List<Vector3>() { Point2 });
                        }
                    }

                    // The shifted edge just handled becomes the previous edge for the next pass.
                    FirstPoint = Point1;
                    SecondPoint = Point2;
                }


                // Meets the first shifted edge with the closing one and writes the corner to both
                // ends, so the outline is closed with its first point repeated; n corners give n+1
                // points.
                i = Mathes.getIntersectionTwoLines2D(Points2[0], Points2[1], Points2[Points2.Count - 2], Points2[Points2.Count - 1]);
                if (!i.isSingular) {
                    Points2[0] = i.intersection;
                    Points2[Points2.Count - 1] = i.intersection;
                }

                Points = Points2;
            } catch (Exception) {

            }
        }

        private void buttonOk_Click(object sender, EventArgs e) {

            try {

                List<Vector3> newpoints = new List<Vector3>();
                List<DrawPoint> newDraws = new List<DrawPoint>();

                // Each preview point is projected onto the terrain by FindAltitud. If any point
                // falls off the terrain, the method stops and no zone is created.
                for (int i = 0; i < Points.Count; i++) {
                    Vector3 vector = Points[i];

                    Class.TerrainClass.FindAltitud.boolPlusPosition result1 = FindAltitud.GetXyzPosition(Main, vector);

                    if (result1.founded) {
                        newpoints.Add(result1.position);
                    } else {
                        MessageBox.Show("A point of the new polygon was not foun over the terrain.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    DrawPoint d = new DrawPoint(result1.position, 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0));

                    // An existing terrain point within 0.3 of the position is reused, so
                    // neighbouring zones share that vertex instead of stacking duplicates.
                    if (Main.getTerrain().GeometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, result1.position) <= 0.3f)) {
                        d = Main.getTerrain().GeometricalPoints.First(x => Vector3.Distance(x.sphere.Position, result1.position) <= 0.3f);
                    } else {
                        Main.getTerrain().GeometricalPoints.Add(d);
                    }

                    newDraws.Add(d);
                }

                // An empty Points, for example when nothing is selected, creates no zone.
                if (newpoints.Count == 0) {
                    return;
                }

                GeometricalZone Zone = new GeometricalZone(newpoints, Main, newDraws);
                Main.getTerrain().GeometricalZone.Add(Zone);

            } catch {

            }
        }
    }
}
