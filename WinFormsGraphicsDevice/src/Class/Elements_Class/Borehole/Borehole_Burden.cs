/*
 * Builds a terrain profile beside a borehole from the surface triangulation. It collects vertices
 * near the collar on the burden side, then steps along the hole path, either straight from collar
 * to toe or along the measured boretrack offsets, and takes the nearest vertex at each step. Those
 * points are ordered by height, large height gaps are filled with triangle centroids, and nearly
 * collinear points are dropped. The profile is then flattened into a vertical plane through the
 * collar, keeping each point's true distance from the hole axis. The *BackupCB fields hold the
 * inputs of the last completed run, so an unchanged hole is not recomputed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;

using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole
    {
        /// <summary>
        /// Writes listPointsCB (the collar followed by terrain points, highest first),
        /// ListPointsStraitCB (the same points flattened into one vertical plane),
        /// PointsCandidatesCBurden, RegresionToCriticalStrait and CorrectionPointStreitgh, and then
        /// records the inputs it used. Early returns and exceptions skip that recording, so the
        /// next call computes again.
        /// </summary>
        public void calculateWithoutCrestAndToe()
        {
            try
            {
                if (Main.GetInstance().HighPerformance)
                {
                    return;
                }
                // Cache check: it skips the work only when the previous run produced points and no
                // input moved by more than 0.001. The boretrack count and the CalculateBurden flag
                // must also be unchanged.
                if (Math.Abs(Angle - angleBackupCB) < 0.001f && Math.Abs(Azimuth - azimuthBackupCB) < 0.001f && Math.Abs(Stemming - stemmingBackupCB) < 0.001f && Math.Abs(Length - lengthBackupCB) < 0.001f && ListPointsCB.Count > 0 && (Microsoft.Xna.Framework.Vector3.Distance(positionBackupCB, Position) < 0.001f) && (Microsoft.Xna.Framework.Vector3.Distance(positionBurdenBackupCB, PositionBurden) < 0.001f) && boretrakTotalCB == BoretrackMeasure.Count && calculateBurdenBackupCB == CalculateBurden)
                {
                    return;
                }
                if (LineNumber != 1 && BoretrackMeasure.Count == 0 && !calculateProfile && !CalculateBurden)
                {
                    return;
                }
                List<Microsoft.Xna.Framework.Vector3> allVertex = Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList();
                // Keeps vertices within 15 units of the collar measured in plan view, ignoring Z.
                allVertex = allVertex.Where(x => Microsoft.Xna.Framework.Vector3.Distance(new Microsoft.Xna.Framework.Vector3(x.X, x.Y, 0), new Microsoft.Xna.Framework.Vector3(Position.X, Position.Y, 0)) < 15).ToList();
                Microsoft.Xna.Framework.Vector3 centerMiddlePoint = PositionBurden;

                // Vertices between the bottom of the stemming and the toe. Their mean can replace
                // PositionBurden as the reference point for the side of the hole.
                List<Microsoft.Xna.Framework.Vector3> allVertexLevel = allVertex.Where(x => x.Z <= getPositionAfterStemming().Z && x.Z >= getToePosition().Z).ToList();
                if (allVertexLevel.Count > 0)
                {
                    Microsoft.Xna.Framework.Vector3 middlePointOfLevel = new Microsoft.Xna.Framework.Vector3(allVertexLevel.Average(x => x.X), allVertexLevel.Average(x => x.Y), allVertexLevel.Average(x => x.Z));
                    Microsoft.Xna.Framework.Vector3 middleToCollar = middlePointOfLevel - Position;
                    middleToCollar = new Microsoft.Xna.Framework.Vector3(middleToCollar.X, middleToCollar.Y, 0);
                    // The level mean is used only when it lies horizontally away from the collar
                    // and within 90 degrees of the collar-to-burden direction, so it never flips
                    // the profile to the opposite side.
                    if (middleToCollar.Length() > 0 && Mathes.angleBetweenVectors(middleToCollar, (centerMiddlePoint - Position)) < 90)
                    {
                        centerMiddlePoint = middlePointOfLevel;
                    }
                }

                // Keeps a 60-degree wedge on each side of the plan-view direction from the collar
                // toward the reference point.
                allVertex = allVertex.Where(x => Mathes.angleBetweenVectors(
                    new Microsoft.Xna.Framework.Vector3(centerMiddlePoint.X, centerMiddlePoint.Y, 0) -
                    new Microsoft.Xna.Framework.Vector3(Position.X, Position.Y, 0),
                    new Microsoft.Xna.Framework.Vector3(x.X, x.Y, 0) - new Microsoft.Xna.Framework.Vector3(Position.X, Position.Y, 0)) < 60).ToList();
                allVertex = RandomSample.getSampleFixed(allVertex, 10000);
                // If the wedge is too sparse (fewer than 100 vertices), it falls back to the whole
                // 15-unit circle without the direction filter.
                if (allVertex.Count < 100)
                {
                    allVertex = Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList();
                    allVertex = allVertex.Where(x => Microsoft.Xna.Framework.Vector3.Distance(new Microsoft.Xna.Framework.Vector3(x.X, x.Y, 0), new Microsoft.Xna.Framework.Vector3(Position.X, Position.Y, 0)) < 15).ToList();
                    allVertex = RandomSample.getSampleFixed(allVertex, 10000);
                }
                Microsoft.Xna.Framework.Vector3 directionPoint = new Microsoft.Xna.Framework.Vector3();
                List<Microsoft.Xna.Framework.Vector3> listPoints = new List<Microsoft.Xna.Framework.Vector3>();
                // The collar is always the first profile point. Later steps rely on that when they
                // re-sort everything after it.
                listPoints.Add(this.Position);

                // With no boretrack, or with every measured point above the bottom of the
                // stemming, the hole is treated as a straight line from collar to toe.
                if (BoretrackMeasure.Count == 0 || BoretrackMeasure.Min(x => x.Z) > getPositionAfterStemming().Z)
                {
                    float incrementOnBorehole = Length / 40;
                    directionPoint = getToePosition() - Position;
                    directionPoint.Normalize();
                    // 61 steps of Length/40 reach 1.5 times Length along the hole. For example,
                    // Length 20 gives steps of 0.5, and the last sample lies 30 units from the
                    // collar. Each step adds the nearest vertex, and First() throws when no
                    // vertices remain.
                    for (int index = 0; index <= 60; index++)
                    {
                        Microsoft.Xna.Framework.Vector3 myPosiActual = Position + (incrementOnBorehole * index * directionPoint);
                        listPoints.Add(allVertex.Select(x => new { x, distance = Microsoft.Xna.Framework.Vector3.Distance(myPosiActual, x) }).OrderBy(x => x.distance).First().x);
                    }
                    if (listPoints.Count > 2)
                    {
                        // Plan-view direction from the collar to the last sampled vertex. Four
                        // further samples step 0.5 units each along it, beyond the deepest sample.
                        Microsoft.Xna.Framework.Vector3 a1 = listPoints.Last() - listPoints.First();
                        a1 = new Microsoft.Xna.Framework.Vector3(a1.X, a1.Y, 0);
                        a1.Normalize();
                        Microsoft.Xna.Framework.Vector3 myPosiActual = Position + (incrementOnBorehole * 60 * directionPoint);
                        for (int index = 1; index <= 4; index++)
                        {
                            myPosiActual += (a1 * 0.5f);
                            listPoints.Add(allVertex.Select(x => new { x, distance = Microsoft.Xna.Framework.Vector3.Distance(myPosiActual, x) }).OrderBy(x => x.distance).First().x);
                        }
                    }
                }
                else
                {
                    // BoretrackMeasure holds offsets from the collar, which is why Position is
                    // added before each nearest-vertex lookup.
                    float incrementOnBorehole = (float)realLength() / 40;

                    Microsoft.Xna.Framework.Vector3 LastPosition = new Microsoft.Xna.Framework.Vector3();

                    // remanant carries the overshoot from one segment into the next so the spacing
                    // stays even across bends. For example, a segment of length 1.0 with increment
                    // 0.4 samples at 0, 0.4 and 0.8. The try at 1.2 overshoots by 0.2, so the next
                    // segment starts at 0.2.
                    float remanant = 0;
                    for (int index = 0; index < BoretrackMeasure.Count - 1; index++)
                    {
                        bool next = true;
                        Microsoft.Xna.Framework.Vector3 diference = BoretrackMeasure[index + 1] - BoretrackMeasure[index];
                        Microsoft.Xna.Framework.Vector3 diferenceNormalize = diference / diference.Length();
                        int indexSteps = 0;
                        while (next)
                        {
                            Microsoft.Xna.Framework.Vector3 pos = BoretrackMeasure[index] + (diferenceNormalize * remanant) + (diferenceNormalize * incrementOnBorehole * indexSteps);
                            // Stops once the step passes the segment end and stores the overshoot
                            // as the next segment's start offset.
                            if (Microsoft.Xna.Framework.Vector3.Distance(pos, BoretrackMeasure[index]) <= diference.Length())
                            {
                                listPoints.Add(allVertex.Select(x => new { x, distance = Microsoft.Xna.Framework.Vector3.Distance(pos + Position, x) }).OrderBy(x => x.distance).First().x);
                                indexSteps++;
                            }
                            else
                            {
                                next = false;
                                Microsoft.Xna.Framework.Vector3 myold = pos - BoretrackMeasure[index + 1];
                                remanant = myold.Length();
                            }
                        }
                        if (listPoints.Count > 2)
                        {
                            // On the last segment, 21 more samples continue past the final
                            // measured point along that segment's direction.
                            if (index == BoretrackMeasure.Count - 2)
                            {
                                for (int index2 = 0; index2 <= 20; index2++)
                                {
                                    Microsoft.Xna.Framework.Vector3 pos = BoretrackMeasure[index + 1] + (incrementOnBorehole * diferenceNormalize * index2);
                                    listPoints.Add(allVertex.Select(x => new { x, distance = Microsoft.Xna.Framework.Vector3.Distance(pos + Position, x) }).OrderBy(x => x.distance).First().x);
                                    LastPosition = pos + Position;
                                }
                                Microsoft.Xna.Framework.Vector3 a5 = listPoints.Last() - listPoints.First();
                                a5 = new Microsoft.Xna.Framework.Vector3(a5.X, a5.Y, 0);
                                a5.Normalize();
                                // The horizontal run-out grows with index2. LastPosition moves by
                                // 0.5, 1.0, 1.5 and 2.0, which puts the samples 0.5, 1.5, 3.0 and
                                // 5.0 units past the last sample, unlike the fixed 0.5 steps of
                                // the straight-hole branch.
                                for (int index2 = 1; index2 <= 4; index2++)
                                {
                                    LastPosition += ((a5 * 0.5f) * index2);
                                    listPoints.Add(allVertex.Select(x => new { x, distance = Microsoft.Xna.Framework.Vector3.Distance(LastPosition, x) }).OrderBy(x => x.distance).First().x);
                                }
                            }
                        }
                    }
                }
                // Nearby steps often hit the same vertex, so duplicates are removed here.
                listPoints = listPoints.Distinct().ToList();

                if (listPoints.Count > 0)
                {
                    // If nothing reaches below the stemming, the profile is cleared and the method
                    // returns without updating the backups.
                    if (listPoints.Min(x => x.Z) >= getPositionAfterStemming().Z)
                    {
                        listPoints = new List<Microsoft.Xna.Framework.Vector3>();
                        clearCriticalBurdenAndOffSet();
                        return;
                    }
                }
                List<Microsoft.Xna.Framework.Vector3> help;
                if (listPoints.Count > 0)
                {
                    // Keeps the collar first and sorts the remaining points from highest to lowest
                    // Z.
                    Microsoft.Xna.Framework.Vector3 collar = listPoints.First();
                    listPoints.RemoveAt(0);
                    help = listPoints.OrderByDescending(x => x.Z).ToList();
                    listPoints = new List<Microsoft.Xna.Framework.Vector3> { collar };
                    listPoints.AddRange(help);
                }
                // Triangulates a 500-point sample of the candidate vertices. Each triangle
                // contributes its three edges as endpoint pairs, six vertices in all, plus its
                // centroid as a possible gap filler.
                MyTriangulationStructure.ListVector3AndIndex aa = TriangulationOperations.getTriangulation(
                    RandomSample.getSampleFixed(allVertex.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList(), 500));
                this.PointsCandidatesCBurden = new List<Microsoft.Xna.Framework.Vector3>();
                List<Microsoft.Xna.Framework.Vector3> middlePoints = new List<Microsoft.Xna.Framework.Vector3>();
                for (int indexTri = 0; indexTri < aa.indices.Count; indexTri += 3)
                {
                    PointsCandidatesCBurden.Add(aa.vertices[aa.indices[indexTri]]);
                    PointsCandidatesCBurden.Add(aa.vertices[aa.indices[indexTri + 1]]);
                    PointsCandidatesCBurden.Add(aa.vertices[aa.indices[indexTri]]);
                    PointsCandidatesCBurden.Add(aa.vertices[aa.indices[indexTri + 2]]);
                    PointsCandidatesCBurden.Add(aa.vertices[aa.indices[indexTri + 1]]);
                    PointsCandidatesCBurden.Add(aa.vertices[aa.indices[indexTri + 2]]);
                    middlePoints.Add(aa.vertices[aa.indices[indexTri]] / 3 + aa.vertices[aa.indices[indexTri + 1]] / 3 + aa.vertices[aa.indices[indexTri + 2]] / 3);
                }

                bool seguir = true;
                List<Microsoft.Xna.Framework.Vector3> processPoints = new List<Microsoft.Xna.Framework.Vector3>();
                processPoints.Add(listPoints.First());
                // Repeats until a full pass adds nothing. Each pass looks for the first pair after
                // the collar whose Z drops by more than 0.5, inserts the centroid whose Z lies
                // between them and sits closest to their midpoint, re-sorts, and starts again.
                while (seguir)
                {

                    seguir = false;
                    for (int index = 1; index < listPoints.Count - 1; index++)
                    {
                        Microsoft.Xna.Framework.Vector3 n1 = listPoints[index];
                        Microsoft.Xna.Framework.Vector3 ne = listPoints[index + 1];
                        if (n1.Z - ne.Z > 0.50f)
                        {
                            List<Microsoft.Xna.Framework.Vector3> candidates = middlePoints.Where(x => x.Z <= n1.Z && x.Z >= ne.Z).ToList();
                            if (candidates.Count > 0)
                            {
                                Microsoft.Xna.Framework.Vector3 pointCandidate = candidates.Select(x => new { x, distance = Microsoft.Xna.Framework.Vector3.Distance((n1 / 2 + ne / 2), x) }).OrderBy(x => x.distance).First().x;

                                // processPoints stops a centroid from being inserted twice, which
                                // is what lets the loop end. If the nearest centroid was already
                                // used, that gap stays and the scan moves on.
                                if (!processPoints.Any(x => Microsoft.Xna.Framework.Vector3.Distance(x, pointCandidate) < 0.01f))
                                {
                                    listPoints.Add(pointCandidate);
                                    processPoints.Add(pointCandidate);
                                    seguir = true;
                                    Microsoft.Xna.Framework.Vector3 ingreso = listPoints.First();
                                    listPoints.RemoveAt(0);
                                    help = listPoints.OrderByDescending(x => x.Z).ToList();
                                    listPoints = new List<Microsoft.Xna.Framework.Vector3> { ingreso };
                                    listPoints.AddRange(help);

                                    break;
                                }

                            }
                        }
                    }
                }
                if (listPoints.Count > 0)
                {
                    Microsoft.Xna.Framework.Vector3 ingreso = listPoints.First();
                    listPoints.RemoveAt(0);
                    help = listPoints.OrderByDescending(x => x.Z).ToList();
                    listPoints = new List<Microsoft.Xna.Framework.Vector3> { ingreso };
                    listPoints.AddRange(help);
                }
                List<int> remove = new List<int>();
                // Marks middle points where the direction changes by less than 1 degree. Each test
                // uses the original neighbours, so consecutive nearly collinear points can all be
                // marked.
                for (int index = 0; index < listPoints.Count - 2; index++)
                {
                    if (Mathes.angleBetweenVectors(listPoints[index + 1] - listPoints[index], listPoints[index + 2] - listPoints[index + 1]) < 1)
                    {
                        remove.Add(index + 1);
                    }
                }
                // Removing from the highest index down keeps the remaining marked indices valid.
                remove = remove.OrderByDescending(x => x).ToList();
                for (int index = 0; index < remove.Count; index++)
                {
                    listPoints.RemoveAt(remove[index]);
                }
                listPointsCB = new List<Microsoft.Xna.Framework.Vector3>();
                listPointsCB.AddRange(listPoints);
                listPointsCB = listPointsCB.Distinct().ToList();

                ListPointsStraitCB = new List<Microsoft.Xna.Framework.Vector3>();
                Microsoft.Xna.Framework.Vector3 normalPlane = new Microsoft.Xna.Framework.Vector3();
                List<Microsoft.Xna.Framework.Vector3> points = new List<Microsoft.Xna.Framework.Vector3>();
                // Principal direction of the collar plus the profile points, from the 3x3
                // covariance matrix of their X, Y and Z coordinates.
                points.Add(Position);
                points.AddRange(ListPointsCB.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList());
                points = points.Distinct().ToList();
                double[,] xy = new double[points.Count, 3];
                for (int i = 0; i < points.Count; i++)
                {
                    xy[i, 0] = points[i].X;
                    xy[i, 1] = points[i].Y;
                    xy[i, 2] = points[i].Z;
                }
                alglib.covm(xy, out double[,] c);
                // With vneeded set to 3, both eigenvector sets are returned. sda2 holds the right
                // eigenvectors as columns, and arraymayor holds the real parts of the eigenvalues.
                alglib.rmatrixevd(c, 3, 3, out double[] arraymayor, out double[] sda, out double[,] arraymenor, out double[,] sda2);
                double mayor = -1e6;
                // Takes the eigenvector of the largest eigenvalue, the direction in which the
                // points spread most.
                for (int i = 0; i < arraymayor.Length; i++)
                {
                    if (arraymayor[i] > mayor)
                    {
                        mayor = arraymayor[i];
                        normalPlane = new Microsoft.Xna.Framework.Vector3((float)sda2[0, i], (float)sda2[1, i], (float)sda2[2, i]);
                    }
                }
                normalPlane.Normalize();
                float angleNP = Mathes.angleBetweenVectors(normalPlane, Microsoft.Xna.Framework.Vector3.UnitZ);
                RegresionToCriticalStrait = new Microsoft.Xna.Framework.Vector3();
                // When that direction is not vertical, the plane contains the vertical through the
                // collar and that direction. If it is vertical, the collar-to-burden direction
                // defines the plane instead.
                if (Math.Abs(angleNP - 180) > 0.001 && Math.Abs(angleNP) > 0.001)
                {
                    RegresionToCriticalStrait = Mathes.getPlaneFrom3Points(Position, Position + Microsoft.Xna.Framework.Vector3.UnitZ + new Microsoft.Xna.Framework.Vector3(0, 0.001f, 0), Position + normalPlane);
                }
                else
                {
                    RegresionToCriticalStrait = Mathes.getPlaneFrom3Points(Position, Position + Microsoft.Xna.Framework.Vector3.UnitZ, PositionBurden);
                }

                // Projects every profile point into the plane. It then shifts them so the
                // projected collar, the first point, sits back on Position, and stores that shift
                // as CorrectionPointStreitgh.
                ListPointsStraitCB = listPointsCB.Select(x => Mathes.projectionPointInPlane(x, RegresionToCriticalStrait)).ToList();
                Microsoft.Xna.Framework.Vector3 difBetween = ListPointsStraitCB.First() - Position;
                ListPointsStraitCB = ListPointsStraitCB.Select(x => x - difBetween).ToList();

                CorrectionPointStreitgh = difBetween;
                Microsoft.Xna.Framework.Vector3 middlePointV = new Microsoft.Xna.Framework.Vector3();
                // Fewer than 4 points gives an empty profile. middlePointV then stays zero, and
                // the loop below does not run because ListPointsStraitCB is empty.
                if (listPointsCB.Count < 4)
                {
                    listPointsCB = new List<Microsoft.Xna.Framework.Vector3>(); ;
                    ListPointsStraitCB = new List<Microsoft.Xna.Framework.Vector3>(); ;
                }
                else
                {

                    // Mean of the flattened points minus the midpoint of the collar-to-toe
                    // segment. Its direction marks which side of the hole axis the profile lies
                    // on.
                    middlePointV = new Microsoft.Xna.Framework.Vector3(ListPointsStraitCB.Average(x => x.X), ListPointsStraitCB.Average(x => x.Y), ListPointsStraitCB.Average(x => x.Z));

                    middlePointV -= ((Position / 2) + (getToePosition() / 2));
                }

                // Rebuilds each flattened point except the collar. It takes the perpendicular
                // distance of the original point from the real collar-to-toe line and places the
                // point at that distance from the projected, shifted hole axis.
                for (int index = 1; index < ListPointsStraitCB.Count; index++)
                {
                    Microsoft.Xna.Framework.Vector3 realProjection = Mathes.projectionPointInLine(listPointsCB[index], Position, getToePosition());
                    float realDistance = Microsoft.Xna.Framework.Vector3.Distance(realProjection, listPointsCB[index]);


                    realProjection = Mathes.projectionPointInLine(ListPointsStraitCB[index], Mathes.projectionPointInPlane(Position, RegresionToCriticalStrait) - CorrectionPointStreitgh, Mathes.projectionPointInPlane(getToePosition(), RegresionToCriticalStrait) - CorrectionPointStreitgh);
                    Microsoft.Xna.Framework.Vector3 diference2 = (ListPointsStraitCB[index] - realProjection);
                    if (diference2.Length() > 0)
                    {
                        diference2.Normalize();
                        // Flips the offset onto the profile's side when it points away from
                        // middlePointV. A point lying exactly on the axis keeps its projected
                        // position.
                        if (Mathes.angleBetweenVectors(diference2, middlePointV) > 90)
                        {
                            diference2 *= -1;
                        }
                        ListPointsStraitCB[index] = (realProjection + (diference2 * realDistance));
                    }
                }
                // Records the inputs of this run for the cache check at the top of the method.
                positionBackupCB = Position;
                positionBurdenBackupCB = PositionBurden;
                boretrakTotalCB = BoretrackMeasure.Count;
                angleBackupCB = Angle;
                azimuthBackupCB = Azimuth;
                lengthBackupCB = Length;
                stemmingBackupCB = Stemming;
                calculateBurdenBackupCB = CalculateBurden;
            }
            catch (Exception ee)
            {
                // Any exception, such as First() on an empty vertex list, ends the method with no
                // rethrow and leaves the backups unchanged, so the next call tries again.
                string msn = ee.Message;
            }
        }
    }
}
