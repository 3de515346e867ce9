/*
 * Measures a borehole from its surveyed path and builds new boreholes from a default
 * configuration. The survey points in boretrackMeasure are offsets from Position, so world heights
 * are formed by adding Position.Z. When fewer than two points exist, methods that need a path fall
 * back to the scalar Length or subdrilling. Subdrilling is measured against the bench bottom level
 * read from the Main singleton, with the path's last point treated as its deepest. The
 * constructors also read burden settings, the terrain's existing boreholes and the drilling to
 * copy from Main. They derive a unit direction from angle and azimuth, place the toe, seed one
 * void and one charge, then call updateChargedCircle and calculateBoretrackShape in that order.
 */
using Microsoft.Xna.Framework;
using netDxf.Tables;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Searches the surveyed path segment by segment, starting at its first point, for where it
        /// meets the plane through p1, p2 and p3, and returns the first hit with founded set. A hit
        /// only counts when its Z lies within the segment's Z range and the segment changes height
        /// by more than 0.001, so flat segments never match. The range test compares Z only.
        /// </summary>
        private projectionPlaneInBoretrack LookForProjectionPlaneInBoretrack(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 pointReference)
        {
            try
            {
                // Survey points are offsets from Position, so each is shifted into world
                // coordinates before it is compared with the plane points.
                List<Vector3> nodes = BoretrackMeasure.Select(x => x + Position).ToList();

                for (int i = 0; i < nodes.Count - 1; i++)
                {
                    Vector3 result;
                    // When isSingular reports the segment direction and the two plane edges as
                    // singular, no projection is attempted for this segment; the segment end
                    // nearer pointReference is taken instead.
                    if (MathematicalAndLogicalClass.Mathes.isSingular(new List<Vector3> { nodes[i + 1] - nodes[i], p2 - p1, p3 - p1 }))
                    {
                        if (Vector3.Distance(nodes[i + 1], pointReference) < Vector3.Distance(nodes[i], pointReference))
                            result = nodes[i + 1];
                        else
                            result = nodes[i];

                        // result is one of the segment's own ends, so this range test holds, and
                        // the nearer end is returned whenever the segment's height change exceeds
                        // 0.001.
                        if (nodes[i + 1].Z >= result.Z && nodes[i].Z <= result.Z || nodes[i + 1].Z <= result.Z && nodes[i].Z >= result.Z)
                        {
                            if (Math.Abs(nodes[i + 1].Z - nodes[i].Z) > 0.001)
                            {
                                return new projectionPlaneInBoretrack()
                                {
                                    founded = true,
                                    p = result
                                };
                            }
                        }
                        // A singular segment that is flat gives no hit, and the search moves on to
                        // the next segment.
                        continue;
                    }

                    //Cálculo da projeção da reta no plano
                    result = MathematicalAndLogicalClass.Mathes.projectionLineInPlane(new List<Vector3>() { p1, p2, p3 }, new List<Vector3>() { nodes[i + 1], nodes[i] });

                    // Example: a segment from Z 105 down to Z 95 whose line meets the plane at Z
                    // 98 is accepted. A meeting point at Z 110 is outside the range, so the next
                    // segment is tried.
                    if (nodes[i + 1].Z >= result.Z && nodes[i].Z <= result.Z || nodes[i + 1].Z <= result.Z && nodes[i].Z >= result.Z)
                    {
                        // The 0.001 height threshold rejects horizontal segments, whose Z range
                        // collapses to a single value.
                        if (Math.Abs(nodes[i + 1].Z - nodes[i].Z) > 0.001)
                        {
                            return new projectionPlaneInBoretrack()
                            {
                                founded = true,
                                p = result
                            };
                        }
                    }
                }
            }
            catch { }
            // Reached when no segment qualifies, when the survey has fewer than two points, or
            // when the empty catch above has swallowed an exception.
            return new projectionPlaneInBoretrack()
            {
                founded = false
            };
        }

        /// <summary>
        /// Recursively follows edges backwards from last, appending each matched edge's ToVertex
        /// and then its FromVertex to listResult. It stops once an edge whose FromVertex equals
        /// first has been added. Vector3 equality is exact, so vertices must match component for
        /// component. If no edge ends at last, the walk stops silently and keeps what was
        /// collected.
        /// </summary>
        private void findInGraph(NGenerics.DataStructures.General.Graph<Vector3> graph, List<Vector3> listResult, Vector3 last, Vector3 first)
        {
            for (int i = 0; i < graph.Edges.Count; i++)
            {
                // Only the first edge in Edges order that ends at last is followed; later matching
                // edges are ignored.
                if (graph.Edges.ElementAt(i).ToVertex.Data == last)
                {
                    listResult.Add(graph.Edges.ElementAt(i).ToVertex.Data);
                    // Each step appends both ends, so a vertex joining two consecutive edges
                    // appears twice in a row in listResult.
                    listResult.Add(graph.Edges.ElementAt(i).FromVertex.Data);
                    last = graph.Edges.ElementAt(i).FromVertex.Data;
                    if (graph.Edges.ElementAt(i).FromVertex.Data == first)
                        break;
                    // The walk continues from the new last vertex; the return afterwards ends this
                    // level's loop, so only one path is taken.
                    findInGraph(graph, listResult, last, first);
                    return;
                }
            }
        }


        /// <summary>
        /// Sums the straight distances between consecutive survey points, giving the measured path
        /// length. Example: points (0,0,0), (0,0,-3) and (0,4,-3) give 3 + 4 = 7. Position is not
        /// needed, because shifting every point by the same offset leaves the distances unchanged.
        /// </summary>
        public double realLength()
        {
            if (boretrackMeasure.Count > 1)
            {
                double result = 0;

                for (int i = 0; i < boretrackMeasure.Count - 1; i++)
                {
                    result += Vector3.Distance( boretrackMeasure[i] , boretrackMeasure[i + 1]);
                }

                return result;
            }
            // With zero or one survey point there is no path, so the scalar Length is returned
            // instead.
            return Length;
        }

        /// <summary>
        /// Returns how much of the surveyed path lies below the bench bottom level, walking back
        /// from the last point. Without a survey it returns the configured subdrilling, or 0 when
        /// CalculateVolumeUseSubdrilling is set. Any exception also yields the configured
        /// subdrilling.
        /// </summary>
        public double realSubdrilling()
        {
            try
            {
                if (boretrackMeasure.Count > 1)
                {
                    // World Z of the bench bottom; it is compared below with survey heights
                    // shifted by Position.Z.
                    double bencgmarkLevel = Main.GetInstance().getBenchBottom().Level;



                    // Nothing is counted when the last point lies above the bench bottom. The same
                    // is true whenever the configuration flag is set, whatever the geometry.
                    if ((boretrackMeasure.Last().Z + Position.Z > bencgmarkLevel) || (Main.GetInstance().getConfiguration().CalculateVolumeUseSubdrilling == true))
                    {
                        return 0;
                    }
                    else if (boretrackMeasure.First().Z + Position.Z < bencgmarkLevel)
                    {
                        // When even the first point lies below the level, the whole path counts,
                        // so the full realLength is returned.
                        return realLength();
                    }
                    else
                    {
                        double result = 0;


                        // Walks upward from the last point. Each segment lying wholly below the
                        // level adds its full length until the segment crossing the level is
                        // found.
                        for (int i = boretrackMeasure.Count - 1; i > 0; i--)
                        {
                            if (boretrackMeasure[i].Z + Position.Z < bencgmarkLevel && boretrackMeasure[i - 1].Z + Position.Z > bencgmarkLevel)
                            {
                                // Fraction of the crossing segment that lies below the level,
                                // found by linear interpolation on Z. Example: with level 100,
                                // upper end at Z 105 and lower end at Z 95, the fraction is (100 -
                                // 95) / (105 - 95) = 0.5, so a segment of length 10 adds 5.
                                double diferencaPercentual = (bencgmarkLevel - (boretrackMeasure[i].Z + Position.Z)) / ((boretrackMeasure[i - 1].Z + Position.Z) - (boretrackMeasure[i].Z + Position.Z));
                                result += (boretrackMeasure[i - 1] - boretrackMeasure[i]).Length() * diferencaPercentual;
                                return result;
                            }
                            else
                            {
                                // The comparisons above are strict, so a segment with an end
                                // exactly on the level is not treated as crossing, and its full
                                // length is added here.
                                result += Vector3.Distance(boretrackMeasure[i], boretrackMeasure[i - 1]);
                            }
                        }
                        // Reached if no crossing segment was found while walking back to the first
                        // point.
                        return result;
                    }
                }
                else
                {
                    // With fewer than two survey points, the configured value is used unless the
                    // flag zeroes it.
                    return Main.GetInstance().getConfiguration().CalculateVolumeUseSubdrilling ?0 :subdrilling;
                }
            }
            catch
            {
                return subdrilling;
            }
        }

        /// <summary>
        /// Returns the world Z where subdrilling begins. With a survey this is the last point's Z
        /// plus the subdrilling, measured straight up rather than along the path.
        /// </summary>
        public double RealStartSubdrilling()
        {
            try
            {
                if (boretrackMeasure.Count > 1)
                {
                    bool teste = true;

                    while (teste)
                    {
                        // If the whole measured path is shorter than the subdrilling, the last
                        // point's world Z is returned with no offset.
                        if (realLength() < subdrilling)
                            return Position.Z + boretrackMeasure.Last().Z;

                        // Example: with Position.Z 100, last point Z -12 and subdrilling 1.5, the
                        // result is 89.5; with the flag set it is 88.
                        return Position.Z + boretrackMeasure.Last().Z + (Main.GetInstance().getConfiguration().CalculateVolumeUseSubdrilling ? 0 : subdrilling);

                    }
                    return 0;
                }
                else
                {
                    // Without a survey, the start is found along the straight line from the collar
                    // towards getToePosition.
                    Vector3 direction = getToePosition() - Position;
                    direction.Normalize();

                    // The point lies Length minus subdrilling along that line, or the full Length
                    // when the flag is set, and only its Z is returned. Example: a vertical hole
                    // with Position.Z 100, Length 12 and subdrilling 2 gives 100 - 10 = 90.
                    return (Position+ (direction * (float)(Length - (Main.GetInstance().getConfiguration().CalculateVolumeUseSubdrilling ? 0 : subdrilling)))).Z;
                }


            }
            catch
            {
                // On any exception the hole is treated as vertical, and the configuration flag is
                // not consulted.
                return (Position.Z - (Length - subdrilling));
            }
        }

        /// <summary>
        /// Returns the mean compass bearing of the surveyed path in degrees, clockwise from +Y. It
        /// uses a circular mean, so bearings on either side of north average correctly. Each
        /// segment counts once whatever its length, and 0 is returned without a survey.
        /// </summary>
        public double averageBoretrakAzimuth()
        {
            if (boretrackMeasure.Count > 1)
            {
                List<double> result = new List<double>();
                for (int i = 0; i < boretrackMeasure.Count - 1; i++)
                {
                    Vector3 direction = boretrackMeasure[i + 1] - boretrackMeasure[i];

                    // Only horizontal travel defines a bearing, so Z is dropped.
                    direction = new Vector3(direction.X, direction.Y, 0);

                    // Segments that move 0.001 or less horizontally are skipped, since they have
                    // no defined bearing.
                    if ((Math.Abs(direction.Length())) > 0.001)
                    {
                        double angle = Mathes.angleBetweenVectors(Vector3.UnitY, direction);

                        // The code treats angleBetweenVectors as returning degrees from 0 to 180,
                        // so a westward X is mirrored to give a bearing from 0 to 360. Example: a
                        // segment along -X measures 90 from +Y and is stored as 270.
                        if (direction.X < 0)
                            result.Add(360 - (angle));
                        else
                            result.Add(angle);
                    }
                }
                // Summing sines and cosines averages the bearings as unit vectors. Example:
                // bearings 350 and 10 give a sine sum of 0 and a positive cosine sum, so the mean
                // is 0 rather than the arithmetic 180.
                double sinAve = result.Sum(x => Math.Sin(x / 180.0 * Math.PI));
                double cosAve = result.Sum(x => Math.Cos(x / 180.0 * Math.PI));
                // Math.Atan only yields -90 to 90 degrees. If every segment was skipped, both sums
                // are 0, the division gives NaN, and NaN is returned unchanged.
                double result2 = (Math.Atan((sinAve) / (cosAve))) * (180 / Math.PI);

                // The corrections move the result into the right quadrant. Example: sums of sin -1
                // and cos -1 give atan 45, and adding 180 yields 225. Sums of sin -1 and cos 1
                // give -45, and adding 360 yields 315.
                if (cosAve < 0)
                    result2 = result2 + 180;
                else if (sinAve < 0)
                    result2 = result2 + 360;

                return result2;
            }
            return 0;
        }

        /// <summary>
        /// Returns the arithmetic mean of each segment's angle from straight down (-Z), so 0 means
        /// vertical. Every segment counts equally whatever its length, and 0 is returned without a
        /// survey.
        /// </summary>
        public double averageBoretrakAngle()
        {
            if (boretrackMeasure.Count > 1)
            {
                List<double> result = new List<double>();
                for (int i = 0; i < boretrackMeasure.Count - 1; i++)
                {
                    Vector3 direction = boretrackMeasure[i + 1] - boretrackMeasure[i];

                    double angle = Mathes.angleBetweenVectors(-Vector3.UnitZ, direction);
                    result.Add(angle);
                }
                return result.Average();
            }
            return 0;
        }

        /// <summary>
        /// A fresh GUID is generated on every call, so two calls on the same borehole return
        /// different values; a caller needing a stable id must keep the result.
        /// </summary>
        public string getGlobalId()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Builds a borehole from configuration alone, with no position, type, charge or void.
        /// Global burden settings are copied from Main, and the configured geometry is then applied
        /// through the properties before calculateBoretrackShape runs. Any exception is swallowed,
        /// so a failure partway through leaves the remaining fields at their defaults.
        /// </summary>
        public Borehole(DefaultBoreholeConfig config)
        {
            try
            {
                burdenTolerance = Main.GetInstance().BurdenTolerance;
                idealBurden = Main.GetInstance().IdealBurden;
                burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;

                Config = config;
                setOffSetInterval();
                Angle = config.Angle;
                Azimuth = config.Azimuth;
                Stemming = config.Stemming;
                Subdrilling = config.Subdrilling;
                Diameter = config.Diameter;

                calculateBoretrackShape();
                drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
            }
            catch { }
        }

        /// <summary>
        /// Same setup as the configuration-only constructor, but without calculateBoretrackShape
        /// and without a catch, so exceptions from Main reach the caller.
        /// </summary>
        public Borehole(DefaultBoreholeConfig config, bool fromLoad)
        {
            burdenTolerance = Main.GetInstance().BurdenTolerance;
            idealBurden = Main.GetInstance().IdealBurden;
            burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;


            Config = config;
            setOffSetInterval();
            Angle = config.Angle;
            Azimuth = config.Azimuth;
            Stemming = config.Stemming;
            Subdrilling = config.Subdrilling;
            Diameter = config.Diameter;

            drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
        }

        /// <summary>
        /// Places a new borehole at position, numbers it after the terrain's existing boreholes,
        /// derives its direction and toe, and seeds one void and one charge.
        /// </summary>
        public Borehole(Vector3 position, typeOfBorehole type, DefaultBoreholeConfig config)
        {
            burdenTolerance = Main.GetInstance().BurdenTolerance;
            idealBurden = Main.GetInstance().IdealBurden;
            burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;
            explosion = new Explosion();
            setOffSetInterval();
            this.type = type;
            Position = position;
            Config = config;
            Angle = config.Angle;
            Azimuth = config.Azimuth;
            Stemming = config.Stemming;
            Subdrilling = config.Subdrilling;
            Diameter = config.Diameter;
            // Converts the compass azimuth, clockwise from +Y, to a math angle counter-clockwise
            // from +X. Example: azimuth 90 gives alpha 0, so the hole leans toward +X; azimuth 0
            // gives alpha 90 degrees, toward +Y.
            alpha = ((90 - azimuth) / 180.0) * Math.PI;
            gama = (angle / 180.0) * Math.PI;

            if (Main.GetInstance().getTerrain().BoreholesList.Count == 0)
            {
                number = 1;
                LineNumber = 1;
            }
            else
            {
                // Only existing boreholes with angle at most 50 are candidates for sharing a line
                // number.
                List<Borehole> vv = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.angle <= 50).ToList();

                // The new number is one more than the current maximum, so numbers freed by removed
                // boreholes are not reused.
                number = Main.GetInstance().getTerrain().BoreholesList.Max(x => x.Number) + 1;
                // The line number is copied from the candidate whose collar is nearest by straight
                // distance, or set to 1 when none qualifies.
                if (vv.Count == 0)
                    LineNumber = 1;
                else
                    LineNumber = vv.Select(x => new { x, distance = Vector3.Distance(x.Position, position) }).OrderBy(x => x.distance).First().x.LineNumber;
            }

            // A vertical hole is handled separately, because the general formula divides by
            // tan(0).
            if (gama == 0)
            {
                directionBorehole = new Vector3(0f, 0f, -1f);
            }
            else
            {
                // The horizontal part is a unit vector at alpha and the vertical part is
                // -1/tan(gama), so after normalising, the direction makes angle gama with straight
                // down. Example: angle 30 gives a vertical part of about -1.732; angle 90 gives a
                // vertical part near 0.
                directionBorehole = new Vector3((float)Math.Cos(alpha),
                            (float)Math.Sin(alpha),
                            (1 / (float)Math.Tan(gama)) * -1);
            }

            directionBorehole.Normalize();

            Vector3 toe;
            toe = new Vector3();

            // For holes at most 50 degrees from vertical, the toe is where the hole's line meets
            // the plane through bench bottom points 0, 1 and 21. Flatter holes use Length along
            // the direction instead.
            if (angle <= 50)
            {
                toe = Mathes.projectionLineInPlane(new List<Vector3> { Main.GetInstance().getBenchBottom().PointsBench[0], Main.GetInstance().getBenchBottom().PointsBench[1], Main.GetInstance().getBenchBottom().PointsBench[21] }, new List<Vector3> { position, position + DirectionBorehole });
            }
            else
                toe = position + directionBorehole * Length;

            // The void is given start 0 and Stemming, together with the direction, collar, type,
            // line number and decksAux.
            CylindricalVoidList.Add(new CylindricalVoid(Diameter, 0, Stemming, directionBorehole, position, type, LineNumber, decksAux));

            // The charge length is the collar-to-toe distance minus stemming plus subdrilling.
            // Example: a toe 10 away with stemming 3 and subdrilling 1 gives 8. If that total is
            // not positive, or the toe lies above the collar, a zero-length charge is added
            // instead, so exactly one charge is added.
            if (Vector3.Distance(toe, position) + subdrilling - stemming > 0)
            {
                if (toe.Z > position.Z)
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
                }
                else
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, Vector3.Distance(toe, position) - stemming + subdrilling, directionBorehole, position, type));
                }

            }
            else
            {
                cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
            }

            // OrderBy returns a new list, so cylindricalChargeList is replaced rather than sorted
            // in place.
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();

            // The charge circle is refreshed after the charge exists and before
            // calculateBoretrackShape builds the shape.
            updateChargedCircle();

            calculateBoretrackShape();

            drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
        }

        /// <summary>
        /// Variant that intersects the hole with a horizontal plane at BenchBottomPosition instead
        /// of the bench bottom surface.
        /// </summary>
        public Borehole(Vector3 position, typeOfBorehole type, DefaultBoreholeConfig config, float BenchBottomPosition)
        {
            burdenTolerance = Main.GetInstance().BurdenTolerance;
            idealBurden = Main.GetInstance().IdealBurden;
            burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;
            setOffSetInterval();
            explosion = new Explosion();
            this.type = type;
            Position = position;
            Config = config;
            Angle = config.Angle;
            Azimuth = config.Azimuth;
            Stemming = config.Stemming;
            Subdrilling = config.Subdrilling;
            Diameter = config.Diameter;
            alpha = ((90 - azimuth) / 180.0) * Math.PI;
            gama = (angle / 180.0) * Math.PI;



            if (Main.GetInstance().getTerrain().BoreholesList.Count == 0)
            {
                number = 1;
                LineNumber = 1;
            }
            else
            {

                number = Main.GetInstance().getTerrain().BoreholesList.Max(x => x.Number) + 1;
                // Unlike the previous constructor, the nearest existing borehole of any angle
                // supplies the line number.
                LineNumber = Main.GetInstance().getTerrain().BoreholesList.Select(x => new { x, distance = Vector3.Distance(x.Position, position) }).OrderBy(x => x.distance).First().x.LineNumber;

            }

            if (gama == 0)
            {
                directionBorehole = new Vector3(0f, 0f, -1f);
            }
            else
            {
                directionBorehole = new Vector3((float)Math.Cos(alpha),
                            (float)Math.Sin(alpha),
                            (1 / (float)Math.Tan(gama)) * -1);

            }

            directionBorehole.Normalize();

            Vector3 toe;
            toe = new Vector3();

            if (angle <= 50)
            {
                // Keeping the bench points' X and Y but forcing Z to BenchBottomPosition makes the
                // plane horizontal. Example: BenchBottomPosition 80 puts the toe where the hole's
                // line reaches Z 80.
                var aa0 = new Vector3(Main.GetInstance().getBenchBottom().PointsBench[0].X, Main.GetInstance().getBenchBottom().PointsBench[0].Y, BenchBottomPosition);
                var aa1 = new Vector3(Main.GetInstance().getBenchBottom().PointsBench[1].X, Main.GetInstance().getBenchBottom().PointsBench[1].Y, BenchBottomPosition);
                var aa2 = new Vector3(Main.GetInstance().getBenchBottom().PointsBench[21].X, Main.GetInstance().getBenchBottom().PointsBench[21].Y, BenchBottomPosition);

                toe = Mathes.projectionLineInPlane(new List<Vector3> { aa0, aa1, aa2 }, new List<Vector3> { position, position + DirectionBorehole });
            }
            else
                toe = position + directionBorehole * Length;

            CylindricalVoidList.Add(new CylindricalVoid(Diameter, 0, Stemming, directionBorehole, position, type, LineNumber, decksAux));

            if (Vector3.Distance(toe, position) + subdrilling - stemming > 0)
            {
                if (toe.Z > position.Z)
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
                }
                else
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, Vector3.Distance(toe, position) - stemming + subdrilling, directionBorehole, position, type));
                }

            }
            else
            {
                cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
            }

            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();

            updateChargedCircle();

            calculateBoretrackShape();

            drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
        }

        /// <summary>
        /// Variant whose toe comes from a given total hole length rather than from a plane; the
        /// line number comes from the nearest existing borehole of any angle.
        /// </summary>
        public Borehole(Vector3 position, typeOfBorehole type, DefaultBoreholeConfig config, float SizeOfBorehole, double onlyToChangeConstructor)
        {
            burdenTolerance = Main.GetInstance().BurdenTolerance;
            idealBurden = Main.GetInstance().IdealBurden;
            burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;
            setOffSetInterval();
            explosion = new Explosion();
            this.type = type;
            Position = position;
            Config = config;
            Angle = config.Angle;
            Azimuth = config.Azimuth;
            Stemming = config.Stemming;
            Subdrilling = config.Subdrilling;
            Diameter = config.Diameter;
            alpha = ((90 - azimuth) / 180.0) * Math.PI;
            gama = (angle / 180.0) * Math.PI;

            if (Main.GetInstance().getTerrain().BoreholesList.Count == 0)
            {
                number = 1;
                LineNumber = 1;
            }
            else
            {
                number = Main.GetInstance().getTerrain().BoreholesList.Max(x => x.Number) + 1;
                LineNumber = Main.GetInstance().getTerrain().BoreholesList.Select(x => new { x, distance = Vector3.Distance(x.Position, position) }).OrderBy(x => x.distance).First().x.LineNumber;
            }



            if (gama == 0)
            {
                directionBorehole = new Vector3(0f, 0f, -1f);
            }
            else
            {
                directionBorehole = new Vector3((float)Math.Cos(alpha),
                                (float)Math.Sin(alpha),
                                (1 / (float)Math.Tan(gama)) * -1);
            }

            directionBorehole.Normalize();


            CylindricalVoidList.Add(new CylindricalVoid(Diameter, 0, Stemming, directionBorehole, position, type, LineNumber, decksAux));

            // The toe sits SizeOfBorehole minus subdrilling along the direction, so SizeOfBorehole
            // is taken to include the subdrilling.
            Vector3 toe = position + directionBorehole * (SizeOfBorehole - subdrilling);

            // The charge length here is SizeOfBorehole minus stemming, with no subdrilling added.
            // Example: a size of 12 with stemming 3 gives 9, and a size not above the stemming
            // gives a zero-length charge.
            if ((SizeOfBorehole - stemming) > 0)
            {
                if (toe.Z > position.Z)
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
                }
                else
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, SizeOfBorehole - stemming, directionBorehole, position, type));
                }

            }
            else
            {
                cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
            }

            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();

            updateChargedCircle();

            calculateBoretrackShape();

            drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
        }

        /// <summary>
        /// Variant that takes the line number from the caller instead of from neighbouring
        /// boreholes; numbering, direction and toe follow the position-based constructor.
        /// </summary>
        public Borehole(Vector3 position, typeOfBorehole type, DefaultBoreholeConfig config, int LineNumber)
        {
            burdenTolerance = Main.GetInstance().BurdenTolerance;
            idealBurden = Main.GetInstance().IdealBurden;
            burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;
            setOffSetInterval();
            explosion = new Explosion();
            this.type = type;
            Position = position;
            Config = config;
            Angle = config.Angle;
            Azimuth = config.Azimuth;
            Stemming = config.Stemming;
            Subdrilling = config.Subdrilling;
            Diameter = config.Diameter;
            alpha = ((90 - azimuth) / 180.0) * Math.PI;
            gama = (angle / 180.0) * Math.PI;

            // Only number depends on the existing boreholes here; the first borehole keeps the
            // caller's line number.
            if (Main.GetInstance().getTerrain().BoreholesList.Count == 0)
            {
                number = 1;
            }
            else
            {
                number = Main.GetInstance().getTerrain().BoreholesList.Max(x => x.Number) + 1;
            }

            // The parameter shadows the property, so this. is needed to store it.
            this.LineNumber = LineNumber;


            if (gama == 0)
            {
                directionBorehole = new Vector3(0f, 0f, -1f);
            }
            else
            {
                directionBorehole = new Vector3((float)Math.Cos(alpha),
                            (float)Math.Sin(alpha),
                            (1 / (float)Math.Tan(gama)) * -1);
            }

            directionBorehole.Normalize();

            Vector3 toe;

            toe = new Vector3();

            if (angle <= 50)
            {

                toe = Mathes.projectionLineInPlane(new List<Vector3> { Main.GetInstance().getBenchBottom().PointsBench[0], Main.GetInstance().getBenchBottom().PointsBench[1], Main.GetInstance().getBenchBottom().PointsBench[21] }, new List<Vector3> { position, position + DirectionBorehole });
            }
            else
                toe = position + directionBorehole * Length;

            CylindricalVoidList.Add(new CylindricalVoid(Diameter, 0, Stemming, directionBorehole, position, type, this.LineNumber, decksAux));

            if (Vector3.Distance(toe, position) + subdrilling - stemming > 0)
            {
                if (toe.Z > position.Z)
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
                }
                else
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, Vector3.Distance(toe, position) - stemming + subdrilling, directionBorehole, position, type));

                }
            }
            else
            {
                cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, type));
            }

            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();

            updateChargedCircle();

            calculateBoretrackShape();

            drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
        }
    }
}
