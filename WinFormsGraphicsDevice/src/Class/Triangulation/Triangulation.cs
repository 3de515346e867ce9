/*
 * Holds a terrain mesh as a vertex list plus one or more triangle index lists, and turns it into
 * XNA GPU buffers for drawing. A copyToBuffers overload does the full load. It colors each vertex
 * by height between the configured down and up colors, computes normals, and fills a colored and
 * an all-black vertex buffer plus 32-bit index buffers. It then builds a small cube per vertex for
 * point display and rebuilds the sector grids at several sizes. Color-only refreshes reuse the
 * same vertices and indices, while layer meshes keep parallel lists of points, indices,
 * configurations and buffers matched by position. OptimizeLimits_DoWork has the worker's DoWork
 * signature and snaps sector corners to terrain altitude, checking for cancellation between cells.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Error_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using static WinFormsGraphicsDevice.XNAControl;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;

namespace WinFormsGraphicsDevice.Class.Triangulation
{
    /// <summary>
    /// State is shared between methods only through fields. Vertexs and Index are the source
    /// geometry and every buffer field is derived from them, so after the setters change geometry,
    /// a copy method must run again before the buffers match it.
    /// </summary>
    public class Triangulation
    {
        /// <summary>
        /// Owning application object, used for the graphics device, the height color configuration,
        /// label updates, the bench bottom and altitude lookups. It must be set before any buffer
        /// method runs.
        /// </summary>
        private Main Main;



        //GPU- Vertices/indice arrays
        public VertexBuffer VertexBuffer;//vertexbuffer del terreno normal
        /// <summary>
        /// Colored buffer built by copyToBuffersInitial; the parameterless copyToBuffers sets it to
        /// null once the full buffers replace it.
        /// </summary>
        public VertexBuffer VertexBufferInitial;
        /// <summary>
        /// Rebuilt alongside VertexBuffer from the same vertex list, so its vertex count matches
        /// the index buffers in IndexBuffer.
        /// </summary>
        public VertexBuffer VertexBufferTriangles;//vertexbuffer del terreno en color negro
        /// <summary>
        /// Black counterpart of VertexBufferInitial, built in copyToBuffersInitial; the
        /// copyToBuffers overloads leave it in place instead of nulling it.
        /// </summary>
        public VertexBuffer VertexBufferTrianglesInitial;
        public VertexBuffer VertexBufferPreview;
        /// <summary>
        /// Source terrain vertices. Their positions feed every buffer, the height range used for
        /// coloring, the bench bottom and the sector divisions.
        /// </summary>
        private List<Vertex> Vertexs = new List<Vertex>();
        /// <summary>
        /// Kept only to be handed back by getOriginalPoints; no buffer in this class is built from
        /// it.
        /// </summary>
        private List<Vector3> OriginalPoints = new List<Vector3>();
        /// <summary>
        /// Replaced by the hull result in OptimizeLimits_DoWork and copied into new instances by
        /// getCopy.
        /// </summary>
        private List<Vector3> convexHullTerrain = new List<Vector3>();
        /// <summary>
        /// Each inner list holds vertex indices into Vertexs, three per triangle, and gets its own
        /// GPU index buffer in IndexBuffer at the same position.
        /// </summary>
        private List<List<int>> index = new List<List<int>>();
        /// <summary>
        /// Exposes the field itself; assigning a new list does not rebuild IndexBuffer until a copy
        /// method runs.
        /// </summary>
        public List<List<int>> Index
        {
            get { return index; }
            set { index = value; }
        }
        /// <summary>
        /// Triangle records grouped like Index; the parameterless copyToBuffers rebuilds them, and
        /// every sector grid is computed from them.
        /// </summary>
        private List<List<Triangle>> Triangles = new List<List<Triangle>>();
        /// <summary>
        /// Layer data: pointsLayer, indexLayer, LayerConfiguration, VertexBufferLayer,
        /// VertexBufferLayerTriangles and IndexBufferLayer are matched by position, so entry k of
        /// each belongs to the same layer.
        /// </summary>
        public List<List<Vector3>> pointsLayer = new List<List<Vector3>>();
        public List<List<int>> indexLayer = new List<List<int>>();
        public List<VertexBuffer> VertexBufferLayer = new List<VertexBuffer>();
        public List<VertexBuffer> VertexBufferLayerTriangles = new List<VertexBuffer>();
        /// <summary>
        /// Point cubes are split into chunks; entry k here pairs with entry k of IndexBufferPoints.
        /// </summary>
        public List<VertexBuffer> VertexBufferPoints = new List<VertexBuffer>();
        /// <summary>
        /// One index buffer per Index list, cleared and refilled by the copy and color refresh
        /// methods.
        /// </summary>
        public List<IndexBuffer> IndexBuffer = new List<IndexBuffer>();
        public List<IndexBuffer> IndexBufferInitial = new List<IndexBuffer>();
        public List<IndexBuffer> IndexBufferPoints = new List<IndexBuffer>();
        public List<IndexBuffer> IndexBufferPreview = new List<IndexBuffer>();
        public List<IndexBuffer> IndexBufferLayer = new List<IndexBuffer>();
        /// <summary>
        /// Only rebuilt when the terrain has more than 200000 vertices, so on smaller terrains it
        /// keeps whatever grid it held before.
        /// </summary>
        private List<List<MyTriangulationStructure.divisionTerrain>> sector100 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector100
        {
            get { return sector100; }
            set { sector100 = value; }
        }
        private List<List<MyTriangulationStructure.divisionTerrain>> sector50 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector50
        {
            get { return sector50; }
            set { sector50 = value; }
        }
        private List<List<MyTriangulationStructure.divisionTerrain>> sector20 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector20
        {
            get { return sector20; }
            set { sector20 = value; }
        }
        private List<List<MyTriangulationStructure.divisionTerrain>> sector10 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector10
        {
            get { return sector10; }
            set { sector10 = value; }
        }
        /// <summary>
        /// No method in this class builds this grid; it only changes through the property, and
        /// getCopy copies whatever it holds.
        /// </summary>
        private List<List<MyTriangulationStructure.divisionTerrain>> sector8 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector8
        {
            get { return sector8; }
            set { sector8 = value; }
        }
        private List<List<MyTriangulationStructure.divisionTerrain>> sector5 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector5
        {
            get { return sector5; }
            set { sector5 = value; }
        }
        private List<List<MyTriangulationStructure.divisionTerrain>> sector1 = new List<List<MyTriangulationStructure.divisionTerrain>>();
        public List<List<MyTriangulationStructure.divisionTerrain>> Sector1
        {
            get { return sector1; }
            set { sector1 = value; }
        }//Split per sectors
        private bool isWorking = true;//Si esta trabajando
        public bool IsWorking
        {
            get { return isWorking; }
            set { isWorking = value; }
        }
        /// <summary>
        /// Set true while the point cube buffer lists are cleared and refilled, and set false
        /// afterwards. If an exception interrupts the refill, the catch leaves it true.
        /// </summary>
        private bool dontShowPoints = false;//No mostrar puntos
        public bool DontShowPoints
        {
            get { return dontShowPoints; }
            set { dontShowPoints = value; }
        }
        public BackgroundWorker OptimizeLimits { get => optimizeLimits; set => optimizeLimits = value; }
        public List<Vector3> ConvexHullTerrain { get => convexHullTerrain; set => convexHullTerrain = value; }
        public List<LayerConfiguration> LayerConfiguration { get => layerConfiguration; set => layerConfiguration = value; }

        /// <summary>
        /// Created in the constructor with cancellation enabled; getCopy gives the very same
        /// instance to the copy.
        /// </summary>
        private BackgroundWorker optimizeLimits;//Trabajador que optimiza los limites
        /// <summary>
        /// One entry per layer, holding its name and the up and down RGB components read by the
        /// layer gradient.
        /// </summary>
        private List<LayerConfiguration> layerConfiguration = new List<LayerConfiguration>();
        /// <summary>
        /// Only stores Main and creates the worker; geometry and buffers stay empty until the
        /// setters or a copy method fill them.
        /// </summary>
        public Triangulation(Main Main)
        {
            this.Main = Main;
            OptimizeLimits = new BackgroundWorker();
            OptimizeLimits.WorkerSupportsCancellation = true;
        }
        /// <summary>
        /// Writes convexHullTerrain and the Sector20, Sector10 and Sector5 grids in place while it
        /// runs, so other readers can see partly updated cells. Errors are reported to
        /// ErrorManagement and not rethrown.
        /// </summary>
        private void OptimizeLimits_DoWork(object sender, DoWorkEventArgs e)
        {
            try//Trabalja en segundo plano, no pasa nada por que este try-catch
            {
                // Cleared first, so if the hull computation below throws, the hull is left empty
                // rather than stale.
                convexHullTerrain.Clear();
                Random r = new Random();
                // Each vertex position is shifted by an independent random offset in [0, 1) on X,
                // Y and Z before the hull is taken; for example (10, 20, 5) may become (10.37,
                // 20.81, 5.12). The empty list and true go straight to
                // ConvexHull.convexHulllByDivision.
                convexHullTerrain = ConvexHull.convexHulllByDivision(Vertexs.Select(x => x.getPosition() + new Vector3((float)r.NextDouble(), (float)r.NextDouble(), (float)r.NextDouble())).ToList(), new List<Vector3>(), true);
                // Reading cell [0][0] means an empty Sector20 throws here, and the catch reports
                // it before the Sector10 and Sector5 passes are reached.
                float toleranceSector20 = (Sector20[0][0].Limites[2] - Sector20[0][0].Limites[0]).Length();
                for (int x = 0; x < Sector20.Count; x++)
                {
                    for (int y = 0; y < Sector20[x].Count; y++)
                    {
                        // Cancellation is checked once per cell, so a cancelled run returns with
                        // earlier cells updated and later cells, including any remaining grids,
                        // untouched.
                        if (OptimizeLimits.CancellationPending)
                        {
                            return;
                        }
                        // Distinct relies on the Triangle type's equality, so it drops only the
                        // repeats that equality treats as equal; the result replaces the cell's
                        // list.
                        Sector20[x][y].Triangles = Sector20[x][y].Triangles.Distinct().ToList();
                        //Optimize limites
                        Vector3 p1 = Sector20[x][y].Limites[0];
                        // The four corners are read by position 0 to 3 and written back in the
                        // same order below.
                        Vector3 p2 = Sector20[x][y].Limites[1];
                        Vector3 p3 = Sector20[x][y].Limites[2];
                        Vector3 p4 = Sector20[x][y].Limites[3];
                        // Each corner keeps its X and Y; only Z is replaced, and only when
                        // FindAltitud reports founded, otherwise the old Z stays.
                        var resAltitud1 = FindAltitud.GetXyzPosition(Main, p1);
                        if (resAltitud1.founded)
                        {
                            p1 = new Vector3(p1.X, p1.Y, resAltitud1.position.Z);
                        }
                        var resAltitud2 = FindAltitud.GetXyzPosition(Main, p2);
                        if (resAltitud2.founded)
                        {
                            p2 = new Vector3(p2.X, p2.Y, resAltitud2.position.Z);
                        }
                        var resAltitud3 = FindAltitud.GetXyzPosition(Main, p3);
                        if (resAltitud3.founded)
                        {
                            p3 = new Vector3(p3.X, p3.Y, resAltitud3.position.Z);
                        }
                        var resAltitud4 = FindAltitud.GetXyzPosition(Main, p4);
                        if (resAltitud4.founded)
                        {
                            p4 = new Vector3(p4.X, p4.Y, resAltitud4.position.Z);
                        }
                        // A new four-element list replaces Limites rather than editing the old
                        // one.
                        Sector20[x][y].Limites = new List<Vector3> { p1, p2, p3, p4 };
                    }
                }
                // Same corner pass as for Sector20, applied to the Sector10 grid, with the same
                // empty-grid and cancellation behavior.
                float toleranceSector10 = (Sector10[0][0].Limites[2] - Sector10[0][0].Limites[0]).Length();
                for (int x = 0; x < Sector10.Count; x++)
                {
                    for (int y = 0; y < Sector10[x].Count; y++)
                    {
                        if (OptimizeLimits.CancellationPending)
                        {
                            return;
                        }
                        Sector10[x][y].Triangles = Sector10[x][y].Triangles.Distinct().ToList();
                        //Optimize limites
                        Vector3 p1 = Sector10[x][y].Limites[0];
                        Vector3 p2 = Sector10[x][y].Limites[1];
                        Vector3 p3 = Sector10[x][y].Limites[2];
                        Vector3 p4 = Sector10[x][y].Limites[3];
                        var resAltitud1 = FindAltitud.GetXyzPosition(Main, p1);
                        if (resAltitud1.founded)
                        {
                            p1 = new Vector3(p1.X, p1.Y, resAltitud1.position.Z);
                        }
                        var resAltitud2 = FindAltitud.GetXyzPosition(Main, p2);
                        if (resAltitud2.founded)
                        {
                            p2 = new Vector3(p2.X, p2.Y, resAltitud2.position.Z);
                        }
                        var resAltitud3 = FindAltitud.GetXyzPosition(Main, p3);
                        if (resAltitud3.founded)
                        {
                            p3 = new Vector3(p3.X, p3.Y, resAltitud3.position.Z);
                        }

                        var resAltitud4 = FindAltitud.GetXyzPosition(Main, p4);
                        if (resAltitud4.founded)
                        {
                            p4 = new Vector3(p4.X, p4.Y, resAltitud4.position.Z);
                        }
                        Sector10[x][y].Limites = new List<Vector3> { p1, p2, p3, p4 };
                    }
                }
                // Same pass again for Sector5; Sector100, Sector50, Sector8 and Sector1 are never
                // touched by this worker.
                float toleranceSector5 = (Sector5[0][0].Limites[2] - Sector5[0][0].Limites[0]).Length();
                for (int x = 0; x < Sector5.Count; x++)
                {
                    for (int y = 0; y < Sector5[x].Count; y++)
                    {
                        if (OptimizeLimits.CancellationPending)
                        {
                            return;
                        }
                        Sector5[x][y].Triangles = Sector5[x][y].Triangles.Distinct().ToList();
                        //Optimize limites
                        Vector3 p1 = Sector5[x][y].Limites[0];
                        Vector3 p2 = Sector5[x][y].Limites[1];
                        Vector3 p3 = Sector5[x][y].Limites[2];
                        Vector3 p4 = Sector5[x][y].Limites[3];

                        var resAltitud1 = FindAltitud.GetXyzPosition(Main, p1);
                        if (resAltitud1.founded)
                        {
                            p1 = new Vector3(p1.X, p1.Y, resAltitud1.position.Z);
                        }
                        var resAltitud2 = FindAltitud.GetXyzPosition(Main, p2);
                        if (resAltitud2.founded)
                        {
                            p2 = new Vector3(p2.X, p2.Y, resAltitud2.position.Z);
                        }
                        var resAltitud3 = FindAltitud.GetXyzPosition(Main, p3);
                        if (resAltitud3.founded)
                        {
                            p3 = new Vector3(p3.X, p3.Y, resAltitud3.position.Z);
                        }
                        var resAltitud4 = FindAltitud.GetXyzPosition(Main, p4);
                        if (resAltitud4.founded)
                        {
                            p4 = new Vector3(p4.X, p4.Y, resAltitud4.position.Z);
                        }
                        Sector5[x][y].Limites = new List<Vector3> { p1, p2, p3, p4 };
                    }
                }
            }
            catch (Exception ex)
            {
                // The current method's reflection info goes with the exception to ErrorManagement,
                // and the method then returns normally.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);

            }
        }
        /// <summary>
        /// Drops only the triangle records; Index, Vertexs, the sector grids and all GPU buffers
        /// stay as they are.
        /// </summary>
        public void ClearAllTriangleList()
        {
            this.Triangles = new List<List<Triangle>>();
        }
        /// <summary>
        /// Gives each vertex a new empty adjacency list through addAdjacents, one list per vertex.
        /// </summary>
        public void clearAllAdjacents()
        {
            foreach (Vertex v in this.Vertexs)
            {
                v.addAdjacents(new List<Vector3>());
            }
        }
        /// <summary>
        /// Copy information to the initials buffers
        /// </summary>

        public void copyToBuffersInitial()
        {
            // Builds the Initial buffer set from the current Vertexs and Index: height-gradient
            // colors, normals, a black copy and one index buffer per Index list. An empty vertex
            // list makes Max throw, and the empty catch then leaves the Initial buffers unchanged.
            try
            {
                Main.setLabelPosition();
                // This local list shadows the Vertexs field: this.Vertexs is the source terrain,
                // while the local one is the GPU-ready copy.
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                float maxZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Max();//Gets the max Z
                float minZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Min();//Gets the min Z
                for (int i = 0; i < this.Vertexs.Count; i++)
                {
                    // rz maps the lowest vertex to 0 and the highest to 1. With minZ 100 and maxZ
                    // 300, a vertex at 250 gets (250 - 100) / 200 = 0.75, three quarters of the
                    // way from the down color to the up color.
                    float rz = (this.Vertexs[i].getPosition().Z - minZ) / (maxZ - minZ);//Gets the relativeness of Z, to give the initial color

                    Vertexs.Add(new VertexPositionColorNormal
                    {
                        Position = this.Vertexs[i].getPosition(),
                        Color = Color.Lerp(Main.getConfiguration().getDownColor(), Main.getConfiguration().getUpColor(), rz),//Makes the interpolation for the color, which is the relativeness of the height into the terrain
                        Normal = Vector3.UnitZ
                    });
                }
                // Each Index list is passed in turn, and the returned list replaces the local one
                // before the next call, so every list is applied to the output of the previous
                // one.
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    Vertexs = TriangulationOperations.CalculateNormals(Vertexs, this.Index[indx], Main);
                }
                // Sized to exactly the vertex count. WriteOnly means the CPU sets the data but
                // does not read it back.
                VertexBufferInitial = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                // SetData takes an array; the Select rebuilds each element with the same color,
                // normal and position.
                VertexBufferInitial.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());//Data into the buffers
                // Built from the same local list, so both buffers have equal vertex counts and can
                // be drawn with the same index buffers.
                VertexBufferTrianglesInitial = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                VertexBufferTrianglesInitial.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());//Makes the color of the terrain in black
                // Cleared before refilling, so it ends with exactly one buffer per Index list.
                IndexBufferInitial.Clear();
                for (int indx = 0; indx < Index.Count; indx++)
                {
                    // typeof(int) makes these 32-bit index buffers, so index values above 65535
                    // can be used.
                    IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), Index[indx].Count, BufferUsage.WriteOnly);//the indices
                    Indices.SetData<int>(Index[indx].Select(x => x).ToList().ToArray());
                    this.IndexBufferInitial.Add(Indices);
                }

            }
            catch (Exception ex)
            {
            }
        }//Intializes buffers
        /// <summary>
        /// Appends one layer. Its points and indices are stored by reference, a fresh
        /// LayerConfiguration named name is added, and colored, black and index buffers are pushed
        /// to the layer buffer lists at the same position.
        /// </summary>
        public void addToBuffersLayer(List<Vector3> points, List<int> index, string name)
        {
            try
            {
                // An empty index list returns before anything is appended, so no layer entry is
                // created and the parallel lists stay aligned.
                if (index.Count == 0)
                {
                    return;
                }
                this.pointsLayer.Add(points);
                this.indexLayer.Add(index);
                // The new configuration's color fields keep LayerConfiguration's own defaults,
                // which the gradient below reads right away.
                this.LayerConfiguration.Add(new General_Class.LayerConfiguration());
                this.LayerConfiguration.Last().name = name;
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                // Max throws on an empty points list. Because points, index and configuration are
                // already appended by then, the catch leaves this layer recorded but without
                // buffers.
                float maxZ = points.Select(x => x.Z).Max();//Max Z
                float minZ = points.Select(x => x.Z).Min();//Min Z
                for (int i = 0; i < points.Count; i++)
                {
                    // Same 0-to-1 height ratio as for the terrain, but measured only over this
                    // layer's points.
                    float rz = (points[i].Z - minZ) / (maxZ - minZ);//Relativeness of height for interpolation

                    // Lerp runs from the up RGB at rz 0 to the down RGB at rz 1, so the layer's
                    // lowest point takes the up color and its highest point the down color.
                    Vertexs.Add(new VertexPositionColorNormal
                    {
                        Position = points[i],
                        Color = Color.Lerp(new Color(this.LayerConfiguration.Last().upR, this.LayerConfiguration.Last().upG, this.LayerConfiguration.Last().upB),
                        new Color(this.LayerConfiguration.Last().dwR, this.LayerConfiguration.Last().dwG, this.LayerConfiguration.Last().dwB), rz),//Interpolation color
                        Normal = Vector3.UnitZ
                    });
                }
                // Layers use CalculateNormalsWithoutTouchTerrain instead of CalculateNormals, with
                // this layer's single index list.
                Vertexs = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(Vertexs, index, Main);
                VertexBuffer vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());//Vertexbuffer data
                VertexBuffer vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBufferTriangles.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());
                // 32-bit index buffer with one entry per element of index.
                IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                Indices.SetData<int>(index.Select(x => x).ToList().ToArray());//Indexbuffer data

                // All three buffers are appended together, so position k matches pointsLayer[k]
                // and LayerConfiguration[k] for layers added this way.
                this.VertexBufferLayer.Add(vertexBuffer);//Saves them all
                this.VertexBufferLayerTriangles.Add(vertexBufferTriangles);
                this.IndexBufferLayer.Add(Indices);
            }
            catch
            {

            }
        }//Intiliza buffers from a layer
        /// <summary>
        /// Installs a whole set of layers at once. The three given lists replace the layer data
        /// lists by reference, so later changes by the caller show up here too. Buffers are then
        /// built for each k using configuration k.
        /// </summary>
        public void addMultipleBuffersLayer(List<List<Vector3>> pointsList, List<List<int>> indexList, List<LayerConfiguration> layerConfiguration)
        {
            try
            {
                // pointsList and layerConfiguration need at least indexList.Count entries, since k
                // indexes all three lists.
                this.LayerConfiguration = layerConfiguration;
                this.pointsLayer = pointsList;
                this.indexLayer = indexList;
                // The buffer lists are appended to and not cleared, so any buffers from earlier
                // layers stay in front of the new ones.
                for (int k = 0; k < indexList.Count; k++)
                {
                    List<Vector3> points = pointsList[k];
                    List<int> index = indexList[k];
                    List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                    // Max throws for an empty point list; the catch then ends the loop, leaving
                    // layers from k onward without buffers.
                    float maxZ = points.Select(x => x.Z).Max();//Max Z
                    float minZ = points.Select(x => x.Z).Min();//Min Z
                    for (int i = 0; i < points.Count; i++)
                    {
                        float rz = (points[i].Z - minZ) / (maxZ - minZ);//Relativeness of height for interpolation

                        // Same gradient as in addToBuffersLayer: up RGB at the layer's lowest
                        // point, down RGB at its highest.
                        Vertexs.Add(new VertexPositionColorNormal
                        {
                            Position = points[i],
                            Color = Color.Lerp(new Color(LayerConfiguration[k].upR, LayerConfiguration[k].upG, LayerConfiguration[k].upB),
                            new Color(LayerConfiguration[k].dwR, LayerConfiguration[k].dwG, LayerConfiguration[k].dwB), rz),//Interpolation color
                            Normal = Vector3.UnitZ
                        });
                    }
                    // Normals come from this layer's own index list only.
                    Vertexs = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(Vertexs, index, Main);
                    VertexBuffer vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                    vertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());//Vertexbuffer data
                    VertexBuffer vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                    vertexBufferTriangles.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());
                    IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), index.Count, BufferUsage.WriteOnly);
                    Indices.SetData<int>(index.Select(x => x).ToList().ToArray());//Indexbuffer data

                    // Unlike addToBuffersLayer, no empty-index check runs here, so every k gets
                    // buffers unless an exception stops the loop.
                    this.VertexBufferLayer.Add(vertexBuffer);//Saves them all
                    this.VertexBufferLayerTriangles.Add(vertexBufferTriangles);
                    this.IndexBufferLayer.Add(Indices);
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Rebuilds only the colored vertex buffer of layer index, from its stored points and
        /// current LayerConfiguration colors. The black buffer and the index buffer at that
        /// position keep their old contents.
        /// </summary>
        public void updateBuffersLayer(int index)
        {
            try
            {
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();

                // An index outside pointsLayer, indexLayer or LayerConfiguration throws, and the
                // empty catch leaves every buffer unchanged.
                List<Vector3> points = this.pointsLayer[index];
                float maxZ = points.Select(x => x.Z).Max();//Max Z
                float minZ = points.Select(x => x.Z).Min();//Min Z
                for (int i = 0; i < points.Count; i++)
                {
                    float rz = (points[i].Z - minZ) / (maxZ - minZ);//Relativeness of height for interpolation

                    Vertexs.Add(new VertexPositionColorNormal
                    {
                        Position = points[i],
                        Color = Color.Lerp(new Color(LayerConfiguration[index].upR, LayerConfiguration[index].upG, LayerConfiguration[index].upB),
                        new Color(LayerConfiguration[index].dwR, LayerConfiguration[index].dwG, LayerConfiguration[index].dwB), rz),//Interpolation color
                        Normal = Vector3.UnitZ
                    });
                }
                // Uses the stored indexLayer entry, so normals follow the layer's current index
                // list.
                Vertexs = TriangulationOperations.CalculateNormalsWithoutTouchTerrain(Vertexs, this.indexLayer[index], Main);
                VertexBuffer vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());//Vertexbuffer data

                // Replaces the entry in place, so list lengths and layer positions do not change.
                this.VertexBufferLayer[index] = vertexBuffer;//Saves them all
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Copy information to the buffers
        /// </summary>
        public void copyToBuffers()
        {
            // Full load from Vertexs and Index. For terrains under 50000 vertices it first expands
            // the mesh so that every triangle corner is its own vertex. It then builds, in order,
            // colored and black vertex buffers, index buffers, point cubes, the bench bottom and
            // all sector grids.
            try
            {
                Main.setLabelPosition();//Update the frmMain label position depend of the zoom
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                // The height range is taken from the full vertex list before the expansion below,
                // so colors are scaled over every vertex, including any that no triangle uses.
                float maxZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Max();//Max Z
                float minZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Min();//Min Z
                if (this.Vertexs.Count < 50000)//Once the terrain is bigger than 50k, loads faster (because is pointless to create a lot of triangules)
                {
                    // Vertexs, Index and Triangles are rewritten together. For example, Index
                    // [[0,1,2, 2,1,3]] yields six vertices copied from positions 0,1,2,2,1,3;
                    // Index becomes [[0,1,2,3,4,5]] and Triangles holds (0,1,2) and (3,4,5).
                    this.Triangles = new List<List<Triangle>>();
                    List<Vertex> newVertexs = new List<Vertex>();
                    for (int k = 0; k < this.Index.Count; k++)//Add only the line of triangles (because are the terrain )
                    {
                        for (int j = 0; j < index[k].Count; j++)
                        {
                            // Corners are taken in order from every Index list, so all lists are
                            // flattened into one vertex sequence.
                            newVertexs.Add(this.Vertexs[this.Index[k][j]]);
                        }
                    }
                    this.Vertexs = newVertexs;
                    // Replaced by a single list counting from 0 up to the new vertex count minus
                    // one.
                    this.Index = new List<List<int>>();
                    this.index.Add(new List<int>());
                    for (int j = 0; j < this.Vertexs.Count; j++)
                    {
                        this.index.Last().Add(j);
                    }
                    this.Triangles.Add(new List<Triangle>());
                    // Each triple of consecutive expanded vertices forms one triangle, matching
                    // the order in which the corners were copied.
                    for (int i = 0; i < this.Vertexs.Count; i += 3)
                    {
                        this.Triangles.Last().Add(new Triangle { A = i, B = i + 1, C = i + 2 });
                    }
                }
                //Semi-optimize initial load
                //------------------------------------------------------------------
                for (int i = 0; i < this.Vertexs.Count; i++)
                {
                    float rz = (this.Vertexs[i].getPosition().Z - minZ) / (maxZ - minZ);//Gets the relativeness of Z, to give the initial color
                    Vertexs.Add(new VertexPositionColorNormal
                    {
                        Position = this.Vertexs[i].getPosition(),
                        Color = Color.Lerp(Main.getConfiguration().getDownColor(), Main.getConfiguration().getUpColor(), rz),//Makes the interpolation for the color, which is the relativeness of the height into the terrain
                        Normal = Vector3.UnitZ
                    });
                }
                // After the expansion Index always holds one list, so this return fires only for
                // terrains of 50000 vertices or more with no index lists. In that case the
                // existing buffers and sectors are left as they were.
                if (Index.Count == 0)
                {
                    return;
                }
                // As in copyToBuffersInitial, each list's result feeds the next CalculateNormals
                // call.
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    Vertexs = TriangulationOperations.CalculateNormals(Vertexs, this.Index[indx], Main);
                }
                // The Initial vertex buffer is dropped here; VertexBufferTrianglesInitial is left
                // as it was.
                this.VertexBufferInitial = null;
                // IndexBufferInitial becomes null, not empty, so code that later calls Clear or
                // Add on it needs a new list assigned first.
                IndexBufferInitial = null;

                VertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());//add to terrain buffer(colored)
                VertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                VertexBufferTriangles.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());//to load triangulation of terrain
                IndexBuffer.Clear();
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), Index[indx].Count, BufferUsage.WriteOnly);//Index for triangulation
                    Indices.SetData<int>(Index[indx].Select(x => x).ToList().ToArray());
                    IndexBuffer.Add(Indices);
                }
                // Raised before the point buffer lists are cleared and lowered after they are
                // refilled, so it stays true for the whole rebuild.
                DontShowPoints = true;
                //Load the points
                //-------------------------------------------
                VertexBufferPoints.Clear();
                IndexBufferPoints.Clear();
                // lvpcn and li hold one vertex list and one index list per chunk; only the last
                // pair is filled at any time.
                List<List<VertexPositionColorNormal>> lvpcn = new List<List<VertexPositionColorNormal>>();
                lvpcn.Add(new List<VertexPositionColorNormal>());
                List<List<int>> li = new List<List<int>>();
                li.Add(new List<int>());
                int ind = 0;
                for (int i = 0; i < Vertexs.Count; i++)
                {
                    // One cube of size 0.1 per vertex, drawn in the vertex's gradient color.
                    Cube cube = new Cube(Vertexs[i].Position, 0.1f, Vertexs[i].Color);
                    lvpcn.Last().AddRange(cube.getVertexPosition());
                    // ind counts cubes in the current chunk and is passed to GetIndex, so each
                    // cube's indices are numbered within that chunk's own vertex buffer.
                    li.Last().AddRange(cube.GetIndex(ind));
                    ind++;
                    // A chunk is closed once its index list holds 360000 entries or more. The
                    // check runs after a whole cube is added, so a chunk can exceed that by less
                    // than one cube's worth of indices.
                    if (li.Last().Count >= 360000)
                    {
                        // Restarting at 0 makes the next chunk's first cube number its indices
                        // from that chunk's first vertex.
                        ind = 0;

                        VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                        vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                        VertexBufferPoints.Add(vertexBufferPoints);
                        IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                        IndicesPoints.SetData<int>(li.Last().ToArray());
                        IndexBufferPoints.Add(IndicesPoints);
                        // Fresh lists for the next chunk; earlier ones stay in lvpcn and li but
                        // are no longer written.
                        lvpcn.Add(new List<VertexPositionColorNormal>());
                        li.Add(new List<int>());
                    }
                }
                // Flushes the last partial chunk. If the loop ended right after a flush, this list
                // is empty and nothing more is added.
                if (li.Last().Count > 0)
                {
                    VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                    vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                    VertexBufferPoints.Add(vertexBufferPoints);
                    IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                    IndicesPoints.SetData<int>(li.Last().ToArray());
                    IndexBufferPoints.Add(IndicesPoints);
                }
                //-----------------------------------------
                DontShowPoints = false;

                // The bench bottom is built from the current vertex positions, meaning the
                // expanded list whenever the small-terrain branch ran.
                Main.setBenchBottom(new BenchBottom(this.Vertexs.Select(x => x.getPosition()).ToList(), Main));
                // This is the local GPU list, whose count equals this.Vertexs.Count. With 200000
                // or fewer vertices, Sector100 keeps its previous grid.
                if (Vertexs.Count > 200000)
                {
                    // The empty list assigned first is immediately replaced by the result of
                    // getDivisions.
                    Sector100 = new List<List<divisionTerrain>>();
                    Sector100 = divisionTerrain.getDivisions(100, this.Triangles, this.Vertexs, Main);//Get division in 100
                }
                // Each grid is rebuilt from the same Triangles and Vertexs in order of decreasing
                // argument, ending with 1; Sector8 is not rebuilt.
                Sector50 = new List<List<divisionTerrain>>();
                Sector50 = divisionTerrain.getDivisions(50, this.Triangles, this.Vertexs, Main);
                Sector20 = new List<List<divisionTerrain>>();
                Sector20 = divisionTerrain.getDivisions(20, this.Triangles, this.Vertexs, Main);
                Sector10 = new List<List<divisionTerrain>>();
                Sector10 = divisionTerrain.getDivisions(10, this.Triangles, this.Vertexs, Main);
                Sector5 = new List<List<divisionTerrain>>();
                Sector5 = divisionTerrain.getDivisions(5, this.Triangles, this.Vertexs, Main);
                Sector1 = new List<List<divisionTerrain>>();
                Sector1 = divisionTerrain.getDivisions(1, this.Triangles, this.Vertexs, Main);//Get division in 1
            }
            catch (Exception ex)
            {
                // Reported rather than rethrown; depending on where it failed, some buffers or
                // grids hold new data and others old.
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }//Initializes buffers
        /// <summary>
        /// Loads an external mesh. listV3 becomes the vertex list, each Vertex getting its list
        /// position as the second constructor argument, and indexOBJ becomes the one and only Index
        /// list, stored by reference. Unlike the parameterless overload, this one never expands the
        /// mesh, whatever its size.
        /// </summary>
        public void copyToBuffers(List<Vector3> listV3, List<int> indexOBJ)
        {
            try
            {
                Index = new List<List<int>>();
                Index.Add(indexOBJ);
                this.Triangles = new List<List<Triangle>>();
                this.Triangles.Add(new List<Triangle>());
                // indexOBJ is read in triples. A length that is not a multiple of three makes the
                // last read go past the end, and the catch reports it after Index and Triangles
                // have already been replaced.
                for (int i = 0; i < indexOBJ.Count; i += 3)
                {
                    this.Triangles.Last().Add(new Triangle { A = indexOBJ[i], B = indexOBJ[i + 1], C = indexOBJ[i + 2] });
                }
                Main.setLabelPosition();//Update the frmMain label position depend of the zoom
                this.Vertexs = new List<Vertex>();
                for (int i = 0; i < listV3.Count; i++)
                {
                    this.Vertexs.Add(new Vertex(listV3[i], i));
                }
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                // An empty listV3 makes Max throw here, after Index, Triangles and Vertexs have
                // already been replaced.
                float maxZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Max();//Max Z
                float minZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Min();//Min Z
                for (int i = 0; i < this.Vertexs.Count; i++)
                {
                    float rz = (this.Vertexs[i].getPosition().Z - minZ) / (maxZ - minZ);//Gets the relativeness of Z, to give the initial color
                    Vertexs.Add(new VertexPositionColorNormal
                    {
                        Position = this.Vertexs[i].getPosition(),
                        Color = Color.Lerp(Main.getConfiguration().getDownColor(), Main.getConfiguration().getUpColor(), rz),//Makes the interpolation for the color, which is the relativeness of the height into the terrain
                        Normal = Vector3.UnitZ
                    });
                }
                // An empty index list returns after the vertices are stored but before any buffer
                // or sector is rebuilt, so the previous GPU buffers stay in place.
                if (indexOBJ.Count == 0)
                {
                    return;
                }
                // Index holds one list here, so CalculateNormals runs once, with indexOBJ.
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    Vertexs = TriangulationOperations.CalculateNormals(Vertexs, indexOBJ, Main);
                }
                this.VertexBufferInitial = null;
                IndexBufferInitial = null;

                VertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());//add to terrain buffer(colored)
                VertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                VertexBufferTriangles.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());//to load triangulation of terrain
                IndexBuffer.Clear();

                // A single index buffer, since this mesh has a single index list.
                IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), indexOBJ.Count, BufferUsage.WriteOnly);//Index for triangulation
                Indices.SetData<int>(indexOBJ.Select(x => x).ToList().ToArray());
                IndexBuffer.Add(Indices);

                DontShowPoints = true;
                //Load the points
                //-------------------------------------------
                VertexBufferPoints.Clear();
                IndexBufferPoints.Clear();
                List<List<VertexPositionColorNormal>> lvpcn = new List<List<VertexPositionColorNormal>>();
                lvpcn.Add(new List<VertexPositionColorNormal>());
                List<List<int>> li = new List<List<int>>();
                li.Add(new List<int>());
                int ind = 0;
                for (int i = 0; i < Vertexs.Count; i++)
                {
                    // Same chunked point cube build as the parameterless overload, with the same
                    // 0.1 cube size and 360000 index limit.
                    Cube cube = new Cube(Vertexs[i].Position, 0.1f, Vertexs[i].Color);
                    lvpcn.Last().AddRange(cube.getVertexPosition());
                    li.Last().AddRange(cube.GetIndex(ind));
                    ind++;
                    if (li.Last().Count >= 360000)
                    {
                        ind = 0;

                        VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                        vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                        VertexBufferPoints.Add(vertexBufferPoints);
                        IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                        IndicesPoints.SetData<int>(li.Last().ToArray());
                        IndexBufferPoints.Add(IndicesPoints);
                        lvpcn.Add(new List<VertexPositionColorNormal>());
                        li.Add(new List<int>());
                    }
                }
                if (li.Last().Count > 0)
                {
                    VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                    vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                    VertexBufferPoints.Add(vertexBufferPoints);
                    IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                    IndicesPoints.SetData<int>(li.Last().ToArray());
                    IndexBufferPoints.Add(IndicesPoints);
                }
                //-----------------------------------------
                DontShowPoints = false;
                // From here the steps match the parameterless overload: bench bottom first, then
                // the sector grids with the same 200000-vertex rule for Sector100.
                Main.setBenchBottom(new BenchBottom(this.Vertexs.Select(x => x.getPosition()).ToList(), Main));
                if (Vertexs.Count > 200000)
                {
                    Sector100 = new List<List<divisionTerrain>>();
                    Sector100 = divisionTerrain.getDivisions(100, this.Triangles, this.Vertexs, Main);//Get division in 100
                }
                Sector50 = new List<List<divisionTerrain>>();
                Sector50 = divisionTerrain.getDivisions(50, this.Triangles, this.Vertexs, Main);
                Sector20 = new List<List<divisionTerrain>>();
                Sector20 = divisionTerrain.getDivisions(20, this.Triangles, this.Vertexs, Main);
                Sector10 = new List<List<divisionTerrain>>();
                Sector10 = divisionTerrain.getDivisions(10, this.Triangles, this.Vertexs, Main);
                Sector5 = new List<List<divisionTerrain>>();
                Sector5 = divisionTerrain.getDivisions(5, this.Triangles, this.Vertexs, Main);
                Sector1 = new List<List<divisionTerrain>>();
                Sector1 = divisionTerrain.getDivisions(1, this.Triangles, this.Vertexs, Main);//Get division in 1
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }//Initializes buffers
        /// <summary>
        /// Rebuilds only the sector grids from the current Triangles and Vertexs, with the same
        /// 200000-vertex rule for Sector100; no GPU buffer is touched.
        /// </summary>
        public void updateDivisionTerrain()
        {
            try
            {
                if (Vertexs.Count > 200000)
                {
                    Sector100 = new List<List<divisionTerrain>>();
                    Sector100 = divisionTerrain.getDivisions(100, this.Triangles, this.Vertexs, Main);//Get division in 100
                }
                Sector50 = new List<List<divisionTerrain>>();
                Sector50 = divisionTerrain.getDivisions(50, this.Triangles, this.Vertexs, Main);
                Sector20 = new List<List<divisionTerrain>>();
                Sector20 = divisionTerrain.getDivisions(20, this.Triangles, this.Vertexs, Main);
                Sector10 = new List<List<divisionTerrain>>();
                Sector10 = divisionTerrain.getDivisions(10, this.Triangles, this.Vertexs, Main);
                Sector5 = new List<List<divisionTerrain>>();
                Sector5 = divisionTerrain.getDivisions(5, this.Triangles, this.Vertexs, Main);
                Sector1 = new List<List<divisionTerrain>>();
                Sector1 = divisionTerrain.getDivisions(1, this.Triangles, this.Vertexs, Main);//Get division in 1
            }
            catch (Exception ex)
            {
                ErrorManagement.receiveNewError(MethodBase.GetCurrentMethod(), ex);
            }
        }
        public void copyToBuffersOnlyToChangeColor()//Initiliazes buffers with color
        {
            // Recolors the terrain without changing geometry. Vertices whose Usecolor is true keep
            // their own Color and the rest get the height gradient; then normals, vertex buffers,
            // index buffers and point cubes are rebuilt. Triangles, sectors and the Initial
            // buffers are not touched, and an empty catch swallows any failure.
            try
            {
                // A null or empty vertex list returns before anything is rebuilt.
                if (this.Vertexs == null)
                {
                    return;
                }
                if (this.Vertexs.Count == 0)
                {
                    return;
                }
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                float maxZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Max();
                float minZ = this.Vertexs.Select(x => x.getPosition()).Select(x => x.Z).Min();
                for (int i = 0; i < this.Vertexs.Count; i++)
                {
                    // Computed for every vertex but used only on the gradient branch below.
                    float rz = (this.Vertexs[i].getPosition().Z - minZ) / (maxZ - minZ);
                    // With minZ 0 and maxZ 10, a vertex at 5 without Usecolor gets the color
                    // halfway between down and up, while one with Usecolor keeps its stored Color
                    // whatever its height.
                    if (!this.Vertexs[i].Usecolor)
                    {
                        Vertexs.Add(new VertexPositionColorNormal
                        {
                            Position = this.Vertexs[i].getPosition(),
                            Color = Color.Lerp(Main.getConfiguration().getDownColor(), Main.getConfiguration().getUpColor(), rz),
                            Normal = Vector3.UnitZ
                        });
                    }
                    else
                    {
                        Vertexs.Add(new VertexPositionColorNormal
                        {
                            Position = this.Vertexs[i].getPosition(),
                            Color = this.Vertexs[i].Color,
                            Normal = Vector3.UnitZ
                        });
                    }
                }
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    Vertexs = TriangulationOperations.CalculateNormals(Vertexs, this.Index[indx], Main);
                }

                VertexBuffer vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                // Assigned to the field only after SetData, so the field is never left pointing at
                // a buffer without data.
                this.VertexBuffer = vertexBuffer;
                VertexBuffer vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBufferTriangles.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());
                this.VertexBufferTriangles = vertexBufferTriangles;

                // Index buffers are rebuilt even though the indices did not change, so IndexBuffer
                // again holds one entry per Index list.
                IndexBuffer.Clear();
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), Index[indx].Count, BufferUsage.WriteOnly);
                    Indices.SetData<int>(Index[indx].Select(x => x).ToList().ToArray());
                    this.IndexBuffer.Add(Indices);
                }
                //Load points
                //-------------------------------------------
                DontShowPoints = true;
                VertexBufferPoints.Clear();
                IndexBufferPoints.Clear();
                List<List<VertexPositionColorNormal>> lvpcn = new List<List<VertexPositionColorNormal>>();
                lvpcn.Add(new List<VertexPositionColorNormal>());
                List<List<int>> li = new List<List<int>>();
                li.Add(new List<int>());
                int ind = 0;
                for (int i = 0; i < Vertexs.Count; i++)
                {
                    // Cubes here are 0.05 in size, half the 0.1 used by the copyToBuffers
                    // overloads.
                    Cube cube = new Cube(Vertexs[i].Position, 0.05f, Vertexs[i].Color);
                    lvpcn.Last().AddRange(cube.getVertexPosition());
                    li.Last().AddRange(cube.GetIndex(ind));
                    ind++;
                    if (li.Last().Count >= 360000)
                    {
                        ind = 0;

                        VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                        vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                        VertexBufferPoints.Add(vertexBufferPoints);
                        IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                        IndicesPoints.SetData<int>(li.Last().ToArray());
                        IndexBufferPoints.Add(IndicesPoints);
                        lvpcn.Add(new List<VertexPositionColorNormal>());
                        li.Add(new List<int>());
                    }
                }
                if (li.Last().Count > 0)
                {
                    VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                    vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                    VertexBufferPoints.Add(vertexBufferPoints);
                    IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                    IndicesPoints.SetData<int>(li.Last().ToArray());
                    IndexBufferPoints.Add(IndicesPoints);
                }
                //-----------------------------------------
                DontShowPoints = false;
            }
            catch (Exception ex)
            {
            }
        }//Load initial buffers to make a new
        /// <summary>
        /// Same rebuild as copyToBuffersOnlyToChangeColor, but each vertex takes colors[i]
        /// directly, with no height gradient. colors needs at least one entry per vertex; otherwise
        /// the read throws and the empty catch leaves all buffers unchanged.
        /// </summary>
        public void copyToBuffersToChangeColorHoleNear(List<Color> colors)
        {
            try
            {
                if (this.Vertexs == null)
                {
                    return;
                }
                if (this.Vertexs.Count == 0)
                {
                    return;
                }
                List<VertexPositionColorNormal> Vertexs = new List<VertexPositionColorNormal>();
                // colors is matched to vertices by position, so colors[i] colors this.Vertexs[i];
                // any extra entries are ignored.
                for (int i = 0; i < this.Vertexs.Count; i++)
                {
                    Vertexs.Add(new VertexPositionColorNormal
                    {
                        Position = this.Vertexs[i].getPosition(),
                        Color = colors[i],
                        Normal = Vector3.UnitZ
                    });
                }
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    Vertexs = TriangulationOperations.CalculateNormals(Vertexs, this.Index[indx], Main);
                }

                VertexBuffer vertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBuffer.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                this.VertexBuffer = vertexBuffer;
                VertexBuffer vertexBufferTriangles = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), Vertexs.Count, BufferUsage.WriteOnly);
                vertexBufferTriangles.SetData<VertexPositionColorNormal>(Vertexs.Select(x => new VertexPositionColorNormal() { Color = Color.Black, Normal = x.Normal, Position = x.Position }).ToArray());
                this.VertexBufferTriangles = vertexBufferTriangles;

                IndexBuffer.Clear();
                for (int indx = 0; indx < this.Index.Count; indx++)
                {
                    IndexBuffer Indices = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), Index[indx].Count, BufferUsage.WriteOnly);
                    Indices.SetData<int>(Index[indx].Select(x => x).ToList().ToArray());
                    this.IndexBuffer.Add(Indices);
                }
                //Load points
                //-------------------------------------------
                DontShowPoints = true;
                VertexBufferPoints.Clear();
                IndexBufferPoints.Clear();
                List<List<VertexPositionColorNormal>> lvpcn = new List<List<VertexPositionColorNormal>>();
                lvpcn.Add(new List<VertexPositionColorNormal>());
                List<List<int>> li = new List<List<int>>();
                li.Add(new List<int>());
                int ind = 0;
                for (int i = 0; i < Vertexs.Count; i++)
                {
                    // 0.05 cubes as in copyToBuffersOnlyToChangeColor, each in the color given for
                    // its vertex.
                    Cube cube = new Cube(Vertexs[i].Position, 0.05f, Vertexs[i].Color);
                    lvpcn.Last().AddRange(cube.getVertexPosition());
                    li.Last().AddRange(cube.GetIndex(ind));
                    ind++;
                    if (li.Last().Count >= 360000)
                    {
                        ind = 0;

                        VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                        vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                        VertexBufferPoints.Add(vertexBufferPoints);
                        IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                        IndicesPoints.SetData<int>(li.Last().ToArray());
                        IndexBufferPoints.Add(IndicesPoints);
                        lvpcn.Add(new List<VertexPositionColorNormal>());
                        li.Add(new List<int>());
                    }
                }
                if (li.Last().Count > 0)
                {
                    VertexBuffer vertexBufferPoints = new VertexBuffer(Main.getXNA().getDevice(), typeof(VertexPositionColorNormal), lvpcn.Last().Count, BufferUsage.WriteOnly);
                    vertexBufferPoints.SetData<VertexPositionColorNormal>(lvpcn.Last().Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                    VertexBufferPoints.Add(vertexBufferPoints);
                    IndexBuffer IndicesPoints = new IndexBuffer(Main.getXNA().getDevice(), typeof(int), li.Last().Count, BufferUsage.WriteOnly);
                    IndicesPoints.SetData<int>(li.Last().ToArray());
                    IndexBufferPoints.Add(IndicesPoints);
                }
                //-----------------------------------------
                DontShowPoints = false;
            }
            catch (Exception ex)
            {
            }
        }//Load initial buffers to make a new
        /// <summary>
        /// Empties the terrain, Initial and point buffer sets. Layer buffers, the preview buffers,
        /// geometry lists and sector grids are kept.
        /// </summary>
        public void ClearBuffers()
        {
            this.IndexBufferPoints.Clear();
            this.VertexBufferPoints.Clear();
            this.IndexBuffer.Clear();
            this.IndexBufferInitial.Clear();
            this.VertexBufferTriangles = null;
            this.VertexBuffer = null;
            this.VertexBufferTrianglesInitial = null;
            this.VertexBufferInitial = null;
        }//Clear each buffer
        /// <summary>
        /// Returns the stored list itself, not a copy.
        /// </summary>
        public List<Vector3> getOriginalPoints()
        {
            return this.OriginalPoints;
        }//When import a object, saves the orginal points to save after
        /// <summary>
        /// Stores the caller's list by reference.
        /// </summary>
        public void setOriginalPoints(List<Vector3> OriginalPoints)
        {
            this.OriginalPoints = OriginalPoints;
        }
        /// <summary>
        /// Returns the live list, so changes by the caller affect what updateDivisionTerrain and
        /// later rebuilds use.
        /// </summary>
        public List<List<Triangle>> getTriangles()
        {
            return this.Triangles;
        }
        /// <summary>
        /// Replacing triangles does not rebuild buffers or sectors; updateDivisionTerrain or a copy
        /// method has to run afterwards for them to follow.
        /// </summary>
        public void setTriangles(List<List<Triangle>> triangles)
        {
            this.Triangles = triangles;
        }
        /// <summary>
        /// Same effect as ClearAllTriangleList.
        /// </summary>
        public void resetTriangles()
        {
            this.Triangles = new List<List<Triangle>>();
        }
        /// <summary>
        /// Live list; changes made through it appear in the next buffer rebuild.
        /// </summary>
        public List<Vertex> getVertexs()
        {
            return this.Vertexs;
        }
        /// <summary>
        /// Buffers built earlier keep the old geometry until a copy method runs again.
        /// </summary>
        public void setVertexs(List<Vertex> Vertexs)
        {
            this.Vertexs = Vertexs;
        }
        public Main getMain()
        {
            return this.Main;
        }
        public void setMain(Main Main)
        {
            this.Main = Main;
        }
        /// <summary>
        /// Same list as the Index property returns.
        /// </summary>
        public List<List<int>> getIndex()
        {
            return this.Index;
        }
        /// <summary>
        /// Same as assigning Index; no buffers change.
        /// </summary>
        public void setIndex(List<List<int>> index)
        {
            this.Index = index;
        }
        /// <summary>
        /// Lists are copied into new lists; GPU vertex buffers, layer buffer lists and the background
        /// worker are shared with the original.
        /// </summary>
        public Triangulation getCopy()
        {
            // Each Select(x => new { x }).Select(x => x.x).ToList() makes a new outer list holding
            // the same elements, so inner Sector, Triangles and Index lists stay shared.
            // Sector100, Sector1, pointsLayer, indexLayer, VertexBufferLayerTriangles and the
            // preview buffers are not set and keep empty defaults. The worker created by the
            // constructor is replaced by the shared one. ConvexHullTerrain and convexHullTerrain
            // name the same field, so the later assignment is kept.
            return new Triangulation(Main)
            {
                ConvexHullTerrain = ConvexHullTerrain.Select(x => new { x }).Select(x => x.x).ToList(),
                IsWorking = IsWorking,
                OptimizeLimits = OptimizeLimits,
                Sector50 = Sector50.Select(x => new { x }).Select(x => x.x).ToList(),
                Sector10 = Sector10.Select(x => new { x }).Select(x => x.x).ToList(),
                Sector20 = sector20.Select(x => new { x }).Select(x => x.x).ToList(),
                Sector5 = sector5.Select(x => new { x }).Select(x => x.x).ToList(),
                Sector8 = sector8.Select(x => new { x }).Select(x => x.x).ToList(),
                Vertexs = Vertexs.Select(x => new { x }).Select(x => x.x).ToList(),
                OriginalPoints = OriginalPoints.Select(x => new { x }).Select(x => x.x).ToList(),
                convexHullTerrain = convexHullTerrain.Select(x => new { x }).Select(x => x.x).ToList(),
                Index = Index.Select(x => new { x }).Select(x => x.x).ToList(),
                VertexBuffer = VertexBuffer,
                VertexBufferInitial = VertexBufferInitial,
                VertexBufferTriangles = VertexBufferTriangles,
                VertexBufferTrianglesInitial = VertexBufferTrianglesInitial,
                VertexBufferPoints = VertexBufferPoints.Select(x => new { x }).Select(x => x.x).ToList(),
                IndexBuffer = IndexBuffer.Select(x => new { x }).Select(x => x.x).ToList(),
                IndexBufferInitial = IndexBufferInitial.Select(x => new { x }).Select(x => x.x).ToList(),
                IndexBufferPoints = IndexBufferPoints.Select(x => new { x }).Select(x => x.x).ToList(),
                Triangles = Triangles.Select(x => new { x }).Select(x => x.x).ToList(),
                LayerConfiguration = LayerConfiguration.Select(x => x.getCopy()).ToList(),
                DontShowPoints = DontShowPoints,
                IndexBufferLayer = IndexBufferLayer,
                VertexBufferLayer = VertexBufferLayer
            };
        }//Gets copy
    }

}
