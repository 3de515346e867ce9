/*
 * Keeps a closed polygon zone over a triangulated terrain and builds the coloured line geometry
 * where the polygon boundary crosses terrain triangles. The polygon corners come from DrawPoint
 * markers: the constructors and update link each marker back to its zone and rebuild points and
 * center from the marker sphere positions. updateWithoutBackGW then gathers the terrain triangles
 * whose sector centres fall inside the polygon, cuts their edges with vertical planes through each
 * polygon edge, and uploads the surviving segments into VertexBufferLines. Several methods scan
 * the zone list on Main's terrain, and some replace or remove entries in it. A radial menu opened
 * by radialMenu sends item clicks, by item name, to deleting the zone, detonator timing, label and
 * colour dialogs, hole pattern placement, export, volume reports, blast volume roles and deleting
 * terrain points inside the zone.
 */
namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    using DevComponents.DotNetBar;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Forms;
    using WinFormsGraphicsDevice;
    using WinFormsGraphicsDevice.Class;
    using WinFormsGraphicsDevice.Class.Elements_Class;
    using WinFormsGraphicsDevice.Class.General_Class;
    using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
    using WinFormsGraphicsDevice.Class.SaveFiles;
    using static WinFormsGraphicsDevice.Class.TerrainClass.FindAltitud;
    using WinFormsGraphicsDevice.Class.Triangulation;
    using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
    using WinFormsGraphicsDevice.Controles;
    using WinFormsGraphicsDevice.Controles.ImportAndExport;
    using WinFormsGraphicsDevice.Controles.Pattern;
    using WinFormsGraphicsDevice.Properties;
    using VertexPositionColorNormal = XNAControl.VertexPositionColorNormal;

    /// <summary>
    /// Serializable class. Fields marked NonSerialized (drawpoints, Main, IndexBuffer,
    /// VertexBuffer, center) come back null or default after deserialization, while points,
    /// mycolor, label and the blast volume values are kept. Methods here dereference Main and the
    /// markers, so a restored zone needs both set again before update, the menu or any volume
    /// action is used.
    /// </summary>
    [Serializable]
    public class GeometricalZone
    {
        /// <summary>
        /// Markers for the polygon corners. They are kept in step with points by update and the
        /// Drawpoints setter, and each marker's geometricalZone refers back to this zone.
        /// </summary>
        [NonSerialized]
        private List<DrawPoint> drawpoints = new List<DrawPoint>();
        [NonSerialized]
        private Main Main;
        private List<List<int>> index = new List<List<int>>();
        private List<VertexPositionColorNormal> VPCN = new List<VertexPositionColorNormal>();
        /// <summary>
        /// Line-list vertices. Each consecutive pair is one segment where the zone boundary crosses
        /// a terrain triangle. updateWithoutBackGW rebuilds the list from empty on every run.
        /// </summary>
        private List<VertexPositionColorNormal> VPCNLines = new List<VertexPositionColorNormal>();
        private List<int> indexFinal = new List<int>();
        /// <summary>
        /// Polygon corners in order. Edges run from each entry to the next, and from the last entry
        /// back to the first, as the modulo indexing in updateWithoutBackGW and verifyValidad
        /// shows. Most paths rebuild this list from the DrawPoint sphere positions.
        /// </summary>
        public List<Vector3> points = new List<Vector3>();
        [NonSerialized]
        public IndexBuffer IndexBuffer;
        [NonSerialized]
        public VertexBuffer VertexBuffer;
        /// <summary>
        /// Null after a run with fewer than three points or with no valid crossings. Otherwise it
        /// holds exactly VPCNLines.Count vertices on Main's graphics device.
        /// </summary>
        public VertexBuffer VertexBufferLines;
        /// <summary>
        /// Colour given to every line vertex. The constructors that take no colour pick it at
        /// random, channel by channel.
        /// </summary>
        public Color mycolor;
        private BackgroundWorker BackgroundWorker;
        private BackgroundWorker BackgroundWorkerLines;
        private BackgroundWorker backGroundLineAll;
        public bool repeat;
        /// <summary>
        /// Set when update is called while BackgroundWorkerLines is still running, instead of
        /// starting the worker a second time.
        /// </summary>
        public bool repeatLines;
        /// <summary>
        /// Corner positions of the terrain triangles picked in updateWithoutBackGW, three entries
        /// per triangle, shared corners repeated.
        /// </summary>
        private List<Vector3> pointsTriangles = new List<Vector3>();
        /// <summary>
        /// Set only in updateWithoutBackGW when the zone has fewer than three points and has been
        /// taken out of the terrain list. Nothing in this class sets it back to false.
        /// </summary>
        private bool deleteme;
        [NonSerialized]
        public Vector3 center;
        private WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex myTriangulation = new WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex();
        /// <summary>
        /// Name shown for the zone. The blast volume menu actions overwrite it with their role
        /// name, and clear it on the zone that held the role before.
        /// </summary>
        public string label = "";
        /// <summary>
        /// Menu currently tied to this zone. radialMenu disposes it before it builds a new one.
        /// </summary>
        private DevComponents.DotNetBar.RadialMenu myRadialMenu;
        /// <summary>
        /// Each flag marks this zone as the single holder of one blast volume role. The menu
        /// handlers clear the flag on every zone in the terrain list and then set it here.
        /// </summary>
        private bool isBlastVolume,         isBlastVolumeExcluded, isBlastVolumeToe;
        /// <summary>
        /// Volumes from CalculateSurfaceAreaVolume.getVolume for the matching role. A value of 0.0
        /// is reported to the user as a polygon that can't be used for that role.
        /// </summary>
        private double blastVolume, blastVolumeExcluded, blastVolumeToe;

        /// <summary>
        /// Used by getCopy's object initializer. It leaves Main null, and radialMenu is the only
        /// method here that assigns Main after construction.
        /// </summary>
        public GeometricalZone()
        {
        }

        /// <summary>
        /// Creates a named, randomly coloured zone and rebuilds it through update. The Drawpoints
        /// setter links the markers first. update then replaces the points argument with the marker
        /// sphere positions and computes center.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints)
        {
            this.points = points;
            this.Main = Main;
            this.Drawpoints = drawpoints;
            // Numbers the zone from the current zone count. For example, with two zones already in
            // the terrain list the label becomes ZONE 3; the count is read before this zone is
            // added anywhere.
            this.label = "ZONE " + (this.Main.getTerrain().GeometricalZone.Count + 1).ToString();
            Random random = new Random();
            // Random.Next excludes its upper bound, so each channel lies in 0 to 254.
            this.mycolor = new Color(random.Next(0, 0xff), random.Next(0, 0xff), random.Next(0, 0xff));
            this.update(this.Drawpoints);
        }

        /// <summary>
        /// Same path as the constructor above, but the caller gives the label and colour.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints, string label, Color color)
        {
            this.points = points;
            this.Main = Main;
            this.Drawpoints = drawpoints;
            Random random = new Random();
            this.mycolor = color;
            this.label = label;
            this.update(this.Drawpoints);
        }

        /// <summary>
        /// Builds the zone without any update, buffers or center. For each polygon corner it claims
        /// the marker in allPoints whose sphere lies nearest in straight-line distance, and the
        /// polygon keeps the given points rather than the marker positions.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, string label, Color color, bool dontUpdate, List<DrawPoint> allPoints)
        {
            try
            {
                this.points = points;
                this.Main = Main;
                this.drawpoints = new List<DrawPoint>();
                for (int i = 0; i < points.Count; i++)
                {
                    // Nearest marker to points[i]. One marker can be chosen for two corners if it
                    // is closest to both. If allPoints is empty, First throws, and the empty catch
                    // leaves colour and label unset with drawpoints holding the markers found so
                    // far.
                    DrawPoint item = (from x in allPoints
                                      select new { 
                                          x=x, 
                                          distance=(float)Vector3.Distance(x.sphere.Position, points[i]) } into x
                                      orderby x.distance
                                      select x).First().x;
                    // Marks the chosen marker as belonging to this zone, just as the Drawpoints
                    // setter does on other paths.
                    item.geometricalZone = this;
                    this.drawpoints.Add(item);
                }
                this.mycolor = color;
                this.label = label;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Caller-chosen label with a random colour, then the same rebuild through update as the
        /// other constructors.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints, string label)
        {
            this.label = label;
            this.points = points;
            this.Main = Main;
            this.Drawpoints = drawpoints;
            Random random = new Random();
            this.mycolor = new Color(random.Next(0, 0xff), random.Next(0, 0xff), random.Next(0, 0xff));
            this.update(this.Drawpoints);
        }

        /// <summary>
        /// Links the markers back, replaces points with the marker sphere positions and computes
        /// center. It builds no line geometry and starts no worker.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints, string label, bool noUpdate)
        {
            this.label = label;
            this.points = points;
            this.Main = Main;
            this.Drawpoints = drawpoints;
            Random random = new Random();
            this.mycolor = new Color(random.Next(0, 0xff), random.Next(0, 0xff), random.Next(0, 0xff));
            foreach (DrawPoint point in this.Drawpoints)
            {
                point.geometricalZone = this;
            }
            this.drawpoints = this.Drawpoints;
            this.points = (from x in this.Drawpoints
                           select x.sphere.Position).ToList<Vector3>();
            this.center = Mathes.getCenterOfPoints(this.points);
        }

        /// <summary>
        /// Refreshes points and center from the given markers, then starts BackgroundWorkerLines,
        /// or sets repeatLines if it is still running.
        /// </summary>
        public void updateWithoutUpdate(List<DrawPoint> Drawpoints)
        {
            // This loop walks the list held before the assignment below, not the argument. Callers
            // that pass the list already held get every marker linked.
            using (List<DrawPoint>.Enumerator enumerator = this.Drawpoints.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    enumerator.Current.geometricalZone = this;
                }
            }
            this.drawpoints = Drawpoints;
            this.points = (from x in Drawpoints
                           select x.sphere.Position).ToList<Vector3>();

            this.center = Mathes.getCenterOfPoints(this.points);

            if (this.BackgroundWorker == null)
            {
                this.BackgroundWorkerLines = new BackgroundWorker();
                this.BackgroundWorkerLines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerLines_RunWorkerCompleted);
                this.BackgroundWorkerLines.DoWork += new DoWorkEventHandler(this.BackgroundWorkerLines_DoWork);
                this.BackgroundWorkerLines.WorkerSupportsCancellation = true;
            }
            if (this.BackgroundWorkerLines.IsBusy)
            {
                this.repeatLines = true;
            }
            else
            {
                this.BackgroundWorkerLines.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Refreshes every zone in the terrain list. A new worker runs updateWithoutBackGW for each
        /// zone off the calling thread, while this thread rebuilds each zone's points and center
        /// from its markers at the same time. Any exception is swallowed, so a failure part way
        /// through leaves the remaining zones untouched by this loop.
        /// </summary>
        public void updateWithoutBackgroundWorker()
        {
            try
            {
                this.backGroundLineAll = new BackgroundWorker();
                this.backGroundLineAll.DoWork += new DoWorkEventHandler(this.BackGroundLineAll_DoWork);
                this.backGroundLineAll.RunWorkerAsync();
                // The terrain list is fetched again on each pass, so a list replaced while the
                // loop runs is read from the next index on.
                for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                {
                    this.Main.getTerrain().GeometricalZone[i].points = (from x in this.Main.getTerrain().GeometricalZone[i].Drawpoints
                                                                        select x.sphere.Position).ToList<Vector3>();

                    this.Main.getTerrain().GeometricalZone[i].center = Mathes.getCenterOfPoints(this.Main.getTerrain().GeometricalZone[i].points);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread. GeometricalZone and its Count are read again on each pass,
        /// because updateWithoutBackGW can give the terrain a new list without the zone it drops.
        /// </summary>
        private void BackGroundLineAll_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
            {
                this.Main.getTerrain().GeometricalZone[i].updateWithoutBackGW(this.Main.getTerrain().GeometricalZone[i].Drawpoints);
            }
        }

        /// <summary>
        /// Builds the boundary line geometry for this zone. It rebuilds points from the markers,
        /// picks terrain triangles by sector, intersects their edges with vertical planes through
        /// each polygon edge, keeps pairs of crossings that lie on one polygon edge, and uploads
        /// them as a line list. Every exception is swallowed, so a failure leaves whatever state
        /// was reached.
        /// </summary>
        public void updateWithoutBackGW(List<DrawPoint> Drawpoints)
        {
            try
            {
                foreach (DrawPoint point in this.Drawpoints)
                {
                    point.geometricalZone = this;
                }
                // The points field is rebuilt from the argument's sphere positions, so the polygon
                // follows the markers wherever they have moved.
                this.drawpoints = Drawpoints;
                this.points = (from x in Drawpoints
                               select x.sphere.Position).ToList<Vector3>();

                // Both vertex lists start empty, so segments from an earlier run are not kept.
                this.VPCNLines = new List<VertexPositionColorNormal>();
                this.VPCN = new List<VertexPositionColorNormal>();
                // Terrain vertices, indexed by the A, B and C fields of each triangle.
                List<WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.Vertex> vertexs = this.Main.getTriangulation().getVertexs();
                this.VertexBufferLines = null;
                this.VertexBufferLines = null;
                // Fewer than three corners can't close a polygon. The zone flags itself, the
                // terrain gets a new list without this zone, and no line buffer is built, so
                // VertexBufferLines stays null.
                if (this.points.Count < 3)
                {
                    this.deleteme = true;
                    this.Main.getTerrain().GeometricalZone = (from x in this.Main.getTerrain().GeometricalZone
                                              where x != this
                                              select x).ToList<GeometricalZone>();
                }
                else
                {
                    List<WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.Triangle> triangles = new List<WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.Triangle>();
                    this.pointsTriangles = new List<Vector3>();
                    // Each Sector50 cell has a Center and its own Triangles. A cell is taken whole
                    // when its centre is inside the polygon, so triangles near the boundary are
                    // kept or left out by their cell's centre alone.
                    for (int i = 0; i < this.Main.getTriangulation().Sector50.Count; i++)
                    {
                        for (int j = 0; j < this.Main.getTriangulation().Sector50[i].Count; j++)
                        {
                            if (Mathes.VerifyIfPointIsInsidePolygon(this.points, this.Main.getTriangulation().Sector50[i][j].Center))
                            {
                                triangles.AddRange(this.Main.getTriangulation().Sector50[i][j].Triangles);
                            }
                        }
                    }
                    // Removes triangles gathered more than once, compared by the Triangle type's
                    // own equality.
                    triangles = triangles.Distinct<WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.Triangle>().ToList<WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.Triangle>();
                    for (int k = 0; k < triangles.Count; k++)
                    {
                        int indexA = triangles[k].A;
                        int indexB = triangles[k].B;
                        int indexC = triangles[k].C;
                        Vector3 v1 = vertexs[indexA].getPosition();
                        Vector3 v2 = vertexs[indexB].getPosition();
                        Vector3 v3 = vertexs[indexC].getPosition();
                        // Corners are stored for every selected triangle, three per triangle, in
                        // the order A, B, C.
                        this.pointsTriangles.Add(v1);
                        this.pointsTriangles.Add(v2);
                        this.pointsTriangles.Add(v3);
                        // Crossings collect across this triangle's three edges and across all
                        // polygon edges. Each time two are held they are tested as one segment and
                        // the list is cleared, so an odd leftover is discarded when the next
                        // triangle starts.
                        List<Vector3> sectorPoints = new List<Vector3>();
                        Mathes.getCenterOfPoints(this.points);
                        int count = this.points.Count;
                        // For each polygon edge from points[l] to points[(l+1) % count], where the
                        // last corner wraps to the first, the triangle edges AB, AC and BC are
                        // intersected in that order.
                        for (int l = 0; l < this.points.Count; l++)
                        {
                            // The plane for the polygon edge is given by its two ends plus its
                            // first end offset by UnitZ. When the triangle edge lies within one
                            // degree of the Z axis (the returned angle is near 0 or 180), UnitX is
                            // used as the offset instead.
                            Vector3 unitZ = Vector3.UnitZ;
                            float simm = Mathes.angleBetweenVectors(unitZ, v2 - v1);
                            if ((Math.Abs(simm - 180f) < 1f) || (Math.Abs(simm) < 1f))
                            {
                                unitZ = Vector3.UnitX;
                            }
                            // Point returned by Mathes.projectionLineInPlane for the line through
                            // v1 and v2 against that plane.
                            Vector3 crossingAB = Mathes.projectionLineInPlane(new List<Vector3> { this.points[l % count], this.points[(l + 1) % count], this.points[l % count] + unitZ }, new List<Vector3> { v1, v2 });
                            // Keeps the point only when it lies on the segment v1–v2: its
                            // distances to both ends must add up to the edge length within 0.0001.
                            // For example, v1 (0,0,0), v2 (2,0,0) and a point at (0.5,0,0) give
                            // 0.5 + 1.5 − 2 = 0, so it is kept; a point at (3,0,0) gives 3 + 1 − 2
                            // = 2, so it is dropped.
                            if (Math.Abs(Vector3.Distance(crossingAB, v1) + Vector3.Distance(crossingAB, v2) - Vector3.Distance(v1, v2)) < 0.0001)
                            {
                                sectorPoints.Add(crossingAB);
                            }
                            // A pair becomes a segment only when verifyValidad finds both ends on
                            // one polygon edge in plan view. Two vertices are added per segment
                            // with normal −UnitZ, as a line list needs.
                            if (sectorPoints.Count == 2)
                            {
                                if (this.verifyValidad(sectorPoints[0], sectorPoints[1]))
                                {
                                    this.VPCNLines.Add(new VertexPositionColorNormal
                                    {
                                        Color = this.mycolor,
                                        Normal = -Vector3.UnitZ,
                                        Position = sectorPoints[0]
                                    });
                                    this.VPCNLines.Add(new VertexPositionColorNormal
                                    {
                                        Color = this.mycolor,
                                        Normal = -Vector3.UnitZ,
                                        Position = sectorPoints[1]
                                    });
                                }
                                sectorPoints.Clear();
                            }
                            // Same test for edge AC, with the plane offset chosen again for this
                            // edge's direction.
                            unitZ = Vector3.UnitZ;
                            simm = Mathes.angleBetweenVectors(unitZ, v3 - v1);
                            if ((Math.Abs(simm - 180f) < 1f) || (Math.Abs(simm) < 1f))
                            {
                                unitZ = Vector3.UnitX;
                            }
                            // Same vertical plane through the current polygon edge, met by the
                            // line through v1 and v3.
                            Vector3 crossingAC = Mathes.projectionLineInPlane(new List<Vector3> { this.points[l % count], this.points[(l + 1) % count], this.points[l % count] + unitZ }, new List<Vector3> { v1, v3 });
                            if (Math.Abs(Vector3.Distance(crossingAC, v1) + Vector3.Distance(crossingAC, v3) - Vector3.Distance(v1, v3)) < 0.0001)
                            {
                                sectorPoints.Add(crossingAC);
                            }
                            if (sectorPoints.Count == 2)
                            {
                                if (this.verifyValidad(sectorPoints[0], sectorPoints[1]))
                                {
                                    this.VPCNLines.Add(new VertexPositionColorNormal
                                    {
                                        Color = this.mycolor,
                                        Normal = -Vector3.UnitZ,
                                        Position = sectorPoints[0]
                                    });
                                    this.VPCNLines.Add(new VertexPositionColorNormal
                                    {
                                        Color = this.mycolor,
                                        Normal = -Vector3.UnitZ,
                                        Position = sectorPoints[1]
                                    });
                                }
                                sectorPoints.Clear();
                            }
                            // Same test for edge BC.
                            unitZ = Vector3.UnitZ;
                            simm = Mathes.angleBetweenVectors(unitZ, v3 - v2);
                            if ((Math.Abs(simm - 180f) < 1f) || (Math.Abs(simm) < 1f))
                            {
                                unitZ = Vector3.UnitX;
                            }
                            // Crossing of the line through v2 and v3 with the same plane.
                            Vector3 crossingBC = Mathes.projectionLineInPlane(new List<Vector3> { this.points[l % count], this.points[(l + 1) % count], this.points[l % count] + unitZ }, new List<Vector3> { v2, v3 });
                            if (Math.Abs(Vector3.Distance(crossingBC, v2) + Vector3.Distance(crossingBC, v3) - Vector3.Distance(v2, v3)) < 0.0001)
                            {
                                sectorPoints.Add(crossingBC);
                            }
                            if (sectorPoints.Count == 2)
                            {
                                if (this.verifyValidad(sectorPoints[0], sectorPoints[1]))
                                {
                                    this.VPCNLines.Add(new VertexPositionColorNormal
                                    {
                                        Color = this.mycolor,
                                        Normal = -Vector3.UnitZ,
                                        Position = sectorPoints[0]
                                    });
                                    this.VPCNLines.Add(new VertexPositionColorNormal
                                    {
                                        Color = this.mycolor,
                                        Normal = -Vector3.UnitZ,
                                        Position = sectorPoints[1]
                                    });
                                }
                                sectorPoints.Clear();
                            }
                        }
                    }

                    // deleteme is only set in the fewer-than-three branch above, so here it is
                    // true only if an earlier call set it. In that case the first zone in the
                    // terrain list that shares a marker with this one is removed and this zone's
                    // markers are released.
                    if(this.deleteme)
                    {
                        for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            // Zones match when they share at least one DrawPoint reference, which
                            // includes this zone itself if it is still in the list.
                            bool exists = this.Main.getTerrain().GeometricalZone[i].drawpoints.Any(x => drawpoints.Any(p => p == x));
                            if(exists)
                            {
                                this.Main.getTerrain().GeometricalZone.RemoveAt(i);
                                foreach (DrawPoint point in drawpoints)
                                {
                                    point.geometricalZone = null;
                                }
                                break;
                            }
                        }
                    }
                    else
                    {
                        this.VertexBufferLines = null;
                        // A run that finds no segments leaves VertexBufferLines null.
                        if (this.VPCNLines.Count != 0)
                        {
                            // WriteOnly buffer sized exactly to VPCNLines, created on Main's
                            // graphics device.
                            this.VertexBufferLines = new VertexBuffer(this.Main.getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, this.VPCNLines.Count, BufferUsage.WriteOnly);
                            // Copies each vertex field by field into a new array for SetData.
                            this.VertexBufferLines.SetData<VertexPositionColorNormal>((from x in this.VPCNLines
                                                                                       select new VertexPositionColorNormal
                                                                                       {
                                                                                           Color = x.Color,
                                                                                           Normal = x.Normal,
                                                                                           Position = x.Position
                                                                                       }).ToArray<VertexPositionColorNormal>());
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds points and center from the given markers, then starts BackgroundWorkerLines, or
        /// sets repeatLines if that worker is still running.
        /// </summary>
        public void update(List<DrawPoint> Drawpoints)
        {
            // Links the markers of the list held before the assignment below. The constructors set
            // Drawpoints to the same list first, so on those paths both lists are the same.
            foreach (DrawPoint point in this.Drawpoints)
            {
                point.geometricalZone = this;
            }
            this.drawpoints = Drawpoints;
            this.points = (from x in Drawpoints
                           select x.sphere.Position).ToList<Vector3>();

            this.center = Mathes.getCenterOfPoints(this.points);

            if (this.BackgroundWorker == null)
            {
                this.BackgroundWorkerLines = new BackgroundWorker();
                this.BackgroundWorkerLines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerLines_RunWorkerCompleted);
                this.BackgroundWorkerLines.DoWork += new DoWorkEventHandler(this.BackgroundWorkerLines_DoWork);
                this.BackgroundWorkerLines.WorkerSupportsCancellation = true;
            }
            if (this.BackgroundWorkerLines.IsBusy)
            {
                this.repeatLines = true;
            }
            else
            {
                this.BackgroundWorkerLines.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Starts the line worker without touching points, center or the markers. It sets
        /// repeatLines instead when the worker is busy.
        /// </summary>
        public void update()
        {
            if (this.BackgroundWorker == null)
            {
                this.BackgroundWorkerLines = new BackgroundWorker();
                this.BackgroundWorkerLines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorkerLines_RunWorkerCompleted);
                this.BackgroundWorkerLines.DoWork += new DoWorkEventHandler(this.BackgroundWorkerLines_DoWork);
                this.BackgroundWorkerLines.WorkerSupportsCancellation = true;
            }
            if (this.BackgroundWorkerLines.IsBusy)
            {
                this.repeatLines = true;
            }
            else
            {
                this.BackgroundWorkerLines.RunWorkerAsync();
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                this.VPCN = new List<VertexPositionColorNormal>();
                List<Vector3> terrainPoints = (from x in this.VPCNLines
                                               select x.Position).ToList<Vector3>();
                terrainPoints = terrainPoints.Distinct<Vector3>().ToList<Vector3>();
                List<Vector3> zoneLimits = new List<Vector3>();
                zoneLimits.AddRange(this.points);
                this.pointsTriangles = this.pointsTriangles.Distinct<Vector3>().ToList<Vector3>();
                terrainPoints.AddRange((from x in this.pointsTriangles
                                        where Mathes.VerifyIfPointIsInsidePolygon(zoneLimits, x)
                                        select x).ToList<Vector3>());
                this.myTriangulation = WinFormsGraphicsDevice.Class.Triangulation.TriangulationOperations.getTriangulationNoRegresion(terrainPoints, this.Main);
                for (int i = 0; i < this.myTriangulation.vertices.Count; i++)
                {
                    this.VPCN.Add(new VertexPositionColorNormal
                    {
                        Color = this.mycolor,
                        Normal = Vector3.UnitZ,
                        Position = this.myTriangulation.vertices[i]
                    });
                }
                this.VPCN = TriangulationOperations.CalculateNormals(this.VPCN, this.myTriangulation.indices, this.Main);
                List<VertexPositionColorNormal> vpcn = new List<VertexPositionColorNormal>();
                foreach (VertexPositionColorNormal normal in from x in this.VPCN
                                                             select new VertexPositionColorNormal
                                                             {
                                                                 Color = x.Color,
                                                                 Normal = x.Normal,
                                                                 Position = x.Position + Vector3.UnitZ * 0.2f - x.Normal * 0.1f
                                                             })
                {
                    vpcn.Add(normal);
                }
                this.VPCN = new List<VertexPositionColorNormal>();
                this.VPCN.AddRange(vpcn);
                List<int> ind = new List<int>();
                for (int j = 0; j < this.myTriangulation.indices.Count; j += 3)
                {
                    Vector3 vertexA = this.myTriangulation.vertices[this.myTriangulation.indices[j]];
                    Vector3 vertexB = this.myTriangulation.vertices[this.myTriangulation.indices[j + 1]];
                    Vector3 vertexC = this.myTriangulation.vertices[this.myTriangulation.indices[j + 2]];
                    Vector3 triangleCenter = Mathes.getCenterOfPoints(new List<Vector3> { vertexA, vertexB, vertexC });
                    if (Mathes.VerifyIfPointIsInsidePolygon(this.points, triangleCenter))
                    {
                        ind.Add(this.myTriangulation.indices[j]);
                        ind.Add(this.myTriangulation.indices[j + 1]);
                        ind.Add(this.myTriangulation.indices[j + 2]);
                    }
                }
                this.myTriangulation = new WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex
                {
                    indices = ind,
                    originalVertices = this.myTriangulation.originalVertices,
                    vertices = this.myTriangulation.vertices
                };
            }
            catch
            {
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (this.repeat)
                {
                    this.repeat = false;
                    this.BackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    this.VertexBuffer = null;
                    this.VertexBuffer = new VertexBuffer(this.Main.getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, this.VPCN.Count, BufferUsage.WriteOnly);
                    this.VertexBuffer.SetData<VertexPositionColorNormal>((from x in this.VPCN
                                                                          select new VertexPositionColorNormal
                                                                          {
                                                                              Color = x.Color,
                                                                              Normal = x.Normal,
                                                                              Position = x.Position
                                                                          }).ToArray<VertexPositionColorNormal>());
                    this.IndexBuffer = null;
                    this.IndexBuffer = new IndexBuffer(this.Main.getXNA().getDevice(), typeof(int), this.myTriangulation.indices.Count, BufferUsage.WriteOnly);
                    this.IndexBuffer.SetData<int>((from x in this.myTriangulation.indices
                                                   select x).ToList<int>().ToArray());


                    for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        bool exists = this.Main.getTerrain().GeometricalZone[i].drawpoints.Any(x => drawpoints.Any(p => p == x));
                        if (exists)
                        {
                            this.Main.getTerrain().GeometricalZone[i] = this;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkerLines_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private void BackgroundWorkerLines_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }

        private bool isOtherZone(GeometricalZone x) => (x != this);

        /// <summary>
        /// Tells whether both points lie on one and the same polygon edge, comparing only X and Y.
        /// A point is on the edge from corner i to corner i+1 (the last wrapping to the first) when
        /// its distances to the two ends add up to the edge length within 0.01. For edge
        /// (0,0)–(4,0) and v1 (1,0,5): 1 + 3 − 4 = 0, so v1 is on the edge whatever its height. An
        /// empty polygon, or any exception, gives false.
        /// </summary>
        public bool verifyValidad(Vector3 v1, Vector3 v2)
        {
            try
            {
                v1 = new Vector3(v1.X, v1.Y, 0f);
                v2 = new Vector3(v2.X, v2.Y, 0f);
                // Polygon corners flattened to Z = 0, so height differences between terrain
                // crossings and corners don't matter.
                List<Vector3> list = (from x in this.points select new Vector3(x.X, x.Y, 0f)).ToList();

                for (int i = 0; i < list.Count; i++)
                {
                    Vector3 A = list[i % list.Count];
                    Vector3 B = list[(i + 1) % list.Count];

                    A = new Vector3(A.X, A.Y, 0f);
                    B = new Vector3(B.X, B.Y, 0f);

                    // Both points must pass on the same edge i. One point on one edge and the
                    // other on a neighbouring edge does not count.
                    if( Math.Abs(Vector3.Distance(v1,A) + Vector3.Distance(v1,B) - Vector3.Distance(A,B)) < 0.01f &&
                        Math.Abs(Vector3.Distance(v2, A) + Vector3.Distance(v2, B) - Vector3.Distance(A, B)) < 0.01f)
                    {
                        return true;
                    }
                }
            }
            catch { }

            return false;
        }

        /// <summary>
        /// Opens a new radial menu centred on the given point over the XNA control. The Name of
        /// each item is the key RadialMenuItemClick switches on, so renaming an item here needs the
        /// matching case changed there too.
        /// </summary>
        public void radialMenu(System.Drawing.Point location, Main Main)
        {
            // Only one menu per zone: the previous one is disposed first.
            if (this.MyRadialMenu != null)
            {
                this.MyRadialMenu.Dispose();
            }
            // Stores the caller's Main, so the click handlers use the form that opened the menu.
            this.Main = Main;
            DevComponents.DotNetBar.RadialMenu control = new DevComponents.DotNetBar.RadialMenu();
            // The centring offset uses the control's Width and Height as they are at this point,
            // before Diameter is set to 180 below.
            control.Location = new System.Drawing.Point(location.X - (control.Width / 2), location.Y - (control.Height / 2));
            control.Colors.RadialMenuBackground = System.Drawing.Color.Transparent;
            // Inactive border colour given as RGB components 0xed, 0x7d, 0x31.
            control.Colors.RadialMenuInactiveBorder = System.Drawing.Color.FromArgb(0xed, 0x7d, 0x31);
            control.SubMenuEdgeWidth = 10;
            control.CloseMenuOnAppDeactivate = false;
            control.Visible = false;
            control.Diameter = 180;
            // All item clicks, top-level and sub items alike, go to RadialMenuItemClick. Closing
            // the menu disposes it through RadialMenuClosed.
            control.ItemClick += new EventHandler(this.RadialMenuItemClick);
            control.MenuOpened += new EventHandler(this.RadialMenuOpened);
            control.MenuClosed += new EventHandler(this.RadialMenuClosed);



            RadialMenuItem menuItem = new RadialMenuItem();
            //Delete
            menuItem = new RadialMenuItem();
            menuItem.Text = "";
            menuItem.Name = "delete";
            menuItem.Tooltip = "Delete";
            menuItem.Image = Resources.RadialDelete;
            control.Items.Add(menuItem);



            menuItem = new RadialMenuItem();
            //Time
            menuItem.Text = "";
            menuItem.Name = "delay";
            menuItem.Tooltip = "Time";
            menuItem.Image = Resources.radialDelay;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //color zone
            menuItem.Text = "";
            menuItem.Name = "color";
            menuItem.Tooltip = "Edit Color";
            menuItem.Image = Resources.color29x32;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //label Zone
            menuItem.Text = "";
            menuItem.Name = "label";
            menuItem.Tooltip = "Edit Label";
            menuItem.Image = Resources.text;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //Add pattern Zone
            menuItem.Text = "";
            menuItem.Name = "add";
            menuItem.Tooltip = "Add Holes";
            menuItem.Image = Resources.hole29x32;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //Export Points
            menuItem.Text = "";
            menuItem.Name = "Export";
            menuItem.Tooltip = "Export Zone Points";
            menuItem.Image = Resources.exportZone;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //Volume
            menuItem.Text = "";
            menuItem.Name = "Volume";
            menuItem.Tooltip = "Show Volume / Area";
            menuItem.Image = Resources.zoneVolume;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //Delete Points
            menuItem.Text = "";
            menuItem.Name = "EditCloud";
            menuItem.Tooltip = "Delete points";
            menuItem.Image = Resources.RadialEditCloud;
            control.Items.Add(menuItem);

            menuItem = new RadialMenuItem();
            //Volume calculation
            menuItem.Text = "";
            menuItem.Name = "voluemeZone";
            menuItem.Tooltip = "Volume calculation";
            menuItem.Image = Resources.radialPolygon;
            control.Items.Add(menuItem);

            // The three blast volume actions are added as sub items of the last top-level item,
            // the volume calculation one, so they open from that item.
            RadialMenuItem subitem;

            subitem = new RadialMenuItem();
            subitem.Name = "SetVolume";
            subitem.Text = "";
            subitem.Tooltip = "Set blast volume";
            subitem.Image = Resources.radialSetVolume;
            menuItem.SubItems.Add(subitem);

            subitem = new RadialMenuItem();
            subitem.Name = "excludeVolume";
            subitem.Text = "";
            subitem.Tooltip = "Excluded from the blast volume calculation";
            subitem.Image = Resources.radialVolumeExclude;
            menuItem.SubItems.Add(subitem);

            subitem = new RadialMenuItem();
            subitem.Name = "volumeToe";
            subitem.Text = "";
            subitem.Tooltip = "Set toe for blast volume calculation";
            subitem.Image = Resources.radialVolumeToe;
            menuItem.SubItems.Add(subitem);

            // The menu is added to the XNA control's Controls so it appears over the 3D view, and
            // only then is it opened.
            Main.getXNA().Controls.Add(control);
            control.IsOpen = true;
            this.MyRadialMenu = control;
        }

        /// <summary>
        /// Disposes the menu that was closed. MyRadialMenu keeps the reference until radialMenu
        /// replaces it.
        /// </summary>
        private void RadialMenuClosed(object sender, EventArgs e)
        {
            (sender as DevComponents.DotNetBar.RadialMenu).Dispose();
        }

        private void RadialMenuOpened(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs the action for the clicked item by its Name. Any exception from an action is
        /// swallowed, so a failing action ends with no message.
        /// </summary>
        private void RadialMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                switch (((sender as DevComponents.DotNetBar.RadialMenuItem)).Name)
                {
                    case "delete":
                        // Removes the first zone in the terrain list that shares a marker with
                        // this one, after saving an undo point. It then drops this zone's markers
                        // from the terrain's GeometricalPoints by reference.
                        for (int i = 0; i < this.Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            bool exists = this.Main.getTerrain().GeometricalZone[i].drawpoints.Any(x => drawpoints.Any(p => p == x));
                            if (exists)
                            {
                                    this.Main.UndoRedoClass.save();
                                    this.Main.getTerrain().GeometricalZone.RemoveAt(i);
                                    this.Main.getTerrain().GeometricalPoints = (from x in this.Main.getTerrain().GeometricalPoints
                                                                                where !drawpoints.Any(p=>p == x)
                                                                               select x).ToList<DrawPoint>();
                                break;
                            }
                        }
                        break;

                    case "delay":
                        {
                            // Collects only boreholes that have an in-hole detonator of the
                            // Electronic type and whose position lies inside the polygon.
                            // Boreholes with no detonator are passed over as well.
                            List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> boreholes = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
                            for (int j = 0; j < this.Main.getTerrain().BoreholesList.Count; j++)
                            {
                                if (this.Main.getTerrain().BoreholesList[j].InholeDetonator != null)
                                {
                                    if (this.Main.getTerrain().BoreholesList[j].InholeDetonator.TypeDetonator != WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                                    {
                                        continue;
                                    }
                                    if (Mathes.VerifyIfPointIsInsidePolygon(points, this.Main.getTerrain().BoreholesList[j].Position))
                                    {
                                        boreholes.Add(this.Main.getTerrain().BoreholesList[j]);
                                    }
                                }
                            }
                            // When none are found, a three-second toast is shown and nothing else
                            // is done.
                            if (boreholes.Count == 0)
                            {
                                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "Only for Electronic Detonators...",
                                                                                    null, 3000, eToastGlowColor.Blue);
                                break;
                            }
                            // The menu is disposed and an undo point saved before the modal timing
                            // dialog can change the boreholes.
                            this.MyRadialMenu.Dispose();
                            this.Main.UndoRedoClass.save();
                            new WinFormsGraphicsDevice.Controles.UpdateTime(boreholes, this.Main).ShowDialog(this.Main);
                            break;
                        }

                    // Modal dialog given this zone to edit its label.
                    case "label":
                        {
                            UpdateZoneLabel label = new UpdateZoneLabel(this);
                            label.ShowDialog(this.Main);
                            break;
                        }
                    // Modal dialog given this zone to edit its colour.
                    case "color":
                        {
                            UpdateZoneColor color = new UpdateZoneColor(this);
                            color.ShowDialog(this.Main);
                            break;
                        }
                    case "add":
                        {
                            // Replaces the terrain's arrows with one red sphere arrow of radius
                            // 0.6 per polygon corner, then switches the main window to adding a
                            // pattern.
                            this.Main.getTerrain().ArrowList.Clear();
                            this.Main.getTerrain().ArrowList.AddRange((from x in this.points select new arrow(new Sphere(x, 0.6f, this.Main.getXNA(), Color.Red), this.Main)).ToList<arrow>());
                            this.Main.clickInAddPatternButton();
                            // The pattern starts at the corner with the smallest Y. Because
                            // OrderBy is stable, the earlier corner wins when two corners share
                            // that Y.
                            this.Main.getTerrain().Pattern.startArrow(this.Main.getXNA(), new boolPlusPosition { founded = true, position = (from x in this.points
                                                                                                                                             orderby x.Y
                                                                                                                                             select x).First<Vector3>() });
                            // Pattern updating and rotation are switched off, and
                            // unableMultipleBurden is called on every Pattern control found on the
                            // XNA control.
                            this.Main.getTerrain().Pattern.Update = false;
                            this.Main.getTerrain().Pattern.Rotation = false;
                            for (int j = 0; j < this.Main.getXNA().Controls.Count; j++)
                            {
                                if (this.Main.getXNA().Controls[j].GetType() == typeof(Pattern))
                                {
                                    ((Pattern)this.Main.getXNA().Controls[j]).unableMultipleBurden();
                                }
                            }
                            break;
                        }
                    // This role is exclusive. Every zone in the terrain list loses the flag, and
                    // any zone still labelled with the role name gets an empty label, before this
                    // zone takes the flag, the volume and the label.
                    case "excludeVolume":
                        for (int k = 0; k < this.Main.getTerrain().GeometricalZone.Count; k++)
                        {
                            this.Main.getTerrain().GeometricalZone[k].isBlastVolumeExcluded = false;
                            if (this.Main.getTerrain().GeometricalZone[k].label == "Blast Volume Excluded")
                            {
                                this.Main.getTerrain().GeometricalZone[k].label = "";
                            }
                        }
                        this.IsBlastVolumeExcluded = true;

                        // Volume over this polygon. The flag and label stay set even when the
                        // result is 0.0; in that case only a toast is shown and the configured
                        // volume method is left as it was.
                        this.BlastVolumeExcluded = CalculateSurfaceAreaVolume.getVolume(this.points, Main);

                        this.label = "Blast Volume Excluded";
                        if (this.BlastVolumeExcluded == 0.0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this.Main, "This polygon can't be used to calculate the blast volume excluded...",
                                                                                    null, 3000, eToastGlowColor.Blue);
                        }
                        else
                        {
                            // A nonzero volume switches the configured volume method to
                            // ManualPolygon.
                            this.Main.getConfiguration().VolumeMet = Configuration.volumeMethod.ManualPolygon;
                        }
                        break;

                    // Same exclusive pattern as above for the toe role: the flag and matching
                    // label are cleared on all zones, then set here.
                    case "volumeToe":
                        for (int l = 0; l < this.Main.getTerrain().GeometricalZone.Count; l++)
                        {
                            this.Main.getTerrain().GeometricalZone[l].isBlastVolumeToe = false;
                            if (this.Main.getTerrain().GeometricalZone[l].label == "Blast Volume Toe")
                            {
                                this.Main.getTerrain().GeometricalZone[l].label = "";
                            }
                        }

                        this.IsBlastVolumeToe = true;

                        // A result of 0.0 again only triggers the toast, with the flag and label
                        // left in place.
                        this.BlastVolumeToe = CalculateSurfaceAreaVolume.getVolume(this.points, Main);

                        this.label = "Blast Volume Toe";
                        if (this.BlastVolumeToe == 0.0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this.Main, "This polygon can't be used to calculate the blast volume toe...",
                                                                                    null, 3000, eToastGlowColor.Blue);
                        }
                        else
                        {
                            this.Main.getConfiguration().VolumeMet = Configuration.volumeMethod.ManualPolygon;
                        }
                        break;

                    // Same exclusive pattern for the main blast volume role.
                    case "SetVolume":
                        for (int m = 0; m < this.Main.getTerrain().GeometricalZone.Count; m++)
                        {
                            // Goes through the IsBlastVolume property, which only sets the same
                            // field that the other cases write directly.
                            this.Main.getTerrain().GeometricalZone[m].IsBlastVolume = false;
                            if (this.Main.getTerrain().GeometricalZone[m].label == "Blast Volume")
                            {
                                this.Main.getTerrain().GeometricalZone[m].label = "";
                            }
                        }
                        this.IsBlastVolume = true;

                        // Writes the backing field directly. The BlastVolume property reads the
                        // same value.
                        this.blastVolume = CalculateSurfaceAreaVolume.getVolume(this.points, Main);

                        this.label = "Blast Volume";
                        if (this.blastVolume == 0.0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(this.Main, "This polygon can't be used to calculate the blast volume...",
                                                                                    null, 3000, eToastGlowColor.Blue);
                        }
                        else
                        {
                            this.Main.getConfiguration().VolumeMet = Configuration.volumeMethod.ManualPolygon;
                        }
                        break;

                    case "Export":
                        {
                            // Export dialog for this zone, shown modally.
                            exportZones export = new exportZones(this.Main, this);
                            export.ShowDialog();
                            export.Owner = this.Main;
                            break;
                        }


                    case "Volume":
                        // Volume text that Main's calculateSurfaceAreaVolume builds from the
                        // polygon, shown in a message box.
                        MessageBox.Show(this.Main.calculateSurfaceAreaVolume.getVolumeString(this.points), "Volume", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;

                    case "EditCloud":


                        // Any answer except No goes ahead; with Yes/No buttons that means Yes.
                        if (MessageBox.Show("Delete the points inside the zone?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.No)
                        {
                            List<Vector3> source = (from x in this.Main.getTriangulation().getVertexs()
                                                    select x.getPosition()).ToList<Vector3>();

                            // Nothing more happens unless at least one terrain vertex lies inside
                            // the polygon.
                            if ((from x in source.ToList<Vector3>()
                                 where Mathes.VerifyIfPointIsInsidePolygon(this.points, x)
                                 select x).ToList<Vector3>().Count != 0)
                            {
                                this.Main.getProgressBarItem().Value = 30;
                                List<Vector3> newList = new List<Vector3>();
                                // Terrain vertex positions outside the polygon become the point
                                // set for the new triangulation.
                                newList = (from x in this.Main.getTriangulation().getVertexs()
                                           select x.getPosition()).ToList<Vector3>();
                                newList = (from x in newList.ToList<Vector3>()
                                           where !Mathes.VerifyIfPointIsInsidePolygon(this.points, x)
                                           select x).ToList<Vector3>();
                                // Stores an undo point and backups on Main of boreholes,
                                // connections, crest and toe, bench settings, geometry lists,
                                // connection paths and borehole line offsets, all taken before the
                                // terrain is rebuilt.
                                this.Main.UndoRedoClass.save();
                                this.Main.BackupBoreholes = this.Main.getTerrain().BoreholesList;
                                this.Main.BackupConnections = this.Main.getTerrain().ListConnections;
                                this.Main.CrestAndToeBackUp1 = this.Main.getTerrain().CrestAndToe;
                                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand
                                {
                                    benchColor = this.Main.getConfiguration().BenchBottomColor,
                                    benchSolidTriangulation = this.Main.getConfiguration().BenchSolidTriangulation,
                                    benchAzimuth = this.Main.getBenchBottom().Azimuth,
                                    benchInclination = this.Main.getBenchBottom().Inclination,
                                    benchLevel = this.Main.getBenchBottom().Level,
                                    showIsolinesTerrain = this.Main.getConfiguration().ShowIsolinesTerrain,
                                    geometricalPoints = this.Main.getTerrain().GeometricalPoints,
                                    geometricalLines = this.Main.getTerrain().GeometricalLines,
                                    geometricalZones = this.Main.getTerrain().GeometricalZone,
                                    connectionPath = (from x in this.Main.EditPath.Connections
                                                      select WinFormsGraphicsDevice.Class.SaveFiles.editPathToSave.toFile(x)).ToList<WinFormsGraphicsDevice.Class.SaveFiles.editPathToSave>()
                                };
                                this.Main.LineBoreholesOffSetBackup = this.Main.getTerrain().LineBoreholesOffSet.getCopy();
                                // Any triangulation still running is cancelled, and Main gets a
                                // new TriangulationOperations before the next triangulation
                                // starts.
                                if (this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy || this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
                                {
                                    this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                                    this.Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                                    this.Main.setTriangulationOperations(new WinFormsGraphicsDevice.Class.Triangulation.TriangulationOperations(this.Main));
                                }
                                // These Main flags are set before StartTriangulation is called.
                                this.Main.ClearUndoInfo = false;
                                this.Main.eliminateListFragmentation = false;
                                this.Main.refindHolesPosition = true;
                                // Rebuilds the terrain from the outside points only, then puts the
                                // terrain status back to free camera.
                                this.Main.getTriangulationOperations().StartTriangulation(newList, this.Main.getConfiguration().getInitialCoordinates(), false, false, false);
                                this.Main.getConfiguration().setStatusTerrain(WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.FreeCam);
                            }
                        }
                        break;
                }


            }
            catch
            {
            }
        }

        private bool containsDrawPoint(DrawPoint x) => (from p in this.drawpoints
                                          where p == x
                                          select p).Any<DrawPoint>();

        /// <summary>
        /// Point-in-polygon test against points. Any exception from the test returns false instead
        /// of being thrown.
        /// </summary>
        public bool isPointInside(Vector3 p)
        {
            try
            {
                return Mathes.VerifyIfPointIsInsidePolygon(this.points, p);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shallow copy. The List fields and the XNA buffers are shared with this zone, so a change
        /// to one list shows in both, while Color and Vector3 values are copied. The markers keep
        /// pointing at this zone, because drawpoints is set directly rather than through the
        /// Drawpoints setter. Workers, the menu, the repeat flags and deleteme are not carried
        /// over.
        /// </summary>
        public GeometricalZone getCopy() => new GeometricalZone
        {
            drawpoints = this.drawpoints,
            index = this.index,
            Main = this.Main,
            points = this.points,
            IndexBuffer = this.IndexBuffer,
            indexFinal = this.indexFinal,
            VertexBuffer = this.VertexBuffer,
            VertexBufferLines = this.VertexBufferLines,
            VPCN = this.VPCN,
            VPCNLines = this.VPCNLines,
            mycolor=mycolor,
            myTriangulation = myTriangulation,
            center=center,
            label=label, 
            pointsTriangles = pointsTriangles,
            isBlastVolume = isBlastVolume,
            blastVolume = blastVolume,
            IsBlastVolumeExcluded = IsBlastVolumeExcluded,
            BlastVolumeExcluded = BlastVolumeExcluded,
            isBlastVolumeToe = isBlastVolumeToe,
            blastVolumeToe = blastVolumeToe,

        };

        /// <summary>
        /// Assigning a list claims every marker in it for this zone by setting its geometricalZone.
        /// A null value throws in the foreach after the field has already been set.
        /// </summary>
        public List<DrawPoint> Drawpoints
        {
            get => this.drawpoints;
            set
            {
                this.drawpoints = value;
                foreach (DrawPoint point in this.drawpoints)
                {
                    point.geometricalZone = this;
                }
            }
        }

        public RadialMenu MyRadialMenu
        {
            get
            {
                return this.myRadialMenu;
            }

            set
            {
                this.myRadialMenu = value;
            }
        }

        /// <summary>
        /// These blast volume properties, like those below, only get and set their backing fields,
        /// with no checks or side effects.
        /// </summary>
        public bool IsBlastVolume
        {
            get
            {
                return this.isBlastVolume;
            }

            set
            {
                this.isBlastVolume = value;
            }
        }

        public double BlastVolume
        {
            get
            {
                return this.blastVolume;
            }

            set
            {
                this.blastVolume = value;
            }
        }

        public bool IsBlastVolumeExcluded
        {
            get
            {
                return this.isBlastVolumeExcluded;
            }

            set
            {
                this.isBlastVolumeExcluded = value;
            }
        }

        public double BlastVolumeExcluded
        {
            get
            {
                return this.blastVolumeExcluded;
            }

            set
            {
                this.blastVolumeExcluded = value;
            }
        }

        public double BlastVolumeToe
        {
            get
            {
                return this.blastVolumeToe;
            }

            set
            {
                this.blastVolumeToe = value;
            }
        }

        public bool IsBlastVolumeToe
        {
            get
            {
                return this.isBlastVolumeToe;
            }

            set
            {
                this.isBlastVolumeToe = value;
            }
        }
    }
}
