/*
 * Computes, for one blast hole, its spacing (plan distance to a neighbour in the same row) and its
 * burden at the collar and at the toe (distance to the crest or toe line, or to the nearest hole
 * in a lower-numbered row). The method reads the terrain's hole list, its crest and toe polylines,
 * the triangulation vertices and the configured defaults, all through Main.GetInstance(). It
 * writes its results into this hole's spacing, burden and toe fields and point lists, which other
 * code can use to draw the measurements. The collar-side burden is computed before the toe block,
 * and the single-row toe case reuses positionBurden from that first block. Any exception inside
 * the body is caught and dropped, so fields keep whatever was assigned before the throw.
 */
using TellaRio;
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {

        /// <summary>
        /// Takes no arguments and returns nothing; every result goes into fields of this hole. The
        /// row-1 and single-row cases need the other holes' LineNumber values to be set before this
        /// is called.
        /// </summary>
        public void calculateBurdenAndSpacingWithoutBackground()
        {
            // Every step runs inside one try, so a LINQ First, Max or Average on an empty
            // sequence, or an index into a list shorter than two, ends the whole calculation at
            // that point without reporting anything.
            try
            {

                // In high-performance mode nothing is recomputed, and all spacing and burden
                // fields keep their earlier values.
                if (Main.GetInstance().HighPerformance)
                {
                    return;
                }
                else
                {
                    //Primeiro calculo da Spacing
                    if (this.LineNumber < 1)
                    {
                        // A hole with LineNumber below 1 takes no part in the row logic: its
                        // burden point sits on the hole itself, both burdens are zero, and spacing
                        // is not touched in this branch.
                        positionBurden = this.Position;
                        Burden = 0;
                        BurdenToe = 0;
                        // The toe burden segment becomes two identical toe points, so it has zero
                        // length. Add appends to the current list and does not replace it.
                        BurdenToePosition.Add(getToeRealPosition());
                        BurdenToePosition.Add(BurdenToePosition[0]);
                    }
                    else
                    {
                        // Candidate neighbours are the holes in any row numbered 1 or above. This
                        // hole is itself in the list when its LineNumber is at least 1, which
                        // every later Count and First depends on.
                        List<Borehole> Boreholes_0_Filtered = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.LineNumber > 0).ToList();
                        // Keeping only the 20 holes nearest in plan bounds the LINQ work below.
                        // This hole is at distance zero, so it always survives the cut, and every
                        // later neighbour search only sees these 20.
                        if (Boreholes_0_Filtered.Count > 20)//filtrar pelos 20 mais proximos
                        {
                            Boreholes_0_Filtered = Boreholes_0_Filtered
                                .Select(x => new { x, distance = Vector2.Distance(new Vector2(this.Position.X, this.Position.Y), new Vector2(x.Position.X, x.Position.Y)) })
                                .OrderBy(x => x.distance)
                                .Take(20)
                                .Select(x => x.x)
                                .ToList();
                        }
                        // Cleared first so that a path which never reaches a spacing assignment
                        // leaves an empty list instead of points from an earlier call.
                        SpacingToePosition = new List<Vector3>();
                        // caso exista pelo menos um furo na mesma linha
                        if (Boreholes_0_Filtered.Where(x => x.LineNumber == this.LineNumber).Count() > 1)
                        {
                            // Count greater than one means at least one other hole shares this
                            // row, because this hole is one of them. The initial order by world X
                            // only makes First and Last the row's extreme holes in X for the line
                            // fit.
                            List<Borehole> listPoints = Boreholes_0_Filtered.Where(x => x.LineNumber == this.LineNumber).OrderBy(x => x.Position.X).ToList();

                            // The code uses the fitted result's X as the intercept and its Y as
                            // the slope of a plan line y = X + Y·x fitted through the row's collar
                            // positions.
                            Vector3 x0 = Mathes.RegresionMMQ2D(listPoints.Select(x => x.Position).ToList());

                            // Two points on the fitted line at the X of the row's first and last
                            // holes, with Z set to zero, give the row direction in plan.
                            Vector3 point1 = new Vector3(listPoints.First().Position.X, x0.X + x0.Y * listPoints.First().Position.X, 0.0f);
                            Vector3 point2 = new Vector3(listPoints.Last().Position.X, x0.X + x0.Y * listPoints.Last().Position.X, 0.0f);
                            // baseX is the unit row direction in plan. For a row fitted as y = 2 +
                            // 0·x from x = 0 to x = 10, point1 = (0,2,0), point2 = (10,2,0) and
                            // baseX = (1,0,0).
                            Vector3 baseX = point2 - point1;
                            baseX.Normalize();
                            Vector3 baseY = Vector3.UnitZ;
                            // The third axis is Cross(UnitZ, baseX), which lies in plan at a right
                            // angle to the row. For baseX = (1,0,0) it gives (0,1,0), so the base
                            // is right-handed with vertical as the second axis.
                            Vector3 baseZ = Vector3.Cross(baseY, baseX);
                            baseZ.Normalize();
                            // Re-sorts the row by the X component that getPointInNewBase returns
                            // for the base built above, whose first axis is the fitted row
                            // direction. Adjacent entries then follow the row's own direction,
                            // including for rows that run close to world Y, where the world-X
                            // order would not.
                            listPoints = listPoints.Select(x => new { x, position = Mathes.getPointInNewBase(x.Position, new List<Vector3>() { baseX, baseY, baseZ }) }).OrderBy(x => x.position.X).Select(x => x.x).ToList();
                            // Walks the sorted row to find this hole's slot. Only the matching
                            // entry assigns spacing, so if no entry matches, spacing and
                            // SpacingToePosition stay as set above.
                            for (int ponit_counter = 0; ponit_counter < listPoints.Count; ponit_counter = ponit_counter + 1)
                            {
                                // A hole is matched by a 3D distance under 0.001 rather than by
                                // reference, so a second hole at the same coordinates would also
                                // match, and the later match would overwrite the values.
                                if (Vector3.Distance(this.Position, listPoints[ponit_counter].Position) < 0.001f)
                                {
                                    // Any hole except the last in the row measures spacing forward
                                    // to the next hole. The last hole measures back to the
                                    // previous one, so an end hole still gets a value. A row of
                                    // exactly two holes gives both the same spacing.
                                    if (ponit_counter != listPoints.Count - 1)
                                    {
                                        // Spacing is the plan distance between collars, with both
                                        // Z values set to zero. For collars (0,0,12) and (3,4,8)
                                        // it is 5, whatever the height difference.
                                        spacing = Vector3.Distance(new Vector3(listPoints[ponit_counter].Position.X, listPoints[ponit_counter].Position.Y, 0), new Vector3(listPoints[ponit_counter + 1].Position.X, listPoints[ponit_counter + 1].Position.Y, 0));
                                        // When useSpacingVectorPostion is set, the spacing point
                                        // is not changed here, so a point chosen elsewhere
                                        // survives while the distance is still recomputed.
                                        if (!this.useSpacingVectorPostion)
                                        {
                                            positionSpacing = listPoints[ponit_counter + 1].Position;
                                        }

                                        //Spacing toe
                                        Vector3 TOE_POINT_START = Boreholes_0_Filtered.Where(x => Vector3.Distance(x.Position, listPoints[ponit_counter].Position) < 0.001f).First().getToeRealPosition();
                                        // The toe points are found by searching the filtered list
                                        // again for the hole at each collar position, then asking
                                        // that hole for getToeRealPosition, so for an inclined
                                        // hole the toe spacing can differ from the collar spacing.
                                        Vector3 TOE_POINT_END = Boreholes_0_Filtered.Where(x => Vector3.Distance(x.Position, listPoints[ponit_counter + 1].Position) < 0.001f).First().getToeRealPosition();

                                        // Toe spacing is also a plan distance, here between the
                                        // two holes' real toe points.
                                        SpacingToe = Vector3.Distance(new Vector3(TOE_POINT_START.X, TOE_POINT_START.Y, 0), new Vector3(TOE_POINT_END.X, TOE_POINT_END.Y, 0));
                                        // The second marker point starts at the first toe and
                                        // moves along the unit plan direction toward the second
                                        // toe, scaled by spacingToe, so it keeps the first toe's
                                        // Z. With toes (0,0,-10) and (3,4,-12), and spacingToe 5,
                                        // the unit direction is (0.6,0.8,0) and the point is
                                        // (3,4,-10).
                                        SpacingToePosition = new List<Vector3>() { TOE_POINT_START, TOE_POINT_START + (new Vector3(TOE_POINT_END.X, TOE_POINT_END.Y, 0) - new Vector3(TOE_POINT_START.X, TOE_POINT_START.Y, 0)) / (new Vector3(TOE_POINT_END.X, TOE_POINT_END.Y, 0) - new Vector3(TOE_POINT_START.X, TOE_POINT_START.Y, 0)).Length() * spacingToe };
                                    }
                                    else
                                    {
                                        // Mirror of the case above for the last hole of the row:
                                        // the neighbour is the previous entry at index
                                        // ponit_counter - 1. That index exists because the row
                                        // holds at least two holes.
                                        spacing = Vector3.Distance(new Vector3(listPoints[ponit_counter].Position.X, listPoints[ponit_counter].Position.Y, 0), new Vector3(listPoints[ponit_counter - 1].Position.X, listPoints[ponit_counter - 1].Position.Y, 0));
                                        if (!this.useSpacingVectorPostion)
                                        {
                                            positionSpacing = listPoints[ponit_counter - 1].Position;
                                        }

                                        //Spacing toe
                                        Vector3 TOE_POINT_START = Boreholes_0_Filtered.Where(x => Vector3.Distance(x.Position, listPoints[ponit_counter].Position) < 0.001f).First().getToeRealPosition();
                                        // The toe segment runs from this hole's toe back toward
                                        // the previous hole's toe, so its second marker point is
                                        // placed behind this hole along the row.
                                        Vector3 TOE_POINT_END = Boreholes_0_Filtered.Where(x => Vector3.Distance(x.Position, listPoints[ponit_counter - 1].Position) < 0.001f).First().getToeRealPosition();

                                        SpacingToe = Vector3.Distance(new Vector3(TOE_POINT_START.X, TOE_POINT_START.Y, 0), new Vector3(TOE_POINT_END.X, TOE_POINT_END.Y, 0));
                                        SpacingToePosition = new List<Vector3>() { TOE_POINT_START, TOE_POINT_START + (new Vector3(TOE_POINT_END.X, TOE_POINT_END.Y, 0) - new Vector3(TOE_POINT_START.X, TOE_POINT_START.Y, 0)) / (new Vector3(TOE_POINT_END.X, TOE_POINT_END.Y, 0) - new Vector3(TOE_POINT_START.X, TOE_POINT_START.Y, 0)).Length() * spacingToe };
                                    }
                                }
                            }
                        }
                        else
                        {
                            //calculo do spacing de acordo com o spacing do plano
                            spacing = Main.GetInstance().ConfigBoreholes.Spacing;
                            // With no same-row neighbour among the 20 candidates, the configured
                            // plan spacing is used, and unless the caller has fixed the spacing
                            // point, that point is placed one spacing along world +X.
                            if (!this.useSpacingVectorPostion)
                            {
                                this.PositionSpacing = this.Position + Vector3.UnitX * spacing;
                            }


                            // Toe spacing falls back to the same configured value, and its marker
                            // runs along world +X from the real toe point.
                            SpacingToe = Main.GetInstance().ConfigBoreholes.Spacing;
                            // getToeRealPosition is called twice here, so both points come from
                            // the same toe only if that call returns the same value each time.
                            SpacingToePosition = new List<Vector3>() { getToeRealPosition(), (getToeRealPosition() + Vector3.UnitX * spacingToe) };
                        }

                        // Burden is only measured when angle is 50 or less. Above that, the else
                        // branch near the end gives zero burden with the burden point on the hole.
                        if (this.angle <= 50)
                        {
                            bool isNearCreastLine = true;

                            // isNearCreastLine only says whether a usable crest polyline exists,
                            // meaning at least two crest points, which the Take(2) indexing below
                            // needs. It does not look at how near the crest is.
                            if (Main.GetInstance().getTerrain().CrestAndToe != null)
                            {
                                if (Main.GetInstance().getTerrain().CrestAndToe.Crest.Count > 1)
                                {
                                    isNearCreastLine = true;
                                }
                                else
                                {
                                    isNearCreastLine = false;
                                }
                            }
                            else
                            {
                                isNearCreastLine = false;
                            }

                            // Row 1 measures burden to the crest when there is one. Without a
                            // crest, it uses the configured burden when it is the only row, or
                            // else the nearest hole in a higher row.
                            if (this.LineNumber == 1)
                            {
                                if (isNearCreastLine)
                                {
                                    // The two crest points nearest in plan are treated as the
                                    // local crest segment. They are the nearest vertices, which
                                    // need not be neighbours along the polyline.
                                    List<Vector3> Crests = Main.GetInstance().getTerrain().CrestAndToe.Crest.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(this.Position.X, this.Position.Y, 0)) })
                                    .OrderBy(x => x.distance)
                                    .Take(2)
                                    .Select(x => x.x).ToList();
                                    //verificar se a projeção é interior
                                    if (Mathes.verifyIfPointIsInsideLineSegment(Crests[0], Crests[1], Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]), this.diameter / 2))
                                    {
                                        // When this hole projects inside the crest segment, within
                                        // a tolerance of half the hole diameter, burden is the
                                        // plan length of the perpendicular to it. The burden point
                                        // is that foot of the perpendicular, at the collar's
                                        // height.
                                        Vector3 flatVector = Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]) - this.Position;
                                        flatVector = new Vector3(flatVector.X, flatVector.Y, 0);
                                        this.burden = flatVector.Length();
                                        if (!this.useBurdenVectorPosition)
                                        {
                                            this.PositionBurden = this.Position + flatVector;
                                        }
                                    }
                                    else
                                    {
                                        // When the projection falls outside the segment, the
                                        // nearer of the two crest vertices in plan is used. With
                                        // plan distances 3.2 and 4.1, burden is 3.2 and the burden
                                        // point is the first crest vertex at the collar's Z.
                                        Vector3 flatVector1 = Crests[0] - this.Position;
                                        Vector3 flatVector2 = Crests[1] - this.Position;
                                        flatVector1 = new Vector3(flatVector1.X, flatVector1.Y, 0);
                                        flatVector2 = new Vector3(flatVector2.X, flatVector2.Y, 0);
                                        float d1 = flatVector1.Length();
                                        float d2 = flatVector2.Length();
                                        // A strict less-than sends ties to the second vertex.
                                        if (d1 < d2)
                                        {
                                            this.burden = d1;
                                            if (!this.useBurdenVectorPosition)
                                            {
                                                this.PositionBurden = this.Position + flatVector1;
                                            }
                                        }
                                        else
                                        {
                                            this.burden = d2;
                                            if (!this.useBurdenVectorPosition)
                                            {
                                                this.PositionBurden = this.Position + flatVector2;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // A single distinct line number among the candidates means
                                    // only row 1 is present nearby, so no other row can set the
                                    // burden and the configured burden is used.
                                    if (Boreholes_0_Filtered.Select(x => x.LineNumber).Distinct().Count() == 1)
                                    {
                                        this.burden = Main.GetInstance().ConfigBoreholes.Burden;
                                        if (!this.useBurdenVectorPosition)
                                        {
                                            List<Vector3> Crests = Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList();
                                            if (Crests.Count == 0)
                                            {
                                                this.PositionBurden = this.Position - Vector3.UnitY * this.burden;
                                            }
                                            else
                                            {
                                                // Only vertices within 10 units of the collar,
                                                // measured in 3D, are kept. If none remain, the Max
                                                // below throws and the catch ends the calculation.
                                                Crests = Crests.Where(x => Vector3.Distance(x, this.Position) < 10).ToList();
                                                // More than 1000 nearby vertices are thinned to a
                                                // fixed-size sample by RandomSample.getSampleFixed,
                                                // which keeps the band search below cheap.
                                                if (Crests.Count > 1000)
                                                {
                                                    Crests = RandomSample.getSampleFixed(Crests, 1000);
                                                }

                                                float maxZ = Crests.Max(x => x.Z);
                                                float minZ = Crests.Min(x => x.Z);
                                                // The mid height is computed as half of each bound,
                                                // which gives the average of the two. For Z between
                                                // 10 and 20 it is 15, and the first band is [14.5,
                                                // 15.5].
                                                float middle = maxZ / 2 + minZ / 2;
                                                float step = 0.5f;
                                                List<Vector3> topPoints = Crests.Where(x => x.Z >= middle - step && x.Z <= middle + step).ToList();
                                                // The band grows by 0.5 on each side until it holds
                                                // at least 50 vertices. It stops only when the
                                                // sample has 50 or more, and once the band spans the
                                                // whole Z range all of them qualify. With fewer than
                                                // 50 the single first band is kept, and if that is
                                                // empty the Average below throws.
                                                while (topPoints.Count < 50 && Crests.Count >= 50)
                                                {
                                                    step += 0.5f;
                                                    topPoints = Crests.Where(x => x.Z >= middle - step && x.Z <= middle + step).ToList();
                                                }
                                                // The direction runs from the collar to the centroid
                                                // of the mid-height vertices. It is then flattened,
                                                // so the burden point is placed in plan at the
                                                // configured burden distance.
                                                Vector3 direction = new Vector3(topPoints.Average(p => p.X), topPoints.Average(p => p.Y), topPoints.Average(p => p.Z)) - this.Position;
                                                direction = new Vector3(direction.X, direction.Y, 0);
                                                // A zero-length direction, with the centroid
                                                // straight above or below the collar, cannot be
                                                // normalised, so it falls back to world -Y.
                                                if (direction.Length() > 0)
                                                {
                                                    direction.Normalize();
                                                    this.PositionBurden = Position + direction * burden;
                                                }
                                                else
                                                {
                                                    this.PositionBurden = this.Position - Vector3.UnitY * this.burden;
                                                }
                                            }

                                        }
                                    }
                                    else
                                    {
                                        //Gerar 3D Linha
                                        //Verificar qual é a linha mais proxima
                                        int nearLine = Boreholes_0_Filtered.Where(x => x.LineNumber > 1).Select(x => new { x, distance = Vector3.Distance(this.Position, x.Position) })
                                            .OrderBy(x => x.distance)
                                            .Select(x => x.x)
                                            .First()
                                            .LineNumber;
                                        // nearLine is the row of the nearest hole in any higher
                                        // row, by 3D collar distance. With more than one line
                                        // number present and row 1 among them, such a hole always
                                        // exists. With at least two holes in that row the burden
                                        // goes to the segment through its two nearest holes.
                                        if (Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Count() > 1)
                                        {
                                            // The same projection-or-nearest-end rule used for the
                                            // crest is applied to the two plan-nearest collars of
                                            // that row.
                                            List<Vector3> Crests = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(this.Position.X, this.Position.Y, 0)) })
                                          .OrderBy(x => x.distance)
                                          .Take(2)
                                          .Select(x => x.x.Position).ToList();
                                            //verificar se a projeção é interior
                                            if (Mathes.verifyIfPointIsInsideLineSegment(Crests[0], Crests[1], Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]), this.diameter / 2))
                                            {
                                                Vector3 flatVector = Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]) - this.Position;
                                                flatVector = new Vector3(flatVector.X, flatVector.Y, 0);
                                                this.burden = flatVector.Length();
                                                if (!this.useBurdenVectorPosition)
                                                {
                                                    this.PositionBurden = this.Position + flatVector;
                                                }
                                            }
                                            else
                                            {
                                                Vector3 flatVector1 = Crests[0] - this.Position;
                                                Vector3 flatVector2 = Crests[1] - this.Position;
                                                flatVector1 = new Vector3(flatVector1.X, flatVector1.Y, 0);
                                                flatVector2 = new Vector3(flatVector2.X, flatVector2.Y, 0);
                                                float d1 = flatVector1.Length();
                                                float d2 = flatVector2.Length();
                                                if (d1 < d2)
                                                {
                                                    this.burden = d1;
                                                    if (!this.useBurdenVectorPosition)
                                                    {
                                                        this.PositionBurden = this.Position + flatVector1;
                                                    }
                                                }
                                                else
                                                {
                                                    this.burden = d2;
                                                    if (!this.useBurdenVectorPosition)
                                                    {
                                                        this.PositionBurden = this.Position + flatVector2;
                                                    }
                                                }
                                            }



                                        }
                                        else
                                        {
                                            // When the nearest row has only one candidate hole,
                                            // burden is the plan distance straight to that hole.
                                            Vector3 direction = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).First().Position - this.Position;
                                            Vector3 flatVector = new Vector3(direction.X, direction.Y, 0);
                                            this.burden = flatVector.Length();
                                            if (!this.useBurdenVectorPosition)
                                            {
                                                this.PositionBurden = this.Position + flatVector;
                                            }

                                        }

                                        // The burden point is then mirrored through the collar in
                                        // plan: for Position (0,0,5) and a burden point at (0,3,5)
                                        // the result is (0,-3,5). This happens after the branches
                                        // above, including when useBurdenVectorPosition is set.
                                        Vector3 direction1 = Position - positionBurden;
                                        Vector3 flatDirection1 = new Vector3(direction1.X, direction1.Y, 0);
                                        positionBurden = Position + flatDirection1;
                                    }
                                }
                            }
                            else
                            {
                                //Gerar 3D Linha
                                //Verificar qual é a linha mais proxima

                                int nearLine = Boreholes_0_Filtered.Where(x => x.LineNumber < this.LineNumber).Select(x => new { x, distance = Vector3.Distance(this.Position, x.Position) })
                                       .OrderBy(x => x.distance)
                                       .Select(x => x.x)
                                       .First()
                                       .LineNumber;

                                //verificar se a distancia da CREST é menor que a distancia do furo
                                bool isNearCrest = false;
                                // For rows above 1, the crest is used instead of the previous row
                                // only when the crest is closer. distancePosition is a 3D collar
                                // distance to the nearest hole in a lower row, while distanceCrest
                                // is measured in plan.
                                if (isNearCreastLine)
                                {
                                    // First needs at least one hole in a lower row among the 20
                                    // candidates, which is the same condition nearLine above
                                    // relies on.
                                    double distancePosition = Boreholes_0_Filtered.Where(x => x.LineNumber < this.LineNumber).Select(x => new { x, distance = Vector3.Distance(this.Position, x.Position) })
                                        .OrderBy(x => x.distance)
                                        .Select(x => x.distance)
                                        .First();
                                    // The start value is replaced on both branches below, since
                                    // the crest list holds at least two points here.
                                    double distanceCrest = 1000000;
                                    // The crest distance is found with the same segment rule as
                                    // the burden itself: the perpendicular when the projection
                                    // falls inside the segment, otherwise the nearer vertex.
                                    List<Vector3> Crests = Main.GetInstance().getTerrain().CrestAndToe.Crest.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(this.Position.X, this.Position.Y, 0)) })
                                    .OrderBy(x => x.distance)
                                    .Take(2)
                                    .Select(x => x.x).ToList();
                                    //verificar se a projeção é interior
                                    if (Mathes.verifyIfPointIsInsideLineSegment(Crests[0], Crests[1], Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]), this.diameter / 2))
                                    {
                                        Vector3 flatVector = Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]) - this.Position;
                                        flatVector = new Vector3(flatVector.X, flatVector.Y, 0);
                                        distanceCrest = flatVector.Length();

                                    }
                                    else
                                    {
                                        Vector3 flatVector1 = Crests[0] - this.Position;
                                        Vector3 flatVector2 = Crests[1] - this.Position;
                                        flatVector1 = new Vector3(flatVector1.X, flatVector1.Y, 0);
                                        flatVector2 = new Vector3(flatVector2.X, flatVector2.Y, 0);
                                        float d1 = flatVector1.Length();
                                        float d2 = flatVector2.Length();
                                        if (d1 < d2)
                                        {
                                            distanceCrest = d1;

                                        }
                                        else
                                        {
                                            distanceCrest = d2;


                                        }
                                    }

                                    // Example: with the nearest lower-row hole 4.5 away and the
                                    // crest 3.0 away in plan, the crest wins and the crest branch
                                    // below sets the burden.
                                    if (distanceCrest < distancePosition)
                                    {
                                        isNearCrest = true;
                                    }

                                }





                                // The crest search is repeated here and gives the same two
                                // vertices and the same distance as the test above.
                                if (isNearCrest)
                                {
                                    // calculateProfile records which case was taken: true when the
                                    // burden is measured to the crest, false when it is measured
                                    // to a hole row.
                                    calculateProfile = true;
                                    List<Vector3> Crests = Main.GetInstance().getTerrain().CrestAndToe.Crest.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(this.Position.X, this.Position.Y, 0)) })
                                   .OrderBy(x => x.distance)
                                   .Take(2)
                                   .Select(x => x.x).ToList();
                                    //verificar se a projeção é interior
                                    if (Mathes.verifyIfPointIsInsideLineSegment(Crests[0], Crests[1], Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]), this.diameter / 2))
                                    {
                                        Vector3 flatVector = Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]) - this.Position;
                                        flatVector = new Vector3(flatVector.X, flatVector.Y, 0);
                                        this.burden = flatVector.Length();
                                        if (!this.useBurdenVectorPosition)
                                        {
                                            this.PositionBurden = this.Position + flatVector;
                                        }
                                    }
                                    else
                                    {
                                        Vector3 flatVector1 = Crests[0] - this.Position;
                                        Vector3 flatVector2 = Crests[1] - this.Position;
                                        flatVector1 = new Vector3(flatVector1.X, flatVector1.Y, 0);
                                        flatVector2 = new Vector3(flatVector2.X, flatVector2.Y, 0);
                                        float d1 = flatVector1.Length();
                                        float d2 = flatVector2.Length();
                                        if (d1 < d2)
                                        {
                                            this.burden = d1;
                                            if (!this.useBurdenVectorPosition)
                                            {
                                                this.PositionBurden = this.Position + flatVector1;
                                            }
                                        }
                                        else
                                        {
                                            this.burden = d2;
                                            if (!this.useBurdenVectorPosition)
                                            {
                                                this.PositionBurden = this.Position + flatVector2;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    // With the previous row closer, burden goes to that row using
                                    // the same projection-or-nearest-end rule, or straight to its
                                    // only hole.
                                    calculateProfile = false;
                                    //Verificar se era necessario uma projeção na linha ou não
                                    if (Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Count() > 1)
                                    {
                                        // The two holes of nearLine nearest in plan act as the row
                                        // segment. They come from the 20-hole subset, so a row
                                        // outside that radius is never considered.
                                        List<Vector3> Crests = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(this.Position.X, this.Position.Y, 0)) })
                                         .OrderBy(x => x.distance)
                                         .Take(2)
                                         .Select(x => x.x.Position).ToList();
                                        //verificar se a projeção é interior
                                        if (Mathes.verifyIfPointIsInsideLineSegment(Crests[0], Crests[1], Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]), this.diameter / 2))
                                        {
                                            Vector3 flatVector = Mathes.projectionPointInLine(this.Position, Crests[0], Crests[1]) - this.Position;
                                            flatVector = new Vector3(flatVector.X, flatVector.Y, 0);
                                            this.burden = flatVector.Length();
                                            if (!this.useBurdenVectorPosition)
                                            {
                                                this.PositionBurden = this.Position + flatVector;
                                            }
                                        }
                                        else
                                        {
                                            Vector3 flatVector1 = Crests[0] - this.Position;
                                            Vector3 flatVector2 = Crests[1] - this.Position;
                                            flatVector1 = new Vector3(flatVector1.X, flatVector1.Y, 0);
                                            flatVector2 = new Vector3(flatVector2.X, flatVector2.Y, 0);
                                            float d1 = flatVector1.Length();
                                            float d2 = flatVector2.Length();
                                            if (d1 < d2)
                                            {
                                                this.burden = d1;
                                                if (!this.useBurdenVectorPosition)
                                                {
                                                    this.PositionBurden = this.Position + flatVector1;
                                                }
                                            }
                                            else
                                            {
                                                this.burden = d2;
                                                if (!this.useBurdenVectorPosition)
                                                {
                                                    this.PositionBurden = this.Position + flatVector2;
                                                }

                                            }
                                        }

                                    }
                                    else
                                    {
                                        // The burden point is written to the field positionBurden
                                        // here, while the other branches assign the property
                                        // PositionBurden.
                                        Vector3 direction = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).First().Position - this.Position;
                                        Vector3 flatVector = new Vector3(direction.X, direction.Y, 0);
                                        this.burden = flatVector.Length();
                                        if (!this.useBurdenVectorPosition)
                                        {
                                            this.positionBurden = this.Position + flatVector;
                                        }
                                    }

                                }





                            }
                        }
                        else
                        {
                            // Holes with angle above 50 get a zero collar and toe burden. As in
                            // the LineNumber < 1 case, the toe points are appended to the existing
                            // list.
                            this.positionBurden = this.Position;
                            Burden = 0;
                            BurdenToe = 0;
                            BurdenToePosition.Add(getToeRealPosition());
                            BurdenToePosition.Add(BurdenToePosition[0]);
                        }

                        // The toe burden is computed only for holes in a row with angle 50 or
                        // less. Its list is rebuilt from empty, so the two points added below are
                        // its only contents.
                        if (this.LineNumber > 0 && this.angle <= 50)
                        {
                            BurdenToePosition = new List<Vector3>();
                            //Burden da base

                            if (this.MyOffSetCB == null)
                            {
                                // MyOffSetCB is only ensured to be non-null here; this method adds
                                // nothing to it.
                                this.MyOffSetCB = new List<offSet>();
                            }

                            bool isNearCreastLine = true;

                            // The same presence test as for the crest, but on the toe polyline,
                            // which needs two or more points for the Take(2) indexing.
                            if (Main.GetInstance().getTerrain().CrestAndToe != null)
                            {
                                if (Main.GetInstance().getTerrain().CrestAndToe.Toe.Count > 1)
                                {
                                    isNearCreastLine = true;
                                }
                                else
                                {
                                    isNearCreastLine = false;
                                }
                            }
                            else
                            {
                                isNearCreastLine = false;
                            }

                            // The toe block has the same structure as the collar block, using the
                            // toe polyline and each hole's real toe point in place of the crest
                            // and collar positions. Each pair added to BurdenToePosition is the
                            // target point first, then this hole's toe.
                            if (this.LineNumber == 1)
                            {
                                if (isNearCreastLine)
                                {
                                    // The nearest toe vertices are ranked by plan distance to this
                                    // hole's real toe.
                                    List<Vector3> linePoints = Main.GetInstance().getTerrain().CrestAndToe.Toe.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(this.getToeRealPosition().X, this.getToeRealPosition().Y, 0)) })
                                    .OrderBy(x => x.distance)
                                    .Take(2)
                                    .Select(x => x.x).ToList();
                                    Vector3 Point = this.getToeRealPosition();
                                    //verificar se a projeção é interior
                                    if (Mathes.verifyIfPointIsInsideLineSegment(linePoints[0], linePoints[1], Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]), this.diameter / 2))
                                    {
                                        // Unlike the collar burden, the toe burden here is a full
                                        // 3D distance, so a difference in height between the toe
                                        // and the toe line adds to it.
                                        this.BurdenToe = Vector3.Distance(Point, Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]));
                                        BurdenToePosition.Add(Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]));
                                        BurdenToePosition.Add(Point);

                                    }
                                    else
                                    {
                                        // Outside the segment, the nearer toe vertex is used,
                                        // again by 3D distance, with ties going to the second
                                        // vertex.
                                        float lineDistance1 = Vector3.Distance(Point, linePoints[0]);
                                        float lineDistance2 = Vector3.Distance(Point, linePoints[1]);

                                        if (lineDistance1 < lineDistance2)
                                        {
                                            BurdenToePosition.Add(linePoints[0]);
                                            BurdenToePosition.Add(Point);
                                            this.BurdenToe = lineDistance1;
                                        }
                                        else
                                        {
                                            BurdenToePosition.Add(linePoints[1]);
                                            BurdenToePosition.Add(Point);
                                            this.BurdenToe = lineDistance2;


                                        }
                                    }
                                }
                                else
                                {


                                    // For a lone row 1, the configured burden is used and the
                                    // collar burden vector is shifted to the toe. If
                                    // positionBurden was set by the triangulation logic, the toe
                                    // marker is parallel to it.
                                    if (Boreholes_0_Filtered.Select(x => x.LineNumber).Distinct().Count() == 1)
                                    {
                                        this.BurdenToe = Main.GetInstance().ConfigBoreholes.Burden;
                                        // The offset is the collar vector positionBurden -
                                        // Position, so this depends on the collar block having run
                                        // first in the same call.
                                        Vector3 getDirection = this.positionBurden - this.Position;


                                        // The marker is anchored at getToePosition, while the
                                        // other branches use getToeRealPosition.
                                        Vector3 pointToe = getToePosition();
                                        BurdenToePosition.Add(pointToe + getDirection);
                                        BurdenToePosition.Add(pointToe);
                                    }
                                    else
                                    {
                                        //Gerar 3D Linha
                                        //Verificar qual é a linha mais proxima
                                        int nearLine = Boreholes_0_Filtered.Where(x => x.LineNumber > 1).Select(x => new { x, distance = Vector3.Distance(this.getToeRealPosition(), x.getToeRealPosition()) })
                                            .OrderBy(x => x.distance)
                                            .Select(x => x.x)
                                            .First()
                                            .LineNumber;
                                        // nearLine for row 1 is the row of the hole whose real toe
                                        // is nearest in 3D among higher rows. With two or more of
                                        // its holes, the toe segment through its two plan-nearest
                                        // toes is used.
                                        if (Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Count() > 1)
                                        {
                                            List<Vector3> linePoints = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Select(x => new { x, distance = Vector3.Distance(new Vector3(x.getToeRealPosition().X, x.getToeRealPosition().Y, 0), new Vector3(this.getToeRealPosition().X, this.getToeRealPosition().Y, 0)) })
                                          .OrderBy(x => x.distance)
                                          .Take(2)
                                          .Select(x => x.x.getToeRealPosition()).ToList();
                                            Vector3 Point = this.getToeRealPosition();
                                            //verificar se a projeção é interior
                                            if (Mathes.verifyIfPointIsInsideLineSegment(linePoints[0], linePoints[1], Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]), this.diameter / 2))
                                            {
                                                // Inside the segment, the toe burden is the 3D
                                                // distance from this toe to its projection on the
                                                // neighbour row's toe line.
                                                BurdenToe = Vector3.Distance(Point, Mathes.projectionPointInLine(this.getToeRealPosition(), linePoints[0], linePoints[1]));
                                                BurdenToePosition.Add(Mathes.projectionPointInLine(this.getToeRealPosition(), linePoints[0], linePoints[1]));
                                                BurdenToePosition.Add(Point);

                                            }
                                            else
                                            {
                                                // Outside the segment, the nearer of the two
                                                // neighbour toes is used, by 3D distance.
                                                float lineDistance1 = Vector3.Distance(Point, linePoints[0]);
                                                float lineDistance2 = Vector3.Distance(Point, linePoints[1]);
                                                if (lineDistance1 < lineDistance2)
                                                {
                                                    this.BurdenToe = lineDistance1;
                                                    BurdenToePosition.Add(linePoints[0]);
                                                    BurdenToePosition.Add(Point);
                                                }
                                                else
                                                {
                                                    this.BurdenToe = lineDistance2;
                                                    BurdenToePosition.Add(linePoints[1]);
                                                    BurdenToePosition.Add(Point);
                                                }

                                            }

                                        }
                                        else
                                        {
                                            Vector3 distance = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).First().getToeRealPosition();
                                            Vector3 ponito = this.getToeRealPosition();
                                            // With one hole in the nearest row, this distance is
                                            // flattened to plan, unlike the 3D toe distances on
                                            // the other branches.
                                            this.BurdenToe = Vector3.Distance(new Vector3(ponito.X, ponito.Y, 0), new Vector3(distance.X, distance.Y, 0));
                                            this.BurdenToePosition.Add(distance);
                                            this.BurdenToePosition.Add(ponito);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                //Gerar 3D Linha
                                //Verificar qual é a linha mais proxima
                                int nearLine = Boreholes_0_Filtered.Where(x => x.LineNumber < this.LineNumber).Select(x => new { x, distance = Vector3.Distance(this.getToeRealPosition(), x.getToeRealPosition()) })
                                       .OrderBy(x => x.distance)
                                       .Select(x => x.x)
                                       .First()
                                       .LineNumber;

                                //verificar se a distancia da CREST é menor que a distancia do furo
                                bool isNearCrest = false;
                                // As with the collar test, the toe line is preferred only when it
                                // is closer than the nearest lower-row toe. Here both distances
                                // are 3D, and the toe-line distance is taken to the nearest
                                // vertex, not to a segment.
                                if (isNearCreastLine)
                                {
                                    // First needs a lower-row hole among the 20 candidates.
                                    // Without one, it throws and the calculation ends.
                                    double distancePosition = Boreholes_0_Filtered.Where(x => x.LineNumber < this.LineNumber).Select(x => new { x, distance = Vector3.Distance(this.getToeRealPosition(), x.getToeRealPosition()) })
                                        .OrderBy(x => x.distance)
                                        .Select(x => x.distance)
                                        .First();
                                    // The distance is to the nearest toe vertex in 3D. The Toe
                                    // polyline has at least two points here, so First has input.
                                    double distanceCrest = Main.GetInstance().getTerrain().CrestAndToe.Toe
                                        .Select(x => new
                                        {
                                            x,
                                            distance = Vector3.Distance(this.getToeRealPosition(), x)
                                        })
                                        .OrderBy(x => x.distance)
                                        .Select(x => x.distance)
                                        .First();

                                    // Example: a lower-row toe 5.0 away against a toe vertex 3.5
                                    // away selects the toe line.
                                    if (distanceCrest < distancePosition)
                                    {
                                        isNearCrest = true;
                                    }

                                }





                                // This branch uses the plan-nearest two toe vertices to form the
                                // segment, unlike the 3D vertex distance used in the test above.
                                if (isNearCrest)
                                {
                                    Vector3 Point = this.getToeRealPosition();
                                    // The toe vertices are ranked by plan distance to this hole's
                                    // real toe, and the two nearest form the segment.
                                    List<Vector3> linePoints = Main.GetInstance().getTerrain().CrestAndToe.Toe
                                        .Select(x => new
                                        {
                                            x,
                                            distance = Vector3.Distance(new Vector3(x.X, x.Y, 0), new Vector3(Point.X, Point.Y, 0))
                                        })
                                        .OrderBy(x => x.distance)
                                        .Take(2)
                                        .Select(x => x.x).ToList();
                                    //verificar se a projeção é interior
                                    if (Mathes.verifyIfPointIsInsideLineSegment(linePoints[0], linePoints[1], Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]), this.diameter / 2))
                                    {
                                        // The distance to the projection is 3D, and the projected
                                        // point is the first entry of the pair.
                                        this.BurdenToe = Vector3.Distance(Point, Mathes.projectionPointInLine(this.getToeRealPosition(), linePoints[0], linePoints[1]));
                                        BurdenToePosition.Add(Mathes.projectionPointInLine(this.getToeRealPosition(), linePoints[0], linePoints[1]));
                                        BurdenToePosition.Add(Point);

                                    }
                                    else
                                    {
                                        float lineDistance1 = Vector3.Distance(Point, linePoints[0]);
                                        float lineDistance2 = Vector3.Distance(Point, linePoints[1]);
                                        if (lineDistance1 < lineDistance2)
                                        {
                                            this.BurdenToe = lineDistance1;
                                            BurdenToePosition.Add(linePoints[0]);
                                            BurdenToePosition.Add(Point);
                                        }
                                        else
                                        {
                                            this.BurdenToe = lineDistance2;
                                            BurdenToePosition.Add(linePoints[1]);
                                            BurdenToePosition.Add(Point);
                                        }

                                    }

                                }
                                else
                                {
                                    // Without a closer toe line, the toe burden goes to the
                                    // nearest lower row, chosen above by 3D toe distance.
                                    Vector3 Point = this.getToeRealPosition();
                                    //Verificar se era necessario uma projeção na linha ou não
                                    if (Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Count() > 1)
                                    {
                                        // The two toes of that row nearest in plan form the
                                        // segment. As before, only holes inside the 20-candidate
                                        // subset can take part.
                                        List<Vector3> linePoints = Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).Select(x => new { x, distance = Vector3.Distance(new Vector3(x.getToeRealPosition().X, x.getToeRealPosition().Y, 0), new Vector3(Point.X, Point.Y, 0)) })
                                         .OrderBy(x => x.distance)
                                         .Take(2)
                                         .Select(x => x.x.getToeRealPosition()).ToList();
                                        //verificar se a projeção é interior
                                        if (Mathes.verifyIfPointIsInsideLineSegment(linePoints[0], linePoints[1], Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]), this.diameter / 2))
                                        {
                                            // The distance is 3D from this toe to its projection
                                            // on the segment through the neighbour row's two toes.
                                            this.BurdenToe = Vector3.Distance(Point, Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]));
                                            BurdenToePosition.Add(Mathes.projectionPointInLine(Point, linePoints[0], linePoints[1]));
                                            BurdenToePosition.Add(Point);

                                        }
                                        else
                                        {
                                            float lineDistance1 = Vector3.Distance(Point, linePoints[0]);
                                            float lineDistance2 = Vector3.Distance(Point, linePoints[1]);
                                            if (lineDistance1 < lineDistance2)
                                            {
                                                this.BurdenToe = lineDistance1;
                                                BurdenToePosition.Add(linePoints[0]);
                                                BurdenToePosition.Add(Point);
                                            }
                                            else
                                            {
                                                this.BurdenToe = lineDistance2;
                                                BurdenToePosition.Add(linePoints[1]);
                                                BurdenToePosition.Add(Point);
                                            }

                                        }

                                    }
                                    else
                                    {
                                        // With a single hole in that row, the toe burden is the 3D
                                        // distance to its real toe, which is also stored as the
                                        // first marker point.
                                        this.BurdenToe = Vector3.Distance(Point, Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).First().getToeRealPosition());
                                        this.BurdenToePosition.Add(Boreholes_0_Filtered.Where(x => x.LineNumber == nearLine).First().getToeRealPosition());
                                        this.BurdenToePosition.Add(Point);

                                    }
                                }
                            }

                        }

                    }
                }


            }
            catch (Exception erro)
            {

            }

        }


    }
}
