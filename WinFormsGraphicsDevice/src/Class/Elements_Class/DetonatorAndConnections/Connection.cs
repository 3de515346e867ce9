/*
 * Draws and edits the surface links between pairs of boreholes on the terrain. Each Connection
 * holds two boreholes and a detonator, and update() turns them into a cylinder mesh placed near
 * the midpoint of the two holes. The mesh is stored in Points and in GPU vertex and index buffers;
 * a DualDelay unit gets two cylinders. The static methods edit the terrain's ListConnections: the
 * connect variants replace any link already joining the same pair, set in-hole detonators and
 * build the new mesh, and the delete methods remove links by borehole or by a right-click on
 * screen. update() and the editing methods discard any exception they raise.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.XNAControl;
namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    /// <summary>
    /// One link between Borehole1 and Borehole2 drawn with its detonator's type and colour; Points
    /// and both buffers are derived data that only update() rebuilds, so they stay as they are
    /// after a hole moves until update() runs again.
    /// </summary>
    public class Connection
    {
        Main main;
        private Borehole.Borehole borehole1;
        private Borehole.Borehole borehole2;
        Detonator detonator;
        public VertexBuffer VertexBuffer;
        public IndexBuffer IndexBuffer;
        /// <summary>
        /// Mesh vertices in world coordinates after update(); tryDeleteByRightClick projects them
        /// to screen for hit-testing.
        /// </summary>
        List<Vector3> points = new List<Vector3>();
        public Main Main { get => main; set => main = value; }
        public Borehole.Borehole Borehole1 { get => borehole1; set => borehole1 = value; }
        public Borehole.Borehole Borehole2 { get => borehole2; set => borehole2 = value; }
        public Detonator Detonator { get => detonator; set => detonator = value; }
        public List<Vector3> Points { get => points; set => points = value; }
        /// <summary>
        /// A length typed in for the connection; 0 means it is measured from the holes. Read by
        /// Main's pre-export check; no tool of this edition sets it.
        /// </summary>
        public double ManualConnectionLength { get; set; }

        /// <summary>
        /// Backs ShowDetonatingNominalTime and is true for every new connection.
        /// </summary>
        private bool showDetonatingTime = true;

        public bool ShowDetonatingNominalTime { get => showDetonatingTime; set => showDetonatingTime = value; }
        public Connection(Main Main)
        {
            this.Main = Main;

        }
        public void update()
        {
            try
            {
                // Cleared first, so a swallowed exception later leaves null buffers (or only a
                // vertex buffer) rather than buffers from the previous geometry.
                VertexBuffer = null;
                IndexBuffer = null;
                Points.Clear();
                // A tenth of the configured connector size becomes the cylinder radius.
                float radius = Main.getConfiguration().SizeOfConnectors / 10;
                // Cord passes a third and 1.2 times the radius as the first two Cylinder.getPoints
                // arguments; every other type passes the radius for both.
                if (detonator.TypeDetonator == Detonator.typeOfDetonator.Cord)
                {
                    Points = Cylinder.getPoints(radius / 3, radius * 1.2f, 0,Main.HighPerformance);
                }
                else
                {
                    Points = Cylinder.getPoints(radius, radius, 0, Main.HighPerformance);
                }
                List<int> IndexList = Cylinder.getIndex(Main.HighPerformance);
                Vector3 direction = borehole2.Position - borehole1.Position;
                // Start point is the hole midpoint, pulled back half a radius along the link and
                // lifted one unit in Z: holes at (0,0,0) and (10,0,0) with radius 0.4 give
                // (4.8,0,1).
                Vector3 positionToStart = borehole1.Position + direction / 2 - direction / direction.Length() * radius / 2 + new Vector3(0, 0, 1);
                // Frame with Z along the link; for a horizontal link along +X, baseY = baseZ ×
                // UnitZ gives (0,-1,0) and baseX = baseY × baseZ gives (0,0,1), pointing up.
                Vector3 baseZ = direction;
                baseZ.Normalize();
                Vector3 baseY = Vector3.Cross(baseZ, Vector3.UnitZ);
                baseY.Normalize();
                Vector3 baseX = Vector3.Cross(baseY, baseZ);
                baseX.Normalize();
                // For a link pointing straight down the cross product with UnitZ is zero, so the
                // frame falls back to the world X and Y axes.
                if(baseZ == -Vector3.UnitZ)
                {
                    baseX = Vector3.UnitX;
                    baseY = Vector3.UnitY;
                }

                if (detonator.TypeDetonator != Detonator.typeOfDetonator.DualDelay)
                {
                    // Every local point goes through Mathes.getPointInCanonicBase with the three
                    // axes and is then offset by the start point.
                    Points = Points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + positionToStart).ToList();
                    
                }
                else
                {
                    // DualDelay places two copies of the same cylinder: one starting 0.1 plus a
                    // radius before the midpoint, the other 0.1 after it; with the midpoint at x=5
                    // on a +X link and radius 0.4 they start at 4.5 and 5.1.
                    List<Vector3> addingPoints = new List<Vector3>();
                    addingPoints.AddRange(Points);
                    positionToStart = borehole1.Position + direction / 2 - direction / direction.Length() * (0.1f+radius)+ new Vector3(0, 0, 1);
                    // Vertex count of one copy, added to the second copy's indices so they address
                    // the appended vertices: with 20 points, index 0 of the copy becomes 20.
                    int countIndex = Points.Count;
                    Points = Points.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + positionToStart).ToList();
                    positionToStart = borehole1.Position + direction / 2 + direction / direction.Length() * (0.1f) + new Vector3(0, 0, 1);
                    addingPoints = addingPoints.Select(x => Mathes.getPointInCanonicBase(x, new List<Vector3>() { baseX, baseY, baseZ }) + positionToStart).ToList();
                    Points.AddRange(addingPoints);
                    List<int> addingIndex = new List<int>();
                    addingIndex.AddRange(IndexList);
                    addingIndex = addingIndex.Select(x=>x+ countIndex).ToList();
                    IndexList.AddRange(addingIndex);
                }
                List<VertexPositionColorNormal> vertices = new List<VertexPositionColorNormal>();
                Color color = detonator.Color;
                // Each normal runs from its vertex towards the centroid of all points (both copies
                // for DualDelay) and is not normalised here.
                Vector3 center = WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.Mathes.getCenterOfPoints(Points);
                foreach (Vector3 point in Points)
                {
                    vertices.Add(new VertexPositionColorNormal()
                    {
                        Position = point,
                        Color = new Color(color.R, color.G, color.B),
                        Normal = center- point
                    });
                }
                VertexBuffer = new VertexBuffer(Main.getXNA().getDevice(), VertexPositionColorNormal.VertexDeclaration, vertices.Count, BufferUsage.WriteOnly);
                VertexBuffer.SetData(vertices.Select(x => new VertexPositionColorNormal() { Color = x.Color, Normal = x.Normal, Position = x.Position }).ToArray());
                // Indices are stored as 32-bit ints.
                IndexBuffer = new IndexBuffer(Main.getXNA().getDevice(),typeof(int), IndexList.Count, BufferUsage.WriteOnly);
                IndexBuffer.SetData(IndexList.Select(x=>x).ToArray());
            }
            catch { }

        }
        /// <summary>
        /// Links boreholes[0] and boreholes[1] with the first selected detonator; the list needs at
        /// least two entries, and any exception ends the call silently, possibly after an undo
        /// snapshot.
        /// </summary>
        public static void tryConnect(List<Borehole.Borehole> boreholes, Main Main)
        {
            try
            {
                // With no detonator selected nothing changes and no snapshot is taken.
                if (Main.getSelecterDetonators().Count == 0)
                    return;
                Main.UndoRedoClass.save();
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    // Matches the pair in either order and removes only the first match.
                    if (Main.getTerrain().ListConnections[i].borehole1 == boreholes[0] && Main.getTerrain().ListConnections[i].borehole2 == boreholes[1] || Main.getTerrain().ListConnections[i].borehole1 == boreholes[1] && Main.getTerrain().ListConnections[i].borehole2 == boreholes[0])
                    {
                        Main.getTerrain().ListConnections.RemoveAt(i);
                        break;
                    }
                }
                List<Detonator> Detonadores = Main.getSelecterDetonators();
                // With several detonators selected, the last one becomes the in-hole unit of both
                // holes and the first one is used for the link; a single DualDelay selection
                // serves as both.
                if (Detonadores.Count>1 || Detonadores.Last().TypeDetonator == Detonator.typeOfDetonator.DualDelay)
                {
                    boreholes[0].InholeDetonator = Detonadores.Last();
                    boreholes[1].InholeDetonator = Detonadores.Last();
                }
                // Outside the LineConnection status a second snapshot is taken, after the old link
                // is removed and the in-hole units are set.
                if(Main.getConfiguration().getStatus() != WinFormsGraphicsDevice.Class.General_Class.Configuration.StatusTerrain.LineConnection)
                {
                   Main.UndoRedoClass.save();
                }
                Main.getTerrain().ListConnections.Add(new Connection(Main)
                {
                    borehole1 = boreholes[0],
                    borehole2 = boreholes[1],
                    Detonator = Detonadores[0]
                });
                
                Main.getTerrain().ListConnections.Last().update();
                // Times are recomputed once the new link is in the list and has its mesh.
                Main.FindDetonatingTimes.TryFindTimes();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Takes an undo snapshot on a BackgroundWorker thread, only for designs with more than 200
        /// holes; tryConnectWithoutCalculation saves itself only at 200 or fewer, so between them
        /// each size is covered once.
        /// </summary>
        public static void SaveMainStatus()
        {
            try
            {
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += Back_DoWork;
                backgroundWorker.RunWorkerAsync();
            }
            catch { }
        }
        private static void Back_DoWork(object sender, DoWorkEventArgs e)
        {
            // Uses the first open Main form and returns after it, whether or not it saved.
            for (int i = 0; i < Application.OpenForms.Count; i++)
            {
                if (Application.OpenForms[i].GetType() == typeof(Main))
                {
                    Main main = (Main)Application.OpenForms[i];
                    if (main.getTerrain().BoreholesList.Count > 200)
                    {
                        main.UndoRedoClass.save();

                    }
                    return;
                  
                }
            }
        }
        /// <summary>
        /// Same linking steps as tryConnect, except that the snapshot is taken only for 200 holes
        /// or fewer, deck.associateDecks runs for both holes, and firing times are not recomputed.
        /// </summary>
        public static void tryConnectWithoutCalculation(List<Borehole.Borehole> boreholes, Main Main)
        {
            try
            {
                if (Main.getSelecterDetonators().Count == 0)
                    return;
                if (Main.getTerrain().BoreholesList.Count <= 200)
                {
                    Main.UndoRedoClass.save();

                }

                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (Main.getTerrain().ListConnections[i].borehole1 == boreholes[0] && Main.getTerrain().ListConnections[i].borehole2 == boreholes[1] || Main.getTerrain().ListConnections[i].borehole1 == boreholes[1] && Main.getTerrain().ListConnections[i].borehole2 == boreholes[0])
                    {
                        Main.getTerrain().ListConnections.RemoveAt(i);
                        break;
                    }
                }
                List<Detonator> Detonadores = Main.getSelecterDetonators();
                if (Detonadores.Count > 1 || Detonadores.Last().TypeDetonator == Detonator.typeOfDetonator.DualDelay)
                {
                    boreholes[0].InholeDetonator = Detonadores.Last();
                    boreholes[1].InholeDetonator = Detonadores.Last();
                }
                Main.getTerrain().ListConnections.Add(new Connection(Main)
                {
                    borehole1 = boreholes[0],
                    borehole2 = boreholes[1],
                    Detonator = Detonadores[0]
                });
                deck.associateDecks(boreholes[0], Main);
                deck.associateDecks(boreholes[1], Main);

                Main.getTerrain().ListConnections.Last().update();



            }
            catch
            {

            }
        }

        /// <summary>
        /// Same as tryConnectWithoutCalculation but takes no undo snapshot at all.
        /// </summary>
        public static void tryConnectWithoutCalculationWithoutSave(List<Borehole.Borehole> boreholes, Main Main)
        {
            try
            {
                if (Main.getSelecterDetonators().Count == 0)
                    return;



                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (Main.getTerrain().ListConnections[i].borehole1 == boreholes[0] && Main.getTerrain().ListConnections[i].borehole2 == boreholes[1] || Main.getTerrain().ListConnections[i].borehole1 == boreholes[1] && Main.getTerrain().ListConnections[i].borehole2 == boreholes[0])
                    {
                        Main.getTerrain().ListConnections.RemoveAt(i);
                        break;
                    }
                }
                List<Detonator> Detonadores = Main.getSelecterDetonators();
                if (Detonadores.Count > 1 || Detonadores.Last().TypeDetonator == Detonator.typeOfDetonator.DualDelay)
                {
                    boreholes[0].InholeDetonator = Detonadores.Last();
                    boreholes[1].InholeDetonator = Detonadores.Last();
                }
                Main.getTerrain().ListConnections.Add(new Connection(Main)
                {
                    borehole1 = boreholes[0],
                    borehole2 = boreholes[1],
                    Detonator = Detonadores[0]
                });
                deck.associateDecks(boreholes[0], Main);
                deck.associateDecks(boreholes[1], Main);

                Main.getTerrain().ListConnections.Last().update();



            }
            catch
            {

            }
        }
        /// <summary>
        /// Removes every link that has the borehole at either end, then recomputes firing times.
        /// </summary>
        public static void deleteConnectionFromBorehole(Borehole.Borehole borehole, Main main,bool saveUndoRedo = true)
        {
            try
            {
                bool _saveUndoRedo = false;
                // Walking backwards lets RemoveAt shift only entries already checked.
                for(int i = main.getTerrain().ListConnections.Count -1;i >= 0; i--)
                {
                    if (main.getTerrain().ListConnections[i].Borehole1 == borehole)
                    {
                        // At most one snapshot, taken before the first removal and only when
                        // saveUndoRedo is true; with no matching link none is taken.
                        if(_saveUndoRedo == false&saveUndoRedo)
                            main.UndoRedoClass.save();
                        _saveUndoRedo = true;
                        main.getTerrain().ListConnections.RemoveAt(i);
                    }
                    else if (main.getTerrain().ListConnections[i].Borehole2 == borehole)
                    {
                        if (_saveUndoRedo == false&saveUndoRedo)
                            main.UndoRedoClass.save();
                        _saveUndoRedo = true;
                        main.getTerrain().ListConnections.RemoveAt(i);

                    }
                }
                // Runs even when nothing was removed.
                main.FindDetonatingTimes.TryFindTimes();
            }
            catch { } 
        }
        /// <summary>
        /// Removes at most one link under the clicked screen point, starting from the end of the
        /// list; the snapshot is taken only for designs under 300 holes.
        /// </summary>
        public static void tryDeleteByRightClick(System.Drawing.Point e, Main main)
        {
            try
            {
                // Becomes true once a link is removed; it gates the single snapshot and the final
                // time recomputation.
                bool _centerRotating = false;
                for (int i = main.getTerrain().ListConnections.Count - 1; i >= 0; i--)
                {
                    // First test: the click lies inside the convex hull of the mesh points
                    // projected to screen.
                    if (Mathes.VerifyIfPointIsInsidePolygon(ConvexHull.getPoly(main.getTerrain().ListConnections[i].Points.Select(x => main.getXNA().getProjectedPointFromRealToScreen(x)).ToList()), new Vector3(e.X, e.Y, 0)))
                    {

                        if (_centerRotating == false &&main.getTerrain().BoreholesList.Count<300)
                            main.UndoRedoClass.save();
                        main.getTerrain().ListConnections.RemoveAt(i);
                        _centerRotating = true;
                        break;
                    }
                    // Second test compares the click with the screen segment between the two hole
                    // positions, ignoring projected depth.
                    Vector3 ptA = main.getXNA().getProjectedPointFromRealToScreen(main.getTerrain().ListConnections[i].borehole1.Position);
                    Vector3 ptB = main.getXNA().getProjectedPointFromRealToScreen(main.getTerrain().ListConnections[i].borehole2.Position);
                    Vector3 ptProj = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), new Vector3(ptA.X, ptA.Y, 0), new Vector3(ptB.X, ptB.Y, 0));
                    // The click must be within 5 screen units of the line through A and B.
                    if (Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(ptProj.X, ptProj.Y)) < 5)
                    {
                        // The foot P must also lie on the segment, with AP+PB equal to AB within
                        // 0.01: for A=(0,0), B=(100,0), a click at (50,3) gives P=(50,0) and
                        // 50+50−100=0, so it is removed; a click at (110,2) gives 110+10−100=20,
                        // so it is kept.
                        if (Math.Abs(Vector2.Distance(new Vector2(ptProj.X, ptProj.Y), new Vector2(ptA.X, ptA.Y)) + Vector2.Distance(new Vector2(ptProj.X, ptProj.Y), new Vector2(ptB.X, ptB.Y)) - Vector2.Distance(new Vector2(ptB.X, ptB.Y), new Vector2(ptA.X, ptA.Y))) < 0.01f)
                        {
                            if (_centerRotating == false && main.getTerrain().BoreholesList.Count < 300)
                                main.UndoRedoClass.save();
                            _centerRotating = true;
                            main.getTerrain().ListConnections.RemoveAt(i);
                            break;
                        }
                    }
                    }
                if(_centerRotating == true)
                    main.FindDetonatingTimes.TryFindTimes();
                }
                catch { }
        }

        /// <summary>
        /// Holes and detonator are copied through their own getCopy and Points gets new vectors,
        /// but both buffers are the same objects as the original's; update() on either instance
        /// replaces only its own references.
        /// </summary>
        public Connection getCopy()
        {
            return new Connection(Main)
            {
                Borehole1 = Borehole1.getCopy(),
                Borehole2 = Borehole2.getCopy(),
                detonator = this.Detonator.getCopy(),
                Points = points.Select(x=> new Vector3(x.X,x.Y,x.Z)).ToList(),
                VertexBuffer = VertexBuffer,
                IndexBuffer = IndexBuffer
            };
        }
    }
}
