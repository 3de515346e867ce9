/*
 * Decides which screen labels for boreholes and for connections can be drawn without overlapping,
 * and offers helpers that mirror selected boreholes and re-check their positions against the
 * terrain. For labels, each borehole is projected to the screen and each enabled label text is
 * measured. Each label's rectangle is accepted first come, first served, only if it misses every
 * rectangle accepted so far, and the outcome is written to ShowDetonatingTime, ShowInfo or
 * ShowDetonatingNominalTime. Two worker pairs chain around the static worker
 * backGroundStaticCalculateRectangle, so it is restarted only when it is not busy. The mirror
 * helpers write RotateProjection and leave Position as it is.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using netDxf.Entities;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Worker body for the label pass, and it reads and writes the singleton Main state.
        /// Boreholes earlier in BoreholesList claim screen space first, so with overlaps a later
        /// borehole's label is hidden and never an earlier one's.
        /// </summary>
        static void BackGroundStaticCalculateRectangle_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception ends the pass silently, and the flags set up to that point remain as
            // they are.
            try
            {
                // Keeps the boreholes whose projected depth Z is below 1 and whose projected X and
                // Y lie inside the viewport, bounds included. For example, X = Width still counts
                // as visible.
                var xx = Main.GetInstance(null).getTerrain().BoreholesList.Select(x =>
                            new { x, transformed = Main.GetInstance(null).getXNA().getProjectedPointFromRealToScreen(x.Position) })
                        .Where(x => (x.transformed.Z < 1) && (x.transformed.X >= 0) &&
                                    (x.transformed.X <= Main.GetInstance(null).getXNA().Width) &&
                                    (x.transformed.Y >= 0) && (x.transformed.Y <= Main.GetInstance(null).getXNA().Height)).ToList();
                // VisibleHoles is replaced with the filtered boreholes. The label loop below still
                // walks every borehole, visible or not.
                Main.GetInstance(null).VisibleHoles = (from p in xx
                    select p.x).ToList();
                // Holds the accepted detonating-time rectangles for boreholes. It is cleared later
                // and reused for connection labels.
                List<Rectangle> timeLabels = new List<Rectangle>();
                // Holds the accepted info-label rectangles of all boreholes and all info fields
                // together, so one borehole's number can block another borehole's diameter.
                List<Rectangle> rectangles = new List<Rectangle>();
                for (int i = 0; i < Main.GetInstance(null).getTerrain().BoreholesList.Count; i++)
                {
                    Vector3 posPozo = new Vector3();
                    Vector3 posPozo2 = new Vector3();
                    Vector2
                        rotationRect = new Vector2();

                    posPozo = Main.GetInstance(null).getTerrain().BoreholesList[i].Position;
                    // A second point, half a diameter away along world -Y and scaled by
                    // ZoomBoreholeDiameter. Its projected distance from the centre gives the drawn
                    // radius in pixels. For example, Diameter 0.1 with zoom 10 gives an offset of
                    // 0.5 world units.
                    posPozo2 = Main.GetInstance(null).getTerrain().BoreholesList[i].Position +
                               new Vector3(
                                   0f,
                                   -Main.GetInstance(null).getTerrain().BoreholesList[i].Diameter / 2f * Main.GetInstance(null).getConfiguration().ZoomBoreholeDiameter,
                                   0f);
                    posPozo = Main.GetInstance(null).getXNA().getProjectedPointFromRealToScreen(posPozo);
                    posPozo2 = Main.GetInstance(null).getXNA().getProjectedPointFromRealToScreen(posPozo2);
                    // Only screen X and Y are used, so the depth of the projected points does not
                    // affect the radius that pushes labels clear of the circle.
                    float radiusPixels = Vector2.Distance(new Vector2(posPozo.X, posPozo.Y),
                        new Vector2(posPozo2.X, posPozo2.Y));
                    // A negative DetonatingTime produces no time label, and ShowDetonatingTime is
                    // then left unchanged. The text is scaled by 1 + (size - 20) / 20, which
                    // equals size / 20, so a CumulativeDelaySize of 30 gives 1.5 times the font
                    // size and 20 gives the plain size.
                    if (Main.GetInstance(null).getTerrain().BoreholesList[i].DetonatingTime >= 0)
                    {
                        //Add if the time label fits in the screen current position
                        rotationRect =
                            Main.GetInstance(null).getXNA().font.MeasureString(
                                string.Format("{0:0}", Main.GetInstance(null).getTerrain().BoreholesList[i].DetonatingTime)) *
                            (float) (1d + (Main.GetInstance(null).getConfiguration().CumulativeDelaySize - 20d) / 20d);
                        // The time label is centred horizontally on the borehole, and its top sits
                        // one pixel plus the radius below the centre, since screen Y grows
                        // downward.
                        if (timeLabels.Count == 0)
                        {
                            timeLabels.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y + 1f) + (int) radiusPixels,
                                (int) rotationRect.X,
                                (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowDetonatingTime = true;
                        }
                        else
                        {
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y + 1f) + (int) radiusPixels, (int) rotationRect.X, (int) rotationRect.Y);
                            // Rectangle.Intersects uses strict comparisons, so labels that only
                            // share an edge still both count as fitting.
                            if (!timeLabels.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowDetonatingTime = true;
                                timeLabels.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowDetonatingTime = false;
                            }
                        }
                    }

                    //MediAndo el rectangulo de las etiquetas
                    rotationRect = Vector2.Zero;
                    // s is the height already stacked above the circle for this borehole. Each
                    // shown field adds its height plus one pixel, and each later field is lifted
                    // up by s.
                    float s = 0;
                    // The number is formatted with "{0:0}", so it is rounded to a whole value.
                    if (Main.GetInstance(null).getConfiguration().ShowNumber)
                    {
                        string st = string.Format("{0:0}", Main.GetInstance(null).getTerrain().BoreholesList[i].Number);
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        // Info rectangles sit above the circle. Their top is the centre Y minus
                        // the text height, one pixel and the radius.
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            // ShowInfo is a single flag per borehole, so each enabled field below
                            // overwrites it. The value left by the last enabled field is what
                            // remains.
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // For example, a number label 12 pixels high sets s to 13, so the next
                        // field's rectangle starts 13 pixels higher.
                        s = rotationRect.Y + 1;
                    }

                    // Diameter is multiplied by 1000 and given an "mm" suffix. For example, 0.089
                    // is shown as "89mm".
                    if (Main.GetInstance(null).getConfiguration().ShowDiameter)
                    {
                        string st = string.Format("{0:0}", Main.GetInstance(null).getTerrain().BoreholesList[i].Diameter * 1000) + "mm";
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        // When the list is still empty, no earlier field has been accepted for any
                        // borehole, so s is 0 here and the unshifted position matches the stacked
                        // formula.
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            // The rectangle is lifted by s. With a 12-pixel number and s at 13, a
                            // 12-pixel diameter label has its top 13 pixels above where the
                            // number's top is.
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1 - s) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // s keeps growing. In the example above it becomes 26, so the inclination
                        // label would start another 13 pixels up.
                        s += rotationRect.Y + 1;
                    }
  
                    // The inclination comes from Angle, rounded to a whole value, and it is
                    // stacked on top of any number and diameter lines.
                    if (Main.GetInstance(null).getConfiguration().ShowInclination)
                    {
                        string st = string.Format("{0:0}", Main.GetInstance(null).getTerrain().BoreholesList[i].Angle);
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            // It is lifted by the running s, so its place depends on which of the
                            // number and diameter fields are enabled.
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1 - s) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // s now also covers the inclination line for the fields that follow.
                        s += rotationRect.Y + 1;
                    }

                    // The azimuth is rounded to a whole value and stacked above the earlier
                    // enabled fields.
                    if (Main.GetInstance(null).getConfiguration().ShowAzimuth)
                    {
                        string st = string.Format("{0:0}", Main.GetInstance(null).getTerrain().BoreholesList[i].Azimuth);
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            // This rectangle only fits if it misses every info rectangle accepted
                            // so far, including those of other boreholes.
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1 - s) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // The running height grows again, so the charge line below is pushed
                        // higher still.
                        s += rotationRect.Y + 1;
                    }

                    //Mostrar carga de barreno
                    if (Main.GetInstance(null).getConfiguration().ShowCharge)
                    {
                        // The charge value getCharge is rounded to a whole value for display.
                        string st =
                            string.Format("{0:0}", Main.GetInstance(null).getTerrain().BoreholesList[i].getCharge);
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            // The charge rectangle follows the same stacking and overlap rule as
                            // the fields before it.
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1 - s) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // s also covers the charge line.
                        s += rotationRect.Y + 1;
                    }

                    //Mostrar longitud de barreno
                    if (Main.GetInstance(null).getConfiguration().ShowLength)
                    {
                        // Length is shown with two decimals, for example 12.5 becomes "12.50", so
                        // its rectangle is wider than the rounded fields.
                        string st =
                            string.Format("{0:0.00}", Main.GetInstance(null).getTerrain().BoreholesList[i].Length);
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            // The length line is placed above all earlier enabled fields of this
                            // borehole.
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1 - s) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // s also covers the length line.
                        s += rotationRect.Y + 1;
                    }

                    // The text label is the borehole's VisibleLabel string as it is, with no
                    // number formatting.
                    if (Main.GetInstance(null).getConfiguration().ShowTextID)
                    {
                        string st = Main.GetInstance(null).getTerrain().BoreholesList[i].VisibleLabel;
                        rotationRect = Main.GetInstance(null).getXNA().font.MeasureString(st) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().BoreholeSizeText - 20d) /
                                           20d);
                        if (rectangles.Count == 0)
                        {
                            rectangles.Add(new Rectangle(
                                (int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1) - (int) radiusPixels,
                                (int) rotationRect.X, (int) rotationRect.Y));
                            Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                        }
                        else
                        {
                            // It is stacked highest of all enabled fields, so it is the label most
                            // likely to collide with boreholes above.
                            Rectangle r1 = new Rectangle((int) (posPozo.X - rotationRect.X / 2f),
                                (int) (posPozo.Y - rotationRect.Y - 1 - s) - (int) radiusPixels, (int) rotationRect.X,
                                (int) rotationRect.Y);
                            if (!rectangles.Any(x => x.Intersects(r1)))
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = true;
                                rectangles.Add(r1);
                            }
                            else
                            {
                                Main.GetInstance(null).getTerrain().BoreholesList[i].ShowInfo = false;
                            }
                        }

                        // s is reset at the start of the next borehole, so this final update only
                        // matters within this borehole.
                        s += rotationRect.Y + 1;
                    }

                }

                //Calculamos los tiempos de conexión
                //Primero el rectángulo del tiempo de conexión
                timeLabels.Clear();
                // The list was cleared just before, so connection labels compete only with each
                // other and not with borehole time labels.
                for (int i = 0; i < Main.GetInstance(null).getTerrain().ListConnections.Count; i++)
                {
                    // The label anchor is the midpoint of the connection's two boreholes, taken in
                    // world space before projection.
                    Vector3 xyzConex = Main.GetInstance(null).getTerrain().ListConnections[i].Borehole1.Position / 2f +
                                       Main.GetInstance(null).getTerrain().ListConnections[i].Borehole2.Position / 2f;
                    xyzConex = Main.GetInstance(null).getXNA().getProjectedPointFromRealToScreen(xyzConex);
                    // The TimeSurface text is scaled by NominalDelaySize with the same size / 20
                    // rule. A size of 20 keeps the plain font.
                    Vector2 rectTime = Main.GetInstance(null).getXNA().font.MeasureString(
                                           string.Format("{0:0}",
                                               Main.GetInstance(null).getTerrain().ListConnections[i].Detonator
                                                   .TimeSurface)) *
                                       (float) (1d + (Main.GetInstance(null).getConfiguration().NominalDelaySize - 20d) /
                                           20d);
                    if (timeLabels.Count == 0)
                    {
                        // The connection label is centred on the projected midpoint, with its top
                        // 5 pixels below that point.
                        timeLabels.Add(new Rectangle((int) (xyzConex.X - rectTime.X / 2f),
                            (int) (xyzConex.Y + 5), (int) rectTime.X, (int) rectTime.Y));
                        Main.GetInstance(null).getTerrain().ListConnections[i].ShowDetonatingNominalTime = true;
                    }
                    else
                    {
                        Rectangle r1 = new Rectangle((int) (xyzConex.X - rectTime.X / 2f),
                            (int) (xyzConex.Y + 5), (int) rectTime.X, (int) rectTime.Y);
                        // Connections earlier in ListConnections win when labels overlap.
                        if (!timeLabels.Any(x => x.Intersects(r1)))
                        {
                            timeLabels.Add(r1);
                            Main.GetInstance(null).getTerrain().ListConnections[i].ShowDetonatingNominalTime = true;
                        }
                        else
                        {
                            Main.GetInstance(null).getTerrain().ListConnections[i].ShowDetonatingNominalTime = false;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on completion of the label worker.
        /// </summary>
        static void BackGroundStaticCalculateRectangle_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // In aggressive performance mode a pending refresh is run once more after the
            // worker has finished, so labels settle.
            if (Main.GetInstance(null) != null && Main.GetInstance(null).IsAggressivePerformanceEnabled &&
                pendingAggressiveCalculateShowInformation &&
                !backGroundStaticCalculateRectangle.IsBusy)
            {
                // The pending flag is cleared before the restart, so one pending request causes
                // only one extra pass.
                pendingAggressiveCalculateShowInformation = false;
                backGroundStaticCalculateRectangle.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The loop has an empty body and spins while the label worker is busy, holding this
        /// worker's thread until that worker has finished.
        /// </summary>
        private static void BackGroundStaticCalculateRectangleAux_DoWork(object sender, DoWorkEventArgs e)
        {
            //Ocupamos un parestial del trabajo hasta que termina el primero que se ocupa en crear
            //los rectángulos de muestra.
            do
            {
            } while (backGroundStaticCalculateRectangle.IsBusy);
        }

        private static void BackGroundStaticCalculateRectangleAux_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker.RunWorkerAsync throws when the worker is already busy. The check
            // guards against another caller having started the label worker after the wait ended.
            if (!backGroundStaticCalculateRectangle.IsBusy)
            {
                backGroundStaticCalculateRectangle.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Mirrors the selected boreholes across a line parallel to world Y, drawn through the
        /// borehole with the largest X when side is true and the smallest X otherwise. An empty
        /// selection returns at once without touching anything.
        /// </summary>
        public static void trySwapHorizontaly(Main Main, BackgroundWorker BG, bool side)
        {
            if (Main.BoreholesToRotate.Count == 0)
            {
                return;
            }

            //The most back borehole is reference
            Vector3 xyzLine = new Vector3(), xyzLine2 = new Vector3();
            if (side)
            {
                // With equal X values, OrderBy keeps list order, so Last picks the last of the
                // tied boreholes in BoreholesToRotate.
                xyzLine = Main.BoreholesToRotate.OrderBy(x => x.borehole.Position.X).Last().borehole.Position;
                // A second point one unit along +Y gives the line its direction.
                xyzLine2 = xyzLine + new Vector3(0f, 1f, 0f);
            }
            else
            {
                xyzLine = Main.BoreholesToRotate.OrderBy(x => x.borehole.Position.X).First().borehole.Position;
                xyzLine2 = xyzLine + new Vector3(0f, 1f, 0f);
            }

            for (int i = 0; i < Main.BoreholesToRotate.Count; i++)
            {
                if (BG != null)
                {
                    // Progress runs from 0 up to below 100. For example, with 4 boreholes it
                    // reports 0, 25, 50 and 75.
                    BG.ReportProgress((int) (100d * i / Main.BoreholesToRotate.Count));
                }

                //Vamos a tranzar una recta paralela al plano desdeel pozo de referencia y los otros pozos del clúster
                //La proyección sobre el plano definido determina la delta que se le debe sumar a cada pozo
                Vector3 deltaBorehole = Mathes.projectionPointInLine(
                    Main.BoreholesToRotate[i].borehole.Position,
                    xyzLine,
                    xyzLine2) - Main.BoreholesToRotate[i].borehole.Position;
                // Position plus twice the offset to the line is the mirror image. If
                // projectionPointInLine gives the foot of the perpendicular, a borehole at X = 90
                // with the reference at X = 100 lands at X = 110. FindAltitud.GetXyzPosition then
                // gives the terrain position for that point.
                var xyzPos = FindAltitud.GetXyzPosition(Main, Main.BoreholesToRotate[i].borehole.Position + 2 * deltaBorehole);
                if (xyzPos.founded)
                {
                    // Only the preview position RotateProjection changes, and the borehole's
                    // Position is left untouched.
                    Main.BoreholesToRotate[i].borehole.RotateProjection = xyzPos.position;
                }
                else
                {
                    // When no terrain position is found, the projection falls back to the current
                    // Position, so that borehole appears not to move.
                    Main.BoreholesToRotate[i].borehole.RotateProjection =
                        Main.BoreholesToRotate[i].borehole.Position;
                }
            }
        }

        /// <summary>
        /// Same mirroring as the horizontal case, but across a line parallel to world X through the
        /// borehole with the largest Y when side is true and the smallest Y otherwise.
        /// </summary>
        public static void trySwapVerticaly(Main Main, BackgroundWorker BG, bool side)
        {
            if (Main.BoreholesToRotate.Count == 0)
            {
                return;
            }

            //The most back borehole is reference
            Vector3 xyzLine = new Vector3(), xyzLine2 = new Vector3();

            if (side)
            {
                // With equal Y values, Last picks the last of the tied boreholes in list order.
                xyzLine = Main.BoreholesToRotate.OrderBy(x => x.borehole.Position.Y).Last().borehole.Position;
                xyzLine2 = xyzLine + new Vector3(1f, 0f, 0f);
            }
            else
            {
                xyzLine = Main.BoreholesToRotate.OrderBy(x => x.borehole.Position.Y).First().borehole.Position;
                xyzLine2 = xyzLine + new Vector3(1f, 0f, 0f);
            }

            for (int i = 0; i < Main.BoreholesToRotate.Count; i++)
            {
                if (BG != null)
                {
                    BG.ReportProgress((int) (100d * i / Main.BoreholesToRotate.Count));
                }

                //Vamos a tranzar una recta paralela al plano desdeel pozo de referencia y los otros pozos del clúster
                //La proyección sobre el plano definido determina la delta que se le debe sumar a cada pozo
                Vector3 deltaBorehole = Mathes.projectionPointInLine(
                    Main.BoreholesToRotate[i].borehole.Position,
                    xyzLine,
                    xyzLine2) - Main.BoreholesToRotate[i].borehole.Position;
                // The mirror image across the X-parallel line is looked up on the terrain in the
                // same way.
                var xyzPos = FindAltitud.GetXyzPosition(Main, Main.BoreholesToRotate[i].borehole.Position + 2 * deltaBorehole);
                if (xyzPos.founded)
                {
                    Main.BoreholesToRotate[i].borehole.RotateProjection = xyzPos.position;
                }
                else
                {
                    // An unfound point leaves the projection at the current Position.
                    Main.BoreholesToRotate[i].borehole.RotateProjection =
                        Main.BoreholesToRotate[i].borehole.Position;
                }
            }
        }


        /// <summary>
        /// Returns true at the first borehole whose verifyIntersection accepts pos. It returns
        /// false when none does, when the list is empty, or when an exception is thrown.
        /// </summary>
        public static bool existNearBorehole(Main Main,Vector3 pos)
        {
            try
            {
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList[i].verifyIntersection(pos))
                    {
                        return true;
                    }
                }
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Starts a new worker on each call and returns at once. No completion handler is attached,
        /// so the caller is not told when the pass ends.
        /// </summary>
        public static void auditAllZPosition()
        {
            try
            {
                BackgroundWorker BG = new BackgroundWorker();
                BG.DoWork += BackgroundWorker_DoWork;
                BG.RunWorkerAsync();
            }
            catch
            {
            }

            return;
        }

        /// <summary>
        /// Uses the first open form of type Main. If none is open, it keeps a newly constructed
        /// Main, whose terrain is then used instead.
        /// </summary>
        private static void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Main Main = new Main();
                for (int i = 0; i < Application.OpenForms.Count; i++)
                {
                    if (Application.OpenForms[i].GetType() == typeof(Main))
                    {
                        Main = (Main) Application.OpenForms[i];
                        break;
                    }
                }

                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Vector3 positForAbsolutePosit = Main.getTerrain().BoreholesList[i].Position;
                    // Only boreholes whose current position FindAltitud reports as found are
                    // updated. updatePositionKeepingLength is called with that same Position, true
                    // and an empty string, and the looked-up position is not passed on.
                    if (FindAltitud.GetXyzPosition(Main, positForAbsolutePosit).founded)
                    {
                        Main.getTerrain().BoreholesList[i].updatePositionKeepingLength(
                            positForAbsolutePosit,
                            true,
                            "");
                    }
                }
            }
            catch
            {
            }
        }
    }
}
