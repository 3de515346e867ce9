/*
 * Shows the value of the selected parameter at the point under the mouse on the MWD planes.
 * GetPoint records each mouse position and starts bgw1, which waits until bgw2 is idle and 500 ms
 * have passed since bgw1 started. Fast mouse moves therefore collapse into a single lookup of the
 * latest point. bgw2 casts a ray from the mouse, intersects it with the horizontal plane and the
 * first vertical plane held by PlanesCalculation, and interpolates triangle values at the hit. Its
 * completion handler writes the result into main's info label, and the workers share state through
 * mousePointBackup, mousePoint and propertyTuple.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.Garvobex;
using WinFormsGraphicsDevice.MWD_api.Model;
using static WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.MWD_api.Utils
{
    public class CalculateValuesInPlanes
    {

        /// <summary>
        /// The point bgw2 works on. It is set only in Bgw1_RunWorkerCompleted, so GetPoint calls
        /// during a lookup don't change it mid-calculation.
        /// </summary>
        private Point mousePoint;

        /// <summary>
        /// The latest point from GetPoint. It is overwritten on every call, so only the newest
        /// point survives the wait.
        /// </summary>
        private Point mousePointBackup;
        /// <summary>
        /// The lookup result: Item1 tells whether a value was found and Item2 holds it. Bgw2_DoWork
        /// writes it and Bgw2_RunWorkerCompleted reads it.
        /// </summary>
        private System.Tuple<bool, double> propertyTuple = new System.Tuple<bool, double>(false, 0);
        /// <summary>
        /// The moment bgw1 was last started; Bgw1_DoWork measures its 500 ms wait from here.
        /// </summary>
        private System.DateTime timeNow = System.DateTime.Now;
        private BackgroundWorker bgw1;
        private BackgroundWorker bgw2;
        private Main main;
        private PlanesCalculation PlaneCalculation;
        private XNAControl xna;
        private Viewport vp;
        public void GetPoint(Point e)
        {
            // The first call creates both workers and caches main, its PlanesCalculation, the XNA
            // control and the device Viewport. Later calls reuse these, and the Viewport is read
            // only here.
            if (bgw1 == null || bgw2 == null)
            {
                bgw1 = new BackgroundWorker();
                bgw2 = new BackgroundWorker();

                bgw1.RunWorkerCompleted += Bgw1_RunWorkerCompleted;
                bgw1.DoWork += Bgw1_DoWork;

                bgw2.RunWorkerCompleted += Bgw2_RunWorkerCompleted;
                bgw2.DoWork += Bgw2_DoWork;

                main = Main.GetInstance(null);
                PlaneCalculation = main.PlanesCalculation;
                xna = main.getXNA();
                vp = xna.getDevice().Viewport;
            }


            mousePointBackup = e;

            // While bgw1 is already waiting, a new point only replaces mousePointBackup, and the
            // running wait picks it up. Otherwise the 500 ms window restarts now and the busy
            // indicator is switched on.
            if (!bgw1.IsBusy)
            {
                timeNow = System.DateTime.Now;

                main.SetCircularToeBar(true);
                bgw1.RunWorkerAsync();
            }
        }
        private void Bgw2_DoWork(object sender, DoWorkEventArgs e)
        {
            // Cleared first, so a lookup that returns early or misses reports no value.
            propertyTuple = new System.Tuple<bool, double>(false, 0);

            // Unprojecting the mouse position at depth 0 and depth 1 gives points on the near and
            // far clip planes; the line through them is the mouse ray in world space.
            Vector3 nearVector = vp.Unproject(new Vector3(mousePoint.X, mousePoint.Y, 0), xna.getProjectionMatrix(), xna.getViewMatrix(), xna.getWorldMatrix());
            Vector3 farVector = vp.Unproject(new Vector3(mousePoint.X, mousePoint.Y, 1), xna.getProjectionMatrix(), xna.getViewMatrix(), xna.getWorldMatrix());

            Vector3 resultPoint = new Vector3();



            // Without data for the current parameter and keyPlane the method stops here, which
            // also skips the vertical plane below.
            if (!PlaneCalculation.planesPropertiesInformationHorizontal.ContainsKey(PlaneCalculation.parameter) || !PlaneCalculation.planesPropertiesInformationHorizontal[PlaneCalculation.parameter].ContainsKey(main.MWDView.keyPlane))
            {
                return;
            }
            if (main.MWDView.visibleHorizontal)
            {
                //Horizontal
                var planesPropertiesInformationPlane = PlaneCalculation.planesPropertiesInformationHorizontal[PlaneCalculation.parameter][main.MWDView.keyPlane];

                // Only the first triangle (indices Item2[0] to Item2[2]) fixes the plane the ray
                // is cut with. PlaneCalculation.getPropertie then receives all four lists of the
                // plane entry.
                Vector3 p1 = planesPropertiesInformationPlane.Item1[planesPropertiesInformationPlane.Item2[0]];
                Vector3 p2 = planesPropertiesInformationPlane.Item1[planesPropertiesInformationPlane.Item2[1]];
                Vector3 p3 = planesPropertiesInformationPlane.Item1[planesPropertiesInformationPlane.Item2[2]];
                List<Vector3> trianglePointsList = new List<Vector3>() { p1, p2, p3 };
                List<Vector3> linePointsList = new List<Vector3>() { nearVector, farVector };

                resultPoint = projectionLineInPlane(trianglePointsList, linePointsList);

                // Projecting the hit back gives its depth; a Z above 1 lies past the far clip
                // plane, so no value is read there.
                if (vp.Project(resultPoint, xna.getProjectionMatrix(), xna.getViewMatrix(), xna.getWorldMatrix()).Z <= 1)
                {
                    propertyTuple = PlaneCalculation.getPropertie(resultPoint, planesPropertiesInformationPlane.Item1, planesPropertiesInformationPlane.Item2, planesPropertiesInformationPlane.Item3, planesPropertiesInformationPlane.Item4);

                }

            }


            if (main.MWDView.visibleVertical1 && PlaneCalculation.planesPropertiesInformationVertical1.ContainsKey(PlaneCalculation.parameter))
            {

                // A missing keyVertical1 ends the lookup and keeps any horizontal result already
                // in propertyTuple.
                if (!PlaneCalculation.planesPropertiesInformationVertical1[PlaneCalculation.parameter].ContainsKey(PlaneCalculation.keyVertical1))
                {
                    return;
                }
                //Vertical1
                var planesPropertiesInformationPlane = PlaneCalculation.planesPropertiesInformationVertical1[PlaneCalculation.parameter][PlaneCalculation.keyVertical1];

                List<Vector3> aplaneP0 = planesPropertiesInformationPlane.Item1;
                List<int> aplaneTringles = planesPropertiesInformationPlane.Item2;
                List<double> aplaneTripletesPropertie = planesPropertiesInformationPlane.Item3;
                // Builds a basis for the vertical plane. X runs along the edge from vertex 0 to
                // vertex 2 of the first triangle, Y is the world up axis UnitZ, and Z = X × Y is
                // perpendicular to both, so for a vertical plane Z is the plane normal.
                Vector3 p01 = aplaneP0[aplaneTringles[0]];
                Vector3 p02 = aplaneP0[aplaneTringles[2]];
                Vector3 newBaseX = p02 - p01;
                newBaseX.Normalize();
                Vector3 newBaseY = Vector3.UnitZ;
                Vector3 newBaseZ = Vector3.Cross(newBaseX, newBaseY);
                newBaseZ.Normalize();

                // The ray and every mesh vertex are moved into that basis and intersected there
                // with the first triangle. The hit is then mapped back to world coordinates for
                // the depth test and the camera distance.
                var nearVectorPl = getPointInNewBase(nearVector, new List<Vector3>() { newBaseX, newBaseY, newBaseZ });
                var farVectorPl = getPointInNewBase(farVector, new List<Vector3>() { newBaseX, newBaseY, newBaseZ });

                List<Vector3> aplaneP = aplaneP0.Select(x => getPointInNewBase(x, new List<Vector3>() { newBaseX, newBaseY, newBaseZ })).ToList();
                Vector3 tpAux1 = aplaneP[aplaneTringles[0]];
                Vector3 tpAux2 = aplaneP[aplaneTringles[1]];
                Vector3 tpAux3 = aplaneP[aplaneTringles[2]];
                Vector3 tpAuxr = projectionLineInPlane(new List<Vector3>() { tpAux1, tpAux2, tpAux3 }, new List<Vector3>() { nearVectorPl, farVectorPl });
                Vector3 resultPointAux = getPointInCanonicBase(tpAuxr, new List<Vector3>() { newBaseX, newBaseY, newBaseZ });


                if (vp.Project(resultPointAux, xna.getProjectionMatrix(), xna.getViewMatrix(), xna.getWorldMatrix()).Z <= 1)
                {


                    // Steps through the index list three at a time, one triangle per step, and
                    // reads a value from each triangle whose PointIsInsideTriangle check returns
                    // true for both flags.
                    for (int i = 0; i < aplaneTringles.Count; i += 3)
                    {
                        Vector3 tpAux4 = aplaneP[aplaneTringles[i]];
                        Vector3 tpAux5 = aplaneP[aplaneTringles[i + 1]];
                        Vector3 tpAux6 = aplaneP[aplaneTringles[i + 2]];
                        System.Tuple<bool, bool> b1 = Mathes.PointIsInsideTriangle(tpAux4, tpAux5, tpAux6, tpAuxr);
                        if (b1.Item1 && b1.Item2)
                        {
                            // Interpolates with this class's getPropertie, using the matching
                            // triangle's three vertex values in the plane basis.
                            System.Tuple<bool, double> pAux = getPropertie(tpAuxr,
                                new List<Vector3>() { tpAux4, tpAux5, tpAux6 },
                                  new List<double>() { aplaneTripletesPropertie[aplaneTringles[i]], aplaneTripletesPropertie[aplaneTringles[i + 1]], aplaneTripletesPropertie[aplaneTringles[i + 2]] }
                            );

                            if (pAux.Item1)
                            {
                                var camPosition = xna.getCamera().getCameraPosition();
                                // When the horizontal plane already gave a value, the vertical
                                // value replaces it only if its hit lies nearer the camera than
                                // the horizontal hit, so the surface in front wins.
                                if (propertyTuple.Item1)
                                {
                                    if (Vector3.Distance(camPosition, resultPointAux) < Vector3.Distance(camPosition, resultPoint))
                                    {
                                        propertyTuple = new System.Tuple<bool, double>(true, pAux.Item2);
                                    }
                                }
                                else
                                {
                                    propertyTuple = new System.Tuple<bool, double>(true, pAux.Item2);
                                }

                            }
                        }

                    }
                }
            }
        }
        private void Bgw2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (propertyTuple.Item1)
            {
                // Formats to two decimals; for example, parameter "P" with 3.14159 shows "P: 3.14
                // " followed by the unit of the first ParameterAndValuesGeral entry. A miss shows
                // only the name and colon.
                main.getLabelInfo().Text = PlaneCalculation.parameter + ": " + string.Format("{0:0.00}", propertyTuple.Item2) + " " + main.MWDView.ParameterAndValuesGeral.First().Unit;
            }
            else
            {
                main.getLabelInfo().Text = PlaneCalculation.parameter + ": ";
            }
            // The busy indicator stays on while bgw1 runs a new wait, because another lookup will
            // follow.
            if (!bgw1.IsBusy)
            {
                main.SetCircularToeBar(false);
            }
        }




        /// <summary>
        /// Loops with no sleep until bgw2 is idle and at least 500 ms have passed since timeNow,
        /// then ends so the completion handler can start the lookup.
        /// </summary>
        private void Bgw1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (true)
            {
                if (!bgw2.IsBusy)
                {
                    if ((System.DateTime.Now - timeNow).TotalMilliseconds >= 500)
                    {
                        break;
                    }
                }
            }
        }

        private void Bgw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!bgw2.IsBusy)
            {
                // Copies the newest point into mousePoint before starting bgw2, so the calculation
                // reads a point that later GetPoint calls cannot replace. If bgw2 is busy, nothing
                // starts.
                mousePoint = new Point(mousePointBackup.X, mousePointBackup.Y);

                bgw2.RunWorkerAsync();

            }


        }

        /// <summary>
        /// Tests only X and Y, with inclusive bounds and the corners in either order; Z is ignored.
        /// For example, point (1,1) with corners (2,0) and (0,2) gives the ranges 0..2 and counts
        /// as inside.
        /// </summary>
        public bool IsPointInsideRectangle(Vector3 point, Vector3 bottomLeft, Vector3 topRight)
        {
            double minX = System.Math.Min(bottomLeft.X, topRight.X);
            double maxX = System.Math.Max(bottomLeft.X, topRight.X);
            double minY = System.Math.Min(bottomLeft.Y, topRight.Y);
            double maxY = System.Math.Max(bottomLeft.Y, topRight.Y);

            return point.X >= minX && point.X <= maxX && point.Y >= minY && point.Y <= maxY;
        }






        /// <summary>
        /// Inverse-distance weighting in the XY plane (all Z set to 0) over the first three points
        /// and values; Item1 is always true. Within 1e-4 of a vertex that vertex's value is
        /// returned as is, which also avoids dividing by zero. Distances 1, 2 and 4 with values 10,
        /// 20 and 40 give weights 1, 0.5 and 0.25, and (10 + 10 + 10) / 1.75 ≈ 17.14.
        /// </summary>
        public System.Tuple<bool, double> getPropertie(Vector3 point, List<Vector3> points, List<double> properties)
        {
            Vector3 p0 = points[0];

            p0.Z = 0;
            Vector3 p1 = points[1];
            p1.Z = 0;
            Vector3 p2 = points[2];
            p2.Z = 0;
            double d0 = Vector3.Distance(p0, new Vector3(point.X, point.Y, 0));
            double d1 = Vector3.Distance(p1, new Vector3(point.X, point.Y, 0));
            double d2 = Vector3.Distance(p2, new Vector3(point.X, point.Y, 0));
            if (System.Math.Abs(d0) < 1.0E-04)
            {
                return new System.Tuple<bool, double>(true, properties[0]);
            }
            else if (System.Math.Abs(d1) < 1.0E-04)
            {
                return new System.Tuple<bool, double>(true, properties[1]);
            }
            else if (System.Math.Abs(d2) < 1.0E-04)
            {
                return new System.Tuple<bool, double>(true, properties[2]);
            }
            else
            {
                d0 = 1 / d0;
                d1 = 1 / d1;
                d2 = 1 / d2;
                return new System.Tuple<bool, double>(true, ((d0 * properties[0]) + (d1 * properties[1]) + (d2 * properties[2])) / (d0 + d1 + d2));
            }
        }



    }
}
