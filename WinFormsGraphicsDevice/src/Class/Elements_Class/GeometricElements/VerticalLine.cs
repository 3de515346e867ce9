/*
 * Measures heights along a vertical line dropped through a point. On construction, a background
 * worker intersects that vertical with every triangulated layer and with a plane through three
 * bench-bottom points. It then sorts all hits by height, keeps the highest and lowest as P1 and
 * P2, and records the length and midpoint of each gap between hits. The lists fill asynchronously,
 * so readers may find them empty or partial, and exceptions are swallowed. Static helpers delete
 * lines whose screen projection lies near a click.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements {
    [Serializable]
    public class VerticalLine {
        public Vector3 point;
        [NonSerialized]
        private Main Main;
        public Vector3 P1;
        public Vector3 P2;
        [NonSerialized]
        private System.ComponentModel.BackgroundWorker backgroundWorker =
            new System.ComponentModel.BackgroundWorker();
        public List<Vector3> pointsText = new List<Vector3>();
        public List<double> distances = new List<double>();
        public VerticalLine() {

        }
        /// <summary>
        /// Starting the worker here means any instance built with this constructor computes its
        /// results on its own; the parameterless constructor computes nothing.
        /// </summary>
        public VerticalLine(Vector3 point, Main Main) {
            this.point = point;
            this.Main = Main;
            backgroundWorker.DoWork +=
           new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);
            backgroundWorker.RunWorkerAsync();
        }
        private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e) {
            try {
                findIntersectionWithLayer();
            } catch { }
        }
        /// <summary>
        /// Each layer's index list is read in triples, each triple being one triangle of that
        /// layer's points.
        /// </summary>
        private void findIntersectionWithLayer() {
            List<FindAltitud.boolPlusPosition> listpoints = new List<FindAltitud.boolPlusPosition>();
            for (int i = 0; i < Main.getTriangulation().indexLayer.Count; i++) {
                int idxLayer = i;
                // The try sits inside the loop, so a bad index in one layer skips only the rest of
                // that layer.
                try {
                    List<int> indexLayer = Main.getTriangulation().indexLayer[idxLayer];
                    List<Vector3> pointsLayer = Main.getTriangulation().pointsLayer[idxLayer];
                    for (int j = 0; j < indexLayer.Count; j += 3) {
                        Vector3 v1 = pointsLayer[indexLayer[j]];
                        Vector3 v2 = pointsLayer[indexLayer[j + 1]];
                        Vector3 v3 = pointsLayer[indexLayer[j + 2]];
                        // Each vertex is moved 0.1 units away from the triangle centre, which
                        // makes the inside test accept points slightly beyond the original edges.
                        Vector3 center = Mathes.getCenterOfPoints(new List<Vector3>() { v1, v2, v3 });
                        Vector3 direction = v1 - center;
                        direction.Normalize();
                        v1 = v1 + direction * 0.1f;
                        direction = v2 - center;
                        direction.Normalize();
                        v2 = v2 + direction * 0.1f;
                        direction = v3 - center;
                        direction.Normalize();
                        v3 = v3 + direction * 0.1f;
                        Vector3 vector1 = v2 - v1;
                        Vector3 vector2 = v3 - v1;
                        Vector3 pt1 = point + Vector3.UnitZ;
                        Vector3 pt2 = Vector3.UnitZ;
                        // When the two edge vectors and the Z axis are singular, the triangle's
                        // plane holds the vertical direction, so there is no single crossing and
                        // the triangle is skipped.
                        if (Mathes.isSingular(new List<Vector3>() { vector1, vector2, pt2 }) == false) {
                            Vector3 positionSample = Mathes.projectionLineInPlane(new List<Vector3>() { v1, v2, v3 }, new List<Vector3>() { pt1, point });
                            if (Mathes.VerifyIfPointIsInsidePolygon(new List<Vector3>() { v1, v2, v3 },
                                positionSample)) {
                                listpoints.Add(new FindAltitud.boolPlusPosition() { founded = true, position = positionSample });
                            }
                        }
                    }
                } catch { }
            }
            try {
                listpoints = listpoints.Where(x => x.founded).ToList();
                List<Vector3> points = new List<Vector3>();
                points.Add(point);
                points.AddRange(listpoints.Select(x => x.position));
                // The plane for the bench bottom is built from its points at indexes 0, 1 and 21,
                // and the vertical is projected onto it like a layer hit.
                Vector3 OriginSample =
                    Mathes.projectionLineInPlane(new List<Vector3>() {
                    Main.getBenchBottom().PointsBench[0], Main.getBenchBottom().PointsBench[1],
                    Main.getBenchBottom().PointsBench[21] }, new List<Vector3>() { point, point + Vector3.UnitZ });
                points.Add(OriginSample);
                // P1 is the highest hit and P2 the lowest. For example, with the point at Z 5,
                // layer hits at 3 and 8 and the bench hit at 0, P1 has Z 8 and P2 has Z 0.
                P1 = points.OrderByDescending(x => x.Z).First();
                P2 = points.OrderByDescending(x => x.Z).Last();
                points = points.OrderBy(x => x.Z).ToList();
                if (points.Count > 1) {
                    // Following that example, the sorted Z values 0, 3, 5 and 8 give distances 3,
                    // 2 and 3, with labels at Z 1.5, 4 and 6.5.
                    for (int i = 0; i < points.Count-1; i++) {
                        Vector3 firstpoint = points[i];
                        Vector3 lastpoint = points[i + 1];
                        // Gaps of 0.01 or less are dropped, so coincident hits, such as two
                        // triangles sharing an edge, add no zero-length labels.
                        if (Vector3.Distance(firstpoint, lastpoint) > 0.01) {
                            distances.Add(Vector3.Distance(firstpoint, lastpoint));
                            pointsText.Add(firstpoint / 2.0f + lastpoint / 2.0f);
                        }
                    }
                }
            } catch { }
        }
        public static bool tryDelete(System.Drawing.Point e, Main Main) {
            bool isdeleted = false;
            try {
                List<int> index = new List<int>();
                // Every line within the click radius is marked, not only the nearest one.
                for (int i = 0; i < Main.getTerrain().VerticalLine.Count; i++) {
                    if (verify(e, Main.getTerrain().VerticalLine[i].point, Main)) {
                        index.Add(i);
                        isdeleted = true;
                    }
                }
                // Indexes are removed from highest to lowest so each removal leaves the pending
                // indexes valid.
                for (int i = index.Count - 1; i >= 0; i--) {
                    Main.getTerrain().VerticalLine.RemoveAt(index[i]);
                }
            } catch { };
            return isdeleted;
        }
        public static bool verify(System.Drawing.Point e, Vector3 point, Main Main) {
            Vector3 pt = point;
            Main.getXNA().getFactorBasedOnCam(pt);
            pt = Main.getXNA().getProjectedPointFromRealToScreen(pt);
            float dist = Vector2.Distance(new Vector2(pt.X, pt.Y), new Vector2(e.X, e.Y));
            // A distance of exactly 20 pixels still counts as a hit.
            return !(dist > 20);
        }
        /// <summary>
        /// The parameterless constructor is used, so the copy starts no worker and gets new lists.
        /// </summary>
        public VerticalLine getCopy() {
            VerticalLine VL = new VerticalLine();
            VL.distances = distances.Select(x => x).ToList();
            VL.Main = Main;
            VL.P1 = new Vector3(P1.X, P1.Y, P1.Z);
            VL.P2 = new Vector3(P2.X, P2.Y, P2.Z);
            VL.point = new Vector3(point.X, point.Y, point.Z);
            VL.pointsText = pointsText.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
            return VL;
        }
    }
}
