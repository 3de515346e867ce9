/*
 * Builds and refreshes the on-screen drawing of one numbered line of boreholes, and keeps the
 * terrain's set of line objects and their numbering in step with the boreholes. A rebuild selects
 * the terrain boreholes carrying this object's number and joins their positions with a minimum
 * spanning tree. The tree comes from Prim's algorithm over a complete, distance-weighted graph.
 * Each tree edge becomes vertical markers plus a dashed segment, in a colour taken from the line's
 * rank among all line numbers. The vertices go into a GPU vertex buffer, and canDrawInfo turns
 * true only after that buffer is assigned. The static methods add missing line objects, drop empty
 * ones, renumber lines consecutively and trigger the rebuilds.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NGenerics.Algorithms;
using NGenerics.DataStructures.General;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using static WinFormsGraphicsDevice.XNAControl;
using Color = Microsoft.Xna.Framework.Color;
using Point = Microsoft.Xna.Framework.Point;

namespace WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes
{
    /// <summary>
    /// Instances are created by the static methods below with LineNumber already set, and get their
    /// geometry only through update.
    /// </summary>
    public class LineBorehole
    {
        /// <summary>
        /// Key that selects this line's boreholes from the terrain; the static methods rewrite it
        /// when renumbering, and each rebuild reads it again.
        /// </summary>
        private int lineNumber;

        public int LineNumber
        {
            get { return lineNumber; }
            set { lineNumber = value; }
        }


        /// <summary>
        /// Boreholes of this line; updateWithoutBackground replaces it with a fresh terrain query,
        /// while the DoWork handler reuses whatever is already here.
        /// </summary>
        List<Borehole.Borehole> boreholesList = new List<Borehole.Borehole>();
        /// <summary>
        /// Positions of those boreholes in the same order; its first entry is the root vertex
        /// passed to Prim's algorithm.
        /// </summary>
        List<Vector3> boreholesListInTheBuffer = new List<Vector3>();
        /// <summary>
        /// Each consecutive pair is one spanning-tree edge, stored at ground height without the 0.4
        /// raise used for drawing.
        /// </summary>
        List<Vector3> pointsInOrderTwoByTwo = new List<Vector3>();

        public List<Borehole.Borehole> BoreholesList
        {
            get { return boreholesList; }
            set { boreholesList = value; }
        }

        public List<Vector3> BoreholesListInTheBuffer
        {
            get { return boreholesListInTheBuffer; }
            set { boreholesListInTheBuffer = value; }
        }


        /// <summary>
        /// Owner that supplies the terrain, configuration, graphics device and the HighPerformance
        /// switch.
        /// </summary>
        Main Main;
        /// <summary>
        /// Vertices staged for the buffer, added two at a time so each pair holds one segment's
        /// ends. The field shares the vertex type's name, so that type's static members are reached
        /// as XNAControl.VertexPositionColorNormal.
        /// </summary>
        List<VertexPositionColorNormal> VertexPositionColorNormal;
        /// <summary>
        /// Label anchor: the borehole position with the largest X.
        /// </summary>
        public Vector3 positionLabel;
        /// <summary>
        /// False from the start of updateWithoutBackground until the new VertexBuffer is assigned;
        /// a rebuild that throws leaves it false.
        /// </summary>
        public bool canDrawInfo;

        /// <summary>
        /// Replaced as a whole on each successful rebuild; null until the first one.
        /// </summary>
        public VertexBuffer VertexBuffer;
        /// <summary>
        /// Unit vector from the second-largest-X borehole to the largest-X one, or zero when the
        /// line has fewer than two boreholes.
        /// </summary>
        public Vector3 director;

        /// <summary>
        /// Diameter of the largest-X borehole multiplied by the configured ZoomBoreholeDiameter.
        /// </summary>
        public float diameterBorehleNear;
        System.ComponentModel.BackgroundWorker BackgroundWorkerUpdate;
        /// <summary>
        /// Line colour, a blend from red toward white set by the line's rank.
        /// </summary>
        Color color;

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        /// <summary>
        /// Endpoints of the connecting edges, two by two
        /// </summary>
        public List<Vector3> PointsInOrderTwoByTwo
        {
            get { return pointsInOrderTwoByTwo; }
            set { pointsInOrderTwoByTwo = value; }
        }

        /// <summary>
        /// Only stores the owner; nothing is computed until update runs, so VertexBuffer stays null
        /// and canDrawInfo false.
        /// </summary>
        public LineBorehole(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Rebuilds everything on the calling thread: it re-reads the boreholes and derives the
        /// label and direction data, then builds the spanning tree and fills the vertex list. Next
        /// it uploads the list and recalculates burden and spacing for each hole. Every exception
        /// is swallowed, so a line with no boreholes, where Last() throws, keeps its old buffer
        /// with canDrawInfo false.
        /// </summary>
        public void updateWithoutBackground(Main Main)
        {
            try
            {
                // In high-performance mode nothing is rebuilt; the old buffer and flags stay as
                // they were.
                if (Main.HighPerformance)
                    return;

                // Cleared before any other step and set again only after the new buffer is
                // assigned, so it is false whenever the rebuild stops partway.
                canDrawInfo = false;
                boreholesList = Main.getTerrain().BoreholesList.Where(x => x.LineNumber == lineNumber).ToList();

                // Positions keep the order of the terrain list, which decides the root vertex used
                // for Prim's algorithm.
                boreholesListInTheBuffer = boreholesList.Where(x => x.LineNumber == lineNumber).Select(x => x.Position).ToList();

                // Sorting by X descending puts the largest-X borehole first. Example: X values 1,
                // 5, 3 give Aux[0] at X 5 and Aux[1] at X 3, so director points from the X 3 hole
                // toward the X 5 hole.
                List<Vector3> Aux = boreholesListInTheBuffer.OrderByDescending(x => x.X).ToList();

                if (Aux.Count > 1)
                {
                    Aux = Aux.Take(2).ToList();
                    director = Aux[0] - Aux[1];
                    director.Normalize();
                }
                else
                    director = Vector3.Zero;

                // OrderBy X followed by Last picks the largest-X borehole again. On an empty line
                // this throws, and the catch ends the rebuild here.
                diameterBorehleNear = boreholesList.Where(x => x.LineNumber == lineNumber).OrderBy(x => x.Position.X).Last().Diameter * (float)Main.getConfiguration().ZoomBoreholeDiameter;

                // Aux[0] is known to exist at this point, because an empty line already threw on
                // the line above.
                positionLabel = Aux[0];

                // Undirected graph (the false argument) holding one vertex per borehole position.
                NGenerics.DataStructures.General.Graph<Vector3> graph = new NGenerics.DataStructures.General.Graph<Vector3>(false);
                for (int i = 0; i < boreholesListInTheBuffer.Count; i++)
                {
                    NGenerics.DataStructures.General.Vertex<Vector3> InsertedVertex = new NGenerics.DataStructures.General.Vertex<Vector3>(boreholesListInTheBuffer[i]);
                    graph.AddVertex(InsertedVertex);
                }


                // Links every pair of vertices, weighted by straight-line distance, so n boreholes
                // give n(n-1)/2 edges; 4 boreholes give 6.
                for (int i = 0; i < graph.Vertices.Count - 1; i++)
                {
                    for (int j = i + 1; j < graph.Vertices.Count; j++)
                    {
                        NGenerics.DataStructures.General.Edge<Vector3> Edge1 = new NGenerics.DataStructures.General.Edge<Vector3>(graph.Vertices.ElementAt(i), graph.Vertices.ElementAt(j), Vector3.Distance(graph.Vertices.ElementAt(i).Data, graph.Vertices.ElementAt(j).Data), false);
                        graph.AddEdge(Edge1);
                    }
                }

                NGenerics.DataStructures.General.Graph<Vector3> MinSpanTree;
                // Prim's algorithm, rooted at the first borehole, keeps n-1 edges that join all
                // positions with the least total length; only these edges are drawn.
                MinSpanTree = GraphAlgorithms.PrimsAlgorithm(graph, graph.GetVertex(BoreholesListInTheBuffer[0]));

                List<int> allLines = Main.getTerrain().BoreholesList.Select(x => x.LineNumber).Distinct().OrderBy(x => x).ToList();
                float lerpAmount = 0;
                for (int k = 0; k < allLines.Count; k++)
                {
                    if (allLines[k] == LineNumber)
                    {
                        lerpAmount = k / (float)allLines.Count;
                        break;
                    }

                }

                color = Color.Lerp(Color.Red, Color.White, lerpAmount);

                // A fresh list each rebuild, so no vertices carry over from the previous geometry.
                VertexPositionColorNormal = new List<VertexPositionColorNormal>();
                PointsInOrderTwoByTwo.Clear();
                // A single borehole has no tree edges, so it gets only a vertical 0.4-high marker
                // rising from its position.
                if (BoreholesListInTheBuffer.Count == 1)
                {
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = BoreholesListInTheBuffer[0], Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = BoreholesListInTheBuffer[0] + new Vector3(0, 0, 0.4f), Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                }
                // Each tree edge adds a vertical 0.4 marker at both ends plus a dashed segment
                // drawn 0.4 above the ground positions.
                for (int i = 0; i < MinSpanTree.Edges.Count; i++)
                {
                    Vector3 FromVertexWithHeightOffset = MinSpanTree.Edges.ElementAt(i).FromVertex.Data + new Vector3(0, 0, 0.4f);
                    Vector3 ToVertexWithHeightOffset = MinSpanTree.Edges.ElementAt(i).ToVertex.Data + new Vector3(0, 0, 0.4f);
                    // The unraised ends are recorded pairwise for PointsInOrderTwoByTwo.
                    PointsInOrderTwoByTwo.Add(MinSpanTree.Edges.ElementAt(i).FromVertex.Data);
                    PointsInOrderTwoByTwo.Add(MinSpanTree.Edges.ElementAt(i).ToVertex.Data);

                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = MinSpanTree.Edges.ElementAt(i).FromVertex.Data, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = FromVertexWithHeightOffset, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });

                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = MinSpanTree.Edges.ElementAt(i).ToVertex.Data, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = ToVertexWithHeightOffset, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });

                    // Direction and length of the raised edge; a zero-length edge adds no dashes,
                    // because the loop test 0 < 0 is false.
                    Vector3 direction = ToVertexWithHeightOffset - FromVertexWithHeightOffset;
                    float length = direction.Length();
                    direction.Normalize();

                    // Dashes are 0.1 long and alternate between the line colour (even cont) and
                    // black (odd cont). Example: for length 0.35, dashes start at 0, 0.1, 0.2 and
                    // 0.3 and come out colour, black, colour, black. The last one ends at 0.4,
                    // which is 0.05 past the far end, because every dash keeps the full 0.1.
                    int cont = 0;
                    Vector3 begin = FromVertexWithHeightOffset;
                    while (Vector3.Distance(FromVertexWithHeightOffset, begin) < length)
                    {
                        Vector3 tempBegin = begin;
                        Vector3 tempEnd = begin + 0.1f * direction;
                        if (cont % 2 == 0)
                        {
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempBegin, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempEnd, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                        }

                        else
                        {
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempBegin, Color = Color.Black, Normal = new Vector3(0, 0, -1) });
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempEnd, Color = Color.Black, Normal = new Vector3(0, 0, -1) });

                        }

                        begin = tempEnd;
                        cont++;
                    }
                }

                // The buffer is sized to the exact vertex count and is write-only; Select rebuilds
                // each vertex from its three fields into the array that SetData uploads.
                var buffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                buffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position,
                }).ToArray());
                VertexBuffer = buffer;
                // Set only after the buffer is assigned, so the flag is never true without a
                // matching buffer.
                canDrawInfo = true;


                // Burden and spacing are recalculated after the geometry, so an exception here
                // leaves the new buffer and flag in place.
                foreach (Borehole.Borehole hole in boreholesList)
                {
                    hole.calculateBurdenAndSpacing();
                }
            }

            catch
            {

            }
        }

        /// <summary>
        /// Entry point used by the static methods; it checks HighPerformance here as well, then
        /// rebuilds synchronously on the calling thread.
        /// </summary>
        public void update(Main Main)
        {
            if (Main.HighPerformance)
                return;

            updateWithoutBackground(Main);
        }

        /// <summary>
        /// Device half of a split rebuild: it uploads the vertex list that the DoWork handler
        /// filled, then recalculates burden and spacing, matching the end of
        /// updateWithoutBackground. It reads the fields DoWork left behind, so it has to run after
        /// it.
        /// </summary>
        private void BackgroundWorkerUpdate_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                var buffer = new VertexBuffer(Main.getXNA().getDevice(), XNAControl.VertexPositionColorNormal.VertexDeclaration, VertexPositionColorNormal.Count, BufferUsage.WriteOnly);
                buffer.SetData(VertexPositionColorNormal.Select(x => new VertexPositionColorNormal
                {
                    Color = x.Color,
                    Normal = x.Normal,
                    Position = x.Position,
                }).ToArray());
                VertexBuffer = buffer;
                canDrawInfo = true;


                foreach (Borehole.Borehole hole in boreholesList)
                {
                    hole.calculateBurdenAndSpacing();
                }
            }

            catch
            {

            }
        }

        /// <summary>
        /// Computing half of updateWithoutBackground with no graphics-device work: it fills the
        /// positions, direction, label, colour and vertex list. Unlike updateWithoutBackground it
        /// neither re-reads boreholesList from the terrain nor clears canDrawInfo, so it works on
        /// the boreholes selected by the last rebuild.
        /// </summary>
        private void BackgroundWorkerUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                BoreholesListInTheBuffer = boreholesList.Where(x => x.LineNumber == lineNumber).Select(x => x.Position).ToList();

                List<Vector3> Aux = BoreholesListInTheBuffer.OrderByDescending(x => x.X).ToList();

                if (Aux.Count > 1)
                {
                    Aux = Aux.Take(2).ToList();
                    director = Aux[0] - Aux[1];
                    director.Normalize();
                }
                else
                    director = Vector3.Zero;

                // Throws on an empty line, as in updateWithoutBackground; the catch then leaves
                // the previous vertex list untouched.
                diameterBorehleNear = boreholesList.Where(x => x.LineNumber == lineNumber).OrderBy(x => x.Position.X).Last().Diameter * (float)Main.getConfiguration().ZoomBoreholeDiameter;

                positionLabel = Aux[0];

                NGenerics.DataStructures.General.Graph<Vector3> graph = new NGenerics.DataStructures.General.Graph<Vector3>(false);
                for (int i = 0; i < boreholesListInTheBuffer.Count; i++)
                {
                    NGenerics.DataStructures.General.Vertex<Vector3> InsertedVertex = new NGenerics.DataStructures.General.Vertex<Vector3>(boreholesListInTheBuffer[i]);
                    graph.AddVertex(InsertedVertex);
                }


                for (int i = 0; i < graph.Vertices.Count - 1; i++)
                {
                    for (int j = i + 1; j < graph.Vertices.Count; j++)
                    {
                        NGenerics.DataStructures.General.Edge<Vector3> Edge1 = new NGenerics.DataStructures.General.Edge<Vector3>(graph.Vertices.ElementAt(i), graph.Vertices.ElementAt(j), Vector3.Distance(graph.Vertices.ElementAt(i).Data, graph.Vertices.ElementAt(j).Data), false);
                        graph.AddEdge(Edge1);
                    }
                }

                NGenerics.DataStructures.General.Graph<Vector3> MinSpanTree;
                MinSpanTree = GraphAlgorithms.PrimsAlgorithm(graph, graph.GetVertex(BoreholesListInTheBuffer[0]));

                List<int> allLines = Main.getTerrain().BoreholesList.Select(x => x.LineNumber).Distinct().OrderBy(x => x).ToList();
                float lerpAmount = 0;
                for (int k = 0; k < allLines.Count; k++)
                {
                    if (allLines[k] == LineNumber)
                    {
                        lerpAmount = k / (float)allLines.Count;
                        break;
                    }

                }

                color = Color.Lerp(Color.Red, Color.White, lerpAmount);

                VertexPositionColorNormal = new List<VertexPositionColorNormal>();
                PointsInOrderTwoByTwo.Clear();
                if (BoreholesListInTheBuffer.Count == 1)
                {
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = BoreholesListInTheBuffer[0], Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = BoreholesListInTheBuffer[0] + new Vector3(0, 0, 0.4f), Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                }
                for (int i = 0; i < MinSpanTree.Edges.Count; i++)
                {
                    Vector3 FromVertexWithHeightOffset = MinSpanTree.Edges.ElementAt(i).FromVertex.Data + new Vector3(0, 0, 0.4f);
                    Vector3 ToVertexWithHeightOffset = MinSpanTree.Edges.ElementAt(i).ToVertex.Data + new Vector3(0, 0, 0.4f);
                    PointsInOrderTwoByTwo.Add(MinSpanTree.Edges.ElementAt(i).FromVertex.Data);
                    PointsInOrderTwoByTwo.Add(MinSpanTree.Edges.ElementAt(i).ToVertex.Data);

                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = MinSpanTree.Edges.ElementAt(i).FromVertex.Data, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = FromVertexWithHeightOffset, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });

                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = MinSpanTree.Edges.ElementAt(i).ToVertex.Data, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                    VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = ToVertexWithHeightOffset, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });

                    Vector3 direction = ToVertexWithHeightOffset - FromVertexWithHeightOffset;
                    float length = direction.Length();
                    direction.Normalize();

                    int cont = 0;
                    Vector3 begin = FromVertexWithHeightOffset;
                    while (Vector3.Distance(FromVertexWithHeightOffset, begin) < length)
                    {
                        Vector3 tempBegin = begin;
                        Vector3 tempEnd = begin + 0.1f * direction;
                        if (cont % 2 == 0)
                        {
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempBegin, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempEnd, Color = Color.Lerp(Color.Red, Color.White, lerpAmount), Normal = new Vector3(0, 0, -1) });
                        }

                        else
                        {
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempBegin, Color = Color.Black, Normal = new Vector3(0, 0, -1) });
                            VertexPositionColorNormal.Add(new VertexPositionColorNormal { Position = tempEnd, Color = Color.Black, Normal = new Vector3(0, 0, -1) });

                        }

                        begin = tempEnd;
                        cont++;
                    }
                }

            }

            catch
            {

            }
        }

        /// <summary>
        /// Recalculates burden and spacing for each hole of this line. The first exception stops
        /// the loop and goes no further than the catch.
        /// </summary>
        private void updateAllHolesBurdenSpacingAux()
        {


            try
            {
                foreach (Borehole.Borehole hole in boreholesList)
                {
                    hole.calculateBurdenAndSpacing();
                }
            }

            catch
            {

            }
        }

        public static void updateAll(Main Main)
        {
            try
            {

                List<Borehole.Borehole> allHoles = Main.getTerrain().BoreholesList.Where(x => x.LineNumber > 0).ToList();
                List<int> lineNumbers = allHoles.Select(x => x.LineNumber).Distinct().ToList();

                for (int i = 0; i < lineNumbers.Count; i++)
                {
                    // Creates a line object for each number that has boreholes but no object yet.
                    if (!Main.getTerrain().ListLineBoreholes.Any(x => x.LineNumber == lineNumbers[i]))
                        Main.getTerrain().ListLineBoreholes.Add(new LineBorehole(Main) { LineNumber = lineNumbers[i] });
                }

                Main.getTerrain().ListLineBoreholes = Main.getTerrain().ListLineBoreholes.Where(x => allHoles.Any(p => p.LineNumber == x.LineNumber)).ToList();
                //update all line numbers from 1         
                List<int> allLineNumbers = Main.getTerrain().ListLineBoreholes.Select(x => x.lineNumber).Distinct().OrderBy(x => x).ToList();
                int newValue = 1;
                for (int i = 0; i < allLineNumbers.Count; i++)
                {
                    if (allLineNumbers[i] != 0)
                    {
                        foreach (Borehole.Borehole hole in allHoles.Where(x => x.LineNumber == allLineNumbers[i]))
                        {
                            // Changes the terrain's own borehole objects, since allHoles holds
                            // references to them.
                            hole.LineNumber = newValue;
                        }
                        foreach (LineBorehole line in Main.getTerrain().ListLineBoreholes.Where(x => x.LineNumber == allLineNumbers[i]))
                        {
                            line.lineNumber = newValue;
                        }
                        newValue++;
                    }
                }

                // Rebuilds after renumbering, so each line selects its boreholes and colour rank
                // under the new numbers.
                for (int i = 0; i < Main.getTerrain().ListLineBoreholes.Count; i++)
                {
                    Main.getTerrain().ListLineBoreholes[i].update(Main);
                }

            }

            catch
            {

            }

        }

        public static void updateSpecificLine(Main Main, int line)
        {

            try
            {

                List<Borehole.Borehole> allHoles = Main.getTerrain().BoreholesList.Where(x => x.LineNumber >= 0).ToList();
                List<int> lineNumbers = new List<int>() { line };

                for (int i = 0; i < lineNumbers.Count; i++)
                {
                    // A newly created line is rebuilt here at once and again in the loop below.
                    if (!Main.getTerrain().ListLineBoreholes.Any(x => x.LineNumber == lineNumbers[i]))
                    {
                        Main.getTerrain().ListLineBoreholes.Add(new LineBorehole(Main) { LineNumber = lineNumbers[i] });
                        Main.getTerrain().ListLineBoreholes.Last().update(Main);
                    }

                }

                // Drops line objects whose number no longer has any borehole.
                Main.getTerrain().ListLineBoreholes = Main.getTerrain().ListLineBoreholes.Where(x => allHoles.Any(p => p.LineNumber == x.LineNumber)).ToList();

                for (int i = 0; i < Main.getTerrain().ListLineBoreholes.Count; i++)
                {
                    if (Main.getTerrain().ListLineBoreholes[i].lineNumber == line)
                        Main.getTerrain().ListLineBoreholes[i].update(Main);
                }


                //update all line numbers from 1         
                List<int> allLineNumbers = Main.getTerrain().ListLineBoreholes.Select(x => x.lineNumber).Distinct().OrderBy(x => x).ToList();
                int newValue = 1;
                for (int i = 0; i < allLineNumbers.Count; i++)
                {
                    if (allLineNumbers[i] != 0)
                    {
                        foreach (Borehole.Borehole hole in allHoles.Where(x => x.LineNumber == allLineNumbers[i]))
                        {
                            hole.LineNumber = newValue;
                        }
                        foreach (LineBorehole lineB in Main.getTerrain().ListLineBoreholes.Where(x => x.LineNumber == allLineNumbers[i]))
                        {
                            lineB.lineNumber = newValue;
                        }
                        newValue++;
                    }
                }

            }

            catch
            {

            }

        }

    }
}
