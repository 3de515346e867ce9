/*
 * Measures, for one borehole, distances from points on its axis to two face profiles, listPointsCB
 * and its straight counterpart. It records the profile point closest to the axis as a critical
 * offset and builds a GPU mesh of three burden cylinders around the hole. calculateOffSet first
 * finds the profile point nearest the axis below the stemming. It then steps an axis point from
 * the stemming depth to the toe and, at each step, cuts each profile with a plane perpendicular to
 * the axis. Results go to the class's offset lists, critical fields, BurdenToe, limit points and
 * vertex and index buffers. Any exception stops the work partway.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Data.SqlServerCe;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Utilities;
using WinFormsGraphicsDevice.Class;
using System.Windows;
using static System.Math;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Rebuilds the offset data in a fixed order: critical offsets, then the profile sweep into
        /// myOffSetCB, then the straight-profile sweep into myOffSetStreitCB, then the limit
        /// points, then the cylinder buffers. The limit points and buffers use the straight sweep's
        /// first result, so that sweep must run before them.
        /// </summary>
        public void calculateOffSet()
        {
            try
            {
                // Returns before anything is reset, so in high-performance mode the lists,
                // critical fields and buffers from an earlier call are kept as they are.
                if (Main.GetInstance().HighPerformance) return;
                // myOffSetCB is emptied before the empty-profile check, so a profile with no
                // points leaves an empty list and changes nothing else.
                myOffSetCB = new List<offSet>();
                if (listPointsCB.Count == 0) return;
                bool goLoop = true;
                // p1 is the unit axis direction from collar (Position) to toe. ceil is the first
                // axis sample, Stemming units down the axis from the collar.
                Vector3 p1 = getToePosition() - Position;
                p1.Normalize();
                Vector3 baseZ = new Vector3();
                Vector3 ceil = Position + p1 * Stemming;
                // A nearly vertical axis makes Cross(p1, UnitZ) close to zero, so baseZ would have
                // no direction. p1 is replaced by a slightly tilted, not quite unit vector. That
                // substitute is also the step direction the sweeps below use.
                if (Math.Abs(p1.X) < 0.001f && Math.Abs(p1.Y) < 0.001f)
                {
                    baseZ = Vector3.UnitX;
                    p1 = new Vector3(0, 0.001f, -0.99f);
                    baseZ = Vector3.Cross(p1, Vector3.UnitZ);
                    baseZ = Vector3.Cross(p1, baseZ);
                }
                else
                {
                    // baseZ = p1 × (p1 × UnitZ) lies in the vertical plane through the axis and is
                    // perpendicular to p1. baseZ × UnitZ is horizontal and also perpendicular to
                    // p1, so the two span a plane at right angles to the borehole axis.
                    baseZ = Vector3.Cross(p1, Vector3.UnitZ);
                    baseZ = Vector3.Cross(p1, baseZ);
                }
                baseZ.Normalize();
                // Sentinel for "no candidate yet". It keeps the smallest qualifying distance found
                // so far, and the check further down tests whether it was ever lowered.
                double distanceMax = 1000000;
                Vector3 projectionMax = new Vector3();
                Vector3 ProjectionMax2 = new Vector3();
                // Only the flag is reset. criticalOffSetCB and criticalOffSetStreitCB keep their
                // old values when no critical offset is found, so readers must check hasCriticalCB
                // first.
                hasCriticalCB = false;
                for(int i=0; i<listPointsCB.Count;i++)
                {
                    Vector3 point1, point2, point3, point4, point5, point6, point7, project1;
                    float distance;
                    // The three points define a plane through this profile point, perpendicular to
                    // the axis. The tiny X shift keeps point1 apart from the profile point itself.
                    point1 = listPointsCB[i] + new Vector3(0.0001f, 0, 0);
                    point2 = listPointsCB[i] + baseZ;
                    point3 = point1 + Vector3.Cross(baseZ, Vector3.UnitZ) / Vector3.Cross(baseZ, Vector3.UnitZ).Length();
                    try
                    {
                        // Where the axis line meets that plane is the axis point level with the
                        // profile point. The distance from it is the profile point's perpendicular
                        // distance to the axis.
                        project1 = Mathes.projectionLineInPlane(new List<Vector3>() { point1, point2, point3 }, new List<Vector3>() { getToePosition(), Position });
                        distance = Vector3.Distance(project1, listPointsCB[i]);
                        // Distances of 0.1 or less are ignored, which drops profile points lying
                        // on the axis. Only axis points below the stemming point qualify. Example:
                        // distances 3.2, 0.05 and 2.7 keep 2.7.
                        if (distance < distanceMax && distance > 0.1f && project1.Z < ceil.Z)
                        {
                            projectionMax = project1;
                            distanceMax = Vector3.Distance(project1, listPointsCB[i]);
                            // The straight profile is read at the same index i and projected the
                            // same way. This gives the matching axis point on that profile for its
                            // own critical search.
                            point4 = ListPointsStraitCB[i] + new Vector3(0.0001f, 0, 0);
                            point5 = ListPointsStraitCB[i] + baseZ;
                            point6 = point4 + Vector3.Cross(baseZ, Vector3.UnitZ) / Vector3.Cross(baseZ, Vector3.UnitZ).Length();
                            point7 = Mathes.projectionLineInPlane(new List<Vector3>() { point4, point5, point6 }, new List<Vector3>() { getToePosition(), Position });
                            ProjectionMax2 = point7;
                        }
                    }
                    catch { }
                }
                // Runs only if some profile point qualified. Otherwise both critical offsets keep
                // their previous values.
                if (distanceMax < 1000000)
                {
                    // The search plane now passes through the axis point nearest the profile, so
                    // the crossing found is the critical burden at that depth.
                    ceil = projectionMax;
                    int index;
                    // Segments are checked in list order. The first segment that crosses the plane
                    // wins, because every accepting branch ends with break.
                    for (index = 0; index < listPointsCB.Count - 1; index++)
                    {
                        Vector3 point1, point2, point3, project1;
                        point1 = ceil + new Vector3(0.00001f, 0, 0);
                        point2 = ceil + baseZ;
                        point3 = point1 + Vector3.Cross(baseZ, Vector3.UnitZ) / Vector3.Cross(baseZ, Vector3.UnitZ).Length();
                        project1 = new Vector3();

                        // isSingular on the segment direction and the two in-plane directions
                        // signals a segment parallel to the plane. Such a segment has no single
                        // crossing, so its nearer endpoint is used instead.
                        if (Mathes.isSingular(new List<Vector3>() { listPointsCB[index + 1] - listPointsCB[index], point2 - point1, point3 - point1 }))
                        {
                            if (Vector3.Distance(listPointsCB[index + 1], ceil) < Vector3.Distance(listPointsCB[index], ceil))
                            {
                                project1 = listPointsCB[index + 1];
                            }
                            else
                            {
                                project1 = listPointsCB[index];
                            }
                            // Accepts the candidate only if it lies within the segment's Z range
                            // and the segment is not flat, meaning its Z span is more than 0.001.
                            // A segment that fails this test is skipped and the search goes on.
                            if (((listPointsCB[index + 1].Z >= project1.Z && listPointsCB[index].Z <= project1.Z) || (listPointsCB[index + 1].Z <= project1.Z && listPointsCB[index].Z >= project1.Z)) && Math.Abs(listPointsCB[index + 1].Z - listPointsCB[index].Z) > 0.001)
                            {
                                // When a measured boretrack reaches below the stemming depth, the
                                // axis end of the offset comes from the boretrack rather than the
                                // straight axis point ceil.
                                if (BoretrackMeasure.Count > 0)
                                {
                                    if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                    {
                                        // LookForProjectionPlaneInBoretrack gets the same plane
                                        // and ceil and returns a point p with a founded flag.
                                        Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                        // With no boretrack point found, the search stops and no
                                        // critical offset is recorded for this profile.
                                        if (!p2.founded)
                                        {
                                            break;
                                        }
                                        // canDraw is false for critical offsets; only the sweep
                                        // lists below are switched to drawable.
                                        criticalOffSetCB = new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false };
                                        hasCriticalCB = true;
                                        break;
                                    }
                                }
                                // Without boretrack data, the offset counts only if the axis point
                                // is below the position after stemming.
                                if (ceil.Z < getPositionAfterStemming().Z)
                                {
                                    criticalOffSetCB = new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false };
                                    hasCriticalCB = true;
                                }
                                break;
                            }
                            else continue;
                        }
                        else
                        {
                            // The segment's line is intersected with the plane, and the result may
                            // fall outside the segment's ends.
                            project1 = Mathes.projectionLineInPlane(new List<Vector3>() { point1, point2, point3 }, new List<Vector3>() { listPointsCB[index + 1], listPointsCB[index] });
                            // Because the segment is required to be non-flat, Z changes steadily
                            // along it, so this Z test is the same as being on the segment.
                            // Example: a segment from Z 10 to 8 accepts a crossing at 9 and
                            // rejects one at 7.5.
                            if ((listPointsCB[index + 1].Z >= project1.Z && listPointsCB[index].Z <= project1.Z) || (listPointsCB[index + 1].Z <= project1.Z && listPointsCB[index].Z >= project1.Z))
                            {
                                if (Math.Abs(listPointsCB[index + 1].Z - listPointsCB[index].Z) > 0.001)
                                {
                                    if (BoretrackMeasure.Count > 0)
                                    {
                                        if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                        {
                                            Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                            if (!p2.founded)
                                            {
                                                break;
                                            }
                                            criticalOffSetCB = new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false };
                                            hasCriticalCB = true;
                                            break;
                                        }
                                    }
                                    if (ceil.Z < getPositionAfterStemming().Z)
                                    {
                                        criticalOffSetCB = new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false };
                                        hasCriticalCB = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // The same search is repeated on the straight profile, starting from its own
                    // nearest axis point. It writes criticalOffSetStreitCB and sets the same
                    // hasCriticalCB flag.
                    ceil = ProjectionMax2;
                    for (index = 0; index < listPointsStraitCB.Count - 1; index++)
                    {
                        Vector3 point1, point2, point3, project1;
                        point1 = ceil + new Vector3(0.00001f, 0, 0);
                        point2 = ceil + baseZ;
                        point3 = point1 + Vector3.Cross(baseZ, Vector3.UnitZ) / Vector3.Cross(baseZ, Vector3.UnitZ).Length();
                        project1 = new Vector3();

                        if (Mathes.isSingular(new List<Vector3>() { listPointsStraitCB[index + 1] - listPointsStraitCB[index], point2 - point1, point3 - point1 }))
                        {
                            if (Vector3.Distance(listPointsStraitCB[index + 1], ceil) < Vector3.Distance(listPointsStraitCB[index], ceil))
                            {
                                project1 = listPointsStraitCB[index + 1];
                            }
                            else
                            {
                                project1 = listPointsStraitCB[index];
                            }
                            if (((listPointsStraitCB[index + 1].Z >= project1.Z && listPointsStraitCB[index].Z <= project1.Z) || (listPointsStraitCB[index + 1].Z <= project1.Z && listPointsStraitCB[index].Z >= project1.Z)) && Math.Abs(listPointsStraitCB[index + 1].Z - listPointsStraitCB[index].Z) > 0.001)
                            {
                                if (BoretrackMeasure.Count > 0)
                                {
                                    if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                    {
                                        Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                        if (!p2.founded)
                                        {
                                            break;
                                        }
                                        criticalOffSetStreitCB = new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false };
                                        hasCriticalCB = true;
                                        break;
                                    }
                                }
                                if (ceil.Z < getPositionAfterStemming().Z)
                                {
                                    criticalOffSetStreitCB = new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false };
                                    hasCriticalCB = true;
                                }
                                break;
                            }
                            else continue;
                        }
                        else
                        {
                            project1 = Mathes.projectionLineInPlane(new List<Vector3>() { point1, point2, point3 }, new List<Vector3>() { listPointsStraitCB[index + 1], listPointsStraitCB[index] });
                            if ((listPointsStraitCB[index + 1].Z >= project1.Z && listPointsStraitCB[index].Z <= project1.Z) || (listPointsStraitCB[index + 1].Z <= project1.Z && listPointsStraitCB[index].Z >= project1.Z))
                            {
                                if (Math.Abs(listPointsStraitCB[index + 1].Z - listPointsStraitCB[index].Z) > 0.001)
                                {
                                    if (BoretrackMeasure.Count > 0)
                                    {
                                        if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                        {
                                            Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                            if (!p2.founded)
                                            {
                                                break;
                                            }
                                            criticalOffSetStreitCB = new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false };
                                            hasCriticalCB = true;
                                            break;
                                        }
                                    }
                                    if (ceil.Z < getPositionAfterStemming().Z)
                                    {
                                        criticalOffSetStreitCB = new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false };
                                        hasCriticalCB = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                // The sweep restarts at the stemming point. Each pass of the while loop cuts the
                // profile once at the current axis point ceil.
                ceil = Position + p1 * Stemming;
                // goLoop2 marks that the toe sample has been taken, so the next step past Length
                // ends the sweep.
                bool goLoop2 = false;
                while (goLoop)
                {
                    int index;
                    for (index = 0; index < listPointsCB.Count - 1; index++)
                    {
                        Vector3 point1, point2, point3, project1;
                        point1 = ceil + new Vector3(0.00001f, 0, 0);
                        point2 = ceil + baseZ;
                        point3 = point1 + Vector3.Cross(baseZ, Vector3.UnitZ) / Vector3.Cross(baseZ, Vector3.UnitZ).Length();
                        project1 = new Vector3();

                        if (Mathes.isSingular(new List<Vector3>() { listPointsCB[index + 1] - listPointsCB[index], point2 - point1, point3 - point1 }))
                        {
                            if (Vector3.Distance(listPointsCB[index + 1], ceil) < Vector3.Distance(listPointsCB[index], ceil))
                            {
                                project1 = listPointsCB[index + 1];
                            }
                            else
                            {
                                project1 = listPointsCB[index];
                            }
                            if (((listPointsCB[index + 1].Z >= project1.Z && listPointsCB[index].Z <= project1.Z) || (listPointsCB[index + 1].Z <= project1.Z && listPointsCB[index].Z >= project1.Z)) && Math.Abs(listPointsCB[index + 1].Z - listPointsCB[index].Z) > 0.001)
                            {
                                if (BoretrackMeasure.Count > 0)
                                {
                                    if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                    {
                                        Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                        if (!p2.founded)
                                        {
                                            break;
                                        }
                                        // Adds one offset from the boretrack point to the profile
                                        // crossing, then stops the segment search for this depth.
                                        myOffSetCB.Add(new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false });
                                        break;
                                    }
                                }
                                if (ceil.Z < getPositionAfterStemming().Z)
                                {
                                    // Depths at or above the position after stemming add nothing,
                                    // so the list can have fewer entries than sweep steps.
                                    myOffSetCB.Add(new offSet() { p1 = ceil,  p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false });
                                }
                                break;
                            }
                            else continue;
                        }
                        else
                        {
                            project1 = Mathes.projectionLineInPlane(new List<Vector3>() { point1, point2, point3 }, new List<Vector3>() { listPointsCB[index + 1], listPointsCB[index] });
                            if ((listPointsCB[index + 1].Z >= project1.Z && listPointsCB[index].Z <= project1.Z) || (listPointsCB[index + 1].Z <= project1.Z && listPointsCB[index].Z >= project1.Z))
                            {
                                if (Math.Abs(listPointsCB[index + 1].Z - listPointsCB[index].Z) > 0.001)
                                {
                                    if (BoretrackMeasure.Count > 0)
                                    {
                                        if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                        {
                                            Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                            if (!p2.founded)
                                            {
                                                break;
                                            }
                                            myOffSetCB.Add(new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false });
                                            break;
                                        }
                                    }
                                    if (ceil.Z < getPositionAfterStemming().Z)
                                    {
                                        myOffSetCB.Add(new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false });
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // Example with a unit p1, Stemming 2, Length 10 and BurdenViewOffset 1.5:
                    // samples fall at 2, 3.5, 5, 6.5, 8 and 9.5. The next step, 11, passes Length,
                    // so ceil jumps to the real toe for one last sample. The step after that ends
                    // the loop.
                    ceil += p1 * (float)BurdenViewOffset;
                    if (Vector3.Distance(ceil, Position) > Length && goLoop2)
                    {
                        goLoop = false;
                    }
                    else if(Vector3.Distance(ceil, Position) > Length && !goLoop2)
                    {
                        // The toe is sampled exactly even when the step size does not divide the
                        // hole length.
                        ceil = getToeRealPosition();
                        goLoop2 = true;
                    }
                }
                // Drops any entry whose profile point is the zero vector, the value project1
                // starts with.
                myOffSetCB = myOffSetCB.Where(r => r.p2 != new Vector3()).ToList();
                if (myOffSetCB.Count > 2)
                {
                    // The toe sample can nearly repeat the last stepped sample. If their axis
                    // points are within 0.05, the toe entry is removed.
                    if (Vector3.Distance(myOffSetCB.Last().p1, myOffSetCB[myOffSetCB.Count - 2].p1) < 0.05f)
                        myOffSetCB.RemoveAt(myOffSetCB.Count - 1);
                    // BurdenToe is taken from the last remaining entry, and only when more than
                    // two entries were left after filtering.
                    BurdenToe = myOffSetCB.Last().distance;
                }
                for (int index = 0; index < myOffSetCB.Count; index++)
                {
                    // Each entry is replaced by a copy with canDraw set to true. This marks the
                    // sweep results as drawable, while the critical offsets stay false.
                    myOffSetCB[index] = new offSet() { canDraw = true, distance = myOffSetCB[index].distance, p1 = myOffSetCB[index].p1, p2 = myOffSetCB[index].p2 };
                }
                // Reading listPointsCB[1] needs at least two profile points. With one point the
                // index throws and the outer catch ends the method before the straight data and
                // buffers are built.
                p1 = listPointsCB[1] - listPointsCB[0];
                p1 = new Vector3(p1.X, p1.Y, 0);
                // MyOffSetStreitCB is reset here. The straight sweep below fills myOffSetStreitCB,
                // and the limit points then read MyOffSetStreitCB[0].
                MyOffSetStreitCB = new List<offSet>();
                goLoop = true;
                // The axis direction and perpendicular frame are rebuilt the same way as at the
                // start, including the near-vertical substitute. The straight sweep therefore
                // steps along the same axis.
                p1 = getToePosition() - Position;
                p1.Normalize();
                baseZ = new Vector3();
                if (Math.Abs(p1.X) < 0.001f && Math.Abs(p1.Y) < 0.001f)
                {
                    baseZ = Vector3.UnitX;
                    p1 = new Vector3(0, 0.001f, -0.99f);
                    baseZ = Vector3.Cross(p1, Vector3.UnitZ);
                    baseZ = Vector3.Cross(p1, baseZ);
                }
                else
                {
                    baseZ = Vector3.Cross(p1, Vector3.UnitZ);
                    baseZ = Vector3.Cross(p1, baseZ);
                }
                baseZ.Normalize();
                ceil = Position + p1 * Stemming;
                goLoop2 = false;
                while (goLoop)
                {
                    int index;
                    // Same sweep as above, run on ListPointsStraitCB. It uses the same stemming
                    // start, step, toe sample and boretrack rules, and adds to myOffSetStreitCB.
                    for (index = 0; index < ListPointsStraitCB.Count - 1; index++)
                    {
                        Vector3 point1, point2, point3, project1;
                        point1 = ceil + new Vector3(0.00001f, 0, 0);
                        point2 = ceil + baseZ;
                        point3 = point1 + Vector3.Cross(baseZ, Vector3.UnitZ) / Vector3.Cross(baseZ, Vector3.UnitZ).Length();
                        project1 = new Vector3();

                        if (Mathes.isSingular(new List<Vector3>() { ListPointsStraitCB[index + 1] - ListPointsStraitCB[index], point2 - point1, point3 - point1 }))
                        {
                            if (Vector3.Distance(ListPointsStraitCB[index + 1], ceil) < Vector3.Distance(ListPointsStraitCB[index], ceil))
                            {
                                project1 = ListPointsStraitCB[index + 1];
                            }
                            else
                            {
                                project1 = ListPointsStraitCB[index];
                            }
                            if (((ListPointsStraitCB[index + 1].Z >= project1.Z && ListPointsStraitCB[index].Z <= project1.Z) || (ListPointsStraitCB[index + 1].Z <= project1.Z && ListPointsStraitCB[index].Z >= project1.Z)) && Math.Abs(ListPointsStraitCB[index + 1].Z - ListPointsStraitCB[index].Z) > 0.001)
                            {
                                if (BoretrackMeasure.Count > 0)
                                {
                                    if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                    {
                                        Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                        if (!p2.founded)
                                        {
                                            break;
                                        }
                                        myOffSetStreitCB.Add(new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false });
                                        break;
                                    }
                                }
                                if (ceil.Z < getPositionAfterStemming().Z)
                                {
                                    myOffSetStreitCB.Add(new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false });
                                }
                                break;
                            }
                            else continue;
                        }
                        else
                        {
                            project1 = Mathes.projectionLineInPlane(new List<Vector3>() { point1, point2, point3 }, new List<Vector3>() { ListPointsStraitCB[index + 1], ListPointsStraitCB[index] });
                            if ((ListPointsStraitCB[index + 1].Z >= project1.Z && ListPointsStraitCB[index].Z <= project1.Z) || (ListPointsStraitCB[index + 1].Z <= project1.Z && ListPointsStraitCB[index].Z >= project1.Z))
                            {
                                if (Math.Abs(ListPointsStraitCB[index + 1].Z - ListPointsStraitCB[index].Z) > 0.001)
                                {
                                    if (BoretrackMeasure.Count > 0)
                                    {
                                        if (BoretrackMeasure.Min(r => r.Z) < getPositionAfterStemming().Z)
                                        {
                                            Borehole.projectionPlaneInBoretrack p2 = LookForProjectionPlaneInBoretrack(point1, point2, point3, ceil);
                                            if (!p2.founded)
                                            {
                                                break;
                                            }
                                            myOffSetStreitCB.Add(new offSet() { p1 = p2.p, p2 = project1, distance = Vector3.Distance(p2.p, project1), canDraw = false });
                                            break;
                                        }
                                    }
                                    if (ceil.Z < getPositionAfterStemming().Z)
                                    {
                                        myOffSetStreitCB.Add(new offSet() { p1 = ceil, p2 = project1, distance = Vector3.Distance(ceil, project1), canDraw = false });
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    ceil += p1 * (float)BurdenViewOffset;
                    if (Vector3.Distance(ceil, Position) > Length && goLoop2)
                    {
                        goLoop = false;
                    }
                    else if (Vector3.Distance(ceil, Position) > Length && !goLoop2)
                    {
                        ceil = getToeRealPosition();
                        goLoop2 = true;
                    }
                }
                // Every straight offset is made drawable. Unlike the first sweep, this list gets
                // no zero-vector filter and no duplicate-toe removal.
                for (int index = 0; index < myOffSetStreitCB.Count; index++)
                {
                    myOffSetStreitCB[index] = new offSet() { canDraw = true, distance = myOffSetStreitCB[index].distance, p1 = myOffSetStreitCB[index].p1, p2 = myOffSetStreitCB[index].p2 };
                }
                ListPointsStraitLimitsCB.Clear();
                // The limit direction runs from the axis to the profile at the first straight
                // offset. If MyOffSetStreitCB is empty the index throws and the catch skips the
                // limit points and buffers.
                p1 = MyOffSetStreitCB[0].p2 - MyOffSetStreitCB[0].p1;
                p1.Normalize();
                // Three line pairs, collar to toe, are shifted along that direction by the low,
                // ideal and high burden. Example: IdealBurden 4 with BurdenTolerance 10 gives 3.6,
                // 4 and 4.4.
                ListPointsStraitLimitsCB.Add(Position + p1 * (float)(IdealBurden - IdealBurden * BurdenTolerance/100));
                ListPointsStraitLimitsCB.Add(getToePosition() + p1 * (float)(IdealBurden - IdealBurden * BurdenTolerance / 100));
                ListPointsStraitLimitsCB.Add(Position + p1 * (float)(IdealBurden));
                ListPointsStraitLimitsCB.Add(getToePosition() + p1 * (float)(IdealBurden));
                ListPointsStraitLimitsCB.Add(Position + p1 * (float)(IdealBurden + IdealBurden * BurdenTolerance/ 100));
                ListPointsStraitLimitsCB.Add(getToePosition() + p1 * (float)(IdealBurden + IdealBurden * BurdenTolerance/ 100));

                List<XNAControl.VertexPositionColorNormal> VPC = new List<XNAControl.VertexPositionColorNormal>();
                Vector3 baseX, baseY;
                List<int> indexL = new List<int>();

                List<int> indexL2 = new List<int>();

                List<Vector3> points = new List<Vector3>();
                // The first argument is twice the low burden, so with the example values above the
                // red cylinder uses 7.2. The points are in a local frame whose Z runs along the
                // hole length.
                points.AddRange(Cylinder.getPoints((float)IdealBurden * (1 - (float)BurdenTolerance / 100) * 2, Length, 0, Main.GetInstance().HighPerformance));

                // baseX, baseY and baseZ form an orthonormal frame with baseZ along the hole
                // direction. This frame maps cylinder points into world space.
                baseZ = DirectionBorehole;
                baseZ.Normalize();
                baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();
                // For a straight-down hole, baseZ × UnitZ is zero and cannot be normalized, so the
                // horizontal world axes are used instead. This applies only to an exact match with
                // -UnitZ.
                if (baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }
                // Each local point becomes Position + X·baseX + Y·baseY + Z·baseZ, so the cylinder
                // starts at the collar and follows the hole.
                points = points.Select(t => baseX * t.X + baseY * t.Y + Position + baseZ * t.Z).ToList();

                // Normals point from each vertex toward the red cylinder's center and are not
                // normalized. The same center is reused for the green and blue cylinders.
                Vector3 centerPoint = Mathes.getCenterOfPoints(points);
                foreach (Vector3 p in points)
                {
                    VPC.Add(new XNAControl.VertexPositionColorNormal() { Position = p, Color = Microsoft.Xna.Framework.Color.Red, Normal = centerPoint - p });
                }

                points = new List<Vector3>();
                List<Vector3> points2 = new List<Vector3>();
                // Green cylinder at the ideal burden, built in the same frame and appended after
                // the red vertices.
                points2.AddRange(Cylinder.getPoints((float)(IdealBurden * 2), Length, 0, Main.GetInstance().HighPerformance));
                points = points2.Select(t => baseX * t.X + baseY * t.Y + Position + baseZ * t.Z).ToList();
                foreach (Vector3 p in points)
                {
                    VPC.Add(new XNAControl.VertexPositionColorNormal() { Position = p, Color = Microsoft.Xna.Framework.Color.Green, Normal = centerPoint - p });
                }

                points = new List<Vector3>();
                points2 = new List<Vector3>();
                // Blue cylinder at the high burden. Its vertex count, points2.Count, is used as
                // the stride when offsetting indices.
                points2.AddRange(Cylinder.getPoints((float)IdealBurden * (1 + (float)BurdenTolerance / 100) * 2, Length, 0, Main.GetInstance().HighPerformance));
                points = points2.Select(t => baseX * t.X + baseY * t.Y + Position + baseZ * t.Z).ToList();
                foreach (Vector3 p in points)
                {
                    VPC.Add(new XNAControl.VertexPositionColorNormal() { Position = p, Color = Microsoft.Xna.Framework.Color.Blue, Normal = centerPoint - p });
                }

                indexL = new List<int>();
                indexL2 = new List<int>();
                // One cylinder's index pattern is repeated three times, shifted by 0, 1 and 2
                // times points2.Count. This works only if all three getPoints calls return the
                // same number of vertices.
                indexL2 = Cylinder.getIndexWithOutHead(Main.GetInstance().HighPerformance);
                indexL.AddRange(indexL2);
                indexL.AddRange(indexL2.Select(t => t + points2.Count));
                indexL.AddRange(indexL2.Select(t => t + 2 * points2.Count));
                // The graphics device is fetched from the main XNA control once and kept for later
                // rebuilds.
                if (DeviceToCriticalBurden == null) DeviceToCriticalBurden = Main.GetInstance().getXNA().getDevice();
                // Vertices and indices go into write-only GPU buffers, with indices stored as
                // 32-bit ints. The new buffers replace VertexBufferCB and IndexBufferCB.
                VertexBuffer vb = new VertexBuffer(DeviceToCriticalBurden, XNAControl.VertexPositionColorNormal.VertexDeclaration, VPC.Count, BufferUsage.WriteOnly);
                vb.SetData(VPC.Select(r=>r).ToArray());
                VertexBufferCB = vb;
                IndexBuffer ib = new IndexBuffer(DeviceToCriticalBurden, typeof(int), indexL.Count, BufferUsage.WriteOnly);
                ib.SetData(indexL.Select(r => r).ToArray());
                IndexBufferCB = ib;
            }
            catch (Exception)
            {

            }
        }
    }
}
