/*
 * Represents a polygon zone drawn over the terrain mesh. The outline is a list of DrawPoint
 * markers whose sphere positions supply its vertices, and the zone also carries a colour, a label
 * and flags marking it as the blast, excluded or toe volume polygon. Rebuilding copies the marker
 * positions into points, clips the terrain triangles inside the outline against its edges to build
 * a line buffer, and then triangulates the clipped points into a filled mesh with vertex and index
 * buffers. Each zone sits in the terrain's GeometricalZone list and finds its own entry there by
 * shared DrawPoint instances. A radial menu offers deletion, labels, colours, volume roles, hole
 * placement, export and removal of terrain points inside the zone.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.Pattern;
using WinFormsGraphicsDevice.Properties;
using XNAControl;

namespace WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements
{
    /// <summary>
    /// Fields marked NonSerialized are left out of the serialized state. These are the owning form,
    /// the fill buffers, the marker list and the center.
    /// </summary>
    [Serializable()]
    public class GeometricalZone
    {
        /// <summary>
        /// Owning form, used to reach the terrain, triangulation, graphics device and
        /// configuration. It is null after the parameterless constructor until radialMenu or
        /// getCopy assigns it.
        /// </summary>
        [NonSerialized()] private Main Main;
        /// <summary>
        /// Buffers of the filled zone mesh, created in the fill worker's completion handler from
        /// VPCN and myTriangulation.indices.
        /// </summary>
        [NonSerialized()] public IndexBuffer IndexBuffer;
        [NonSerialized()] public VertexBuffer VertexBuffer;
        /// <summary>
        /// Line-list buffer of the outline segments built by updateWithoutBackGW. It is left null
        /// when clipping produced no segment.
        /// </summary>
        public VertexBuffer VertexBufferLines;
        /// <summary>
        /// Colour written into every vertex of both buffers. It is random per channel unless a
        /// constructor receives one.
        /// </summary>
        public Color mycolor;
        /// <summary>
        /// Workers for the fill mesh, the outline lines and the rebuild of all zones; the last one
        /// runs updateWithoutBackGW for every zone in the terrain list.
        /// </summary>
        private BackgroundWorker BackgroundWorker;
        private BackgroundWorker BackgroundWorkerLines;
        private BackgroundWorker backGroundLineAll;

        /// <summary>
        /// Set when a rebuild is requested while the matching worker is busy. The fill completion
        /// handler checks repeat, clears it and runs the worker again; update methods set
        /// repeatLines when the line worker is busy.
        /// </summary>
        public bool repeat;
        public bool repeatLines;
        /// <summary>
        /// Markers defining the outline in order; each marker's sphere position becomes one entry
        /// of points.
        /// </summary>
        [NonSerialized()] List<DrawPoint> drawpoints = new List<DrawPoint>();

        /// <summary>
        /// Set when the outline has fewer than three points; a set flag sends updateWithoutBackGW
        /// into its removal branch instead of building a buffer.
        /// </summary>
        bool deleteme;
        List<List<int>> index = new List<List<int>>();
        /// <summary>
        /// Vertices of the filled mesh, rebuilt by BackgroundWorker_DoWork and uploaded by its
        /// completion handler.
        /// </summary>
        List<VertexPositionColorNormal> VPCN = new List<VertexPositionColorNormal>();
        /// <summary>
        /// Outline segments as a line list, two vertices per segment, produced by
        /// updateWithoutBackGW.
        /// </summary>
        List<VertexPositionColorNormal> VPCNLines = new List<VertexPositionColorNormal>();
        List<int> indexFinal = new List<int>();

        /// <summary>
        /// Average of points as returned by Mathes.getCenterOfPoints, recomputed whenever points is
        /// taken from the markers.
        /// </summary>
        [NonSerialized()] public Vector3 center;


        /// <summary>
        /// Outline vertices in drawing order, closed implicitly: edge i joins points[i] and
        /// points[(i + 1) % Count].
        /// </summary>
        public List<Vector3> points = new List<Vector3>();
        /// <summary>
        /// Corners of every terrain triangle visited during clipping, three per triangle. The fill
        /// stage keeps the distinct ones that lie inside the outline.
        /// </summary>
        List<Vector3> pointsTriangles = new List<Vector3>();

        /// <summary>
        /// Setting the list also points each marker's geometricalZone back at this zone, so the
        /// markers and the zone stay linked.
        /// </summary>
        public List<DrawPoint> Drawpoints
        {
            get { return drawpoints; }
            set { drawpoints = value; foreach (var x in drawpoints) { x.geometricalZone = this; } }
        }

        /// <summary>
        /// Shown name of the zone. The volume menu actions overwrite it with fixed texts, and those
        /// texts are also cleared from other zones when a role moves.
        /// </summary>
        public string label = "";

        /// <summary>
        /// Menu built by radialMenu; a new call disposes the previous one first.
        /// </summary>
        public DevComponents.DotNetBar.RadialMenu MyRadialMenu { get => myRadialMenu; set => myRadialMenu = value; }

        private RadialMenu myRadialMenu;

        /// <summary>
        /// Blast volume role. Only one zone holds it at a time, because the SetVolume action clears
        /// the flag on all zones before setting it here. The value comes from
        /// CalculateSurfaceAreaVolume.getVolume over points.
        /// </summary>
        public bool IsBlastVolume { get => isBlastVolume; set => isBlastVolume = value; }
        public double BlastVolume { get => blastVolume; set => blastVolume = value; }

        private bool isBlastVolume;
        private double blastVolume;

        /// <summary>
        /// Excluded volume role, assigned the same way by the excludeVolume menu action.
        /// </summary>
        public bool IsBlastVolumeExcluded { get => isBlastVolumeExcluded; set => isBlastVolumeExcluded = value; }

        public double BlastVolumeExcluded { get => blastVolumeExcluded; set => blastVolumeExcluded = value; }

        /// <summary>
        /// Result of the last fill triangulation: vertex positions and a flat index list in
        /// triples, trimmed to triangles inside the outline.
        /// </summary>
        private WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex myTriangulation = new WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex();

        private double blastVolumeExcluded;
        private bool isBlastVolumeExcluded;
        /// <summary>
        /// Toe volume role, assigned the same way by the volumeToe menu action.
        /// </summary>
        public double BlastVolumeToe { get => blastVolumeToe; set => blastVolumeToe = value; }

        private double blastVolumeToe;

        public bool IsBlastVolumeToe { get => isBlastVolumeToe; set => isBlastVolumeToe = value; }

        private bool isBlastVolumeToe;

        /// <summary>
        /// Leaves every field at its initializer; getCopy uses it and then sets the fields itself.
        /// </summary>
        public GeometricalZone()
        {


        }
        /// <summary>
        /// Builds a zone from new markers with a random colour and a numbered label, then starts
        /// the rebuild through update. This constructor does not add the zone to the terrain list
        /// itself.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints)
        {
            this.points = points;
            this.Main = Main;
            Drawpoints = drawpoints;

            // Numbering counts the zones already in the list, so with three zones present the
            // label reads ZONE 4.
            label = "ZONE " + (Main.getTerrain().GeometricalZone.Count + 1).ToString();


            Random r = new Random();


            // Random.Next excludes its upper bound, so each channel falls between 0 and 254.
            mycolor = new Color(r.Next(0, 255), r.Next(0, 255), r.Next(0, 255));
            update(Drawpoints);
        }
        /// <summary>
        /// Same as the first constructor, but the label and colour come from the caller.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints, string label, Color color)
        {

            this.points = points;
            this.Main = Main;
            Drawpoints = drawpoints;

            Random r = new Random();


            mycolor = color;
            this.label = label;
            update(Drawpoints);
        }

        /// <summary>
        /// Links stored coordinates to existing markers by snapping each coordinate to the nearest
        /// marker in allPoints by 3D distance. No rebuild is started, and points keeps the raw
        /// coordinates passed in. Two coordinates with the same nearest marker add it twice. An
        /// empty allPoints makes First throw, and the empty catch then leaves Drawpoints with only
        /// the markers matched so far.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, string label, Color color, bool dontUpdate, List<DrawPoint> allPoints)
        {
            try
            {
                this.points = points;
                this.Main = Main;
                Drawpoints = new List<DrawPoint>();
                for (int i = 0; i < points.Count; i++)
                {
                    // For a coordinate (10,0,0) and markers at (9,0,0) and (12,0,0), the distances
                    // 1 and 2 pick the first marker.
                    var p = allPoints.Select(x => new { x, distance = Vector3.Distance(x.sphere.Position, points[i]) }).OrderBy(x => x.distance).First().x;
                    p.geometricalZone = this;
                    Drawpoints.Add(p);
                }

                mycolor = color;
                this.label = label;
            }
            catch
            {
            }


        }
        /// <summary>
        /// Same as the first constructor, but the label comes from the caller while the colour is
        /// still random.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints, string label)
        {


            this.label = label;
            this.points = points;
            this.Main = Main;
            Drawpoints = drawpoints;

            Random r = new Random();


            mycolor = new Color(r.Next(0, 255), r.Next(0, 255), r.Next(0, 255));
            update(Drawpoints);
        }
        /// <summary>
        /// Links the markers and derives points and center from their sphere positions without
        /// starting any rebuild. The buffers keep whatever they held, which is null for a new zone.
        /// </summary>
        public GeometricalZone(List<Vector3> points, Main Main, List<DrawPoint> drawpoints, string label, bool noUpdate)
        {


            this.label = label;
            this.points = points;
            this.Main = Main;
            Drawpoints = drawpoints;


            Random r = new Random();


            mycolor = new Color(r.Next(0, 255), r.Next(0, 255), r.Next(0, 255));


            foreach (var x in Drawpoints)
            {

                x.geometricalZone = this;
            }
            this.drawpoints = Drawpoints;
            // The passed points list is discarded here in favour of the marker positions.
            this.points = Drawpoints.Select(x => x.sphere.Position).ToList();
            center = Mathes.getCenterOfPoints(this.points);
        }
        /// <summary>
        /// Relinks the markers, adopts the new list and recomputes points and center on the calling
        /// thread. It then starts the line worker, or sets repeatLines if that worker is busy.
        /// </summary>
        public void updateWithoutUpdate(List<DrawPoint> Drawpoints)
        {
            // This loop walks the list held before the assignment below, so it relinks the
            // previous markers; the new list's markers are not relinked here.
            foreach (var x in this.Drawpoints)
            {

                x.geometricalZone = this;
            }
            drawpoints = Drawpoints;
            points = Drawpoints.Select(x => x.sphere.Position).ToList();
            center = Mathes.getCenterOfPoints(points);

            if (BackgroundWorker == null)
            {
                // The line worker is created with its completion and work handlers and with
                // cancellation support.
                BackgroundWorkerLines = new BackgroundWorker();

                BackgroundWorkerLines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerLines_RunWorkerCompleted);
                BackgroundWorkerLines.DoWork += new DoWorkEventHandler(BackgroundWorkerLines_DoWork);
                BackgroundWorkerLines.WorkerSupportsCancellation = true;
            }
            // A busy worker is not started again, since RunWorkerAsync throws on a busy
            // BackgroundWorker; the request is recorded in repeatLines instead.
            if (BackgroundWorkerLines.IsBusy)
            {
                repeatLines = true;

            }
            else
            {
                BackgroundWorkerLines.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Starts a worker that rebuilds the outline lines of every zone in the terrain list, and
        /// meanwhile refreshes each zone's points and center from its markers on the calling
        /// thread. RunWorkerAsync returns at once, so both loops run at the same time over the same
        /// zones. Exceptions on the calling side are swallowed.
        /// </summary>
        public void updateWithoutBackgroundWorker()
        {
            try
            {
                backGroundLineAll = new BackgroundWorker();
                backGroundLineAll.DoWork += new DoWorkEventHandler(BackGroundLineAll_DoWork);
                backGroundLineAll.RunWorkerAsync();

                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    Main.getTerrain().GeometricalZone[i].points = Main.getTerrain().GeometricalZone[i].Drawpoints.Select(x => x.sphere.Position).ToList();
                    Main.getTerrain().GeometricalZone[i].center = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Main.getTerrain().GeometricalZone[i].points);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the worker thread and passes each zone its own marker list, so each zone
        /// rebuilds with the markers it already holds.
        /// </summary>
        private void BackGroundLineAll_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
            {
                Main.getTerrain().GeometricalZone[i].updateWithoutBackGW(Main.getTerrain().GeometricalZone[i].Drawpoints);
            }
        }

        /// <summary>
        /// Builds the outline line buffer synchronously by clipping terrain triangles against the
        /// outline. It collects the triangles of every Sector50 cell whose centre is inside the
        /// outline. For each triangle edge and each outline edge it computes a hit point, and two
        /// hits lying on the same outline edge become one segment. Any exception ends the method
        /// silently and keeps the state reached so far.
        /// </summary>
        public void updateWithoutBackGW(List<DrawPoint> Drawpoints)
        {
            try
            {
                foreach (var x in this.Drawpoints)
                {

                    x.geometricalZone = this;
                }
                drawpoints = Drawpoints;
                points = Drawpoints.Select(x => x.sphere.Position).ToList();

                VPCNLines = new List<VertexPositionColorNormal>();
                VPCN = new List<VertexPositionColorNormal>();

                // Vertex positions of the terrain triangulation, indexed by the A, B and C fields
                // of its triangles.
                List<MyTriangulationStructure.Vertex> vertexList = Main.getTriangulation().getVertexs();
                VertexBufferLines = null;
                VertexBufferLines = null;

                // An outline needs three vertices to enclose an area. With fewer, the zone sets
                // deleteme and filters itself out of the terrain list by reference before
                // returning.
                if (points.Count < 3)
                {
                    deleteme = true;
                    Main.getTerrain().GeometricalZone = Main.getTerrain().GeometricalZone.Where(x => x != this).ToList();
                    return;
                }
                List<MyTriangulationStructure.Triangle> tempTriangles = new List<MyTriangulationStructure.Triangle>();


                pointsTriangles = new List<Vector3>();

                // Sector50 is a nested list of cells, each holding terrain triangles. A whole cell
                // is taken when its centre lies inside the outline, so the triangles of cells
                // crossing the edge are kept or dropped together with their cell.
                for (int i = 0; i < Main.getTriangulation().Sector50.Count; i++)
                {
                    for (int j = 0; j < Main.getTriangulation().Sector50[i].Count; j++)
                    {
                        if (Mathes.VerifyIfPointIsInsidePolygon(points, Main.getTriangulation().Sector50[i][j].Center))
                            tempTriangles.AddRange(Main.getTriangulation().Sector50[i][j].Triangles);
                    }
                }


                // A triangle listed in several cells is kept once, using the Triangle type's
                // equality.
                tempTriangles = tempTriangles.Distinct().ToList();
                for (int i = 0; i < tempTriangles.Count; i++)
                {

                    int A = tempTriangles[i].A;
                    int B = tempTriangles[i].B;
                    int C = tempTriangles[i].C;
                    Vector3 triangleP1 = vertexList[A].getPosition();
                    Vector3 triangleP2 = vertexList[B].getPosition();
                    Vector3 triangleP3 = vertexList[C].getPosition();
                    pointsTriangles.Add(triangleP1);
                    pointsTriangles.Add(triangleP2);
                    pointsTriangles.Add(triangleP3);

                    // Hits are gathered per triangle across all outline edges and consumed two at
                    // a time. A single leftover hit is dropped when the next triangle starts.
                    List<Vector3> intersectionTempPoints = new List<Vector3>();
                    Vector3 center = Mathes.getCenterOfPoints(points);
                    int lenght = points.Count;


                    for (int pointsObjects = 0; pointsObjects < points.Count; pointsObjects++)
                    {

                        // The cutting plane passes through the outline edge and through the edge
                        // start offset by dir. When the triangle edge's angle to UnitZ is within 1
                        // of 0 or 180, UnitX replaces UnitZ as the offset.
                        Vector3 dir = Vector3.UnitZ;
                        float angle1 = Mathes.angleBetweenVectors(dir, triangleP2 - triangleP1);
                        if ((Math.Abs(angle1 - 180) < 1) || Math.Abs(angle1) < 1) dir = Vector3.UnitX;
                        // The modulo pairs the last outline vertex with the first, so the closing
                        // edge is tested too.
                        var projectedLineB1 = Mathes.projectionLineInPlane(new List<Vector3>() { points[pointsObjects % lenght], points[(pointsObjects + 1) % lenght], points[(pointsObjects % lenght)] + dir }, new List<Vector3>() { triangleP1, triangleP2 });
                        // Keeps the hit only if it lies on the segment between the two corners,
                        // meaning its distances to both ends add up to the segment length. With
                        // corners (0,0,0) and (2,0,0), a hit at (1,0,0) gives 1 + 1 - 2 = 0 and is
                        // kept. A hit at (3,0,0) gives 3 + 1 - 2 = 2 and is dropped.
                        if (Math.Abs(Vector3.Distance(projectedLineB1, triangleP1) + Vector3.Distance(projectedLineB1, triangleP2) - Vector3.Distance(triangleP1, triangleP2)) < 0.0001)
                            intersectionTempPoints.Add(projectedLineB1);
                        // Two collected hits form a candidate segment. It is added only if
                        // verifyValidad finds both ends on one outline edge in plan view, and the
                        // hit list is cleared either way.
                        if (intersectionTempPoints.Count == 2)
                        {
                            if (verifyValidad(intersectionTempPoints[0], intersectionTempPoints[1]))
                            {
                                // Line-list vertices go in pairs, so both ends are added together
                                // with the zone colour and a downward normal.
                                VPCNLines.Add(new VertexPositionColorNormal()
                                {
                                    Color = mycolor,
                                    Normal = -Vector3.UnitZ,
                                    Position = intersectionTempPoints[0]
                                });
                                VPCNLines.Add(new VertexPositionColorNormal()
                                {
                                    Color = mycolor,
                                    Normal = -Vector3.UnitZ,
                                    Position = intersectionTempPoints[1]
                                });
                            }
                            intersectionTempPoints.Clear();
                        }


                        // Same test for the triangle edge from the first corner to the third.
                        dir = Vector3.UnitZ;
                        angle1 = Mathes.angleBetweenVectors(dir, triangleP3 - triangleP1);
                        if ((Math.Abs(angle1 - 180) < 1) || Math.Abs(angle1) < 1) dir = Vector3.UnitX;
                        var projectedLineA1 = Mathes.projectionLineInPlane(new List<Vector3>() { points[pointsObjects % lenght], points[(pointsObjects + 1) % lenght], points[(pointsObjects % lenght)] + dir }, new List<Vector3>() { triangleP1, triangleP3 });
                        if (Math.Abs(Vector3.Distance(projectedLineA1, triangleP1) + Vector3.Distance(projectedLineA1, triangleP3) - Vector3.Distance(triangleP1, triangleP3)) < 0.0001)
                            intersectionTempPoints.Add(projectedLineA1);

                        if (intersectionTempPoints.Count == 2)
                        {
                            if (verifyValidad(intersectionTempPoints[0], intersectionTempPoints[1]))
                            {
                                VPCNLines.Add(new VertexPositionColorNormal()
                                {
                                    Color = mycolor,
                                    Normal = -Vector3.UnitZ,
                                    Position = intersectionTempPoints[0]
                                });
                                VPCNLines.Add(new VertexPositionColorNormal()
                                {
                                    Color = mycolor,
                                    Normal = -Vector3.UnitZ,
                                    Position = intersectionTempPoints[1]
                                });
                            }
                            intersectionTempPoints.Clear();
                        }

                        // Same test for the triangle edge from the second corner to the third.
                        dir = Vector3.UnitZ;
                        angle1 = Mathes.angleBetweenVectors(dir, triangleP3 - triangleP2);
                        if ((Math.Abs(angle1 - 180) < 1) || Math.Abs(angle1) < 1) dir = Vector3.UnitX;
                        var projectedLineB11 = Mathes.projectionLineInPlane(new List<Vector3>() { points[pointsObjects % lenght], points[(pointsObjects + 1) % lenght], points[(pointsObjects % lenght)] + dir }, new List<Vector3>() { triangleP2, triangleP3 });
                        if (Math.Abs(Vector3.Distance(projectedLineB11, triangleP2) + Vector3.Distance(projectedLineB11, triangleP3) - Vector3.Distance(triangleP2, triangleP3)) < 0.0001)
                            intersectionTempPoints.Add(projectedLineB11);
                        if (intersectionTempPoints.Count == 2)
                        {
                            if (verifyValidad(intersectionTempPoints[0], intersectionTempPoints[1]))
                            {
                                VPCNLines.Add(new VertexPositionColorNormal()
                                {
                                    Color = mycolor,
                                    Normal = -Vector3.UnitZ,
                                    Position = intersectionTempPoints[0]
                                });
                                VPCNLines.Add(new VertexPositionColorNormal()
                                {
                                    Color = mycolor,
                                    Normal = -Vector3.UnitZ,
                                    Position = intersectionTempPoints[1]
                                });
                            }
                            intersectionTempPoints.Clear();
                        }
                    }

                }


                // Removal branch: the first zone in the terrain list that shares any marker
                // instance with this one is removed, and this zone's markers are unlinked.
                // Matching by markers also finds the entry when the list holds a different object
                // with the same markers, such as a result of getCopy.
                if (deleteme)
                {
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        if (Main.getTerrain().GeometricalZone[i].drawpoints.Any(x => drawpoints.Any(p => p == x)))
                        {
                            Main.getTerrain().GeometricalZone.RemoveAt(i);
                            foreach (DrawPoint x in drawpoints)
                            {
                                x.geometricalZone = null;
                            }
                            break;
                        }
                    }
                    return;
                }


                // With no segments the line buffer stays null and no buffer is created.
                VertexBufferLines = null;
                if (VPCNLines.Count == 0) return;
                // The buffer is sized to the segment vertex count and written once; SetData
                // uploads a fresh array built from the list.
                VertexBufferLines = new VertexBuffer(Main.getXNA().getDevice(),
                    VertexPositionColorNormal.VertexDeclaration, VPCNLines.Count,
                    BufferUsage.WriteOnly);

                VertexBufferLines.SetData(VPCNLines.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position
                }).ToArray());
            }

            catch { }

        }
        /// <summary>
        /// Called by the constructors. It links markers and refreshes points and center on the
        /// calling thread, then hands the line rebuild to a background worker, or sets repeatLines
        /// when that worker is already running.
        /// </summary>
        public void update(List<DrawPoint> Drawpoints)
        {


            foreach (var x in this.Drawpoints)
            {

                x.geometricalZone = this;
            }
            drawpoints = Drawpoints;
            points = Drawpoints.Select(x => x.sphere.Position).ToList();
            center = Mathes.getCenterOfPoints(points);

            if (BackgroundWorker == null)
            {
                BackgroundWorkerLines = new BackgroundWorker();

                BackgroundWorkerLines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerLines_RunWorkerCompleted);
                BackgroundWorkerLines.DoWork += new DoWorkEventHandler(BackgroundWorkerLines_DoWork);
                BackgroundWorkerLines.WorkerSupportsCancellation = true;
            }
            if (BackgroundWorkerLines.IsBusy)
            {
                repeatLines = true;

            }
            else
            {
                BackgroundWorkerLines.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Requests the same background rebuild without changing markers, points or center.
        /// </summary>
        public void update()
        {

            if (BackgroundWorker == null)
            {
                BackgroundWorkerLines = new BackgroundWorker();

                BackgroundWorkerLines.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerLines_RunWorkerCompleted);
                BackgroundWorkerLines.DoWork += new DoWorkEventHandler(BackgroundWorkerLines_DoWork);
                BackgroundWorkerLines.WorkerSupportsCancellation = true;
            }
            if (BackgroundWorkerLines.IsBusy)
            {
                repeatLines = true;

            }
            else
            {
                BackgroundWorkerLines.RunWorkerAsync();
            }
        }




        /// <summary>
        /// Builds the filled mesh from the clipped outline. The distinct segment endpoints and the
        /// distinct terrain triangle corners inside the outline are triangulated, coloured, given
        /// normals, raised and then trimmed to triangles inside the outline. It reads VPCNLines and
        /// pointsTriangles, so the line stage must have filled them first. Exceptions are
        /// swallowed, leaving whatever state was reached.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                VPCN = new List<VertexPositionColorNormal>();

                List<Vector3> allLinesPoints = VPCNLines.Select(x => x.Position).ToList();
                allLinesPoints = allLinesPoints.Distinct().ToList();
                // Separate copy of the outline used for the inside test on triangle corners.
                List<Vector3> zoneLimits = new List<Vector3>();
                zoneLimits.AddRange(points);
                pointsTriangles = pointsTriangles.Distinct().ToList();
                allLinesPoints.AddRange(pointsTriangles.Where(x => Mathes.VerifyIfPointIsInsidePolygon(zoneLimits, x)).ToList());




                // Triangulates the collected points; the result's indices come in triples, one
                // triple per triangle.
                myTriangulation = WinFormsGraphicsDevice.Class.Triangulation.TriangulationOperations.getTriangulationNoRegresion(allLinesPoints, Main);


                for (int i = 0; i < myTriangulation.vertices.Count; i++)
                {
                    VPCN.Add(new VertexPositionColorNormal()
                    {
                        Color = mycolor,
                        Normal = Vector3.UnitZ,
                        Position = myTriangulation.vertices[i]
                    });
                }

                // Normals are computed from the triangle indices and replace the placeholder UnitZ
                // set above.
                VPCN = TriangulationOperations.CalculateNormals(VPCN, myTriangulation.indices, Main);

                List<VertexPositionColorNormal> temp2 = new List<VertexPositionColorNormal>();
                // Each vertex is raised 0.2 along Z and moved 0.1 against its normal, so the fill
                // sits just above the terrain. With a normal of (0,0,1), a point at height 100
                // ends at 100 + 0.2 - 0.1 = 100.1.
                temp2 = VPCN.Select(x => new VertexPositionColorNormal()
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position + Vector3.UnitZ * 0.2f - x.Normal * 0.1f

                }).ToList();
                VPCN = new List<VertexPositionColorNormal>();
                VPCN.AddRange(temp2);
                List<int> intictsTemp = new List<int>();
                // Keeps only triangles whose centroid lies inside the outline, trimming triangles
                // that bridge concave bays or lie outside. Only indices are dropped; the vertex
                // list is untouched.
                for (int i = 0; i < myTriangulation.indices.Count; i += 3)
                {


                    Vector3 p1 = myTriangulation.vertices[myTriangulation.indices[i]];
                    Vector3 p2 = myTriangulation.vertices[myTriangulation.indices[i + 1]];
                    Vector3 p3 = myTriangulation.vertices[myTriangulation.indices[i + 2]];

                    Vector3 c12 = Mathes.getCenterOfPoints(new List<Vector3>() { p1, p2, p3 });
                    if (Mathes.VerifyIfPointIsInsidePolygon(points, c12))
                    {
                        intictsTemp.Add(myTriangulation.indices[i]);
                        intictsTemp.Add(myTriangulation.indices[i + 1]);
                        intictsTemp.Add(myTriangulation.indices[i + 2]);
                    }
                }

                // Vertices are kept unchanged, so every remaining index still refers to the
                // matching entry of VPCN.
                myTriangulation = new MyTriangulationStructure.ListVector3AndIndex()
                {
                    indices = intictsTemp,
                    originalVertices = myTriangulation.originalVertices,
                    vertices = myTriangulation.vertices
                };
            }
            catch { }
            {
            }
        }

        /// <summary>
        /// If another fill rebuild was requested meanwhile, it clears repeat and runs the worker
        /// again without touching the buffers. Otherwise it uploads VPCN and the trimmed indices
        /// into new buffers on the graphics device. It then stores this instance in the terrain
        /// list slot of the first zone that shares a marker with it.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {


            try
            {

                if (repeat)
                {
                    repeat = false;
                    BackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    VertexBuffer = null;
                    VertexBuffer = new VertexBuffer(Main.getXNA().getDevice(),
                        VertexPositionColorNormal.VertexDeclaration, VPCN.Count,
                        BufferUsage.WriteOnly);

                    VertexBuffer.SetData(VPCN.Select(x => new VertexPositionColorNormal()
                    {
                        Color = x.Color,
                        Normal = x.Normal,
                        Position = x.Position
                    }).ToArray());

                    IndexBuffer = null;
                    // The index element type is int, so indices are 32-bit and vertex counts above
                    // 65535 can still be addressed.
                    IndexBuffer = new IndexBuffer(Main.getXNA().getDevice(),
                        typeof(int), myTriangulation.indices.Count, BufferUsage.WriteOnly);

                    IndexBuffer.SetData(myTriangulation.indices.Select(x => (int)x).ToList().ToArray());
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        if (Main.getTerrain().GeometricalZone[i].drawpoints.Any(x => drawpoints.Any(p => p == x)))
                        {
                            // The slot is overwritten, so the list ends up holding this object
                            // even if it held another zone with the same markers.
                            Main.getTerrain().GeometricalZone[i] = this;
                            break;
                        }
                    }
                }
            }


            catch
            {
            }
            {
            }
        }
        private void BackgroundWorkerLines_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

            }
            catch { }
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
            {
            }
        }

        /// <summary>
        /// Tests whether a candidate segment lies along the outline in plan view. Z is dropped from
        /// both ends and from the outline, and the result is true as soon as one edge, including
        /// the closing edge, has both ends within 0.01 by the distance-sum test. For the edge
        /// (0,0)-(4,0), ends at (1,0) and (3,0) both sum to 4, so the result is true. An end at
        /// (1,1) gives 1.414 + 3.162 - 4 ≈ 0.58 and fails.
        /// </summary>
        public bool verifyValidad(Vector3 v1, Vector3 v2)
        {
            try
            {
                v1 = new Vector3(v1.X, v1.Y, 0);
                v2 = new Vector3(v2.X, v2.Y, 0);
                List<Vector3> Limits = points.Select(x => new Vector3(x.X, x.Y, 0)).ToList();
                for (int i = 0; i < Limits.Count; i++)
                {
                    Vector3 p1 = Limits[i % Limits.Count];
                    Vector3 p2 = Limits[(i + 1) % Limits.Count];
                    p1 = new Vector3(p1.X, p1.Y, 0);
                    p2 = new Vector3(p2.X, p2.Y, 0);
                    if (Math.Abs(Vector3.Distance(v1, p1) + Vector3.Distance(v1, p2) - Vector3.Distance(p1, p2)) < 0.01
                        && Math.Abs(Vector3.Distance(v2, p1) + Vector3.Distance(v2, p2) - Vector3.Distance(p1, p2)) < 0.01)
                        return true;
                }
            }
            catch { }
            {
            }
            // An empty outline, no matching edge or any exception all give false.
            return false;
        }

        /// <summary>
        /// Replaces any open zone menu with a new radial menu centred on the given location: nine
        /// actions plus a volume item with three sub-items. Each item's Name is the key
        /// RadialMenuItemClick switches on, so renaming an item disconnects its action. It also
        /// stores the passed form in Main, which the handlers then use.
        /// </summary>
        public void radialMenu(System.Drawing.Point location, Main Main)
        {
            if (MyRadialMenu != null)
            {
                MyRadialMenu.Dispose();
            }
            this.Main = Main;

            RadialMenu radialMenu1 = new RadialMenu();
            // Subtracting half the menu's width and height places its centre on the given point;
            // the size is read before Diameter is set to 180.
            radialMenu1.Location = new System.Drawing.Point((location.X) - radialMenu1.Width / 2, (location.Y) - radialMenu1.Height / 2);
            radialMenu1.Colors.RadialMenuBackground = System.Drawing.Color.Transparent;
            radialMenu1.Colors.RadialMenuInactiveBorder = System.Drawing.Color.FromArgb(237, 125, 49);
            radialMenu1.SubMenuEdgeWidth = 10;

            // The menu stays open when the application loses focus.
            radialMenu1.CloseMenuOnAppDeactivate = false;
            radialMenu1.Visible = false;
            radialMenu1.Diameter = 180;

            // The handlers belong to this zone instance, so a click acts on the zone whose menu
            // was opened.
            radialMenu1.ItemClick += new EventHandler(RadialMenuItemClick);
            radialMenu1.MenuOpened += new EventHandler(RadialMenuOpened);
            radialMenu1.MenuClosed += new EventHandler(RadialMenuClosed);

            RadialMenuItem radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "delete";
            radialMenuItem1.Tooltip = "Delete";
            radialMenuItem1.Image = Resources.RadialDelete;
            radialMenu1.Items.Add(radialMenuItem1);

            RadialMenuItem b = new RadialMenuItem();
            b = new RadialMenuItem();
            b.Text = "";
            b.Name = "delay";
            b.Tooltip = "Time";
            b.Image = Resources.radialDelay;
            radialMenu1.Items.Add(b);
            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "color";
            radialMenuItem1.Tooltip = "Edit Color";
            radialMenuItem1.Image = Resources.color29x32;

            radialMenu1.Items.Add(radialMenuItem1);

            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "label";
            radialMenuItem1.Tooltip = "Edit Label";
            radialMenuItem1.Image = Resources.text;

            radialMenu1.Items.Add(radialMenuItem1);

            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "add";
            radialMenuItem1.Tooltip = "Add Holes";
            radialMenuItem1.Image = Resources.hole29x32;

            radialMenu1.Items.Add(radialMenuItem1);

            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "Export";
            radialMenuItem1.Tooltip = "Export Zone Points";
            radialMenuItem1.Image = Resources.exportZone;

            radialMenu1.Items.Add(radialMenuItem1);

            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "Volume";
            radialMenuItem1.Tooltip = "Show Volume / Area";
            radialMenuItem1.Image = Resources.zoneVolume;

            radialMenu1.Items.Add(radialMenuItem1);
            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "EditCloud";
            radialMenuItem1.Tooltip = "Delete points";
            radialMenuItem1.Image = Resources.RadialEditCloud;

            radialMenu1.Items.Add(radialMenuItem1);
            radialMenuItem1 = new RadialMenuItem();
            radialMenuItem1.Text = "";
            radialMenuItem1.Name = "voluemeZone";
            radialMenuItem1.Tooltip = "Volume calculation";
            radialMenuItem1.Image = Resources.radialPolygon;

            radialMenu1.Items.Add(radialMenuItem1);
            // Keeps a reference to the parent item so the three volume roles can be added as its
            // sub-items.
            var voluemeZone = radialMenuItem1;



            RadialMenuItem SetVolume = new RadialMenuItem();
            SetVolume.Name = "SetVolume";
            SetVolume.Text = "";
            SetVolume.Tooltip = "Set blast volume";

            SetVolume.Image = Resources.radialSetVolume;
            voluemeZone.SubItems.Add(SetVolume);

            RadialMenuItem excludeVolume = new RadialMenuItem();
            excludeVolume.Name = "excludeVolume";
            excludeVolume.Text = "";
            excludeVolume.Tooltip = "Excluded from the blast volume calculation";

            excludeVolume.Image = Resources.radialVolumeExclude;
            voluemeZone.SubItems.Add(excludeVolume);
            RadialMenuItem volumeToe = new RadialMenuItem();
            volumeToe.Name = "volumeToe";
            volumeToe.Text = "";
            volumeToe.Tooltip = "Set toe for blast volume calculation";

            volumeToe.Image = Resources.radialVolumeToe;
            voluemeZone.SubItems.Add(volumeToe);

            // The menu becomes a child of the graphics control, and the location is taken in that
            // control's coordinates.
            Main.getXNA().Controls.Add(radialMenu1);

            radialMenu1.IsOpen = true;
            MyRadialMenu = radialMenu1;
        }
        /// <summary>
        /// Closing the menu disposes it.
        /// </summary>
        private void RadialMenuClosed(object sender, EventArgs e)
        {
            (sender as RadialMenu).Dispose();
        }
        private void RadialMenuOpened(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Carries out the clicked action by item name. Several actions save an undo step before
        /// they change the terrain, and any exception inside an action is swallowed.
        /// </summary>
        private void RadialMenuItemClick(object sender, EventArgs e)
        {
            try
            {
                switch ((sender as RadialMenuItem).Name)
                {
                    case "delete":
                        // Finds this zone in the terrain list by shared markers and saves an undo
                        // step before removing it. It then drops this zone's markers from the
                        // geometrical point list. Nothing changes when no zone shares a marker.
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            if (Main.getTerrain().GeometricalZone[i].drawpoints.Any(x => drawpoints.Any(p => p == x)))
                            {
                                Main.UndoRedoClass.save();
                                Main.getTerrain().GeometricalZone.RemoveAt(i);
                                Main.getTerrain().GeometricalPoints = Main.getTerrain().GeometricalPoints.Where(x => !drawpoints.Any(p => p == x)).ToList();
                                break;
                            }
                        }
                        break;
                    case "delay":
                        {
                            // Collects boreholes inside the outline whose in-hole detonator is
                            // electronic; holes with no detonator or another type are skipped.
                            List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole> holes = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
                            for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                            {
                                if (Main.getTerrain().BoreholesList[i].InholeDetonator != null)
                                {
                                    if (Main.getTerrain().BoreholesList[i].InholeDetonator.TypeDetonator !=
                                        WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                                        continue;
                                    if (Mathes.VerifyIfPointIsInsidePolygon(points, Main.getTerrain().BoreholesList[i].Position))
                                    {
                                        holes.Add(Main.getTerrain().BoreholesList[i]);
                                    }
                                }
                            }
                            // With no matching hole, a three-second toast is shown and no undo
                            // step is saved.
                            if (holes.Count == 0)
                            {
                                DevComponents.DotNetBar.ToastNotification.Show(Main,
                                              "Only for Electronic Detonators...", null, 3000);
                                break;
                            }

                            // The menu is disposed and an undo step saved before the modal dialog
                            // can change the holes' times.
                            MyRadialMenu.Dispose();
                            Main.UndoRedoClass.save();
                            Controles.UpdateTime form = new Controles.UpdateTime(holes, Main);


                            form.ShowDialog(Main);


                        }
                        break;
                    case "label":
                        {
                            Controles.UpdateZoneLabel form = new Controles.UpdateZoneLabel(this);
                            form.ShowDialog(Main);
                        }
                        break;
                    case "color":
                        {
                            Controles.UpdateZoneColor form = new Controles.UpdateZoneColor(this);
                            form.ShowDialog(Main);
                        }
                        break;

                    case "add":
                        // Marks each outline vertex with a red arrow sphere of radius 0.6 and
                        // enters pattern mode. The pattern starts at the vertex with the lowest Y,
                        // and OrderBy is stable, so ties go to the earliest vertex in outline
                        // order.
                        Main.getTerrain().ArrowList.Clear();
                        Main.getTerrain().ArrowList.AddRange(points.Select(x => new arrow(new Sphere(x, 0.6f, Main.getXNA(), Microsoft.Xna.Framework.Color.Red), Main)).ToList());

                        Main.clickInAddPatternButton();

                        Main.getTerrain().Pattern.startArrow(Main.getXNA(), new FindAltitud.boolPlusPosition
                        {
                            founded = true,
                            position = points.OrderBy(x => x.Y).First(),
                        });
                        Main.getTerrain().Pattern.Update = false;
                        Main.getTerrain().Pattern.Rotation = false;

                        // Calls unableMultipleBurden on every Pattern panel among the graphics
                        // control's children.
                        for (int i = 0; i < Main.getXNA().Controls.Count; i++)
                        {


                            if (Main.getXNA().Controls[i].GetType() == typeof(WinFormsGraphicsDevice.Controles.Pattern.Pattern))
                            {
                                ((WinFormsGraphicsDevice.Controles.Pattern.Pattern)Main.getXNA().Controls[i]).unableMultipleBurden();

                            }
                        }

                        break;
                    case "excludeVolume":
                        // Only one zone may be the excluded polygon. The flag and the matching
                        // label are cleared on every zone, this one included, before they are set
                        // here.
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            Main.getTerrain().GeometricalZone[i].isBlastVolumeExcluded = false;
                            if (Main.getTerrain().GeometricalZone[i].label == "Blast Volume Excluded")
                            {
                                Main.getTerrain().GeometricalZone[i].label = "";
                            }

                        }
                        IsBlastVolumeExcluded = true;
                        BlastVolumeExcluded = MathematicalAndLogicalClass.CalculateSurfaceAreaVolume.getVolume(points, Main);
                        label = "Blast Volume Excluded";

                        // A zero volume shows a toast and skips the switch of the volume method.
                        // The flag, value and label set above remain as they are.
                        if (BlastVolumeExcluded == 0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(Main,
                             "This polygon can't be used to calculate the blast volume excluded...", null, 3000);
                            break;
                        }

                        // A non-zero volume switches the configured volume method to the manual
                        // polygon.
                        Main.getConfiguration().VolumeMet = WinFormsGraphicsDevice.Class.General_Class.Configuration.volumeMethod.ManualPolygon;
                        break;
                    case "volumeToe":
                        // Same steps for the toe polygon: clear the role on every zone, then set
                        // it and its volume here.
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            Main.getTerrain().GeometricalZone[i].isBlastVolumeToe = false;
                            if (Main.getTerrain().GeometricalZone[i].label == "Blast Volume Toe")
                            {
                                Main.getTerrain().GeometricalZone[i].label = "";
                            }

                        }
                        isBlastVolumeToe = true;
                        BlastVolumeToe = MathematicalAndLogicalClass.CalculateSurfaceAreaVolume.getVolume(points, Main);
                        label = "Blast Volume Toe";

                        if (BlastVolumeToe == 0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(Main,
                             "This polygon can't be used to calculate the blast volume toe...", null, 3000);
                            break;
                        }

                        Main.getConfiguration().VolumeMet = WinFormsGraphicsDevice.Class.General_Class.Configuration.volumeMethod.ManualPolygon;
                        break;
                    case "SetVolume":
                        // Same steps for the blast volume polygon; the volume is written to the
                        // backing field directly.
                        for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                        {
                            Main.getTerrain().GeometricalZone[i].IsBlastVolume = false;
                            if (Main.getTerrain().GeometricalZone[i].label == "Blast Volume")
                            {
                                Main.getTerrain().GeometricalZone[i].label = "";
                            }

                        }
                        IsBlastVolume = true;
                        blastVolume = MathematicalAndLogicalClass.CalculateSurfaceAreaVolume.getVolume(points, Main);
                        label = "Blast Volume";

                        if (blastVolume == 0)
                        {
                            DevComponents.DotNetBar.ToastNotification.Show(Main,
                             "This polygon can't be used to calculate the blast volume...", null, 3000);
                            break;
                        }

                        Main.getConfiguration().VolumeMet = WinFormsGraphicsDevice.Class.General_Class.Configuration.volumeMethod.ManualPolygon;
                        break;
                    case "Export":
                        {
                            // Opens the export dialog for this zone modally.
                            Controles.ImportAndExport.exportZones form = new Controles.ImportAndExport.exportZones(Main, this);

                            form.ShowDialog();
                            form.Owner = Main;

                        }
                        break;
                    case "Volume":
                        // Shows the volume text for the outline in an information box.
                        MessageBox.Show(Main.calculateSurfaceAreaVolume.getVolumeString(points), "Volume", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "EditCloud":
                        // Removes the terrain points inside the outline by retriangulating with
                        // the rest. It stops when the user answers No or when no terrain vertex
                        // lies inside.
                        if (MessageBox.Show("Delete the points inside the zone?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            break;
                        }
                        if (Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList().Where(x => Mathes.VerifyIfPointIsInsidePolygon(points, x)).ToList().Count == 0) break;
                        Main.getProgressBarItem().Value = 30;
                        List<Vector3> intictsTemp = new List<Vector3>();
                        List<Vector3> allpoints = new List<Vector3>();
                        allpoints.AddRange(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList());
                        // The kept points are exactly those the inside test rejects.
                        allpoints = allpoints.Where(x => !Mathes.VerifyIfPointIsInsidePolygon(points, x)).ToList();

                        // Saves an undo step and keeps references to the boreholes, connections,
                        // crest and toe, bench settings, geometric elements and connection paths
                        // before the terrain is rebuilt. The lists are stored by reference; the
                        // line offsets are copied with getCopy.
                        Main.UndoRedoClass.save();

                        Main.BackupBoreholes = Main.getTerrain().BoreholesList;
                        Main.BackupConnections = Main.getTerrain().ListConnections;
                        Main.CrestAndToeBackUp1 = Main.getTerrain().CrestAndToe;

                        Main.backupsForCutAndExpand = new backupsForCutAndExpand()
                        {
                            benchColor = Main.getConfiguration().BenchBottomColor,
                            benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                            benchAzimuth = Main.getBenchBottom().Azimuth,
                            benchInclination = Main.getBenchBottom().Inclination,
                            benchLevel = Main.getBenchBottom().Level,
                            showIsolinesTerrain = Main.getConfiguration().ShowIsolinesTerrain,
                            geometricalPoints = Main.getTerrain().GeometricalPoints,
                            geometricalLines = Main.getTerrain().GeometricalLines,
                            geometricalZones = Main.getTerrain().GeometricalZone,
                            connectionPath = Main.EditPath.Connections.Select(x => editPathToSave.toFile(x)).ToList()
                        };
                        Main.LineBoreholesOffSetBackup = Main.getTerrain().LineBoreholesOffSet.getCopy();

                        // A triangulation already running is cancelled, and a fresh
                        // TriangulationOperations replaces it so the new run starts on an idle
                        // object.
                        if (Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.IsBusy || Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.IsBusy)
                        {
                            Main.getTriangulationOperations().BackgroundWorkerStartTriangulation.CancelAsync();
                            Main.getTriangulationOperations().BackgroundWorkerStartTriangulationInitial.CancelAsync();
                            Main.setTriangulationOperations(new WinFormsGraphicsDevice.Class.Triangulation.TriangulationOperations(Main));
                        }
                        Main.ClearUndoInfo = false;
                        Main.eliminateListFragmentation = false;
                        Main.refindHolesPosition = true;
                        // Starts the retriangulation from the remaining points at the configured
                        // initial coordinates, then sets the terrain status to free camera.
                        Main.getTriangulationOperations().StartTriangulation(allpoints, Main.getConfiguration().getInitialCoordinates(), false, false, false);
                        Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
                        break;

                    default:
                        break;


                }
            }
            catch
            {
            }
        }
        public bool isPointInside(Vector3 p)
        {
            try
            {
                return Mathes.VerifyIfPointIsInsidePolygon(points, p);
            }
            //When thread do the calculations, points.Count might be occurs an error because of the items deleted from the list - during the calculation
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Makes a shallow copy. Lists, buffers and the triangulation are shared by reference with
        /// this zone, so changing a list in place shows in both. The menu, the workers, the repeat
        /// flags and deleteme are not copied.
        /// </summary>
        public GeometricalZone getCopy()
        {
            GeometricalZone geometricalZone = new GeometricalZone();
            geometricalZone.drawpoints = drawpoints;
            geometricalZone.index = index;
            geometricalZone.Main = Main;
            geometricalZone.points = points;
            geometricalZone.IndexBuffer = IndexBuffer;
            geometricalZone.indexFinal = indexFinal;
            geometricalZone.VertexBuffer = VertexBuffer;
            geometricalZone.VertexBufferLines = VertexBufferLines;
            geometricalZone.VPCN = VPCN;
            geometricalZone.VPCNLines = VPCNLines;
            geometricalZone.mycolor = mycolor;
            geometricalZone.myTriangulation = myTriangulation;
            geometricalZone.center = center;
            geometricalZone.label = label;
            geometricalZone.pointsTriangles = pointsTriangles;
            geometricalZone.isBlastVolume = isBlastVolume;
            geometricalZone.blastVolume = blastVolume;
            geometricalZone.IsBlastVolumeExcluded = IsBlastVolumeExcluded;
            geometricalZone.BlastVolumeExcluded = BlastVolumeExcluded;
            geometricalZone.isBlastVolumeToe = isBlastVolumeToe;
            geometricalZone.blastVolumeToe = blastVolumeToe;
            return geometricalZone;
        }
    }
}
