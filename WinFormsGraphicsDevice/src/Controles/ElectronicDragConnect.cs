/*
 * Lets the user chain boreholes into timed connections on the terrain and turns those links into
 * electronic detonator times. Clicks from the host view reach tryAddTime, tryAddNode and
 * tryDeleteTime, which edit the connection list and the root set and then call calculate. A
 * BackgroundWorker rebuilds a graph from a virtual zero-time vertex, runs Dijkstra's algorithm
 * from it and lets orderGraph write each reached borehole's TempTimeELectronicDragConnect, with -1
 * marking holes that were not reached. Nothing is committed until Ok copies those temporary times
 * into each borehole's detonator and detonating time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using NGenerics.DataStructures.General;
using NGenerics.Algorithms;
using Point = System.Drawing.Point;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class ElectronicDragConnect : Form
    {

        /// <summary>
        /// Exposes the connection list so callers can replace it; connect and the automatic-mode
        /// toggle replace it with a new list rather than editing it in place.
        /// </summary>
        public List<auxELectronicDragConnect> ListAuxELectronicDragConnect
        {
            get { return listAuxELectronicDragConnect; }
            set { listAuxELectronicDragConnect = value; }
        }

        /// <summary>
        /// Created lazily by calculate and reused for every later recalculation.
        /// </summary>
        private System.ComponentModel.BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Each entry is a directed link from b1 to b2 carrying a delay in ms; pairs are compared
        /// by borehole Number.
        /// </summary>
        private List<auxELectronicDragConnect> listAuxELectronicDragConnect = new List<auxELectronicDragConnect>();
        /// <summary>
        /// Holds the pending start of a drag chain: one hole while waiting for its partner, and
        /// briefly two while connect runs.
        /// </summary>
        public List<Borehole> holesSelected = new List<Borehole>();
        private Main Main;
        /// <summary>
        /// Filled by the Load handler with each borehole's detonating time, in terrain order.
        /// </summary>
        private List<double> backup = new List<double>();
        /// <summary>
        /// Manually chosen start holes; in automatic mode DoWork overwrites this with getRoots.
        /// </summary>
        private List<Borehole> roots = new List<Borehole>();
        /// <summary>
        /// Set when a recalculation is requested while the worker is busy, so the completion
        /// handler starts exactly one more run.
        /// </summary>
        private bool repeat;

        public ElectronicDragConnect(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        /// <summary>
        /// Restores a saved list only if every link still refers to boreholes on the current
        /// terrain; any exception leaves the list empty.
        /// </summary>
        public ElectronicDragConnect(Main Main, List<auxELectronicDragConnect> listAuxELectronicDragConnect)
        {
            try
            {

                List<auxELectronicDragConnect> newList = new List<auxELectronicDragConnect>();

                for (int i = 0; i < listAuxELectronicDragConnect.Count; i++)
                {
                    auxELectronicDragConnect auxEle = listAuxELectronicDragConnect[i];
                    // Uses the parameter Main, because this.Main is only assigned after this
                    // block; links whose holes are gone by GlobalId are dropped.
                    if (Main.getTerrain().BoreholesList.Any(x => x.GlobalId == auxEle.b1.GlobalId) && Main.getTerrain().BoreholesList.Any(x => x.GlobalId == auxEle.b2.GlobalId))
                    {
                        // Rebinds both ends to the terrain's own Borehole instances, so later time
                        // updates land on the objects the terrain holds.
                        auxEle.b1 = Main.getTerrain().BoreholesList.First(x => x.GlobalId == auxEle.b1.GlobalId);
                        auxEle.b2 = Main.getTerrain().BoreholesList.First(x => x.GlobalId == auxEle.b2.GlobalId);
                        newList.Add(auxEle);
                    }
                }

                // The parameter shadows the field, so this only replaces the local list; the
                // property setter below stores the result.
                listAuxELectronicDragConnect = newList;

                // A second check by Number: if any kept link names a Number missing from the
                // terrain, the whole list is discarded instead of only that link.
                if (listAuxELectronicDragConnect.Any(x => !Main.getTerrain().BoreholesList.Select(p => p.Number).ToList().Contains(x.b1.Number) || !Main.getTerrain().BoreholesList.Select(p => p.Number).ToList().Contains(x.b2.Number)))
                {
                    ListAuxELectronicDragConnect = new List<auxELectronicDragConnect>();
                }
                else
                {
                    ListAuxELectronicDragConnect = listAuxELectronicDragConnect;
                }
            }
            catch
            {

            }
            this.Main = Main;
            InitializeComponent();
        }

        /// <summary>
        /// Adds one link per click: the first hit starts a chain and each later hit connects from
        /// the previous hole, so clicking A, B, C makes A→B and B→C.
        /// </summary>
        public void tryAddTime(Point e)
        {
            try
            {

                // While Ctrl is held, clicks are ignored here.
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftControl) || Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightControl))
                {
                    return;
                }
                // Only holes in the mouse's spatial bucket are tested, and the first one under the
                // cursor wins.
                List<Borehole> holes = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(Main.getXNA().MouseEvents.MouseActualPositionV3);
                for (int i = 0; i < holes.Count; i++)
                {
                    if (holes[i].verifyIntersection(e))
                    {
                        Borehole bh = holes[i];
                        if (holesSelected.Count == 0)
                        {
                            holesSelected.Add(bh);
                        }
                        else
                        {
                            // Clicking the pending hole again is ignored, so a hole cannot be
                            // linked to itself.
                            if (bh != holesSelected[0])
                            {
                                holesSelected.Add(bh);
                                connect();
                            }
                        }
                        break;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Toggles the clicked borehole in or out of the manual root set, but only while Select
        /// Node is checked.
        /// </summary>
        public void tryAddNode(Point e)
        {
            try
            {
                if (!checkBox1.Checked)
                {
                    return;
                }

                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    // Selection is cleared on every hole scanned up to the hit; holes after the
                    // hit keep their flag because the loop breaks.
                    Main.getTerrain().BoreholesList[i].Selected = false;
                    if (Main.getTerrain().BoreholesList[i].verifyIntersection(e))
                    {
                        Borehole bh = Main.getTerrain().BoreholesList[i];
                        if (roots.Any(x => x.Number == bh.Number))
                        {
                            roots = roots.Where(x => x.Number != bh.Number).ToList();
                            Main.getTerrain().BoreholesList[i].Selected = false;
                        }
                        else
                        {
                            roots.Add(bh);
                            Main.getTerrain().BoreholesList[i].Selected = true;
                        }
                        calculate();
                        break;
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Replaces any link between the two pending holes, in either direction, with one from the
        /// first to the second using the current delay.
        /// </summary>
        private void connect()
        {

            try
            {
                if (holesSelected.Count < 2)
                {
                    return;
                }

                ListAuxELectronicDragConnect = ListAuxELectronicDragConnect.Where(x => !((x.b1.Number == holesSelected[0].Number && x.b2.Number == holesSelected[1].Number) || (x.b1.Number == holesSelected[1].Number && x.b2.Number == holesSelected[0].Number))).ToList();

                ListAuxELectronicDragConnect.Add(new auxELectronicDragConnect() { b1 = holesSelected[0], b2 = holesSelected[1], interval = delay.Value });

                calculate();

                // The second hole becomes the start of the next link, which makes dragging across
                // several holes chain them.
                holesSelected = new List<Borehole>() { holesSelected[1] };
            }
            catch
            {
            }
        }

        /// <summary>
        /// Coalesces requests: if a run is in progress it only sets repeat, so bursts of edits
        /// cause at most one extra run.
        /// </summary>
        private void calculate()
        {
            try
            {
                if (BackgroundWorker == null)
                {
                    BackgroundWorker = new BackgroundWorker();
                    BackgroundWorker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_DoWork);
                    BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
                }
                if (!BackgroundWorker.IsBusy)
                {
                    BackgroundWorker.RunWorkerAsync();
                }
                else
                {
                    repeat = true;
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// A link's b1 is a root when no other link ends at that Number; results are distinct by
        /// Number. Example: A→B, B→C gives [A]. A pure cycle A→B, B→A gives none, and DoWork then
        /// computes nothing.
        /// </summary>
        public List<Borehole> getRoots()
        {
            List<Borehole> roots = new List<Borehole>();
            try
            {

                for (int i = 0; i < ListAuxELectronicDragConnect.Count; i++)
                {
                    bool isRoot = true;
                    for (int j = 0; j < ListAuxELectronicDragConnect.Count; j++)
                    {
                        if (i != j)
                        {
                            if (ListAuxELectronicDragConnect[j].b2.Number == ListAuxELectronicDragConnect[i].b1.Number)
                            {
                                isRoot = false;
                                break;
                            }
                        }
                    }

                    if (isRoot)
                    {
                        if (!roots.Any(x => x.Number == ListAuxELectronicDragConnect[i].b1.Number))
                        {
                            roots.Add(ListAuxELectronicDragConnect[i].b1);
                        }
                    }
                }
            }
            catch
            {

            }
            return roots;
        }

        /// <summary>
        /// Builds the timing graph and propagates times; the -1 reset first ensures holes no longer
        /// linked show as unreached.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].TempTimeELectronicDragConnect = -1;
                }

                // Read once so that root choice and root edge weights use the same mode for the
                // whole run.
                bool automaticMode = automatically.Checked;
                if (automaticMode)
                {
                    roots = getRoots();
                }
                if (roots.Count == 0)
                {
                    return;
                }
                // Distinct link endpoints by Number; only these become vertices.
                List<Borehole> bhs = new List<Borehole>();

                for (int i = 0; i < ListAuxELectronicDragConnect.Count; i++)
                {

                    if (!bhs.Any(x => x.Number == ListAuxELectronicDragConnect[i].b1.Number))
                    {
                        bhs.Add(ListAuxELectronicDragConnect[i].b1);
                    }

                    if (!bhs.Any(x => x.Number == ListAuxELectronicDragConnect[i].b2.Number))
                    {
                        bhs.Add(ListAuxELectronicDragConnect[i].b2);
                    }
                }

                Graph<Borehole> graph = new Graph<Borehole>(false);

                // Virtual source at time 0 that every root hangs from, so several independent
                // chains can be timed in one Dijkstra run.
                Borehole r = new Borehole();
                r.DetonatingTime = 0;
                r.InholeDetonator = new Detonator() { TimeInhole = 0 };
                graph.AddVertex(new Vertex<Borehole>(r));

                foreach (Borehole bh in bhs)
                {
                    Vertex<Borehole> v = new Vertex<Borehole>(bh);
                    graph.AddVertex(v);
                }

                for (int i = 0; i < roots.Count; i++)
                {
                    // Roots that no link touches have no vertex, so they are skipped.
                    if (!bhs.Contains(roots[i]))
                    {
                        continue;
                    }
                    if (automaticMode)
                    {
                        // In automatic mode a root starts at its existing detonating time, or 0
                        // when that time is negative (unset).
                        Edge<Borehole> roote = new Edge<Borehole>(graph.GetVertex(r), graph.GetVertex(roots[i]), roots[i].DetonatingTime >= 0 ? roots[i].DetonatingTime : 0, false);
                        if (!graph.ContainsEdge(graph.GetVertex(r), graph.GetVertex(roots[i])))
                        {
                            graph.AddEdge(roote);
                        }
                    }
                    else
                    {
                        // In manual mode roots start at 0; the starter offset is added later in
                        // the completion handler.
                        Edge<Borehole> roote = new Edge<Borehole>(graph.GetVertex(r), graph.GetVertex(roots[i]), 0, false);
                        if (!graph.ContainsEdge(graph.GetVertex(r), graph.GetVertex(roots[i])))
                        {
                            graph.AddEdge(roote);
                        }
                    }

                }

                for (int i = 0; i < ListAuxELectronicDragConnect.Count; i++)
                {
                    Edge<Borehole> edge = new Edge<Borehole>(graph.GetVertex(ListAuxELectronicDragConnect[i].b1), graph.GetVertex(ListAuxELectronicDragConnect[i].b2), ListAuxELectronicDragConnect[i].interval, false);
                    graph.AddEdge(edge);
                }

                // orderGraph walks the graph returned by Dijkstra's algorithm from r and assigns
                // cumulative times from the root.
                orderGraph(GraphAlgorithms.DijkstrasAlgorithm(graph, graph.GetVertex(r)), r);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// If any request arrived during the run, it reruns instead of publishing; otherwise it
        /// applies the starter offset and refreshes times.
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

                    if (!automatically.Checked)
                    {
                        List<int> number = new List<int>();

                        for (int i = 0; i < listAuxELectronicDragConnect.Count; i++)
                        {
                            // Only links with both ends reached get the offset; the number list
                            // makes each hole receive it once even when it is shared by several
                            // links. Example: starter 100 with A=0, B=10, C=20 gives 100, 110,
                            // 120.
                            if ((listAuxELectronicDragConnect[i].b1.TempTimeELectronicDragConnect != -1 && listAuxELectronicDragConnect[i].b2.TempTimeELectronicDragConnect != -1))
                            {
                                if (!number.Contains(listAuxELectronicDragConnect[i].b1.Number))
                                {
                                    listAuxELectronicDragConnect[i].b1.TempTimeELectronicDragConnect += starter.Value;
                                    number.Add(listAuxELectronicDragConnect[i].b1.Number);
                                }
                                if (!number.Contains(listAuxELectronicDragConnect[i].b2.Number))
                                {
                                    listAuxELectronicDragConnect[i].b2.TempTimeELectronicDragConnect += starter.Value;
                                    number.Add(listAuxELectronicDragConnect[i].b2.Number);
                                }
                            }
                        }
                    }
                    Main.FindDetonatingTimes.TryFindTimes();
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Recursive depth-first pass: each edge leaving first gives its target first's time plus
        /// the edge weight, so r=0, r→A 0, A→B 10, B→C 10 yields A=0, B=10, C=20.
        /// </summary>
        public static void orderGraph(Graph<Borehole> graph, Borehole first)
        {
            List<Borehole> bs = new List<Borehole>();
            List<int> inteiros = new List<int>();

            // The virtual source may start without a time; treating -1 as 0 anchors the whole tree
            // at zero.
            if (first.TempTimeELectronicDragConnect == -1)
            {
                first.TempTimeELectronicDragConnect = 0;
            }

            for (int i = 0; i < graph.Edges.Count; i++)
            {
                if (graph.Edges.ElementAt(i).FromVertex.Data == first)
                {
                    inteiros.Add(i);
                    Borehole b;
                    b = graph.Edges.ElementAt(i).ToVertex.Data;
                    b.TempTimeELectronicDragConnect = (first.TempTimeELectronicDragConnect == -1 ? 0 : first.TempTimeELectronicDragConnect) + graph.Edges.ElementAt(i).Weight;
                    bs.Add(graph.Edges.ElementAt(i).ToVertex.Data);
                }
            }

            // Consumed edges are removed from the highest index down, so removing one does not
            // shift the indices still waiting; removal also stops a later call from walking them
            // again.
            inteiros = inteiros.OrderByDescending(x => x).ToList();

            for (int i = 0; i < inteiros.Count; i++)
            {
                graph.RemoveEdge(graph.Edges.ElementAt(inteiros[i]));
            }

            for (int i = 0; i < bs.Count; i++)
            {
                orderGraph(graph, bs[i]);
            }

        }

        /// <summary>
        /// Hands the current links back to Main; the list-taking constructor revalidates such a
        /// list against the terrain.
        /// </summary>
        private void ElectronicDragConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
            Main.ListAuxELectronicDragConnect = listAuxELectronicDragConnect;
        }

        /// <summary>
        /// Gives every borehole without an electronic detonator a copy of the selected one with
        /// time -1; if no detonator matches, First throws before any hole is changed.
        /// </summary>
        private void ElectronicDragConnect_Load(object sender, EventArgs e)
        {
            try
            {
                Detonator eletronico = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).First(x => x.Name == Main.getSelectedElectronicDetonator());

                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Borehole bh = Main.getTerrain().BoreholesList[i];

                    if (bh.InholeDetonator == null)
                    {
                        bh.InholeDetonator = eletronico.getCopy();
                        bh.InholeDetonator.TimeInhole = -1;
                        bh.DetonatingTime = -1;
                    }
                    else
                    {
                        if (bh.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                        {
                            bh.InholeDetonator = eletronico.getCopy();
                            bh.InholeDetonator.TimeInhole = -1;
                            bh.DetonatingTime = -1;
                        }
                    }
                    backup.Add(bh.DetonatingTime);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// A click on a borehole removes the links into it and everything reachable downstream from
        /// it; otherwise it removes the first link whose on-screen segment is under the cursor.
        /// </summary>
        public void tryDeleteTime(Point e)
        {
            try
            {
                bool deletedByNode = false;
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    if (Main.getTerrain().BoreholesList[i].verifyIntersection(e))
                    {
                        Borehole bh = Main.getTerrain().BoreholesList[i];

                        // The field is reassigned before updateProgressive runs, so the indices it
                        // collects refer to this filtered list.
                        listAuxELectronicDragConnect = listAuxELectronicDragConnect.Where(x => x.b2.Number != bh.Number).ToList();

                        List<int> progressive = new List<int>();
                        progressive = updateProgressive(bh, progressive);

                        // Descending order keeps the remaining indices valid while RemoveAt shifts
                        // later items.
                        progressive = progressive.OrderByDescending(x => x).ToList();
                        for (int j = 0; j < progressive.Count; j++)
                        {
                            listAuxELectronicDragConnect.RemoveAt(progressive[j]);
                        }

                        calculate();
                        deletedByNode = true;
                        break;
                    }
                }
                if (!deletedByNode)
                {

                    for (int i = 0; i < listAuxELectronicDragConnect.Count; i++)
                    {
                        Vector3 pA = Main.getXNA().getProjectedPointFromRealToScreen(listAuxELectronicDragConnect[i].b1.Position);
                        Vector3 pB = Main.getXNA().getProjectedPointFromRealToScreen(listAuxELectronicDragConnect[i].b2.Position);
                        // Projects the click onto the infinite line through both screen-projected
                        // ends of the link.
                        Vector3 paral = Mathes.projectionPointInLine(new Vector3(e.X, e.Y, 0), new Vector3(pA.X, pA.Y, 0), new Vector3(pB.X, pB.Y, 0));
                        // The click counts only if it lies within 5 pixels of that line.
                        if (Vector2.Distance(new Vector2(e.X, e.Y), new Vector2(paral.X, paral.Y)) < 5f)
                        {
                            // The foot point must lie between the ends: the two distances to the
                            // ends must add up to the segment length within 0.01, which rejects
                            // points past either end.
                            if (Math.Abs(Vector2.Distance(new Vector2(paral.X, paral.Y), new Vector2(pA.X, pA.Y)) + Vector2.Distance(new Vector2(paral.X, paral.Y), new Vector2(pB.X, pB.Y)) - Vector2.Distance(new Vector2(pB.X, pB.Y), new Vector2(pA.X, pA.Y))) < 0.01f)
                            {
                                listAuxELectronicDragConnect.RemoveAt(i);
                                calculate();
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Collects the indices of links leaving b, then follows each link's b2 recursively.
        /// Example: A→B at 0 and B→C at 1 from A gives [0, 1]. A repeated index ends the search and
        /// stops cycles.
        /// </summary>
        private List<int> updateProgressive(Borehole b, List<int> listInt)
        {

            try
            {
                for (int i = listAuxELectronicDragConnect.Count - 1; i >= 0; i--)
                {
                    if (listAuxELectronicDragConnect[i].b1.Number == b.Number)
                    {
                        if (listInt.Any(x => x == i))
                        {
                            return listInt;
                        }

                        listInt.Add(i);
                        listInt = updateProgressive(listAuxELectronicDragConnect[i].b2, listInt);
                    }
                }
            }
            catch
            {
            }

            return listInt;
        }

        /// <summary>
        /// Returns the terrain to free-camera mode when the dialog closes, whether or not Ok was
        /// pressed.
        /// </summary>
        private void ElectronicDragConnect_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        /// <summary>
        /// Commits the temporary times; holes still at -1 keep their previous timing, while deck
        /// association and extra-detonator updates run for every hole.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Borehole bh = Main.getTerrain().BoreholesList[i];
                    if (bh.TempTimeELectronicDragConnect != -1)
                    {
                        bh.InholeDetonator.TimeInhole = bh.TempTimeELectronicDragConnect;
                        bh.DetonatingTime = bh.TempTimeELectronicDragConnect;
                    }

                    deck.associateDecks(bh, Main);
                    Main.updateExtraDetonatorsTime();
                }
            }
            catch
            {

            }

            // A separate try block, so the global time and color-map refresh still runs if
            // committing stopped partway.
            try
            {
                Main.FindDetonatingTimes.TryFindTimes();
                Main.getTerrain().MapColorsDetonatingTime.Calculate();
            }
            catch
            {

            }
        }

        private void buttonCancelate_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Recalculates because the starter offset is applied in the completion handler.
        /// </summary>
        private void starter_ValueChanged(object sender, EventArgs e)
        {
            calculate();
        }

        /// <summary>
        /// While picking root nodes, the delay and starter inputs are disabled.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            label1.Enabled = !checkBox1.Checked;
            label2.Enabled = !checkBox1.Checked;
            starter.Enabled = !checkBox1.Checked;
            delay.Enabled = !checkBox1.Checked;
        }

        /// <summary>
        /// Switching mode discards all links, roots and selection, since the two modes choose roots
        /// differently.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {

            try
            {
                // Unchecking Select Node triggers its own handler, which re-enables starter, so
                // the lines after it must run later to disable starter again in automatic mode.
                checkBox1.Checked = false;
                checkBox1.Enabled = !automatically.Checked;
                starter.Enabled = !automatically.Checked;
                label1.Enabled = !automatically.Checked;
                roots = new List<Borehole>();
                ListAuxELectronicDragConnect = new List<auxELectronicDragConnect>();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].Selected = false;
                }
            }
            catch
            {

            }
        }
    }
}
