/*
 * Keeps one blast hole's geometry consistent whenever its collar, angle, azimuth, length or
 * diameter changes. Each entry point derives a unit axis from the angle (from vertical) and the
 * azimuth (clockwise from +Y). It then finds a toe point, either where the axis meets the
 * bench-bottom plane or a point along the axis, and pushes diameter, stemming and charge length
 * into every CylindricalVoid and CylindricalCharge. Most paths then re-sort the charges by
 * Profundidad and rebuild the collar ring, the selection sphere, the boretrack shape and the
 * critical burden. Bench points, zoom, graphics device and terrain all come from the
 * Main.GetInstance() singleton, and a static pair of BackgroundWorkers chains burden and spacing
 * recalculation for the rows around a given row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using static System.Math;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Color = Microsoft.Xna.Framework.Color;
using Point = System.Drawing.Point;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    public partial class Borehole : IDisposable
    {

        /// <summary>
        /// Builds a hole from the config's angle, azimuth, stemming, subdrilling and diameter. It
        /// then derives the axis and the toe, adds one stemming void and one charge, and finally
        /// takes a drilling from getCopy on Main's DrillingToBeUsed.
        /// </summary>
        public Borehole(Vector3 position, typeOfBorehole type, DefaultBoreholeConfig config, int LineNumber, int Number)
        {
            burdenTolerance = Main.GetInstance().BurdenTolerance;
            idealBurden = Main.GetInstance().IdealBurden;
            burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;
            setOffSetInterval();
            explosion = new Explosion();
            this.type = type;
            this.Position = position;
            this.Config = config;
            this.Angle = config.Angle;
            this.Azimuth = config.Azimuth;
            this.Stemming = config.Stemming;
            this.Subdrilling = config.Subdrilling;
            this.Diameter = config.Diameter;
            // alpha turns the compass azimuth, which runs clockwise from +Y, into a math angle
            // counterclockwise from +X, and gama is the tilt from vertical in radians; e.g.
            // azimuth 90 gives alpha 0, so the hole leans toward +X.
            alpha = (90 - azimuth) * PI / 180;
            gama = angle * PI / 180;
            number = Number;
            this.LineNumber = LineNumber;
            // A zero angle would divide by tan(0) below, so a vertical hole is given a
            // straight-down axis directly.
            if (gama == 0)
            {
                directionBorehole = new Vector3(0, 0, -1);
            }
            else
            {
                // The horizontal part has unit length and the vertical part is -cot(gama), so
                // after normalizing, the axis makes angle gama with straight down; e.g. angle 10
                // and azimuth 90 give (1, 0, -5.67), which normalizes to about (0.17, 0, -0.98).
                directionBorehole = new Vector3((float)Cos(alpha), (float)Sin(alpha), -1 / (float)Tan(gama));
            }
            directionBorehole.Normalize();
            Vector3 b;

            b = new Vector3();
            // Up to 50° the toe is the point Mathes.projectionLineInPlane returns for the hole
            // axis and the plane through bench-bottom points 0, 1 and 21; above 50° the toe is a
            // point Length along the axis.
            if (angle <= 50)
            {
                b = Mathes.projectionLineInPlane(new List<Vector3>() { Main.GetInstance().getBenchBottom().PointsBench[0], Main.GetInstance().getBenchBottom().PointsBench[1], Main.GetInstance().getBenchBottom().PointsBench[21] }, new List<Vector3>() { position, position + DirectionBorehole });
            }
            else
            {
                b = position + directionBorehole * Length;
            }


            // The void takes the stemming column, starting at the collar (0) with length Stemming,
            // in the same start-and-length order the charges use below.
            CylindricalVoidList.Add(new CylindricalVoid(Diameter, 0, Stemming, directionBorehole, position, type, this.LineNumber, decksAux));
            // Charge length is the collar-to-toe distance plus subdrilling minus stemming; e.g. a
            // toe 10 m away with subdrilling 1 and stemming 3 gives 8 m starting at depth 3. When
            // this is not positive, or the toe lies above the collar, a zero-length charge is
            // added instead, so the list still holds one entry.
            if (Vector3.Distance(b, position) + subdrilling - stemming > 0)
            {
                if(b.Z > position.Z)
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, this.type));
                }
                else
                {
                    cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, Vector3.Distance(b, position) - stemming + subdrilling, directionBorehole, position, this.type));
                }
                
            }
            else
            {
                cylindricalChargeList.Add(new CylindricalCharge(Diameter, stemming, 0, directionBorehole, position, this.type));
            }
            // Keeps the charges ordered by Profundidad; every path that rewrites charges repeats
            // this sort.
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
            calculateBoretrackShape();
            drilling = Main.GetInstance().DrillingToBeUsed.getCopy();
        }
        public double getLengthWithoutStemmingWithoutDecks()
        {

            // Subtracts stemming and the length of every deck from Length; e.g. Length 12,
            // stemming 3 and decks of 1 and 0.5 give 7.5.
            return Length - stemming - (decksAux.Count > 0 ? decksAux.Sum(x => x.length) : 0);
        }

        /// <summary>
        /// Re-reads ideal burden, tolerance and view offset from Main and does nothing when no
        /// instance exists; any exception while reading is swallowed, so the previous values stay.
        /// </summary>
        private void setOffSetInterval()
        {
            try
            {
                if(Main.GetInstance() == null)
                {
                    return;
                }
                idealBurden = Main.GetInstance().IdealBurden;
                burdenTolerance = Main.GetInstance().BurdenTolerance;
                burdenViewOffset = Main.GetInstance().BoreholesOffsetInterval;
            }
            catch { }
        }
        /// <summary>
        /// Rebuilds the colored collar ring and the selection sphere from the current Position,
        /// diameter and ZoomBoreholeDiameter, which is why each path that moves or resizes the hole
        /// calls it.
        /// </summary>
        public void updateChargedCircle()
        {
            List<XNAControl.VertexPositionColorNormal> aux = new List<XNAControl.VertexPositionColorNormal>();
            List<Vector3> circulo = new List<Vector3>();


            // i runs from 0 to 36 in 10° steps, giving 37 points where the last repeats the first
            // and closes the ring. The radius is diameter / 1.25 times the zoom; e.g. 0.1 at zoom
            // 10 gives 0.8. The points are lifted 0.1 in Z above the collar.
            for (int i = 0; i <= 36; i++)
            {
                circulo.Add(new Vector3((float)(Position.X + ((diameter) / 1.25f) * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter * Cos(10 * i * Math.PI / 180f)), (float)(Position.Y + (((diameter) / 1.25f) * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter * Sin(10 * i * Math.PI / 180f))), Position.Z) + new Vector3(0, 0, 0.1f));
            }
            foreach (Vector3 a in circulo)
            {
                aux.Add(new XNAControl.VertexPositionColorNormal() { Position = a, Color = new Microsoft.Xna.Framework.Color(178, 59, 00), Normal = Vector3.UnitZ });
            }


            // Each call creates a new WriteOnly buffer sized to the ring's vertex count and
            // assigns it to VertexBufferCharged.
            VertexBufferCharged = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, aux.Count, BufferUsage.WriteOnly);
            VertexBufferCharged.SetData(aux.Select(x => new XNAControl.VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());

            // The sphere radius is 2 × diameter × zoom with a floor of 0.5; e.g. diameter 0.1 at
            // zoom 1 gives 0.2, so 0.5 is used.
            SelectedSphere = new Sphere(Position, 2f*diameter * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter < .5 ? .5f : 2f * diameter * Main.GetInstance().getConfiguration().ZoomBoreholeDiameter, Main.GetInstance().getXNA(), Color.DarkBlue);
        }

        /// <summary>
        /// Moves the collar but keeps the current axis, because direction is not recomputed from
        /// angle and azimuth here. Only the toe and the charge length are recalculated for the new
        /// spot.
        /// </summary>
        public void updatePosition(Vector3 newPosition, bool notification = false, string toastNotification = "")
        {
            Vector3 b = new Vector3();
            if (angle <= 50)
            {
                b = Mathes.projectionLineInPlane(new List<Vector3>() { Main.GetInstance().getBenchBottom().PointsBench[0], Main.GetInstance().getBenchBottom().PointsBench[1], Main.GetInstance().getBenchBottom().PointsBench[21] }, new List<Vector3>() { newPosition, newPosition + DirectionBorehole });
            }
            else
            {
                // For holes steeper than 50° the toe is Length along the axis from newPosition.
                b = newPosition + directionBorehole * Length;
            }
     

            // If the toe would sit more than 0.01 above the new collar, the method returns before
            // Position or any void or charge is changed.
            if (b.Z > newPosition.Z + .01f)
            {
                if (notification)
                    toastNotification = "Change the bench bottom level...";
                return;
            }


            Position = newPosition;
            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
            }
            for (int i = 0; i < cylindricalChargeList.Count; i++)
            {
                // Uses the same charge-length rule as the constructor, but without its
                // toe-above-collar branch.
                if (Vector3.Distance(b, Position) + subdrilling - stemming > 0)
                {
                    cylindricalChargeList[i].update(Diameter, stemming, Vector3.Distance(b, Position) - stemming + subdrilling, directionBorehole, Position, type);
                }
                else
                {
                    cylindricalChargeList[i].update(Diameter, stemming, 0, directionBorehole, Position, type);
                }

            }
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
            calculateBoretrackShape();
            calculateCriticalBurden();
        }

        /// <summary>
        /// Moves the collar and sets every charge to Length - stemming, ignoring the bench bottom
        /// and subdrilling; e.g. Length 12 and stemming 3 give 9. Any exception is caught and
        /// dropped, so a failure part-way can leave Position moved while later steps did not run.
        /// </summary>
        public void updatePositionKeepingLength(Vector3 newPosition, bool notification = false, string toastNotification = "")
        {
            try
            {

                Position = newPosition;
                for (int i = 0; i < CylindricalVoidList.Count; i++)
                {
                    CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
                }
                for (int i = 0; i < cylindricalChargeList.Count; i++)
                {
                    cylindricalChargeList[i].update(Diameter, stemming, Length - stemming, directionBorehole, Position, type);
                }
                cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
                updateChargedCircle();
                calculateBoretrackShape();
                calculateCriticalBurden();
            }
            catch (Exception e)
            {

            }

        }


        public void updatePositionKeepingToePosition(Vector3 newPosition, bool notification, string toastNotification)
        {
            try
            {

                // The toe is read before Position changes, so that the hole can be re-aimed from
                // the new collar to the old toe.
                Vector3 tp = getToePosition();
                Position = newPosition;
                Vector3 aux = tp - Position;
                // When the toe has the same X as the collar, the stored angle and azimuth become
                // 0, yet the axis below is still taken from aux.
                if (aux.X == 0)
                {
                    angle = 0;
                    azimuth = 0;
                }
                else
                {
                    
                        // The angle is measured from straight down. The azimuth is measured from
                        // +Y on the horizontal part and mirrored to 360 - a when X < 0, so it runs
                        // clockwise; e.g. aux (-1, 1, -5) gives 45 and then 315.
                        angle = Mathes.angleBetweenVectors(new Vector3(0, 0, -1), aux);
                        float azimuth_aux = Mathes.angleBetweenVectors(new Vector3(0, 1, 0), new Vector3(aux.X, aux.Y, 0));
                        if (aux.X < 0)
                            azimuth = 360 - azimuth_aux;
                        else
                            azimuth = azimuth_aux;
                    
                }
                // The new length is the collar-to-old-toe distance and charges get that minus
                // stemming. alpha and gama are not recomputed in this method.
                float Length_aux = aux.Length();
                directionBorehole = aux;
                directionBorehole.Normalize();

                for (int i = 0; i < CylindricalVoidList.Count; i++)
                {
                    CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
                }
                for (int i = 0; i < cylindricalChargeList.Count; i++)
                {
                    //cilindro carregado
                    cylindricalChargeList[i].update(Diameter, stemming, Length_aux - stemming, directionBorehole, Position, type);
                }
                cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
                updateChargedCircle();
                calculateBoretrackShape();
                calculateCriticalBurden();
            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// Aims the hole at mouse point e, given in screen coordinates. The point is unprojected
        /// and placed on the sphere of radius Length below the collar; angle and azimuth are read
        /// from the collar to that point, and update() then rebuilds the geometry.
        /// </summary>
        public void updateAngleAndAzimuth(Point e)
        {

            Vector3 BoreholePojection = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(Position);
            Vector2 mousePosition = new Vector2(e.X, e.Y) - new Vector2(BoreholePojection.X, BoreholePojection.Y);
            // A mouse exactly on the collar's projected point gives a vertical hole with azimuth
            // 0.
            if (mousePosition.Length() == 0)
            {
                Angle = 0;
                Azimuth = 0;
                update();
                return;
            }

            if (mousePosition.X < 0)
                azimuth = 360f - azimuth;

            // Unprojecting at depth 0.5 yields a world point on the mouse ray between the near and
            // far planes; only its X and Y are used.
            Vector3 intersection = Main.GetInstance().getXNA().getDevice().Viewport.Unproject(new Vector3(e.X, e.Y, 0.5f), Main.GetInstance().getXNA().getProjectionMatrix(), Main.GetInstance().getXNA().getViewMatrix(), Main.GetInstance().getXNA().getWorldMatrix());
            // Z is set so the point lies exactly Length from the collar; e.g. Length 10 and a
            // horizontal offset of 6 put it 8 below the collar, an angle of about 36.9°. A
            // horizontal offset larger than Length makes the square root NaN.
            float depth = Position.Z - (float)Math.Sqrt(Math.Pow(Length, 2) - Math.Pow(Position.X - intersection.X, 2) - Math.Pow(Position.Y - intersection.Y, 2));

            Vector3 angulo = new Vector3(intersection.X, intersection.Y, depth) - Position;



            // Measured from +Y and mirrored when X < 0, so the azimuth covers 0 to 360 clockwise.
            Azimuth = Mathes.angleBetweenVectors(new Vector3(angulo.X, angulo.Y, 0), new Vector3(0, 1, 0));
            if (angulo.X < 0)
                Azimuth = 360f - Azimuth;

            // A NaN angle from the square root falls back to 50, and any larger angle is capped at
            // 50, which keeps the hole in the range where the toe is taken from the bench-bottom
            // plane.
            float angle = Mathes.angleBetweenVectors(angulo, new Vector3(0, 0, -1));
            if (!float.IsNaN(angle))
            {
                Angle = Mathes.angleBetweenVectors(angulo, new Vector3(0, 0, -1));
            }
            else
            {
                Angle = 50;
            }

            if (Angle > 50)
                Angle = 50;



            update();
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();

            calculateBoretrackShape();
            calculateCriticalBurden();

        }

        /// <summary>
        /// Runs the same mouse-to-angle math as updateAngleAndAzimuth, but only writes "An" and
        /// "Az" to Main's info label, rounded to whole degrees by {0:0}; the hole itself is not
        /// changed.
        /// </summary>
        public void setLabelInfo(Point e)
        {
            Vector3 BoreholePojection = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(Position);
            Vector2 mousePosition = new Vector2(e.X, e.Y) - new Vector2(BoreholePojection.X, BoreholePojection.Y);

            float an = 0;
            float az = 0;
            if (mousePosition.Length() == 0)
            {
                an = 0;
                az = 0;

                Main.GetInstance().getLabelInfo().Text = "Info: An " + string.Format("{0:0}", an) + "  Az " + string.Format("{0:0}", az);

                return;
            }

            if (mousePosition.X < 0)
                az = 360f - az;

            Vector3 intersection = Main.GetInstance().getXNA().getDevice().Viewport.Unproject(new Vector3(e.X, e.Y, 0.5f), Main.GetInstance().getXNA().getProjectionMatrix(), Main.GetInstance().getXNA().getViewMatrix(), Main.GetInstance().getXNA().getWorldMatrix());
            float depth = Position.Z - (float)Math.Sqrt(Math.Pow(Length, 2) - Math.Pow(Position.X - intersection.X, 2) - Math.Pow(Position.Y - intersection.Y, 2));

            Vector3 theta = new Vector3(intersection.X, intersection.Y, depth) - Position;

            az = Mathes.angleBetweenVectors(new Vector3(theta.X, theta.Y, 0), new Vector3(0, 1, 0));
            if (theta.X < 0)
                az = 360f - az;

            // Uses the same NaN fallback and 50° cap as updateAngleAndAzimuth.
            if (!float.IsNaN(Mathes.angleBetweenVectors(theta, new Vector3(0, 0, -1))))
            {
                an = Mathes.angleBetweenVectors(theta, new Vector3(0, 0, -1));
            }
            else
            {
                an = 50;
            }
            if (an > 50)
                an = 50;

            Main.GetInstance().getLabelInfo().Text = "Info: An " + string.Format("{0:0}", an) + "  Az " + string.Format("{0:0}", az);
        }
        /// <summary>
        /// Moves the collar and pushes the current Diameter into every void and charge. Charges
        /// receive only the diameter through update(Diameter), and boretrack shape and critical
        /// burden are not recomputed.
        /// </summary>
        public void updateDiameter(Vector3 newPosition)
        {
            Position = newPosition;
            Vector3 a = Position + DirectionBorehole * (Length - subdrilling);
            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, inholeDetonator, LineNumber, decksAux);
            }
            for (int i = 0; i < cylindricalChargeList.Count; i++)
            {
                if (Vector3.Distance(a, Position) + subdrilling - stemming > 0)
                {
                    cylindricalChargeList[i].update(Diameter);
                }
                else
                {
                    cylindricalChargeList[i].update(Diameter);
                }

            }
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
        }

        
        /// <summary>
        /// Queues burden and spacing recalculation for rows row-1 to row+1, unless Main is in
        /// HighPerformance mode. Two static workers are created once and chained: worker 1 waits
        /// until worker 2 is idle, its completion starts worker 2, and worker 2 does the actual
        /// work.
        /// </summary>
        public static void calculateAllBurdenSpacing(int row)
        {
            if (Main.GetInstance().HighPerformance)
                return;

            if (backGroundStaticCalculateBurdenSpacing1 == null)
            {
                backGroundStaticCalculateBurdenSpacing1 = new BackgroundWorker();
                backGroundStaticCalculateBurdenSpacing1.RunWorkerCompleted += BackGroundStaticCalculateBurdenSpacing1_RunWorkerCompleted;
                backGroundStaticCalculateBurdenSpacing1.DoWork += BackGroundStaticCalculateBurdenSpacing1_DoWork;
            }
            if (backGroundStaticCalculateBurdenSpacing2 == null)
            {

                backGroundStaticCalculateBurdenSpacing2 = new BackgroundWorker();
                backGroundStaticCalculateBurdenSpacing2.RunWorkerCompleted += BackGroundStaticCalculateBurdenSpacing2_RunWorkerCompleted;
                backGroundStaticCalculateBurdenSpacing2.DoWork += BackGroundStaticCalculateBurdenSpacing2_DoWork;
            }
            // If worker 1 is already running, the call is dropped and staticRowNumber keeps its
            // old value.
            if (!backGroundStaticCalculateBurdenSpacing1.IsBusy)
            {
                // Only the first CircularProgress control found on the XNA control is disposed.
                for (int i = 0; i < Main.GetInstance().getXNA().Controls.Count; i++)
                {
                    if (Main.GetInstance().getXNA().Controls[i].GetType() == typeof(CircularProgress))
                    {
                        ((CircularProgress)Main.GetInstance().getXNA().Controls[i]).Dispose();
                        break;
                    }

                }
                // Stored before starting, because worker 2 reads it when it runs rather than when
                // the request was made.
                staticRowNumber = row;
                backGroundStaticCalculateBurdenSpacing1.RunWorkerAsync();
            }
        }

        private static void BackGroundStaticCalculateBurdenSpacing1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Spins without sleeping until worker 2 is idle, so a new request cannot start worker
            // 2 while a calculation is still running.
            do
            {
                // Wait until the second worker is idle
            }
            while (backGroundStaticCalculateBurdenSpacing2.IsBusy);

        }

        private static void BackGroundStaticCalculateBurdenSpacing1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            

            if (!backGroundStaticCalculateBurdenSpacing2.IsBusy)
            {
                backGroundStaticCalculateBurdenSpacing2.RunWorkerAsync();
            }
        }

        private static void BackGroundStaticCalculateBurdenSpacing2_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (Borehole borehole in Main.GetInstance().getTerrain().BoreholesList)
            {
                // e.g. staticRowNumber 4 selects holes whose LineNumber is 3, 4 or 5.
                if (borehole.LineNumber >= staticRowNumber - 1 && borehole.LineNumber <= staticRowNumber + 1)
                {
                    borehole.calculateBurdenAndSpacingWithoutBackground();
                }
            }
        }

        private static void BackGroundStaticCalculateBurdenSpacing2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
          
        }

        /// <summary>
        /// Recomputes the axis from angle and azimuth and sizes the charge from Length rather than
        /// from the bench bottom. The bottom point sits at Length - subdrilling and subdrilling is
        /// added back, so the charge is Length - stemming; e.g. Length 12, subdrilling 1 and
        /// stemming 3 give 11 - 3 + 1 = 9.
        /// </summary>
        public void update()
        {
            alpha = (90 - azimuth) * PI / 180;
            gama = angle * PI / 180;

            if (gama == 0)
            {
                directionBorehole = new Vector3(0, 0, -1);
            }
            else
            {
                directionBorehole = new Vector3((float)Cos(alpha), (float)Sin(alpha), -1 / (float)Tan(gama));
            }
            directionBorehole.Normalize();

            Vector3 bottomOfBorehole = new Vector3();

            bottomOfBorehole = Position + DirectionBorehole * (Length - subdrilling);

            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
            }
            for (int i = 0; i < cylindricalChargeList.Count; i++)
            {
                if (Vector3.Distance(bottomOfBorehole, Position) + subdrilling - stemming > 0)
                {
                    cylindricalChargeList[i].update(Diameter, stemming, Vector3.Distance(bottomOfBorehole, Position) - stemming + subdrilling, directionBorehole, Position, type);
                }
                else
                {
                    cylindricalChargeList[i].update(Diameter, stemming, 0, directionBorehole, Position, type);
                }

            }
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
            calculateBoretrackShape();
            calculateCriticalBurden();
        }

        /// <summary>
        /// ATUALIZAR SOMENTE A FACE DE TAMPONAMENTO
        /// </summary>
        public void updateOnlyStemmingFace()
        {
            // Each call starts a new BackgroundWorker that refreshes only each void's stemming
            // face with the current detonator, line number and decks; the work runs off the
            // calling thread, and exceptions while starting it are swallowed.
            try
            {
                BackgroundWorker background = new BackgroundWorker();
                background.DoWork += new DoWorkEventHandler(BackUpdateStemmingFace_DoWork);
                background.RunWorkerAsync();
            }
            catch (Exception e)
            {

            }
        }

        private void BackUpdateStemmingFace_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].updateOnlyStemmingFace(InholeDetonator, LineNumber, decksAux);
            }
        }

        /// <summary>
        /// Works like update(), but uses the length argument in place of Length, so the charge
        /// becomes length - stemming; e.g. length 15, subdrilling 1 and stemming 3 give 14 - 3 + 1
        /// = 12. It does not assign Length and skips calculateBoretrackShape.
        /// </summary>
        public void updateLength(float length)
        {
            alpha = (90 - azimuth) * PI / 180;
            gama = angle * PI / 180;

            if (gama == 0)
            {
                directionBorehole = new Vector3(0, 0, -1);
            }
            else
            {
                directionBorehole = new Vector3((float)Cos(alpha), (float)Sin(alpha), -1 / (float)Tan(gama));
            }
            directionBorehole.Normalize();

            Vector3 bottomOfBorehole = new Vector3();



            bottomOfBorehole = Position + DirectionBorehole * (length - subdrilling);
            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
            }
            for (int i = 0; i < cylindricalChargeList.Count; i++)
            {
                if (Vector3.Distance(bottomOfBorehole, Position) + subdrilling - stemming > 0)
                {
                    cylindricalChargeList[i].update(Diameter, stemming, Vector3.Distance(bottomOfBorehole, Position) - stemming + subdrilling, directionBorehole, Position, type);
                }
                else
                {
                    cylindricalChargeList[i].update(Diameter, stemming, 0, directionBorehole, Position, type);
                }
            }
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
            calculateCriticalBurden();
        }
        /// <summary>
        /// Recomputes the axis and extends the charge to the bench bottom, using the plane for
        /// angles up to 89 and a point Length along the axis above that. The charge is distance +
        /// subdrilling - stemming; e.g. 10, 1.5 and 3 give 8.5. There is no toe-above-collar check
        /// here.
        /// </summary>
        public void updateToBench()
        {
            alpha = (90 - azimuth) * PI / 180;
            gama = angle * PI / 180;

            if (gama == 0)
            {
                directionBorehole = new Vector3(0, 0, -1);
            }
            else
            {
                directionBorehole = new Vector3((float)Cos(alpha), (float)Sin(alpha), -1 / (float)Tan(gama));
            }
            directionBorehole.Normalize();

            Vector3 bottomOfBorehole = new Vector3();
            if (angle <= (89))
            {
                bottomOfBorehole = Mathes.projectionLineInPlane(new List<Vector3>() { Main.GetInstance().getBenchBottom().PointsBench[0], Main.GetInstance().getBenchBottom().PointsBench[1], Main.GetInstance().getBenchBottom().PointsBench[21] }, new List<Vector3>() { Position, Position + DirectionBorehole });
            }
            else
            {
                bottomOfBorehole = Position + directionBorehole * Length;

            }
            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
            }
            for (int i = 0; i < cylindricalChargeList.Count; i++)
            {
                if (Vector3.Distance(bottomOfBorehole, Position) + subdrilling - stemming > 0)
                {
                    cylindricalChargeList[i].update(Diameter, stemming, Vector3.Distance(bottomOfBorehole, Position) - stemming + subdrilling, directionBorehole, Position, type);
                }
                else
                {
                    cylindricalChargeList[i].update(Diameter, stemming, 0, directionBorehole, Position, type);
                }
            }
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
            calculateBoretrackShape();
            calculateCriticalBurden();
        }
        /// <summary>
        /// this version of updatetobench is used to check wheater the borehole length is greater or smaller than 
        /// it needed to go to the bench bottom
        /// </summary>
        public bool updateToBenchWithBool()
        {
            // Saves Length before the same refresh as updateToBench, but with a 50° plane
            // threshold; it returns true when Length read afterwards differs from the saved value
            // by 0.001 or more, and false otherwise.
            double lenthAux = Length;
            alpha = (90 - azimuth) * PI / 180;
            gama = angle * PI / 180;

            if (gama == 0)
            {
                directionBorehole = new Vector3(0, 0, -1);
            }
            else
            {
                directionBorehole = new Vector3((float)Cos(alpha), (float)Sin(alpha), -1 / (float)Tan(gama));
            }
            directionBorehole.Normalize();

            Vector3 bottomOfBorehole = new Vector3();
            if (angle <= 50)
            {
                bottomOfBorehole = Mathes.projectionLineInPlane(new List<Vector3>() { Main.GetInstance().getBenchBottom().PointsBench[0], Main.GetInstance().getBenchBottom().PointsBench[1], Main.GetInstance().getBenchBottom().PointsBench[21] }, new List<Vector3>() { Position, Position + DirectionBorehole });
            }
            else
            {
                bottomOfBorehole = Position + directionBorehole * Length;

            }
            for (int i = 0; i < CylindricalVoidList.Count; i++)
            {
                CylindricalVoidList[i].update(Diameter, 0, Stemming, directionBorehole, Position, type, InholeDetonator, LineNumber, decksAux);
            }
            for (int i = 0; i < cylindricalChargeList.Count; i++)
            {
                if (Vector3.Distance(bottomOfBorehole, Position) + subdrilling - stemming > 0)
                {
                    cylindricalChargeList[i].update(Diameter, stemming, Vector3.Distance(bottomOfBorehole, Position) - stemming + subdrilling, directionBorehole, Position, type);
                }
                else
                {
                    cylindricalChargeList[i].update(Diameter, stemming, 0, directionBorehole, Position, type);
                }
            }
            cylindricalChargeList = cylindricalChargeList.OrderBy(x => x.Profundidad).ToList();
            updateChargedCircle();
            calculateBoretrackShape();
            calculateCriticalBurden();
            if (Math.Abs(lenthAux - Length) < .001)
            {
                return false;
            }
            else
            {
                return true;
            }

        }
    }
}
