/*
 * Builds contour-line geometry for three scalar fields: hole firing times, terrain elevation, and
 * fixed relief levels taken from the firing-time colour maps. It also computes a firing-direction
 * arrow for each timed hole. For a level value, each triangle of a triangulation gives a segment
 * where the level crosses its edges. Each segment is stored as four points offset along the
 * triangle normal, then turned into VertexPositionColorNormal vertices and a VertexBuffer for line
 * drawing. calculatePointsText places screen-space labels, and BackgroundWorkers run the work: a
 * static pair queues or debounces firing-time recalculation, while per-instance workers handle
 * terrain, labels, relief and arrows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Triangulation;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;
using Color = Microsoft.Xna.Framework.Color;
using Rectangle = Microsoft.Xna.Framework.Rectangle;

using MyTriangulationStructure = WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Each instance holds one level: its value, its colour, the segment points, the vertex buffer
    /// and the labels. Some instances also drive shared work. prepareIsolinesTerrain cancels the
    /// worker held by Main.IsolineGenericToTerrain, and arrow updates are routed through the first
    /// element of Main.getTerrain().Isolines.
    /// </summary>
    public class Isolines
    {
        /// <summary>
        /// Sample positions of the firing-time field. They match valores index by index, so indices
        /// from the triangulation address both lists together.
        /// </summary>
        private List<Vector3> originalPoints = new List<Vector3>();
        /// <summary>
        /// Segment end points built by the last computation, four per crossing: an upper pair and a
        /// lower pair. calculatePointsText reads them two at a time.
        /// </summary>
        private List<Vector3> orderedPoints = new List<Vector3>();
        /// <summary>
        /// Exposed through ArrowsIsoline; nothing in this class writes to it after it is created.
        /// </summary>
        private List<Vector3> arrowsIsoline = new List<Vector3>();
       

        /// <summary>
        /// Line geometry of this level for the GPU. It is null when the level crosses no triangle,
        /// so drawing code has to allow for a null buffer.
        /// </summary>
        public VertexBuffer VertexBuffer;

        /// <summary>
        /// Relief contour buffer filled by the relief completion handler from
        /// vertexPositionColorNormalRelief. It is null when no relief level produced a segment.
        /// </summary>
        public VertexBuffer VertexBufferRelief;

        /// <summary>
        /// Same as VertexBufferRelief but built from the by-isoline colour map, through
        /// vertexPositionColorNormalReliefIsoline.
        /// </summary>
        public VertexBuffer VertexBufferReliefIsoline;

        /// <summary>
        /// The level this instance draws: a firing time in ms for detonation isolines, or an
        /// elevation for terrain isolines. Labels format it with no decimals.
        /// </summary>
        private double valor;
        public double Valor
        {
            get { return valor; }
            set { valor = value; }
        }

        /// <summary>
        /// Line colour. Firing-time lines get a red-to-green ramp value. Terrain vertices use a
        /// fixed grey and do not read this field.
        /// </summary>
        private Color color;
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// A new worker is created on every updateValuesIsolinesDetonatingTime call. A reference to
        /// the previous one is dropped, but that worker is not cancelled.
        /// </summary>
        private BackgroundWorker backgroundWorkerCalculateIsolines;
        /// <summary>
        /// Public so that prepareIsolinesTerrain, running on any instance, can cancel the run held
        /// by Main.IsolineGenericToTerrain. It supports cancellation, which DoWork polls once per
        /// level.
        /// </summary>
        public BackgroundWorker BackgroundWorkerCalculateIsolinesTerrain;
        /// <summary>
        /// Created lazily by updateAllIsolines with cancellation support. calculatePointsText
        /// checks its CancellationPending between segments.
        /// </summary>
        private BackgroundWorker backgroundWorkerUpdateText;
        /// <summary>
        /// Computes the hole arrows. It is started directly in aggressive mode, or through
        /// backgroundWorkerArrowsAux otherwise.
        /// </summary>
        private BackgroundWorker backgroundWorkerArrows;
        /// <summary>
        /// Waits for backgroundWorkerArrows to go idle so that a request made during a run starts a
        /// fresh run afterwards.
        /// </summary>
        private BackgroundWorker backgroundWorkerArrowsAux;
        private BackgroundWorker backgroundWorkerCalculateRelief;

        /// <summary>
        /// Static, so one recalculation pipeline serves every instance. It is created on the first
        /// prepareIsolinesDetonatingTime call and started only from the auxiliary completion
        /// handler.
        /// </summary>
        private static BackgroundWorker calculateIsolinesDetonatingTimeUpdated;
        /// <summary>
        /// Static waiting stage in front of calculateIsolinesDetonatingTimeUpdated. While it is
        /// busy, new non-aggressive requests are ignored.
        /// </summary>
        private static BackgroundWorker calculateIsolinesDetonatingTimeUpdatedAux;
        /// <summary>
        /// Time of the latest aggressive-mode request. Both the debounce loop and the auxiliary
        /// completion handler compare it with AggressivePrepareIsolinesDelayMs.
        /// </summary>
        private static DateTime lastPrepareIsolinesDetonatingTimeRequest = DateTime.MinValue;
        /// <summary>
        /// Quiet period for aggressive mode. A recalculation starts only after 400 ms pass with no
        /// new request and the main worker is idle.
        /// </summary>
        private const double AggressivePrepareIsolinesDelayMs = 400.0;
        /// <summary>
        /// Set when an arrow update is asked for in aggressive mode while the arrow worker runs.
        /// backgroundWorkerArrows_RunWorkerCompleted reads and clears it.
        /// </summary>
        private bool aggressiveArrowUpdatePending;

        /// <summary>
        /// Marks the isoline whose completion triggers the arrow recalculation, so arrows are
        /// rebuilt once per batch of levels instead of once per level.
        /// </summary>
        private bool isThisTheLast;

        /// <summary>
        /// Firing time per sample point, parallel to originalPoints. The densifying loop appends to
        /// both lists together to keep them aligned.
        /// </summary>
        private List<double> valores;
        /// <summary>
        /// Bounds of the colour ramp. A level at minValor is pure red and a level at maxValor is
        /// pure green.
        /// </summary>
        private double maxValor;
        private double minValor;

        /// <summary>
        /// Step between terrain levels, stored by prepareIsolinesTerrain and read by the terrain
        /// worker's loop.
        /// </summary>
        private double intervalTerrain;
        private GraphicsDevice device;
        private Main Main;

        public List<Vector3> Points
        {
            get { return originalPoints; }
            set { originalPoints = value; }
        }

        /// <summary>
        /// Labels published for drawing. The field is replaced as a whole list, not edited, so a
        /// reader keeps a complete list.
        /// </summary>
        private List<isolineTextAndAngle> textAndAngle = new List<isolineTextAndAngle>();
        public List<isolineTextAndAngle> TextAndAngle
        {
            get { return textAndAngle; }
            set { textAndAngle = value; }
        }

        /// <summary>
        /// Labels being built by calculatePointsText. They are published to textAndAngle when
        /// placement ends.
        /// </summary>
        private List<isolineTextAndAngle> tempTextAndAngle = new List<isolineTextAndAngle>();
        /// <summary>
        /// Screen rectangles already reserved, both by other isolines and by labels placed so far
        /// on this one. A new label is accepted only if its square misses them all.
        /// </summary>
        private List<Rectangle> listRectangle = new List<Rectangle>();




        /// <summary>
        /// Vertices of the firing-time or terrain segments. They are rebuilt from orderedPoints on
        /// each computation and copied into VertexBuffer.
        /// </summary>
        private List<VertexPositionColorNormal> vertexPositionColorNormal = new List<VertexPositionColorNormal>();
        public List<VertexPositionColorNormal> VertexPositionColorNormal
        {
            get { return vertexPositionColorNormal; }
            set { vertexPositionColorNormal = value; }
        }


        

        public List<Vector3> ArrowsIsoline
        {
            get { return arrowsIsoline; }
            set { arrowsIsoline = value; }
        }


        /// <summary>
        /// Terrain crossings without the normal offset, two points per segment, for export. They
        /// are reset at the start of each updateValuesIsolinesTerrain call.
        /// </summary>
        private List<Vector3> pointsToExportIsolinesTerrain = new List<Vector3>();
        public List<Vector3> PointsToExportIsolinesTerrain
        {
            get { return pointsToExportIsolinesTerrain; }
            set { pointsToExportIsolinesTerrain = value; }
        }

        

        /// <summary>
        /// Vertices for all thirteen relief levels together, each coloured by getColor of its level
        /// index.
        /// </summary>
        private List<VertexPositionColorNormal> vertexPositionColorNormalRelief = new List<VertexPositionColorNormal>();
        public List<VertexPositionColorNormal> VertexPositionColorNormalRelief
        {
            get { return vertexPositionColorNormalRelief; }
            set { vertexPositionColorNormalRelief = value; }
        }

        /// <summary>
        /// Vertices built by updateValuesIsolinesReliefIsoline, kept separate from the relief list
        /// so each gets its own buffer.
        /// </summary>
        private List<VertexPositionColorNormal> vertexPositionColorNormalReliefIsoline = new List<VertexPositionColorNormal>();


        /// <summary>
        /// Scratch list for one relief level. Both relief methods reset and refill it per level
        /// before appending to their own vertex lists.
        /// </summary>
        private List<Vector3> reliefOrderedPoints = new List<Vector3>();

        /// <summary>
        /// The computation runs on a new worker each call. Inputs are stored in fields that DoWork
        /// and the completion handler read later.
        /// </summary>
        public void updateValuesIsolinesDetonatingTime(double valor, List<double> valores, List<Vector3> originalPoints, double maxValor, double minValor, GraphicsDevice device, Main Main, bool last)
        {
          
                this.isThisTheLast = last;
                this.Main = Main;
                this.originalPoints = originalPoints;

                this.valor = valor;

                this.valores = valores;
     
                
                this.maxValor = maxValor;
                this.minValor = minValor;

                this.device = device;

                // The handlers are attached to a fresh worker each time, so each call runs its own
                // DoWork and completion exactly once.
                this.backgroundWorkerCalculateIsolines = new BackgroundWorker();
                this.backgroundWorkerCalculateIsolines.DoWork += new DoWorkEventHandler(backgroundWorkerCalculateIsolines_DoWork);
                this.backgroundWorkerCalculateIsolines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerCalculateIsolines_RunWorkerCompleted);
                this.backgroundWorkerCalculateIsolines.RunWorkerAsync();
            
        }

        /// <summary>
        /// This is the same computation as the worker path but done synchronously, including
        /// creating the vertex buffer and placing labels.
        /// </summary>
        public void updateValuesIsolinesDetonatingTimeWithoutThread(double valor, List<double> valores, List<Vector3> originalPoints, double maxValor, double minValor, GraphicsDevice device, Main Main, bool last)
        {
            try
            {
                this.VertexBuffer = null;
                this.isThisTheLast = last;
                this.Main = Main;
                this.originalPoints = originalPoints;

                this.valor = valor;

                this.valores = valores;

                this.maxValor = maxValor;
                this.minValor = minValor;

                this.device = device;

                this.vertexPositionColorNormal = new List<VertexPositionColorNormal>();

                // Colour goes from red at minValor to green at maxValor. If maxValor equals
                // minValor the ratio becomes NaN or infinite.
                this.color = Color.Lerp(Color.Red, Color.Green, (float)((this.valor - this.minValor) / (this.maxValor - this.minValor)));

                // Filled by the densifying loop and then replaced by the final triangulation's
                // indices. Each group of three entries is one triangle.
                List<int> indices = new List<int>();

                // This loop runs only when originalPoints is empty. Triangulating an empty set
                // gives no indices, so it exits at once.
                while (originalPoints.Count < 1)
                {
                    List<MyTriangulationStructure.Vertex> verticesT1 = new List<MyTriangulationStructure.Vertex>();
                    for (int i = 0; i < originalPoints.Count; i++)
                    {
                        verticesT1.Add(new MyTriangulationStructure.Vertex(originalPoints[i], i));
                    }
                    indices = TriangulationOperations.getTriangulationFromVertex(verticesT1);
                    if (indices.Count == 0)
                    {
                        break;
                    }
                    for (int i = 0; i < indices.Count(); i += 3)
                    {
                        // Adding the centroid and mean value of each triangle densifies the point
                        // set before it is triangulated again.
                        originalPoints.Add(originalPoints[indices[i]] / 3 + originalPoints[indices[i + 1]] / 3 + originalPoints[indices[i + 2]] / 3);
                        valores.Add(valores[indices[i]] / 3 + valores[indices[i + 1]] / 3 + valores[indices[i + 2]] / 3);
                    }
                }



                // Each vertex carries its list position, so the indices returned point into
                // originalPoints and valores.
                List<MyTriangulationStructure.Vertex> vertices = new List<MyTriangulationStructure.Vertex>();
                for (int i = 0; i < originalPoints.Count; i++)
                {
                    vertices.Add(new MyTriangulationStructure.Vertex(originalPoints[i], i));
                }

                indices = TriangulationOperations.getTriangulationFromVertex(vertices);

                // Holds the crossing points of the current triangle. It is cleared and reused for
                // each triangle.
                List<Vector3> triangle = new List<Vector3>();
                this.orderedPoints = new List<Vector3>();
                // The index list is read in triples, one triangle per step. The level is tested
                // against each of its three edges in turn.
                for (int i = 0; i < indices.Count(); i += 3)
                {


                    // Corner indices and their firing times and positions. temp0, temp1 and tempK
                    // belong to Vi, Vj and Vk.
                    int Ii = indices[i];
                    int Ij = indices[i + 1];
                    int Ik = indices[i + 2];
                    double temp0 = this.valores[Ii];
                    double temp1 = this.valores[Ij];
                    double tempK = this.valores[Ik];
                    Vector3 Vi = originalPoints[Ii];
                    Vector3 Vj = originalPoints[Ij];
                    Vector3 Vk = originalPoints[Ik];

                    triangle.Clear();
                    // An edge contributes a crossing point when valor lies between its two end
                    // values, inclusive. Edges with equal end values are skipped to avoid dividing
                    // by zero.
                    if (temp0 >= this.valor && temp1 <= this.valor || temp1 >= this.valor && temp0 <= this.valor)
                    {
                        if ((temp1 - temp0) != 0)
                        {

                            // Linear interpolation along the edge. Example: temp0 = 100, temp1 =
                            // 200 and valor = 150 gives the midpoint of Vi and Vj.
                            Vector3 vetor = Vi + (Vj - Vi) * (float)((this.valor - temp0) / (temp1 - temp0));
                            triangle.Add(vetor);
                        }
                    }

                    // Second edge, Vi to Vk, interpolated from Vi with the same inclusive range
                    // test.
                    if (temp0 >= this.valor && tempK <= this.valor || tempK >= this.valor && temp0 <= this.valor)
                    {
                        if ((tempK - temp0) != 0)
                        {
                            Vector3 vetor = Vi + (Vk - Vi) * (float)((this.valor - temp0) / (tempK - temp0));
                            triangle.Add(vetor);
                        }
                    }

                    // Third edge, Vk to Vj, interpolated from Vk. Example: tempK = 200, temp1 =
                    // 100 and valor = 150 give a factor of 0.5.
                    if (tempK >= this.valor && temp1 <= this.valor || temp1 >= this.valor && tempK <= this.valor)
                    {
                        if ((temp1 - tempK) != 0)
                        {
                            Vector3 vetor = Vk + (Vj - Vk) * (float)((this.valor - tempK) / (temp1 - tempK));
                            triangle.Add(vetor);
                        }
                    }

                    // The unit triangle normal is used to offset each segment 0.05 above and below
                    // the surface so the line is not hidden by it.
                    Vector3 direction = Vector3.Cross(Vk - Vi, Vj - Vi);
                    direction.Normalize();


                    // An edge lying exactly on the level is drawn whole, as long as its ends are
                    // more than 0.001 apart.
                    if (temp1 == temp0 && temp1 == this.valor && Vector3.Distance(Vi, Vj) > 0.001f)
                    {
                        orderedPoints.Add(Vi + 0.05f * direction);
                        orderedPoints.Add(Vj + 0.05f * direction);

                        orderedPoints.Add(Vi - 0.05f * direction);
                        orderedPoints.Add(Vj - 0.05f * direction);
                    }
                    if (tempK == temp0 && temp0 == this.valor && Vector3.Distance(Vi, Vk) > 0.001f)
                    {
                        orderedPoints.Add(Vi + 0.05f * direction);
                        orderedPoints.Add(Vk + 0.05f * direction);

                        orderedPoints.Add(Vi - 0.05f * direction);
                        orderedPoints.Add(Vk - 0.05f * direction);
                    }
                    if (temp1 == tempK && tempK == this.valor && Vector3.Distance(Vk, Vj) > 0.001f)
                    {
                        orderedPoints.Add(Vj + 0.05f * direction);
                        orderedPoints.Add(Vk + 0.05f * direction);

                        orderedPoints.Add(Vj - 0.05f * direction);
                        orderedPoints.Add(Vk - 0.05f * direction);
                    }



                    // When the level passes through a vertex, two edges return the same point.
                    // Distinct collapses them so that only a true two-point crossing is drawn.
                    triangle = triangle.Distinct().ToList();
                    // In the example above, Distinct leaves Vi and the Vk–Vj midpoint. That is two
                    // points, so one segment is drawn, provided they are more than 0.001 apart.
                    if (triangle.Count == 2 && Vector3.Distance(triangle[0], triangle[1]) > 0.001f)
                    {
                        // Each segment adds four points: two offset by +0.05 along the normal and
                        // two by -0.05. Consumers read the list in pairs as line segments.
                        orderedPoints.Add(triangle[0] + 0.05f * direction);
                        orderedPoints.Add(triangle[1] + 0.05f * direction);

                        orderedPoints.Add(triangle[0] - 0.05f * direction);
                        orderedPoints.Add(triangle[1] - 0.05f * direction);

                    }
                }


                // Every stored point becomes one vertex with the level colour and a +Z normal, so
                // the vertex count is four times the number of segments.
                if (orderedPoints.Count > 0)
                {
                    for (int i = 0; i < orderedPoints.Count; i++)
                    {
                        VertexPositionColorNormal vertexPositionColorNormal = new VertexPositionColorNormal();
                        vertexPositionColorNormal.Position = orderedPoints[i];
                        vertexPositionColorNormal.Color = color;
                        vertexPositionColorNormal.Normal = Vector3.UnitZ;
                        this.vertexPositionColorNormal.Add(vertexPositionColorNormal);
                    }
                }



                if (this.vertexPositionColorNormal.Count > 0)
                {
                    // The buffer is sized exactly to the vertex list and is write-only, so the
                    // points can't be read back from it. orderedPoints keeps them for labels.
                    VertexBuffer vertexBuffer = new VertexBuffer(this.device, XNAControl.VertexPositionColorNormal.VertexDeclaration, this.vertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(this.vertexPositionColorNormal.ToArray());
                    this.VertexBuffer = vertexBuffer;
                }
                else
                {
                    this.VertexBuffer = null;
                }

                // Label placement uses the orderedPoints just built. textAndAngle is replaced only
                // after placement finishes.
                this.calculatePointsText();
                this.textAndAngle = this.tempTextAndAngle;

                if (this.isThisTheLast == true)
                {
                    // Only the isoline marked last triggers arrow recalculation, and it goes
                    // through the first isoline so one worker set is shared.
                    this.Main.getTerrain().Isolines[0].updateAllArrowsIsolines();
                }
            }
            catch (Exception ex)
            {


            }
        }



        



        /// <summary>
        /// Draws one terrain contour at elevation valor through the sector subdivisions of Main's
        /// triangulation. Each segment adds four offset points, plus two plain points to
        /// PointsToExportIsolinesTerrain. The buffer is built inside this call, on whatever thread
        /// runs it.
        /// </summary>
        public void updateValuesIsolinesTerrain(double valor,  double maxValor, double minValor, GraphicsDevice device, Main Main)
        {
            try{



                // Both lists are replaced, not cleared, so a list handed out earlier through
                // PointsToExportIsolinesTerrain keeps its old contents.
                this.PointsToExportIsolinesTerrain = new List<Vector3>();

                this.orderedPoints = new List<Vector3>();

                // Sector20 is a list of lists of subdivisions. Each subdivision holds triangles
                // given by vertex indices A, B and C into getVertexs().
                for (int b = 0; b < Main.getTriangulation().Sector20.Count; b++)
                {
                    for (int d = 0; d < Main.getTriangulation().Sector20[b].Count; d++)
                    {
                        MyTriangulationStructure.divisionTerrain divisionTerrain = Main.getTriangulation().Sector20[b][d];
                        // Subdivisions where no triangle edge reaches the level are skipped. |a -
                        // v| + |b - v| equals |a - b| only when v lies between a and b.
                        if (
                        !divisionTerrain.Triangles.Any(x => Math.Abs(Main.getTriangulation().getVertexs()[(x.A)].getPosition().Z - valor) + Math.Abs(Main.getTriangulation().getVertexs()[(x.B)].getPosition().Z - valor)
                                            - Math.Abs(Main.getTriangulation().getVertexs()[(x.A)].getPosition().Z - Main.getTriangulation().getVertexs()[(x.B)].getPosition().Z) < 0.001) &&
                        !divisionTerrain.Triangles.Any(x => Math.Abs(Main.getTriangulation().getVertexs()[(x.A)].getPosition().Z - valor) + Math.Abs(Main.getTriangulation().getVertexs()[(x.C)].getPosition().Z - valor)
                                            - Math.Abs(Main.getTriangulation().getVertexs()[(x.A)].getPosition().Z - Main.getTriangulation().getVertexs()[(x.C)].getPosition().Z) < 0.001) &&
                        !divisionTerrain.Triangles.Any(x => Math.Abs(Main.getTriangulation().getVertexs()[(x.C)].getPosition().Z - valor) + Math.Abs(Main.getTriangulation().getVertexs()[(x.B)].getPosition().Z - valor)
                                            - Math.Abs(Main.getTriangulation().getVertexs()[(x.C)].getPosition().Z - Main.getTriangulation().getVertexs()[(x.B)].getPosition().Z) < 0.001))
                        {
                            continue;
                        }

                        // Reused per triangle, holding up to three edge crossings.
                        List<Vector3> triangle = new List<Vector3>();
                        for (int i = 0; i < divisionTerrain.Triangles.Count; i++)
                        {
                            Vector3 V1 = Main.getTriangulation().getVertexs()[(divisionTerrain.Triangles[i].A)].getPosition();
                            Vector3 V2 = Main.getTriangulation().getVertexs()[(divisionTerrain.Triangles[i].B)].getPosition();
                            Vector3 V3 = Main.getTriangulation().getVertexs()[(divisionTerrain.Triangles[i].C)].getPosition();



                            triangle.Clear();
                            // Edges are tested on the Z coordinate, with the same inclusive test
                            // and zero-difference skip as the firing-time path. Example: V1.Z =
                            // 10, V2.Z = 20 and valor = 12 give a point 0.2 of the way from V1 to
                            // V2.
                            if (V1.Z >= valor && V2.Z <= valor || V2.Z >= valor && V1.Z <= valor)
                            {
                                if ((V2.Z - V1.Z) != 0)
                                {

                                    Vector3 vetor = V1 + (V2 - V1) * (float)((valor - V1.Z) / (V2.Z - V1.Z));
                                    triangle.Add(vetor);
                                }
                            }

                            if (V1.Z >= valor && V3.Z <= valor || V3.Z >= valor && V1.Z <= valor)
                            {
                                if ((V3.Z - V1.Z) != 0)
                                {
                                    Vector3 vetor = V1 + (V3 - V1) * (float)((valor - V1.Z) / (V3.Z - V1.Z));
                                    triangle.Add(vetor);
                                }
                            }

                            if (V3.Z >= valor && V2.Z <= valor || V2.Z >= valor && V3.Z <= valor)
                            {
                                if ((V2.Z - V3.Z) != 0)
                                {
                                    Vector3 vetor = V3 + (V2 - V3) * (float)((valor - V3.Z) / (V2.Z - V3.Z));
                                    triangle.Add(vetor);
                                }
                            }

                            // The normal is taken from this triangle's corners, so the ±0.05
                            // offset follows the local slope of the terrain.
                            Vector3 direction = Vector3.Cross(V3 - V1, V2 - V1);
                            direction.Normalize();



                            bool usedPoints = false;
                            // A flat edge on the level is drawn only when the third vertex is off
                            // the level. usedPoints then prevents the same crossing being added
                            // again below.
                            if (V2.Z == V1.Z && V2.Z == valor && V3.Z != valor && Vector3.Distance(V1, V2) > 0.001f)
                            {
                                usedPoints = true;
                                orderedPoints.Add(V1 + 0.05f * direction);
                                orderedPoints.Add(V2 + 0.05f * direction);
                                orderedPoints.Add(V1 - 0.05f * direction);
                                orderedPoints.Add(V2 - 0.05f * direction);

                                // The export keeps the true ground positions, without the ±0.05
                                // display offset.
                                this.PointsToExportIsolinesTerrain.Add(V1);
                                this.PointsToExportIsolinesTerrain.Add(V2);
                            }
                            if (V3.Z == V1.Z && V1.Z == valor && V2.Z != valor && Vector3.Distance(V1, V3) > 0.001f)
                            {
                                usedPoints = true;
                                orderedPoints.Add(V1 + 0.05f * direction);
                                orderedPoints.Add(V3 + 0.05f * direction);
                                orderedPoints.Add(V1 - 0.05f * direction);
                                orderedPoints.Add(V3 - 0.05f * direction);

                                this.PointsToExportIsolinesTerrain.Add(V1);
                                this.PointsToExportIsolinesTerrain.Add(V3);
                            }
                            if (V2.Z == V3.Z && V3.Z == valor && V1.Z != valor && Vector3.Distance(V3, V2) > 0.001f)
                            {
                                usedPoints = true;
                                orderedPoints.Add(V2 + 0.05f * direction);
                                orderedPoints.Add(V3 + 0.05f * direction);
                                orderedPoints.Add(V2 - 0.05f * direction);
                                orderedPoints.Add(V3 - 0.05f * direction);

                                this.PointsToExportIsolinesTerrain.Add(V2);
                                this.PointsToExportIsolinesTerrain.Add(V3);
                            }



                            // If a flat edge was already drawn, usedPoints blocks this pair. That
                            // avoids a second segment built from the same triangle.
                            triangle = triangle.Distinct().ToList();
                            if (triangle.Count == 2 && !usedPoints && Vector3.Distance(triangle[0], triangle[1]) > 0.001f)
                            {
                                orderedPoints.Add(triangle[0] + 0.05f * direction);
                                orderedPoints.Add(triangle[1] + 0.05f * direction);
                                orderedPoints.Add(triangle[0] - 0.05f * direction);
                                orderedPoints.Add(triangle[1] - 0.05f * direction);

                                this.PointsToExportIsolinesTerrain.Add(triangle[0]);
                                this.PointsToExportIsolinesTerrain.Add(triangle[1]);
                            }
                        }
                    }
                }



                // Replaces the vertex list through the property. Every terrain vertex gets grey
                // (64, 64, 64), whatever the color field holds.
                this.VertexPositionColorNormal = new List<VertexPositionColorNormal>();
                if (orderedPoints.Count > 0)
                {
                    for (int i = 0; i < orderedPoints.Count; i++)
                    {
                        VertexPositionColorNormal vertexPositionColorNormal = new VertexPositionColorNormal();
                        vertexPositionColorNormal.Position = orderedPoints[i];
                        vertexPositionColorNormal.Color = new Color(64, 64, 64);
                        vertexPositionColorNormal.Normal = Vector3.UnitZ;
                        this.VertexPositionColorNormal.Add(vertexPositionColorNormal);
                    }
                }





                if (this.VertexPositionColorNormal.Count > 0)
                {
                    VertexBuffer vertexBuffer = new VertexBuffer(device, XNAControl.VertexPositionColorNormal.VertexDeclaration, this.VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(this.VertexPositionColorNormal.ToArray());
                    this.VertexBuffer = vertexBuffer;
                }
                else
                {
                    this.VertexBuffer = null;
                }

                // These fields are assigned after the geometry is built. The method reads only its
                // parameters, not these fields.
                this.Main = Main;

                this.valor = valor;


                this.maxValor = maxValor;
                this.minValor = minValor;

                this.device = device;

                

            }
            catch
            {

            }
        }

        /// <summary>
        /// Finishes the worker path started by updateValuesIsolinesDetonatingTime. It builds the
        /// buffer, lays out labels and, for the isoline marked last, requests the arrow update.
        /// </summary>
        private void backgroundWorkerCalculateIsolines_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The vertex buffer is created in the completion handler, not in DoWork, so the
                // device is used from the thread that started the worker.
                if (this.VertexPositionColorNormal.Count > 0)
                {
                    VertexBuffer vertexBuffer = new VertexBuffer(this.device, XNAControl.VertexPositionColorNormal.VertexDeclaration, this.VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(this.VertexPositionColorNormal.ToArray());
                    this.VertexBuffer = vertexBuffer;
                }
                else
                {
                    this.VertexBuffer = null;
                }


                // Labels use the orderedPoints that DoWork just produced, so this step has to
                // follow DoWork and cannot run inside it without that data.
                this.calculatePointsText();
                this.textAndAngle = this.tempTextAndAngle;

                if (this.isThisTheLast == true)
                {
                    this.Main.getTerrain().Isolines[0].updateAllArrowsIsolines();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds orderedPoints and the vertex list from the stored fields. It does the same
        /// geometry as the synchronous method but leaves buffer creation to the completion handler.
        /// </summary>
        private void backgroundWorkerCalculateIsolines_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                this.VertexPositionColorNormal = new List<VertexPositionColorNormal>();


                // Colour goes from red to green by this level's position between minValor and
                // maxValor.
                this.color = Color.Lerp(Color.Red, Color.Green, (float)((this.valor - this.minValor) / (this.maxValor - this.minValor)));


                List<int> indices = new List<int>();

                // The same densifying loop as the synchronous method. It runs only while
                // originalPoints is empty.
                while (originalPoints.Count < 1)
                {
                    List<MyTriangulationStructure.Vertex> verticesT1 = new List<MyTriangulationStructure.Vertex>();
                    for (int i = 0; i < originalPoints.Count; i++)
                    {
                        verticesT1.Add(new MyTriangulationStructure.Vertex(originalPoints[i], i));
                    }
                    indices = TriangulationOperations.getTriangulationFromVertex(verticesT1);
                    if (indices.Count == 0)
                    {
                        break;
                    }
                    for (int i = 0; i < indices.Count(); i += 3)
                    {
                        originalPoints.Add(originalPoints[indices[i]] / 3 + originalPoints[indices[i + 1]] / 3 + originalPoints[indices[i + 2]] / 3);
                        valores.Add(valores[indices[i]] / 3 + valores[indices[i + 1]] / 3 + valores[indices[i + 2]] / 3);
                    }
                }



                // Vertex i keeps index i, so the triangle indices below read valores and
                // originalPoints directly.
                List<MyTriangulationStructure.Vertex> vertices = new List<MyTriangulationStructure.Vertex>();
                for (int i = 0; i < originalPoints.Count; i++)
                {
                    vertices.Add(new MyTriangulationStructure.Vertex(originalPoints[i], i));
                }

                indices = TriangulationOperations.getTriangulationFromVertex(vertices);


                List<Vector3> triangle = new List<Vector3>();
                this.orderedPoints = new List<Vector3>();
                for (int i = 0; i < indices.Count(); i += 3)
                {


                    int Ii = indices[i];
                    int Ij = indices[i + 1];
                    int Ik = indices[i + 2];
                    double temp0 = this.valores[Ii];
                    double temp1 = this.valores[Ij];
                    double tempK = this.valores[Ik];
                    Vector3 Vi = originalPoints[Ii];
                    Vector3 Vj = originalPoints[Ij];
                    Vector3 Vk = originalPoints[Ik];

                    triangle.Clear();
                    if (temp0 >= this.valor && temp1 <= this.valor || temp1 >= this.valor && temp0 <= this.valor)
                    {
                        if ((temp1 - temp0) != 0)
                        {

                            Vector3 vetor = Vi + (Vj - Vi) * (float)((this.valor - temp0) / (temp1 - temp0));
                            triangle.Add(vetor);
                        }
                    }

                    if (temp0 >= this.valor && tempK <= this.valor || tempK >= this.valor && temp0 <= this.valor)
                    {
                        if ((tempK - temp0) != 0)
                        {
                            Vector3 vetor = Vi + (Vk - Vi) * (float)((this.valor - temp0) / (tempK - temp0));
                            triangle.Add(vetor);
                        }
                    }

                    if (tempK >= this.valor && temp1 <= this.valor || temp1 >= this.valor && tempK <= this.valor)
                    {
                        if ((temp1 - tempK) != 0)
                        {
                            Vector3 vetor = Vk + (Vj - Vk) * (float)((this.valor - tempK) / (temp1 - tempK));
                            triangle.Add(vetor);
                        }
                    }

                    Vector3 direction = Vector3.Cross(Vk - Vi, Vj - Vi);
                    direction.Normalize();


                    if (temp1 == temp0 && temp1 == this.valor && Vector3.Distance(Vi, Vj) > 0.001f)
                    {
                        orderedPoints.Add(Vi + 0.05f * direction);
                        orderedPoints.Add(Vj + 0.05f * direction);

                        orderedPoints.Add(Vi - 0.05f * direction);
                        orderedPoints.Add(Vj - 0.05f * direction);
                    }
                    if (tempK == temp0 && temp0 == this.valor && Vector3.Distance(Vi, Vk) > 0.001f)
                    {
                        orderedPoints.Add(Vi + 0.05f * direction);
                        orderedPoints.Add(Vk + 0.05f * direction);

                        orderedPoints.Add(Vi - 0.05f * direction);
                        orderedPoints.Add(Vk - 0.05f * direction);
                    }
                    if (temp1 == tempK && tempK == this.valor && Vector3.Distance(Vk, Vj) > 0.001f)
                    {
                        orderedPoints.Add(Vj + 0.05f * direction);
                        orderedPoints.Add(Vk + 0.05f * direction);

                        orderedPoints.Add(Vj - 0.05f * direction);
                        orderedPoints.Add(Vk - 0.05f * direction);
                    }



                    triangle = triangle.Distinct().ToList();
                    if (triangle.Count == 2 && Vector3.Distance(triangle[0], triangle[1]) > 0.001f)
                    {
                        orderedPoints.Add(triangle[0] + 0.05f * direction);
                        orderedPoints.Add(triangle[1] + 0.05f * direction);

                        orderedPoints.Add(triangle[0] - 0.05f * direction);
                        orderedPoints.Add(triangle[1] - 0.05f * direction);

                    }
                }


                // The vertices take the color computed at the top of DoWork, so every segment of a
                // level shares one colour.
                if (orderedPoints.Count > 0)
                {
                    for (int i = 0; i < orderedPoints.Count; i++)
                    {
                        VertexPositionColorNormal vertexPositionColorNormal = new VertexPositionColorNormal();
                        vertexPositionColorNormal.Position = orderedPoints[i];
                        vertexPositionColorNormal.Color = color;
                        vertexPositionColorNormal.Normal = Vector3.UnitZ;
                        this.vertexPositionColorNormal.Add(vertexPositionColorNormal);
                    }
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Lays out this isoline's labels in screen space from its current orderedPoints and the
        /// camera held by Main.getXNA(). It can be called synchronously or from the label worker,
        /// and any exception is caught, leaving the previous labels published.
        /// </summary>
        public void calculatePointsText()
        {
            try{
            // Both lists start empty on each call, so the layout is rebuilt from scratch and not
            // merged with the previous one.
            this.listRectangle = new List<Rectangle>();
            this.tempTextAndAngle = new List<isolineTextAndAngle>();

            // The rectangles of labels already placed on every isoline are gathered, so labels of
            // different levels do not overlap.
            for (int i = 0; i < this.Main?.getTerrain().Isolines.Count; i++)
            {
                // This instance's own old labels are skipped, because they are the ones being
                // replaced.
                if (ReferenceEquals(this.Main.getTerrain().Isolines[i], this))
                {
                    continue;
                }
                this.listRectangle.AddRange(this.Main.getTerrain().Isolines[i].TextAndAngle.Select(x => x.rectangle).ToList());
            }




            // orderedPoints is walked in steps of 2, so each pair is one offset segment and
            // becomes one label candidate.
            for (int i = 0; i < this.orderedPoints.Count; i += 2)
            {
                // The check uses this instance's own label worker. When the layout is cut short,
                // the return happens before the publish at the end, so the old labels stay
                // visible.
                if (this.backgroundWorkerUpdateText != null && this.backgroundWorkerUpdateText.CancellationPending == true)
                {
                    return;
                }


                // Both points of the pair are projected to screen pixels. Z is depth, so the Z < 1
                // test that follows rejects points beyond the far plane.
                Vector3 p1 = this.Main.getXNA().getProjectedPointFromRealToScreen(this.orderedPoints[i]);
                Vector3 p2 = this.Main.getXNA().getProjectedPointFromRealToScreen(this.orderedPoints[i + 1]);
                // A label is placed only if both ends project in front of the far plane (screen Z
                // < 1) and the segment is longer than 1 pixel on screen.
                if (p1.Z < 1 && p2.Z < 1 && Vector2.Distance(new Vector2(p1.X, p1.Y), new Vector2(p2.X, p2.Y)) > 1)
                {
                    // The label text has no decimals: a level of 149.6 gives "150ms". The width
                    // measured for Arial 8 sets the size of the reserved square.
                    SizeF help = MeasureString((string.Format("{0:0}", this.valor)) + "ms", new Font("arial", 8f));

                    // Differences are rounded to 5 decimals so nearly horizontal segments give a
                    // stable angle.
                    float angle = (float)Math.Atan2(Math.Round(Convert.ToDouble(p1.Y) - Convert.ToDouble(p2.Y), 5), Math.Round(Convert.ToDouble(p1.X) - Convert.ToDouble(p2.X), 5));


                    // The angle is folded into the upper half-plane, and angles between 90 and 270
                    // degrees are turned by 180 degrees.
                    if ((angle / Math.PI) * 180f < 0f)
                    {
                        angle = (float)Math.PI + angle;
                    }
          
                    if ((angle / Math.PI) * 180f > 90f && (angle / Math.PI) * 180f < 270)
                    {
                        angle = angle + (float)Math.PI;
                    }

                   
                    // The reserved area is a square 4 times the text width on a side, centred on
                    // the first point, so nearby labels are spread apart.
                    Rectangle result = new Rectangle((int)(p1.X - 2 * help.Width), (int)(p1.Y - 2 * help.Width), (int)(4 * help.Width), (int)(4 * help.Width));


                    // A label is kept only when its square overlaps no reserved square, which
                    // includes squares accepted earlier in this same loop.
                    if (!this.listRectangle.Any(x => x.Intersects(result)))
                    {
                        listRectangle.Add(result);
                        // World positions are stored instead of screen ones, so drawing can
                        // reproject the label and angle when the view moves.
                        tempTextAndAngle.Add(new isolineTextAndAngle()
                        {
                            cor = this.color, rectangle = result, text = (string.Format("{0:0}", this.valor)) + "ms",
                            position = this.orderedPoints[i],
                            positionAngle = this.orderedPoints[i + 1]
                        });
                    }
                    
                }
            }
            this.textAndAngle = this.tempTextAndAngle;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Requests a recomputation of all hole arrows. It is called on the first firing-time
        /// isoline so that one set of arrow workers serves every level. The workers are created
        /// lazily on the first call and reused afterwards.
        /// </summary>
        public void updateAllArrowsIsolines()
        {
            // Arrows are never computed in high-performance mode.
            if (this.Main.HighPerformance == true)
            {
                return;
            }
            if (this.backgroundWorkerArrows == null)
            {
                this.backgroundWorkerArrows = new BackgroundWorker();
                this.backgroundWorkerArrows.DoWork += new DoWorkEventHandler(backgroundWorkerArrows_DoWork);
                this.backgroundWorkerArrows.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerArrows_RunWorkerCompleted);
            }
            if (this.backgroundWorkerArrowsAux == null)
            {
                this.backgroundWorkerArrowsAux = new BackgroundWorker();
                this.backgroundWorkerArrowsAux.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerArrowsAux_RunWorkerCompleted);
                this.backgroundWorkerArrowsAux.DoWork += new DoWorkEventHandler(backgroundWorkerArrowsAux_DoWork);
            }
            // In aggressive mode a call made while the arrow worker runs sets a flag rather than
            // queueing a waiter. The completion handler then starts one more run.
            if (this.Main.IsAggressivePerformanceEnabled == true)
            {
                if (this.backgroundWorkerArrows.IsBusy)
                {
                    this.aggressiveArrowUpdatePending = true;
                    return;
                }
                this.aggressiveArrowUpdatePending = false;
                this.backgroundWorkerArrows.RunWorkerAsync();
                return;
            }
            // Normal mode goes through the auxiliary worker. If that worker is already waiting,
            // this request is absorbed into the run it will start.
            if (!this.backgroundWorkerArrowsAux.IsBusy)
            {
                this.backgroundWorkerArrowsAux.RunWorkerAsync();
            }
        }

        /// <summary>
        /// The auxiliary worker only waits for the arrow worker to finish. Its completion handler
        /// then starts the next run on the calling context.
        /// </summary>
        private void backgroundWorkerArrowsAux_DoWork(object sender, DoWorkEventArgs e)
        {
            while (this.backgroundWorkerArrows.IsBusy == true)
            {
            }
        }

        private void backgroundWorkerArrowsAux_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This checks again because the arrow worker may have been started in the meantime by
            // the aggressive path.
            if (!this.backgroundWorkerArrows.IsBusy)
            {
                // RunWorkerAsync on a busy worker throws, so the IsBusy test guards the start.
                this.backgroundWorkerArrows.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Uses a temporary 1x1 bitmap only to obtain a Graphics object for measuring text.
        /// </summary>
        public static SizeF MeasureString(string s, Font font)
        {
            SizeF result;
            using (Bitmap bitmap = new Bitmap(1, 1))
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    result = graphics.MeasureString(s, font);
                }
            }
            return result;
        }


        /// <summary>
        /// This queues a recalculation of every firing-time isoline through two static workers. The
        /// auxiliary worker waits, and the main worker does the computation.
        /// </summary>
        public static void prepareIsolinesDetonatingTime(Main Main, double interval)
        {
            try
            {
                // The static workers and their handlers are created together on the first call, so
                // the handlers are attached only once.
                if (Isolines.calculateIsolinesDetonatingTimeUpdated == null)
                {

                    calculateIsolinesDetonatingTimeUpdated = new BackgroundWorker();
                    calculateIsolinesDetonatingTimeUpdated.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculateIsolinesDetonatingTimeUpdated_RunWorkerCompleted);
                    calculateIsolinesDetonatingTimeUpdated.DoWork += new DoWorkEventHandler(calculateIsolinesDetonatingTimeUpdated_DoWork);

                    calculateIsolinesDetonatingTimeUpdatedAux = new BackgroundWorker();
                    calculateIsolinesDetonatingTimeUpdatedAux.RunWorkerCompleted += new RunWorkerCompletedEventHandler(calculateIsolinesDetonatingTimeUpdatedAux_RunWorkerCompleted);
                    calculateIsolinesDetonatingTimeUpdatedAux.DoWork += new DoWorkEventHandler(calculateIsolinesDetonatingTimeUpdatedAux_DoWork);
                }
                if (Main.IsAggressivePerformanceEnabled == true)
                {
                    // Only the request time is recorded here. The debounce loop in the auxiliary
                    // worker reads it, so requests made while that worker is busy still push the
                    // recalculation back.
                    lastPrepareIsolinesDetonatingTimeRequest = DateTime.Now;
                    if (!calculateIsolinesDetonatingTimeUpdatedAux.IsBusy)
                    {
                        calculateIsolinesDetonatingTimeUpdatedAux.RunWorkerAsync();
                    }
                    return;
                }
                // Outside aggressive mode a new request is dropped while the auxiliary worker is
                // still waiting. Only one recalculation is ever queued behind a running one.
                if (!calculateIsolinesDetonatingTimeUpdatedAux.IsBusy)
                {
                    // When there are more than 500 timed, non-ghost holes, isoline timing editing
                    // is turned off during the recalculation. The main worker's completion handler
                    // turns it back on.
                    if (Main.GetInstance().getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Count() > 500)
                    {
                        Main.GetInstance().EnableIsolinesDetTimingEdition(false);
                    }
                    // The old levels are removed before waiting, so the view shows no firing-time
                    // isolines until CalculateAll refills the list.
                    Main.GetInstance().getTerrain().Isolines.Clear();
                    calculateIsolinesDetonatingTimeUpdatedAux.RunWorkerAsync();
                }

            }
            catch
            {

            }
            
        }

        /// <summary>
        /// Runs off the UI thread and only waits. Its completion handler decides whether to start
        /// the calculation or to wait again.
        /// </summary>
        private static void calculateIsolinesDetonatingTimeUpdatedAux_DoWork(object sender, DoWorkEventArgs e)
        {
            if (Main.GetInstance() != null && Main.GetInstance().IsAggressivePerformanceEnabled == true)
            {
                // In aggressive mode this is a debounce. The wait lasts until the main worker is
                // idle and no request has come in for 400 ms, and each new request resets the
                // clock by updating lastPrepareIsolinesDetonatingTimeRequest.
                while (calculateIsolinesDetonatingTimeUpdated.IsBusy == true || (DateTime.Now - lastPrepareIsolinesDetonatingTimeRequest).TotalMilliseconds < AggressivePrepareIsolinesDelayMs)
                {
                    // Polling every 5 ms keeps the debounce responsive. Example: requests at 0 ms
                    // and 300 ms end the wait no earlier than 700 ms.
                    System.Threading.Thread.Sleep(5);
                }
            }
            else
            {
                // Outside aggressive mode the wait has no sleep and no timeout. It ends when the
                // main worker reports that it is idle.
                while (calculateIsolinesDetonatingTimeUpdated.IsBusy == true)
                {
                }
            }
        }

        private static void calculateIsolinesDetonatingTimeUpdatedAux_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A request may arrive between the end of the wait loop and this handler. If that
            // happens the wait restarts instead of starting a calculation, so a burst of edits
            // leads to a single recalculation.
            if (Main.GetInstance() != null && Main.GetInstance().IsAggressivePerformanceEnabled == true && (DateTime.Now - lastPrepareIsolinesDetonatingTimeRequest).TotalMilliseconds < AggressivePrepareIsolinesDelayMs)
            {
                calculateIsolinesDetonatingTimeUpdatedAux.RunWorkerAsync();
                return;
            }
            // The 500-hole test is repeated here because in aggressive mode the request path
            // skipped it.
            if (Main.GetInstance().getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Count() > 500)
            {
                Main.GetInstance().EnableIsolinesDetTimingEdition(false);
            }
            Main.GetInstance().getTerrain().Isolines.Clear();
            // This is the only place the main calculation worker is started. The waiting stage has
            // made sure it is idle.
            calculateIsolinesDetonatingTimeUpdated.RunWorkerAsync();
        }

        /// <summary>
        /// Recomputes every firing-time isoline. Timing is refreshed first, then the time range and
        /// interval are set, and then IsolineAuxClass.CalculateAll builds the levels. When there is
        /// nothing to contour, only the colour map is recalculated. Exceptions are swallowed, but
        /// the completion handler still re-enables the view.
        /// </summary>
        private static void calculateIsolinesDetonatingTimeUpdated_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
               
                // Hole times are refreshed before the range is measured, so the minimum and
                // maximum below use the updated values.
                Main.GetInstance().updateHolesDetonatingTimeWithoutCharge();

                

                if (!Main.GetInstance().getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    Main.GetInstance().getTerrain().MapColorsDetonatingTime.Calculate();
                    return;
                }
                // menor and maior are the earliest and latest times among timed non-ghost holes.
                // The Any test above guarantees the sequence is not empty.
                double menor = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Min(x => x.DetonatingTime);
                double maior = Main.GetInstance().getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Max(x => x.DetonatingTime);
                // When every timed hole is below 1 ms there are no isolines to draw. Only the
                // colour map is recalculated.
                if (menor < 1 && maior < 1)
                {
                    Main.GetInstance().getTerrain().MapColorsDetonatingTime.Calculate();
                    return;
                }
                // High-performance mode allows at most 50 levels instead of 300. Example: a 6000
                // ms spread with interval 5 becomes interval round(6000 / 50) = 120.
                double range = Main.GetInstance().HighPerformance ? 50 : 300;
                double interval = Main.GetInstance().IsolineInterval;
               

          
               
                    // This caps the number of isolines. With maior - menor = 6000 ms, interval 5
                    // and range 300, the result is 1200 > 300, so the interval becomes round(6000
                    // / 300) = 20. The value is clamped to at least 1.
                    if (((maior - menor) / interval) > range)
                    {
                        interval = Math.Round((double)((maior - menor) / range), 0);
                        if (interval < 1)
                        {
                            interval = 1;
                        }
                        // The widened interval is also written back through Main, so later runs
                        // start from it unless the user changes it.
                        Main.GetInstance().UpdateIsolineIntervalPrivate(interval);
                    }
                

                // The interval finally used is stored for the completion handler, which shows it
                // in the interval box.
                Main.GetInstance().AuxiliarIntervalIsoline = interval;
                Main.GetInstance().IsolineAuxClass.CalculateAll();
            }
            catch (Exception ex)
            {


            }
        }

        /// <summary>
        /// Runs after every recalculation. It re-enables the view and timing editing and shows the
        /// interval that was finally used.
        /// </summary>
        private static void calculateIsolinesDetonatingTimeUpdated_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.GetInstance().getXNA().Enabled = true;
            if (Main.GetInstance().getXNA().InvokeRequired == true)
            {
                Main.GetInstance().getXNA().Invoke(new Action(() => { Main.GetInstance().getXNA().Focus(); }));
            }
            else
            {
                Main.GetInstance().getXNA().Focus();
            }
            Main.GetInstance().EnableIsolinesDetTimingEdition(true);
            Main.GetInstance().setTextBoxItemIsolineInterval(Main.GetInstance().AuxiliarIntervalIsoline);
        }

        /// <summary>
        /// Cancels any earlier terrain run, clears the old lines and starts a new worker at the
        /// given interval.
        /// </summary>
        public void prepareIsolinesTerrain(Main Main, double interval)
        {
            try
            {



                Main.getConfiguration().LastIsolinesTerrainInterval = interval;
                this.Main = Main;
                this.intervalTerrain = interval;
                if (Main.IsolineGenericToTerrain.BackgroundWorkerCalculateIsolinesTerrain != null)
                {
                    // CancelAsync only sets a flag. The old worker stops at its next per-level
                    // check, so at most one more level can be added after the list is cleared.
                    Main.IsolineGenericToTerrain.BackgroundWorkerCalculateIsolinesTerrain.CancelAsync();
                }
                Main.getTerrain().IsolinesTerrain.Clear();

                this.BackgroundWorkerCalculateIsolinesTerrain = new BackgroundWorker();
                // Cancellation support is required here, because without it CancelAsync on this
                // worker would throw.
                this.BackgroundWorkerCalculateIsolinesTerrain.WorkerSupportsCancellation = true;
                this.BackgroundWorkerCalculateIsolinesTerrain.DoWork += new DoWorkEventHandler(backgroundWorkerCalculateIsolinesTerrain_DoWork);
                this.BackgroundWorkerCalculateIsolinesTerrain.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerCalculateIsolinesTerrain_RunWorkerCompleted);
                this.BackgroundWorkerCalculateIsolinesTerrain.RunWorkerAsync();


            }
            catch
            {

            }
        }



        /// <summary>
        /// Adds one terrain Isolines per level, from the lowest vertex elevation up to the highest.
        /// Example: Z from 100 to 112 with interval 5 gives levels 100, 105 and 110. An empty
        /// vertex list makes Min throw, and the catch ends the run.
        /// </summary>
        private void backgroundWorkerCalculateIsolinesTerrain_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // Levels run from the lowest to the highest vertex elevation in steps of
                // intervalTerrain. A zero or negative interval never ends the loop unless the
                // worker is cancelled.
                double start = this.Main.getTriangulation().getVertexs().Min(x => x.getPosition().Z);
                double end = this.Main.getTriangulation().getVertexs().Max(x => x.getPosition().Z);
                double current = start;
                while (start <= end)
                {
                    if (((BackgroundWorker)sender).CancellationPending == true)
                    {
                        return;
                    }
                    // The new line is added to the list before its geometry exists, so the list
                    // can briefly hold a line whose buffer is still unset.
                    this.Main.getTerrain().IsolinesTerrain.Add(new Isolines());
                    // start, end and current are passed as valor, maxValor and minValor. Terrain
                    // lines use a fixed grey, not the min/max colour ramp.
                    this.Main.getTerrain().IsolinesTerrain.Last().updateValuesIsolinesTerrain(start, end, current, this.Main.getXNA().getDevice(), this.Main);
                    start = start + intervalTerrain;
                }


            }
            catch
            {

            }
        }

        private void backgroundWorkerCalculateIsolinesTerrain_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Relays out labels for every isoline on one worker. The call returns at once when there
        /// are no isolines.
        /// </summary>
        public void updateAllIsolines(Main Main)
        {
            try
            {

                if (Main.getTerrain().Isolines.Count == 0)
                {
                    return;
                }
                this.Main = Main;
                if (this.backgroundWorkerUpdateText == null)
                {
                    this.backgroundWorkerUpdateText = new BackgroundWorker();
                    this.backgroundWorkerUpdateText.DoWork += new DoWorkEventHandler(backgroundWorkerUpdateText_DoWork);
                    this.backgroundWorkerUpdateText.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerUpdateText_RunWorkerCompleted);
                    this.backgroundWorkerUpdateText.WorkerSupportsCancellation = true;
                }
                else
                {
                    // A request made while labels are being laid out is dropped, not queued.
                    if (this.backgroundWorkerUpdateText.IsBusy)
                    {
                        return;
                    }
                }

                this.backgroundWorkerUpdateText.RunWorkerAsync();

            }
            catch
            {

            }
        }

        private void backgroundWorkerUpdateText_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The completed layout is published in one assignment, so drawing never sees a list
            // that is only partly filled.
            this.textAndAngle = this.tempTextAndAngle;

        }

        /// <summary>
        /// Runs the layout of every firing-time isoline one after another. Each call sees the
        /// rectangles that earlier ones published, so levels later in the list yield to earlier
        /// ones.
        /// </summary>
        private void backgroundWorkerUpdateText_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                for (int i = 0; i < this.Main.getTerrain().Isolines.Count; i++)
                {
                    // Each isoline publishes its own labels when its call ends; the completion
                    // handler then publishes this instance's list again.
                    this.Main.getTerrain().Isolines[i].calculatePointsText();
                }
            }
            catch
            {

            }


        }



        

  

        /// <summary>
        /// One placed label. text is the formatted level, rectangle is its reserved screen square,
        /// cor is its colour, and position and positionAngle are the world ends of the segment,
        /// used to redraw and orient the text.
        /// </summary>
        public struct isolineTextAndAngle
        {

            public string text { get; set; }

            public Rectangle rectangle { get; set; }

            public Color cor { get; set; }

            public Vector3 position { get; set; }

            public Vector3 positionAngle { get; set; }
        }



        public void prepareIsolinesRelief(Main Main)
        {
            try
            {

              
               

            }
            catch
            {

            }
        }


        /// <summary>
        /// Builds both relief buffers on the handler's thread from the vertex lists the relief
        /// DoWork produced. An empty list gives a null buffer.
        /// </summary>
        private void backgroundWorkerCalculateRelief_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.vertexPositionColorNormalRelief.Count > 0)
                {
                    VertexBuffer vertexBuffer = new VertexBuffer(this.device, XNAControl.VertexPositionColorNormal.VertexDeclaration, this.vertexPositionColorNormalRelief.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(this.vertexPositionColorNormalRelief.ToArray());
                    this.VertexBufferRelief = vertexBuffer;
                }
                else
                {
                    this.VertexBufferRelief = null;
                }

                if (this.vertexPositionColorNormalReliefIsoline.Count > 0)
                {
                    VertexBuffer vertexBuffer = new VertexBuffer(this.device, XNAControl.VertexPositionColorNormal.VertexDeclaration, this.vertexPositionColorNormalReliefIsoline.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData(this.vertexPositionColorNormalReliefIsoline.ToArray());
                    this.VertexBufferReliefIsoline = vertexBuffer;
                }
                else
                {
                    this.VertexBufferReliefIsoline = null;
                }

            }
            catch (Exception ex)
            {


            }
        }

        /// <summary>
        /// Computes the relief contours from two colour maps: the plain firing-time map and the
        /// by-isoline map. Each map supplies points, triangle indices and a velocity value per
        /// point.
        /// </summary>
        private void backgroundWorkerCalculateRelief_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.updateValuesIsolinesRelief(this.Main.getXNA().getDevice(), this.Main, this.Main.getTerrain().MapColorsDetonatingTime.Points, this.Main.getTerrain().MapColorsDetonatingTime.IndexFinal, this.Main.getTerrain().MapColorsDetonatingTime.Velocity);
                this.updateValuesIsolinesReliefIsoline(this.Main.getXNA().getDevice(), this.Main, this.Main.getTerrain().MapColorsDetonatingTimeByIsoline.Points, this.Main.getTerrain().MapColorsDetonatingTimeByIsoline.IndexFinal, this.Main.getTerrain().MapColorsDetonatingTimeByIsoline.Velocity);
            }
            catch (Exception ex)
            {


            }
        }






        /// <summary>
        /// Builds relief contour lines at fixed levels, reading a value per vertex from relief and
        /// triangles from indexRelief in groups of three.
        /// </summary>
        public void updateValuesIsolinesRelief(GraphicsDevice device, Main Main, List<Vector3> pointsRelief, List<int> indexRelief, List<double> relief)
        {
            try
            {



                // Thirteen fixed levels. Their positions in this list, 0 to 12, pick the colour in
                // getColor.
                List<double> reliefs = new List<double>();

                reliefs.Add(2.5);
                reliefs.Add(5);
                reliefs.Add(7.5);
                reliefs.Add(10);
                reliefs.Add(15);
                reliefs.Add(20);
                reliefs.Add(25);
                reliefs.Add(30);
                reliefs.Add(35);
                reliefs.Add(40);
                reliefs.Add(45);
                reliefs.Add(50);
                reliefs.Add(60);



                this.vertexPositionColorNormalRelief = new List<VertexPositionColorNormal>();

                for (int k = 0; k < reliefs.Count; k++)
                {
                    double valorTemp = reliefs[k];

                    // Each level starts a fresh point list. The list's vertices are appended to
                    // the shared relief list at the end of that level.
                    this.reliefOrderedPoints = new List<Vector3>();
                    for (int i = 0; i < indexRelief.Count; i += 3)
                    {

                        double temp0 = relief[indexRelief[i]];
                        double temp1 = relief[indexRelief[i + 1]];
                        double tempK = relief[indexRelief[i + 2]];

                        // A triangle is processed when some edge spans the relief level, within a
                        // 0.001 tolerance.
                        if (Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - temp1) - Math.Abs(temp0 - temp1)) < 0.001
                            || Math.Abs(Math.Abs(valorTemp - tempK) + Math.Abs(valorTemp - temp1) - Math.Abs(tempK - temp1)) < 0.001
                            || Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - tempK) - Math.Abs(temp0 - tempK)) < 0.001)
                        {
                            List<Vector3> triangle = new List<Vector3>();

                            // Each edge is interpolated only when its own spanning test passes.
                            // Example: temp0 = 4, temp1 = 6 and level 5 give the midpoint of the
                            // first two corners.
                            if (Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - temp1) - Math.Abs(temp0 - temp1)) < 0.001)
                            {
                                Vector3 vetor = pointsRelief[indexRelief[i]] + (pointsRelief[indexRelief[i + 1]] - pointsRelief[indexRelief[i]]) * (float)((valorTemp - temp0) / (temp1 - temp0));
                                triangle.Add(vetor);
                            }
                            if (Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - tempK) - Math.Abs(temp0 - tempK)) < 0.001)
                            {
                                Vector3 vetor = pointsRelief[indexRelief[i]] + (pointsRelief[indexRelief[i + 2]] - pointsRelief[indexRelief[i]]) * (float)((valorTemp - temp0) / (tempK - temp0));
                                triangle.Add(vetor);
                            }
                            if (Math.Abs(Math.Abs(valorTemp - temp1) + Math.Abs(valorTemp - tempK) - Math.Abs(temp1 - tempK)) < 0.001)
                            {
                                Vector3 vetor = pointsRelief[indexRelief[i + 1]] + (pointsRelief[indexRelief[i + 2]] - pointsRelief[indexRelief[i + 1]]) * (float)((valorTemp - temp1) / (tempK - temp1));
                                triangle.Add(vetor);
                            }






                            // usedPoints keeps the two-point crossing from being added when a flat
                            // edge on the level has already produced a segment.
                            bool usedPoints = false;

                            Vector3 direction = Vector3.Cross(pointsRelief[indexRelief[i + 2]] - pointsRelief[indexRelief[i]], pointsRelief[indexRelief[i + 1]] - pointsRelief[indexRelief[i]]);
                            direction.Normalize();

                            // A degenerate triangle gives a NaN normal and is skipped.
                            if (!float.IsNaN(direction.X))
                            {




                                if (temp1 == temp0 && temp1 == valorTemp && tempK != valorTemp && Math.Abs(temp1 - temp0) > 0.001f)
                                {
                                    usedPoints = true;
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] - 0.05f * direction);
                                }
                                if (tempK == temp0 && temp0 == valorTemp && temp1 != valorTemp && Math.Abs(tempK - temp0) > 0.001f)
                                {
                                    usedPoints = true;
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] - 0.05f * direction);
                                }
                                if (temp1 == tempK && tempK == valorTemp && temp0 != valorTemp && Math.Abs(temp1 - tempK) > 0.001f)
                                {
                                    usedPoints = true;
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] - 0.05f * direction);
                                }



                                // Equal points from a corner on the level collapse here, so a
                                // single corner contact is not drawn as a segment.
                                triangle = triangle.Distinct().ToList();
                                if (triangle.Count == 2 && !usedPoints && Vector3.Distance(triangle[0], triangle[1]) > 0.001f)
                                {
                                    this.reliefOrderedPoints.Add(triangle[0] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(triangle[1] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(triangle[0] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(triangle[1] - 0.05f * direction);
                                }
                            }

                        }
                    }


                    // All levels append to one list. The colour of each vertex, not its place in
                    // the list, tells the levels apart in the combined buffer.
                    if (this.reliefOrderedPoints.Count > 0)
                    {
                        for (int i = 0; i < this.reliefOrderedPoints.Count; i++)
                        {
                            VertexPositionColorNormal vertexPositionColorNormal = new VertexPositionColorNormal();
                            vertexPositionColorNormal.Position = this.reliefOrderedPoints[i];
                            // Each relief level k uses its own colour. getColor covers indices 0
                            // to 12, which matches the 13 levels listed above, and anything else
                            // is black.
                            vertexPositionColorNormal.Color = getColor(k);
                            vertexPositionColorNormal.Normal = Vector3.UnitZ;
                            this.vertexPositionColorNormalRelief.Add(vertexPositionColorNormal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {


            }
        }


        /// <summary>
        /// The same contour computation as updateValuesIsolinesRelief, applied to the by-isoline
        /// colour map, with results in vertexPositionColorNormalReliefIsoline. It uses the same
        /// thirteen levels and colours.
        /// </summary>
        public void updateValuesIsolinesReliefIsoline(GraphicsDevice device, Main Main, List<Vector3> pointsRelief, List<int> indexRelief, List<double> relief)
        {
            try
            {





                List<double> reliefs = new List<double>();

                reliefs.Add(2.5);
                reliefs.Add(5);
                reliefs.Add(7.5);
                reliefs.Add(10);
                reliefs.Add(15);
                reliefs.Add(20);
                reliefs.Add(25);
                reliefs.Add(30);
                reliefs.Add(35);
                reliefs.Add(40);
                reliefs.Add(45);
                reliefs.Add(50);
                reliefs.Add(60);

                this.vertexPositionColorNormalReliefIsoline = new List<VertexPositionColorNormal>();

                for (int k = 0; k < reliefs.Count; k++)
                {
                    double valorTemp = reliefs[k];

                    // This reuses the reliefOrderedPoints field that the other relief method also
                    // fills, so the two are called one after the other in the relief DoWork.
                    this.reliefOrderedPoints = new List<Vector3>();
                    for (int i = 0; i < indexRelief.Count; i += 3)
                    {

                        double temp0 = relief[indexRelief[i]];
                        double temp1 = relief[indexRelief[i + 1]];
                        double tempK = relief[indexRelief[i + 2]];

                        if (Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - temp1) - Math.Abs(temp0 - temp1)) < 0.001
                            || Math.Abs(Math.Abs(valorTemp - tempK) + Math.Abs(valorTemp - temp1) - Math.Abs(tempK - temp1)) < 0.001
                            || Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - tempK) - Math.Abs(temp0 - tempK)) < 0.001)
                        {
                            List<Vector3> triangle = new List<Vector3>();

                            if (Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - temp1) - Math.Abs(temp0 - temp1)) < 0.001)
                            {
                                Vector3 vetor = pointsRelief[indexRelief[i]] + (pointsRelief[indexRelief[i + 1]] - pointsRelief[indexRelief[i]]) * (float)((valorTemp - temp0) / (temp1 - temp0));
                                triangle.Add(vetor);
                            }
                            if (Math.Abs(Math.Abs(valorTemp - temp0) + Math.Abs(valorTemp - tempK) - Math.Abs(temp0 - tempK)) < 0.001)
                            {
                                Vector3 vetor = pointsRelief[indexRelief[i]] + (pointsRelief[indexRelief[i + 2]] - pointsRelief[indexRelief[i]]) * (float)((valorTemp - temp0) / (tempK - temp0));
                                triangle.Add(vetor);
                            }
                            if (Math.Abs(Math.Abs(valorTemp - temp1) + Math.Abs(valorTemp - tempK) - Math.Abs(temp1 - tempK)) < 0.001)
                            {
                                Vector3 vetor = pointsRelief[indexRelief[i + 1]] + (pointsRelief[indexRelief[i + 2]] - pointsRelief[indexRelief[i + 1]]) * (float)((valorTemp - temp1) / (tempK - temp1));
                                triangle.Add(vetor);
                            }






                            bool usedPoints = false;

                            Vector3 direction = Vector3.Cross(pointsRelief[indexRelief[i + 2]] - pointsRelief[indexRelief[i]], pointsRelief[indexRelief[i + 1]] - pointsRelief[indexRelief[i]]);
                            direction.Normalize();

                            if (!float.IsNaN(direction.X))
                            {




                                if (temp1 == temp0 && temp1 == valorTemp && tempK != valorTemp && Math.Abs(temp1 - temp0) > 0.001f)
                                {
                                    usedPoints = true;
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] - 0.05f * direction);
                                }
                                if (tempK == temp0 && temp0 == valorTemp && temp1 != valorTemp && Math.Abs(tempK - temp0) > 0.001f)
                                {
                                    usedPoints = true;
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i]] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] - 0.05f * direction);
                                }
                                if (temp1 == tempK && tempK == valorTemp && temp0 != valorTemp && Math.Abs(temp1 - tempK) > 0.001f)
                                {
                                    usedPoints = true;
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 1]] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(pointsRelief[indexRelief[i + 2]] - 0.05f * direction);
                                }



                                triangle = triangle.Distinct().ToList();
                                if (triangle.Count == 2 && !usedPoints && Vector3.Distance(triangle[0], triangle[1]) > 0.001f)
                                {
                                    this.reliefOrderedPoints.Add(triangle[0] + 0.05f * direction);
                                    this.reliefOrderedPoints.Add(triangle[1] + 0.05f * direction);

                                    this.reliefOrderedPoints.Add(triangle[0] - 0.05f * direction);
                                    this.reliefOrderedPoints.Add(triangle[1] - 0.05f * direction);
                                }
                            }

                        }
                    }


                    // The vertices go into the by-isoline list, which becomes
                    // VertexBufferReliefIsoline in the completion handler.
                    if (this.reliefOrderedPoints.Count > 0)
                    {
                        for (int i = 0; i < this.reliefOrderedPoints.Count; i++)
                        {
                            VertexPositionColorNormal vertexPositionColorNormal = new VertexPositionColorNormal();
                            vertexPositionColorNormal.Position = this.reliefOrderedPoints[i];
                            vertexPositionColorNormal.Color = getColor(k);
                            vertexPositionColorNormal.Normal = Vector3.UnitZ;
                            this.vertexPositionColorNormalReliefIsoline.Add(vertexPositionColorNormal);
                        }
                    }
                }
            }
            catch (Exception ex)
            {


            }
        }


        /// <summary>
        /// This maps a relief level index to a fixed colour ramp. Indices outside 0 to 12 return
        /// black.
        /// </summary>
        public Color getColor(int valor)
        {
            // Example: level index 4, relief 15, gives (13, 0, 255). The ramp runs from pinkish
            // red through blue and green to orange as the level rises.
            switch (valor)
            {
                case 0:
                    return new Color(255, 0, 90);

                case 1:
                    return new Color(255, 0, 180);

                case 2:
                    return new Color(245, 0, 255);

                case 3:
                    return new Color(125, 0, 255);

                case 4:
                    return new Color(13, 0, 255);

                case 5:
                    return new Color(0, 96, 255);

                case 6:
                    return new Color(0, 186, 255);

                case 7:
                    return new Color(0, 255, 186);

                case 8:
                    return new Color(0, 255, 84);

                case 9:
                    return new Color(36, 255, 0);

                case 10:
                    return new Color(138, 255, 0);

                case 11:
                    return new Color(228, 255, 0);

                case 12:
                    return new Color(255, 156, 0);

                

                default:
                    return Color.Black;

            }
        }






        /// <summary>
        /// A hole flattened to Z = 0 together with its firing time. The index in the list matches
        /// the index in S.
        /// </summary>
        private struct spotVertexAndTime
        {
            public Vector3 position;
            public double time;
        }

        /// <summary>
        /// A set of points paired with a level value. fillCandidates reads the points in pairs, and
        /// getNearByTime compares the level value against a time.
        /// </summary>
        private struct ListVectorAndValue
        {
            public List<Vector3> values { get; set; }

            public double interval { get; set; }
        }
        /// <summary>
        /// One flattened triangle: corners, corner times, edge vectors u = v2 - v1 and v = v3 - v1,
        /// and the centroid used to find the nearest triangle to a sample point.
        /// </summary>
        private struct trianglesAndVertexAndVectors
        {
            public Vector3 v1;
            public Vector3 v2;
            public Vector3 v3;

            public double t1;
            public double t2;
            public double t3;

            public Vector3 u;
            public Vector3 v;

            public Vector3 center;
        }

        /// <summary>
        /// Pairs a computed arrow point with a flag. v3 has meaning only when result is true.
        /// </summary>
        private struct IsolineArrowResult
        {
            public Vector3 v3 { get; set; }

            public bool result { get; set; }
        }

        private void backgroundWorkerArrows_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The pending flag is cleared before restarting, so any number of requests made during
            // one run lead to a single rerun.
            if (this.Main != null && this.Main.IsAggressivePerformanceEnabled == true && this.aggressiveArrowUpdatePending == true && !this.backgroundWorkerArrows.IsBusy)
            {
                this.aggressiveArrowUpdatePending = false;
                this.backgroundWorkerArrows.RunWorkerAsync();
            }
        }



        /// <summary>
        /// Each pair of segment points is split into five consecutive sub-segments at 0, 0.2, 0.4,
        /// 0.6, 0.8 and 1, so ten points are written per input pair.
        /// </summary>
        private List<ListVectorAndValue> fillCandidates(List<ListVectorAndValue> candidates)
        {
            // Example: the segment (0,0,0)–(10,0,0) becomes the pairs 0–2, 2–4, 4–6, 6–8 and 8–10
            // along X.
            for (int w = 0; w < candidates.Count; w++)
            {
                List<Vector3> points = new List<Vector3>();
                for (int i = 0; i < candidates[w].values.Count; i += 2)
                {
                    Vector3 direction = candidates[w].values[i + 1] - candidates[w].values[i];


                    points.Add(candidates[w].values[i] + direction * 0);
                    points.Add(candidates[w].values[i] + direction * 0.2f);

                    points.Add(candidates[w].values[i] + direction * 0.2f);
                    points.Add(candidates[w].values[i] + direction * 0.4f);

                    points.Add(candidates[w].values[i] + direction * 0.4f);
                    points.Add(candidates[w].values[i] + direction * 0.6f);

                    points.Add(candidates[w].values[i] + direction * 0.6f);
                    points.Add(candidates[w].values[i] + direction * 0.8f);

                    points.Add(candidates[w].values[i] + direction * 0.8f);
                    points.Add(candidates[w].values[i] + direction * 1);




                }
                // The element is replaced as a whole because the list holds structs: the indexer
                // returns a copy, so setting values on it would not change the stored item.
                candidates[w] = new ListVectorAndValue() { interval = candidates[w].interval, values = points };
            }
            return candidates;
        }




        /// <summary>
        /// Gives a point showing the firing direction of a hole, based on two other timed holes.
        /// result is false when fewer than two other holes exist, or when neither two earlier nor
        /// two later holes exist.
        /// </summary>
        private IsolineArrowResult getArrowPosition(Borehole hole, List<Borehole> allHoles)
        {

           

            // The hole itself is excluded by reference so that it never becomes its own neighbour.
            allHoles = allHoles.Where(x => !ReferenceEquals(x, hole)).ToList();

            if (allHoles.Count < 2)
            {
                return new IsolineArrowResult() { result = false };
            }



            // Holes with earlier times are preferred. The arrow is only derived from later holes
            // when fewer than two earlier ones exist.
            if (allHoles.Where(x => x.DetonatingTime < hole.DetonatingTime).Count() >= 2)
            {
                // Take(2) keeps the first two matching holes in list order. The computed distance
                // does not sort them.
                List<Borehole> twoAfterSpots = allHoles.Select(x => new { x, distance = Vector2.Distance(new Vector2((float)x.Position.X, (float)x.Position.Y), new Vector2((float)hole.Position.X, (float)hole.Position.Y)) }).Where(x => x.x.DetonatingTime < hole.DetonatingTime).Take(2).Select(x => x.x).ToList();
                // For earlier neighbours, vt is the earlier of their two times, so both rays are
                // stretched or kept to reach that time.
                double vt = twoAfterSpots.Min(x => x.DetonatingTime);
                Vector3 a2 = twoAfterSpots[0].Position;
                Vector3 b2 = twoAfterSpots[1].Position;

                Vector3 v1 = a2 - hole.Position;
                Vector3 v2 = b2 - hole.Position;

                // Each neighbour is moved along its ray from the hole to where time equals vt, the
                // smaller of the two neighbour times. Example: a hole at t = 100 with neighbours
                // at 80 and 60 gives vt = 60. The first neighbour is scaled by (60 - 100) / (80 -
                // 100) = 2, the second by 1. v3 is then the hole's projection onto that same-time
                // line.
                a2 = hole.Position + v1 * (float)((vt - hole.DetonatingTime) / (twoAfterSpots[0].DetonatingTime - hole.DetonatingTime));
                b2 = hole.Position + v2 * (float)((vt - hole.DetonatingTime) / (twoAfterSpots[1].DetonatingTime - hole.DetonatingTime));
                Vector3 v3 = Mathes.projectionPointInLine(hole.Position, a2, b2);
                return new IsolineArrowResult() { result = true, v3 = v3 };
            }
            if (allHoles.Where(x => x.DetonatingTime > hole.DetonatingTime).Count() >= 2)
            {
                // Later neighbours are used only when fewer than two earlier holes exist. They are
                // picked in list order, like the earlier branch.
                List<Borehole> twoAfterSpots = allHoles.Select(x => new { x, distance = Vector2.Distance(new Vector2((float)x.Position.X, (float)x.Position.Y), new Vector2((float)hole.Position.X, (float)hole.Position.Y)) }).Where(x => x.x.DetonatingTime > hole.DetonatingTime).Take(2).Select(x => x.x).ToList();

                // vt is the sooner of the two later times. Example: a hole at 100 with neighbours
                // at 120 and 150 gives vt = 120, with scale 1 for the first ray and 20 / 50 = 0.4
                // for the second.
                double vt = twoAfterSpots.Min(x => x.DetonatingTime);


                Vector3 a1 = twoAfterSpots[0].Position;
                Vector3 b1 = twoAfterSpots[1].Position;

                Vector3 v1 = a1 - hole.Position;
                Vector3 v2 = b1 - hole.Position;

                a1 = hole.Position + v1 * (float)((vt - hole.DetonatingTime) / (twoAfterSpots[0].DetonatingTime - hole.DetonatingTime));
                b1 = hole.Position + v2 * (float)((vt - hole.DetonatingTime) / (twoAfterSpots[1].DetonatingTime - hole.DetonatingTime));
                Vector3 v3 = Mathes.projectionPointInLine(hole.Position, a1, b1);

                // For later neighbours the vector to the projection is mirrored through the hole.
                // The arrow therefore points away from the later times.
                v1 = v3 - hole.Position;
                v1 *= -1;

                v3 = hole.Position + v1;
                return new IsolineArrowResult() { result = true, v3 = v3 };
            }

            return new IsolineArrowResult() { result = false };
        }


        /// <summary>
        /// Returns the candidate whose value is the largest one below time, among candidates with
        /// at least two points. Example: time 50 with values 20, 40 and 60 returns 40. When nothing
        /// qualifies, interval is -1 and values is null.
        /// </summary>
        private ListVectorAndValue getNearByTime(double time, List<ListVectorAndValue> isoCandidates)
        {
            if (isoCandidates.Any(x => x.values.Count > 1))
            {
                List<ListVectorAndValue> isoCandidates1 = isoCandidates.Where(x => x.values.Count > 1).ToList();


                // Only candidates with a value strictly below the given time count. If none exist,
                // interval = -1 signals no result.
                if (!isoCandidates1.Any(x => x.interval < time))
                {
                    return new ListVectorAndValue() { interval = -1 };
                }

                return isoCandidates1.Where(x => x.interval < time).Select(x => new { x, distance = Math.Abs(time - x.interval) }).OrderBy(x => x.distance).First().x;
            }
            return new ListVectorAndValue() { interval = -1 };
        }

        /// <summary>
        /// Returns center plus a unit XY vector between the directions to v1 and v2.
        /// angleBetweenVectors is compared with 180, so its result is read in degrees.
        /// </summary>
        private Vector3 getDirectionIsoline(Vector3 center, Vector3 v1, Vector3 v2)
        {
            Vector3 I = v1 - center;
            Vector3 J = v2 - center;
            I = new Vector3(I.X, I.Y, 0);
            J = new Vector3(J.X, J.Y, 0);

            I.Normalize();

            J.Normalize();

            if (Math.Abs(Mathes.angleBetweenVectors(I, J) - 180) < 0.1)
            {
                Vector3 v = new Vector3(I.X, I.Y, 0);
                v = Mathes.RotationXYbyAnyDegrees(v, Vector3.Zero, 90);
                v.Normalize();
                return center + v;
            }

            double am = Mathes.angleBetweenVectors(I, J) / 2;
            I = Mathes.RotationXYbyAnyDegrees(I, Vector3.Zero, -(float)am);
            return center + I;

        }

        /// <summary>
        /// Computes a firing-direction arrow for each timed hole from the gradient of interpolated
        /// firing time over a flattened triangulation of the holes.
        /// </summary>
        private void backgroundWorkerArrows_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                

                // S takes every hole with a time of 0 or more, ghosts included, and its order
                // fixes the index used by vertexDefinitions below.
                List<Borehole> S = this.Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0).ToList();
                // With fewer than two timed holes, the run returns before resetting the arrows, so
                // earlier directions stay on the holes.
                if (S.Count < 2)
                {
                    return;
                }



                // Each arrow is reset to zero length first. Holes are left that way if a later
                // step throws.
                S.ForEach(x => { x.IsolineDirection = x.Position; });



                // The first triangulation uses the full 3D hole positions. It is filtered and
                // processed the same way as the flattened one further down.
                MyTriangulationStructure.ListVector3AndIndex triangulation = TriangulationOperations.getTriangulation(S.Select(x => x.Position).ToList());

                // rep collects index-list positions of dropped triangles in rising order, three
                // per triangle.
                List<int> rep = new List<int>();
                for (int i = 0; i < triangulation.indices.Count; i += 3)
                {
                    Vector3 a = triangulation.vertices[triangulation.indices[i]];
                    Vector3 b = triangulation.vertices[triangulation.indices[i + 1]];
                    Vector3 c = triangulation.vertices[triangulation.indices[i + 2]];

                    Vector3 t1 = b - a;
                    Vector3 t2 = c - a;
                    t1 = new Vector3(t1.X, t1.Y, 0);
                    t2 = new Vector3(t2.X, t2.Y, 0);
                    if (t1.Length() < 0.0001 || t2.Length() < 0.0001)
                    {
                        rep.Add(i);
                        rep.Add(i + 1);
                        rep.Add(i + 2);
                        continue;
                    }
                    // Example: a right-angled corner at 90° is dropped, and a 45° corner is kept.
                    // The test looks only at the corner of the first vertex.
                    double angle = Mathes.angleBetweenVectors(t1, t2);


                    // Triangles whose XY edge angle at the first vertex is at most 5 or at least
                    // 85 degrees are dropped. So are triangles with an edge shorter than 0.0001.
                    if (angle <= 5 || angle >= 85)
                    {
                        rep.Add(i);
                        rep.Add(i + 1);
                        rep.Add(i + 2);
                    }
                }


                // Indices are removed in reverse so the earlier positions recorded in rep stay
                // valid while removing.
                for (int i = rep.Count - 1; i >= 0; i--)
                {
                    triangulation.indices.RemoveAt(rep[i]);
                }



                List<trianglesAndVertexAndVectors> trianglesAndVertexAndVectors = new List<trianglesAndVertexAndVectors>();
                for (int i = 0; i < triangulation.indices.Count; i += 3)
                {
                    Vector3 v1 = triangulation.vertices[triangulation.indices[i]];
                    Vector3 v2 = triangulation.vertices[triangulation.indices[i + 1]];
                    Vector3 v3 = triangulation.vertices[triangulation.indices[i + 2]];
                    v1 = new Vector3(v1.X, v1.Y, 0);
                    v2 = new Vector3(v2.X, v2.Y, 0);
                    v3 = new Vector3(v3.X, v3.Y, 0);

                    double t1;
                    double t2;
                    double t3;

                    // Times are read by index only when the triangulation kept every input vertex.
                    // Otherwise each vertex takes the time of the nearest hole in XY.
                    if (triangulation.originalVertices.Count == triangulation.vertices.Count)
                    {
                        t1 = S[triangulation.indices[i]].DetonatingTime;
                        t2 = S[triangulation.indices[i + 1]].DetonatingTime;
                        t3 = S[triangulation.indices[i + 2]].DetonatingTime;
                    }
                    else
                    {
                        // Each vertex takes the time of the XY-nearest hole. A vertex that matches
                        // a hole exactly gets that hole's time.
                        t1 = S.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(v1.X, v1.Y, 0)) }).OrderBy(x => x.distance).First().x.DetonatingTime;
                        t2 = S.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(v2.X, v2.Y, 0)) }).OrderBy(x => x.distance).First().x.DetonatingTime;
                        t3 = S.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.Position.X, x.Position.Y, 0), new Vector3(v3.X, v3.Y, 0)) }).OrderBy(x => x.distance).First().x.DetonatingTime;
                    }



                    Vector3 vit3 = v2 - v1;
                    Vector3 vk3 = v3 - v1;

                    // The centroid is the lookup key. The gradient step picks the triangle whose
                    // centroid is nearest to a sample point, even if the point lies in another
                    // triangle.
                    Vector3 center = (v1 + v2 + v3) / 3;


                    trianglesAndVertexAndVectors.Add(new trianglesAndVertexAndVectors() { v1 = v1, v2 = v2, v3 = v3, u = vit3, v = vk3, t1 = t1, t2 = t2, t3 = t3, center = center });
                }



                // Built in the same order as S, so index-based time lookup below matches the
                // flattened positions.
                List<spotVertexAndTime> vertexDefinitions = new List<spotVertexAndTime>();

                for (int i = 0; i < S.Count; i++)
                {
                    vertexDefinitions.Add(new spotVertexAndTime() { position = new Vector3(S[i].Position.X, S[i].Position.Y, 0), time = S[i].DetonatingTime });


                }



                // The triangulation is rebuilt on positions flattened to Z = 0. The triangles
                // built above are discarded and replaced by those built below.
                triangulation = TriangulationOperations.getTriangulation(vertexDefinitions.Select(x => x.position).ToList());

                rep = new List<int>();
                for (int i = 0; i < triangulation.indices.Count; i += 3)
                {
                    Vector3 a = triangulation.vertices[triangulation.indices[i]];
                    Vector3 b = triangulation.vertices[triangulation.indices[i + 1]];
                    Vector3 c = triangulation.vertices[triangulation.indices[i + 2]];

                    Vector3 t1 = b - a;
                    Vector3 t2 = c - a;
                    t1 = new Vector3(t1.X, t1.Y, 0);
                    t2 = new Vector3(t2.X, t2.Y, 0);

                    if (t1.Length() < 0.0001 || t2.Length() < 0.0001)
                    {
                        rep.Add(i);
                        rep.Add(i + 1);
                        rep.Add(i + 2);
                        continue;
                    }
                    double angle = Mathes.angleBetweenVectors(t1, t2);


                    if (angle <= 5 || angle >= 85)
                    {
                        rep.Add(i);
                        rep.Add(i + 1);
                        rep.Add(i + 2);
                    }
                }


                for (int i = rep.Count - 1; i >= 0; i--)
                {
                    triangulation.indices.RemoveAt(rep[i]);
                }




                trianglesAndVertexAndVectors = new List<trianglesAndVertexAndVectors>();
                for (int i = 0; i < triangulation.indices.Count; i += 3)
                {
                    Vector3 v1 = triangulation.vertices[triangulation.indices[i]];
                    Vector3 v2 = triangulation.vertices[triangulation.indices[i + 1]];
                    Vector3 v3 = triangulation.vertices[triangulation.indices[i + 2]];
                    v1 = new Vector3(v1.X, v1.Y, 0);
                    v2 = new Vector3(v2.X, v2.Y, 0);
                    v3 = new Vector3(v3.X, v3.Y, 0);

                    double t1;
                    double t2;
                    double t3;

                    if (triangulation.originalVertices.Count == triangulation.vertices.Count)
                    {
                        // When no vertex was added or removed, triangle indices address
                        // vertexDefinitions directly. Otherwise the nearest-position lookup below
                        // is used.
                        t1 = vertexDefinitions[triangulation.indices[i]].time;
                        t2 = vertexDefinitions[triangulation.indices[i + 1]].time;
                        t3 = vertexDefinitions[triangulation.indices[i + 2]].time;
                    }
                    else
                    {
                        t1 = vertexDefinitions.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.position.X, x.position.Y, 0), new Vector3(v1.X, v1.Y, 0)) }).OrderBy(x => x.distance).First().x.time;
                        t2 = vertexDefinitions.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.position.X, x.position.Y, 0), new Vector3(v2.X, v2.Y, 0)) }).OrderBy(x => x.distance).First().x.time;
                        t3 = vertexDefinitions.Select(x => new { x, distance = Vector3.Distance(new Vector3(x.position.X, x.position.Y, 0), new Vector3(v3.X, v3.Y, 0)) }).OrderBy(x => x.distance).First().x.time;
                    }




                    Vector3 vit3 = v2 - v1;
                    Vector3 vk3 = v3 - v1;

                    // Centroids of the flattened triangles that remain after filtering. If none
                    // remain, First throws in the gradient step and the catch ends the run.
                    Vector3 center = (v1 + v2 + v3) / 3;


                    trianglesAndVertexAndVectors.Add(new trianglesAndVertexAndVectors() { v1 = v1, v2 = v2, v3 = v3, u = vit3, v = vk3, t1 = t1, t2 = t2, t3 = t3, center = center });
                }





                // The time gradient is estimated by central differences. Time is sampled 0.1 on
                // each side along X and then along Y, each sample interpolated in the triangle
                // whose centroid is closest, and each difference is divided by 0.2.
                S.ForEach(x =>
                {
                    Vector3 p1 = x.Position + new Vector3((float)0.1, 0, 0);
                    Vector3 p2 = x.Position + new Vector3((float)(-0.1), 0, 0);
                    p1 = new Vector3(p1.X, p1.Y, 0);
                    p2 = new Vector3(p2.X, p2.Y, 0);


                    // Each sample point is interpolated in the triangle with the nearest centroid.
                    // The two samples along an axis may therefore fall in different triangles.
                    var a1 = trianglesAndVertexAndVectors.Select(p => new { p, distance = Vector3.Distance(p.center, p1) }).OrderBy(p => p.distance).First().p;
                    var b1 = trianglesAndVertexAndVectors.Select(p => new { p, distance = Vector3.Distance(p.center, p2) }).OrderBy(p => p.distance).First().p;



                    List<double> mx = Mathes.GetParameterTriangleEquation(a1.u, a1.v, a1.v1, p1);
                    List<double> my2 = Mathes.GetParameterTriangleEquation(b1.u, b1.v, b1.v1, p2);

                    double vit3 = a1.t2 - a1.t1;
                    double vk3 = a1.t3 - a1.t1;
                    // Barycentric interpolation gives t = t1 + (t2 - t1)·s + (t3 - t1)·r, where s
                    // and r are the first and last parameters.
                    double t_1 = a1.t1 + vit3 * mx.First() + vk3 * mx.Last() ;
                    vit3 = b1.t2 - b1.t1;
                    vk3 = b1.t3 - b1.t1;
                    double t_2 = b1.t1 + vit3 * my2.First() + vk3 * my2.Last() ;

                    // Example: an interpolated time of 101 at +0.1 and 99 at -0.1 gives dx = 2 /
                    // 0.2 = 10 ms per unit along X.
                    double dx = ((t_1 - t_2) / 0.2);


                    p1 = x.Position + new Vector3(0, (float)0.1, 0);
                    p2 = x.Position + new Vector3(0, (float)(-0.1), 0);
                    p1 = new Vector3(p1.X, p1.Y, 0);
                    p2 = new Vector3(p2.X, p2.Y, 0);

                    a1 = trianglesAndVertexAndVectors.Select(p => new { p, distance = Vector3.Distance(p.center, p1) }).OrderBy(p => p.distance).First().p;
                    b1 = trianglesAndVertexAndVectors.Select(p => new { p, distance = Vector3.Distance(p.center, p2) }).OrderBy(p => p.distance).First().p;
                    mx = Mathes.GetParameterTriangleEquation(a1.u, a1.v, a1.v1, p1);

                    my2 = Mathes.GetParameterTriangleEquation(b1.u, b1.v, b1.v1, p2);

                    vit3 = a1.t2 - a1.t1;
                    vk3 = a1.t3 - a1.t1;
                    t_1 = a1.t1 + vit3 * mx.First() + vk3 * mx.Last();
                    vit3 = b1.t2 - b1.t1;
                    vk3 = b1.t3 - b1.t1;
                    t_2 = b1.t1 + vit3 * my2.First() + vk3 * my2.Last() ;

                    // dy is the same central difference along Y. Together with dx it forms the
                    // time gradient in the XY plane.
                    double dy = ((t_1 - t_2) / 0.2);
                    Vector3 teste = new Vector3((float)dx, (float)dy, 0);
                    // Only the direction is kept. IsolineDirection is the hole position plus a
                    // unit vector along increasing time.
                    teste.Normalize();

                    x.IsolineDirection = x.Position + teste;
                    // Holes that reach this point get a red arrow. A run that stops early leaves
                    // the remaining holes with the zero-length reset arrow and their old colour.
                    x.IsolineColor = Color.Red;


                });


            }
            catch (Exception ex)
            {


            }
        }

    }


    
    

    
}
