/*
 * Builds coloured 3D meshes of one borehole parameter as horizontal slices at evenly spaced
 * elevations and as vertical slices across the terrain's bounding rectangle, and drives the
 * on-screen arrows used to step between them. MountAllPlanes stores the parameter and colour
 * scale, then runs semaphore, which cancels and waits out any running afterSemaphore; on
 * completion afterSemaphore runs prepareAll. prepareAll samples every borehole at each elevation,
 * interpolates onto a grid and fills texturesData and planesPropertiesInformationHorizontal.
 * MountVertical uses the same two-worker pattern to cut parallel vertical planes that read values
 * back from those horizontal meshes, so it needs them built first. CalculateArrows, VerifyMouse
 * and MouseMove project plane anchors to screen, choose the dragged arrow and snap to the nearest
 * existing plane.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.Import;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.MWD_api.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using static WinFormsGraphicsDevice.XNAControl;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace WinFormsGraphicsDevice.Controles.Garvobex
{
    /// <summary>
    /// Holds all slice data per parameter name plus the drag state; leftButton, rightTop, allZs and
    /// parameter are written by prepareAll and MountAllPlanes and then read by the vertical build
    /// and the mouse handlers.
    /// </summary>
    public class PlanesCalculation
    {
       
        

        // membros para o BackgroundWorker
        private BackgroundWorker semaphore;
        /// <summary>
        /// Runs prepareAll; semaphore does no building itself and only cancels this worker and
        /// waits until it has stopped.
        /// </summary>
        private BackgroundWorker afterSemaphore;

        /// <summary>
        /// Gatekeeper for the vertical build: it cancels afterSemaphore2 and waits, and its
        /// completion starts afterSemaphore2 again.
        /// </summary>
        private BackgroundWorker semaphore2;
        /// <summary>
        /// Runs AfterSemaphore2_DoWork, which builds the vertical planes; it checks
        /// CancellationPending between planes and between elevations.
        /// </summary>
        private BackgroundWorker afterSemaphore2;

        // variaveis para gestão de planos 
        /// <summary>
        /// Ponto que serve como referência para setas e circulo
        /// </summary>
        public Vector3 centerPlane;
        /// <summary>
        /// Posição centro do plano em pixels
        /// </summary>
        public Vector3 centerPlane2D;
        /// <summary>
        /// Posição topo da seta na posição 2d em pixels
        /// </summary>
        public Vector3 headUp2D;


        /// <summary>
        /// Ponto que serve como referência para setas e circulo
        /// </summary>
        public Vector3 centerPlaneVertical;
        /// <summary>
        /// Posição centro do plano em pixels para visualização 
        /// </summary>
        public Vector3 centerPlane2DVertical;
        /// <summary>
        /// Posição topo da seta na posição 2d em pixels
        /// </summary>
        public Vector3 headUp2DVertical;



        /// <summary>
        /// Minimum X/Y corner of the triangulation vertices, set in prepareAll; its Z is
        /// overwritten with each slice elevation while slices are built, so the vertical code
        /// rebuilds corners with Z 0.
        /// </summary>
        public Vector3 leftButton;
        /// <summary>
        /// Maximum X/Y corner matching leftButton; its Z follows the same per-slice overwrite.
        /// </summary>
        public Vector3 rightTop;
        /// <summary>
        /// Screen position from which the horizontal drag is measured; VerifyMouse sets it and
        /// MouseMove resets it each time the plane key changes.
        /// </summary>
        Vector3 referenceChangePlane;
        public bool upClicked = false;
        /// <summary>
        /// Backing field for Status; writing it directly skips the arrow recalculation that the
        /// property setter performs.
        /// </summary>
        statusPlanesCalculation status = statusPlanesCalculation.none;

        /// <summary>
        /// Visibilidade de seta para cima
        /// </summary>
        public bool upVisible = false;
        /// <summary>
        /// Visibilidade de seta para esquerda - direita
        /// </summary>
        public bool vertical1Visible = false;

        /// <summary>
        /// chave para chava de plano na visualização 3d (Plano 10, plano 20 .. CHAVE==20)
        /// </summary>
        public double keyVertical1 = 0;

        /// <summary>
        /// conjunto de planos de vertical
        /// </summary>
        public Dictionary<string, Dictionary<double, Tuple<List<Vector3>, List<int>, List<double>, VertexBuffer, IndexBuffer, Vector3>>> planesPropertiesInformationVertical1 = new Dictionary<string, Dictionary<double, Tuple<List<Vector3>, List<int>, List<double>, VertexBuffer, IndexBuffer, Vector3>>>();


        /// <summary>
        /// Every assignment recomputes the arrows. When it is set to calculating, CalculateArrows
        /// has no matching case, so the arrows keep their last screen positions while a build runs.
        /// </summary>
        public statusPlanesCalculation Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
                CalculateArrows();
            }
        }

        /// <summary>
        /// Start of the main axis, where it enters the bounding rectangle. Every vertical plane key
        /// is a distance measured from this point along mainAxisDirector.
        /// </summary>
        Vector3 mainAxisP1;
        /// <summary>
        /// Unit XY direction of the main axis; the vertical arrow points along it and keys grow
        /// along it.
        /// </summary>
        Vector3 mainAxisDirector;


        /// <summary>
        /// True while the user is picking the two points of a vertical cut line.
        /// </summary>
        bool isDrawingLine = false;
        /// <summary>
        /// Switching it on cancels a running vertical build so a new line can be drawn. The value
        /// is copied into the view's toggle button only when the two differ.
        /// </summary>
        public bool IsDrawingLine {
            get
            {
                return isDrawingLine;
            }
            set
            {
                isDrawingLine = value;
                if (isDrawingLine)
                {
                    if(afterSemaphore2 !=null)
                    {
                        if (afterSemaphore2.IsBusy)
                        {
                            afterSemaphore2.CancelAsync();
                        }
                    }
                }
                if (Main.GetInstance().MWDView != null)
                {
                    if (Main.GetInstance().MWDView.buttonSelectLinePlane.Checked != IsDrawingLine)
                    {
                        Main.GetInstance().MWDView.buttonSelectLinePlane.Checked = IsDrawingLine;
                    }   
                }
            
            
            }
        }

        /// <summary>
        /// Returns true if any of the four workers is running, whether it is building horizontal or
        /// vertical planes; workers that were never created count as idle.
        /// </summary>
        public bool getSemaphoreStatus()
        {
            if (semaphore != null)
            {
                if (semaphore.IsBusy)
                {
                    return true;
                }
            }
            if (semaphore2 != null)
            {
                if (semaphore2.IsBusy)
                {
                    return true;
                }
            }
            if (afterSemaphore != null)
            {
                if (afterSemaphore.IsBusy)
                {
                    return true;
                }
            }
            if (afterSemaphore2 != null)
            {
                if (afterSemaphore2.IsBusy)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Creates the worker pair once, then starts semaphore2 unless it is already running, in
        /// which case the request is dropped. timeNow is taken here so the completion handler can
        /// log the total build time in milliseconds.
        /// </summary>
        public void MountVertical()
        {
            if (semaphore2 == null)
            {
                semaphore2 = new BackgroundWorker();
                semaphore2.WorkerSupportsCancellation = true;
                semaphore2.RunWorkerCompleted += Semaphore2_RunWorkerCompleted;
                semaphore2.DoWork += Semaphore2_DoWork;

                afterSemaphore2 = new BackgroundWorker();
                afterSemaphore2.WorkerSupportsCancellation = true;
                afterSemaphore2.RunWorkerCompleted += AfterSemaphore2_RunWorkerCompleted;
                afterSemaphore2.DoWork += AfterSemaphore2_DoWork;
            }
            if (!semaphore2.IsBusy)
            {
                timeNow = DateTime.Now;
                Main.GetInstance().MWDView?.CircularProgress(true);
                semaphore2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Cuts vertical planes parallel to the line through the first two VerticalPlanePoints. The
        /// line is clipped to the bounding rectangle, a main axis through its midpoint is derived
        /// and clipped too, and up to 51 parallel cuts are stepped along that axis. Each cut is
        /// turned into a mesh by AddVertical, keyed by its distance from mainAxisP1.
        /// </summary>
        private void AfterSemaphore2_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The parameter's vertical set is emptied before the point-count check, so with
                // fewer than two picked points it ends up with no planes at all.
                if (planesPropertiesInformationVertical1.ContainsKey(parameter))
                {
                    planesPropertiesInformationVertical1[parameter].Clear();
                }
                else
                {
                    planesPropertiesInformationVertical1.Add(parameter, new Dictionary<double, Tuple<List<Vector3>, List<int>, List<double>, VertexBuffer, IndexBuffer, Vector3>>());
                }
                if (VerticalPlanePoints.Count < 2)
                {
                    return;
                }
                // Corners of the bounding rectangle, counter-clockwise from the minimum corner,
                // all flattened to Z 0 so the clipping is purely 2D.
                Vector3 p1 = new Vector3(leftButton.X, leftButton.Y, 0);
                Vector3 p2 = new Vector3(rightTop.X, leftButton.Y, 0);
                Vector3 p3 = new Vector3(rightTop.X, rightTop.Y, 0);
                Vector3 p4 = new Vector3(leftButton.X, rightTop.Y, 0);


                // Gives the two points where the picked line meets the rectangle outline; Item1 is
                // false unless exactly two crossing points were found.
                Tuple<bool, Vector3, Vector3> returns = getContactBetweenVectorAndBenchBottom(VerticalPlanePoints[0], VerticalPlanePoints[1], p1, p2, p3, p4);
                Vector3 A = returns.Item2;
                Vector3 B = returns.Item3;
                A.Z = 0;
                B.Z = 0;
                Vector3 director = B - A;

                // Stops when there is no crossing or the clipped chord is shorter than 0.001,
                // since the planes would have no width.
                if (!returns.Item1 || director.Length() < 1.0f / 1000)
                {
                    return;
                }
                // The chord direction is rotated by 90 through Mathes.RotationXYbyAnyDegrees to
                // give the main axis direction, along which the parallel planes are spaced.
                Vector3 mainDirectorFinal = Mathes.RotationXYbyAnyDegrees(director, Vector3.Zero, 90);
                List<Tuple<double, Vector3, Vector3>> AllFinalDirector = new List<Tuple<double, Vector3, Vector3>>();


                // Midpoint of the two picked points, flattened; the main axis passes through it.
                Vector3 centerMain = VerticalPlanePoints[0] / 2 + VerticalPlanePoints[1] / 2;
                centerMain.Z = 0;
                // Clips the main axis to the rectangle. Al becomes mainAxisP1, so every key is
                // measured from where the axis enters the rectangle.
                returns = getContactBetweenVectorAndBenchBottom(centerMain, centerMain + mainDirectorFinal, p1, p2, p3, p4);

                Vector3 Al = returns.Item2;
                Vector3 Bl = returns.Item3;
                Al.Z = 0;
                Bl.Z = 0;
                mainAxisP1 = Al;

                Vector3 directorfinal = Bl - Al;
                // Normalised copy for arrow drawing; directorfinal keeps its full length so that
                // the fractions i / grossura span the whole axis chord.
                mainAxisDirector = new Vector3(directorfinal.X, directorfinal.Y, 0);
                mainAxisDirector.Normalize();

                // mainAxisP1 and mainAxisDirector have already been overwritten when this check
                // gives up.
                if (!returns.Item1 || directorfinal.Length() < 1.0f / 1000)
                {
                    return;
                }
                // Mid elevation of the current allZs, the list left by the last prepareAll. It
                // becomes the Z of each plane's anchor point, which MouseMove projects to screen
                // to find the nearest plane.
                float centerz = (float)(allZs.Max() / 2 + allZs.Min() / 2);
                // Centre of the bounding rectangle at Z 0, used as the anchor of the user's own
                // cut plane.
                Vector3 finalleftBottom = leftButton / 2.0f + rightTop / 2.0f;
                finalleftBottom.Z = 0;
                // Mathes.projectionLineInPlane is given the vertical plane through the cut line
                // (A, A + director, A + UnitZ) and the main axis line. The distance of its result
                // from mainAxisP1 is the key of the user's plane, on the same scale as the stepped
                // keys below.
                double distance = Vector3.Distance(Mathes.projectionLineInPlane(new List<Vector3>() { A, A + director, A + Vector3.UnitZ }, new List<Vector3>() { mainAxisP1, mainAxisP1 + directorfinal }), mainAxisP1);

                // Each entry is (key, full chord vector, chord start point); AddVertical samples
                // from the start point along the chord.
                AllFinalDirector.Add(new Tuple<double, Vector3, Vector3>(distance, director, A));





                // 75 segments, so each elevation row of a vertical mesh holds 76 samples.
                int columns = 75;
                AddVertical(AllFinalDirector.Last(), columns, allZs, new Vector3(finalleftBottom.X, finalleftBottom.Y, centerz));

                // The user's own plane is made current, so its arrow is the one shown first.
                keyVertical1 = distance;
                // 50 steps give i = 0..50, so 51 candidate cuts at fractions 0, 0.02, ..., 1 of
                // the axis. For example, a 200 m axis chord gives cuts every 4 m with keys 0, 4,
                // ..., 200.
                int grossura = 50;
                for (int i = 0; i <= grossura; i++)
                {
                    // Checked once per cut so that IsDrawingLine or a new MountVertical can stop
                    // the build between planes.
                    if (afterSemaphore2.CancellationPending)
                    {
                        return;
                    }

                    Vector3 possibleStart = (Al + (directorfinal * ((float)i * 1 / grossura)));

                    // Clips a line through possibleStart, parallel to the original chord. Cuts at
                    // the ends of the axis can touch the rectangle in a single point or miss it;
                    // the length test below skips such degenerate chords.
                    returns = getContactBetweenVectorAndBenchBottom(possibleStart, possibleStart + director, p1, p2, p3, p4);

                    if (returns.Item1)
                    {
                        A = returns.Item2;
                        B = returns.Item3;

                        Vector3 directionTested = B - A;
                        if (directionTested.Length() > 1.0f / 1000)
                        {
                            // The key is the distance from Al. A stepped cut whose key equals an
                            // existing one replaces that plane in AddVertical.
                            distance = Vector3.Distance(Al, possibleStart);
                            AllFinalDirector.Add(new Tuple<double, Vector3, Vector3>(distance, directionTested, A));
                            AddVertical(AllFinalDirector.Last(), columns, allZs, new Vector3(possibleStart.X, possibleStart.Y, centerz));
                        }
                    }


                }

                // Repositions the vertical arrow now that planes exist for keyVertical1.
                mountVertical2dArrow();

            
            }
            catch
            {

            }


        }

        /// <summary>
        /// Places the vertical arrow's anchor on the main axis at distance keyVertical1, at mid
        /// elevation, and projects it and a point one unit further along the axis. When both
        /// projected Z values are below 1, the head is set 60 pixels from the anchor in the axis'
        /// screen direction. If the axis shrinks below one pixel on screen, the arrow is hidden.
        /// When the Z test fails, vertical1Visible keeps its previous value.
        /// </summary>
        void mountVertical2dArrow()
        {
            // Max and Min throw on an empty sequence, so without elevations no anchor can be
            // placed.
            if (allZs.Count == 0)
            {
                return;
            }
            var tested = keyVertical1;
            centerPlaneVertical = mainAxisP1 + (float)tested * mainAxisDirector;
            centerPlaneVertical.Z = (float)(allZs.Max() / 2 + allZs.Min() / 2);
            centerPlane2DVertical = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlaneVertical);
            headUp2DVertical = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlaneVertical + mainAxisDirector);
            if (headUp2DVertical.Z < 1 && centerPlane2DVertical.Z < 1)
            {
                headUp2DVertical.Z = 0;
                centerPlane2DVertical.Z = 0;
                Vector3 directionArrow = headUp2DVertical - centerPlane2DVertical;
                directionArrow.Z = 0;
                if (directionArrow.Length() < 1)
                {
                    vertical1Visible = false;
                    return;
                }
                vertical1Visible = true;
                directionArrow.Normalize();
                headUp2DVertical = centerPlane2DVertical + (directionArrow * 60);
            }

        }

        /// <summary>
        /// Metódo para criar um plano frente (+-90) com base nos dados a ser utilizados, é criado direto uma textura para ser visualizado sem ser necessário calculos
        /// </summary>
        /// <param name="tuple"></param>
        /// <param name="columns"></param>
        /// <param name="allZs"></param>
        /// <param name="pointCenter"></param>
        private void AddVertical(Tuple<double, Vector3, Vector3> tuple, int columns, List<double> allZs, Vector3 pointCenter)
        {
            // Samples one vertical cut as a grid: each row is one elevation from allZs that has a
            // horizontal mesh, and each column is one of columns + 1 evenly spaced points along
            // the chord. Values come from the horizontal mesh of that elevation, gaps are filled
            // from neighbouring samples, and the grid is triangulated into GPU buffers stored
            // under key.
            try
            {
                Vector3 start = tuple.Item3;
                Vector3 direction = tuple.Item2;
                double key = tuple.Item1;



                List<double> properties = new List<double>();
                List<Vector3> positions = new List<Vector3>();
                List<Color> gradientColors = new List<Color>();

                List<int> indicesNull = new List<int>();

                // Elevations without horizontal data add no row, so rows is recomputed later from
                // the real number of positions.
                int rows = allZs.Count;

                foreach (double z in allZs)
                {
                    if (planesPropertiesInformationHorizontal[parameter].ContainsKey(z))
                    {
                        if (afterSemaphore2.CancellationPending)
                        {
                            return;
                        }
                        // A chord shorter than 0.01 produces no samples for this elevation.
                        if (direction.Length() > 0.01f)
                        {
                            direction.Z = 0;
                            // Each sample sits on the chord in XY but at the slice's elevation, so
                            // the mesh stands vertically.
                            start.Z = (float)z;
                            var n1 = 1.0f / columns;
                            var listOfData = planesPropertiesInformationHorizontal[parameter][z];
                            for (int i = 0; i <= columns; i++)
                            {

                                Vector3 pointToBeTested = start + (i * n1 * direction);

                                // Interpolates the slice value at this XY inside its containing
                                // horizontal triangle; Item1 is false when the point lies outside
                                // that mesh.
                                var infoInsideTriangule = getPropertie(pointToBeTested, listOfData.Item1, listOfData.Item2, listOfData.Item3, listOfData.Item4);


                                positions.Add(pointToBeTested);

                                if (infoInsideTriangule.Item1)
                                {

                                    var valueInfo = infoInsideTriangule.Item2;
                                    properties.Add(valueInfo);
                                    gradientColors.Add(Lerp(valueInfo));

                                }
                                else
                                {
                                    // -100000 marks a missing sample: the point still goes into
                                    // the grid, and its index is remembered for gap filling.
                                    properties.Add(-100000);
                                    gradientColors.Add(Color.Black);
                                    indicesNull.Add(properties.Count - 1);
                                }
                            }
                        }
                    }




                }


                // Each missing sample copies the first real value found forward in the flat list,
                // or backward when it is the very last entry. Because rows are stored one after
                // another, the forward search can reach into the next elevation's row. For
                // example, [5, -100000, -100000, 8] becomes [5, 8, 8, 8].
                if (indicesNull.Count > 0)
                {
                    for (int i = 0; i < indicesNull.Count; i++)
                    {
                        int indexNull = indicesNull[i];
                        int incremental = 1;
                        if (indexNull == properties.Count - 1)
                        {
                            incremental = -1;
                        }
                        int tester = indexNull + incremental;
                        while (properties[tester] == -100000)
                        {
                            tester += incremental;
                        }
                        properties[indexNull] = properties[tester];
                        gradientColors[indexNull] = Lerp(properties[indexNull]);

                    }
                }
                List<int> indices = new List<int>();
                // Turns the segment count into the sample count per row. For example, 3 elevations
                // with data give 3 × 76 = 228 positions, rows = 3, and (3−1) × 75 × 6 = 900
                // indices.
                columns += 1;
                rows = positions.Count / columns;
                for (int i = 0; i < rows - 1; i++)
                {
                    for (int i2 = 0; i2 < columns - 1; i2++)
                    {
                        // Two triangles per grid cell: (r,c), (r+1,c), (r,c+1) and (r,c+1),
                        // (r+1,c), (r+1,c+1), where index = columns × row + column.
                        indices.Add(columns * i + i2);
                        indices.Add(columns * (i + 1) + i2);
                        indices.Add(columns * i + i2 + 1);

                        indices.Add(columns * i + i2 + 1);
                        indices.Add(columns * (i + 1) + i2);
                        indices.Add(columns * (i + 1) + i2 + 1);
                    }
                }

                // calcular normais
                Vector3 dirX = new Vector3(VerticalPlanePoints[1].X, VerticalPlanePoints[1].Y, 0) - new Vector3(VerticalPlanePoints[0].X, VerticalPlanePoints[0].Y, 0);
                // A single normal serves every vertex: the picked line's horizontal direction
                // crossed with UnitZ. This holds because all planes in the set are parallel to
                // that line.
                dirX.Normalize();
                Vector3 dirZ = Vector3.UnitZ;
                Vector3 normalFinal = Vector3.Cross(dirX, dirZ);
                normalFinal.Normalize();

                List<VertexPositionColorNormal> posColorList = new List<VertexPositionColorNormal>();

                for (int i = 0; i < positions.Count; i++)
                {
                    Color color = gradientColors[i];
                    posColorList.Add(new VertexPositionColorNormal
                    {
                        Position = positions[i],
                        Color = new Microsoft.Xna.Framework.Color(color.R, color.G, color.B),
                        Normal = normalFinal
                    });
                }
                // The Select copies each vertex field by field into the array that is uploaded to
                // the vertex buffer.
                VertexBuffer vBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, posColorList.Count, BufferUsage.WriteOnly);
                vBuffer.SetData<VertexPositionColorNormal>(posColorList.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());


                // 32-bit indices, matching the int list built above.
                IndexBuffer iBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), indices.Count, BufferUsage.WriteOnly);
                iBuffer.SetData(indices.ToArray());


                // Layout read elsewhere: Item1 positions, Item2 triangle indices, Item3 values,
                // Item4 and Item5 GPU buffers, Item6 anchor point that MouseMove uses to find the
                // plane nearest the cursor.
                Tuple<List<Vector3>, List<int>, List<double>, VertexBuffer, IndexBuffer, Vector3> newVertical = new Tuple<List<Vector3>, List<int>, List<double>, VertexBuffer, IndexBuffer, Vector3>(positions, indices, properties, vBuffer, iBuffer, pointCenter);
                // An existing plane with the same key is replaced rather than causing Add to
                // throw.
                if (planesPropertiesInformationVertical1[parameter].ContainsKey(key))
                {
                    planesPropertiesInformationVertical1[parameter].Remove(key);
                }
                planesPropertiesInformationVertical1[parameter].Add(key, newVertical);


            }
            catch (Exception)
            {

            }

        }
        /// <summary>
        /// Hides the progress indicator and logs the milliseconds elapsed since MountVertical
        /// recorded timeNow.
        /// </summary>
        private void AfterSemaphore2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.GetInstance().MWDView?.CircularProgress(false);
            Console.WriteLine((DateTime.Now - timeNow).TotalMilliseconds);
        }
        /// <summary>
        /// Cancels a vertical build in progress and blocks this worker until it has ended. Its
        /// completion handler then starts a fresh build, so the most recent request is the one that
        /// runs.
        /// </summary>
        private void Semaphore2_DoWork(object sender, DoWorkEventArgs e)
        {
            if (afterSemaphore2.IsBusy)
            {
                afterSemaphore2.CancelAsync();
            }
            while (afterSemaphore2.IsBusy)
            {

            }
        }
        /// <summary>
        /// Starts the actual vertical build on afterSemaphore2 once the previous one has stopped.
        /// </summary>
        private void Semaphore2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!afterSemaphore2.IsBusy)
            {
                afterSemaphore2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The colour scale and parameter are stored first because Lerp, prepareAll and the
        /// vertical build all read them. If slices already exist for this parameter, nothing is
        /// recomputed and only the vertical planes are refreshed when visible. An entry that exists
        /// but is empty falls through to a full rebuild.
        /// </summary>
        public void MountAllPlanes(List<ValueAndColor> ListValueAndColor, string parameter)
        {


            this.ListValueAndColor = ListValueAndColor;
            this.parameter = parameter;
            if (texturesData.ContainsKey(parameter))
            {
                if (texturesData[parameter].Keys.Count > 0)
                {
                    if (Main.GetInstance().MWDView?.visibleVertical1 ?? false)
                    {
                        Main.GetInstance().MWDView.CreateVerticals();
                    }

                    return;
                }

            }
            else
            {
                texturesData.Add(parameter, new Dictionary<double, Tuple<VertexBuffer, IndexBuffer>>());
            }



            // Both workers and their handlers are created only once and then reused for every
            // parameter.
            if (semaphore == null)
            {
                semaphore = new BackgroundWorker();
                semaphore.WorkerSupportsCancellation = true;
                semaphore.RunWorkerCompleted += Semaphore_RunWorkerCompleted;
                semaphore.DoWork += Semaphore_DoWork;

                afterSemaphore = new BackgroundWorker();
                afterSemaphore.WorkerSupportsCancellation = true;
                afterSemaphore.RunWorkerCompleted += AfterSemaphore_RunWorkerCompleted;
                afterSemaphore.DoWork += AfterSemaphore_DoWork;
            }
            // While semaphore is running, the new parameter is still stored but no extra run is
            // queued.
            if (!semaphore.IsBusy)
            {
                Main.GetInstance().MWDView?.CircularProgress(true);
                semaphore.RunWorkerAsync();
            }


        }
        /// <summary>
        /// Runs prepareAll with its default of 20 elevation steps.
        /// </summary>
        private void AfterSemaphore_DoWork(object sender, DoWorkEventArgs e)
        {
            prepareAll();
        }
        /// <summary>
        /// After slices are built, the view's combo box goes back to its first entry, and the
        /// status returns to none so the horizontal and vertical arrows are recomputed. The
        /// vertical planes are then rebuilt against the new horizontal meshes when they are
        /// visible.
        /// </summary>
        private void AfterSemaphore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                Main.GetInstance().MWDView.getCombobox().SelectedIndex = 0;
                Status = statusPlanesCalculation.none;
                CalculateArrows();
                
                Main.GetInstance().MWDView?.CircularProgress(false);
                if (Main.GetInstance().MWDView?.visibleVertical1 ?? false)
                {
                    Main.GetInstance().MWDView.CreateVerticals();
                }
                Console.WriteLine((DateTime.Now - timeNow).TotalMilliseconds);
            }
            catch
            {


            }

        }
        /// <summary>
        /// Status is set to calculating first so that arrow updates stop during the rebuild. The
        /// worker then cancels the running slice build and waits until it has ended.
        /// </summary>
        private void Semaphore_DoWork(object sender, DoWorkEventArgs e)
        {
            Status = statusPlanesCalculation.calculating;
            if (afterSemaphore.IsBusy)
            {
                afterSemaphore.CancelAsync();
            }
            while (afterSemaphore.IsBusy)
            {

            }
        }
        /// <summary>
        /// timeNow is reset here so the logged time covers only prepareAll.
        /// </summary>
        private void Semaphore_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!afterSemaphore.IsBusy)
            {
                timeNow = DateTime.Now;
                afterSemaphore.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Returns the elevation → buffer map of the current parameter, or null when none has been
        /// created.
        /// </summary>
        public Dictionary<double, Tuple<VertexBuffer, IndexBuffer>> GetTextureParameter()
        {
            if (texturesData.ContainsKey(parameter))
            {
                return texturesData[parameter];
            }
            return null;
        }



        /// <summary>
        /// Metódo para criar um plano horizontal com base nos dados a ser utilizados, é criado direto uma textura para ser visualizado sem ser necessário calculos
        /// </summary>
        /// <param name="leftBottom"></param>
        /// <param name="rightTop"></param>
        /// <param name="newPositions"></param>
        /// <param name="properties"></param>
        /// <param name="n"></param>
        public Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>> PrepareMeshBasedTwoPointsAndAddingNewPoints(Vector3 leftBottom, Vector3 rightTop, List<Vector3> newPositions, List<double> properties, int n)
        {
            // Builds a horizontal mesh over the rectangle spanned by leftBottom and rightTop. An
            // (n+1)×(n+1) grid plus the sample points are coloured by inverse-distance-squared
            // interpolation and triangulated. Every failure returns false with a message, null
            // buffers and empty lists instead of throwing.
            try
            {
                if (newPositions == null)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "parameters cant be null", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }
                if (Vector3.Distance(leftBottom, rightTop) < 1.0f / 100)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "Vectors can't be equals", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }
                if (newPositions.Count == 0)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "List with new positions cant be null", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }
                if (newPositions.Count != properties.Count)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "List with positions must to have the same size than list with properties", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }
                if (n < 5 || n > 500)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "n must be integer value between 5 and 500 (include)", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }

                // The other two corners take their Z from the corner they share a Y with.
                // prepareAll gives both input corners the same elevation, so the rectangle is
                // level.
                Vector3 leftTop = new Vector3(leftBottom.X, rightTop.Y, rightTop.Z);
                Vector3 rightBottom = new Vector3(rightTop.X, leftBottom.Y, leftBottom.Z);

                Vector3 direction1 = rightBottom - leftBottom;
                Vector3 direction2 = leftTop - leftBottom;

                // Rejects a rectangle with zero width or height, where the edge vectors have a
                // near-zero cross product.
                if (Vector3.Cross(direction1, direction2).Length() < 1.0f / 1000)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "rightTop and leftBottom vectors are not valids", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }
                // prepareAll passes n = 50, which gives 51 × 51 = 2601 grid points before the
                // samples are added.
                double buildVectorStep = (1.0 / n);



                List<double> properities;
                List<Vector3> positions = new List<Vector3>();

                for (int i = 0; i <= n; i++)
                {
                    for (int i2 = 0; i2 <= n; i2++)
                    {

                        // i2 steps along X and i steps along Y, so the grid is stored row by row
                        // from the minimum corner.
                        Vector3 pos = leftBottom + (direction1 * (float)(i2 * buildVectorStep)) + (direction2 * (float)(i * buildVectorStep));
                        positions.Add(pos);

                    }
                }
                //colocar as posiçoes fornecidas na geometria final de plano
                newPositions.ForEach(x =>
                {
                    // Samples are flattened to the grid's elevation so they become mesh vertices
                    // too and keep their exact values.
                    positions.Add(new Vector3(x.X, x.Y, leftBottom.Z));

                });

                // Removes exact duplicates, such as a sample that falls on a grid node, so each
                // position appears once.
                positions = positions.Distinct().ToList();
                properities = new List<double>();
                // Inverse-distance-squared weighting over all samples. For example, value 10 at
                // distance 1 and value 20 at distance 2 give weights 1 and 0.25, so (10 + 5) /
                // 1.25 = 12.
                for (int i = 0; i < positions.Count; i++)
                {
                    double sum = 0;
                    double sum2 = 0;
                    bool same = false;
                    double value = 0;
                    for (int i2 = 0; i2 < newPositions.Count; i2++)
                    {
                        float root = Vector3.Distance(newPositions[i2], positions[i]);
                        // A point within 0.001 of a sample takes that sample's value directly,
                        // which also avoids dividing by a zero distance.
                        if (root < 1.0f / 1000)
                        {
                            same = true;
                            value = properties[i2];
                            break;

                        }
                        sum += (properties[i2] / Math.Pow(root, 2.0f));
                        sum2 += 1.0 / Math.Pow(root, 2.0f);
                    }
                    if (same)
                    {
                        properities.Add(value);
                    }
                    else
                    {
                        properities.Add(sum / sum2);
                    }
                }
                List<Color> gradientColors = new List<Color>();
                properities.ForEach(x =>
                {
                    gradientColors.Add(Lerp(x));
                });

                Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex vert = TriangulationOperations.getTriangulationHorizontal(positions);
                // The buffers, value list and SuperBox rely on triangulation vertex i being
                // positions[i], so a differing vertex count aborts.
                if (vert.vertices.Count != positions.Count)
                {
                    return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, "invalidTriangulation", null, null, new List<int>(), new List<Vector3>(), new List<double>());
                }

                List<VertexPositionColorNormal> posColorList = new List<VertexPositionColorNormal>();

                for (int i = 0; i < positions.Count; i++)
                {
                    Color color = gradientColors[i];
                    posColorList.Add(new VertexPositionColorNormal
                    {
                        Position = positions[i],
                        Color = new Microsoft.Xna.Framework.Color(color.R, color.G, color.B),
                        Normal = Vector3.UnitZ
                    });
                }
                // Vertex normals are recomputed from the triangles, replacing the UnitZ
                // placeholder.
                posColorList = TriangulationOperations.CalculateNormals(posColorList, vert.indices, Main.GetInstance());
                VertexBuffer vBuffer = new VertexBuffer(Main.GetInstance().getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, posColorList.Count, BufferUsage.WriteOnly);
                vBuffer.SetData<VertexPositionColorNormal>(posColorList.Select(x => new VertexPositionColorNormal { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());


                IndexBuffer iBuffer = new IndexBuffer(Main.GetInstance().getXNA().getDevice(), typeof(int), vert.indices.Count, BufferUsage.WriteOnly);
                iBuffer.SetData(vert.indices.ToArray());

                // prepareAll stores Item6 positions, Item5 indices and Item7 values in that order
                // for later sampling.
                return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(true, "", vBuffer, iBuffer, vert.indices, positions, properities);
            }
            catch (Exception e)
            {
                return new Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>>(false, e.Message, null, null, new List<int>(), new List<Vector3>(), new List<double>());
            }

        }

        /// <summary>
        /// Builds missing horizontal slices for parameter between the lowest borehole toe and the
        /// highest collar, using n + 1 evenly spaced elevations. At each elevation every borehole
        /// gives one sample point and value, which PrepareMeshBasedTwoPointsAndAddingNewPoints
        /// spreads over the whole bounding rectangle.
        /// </summary>
        public void prepareAll(int n = 20)
        {


            // Only boreholes carrying any parameter list take part; the elevation range comes from
            // them.
            List<Borehole> holes = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.ListGarvobexParameters.Count > 0).ToList();

            if (holes.Count == 0)
            {
                return;
            }



            // preparing data
            List<Vector3> positions = Main.GetInstance().getTriangulation().getVertexs().Select(x => x.getPosition()).ToList();
            // Bounding rectangle of the terrain triangulation in XY; it sets the extent of every
            // horizontal slice and the area clipped by the vertical cuts.
            leftButton = new Vector3(positions.Min(x => x.X), positions.Min(x => x.Y), 0);
            rightTop = new Vector3(positions.Max(x => x.X), positions.Max(x => x.Y), 0);
            centerPlane = leftButton / 2.0f + rightTop / 2.0f;
            // The range runs from the lowest toe Z to the highest collar Z.
            double min = holes.Min(x => x.getToePosition().Z);
            double max = holes.Max(x => x.Position.Z);
            allZs = new List<double>();
            // A range under 0.001 yields a single elevation instead of n + 1 identical ones.
            if (Math.Abs(max - min) < 0.001)
            {
                allZs.Add(min);
            }
            else
            {
                // For example, min 100, max 140 and n 20 give step 2 and the 21 elevations 100,
                // 102, ..., 140.
                double step = (max - min) / n;

                for (int i = 0; i <= n; i++)
                {

                    allZs.Add((min + (step * i)));
                }
            }
            // The view receives the full elevation list before elevations that already exist are
            // filtered out.
            Main.GetInstance().MWDView.FillPlanesKeys(allZs);
            // A rectangle narrower than 0.1 in X or Y gets no slices.
            if (Math.Abs(rightTop.X - leftButton.X) < 0.1 || Math.Abs(rightTop.Y - leftButton.Y) < 0.1)
            {
                allZs = new List<double>();
            }
            // Elevations that already have buffers are skipped. allZs then holds only the newly
            // built ones, and that list is what the vertical build and the up-arrow snapping use.
            allZs = allZs.Where(x => !GetTextureParameter().ContainsKey(x)).ToList();
            // Horizontal sampling data for the parameter is rebuilt from scratch.
            if (planesPropertiesInformationHorizontal.ContainsKey(parameter))
            {
                planesPropertiesInformationHorizontal.Remove(parameter);
            }
            planesPropertiesInformationHorizontal.Add(parameter, new Dictionary<double, Tuple<List<Vector3>, List<int>, List<double>, SuperBox>>());


            foreach (double z in allZs)
            {
                // Cancellation is checked per elevation and per borehole so that a new
                // MountAllPlanes can stop this quickly.
                if (afterSemaphore.CancellationPending)
                {
                    return;
                }
                float z_Corrigido = (float)z;
                List<Vector3> newPositions = new List<Vector3>();
                List<double> properties = new List<double>();

                foreach (Borehole hole in holes)
                {
                    if (afterSemaphore.CancellationPending)
                    {
                        return;
                    }
                    if (hole.ListGarvobexParameters != null)
                    {

                        // Uses the first parameter entry with the current name; boreholes without
                        // it add no sample at this elevation.
                        var tested = hole.ListGarvobexParameters.Where(x => x.Name == parameter).FirstOrDefault();
                        if (tested != null)
                        {
                            // Values are sorted by length along the hole, so First is nearest the
                            // collar and Last nearest the toe.
                            var sortedInfo = tested.DetailedParameterAndValues.OrderBy(x => x.Length).ToList();

                            Vector3 toe = hole.getToePosition();

                            // Above the collar, the sample sits at the collar's XY and takes the
                            // first value.
                            if (z > hole.Position.Z)
                            {
                                newPositions.Add(new Vector3(hole.Position.X, hole.Position.Y, z_Corrigido));
                                properties.Add(sortedInfo.First().Value);

                            }
                            else if (z < toe.Z)
                            {

                                // Below the toe, the sample sits at the toe's XY and takes the
                                // last value.
                                newPositions.Add(new Vector3(toe.X, toe.Y, z_Corrigido));
                                properties.Add(sortedInfo.Last().Value);
                            }
                            else
                            {
                                // Finds where the straight collar-to-toe line crosses this
                                // elevation. For example, a collar at Z 150 and a vertical toe at
                                // Z 100 give cosn (0,0,−1); for z = 130, deltaY = −20 and ss = 20,
                                // so newPos is 20 below the collar.
                                var cosn = toe - hole.Position;
                                cosn.Normalize();

                                var deltaY = z_Corrigido - hole.Position.Z;

                                var ss = deltaY / cosn.Z;

                                var newPos = hole.Position + (cosn * ss);



                                double newLength = (newPos - hole.Position).Length();
                                // The value of the first interval whose length exceeds the
                                // distance along the hole; in the example above, the first entry
                                // with Length > 20.
                                var newValue = sortedInfo.FirstOrDefault(x => x.Length > newLength);
                                if (newValue == null)
                                {
                                    // With no longer entry, the last value is used only when the
                                    // point lies strictly beyond the last length; a point exactly
                                    // at that length adds no sample.
                                    if (newLength > sortedInfo.Last().Length)
                                    {
                                        newPositions.Add(newPos);
                                        properties.Add(sortedInfo.Last().Value);

                                    }
                                }
                                else
                                {
                                    newPositions.Add(newPos);
                                    properties.Add(newValue.Value);

                                }
                            }
                        }


                    }
                }


                // Only elevations where at least one borehole produced a sample get a slice.
                if (newPositions.Count > 0)
                {
                    // Both corners take this elevation, which makes
                    // PrepareMeshBasedTwoPointsAndAddingNewPoints build a level mesh.
                    leftButton.Z = z_Corrigido;
                    rightTop.Z = z_Corrigido;
                    Tuple<bool, string, VertexBuffer, IndexBuffer, List<int>, List<Vector3>, List<double>> info = PrepareMeshBasedTwoPointsAndAddingNewPoints(leftButton, rightTop, newPositions, properties, 50);
                    if (info.Item1)
                    {
                        Tuple<VertexBuffer, IndexBuffer> newTexture = new Tuple<VertexBuffer, IndexBuffer>(info.Item3, info.Item4);
                        // Recreates the map if ClearTextures removed it while this build was
                        // running.
                        if (GetTextureParameter() == null)
                        {
                            texturesData.Add(parameter, new Dictionary<double, Tuple<VertexBuffer, IndexBuffer>>());
                        }
                        GetTextureParameter().Add(z, newTexture);
                        if (!planesPropertiesInformationHorizontal[parameter].ContainsKey(z))
                        {

                            // The SuperBox is built from the triangles and positions and is later
                            // used by getPointsInMesh to narrow down which triangles are tested
                            // for a point.
                            planesPropertiesInformationHorizontal[parameter].Add(z, new Tuple<List<Vector3>, List<int>, List<double>, SuperBox>(info.Item6, info.Item5, info.Item7, new SuperBox(info.Item5, info.Item6, 40)));
                        }


                    }

                }

            }




        }

        /// <summary>
        /// Metódo que vai calcular as setas de cada plano consoante o seu status
        /// </summary>
        public void CalculateArrows()
        {
            // none places the up arrow at the view's keyPlane elevation and also refreshes the
            // vertical arrow. vertical1 refreshes only the vertical arrow. up, vertical2 and
            // calculating leave both arrows as they are.
            switch (Status)
            {
                case statusPlanesCalculation.none:
                    centerPlane.Z = (float)Main.GetInstance().MWDView.keyPlane;
                    // The anchor and a point one unit above it are projected, and the arrow
                    // appears only when both projected Z values are below 1.
                    centerPlane2D = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlane);
                    headUp2D = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlane + Vector3.UnitZ);
                    if (headUp2D.Z < 1 && centerPlane2D.Z < 1)
                    {
                        headUp2D.Z = 0;
                        centerPlane2D.Z = 0;
                        Vector3 directionArrow = headUp2D - centerPlane2D;
                        directionArrow.Z = 0;
                        // A vertical axis that shrinks below one pixel on screen, as in a straight
                        // top-down view, hides the up arrow.
                        if (directionArrow.Length() < 1)
                        {
                            upVisible = false;
                        }
                        else
                        {
                            upVisible = true;
                            directionArrow.Normalize();
                            // The head is always drawn 60 pixels from the anchor in the screen
                            // direction of +Z, whatever the zoom level.
                            headUp2D = centerPlane2D + (directionArrow * 60);
                        }
                    }
                    mountVertical2dArrow();
                    break;
                case statusPlanesCalculation.vertical1:
                    mountVertical2dArrow();


                    break;
            }
        }

        /// <summary>
        /// Metódo é ativado quando se clica sobre o XNA, este metodo vai analisar esse click e ajustar o tipo de status
        /// </summary>
        /// <param name="e"></param>
        public void VerifyMouse(Point e)
        {
            // A click within 5 pixels of an arrow segment starts that arrow's drag. The up arrow
            // is tested first, so it wins where the two overlap.
            try
            {
                if (Mathes.verifyIfPointIsInsideLineSegment(centerPlane2D, headUp2D, new Vector3(e.X, e.Y, 0), 5f) && upVisible)
                {
                    Status = statusPlanesCalculation.up;
                    referenceChangePlane = new Vector3(centerPlane2D.X, centerPlane2D.Y, centerPlane2D.Z);
                    Vector3 A = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlane);
                    Vector3 B = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlane + Vector3.UnitZ);
                    A.Z = 0;
                    B.Z = 0;
                    // Screen length of one world unit along Z at the current plane; MouseMove
                    // divides pixel drag distances by this value to get elevation change.
                    meterInPixels = Vector3.Distance(A, B);

                }
                else if (Mathes.verifyIfPointIsInsideLineSegment(centerPlane2DVertical, headUp2DVertical, new Vector3(e.X, e.Y, 0), 5f) && vertical1Visible)
                {
                    Status = statusPlanesCalculation.vertical1;
                    Vector3 A = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(mainAxisP1);
                    Vector3 B = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(mainAxisP1 + mainAxisDirector);
                    // The vertical drag in MouseMove chooses planes by the screen distance to
                    // their anchors, so this reference is not what moves the vertical key.
                    referenceChangePlane = A;

                    A.Z = 0;
                    B.Z = 0;
                    meterInPixels = Vector3.Distance(A, B);
                }
            }
            catch
            {


            }

        }

        /// <summary>
        /// Pixels per world unit for the active drag; it is set by VerifyMouse and read by
        /// MouseMove.
        /// </summary>
        float meterInPixels = 1.0f;
        /// <summary>
        /// Name of the borehole parameter being built and shown; it is the outer key of
        /// texturesData and of both plane-information maps.
        /// </summary>
        public string parameter = string.Empty;
        private List<ValueAndColor> ListValueAndColor = new List<ValueAndColor>();
        /// <summary>
        /// Per parameter: slice elevation → GPU vertex and index buffers of the horizontal mesh.
        /// </summary>
        public Dictionary<string, Dictionary<double, Tuple<VertexBuffer, IndexBuffer>>> texturesData = new Dictionary<string, Dictionary<double, Tuple<VertexBuffer, IndexBuffer>>>();
        /// <summary>
        /// Per parameter: slice elevation → (positions, triangle indices, values, SuperBox).
        /// AddVertical samples the vertical planes from this.
        /// </summary>
        public Dictionary<string, Dictionary<double, Tuple<List<Vector3>, List<int>, List<double>, SuperBox>>> planesPropertiesInformationHorizontal = new Dictionary<string, Dictionary<double, Tuple<List<Vector3>, List<int>, List<double>, SuperBox>>>();

        /// <summary>
        /// Metódo é ativado quando no XNA é detetado o movimento do rato. basicamente ajuda a mover as flechas e ajustar o plano ou plano vertical
        /// </summary>
        /// <param name="e"></param>
        public void MouseMove(Point e)
        {
            // Drags the active arrow by projecting the cursor onto its screen line, then switches
            // the current plane to the nearest existing one.
            try
            {
                switch (Status)
                {
                    case statusPlanesCalculation.up:
                        {
                            Vector3 A = centerPlane2D;
                            Vector3 B = headUp2D;
                            Vector3 C = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), A, B);
                            Vector3 distanceToCenter = C - referenceChangePlane;
                            // Pixel distance from the reference point, converted to world units.
                            float distanceMoved = distanceToCenter.Length() / meterInPixels;
                            Vector3 direction = headUp2D - centerPlane2D;
                            centerPlane2D = C;
                            headUp2D = centerPlane2D + direction;


                            // Dragging toward the top of the screen raises the elevation, and
                            // dragging down lowers it; only the sign of the screen Y offset sets
                            // the direction.
                            double keyCandidate = Main.GetInstance().MWDView.keyPlane + (distanceToCenter.Y < 0 ? distanceMoved : -distanceMoved);
                            // Snaps to the nearest built elevation. For example, keyPlane 120,
                            // meterInPixels 10 and a 25-pixel drag upward give 122.5, which snaps
                            // to 122 when the elevations are 100, 102, ....
                            keyCandidate = allZs.Select(x => new { x = x, distance = Math.Abs(x - keyCandidate) }).OrderBy(x => x.distance).First().x;
                            // The key changes only to a different elevation that has buffers. The
                            // reference then moves to that plane's screen position, so the next
                            // drag is measured from there.
                            if (Math.Abs(Main.GetInstance().MWDView.keyPlane - keyCandidate) > (1.0f / 10000) && GetTextureParameter().ContainsKey(keyCandidate))
                            {

                                Main.GetInstance().MWDView.keyPlane = keyCandidate;


                                centerPlane.Z = (float)Main.GetInstance().MWDView.keyPlane;
                                var tet = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(centerPlane);
                                referenceChangePlane = new Vector3(tet.X, tet.Y, 0);
                            }

                        }
                        break;
                    case statusPlanesCalculation.vertical1:
                        {
                            Vector3 A = centerPlane2DVertical;
                            Vector3 B = headUp2DVertical;
                            Vector3 C = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), A, B);
                            Vector3 direction = headUp2DVertical - centerPlane2DVertical;
                            centerPlane2DVertical = C;
                            headUp2DVertical = C + direction;
                            List<Tuple<double, double>> actualArray = new List<Tuple<double, double>>();


                            // Projects each vertical plane's anchor (Item6) to screen and measures
                            // its distance to the projected cursor.
                            foreach (var item in planesPropertiesInformationVertical1[parameter].Keys)
                            {
                                Vector3 pos = planesPropertiesInformationVertical1[parameter][item].Item6;
                                pos = Main.GetInstance().getXNA().getProjectedPointFromRealToScreen(pos);
                                pos.Z = 0;
                                actualArray.Add(new Tuple<double, double>(item, Vector3.Distance(C, pos)));
                            }
                            actualArray = actualArray.OrderBy(x => x.Item2).ToList();
                            double keyCandidate = actualArray.First().Item1;
                            if (Math.Abs(keyVertical1 - keyCandidate) > (1.0f / 10000) && planesPropertiesInformationVertical1[parameter].ContainsKey(keyCandidate))
                            {
                                // The nearest plane is adopted only when its anchor lies within 10
                                // pixels of the cursor on screen.
                                if (actualArray.First().Item2 < 10)
                                {
                                    keyVertical1 = keyCandidate;

                                }
                            }
                        }

                        break;




                }


            }
            catch
            {


            }


        }



        /// <summary>
        /// Metódo para clear texture de uma lista de parametros
        /// </summary>
        /// <param name="parameterToClearList"></param>
        public void ClearTextures(List<string> parameterToClearList)
        {
            // Removes the buffer maps of the listed parameters so a later MountAllPlanes rebuilds
            // them. Names with no entry are skipped, and planesPropertiesInformationHorizontal is
            // left untouched.
            parameterToClearList.ForEach(x =>
            {
                if (texturesData.ContainsKey(x))
                {
                    List<double> allKeys = texturesData[x].Keys.ToList();
                    foreach (double key in allKeys)
                    {
                        if (texturesData[x]?.ContainsKey(key) ?? false)
                        {
                            Tuple<VertexBuffer, IndexBuffer> existingTexture = texturesData[x][key];
                        }
                    }


                    texturesData[x].Clear();
                    texturesData.Remove(x);
                }
            });

        }

        /// <summary>
        /// Finds the triangle containing point in XY and blends its three vertex values by inverse
        /// distance (not squared). For example, distances 1, 2, 2 and values 10, 20, 30 give
        /// weights 1, 0.5, 0.5, so (10 + 10 + 15) / 2 = 17.5. Returns (false, 0) outside the mesh.
        /// </summary>
        public Tuple<bool, double> getPropertie(Vector3 point, List<Vector3> points, List<int> triangles, List<double> properties, SuperBox superBox)
        {
            var tested = getPointsInMesh(point, points, triangles, superBox);
            if (tested.Item1)
            {
                int vert1 = tested.Item2;
                int vert2 = tested.Item3;
                int vert3 = tested.Item4;

                Vector3 A = points[vert1];
                A.Z = 0;
                Vector3 B = points[vert2];
                B.Z = 0;
                Vector3 C = points[vert3];
                C.Z = 0;


                double distanceA = Vector3.Distance(A, new Vector3(point.X, point.Y, 0));
                double distanceB = Vector3.Distance(B, new Vector3(point.X, point.Y, 0));
                double distanceC = Vector3.Distance(C, new Vector3(point.X, point.Y, 0));

                // A point on a vertex returns that vertex's value, which also avoids 1 / 0 below.
                if (Math.Abs(distanceA) < 0.0001)
                {
                    return new Tuple<bool, double>(true, properties[vert1]);
                }
                if (Math.Abs(distanceB) < 0.0001)
                {
                    return new Tuple<bool, double>(true, properties[vert2]);
                }
                if (Math.Abs(distanceC) < 0.0001)
                {
                    return new Tuple<bool, double>(true, properties[vert3]);
                }
                distanceA = 1.0 / distanceA;
                distanceB = 1.0 / distanceB;
                distanceC = 1.0 / distanceC;

                return new Tuple<bool, double>(true, ((distanceA * properties[vert1]) + (distanceB * properties[vert2]) + (distanceC * properties[vert3])) / (distanceA + distanceB + distanceC));
            }
            else
            {
                return new Tuple<bool, double>(false, 0.0);
            }


        }
        /// <summary>
        /// Looks up the SuperBox cell holding point and tests only that cell's triangles. Returns
        /// the three vertex indices of the first triangle for which Mathes.PointIsInsideTriangle
        /// reports both flags true, or false when there is no cell or no match.
        /// </summary>
        public Tuple<bool, int, int, int> getPointsInMesh(Vector3 point, List<Vector3> points, List<int> triangles, SuperBox superBox)
        {
            try
            {
                Tuple<bool, string, int, int> internalBox = superBox.getIndex(point);
                // A negative cell index means the point lies outside the box grid.
                if(internalBox.Item3 <0 || internalBox.Item4 < 0)
                {
                    return new Tuple<bool, int, int, int>(false, 0, 0, 0);
                }
                if (internalBox.Item1)
                {
                    for (int i = 0; i < superBox.boxes[internalBox.Item3][internalBox.Item4].Triangles.Count; i++)
                    {
                        
                        int firstPoint = superBox.boxes[internalBox.Item3][internalBox.Item4].Triangles[i].A;
                        int secondPoint = superBox.boxes[internalBox.Item3][internalBox.Item4].Triangles[i].B;
                        int thirdPoint = superBox.boxes[internalBox.Item3][internalBox.Item4].Triangles[i].C;

                        Vector3 A = points[firstPoint];
                        Vector3 B = points[secondPoint];
                        Vector3 C = points[thirdPoint];

                        var testResult = Mathes.PointIsInsideTriangle(A, B, C, point);
                        if (testResult.Item1 && testResult.Item2)
                        {

                            return new Tuple<bool, int, int, int>(true, firstPoint, secondPoint, thirdPoint);
                        }
                    }
                }
                else
                {
                    return new Tuple<bool, int, int, int>(false, 0, 0, 0);
                }
                return new Tuple<bool, int, int, int>(false, 0, 0, 0);
            }
            catch (Exception)
            {
                // Any exception during the lookup is reported as "not found", like a point outside
                // the mesh.
                return new Tuple<bool, int, int, int>(false, 0, 0, 0);
            }

        }

        /// <summary>
        /// Metódo que calcula un vetor de 4 pontos para criar plano
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <param name="bb1"></param>
        /// <param name="bb2"></param>
        /// <param name="bb3"></param>
        /// <param name="bb4"></param>
        /// <returns></returns>
        private Tuple<bool, Vector3, Vector3> getContactBetweenVectorAndBenchBottom(Vector3 v1, Vector3 v2, Vector3 bb1, Vector3 bb2, Vector3 bb3, Vector3 bb4)
        {
            // Both points are flattened to Z 0 before intersecting with the four-corner outline.
            // The result counts only when exactly two intersection points come back.
            Tuple<bool, List<Vector3>> retuns = Mathes.GetInstersectionLinePolygon2D(new Vector3(v1.X, v1.Y, 0), new Vector3(v2.X, v2.Y, 0), new List<Vector3> { bb1, bb2, bb3, bb4 }, false);
            if (retuns.Item1 && retuns.Item2.Count == 2)
            {
                return new Tuple<bool, Vector3, Vector3>(true, retuns.Item2[0], retuns.Item2[1]);
            }
            return new Tuple<bool, Vector3, Vector3>(false, Vector3.Zero, Vector3.Zero);
        }

        /// <summary>
        /// metódo que vai calcular as normas dos vertices com base no que está dado no data e nos indices.Assim, para cada triangulo, calcula o vetor normal, e adiciona a o que ja tem e quando terminar de visualizar todos os triangulos,
        /// normaliza todos.
        /// </summary>
        /// <param name="vertData"></param>
        /// <param name="indices"></param>
        /// <returns></returns>
        public VertexPositionNormalTexture[] calculateVerticesNormals(VertexPositionNormalTexture[] vertData, int[] indices)
        {

            // A null array is returned unchanged. Normals are reset, each triangle's face normal
            // is added to its three vertices, and then every normal is normalised.
            if (vertData != null && indices != null)
            {
                for (int i = 0; i < vertData.Length; i++)
                {
                    vertData[i].Normal = new Vector3(0, 0, 0);
                }
                for (int i = 0; i < indices.Length / 3; i++)
                {
                    int idx0 = indices[i * 3];
                    int idx1 = indices[(i * 3) + 1];
                    int idx2 = indices[(i * 3) + 2];

                    Vector3 dir1 = vertData[idx0].Position - vertData[idx2].Position;
                    Vector3 dir2 = vertData[idx0].Position - vertData[idx1].Position;

                    Vector3 norm = Vector3.Cross(dir1, dir2);
                    // Face normals are turned toward +Y, so winding order does not decide their
                    // direction.
                    if (norm.Y < 0.0f)
                        norm *= -1.0f;

                    vertData[idx0].Normal += norm;
                    vertData[idx1].Normal += norm;
                    vertData[idx2].Normal += norm;
                }
                for (int i = 0; i < vertData.Length; i++)
                {
                    vertData[i].Normal.Normalize();

                }
            }
            return vertData;

        }


        /// <summary>
        /// Maps a value onto ListValueAndColor, whose entries are read as stops in ascending Value
        /// order. Values at or beyond the ends take the end colours. Otherwise RGB is interpolated
        /// between the two stops around the value. For example, stops 0 → (0,0,255) and 10 →
        /// (255,0,0) give (64,0,191) for 2.5.
        /// </summary>
        private Color Lerp(double value)
        {
            double minValue = ListValueAndColor.First().Value;
            double maxValue = ListValueAndColor.Last().Value;
            System.Drawing.Color minColor = ListValueAndColor.First().Color;
            System.Drawing.Color maxColor = ListValueAndColor.Last().Color;

            myVector3D minVector = new myVector3D();
            myVector3D maxVector = new myVector3D();
            if (value <= ListValueAndColor.First().Value)
            {
                return ListValueAndColor.First().Color;
            }
            if (value >= ListValueAndColor.Last().Value)
            {
                return ListValueAndColor.Last().Color;
            }
            for (int i = 1; i < ListValueAndColor.Count; i++)
            {

                // The first stop whose Value is not below the value closes the interval, and the
                // previous stop opens it.
                if (value <= ListValueAndColor[i].Value)
                {
                    minVector = new myVector3D(ListValueAndColor[i - 1].Color.R, ListValueAndColor[i - 1].Color.G, ListValueAndColor[i - 1].Color.B);
                    maxVector = new myVector3D(ListValueAndColor[i].Color.R, ListValueAndColor[i].Color.G, ListValueAndColor[i].Color.B);
                    minValue = ListValueAndColor[i - 1].Value;
                    maxValue = ListValueAndColor[i].Value;
                    break;
                }
            }
            myVector3D interpolationColor = minVector + (maxVector - minVector) * (value - minValue) / (maxValue - minValue);


            // Each channel is rounded and clamped to 0..255; FromArgb with three arguments gives
            // an opaque colour.
            return System.Drawing.Color.FromArgb(Math.Min(Math.Max((int)Math.Round(interpolationColor.X, 0), 0), 255), Math.Min(Math.Max((int)Math.Round(interpolationColor.Y, 0), 0), 255), Math.Min(Math.Max((int)Math.Round(interpolationColor.Z, 0), 0), 255));


        }
        /// <summary>
        /// Elevations of the slices built by the last prepareAll. The vertical build iterates
        /// these, and the up-arrow drag snaps to them.
        /// </summary>
        private List<double> allZs = new List<double>();
        /// <summary>
        /// The first two entries define the vertical cut line and the common normal of every
        /// vertical plane.
        /// </summary>
        public List<Vector3> VerticalPlanePoints = new List<Vector3>();
        public float opacity = 0.8f;
        /// <summary>
        /// Start time for the elapsed-time lines written to the console when a build completes.
        /// </summary>
        private DateTime timeNow = DateTime.Now;

        /// <summary>
        /// none is the idle state with arrows shown, up and vertical1 mark an arrow drag set by
        /// VerifyMouse, and calculating is set while horizontal slices are rebuilt.
        /// </summary>
        public enum statusPlanesCalculation
        {
            none = 0,
            up = 1,
            vertical1 = 2,
            vertical2 = 3,
            calculating = 4
        }
    }
}
