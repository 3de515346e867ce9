/*
 * Computes firing times for every borehole of the terrain on a background worker, flags boreholes
 * with warning numbers, and rebuilds the detonating-time isolines when the worker completes.
 * TryFindTimes creates two workers once: the auxiliary worker spins until FindTimes is idle and
 * then starts it from its completion handler, so a request made while FindTimes runs waits for it,
 * and a request made while such a wait is already pending is dropped. FindTimes either copies
 * in-hole times into the decks when an electronic detonator is present, or builds an undirected
 * graph of boreholes weighted by surface delays, runs Dijkstra from one first borehole, and hands
 * the resulting tree to orderGraph. orderGraph walks that tree recursively, giving each borehole
 * an actual and a nominal time and giving each fanout deck its own time. All results are written
 * straight into the terrain's borehole and connection lists.
 */
using NGenerics.Algorithms;
using NGenerics.DataStructures.General;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

    public class FindDetonatingTimes
    {
        /// <summary>
        /// Runs FindTimes_DoWork; it supports cancellation and progress, but only its completion
        /// handler does anything.
        /// </summary>
        private BackgroundWorker FindTimes;
        /// <summary>
        /// Exists only to wait for FindTimes to go idle, because calling RunWorkerAsync on a busy
        /// BackgroundWorker throws InvalidOperationException.
        /// </summary>
        private BackgroundWorker FindTimesAux;
        private bool repeat;

        private Main Main;

        public FindDetonatingTimes(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Entry point for a recalculation; both workers are created and wired on the first call
        /// only, so the handlers are never attached twice.
        /// </summary>
        public void TryFindTimes()
        {
            if (FindTimes == null)
            {
                FindTimes = new BackgroundWorker();
                FindTimes.WorkerSupportsCancellation = true;
                FindTimes.WorkerReportsProgress = true;
                FindTimes.DoWork += new DoWorkEventHandler(FindTimes_DoWork);
                FindTimes.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FindTimes_RunWorkerCompleted);
                FindTimes.ProgressChanged += new ProgressChangedEventHandler(FindTimes_ProgressChanged);

                FindTimesAux = new BackgroundWorker();
                FindTimesAux.RunWorkerCompleted += new RunWorkerCompletedEventHandler(FindTimesAux_RunWorkerCompleted);
                FindTimesAux.DoWork += new DoWorkEventHandler(FindTimesAux_DoWork);
            }

            // While the auxiliary worker is still waiting, a second request adds nothing, so the
            // view control is re-enabled at once instead of waiting for this run's completion
            // handler to do it.
            if (!FindTimesAux.IsBusy)
            {
                FindTimesAux.RunWorkerAsync();
            }
            else
            {
                Main.GetInstance().getXNA().Enabled = true;
            }
        }

        /// <summary>
        /// Busy-waits with an empty loop until FindTimes is no longer busy; this occupies a
        /// thread-pool thread for the whole wait.
        /// </summary>
        private void FindTimesAux_DoWork(object sender, DoWorkEventArgs e)
        {
            do
            {

            } while (FindTimes.IsBusy);
        }

        /// <summary>
        /// Starts FindTimes only after the wait has ended, so this RunWorkerAsync call never meets
        /// a busy worker unless something else has started it in the meantime.
        /// </summary>
        private void FindTimesAux_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            FindTimes.RunWorkerAsync();
        }

        /// <summary>
        /// Computes the times and warnings; every exception is caught by the outer catch, so a
        /// failure leaves whatever values had been written up to that point.
        /// </summary>
        private void FindTimes_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // When any in-hole detonator is electronic, each deck simply takes its own
                // detonator's in-hole time and the graph is never built; borehole DetonatingTime
                // values are not reset here, so the completion handler sees the values from before
                // this run.
                if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null)) {
                    // Caso especial quando se tem os eletronicos
                    for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                    {
                        if (Main.getTerrain().BoreholesList[i].InholeDetonator != null)
                        {
                            if (Main.getTerrain().BoreholesList[i].InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                foreach (Borehole BH in Main.getTerrain().BoreholesList)
                                {
                                    BH.WarningNumber = 0;
                                    for (int j = 0; j < BH.Deck.Count; j++)
                                    {
                                        BH.Deck[j].detonatingTime = BH.Deck[j].Detonator.TimeInhole;
                                    }
                                }

                                return;
                            }
                        }
                    }
                }

                // false makes the graph undirected, matching the false passed to each Edge below.
                Graph<Borehole> graph = new Graph<Borehole>(false);
                // -1 marks a borehole that has not been reached yet; orderGraph tests for exactly
                // this value to recognize the root.
                foreach (Borehole BH in Main.getTerrain().BoreholesList)
                {
                    BH.DetonatingTime = -1;
                    BH.NominalDetonatingTime = -1;
                    BH.WarningNumber = 0;
                }

                // With no first borehole there is no source for the path search, so every time
                // stays -1 and the completion handler clears the isolines.
                if (!Main.getTerrain().BoreholesList.Any(x => x.FirstBorehole))
                {
                    return;
                }

                // With no connections, only the first boreholes fire: nominal time 0, actual time
                // their in-hole delay when they have an in-hole detonator; all other boreholes
                // stay at -1.
                if (Main.getTerrain().ListConnections.Count == 0)
                {
                    foreach (Borehole BH in Main.getTerrain().BoreholesList)
                    {
                        if (BH.FirstBorehole)
                        {
                            BH.DetonatingTime = 0;
                            BH.NominalDetonatingTime = 0;
                            if (BH.InholeDetonator != null)
                            {
                                BH.DetonatingTime = BH.InholeDetonator.TimeInhole;
                            }
                        }
                    }

                    return;
                }

                // Every borehole becomes a vertex, including unconnected ones, so graph.GetVertex
                // can resolve any borehole a connection names.
                foreach (Borehole BH in Main.getTerrain().BoreholesList)
                {
                    Vertex<Borehole> vertex = new Vertex<Borehole>(BH);
                    graph.AddVertex(vertex);
                }

                List<Borehole> fbrl = new List<Borehole>();
                fbrl = Main.getTerrain().BoreholesList.Where(x => x.FirstBorehole).ToList();

                // Additional first boreholes are tied to fbrl[0] by zero-weight edges, so a single
                // Dijkstra source reaches them at distance 0 and they all fire with the root.
                if (fbrl.Count > 1)
                {
                    for (int i = 1; i < fbrl.Count; i++)
                    {
                        Edge<Borehole> edge = new Edge<Borehole>(graph.GetVertex(fbrl[0]), graph.GetVertex(fbrl[i]), 0, false);
                        graph.AddEdge(edge);
                    }
                }

                int l = 0;
                for (int j = 0; j < Main.getTerrain().ListConnections.Count; j++)
                {
                    l = j;
                    try
                    {
                        // A connection between two first boreholes is skipped, since the
                        // zero-weight edges above already join them; every other connection is
                        // weighted by its detonator's surface delay.
                        if (!Main.getTerrain().ListConnections[j].Borehole1.FirstBorehole || !Main.getTerrain().ListConnections[j].Borehole2.FirstBorehole)
                        {
                            Edge<Borehole> edge = new Edge<Borehole>(graph.GetVertex(Main.getTerrain().ListConnections[j].Borehole1), graph.GetVertex(Main.getTerrain().ListConnections[j].Borehole2),
                                Main.getTerrain().ListConnections[j].Detonator.TimeSurface, false);
                            graph.AddEdge(edge);
                        }
                    }
                    catch { }
                }

                // The code reads each edge of the returned tree as running from the borehole
                // nearer the root (FromVertex) to the farther one (ToVertex), with Weight as that
                // hop's delay.
                Graph<Borehole> newGraph = GraphAlgorithms.DijkstrasAlgorithm(graph, graph.GetVertex(fbrl[0]));

                for (int i = 0; i < newGraph.Edges.Count; i++)
                {
                    try
                    {
                        // Only zero-weight tree edges have their connection reoriented here, to
                        // the From/To order of the tree; all other connections are ordered by time
                        // further down.
                        if (newGraph.Edges.ElementAt(i).Weight == 0)
                        {
                            for (int j = 0; j < Main.getTerrain().ListConnections.Count; j++)
                            {
                                if ((Main.getTerrain().ListConnections[j].Borehole1 == newGraph.Edges.ElementAt(i).FromVertex.Data &&
                                    Main.getTerrain().ListConnections[j].Borehole2 == newGraph.Edges.ElementAt(i).ToVertex.Data)
                                    || (Main.getTerrain().ListConnections[j].Borehole2 == newGraph.Edges.ElementAt(i).FromVertex.Data &&
                                    Main.getTerrain().ListConnections[j].Borehole1 == newGraph.Edges.ElementAt(i).ToVertex.Data))
                                {
                                    Borehole BH1 = newGraph.Edges.ElementAt(i).FromVertex.Data;
                                    Borehole BH2 = newGraph.Edges.ElementAt(i).ToVertex.Data;

                                    Main.getTerrain().ListConnections[j].Borehole1 = BH1;
                                    Main.getTerrain().ListConnections[j].Borehole2 = BH2;

                                    break;
                                }
                            }
                        }
                    }
                    catch { }
                }

                // Reset again so that orderGraph starts with every borehole unvisited and treats
                // only fbrl[0] as the root.
                List<Borehole> bh = Main.getTerrain().BoreholesList;
                for (int j = 0; j < bh.Count; j++)
                {
                    bh[j].DetonatingTime = -1;
                }

                // orderGraph removes each edge it follows from newGraph, so the tree is consumed
                // by this call.
                orderGraph(newGraph, fbrl.First(), 0);

                // A borehole still at -1 was not reached from the root and gets warning 1.
                for (int i = 0; i < bh.Count; i++)
                {
                    if (bh[i].DetonatingTime < 0)
                    {
                        bh[i].WarningNumber = 1;
                    }
                }

                // Swaps the ends so that Borehole1 fires no later than Borehole2; for example,
                // with times 67 and 42 the borehole at 42 becomes Borehole1, and the warning
                // checks below rely on Borehole1 being the borehole a connection leaves from.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (Main.getTerrain().ListConnections[i].Borehole1.DetonatingTime > Main.getTerrain().ListConnections[i].Borehole2.DetonatingTime)
                    {
                        Borehole BH = Main.getTerrain().ListConnections[i].Borehole1;
                        Main.getTerrain().ListConnections[i].Borehole1 = Main.getTerrain().ListConnections[i].Borehole2;
                        Main.getTerrain().ListConnections[i].Borehole2 = BH;
                    }
                }

                // Each check below overwrites the warning set earlier, so an unreached borehole
                // that fails a shock-tube check ends with 3 rather than 1.
                foreach (Borehole bo in Main.getTerrain().BoreholesList)
                {
                    if (bo.InholeDetonator == null)
                    {
                        bo.WarningNumber = 1;
                    }
                    else if (bo.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.InHoleDelay || bo.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Cord)
                    {
                        // verificar se é dualdelay como detonador de superficie
                        if (Main.getTerrain().ListConnections.Any(x => x.Borehole1 == bo && x.Detonator.TypeDetonator == Detonator.typeOfDetonator.DualDelay))
                        {
                            // Warning 2 marks an in-hole delay or cord borehole that has a
                            // dual-delay connection leaving it.
                            bo.WarningNumber = 2;
                        }
                    }
                    else if (bo.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.ShockTube)
                    {
                        // aux holds the connections leaving this borehole; a borehole with none is
                        // not checked further.
                        List<Connection> aux = Main.getTerrain().ListConnections.Where(x => x.Borehole1 == bo).ToList();
                        if (aux.Count > 0)
                        {
                            // verifica se não tem fanout
                            if (!(bo.Deck.Count > 0 && bo.DecksAux.Count > 0))
                            {
                                if (!aux.Any(x => x.Detonator.Name == bo.InholeDetonator.Name)) // Nominal Connection
                                {
                                    bo.WarningNumber = 3;
                                }
                            }

                            // Two or more dual-delay connections leaving the same shock-tube
                            // borehole give warning 3, whether or not it is a fanout.
                            if (aux.Count(x => x.Detonator.TypeDetonator == Detonator.typeOfDetonator.DualDelay) > 1)
                            {
                                bo.WarningNumber = 3;
                            }

                            // verifica se tem fanout
                            if (bo.Deck.Count > 0 && bo.DecksAux.Count > 0)
                            {
                                // Primeira connectado

                                if (bo.Deck.First().Ordem == 0)
                                {
                                    // When the first deck's Ordem is 0, the outgoing connections
                                    // are compared by name with the in-hole detonator: a single
                                    // connection with a different name, or several with none
                                    // matching, gives warning 3.
                                    if (aux.Any(x => x.Detonator.Name != bo.InholeDetonator.Name) && aux.Count == 1)
                                    {
                                        bo.WarningNumber = 3;
                                    }
                                    else if (aux.Count > 1 && !aux.Any(x => x.Detonator.Name == bo.InholeDetonator.Name))
                                    {
                                        bo.WarningNumber = 3;
                                    }
                                    
                                }
                                else // Segunda connectado
                                {
                                    // For any other Ordem the same two name tests are made against
                                    // the last deck's detonator instead.
                                    if (aux.Any(x => x.Detonator.Name != bo.Deck.Last().Detonator.Name) && aux.Count == 1)
                                    {
                                        bo.WarningNumber = 3;
                                    }
                                    else if (aux.Count > 1 && !aux.Any(x => x.Detonator.Name == bo.Deck.Last().Detonator.Name))
                                    {
                                        bo.WarningNumber = 3;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception eb)
            {

            }
        }

        /// <summary>
        /// Runs after FindTimes finishes, including the electronic and early-return cases, and
        /// rebuilds the isolines only if at least one borehole has a time of 0 or more.
        /// </summary>
        private void FindTimes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (Main.getTerrain().BoreholesList.Any(x => x.DetonatingTime >= 0))
                {
                    Class.General_Class.Isolines.prepareIsolinesDetonatingTime(Main, Main.IsolineInterval);

                }
                else
                {
                    Main.getTerrain().Isolines.Clear();
                }

                repeat = false;

                // A new ElectronicDifference is built from the updated times on every completion,
                // whatever path the worker took.
                Main.getTerrain().ElectronicDifference = new ElectronicDifference(Main);

                // The view is re-enabled here, and in the catch below if contouring failed.
                Main.GetInstance().getXNA().Enabled = true;
                Main.GetInstance().getXNA().Focus();
            }
            catch
            {
                // If building the isolines or ElectronicDifference throws, the view is still
                // re-enabled so it does not stay disabled.
                Main.GetInstance().getXNA().Enabled = true;
            }
        }

        private void FindTimes_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        // Após descobrir o primeiro, ativar este aqui com o first e o last a combinar (só ativar na hipotese de ele ter conseguido encontrar o primeiro)
        public static void FindMyTime(Graph<Borehole> graph, Borehole first, Borehole last, Borehole target)
        {
            // Adds up edge weights backwards from last to first into target.DetonatingTime,
            // following the first edge found that ends at the current borehole. Example: edges
            // A->B weight 25 and B->C weight 17, target at -1 and last C: the B->C edge sets the
            // time to 0 and then 17, B is not A, so the call recurses with last B and the A->B
            // edge gives 42, then stops because it starts at A. If no edge ends at last, nothing
            // is added.
            if (last == first)
            {
                target.DetonatingTime = 0;

                return;
            }
            else
            {
                for (int i = 0; i < graph.Edges.Count; i++)
                {
                    if (graph.Edges.ElementAt(i).ToVertex.Data == last)
                    {
                        // Impedimento do tempo 0 ser repetido varias vezes
                        if (target.DetonatingTime == -1)
                        {
                            target.DetonatingTime = 0;
                        }

                        target.DetonatingTime = target.DetonatingTime + graph.Edges.ElementAt(i).Weight;

                        // Stop trasendo o resto do grafo, correu bem mas não é suposto o grafo ser tão complicado
                        if (graph.Edges.ElementAt(i).FromVertex.Data == first)
                        {
                            return;
                        }

                        last = graph.Edges.ElementAt(i).FromVertex.Data;

                        FindMyTime(graph, first, last, target);
                        return; // necessário para os ultimos caso ele ja tenha aplicado o tempo
                    }
                }
            }
        }

        /// <summary>
        /// Recursively assigns times along the tree from first downwards: a child's time is derived
        /// from its parent's NominalDetonatingTime plus the edge weight, so parents must be
        /// processed before children, and the edges followed are removed so no edge is used twice.
        /// </summary>
        public static void orderGraph(Graph<Borehole> graph, Borehole first, double acumulatedDeck)
        {
            List<Borehole> nextTwo = new List<Borehole>();
            List<int> position = new List<int>();
            double intialDeck;

            // Only the root arrives still at -1, because each parent assigns its children's times
            // before recursing into them.
            if (first.DetonatingTime == -1)
            {
                first.DetonatingTime = 0 + acumulatedDeck;
                first.NominalDetonatingTime = 0 + acumulatedDeck;

                if (first.InholeDetonator != null)
                {
                    // The root's actual time becomes its in-hole delay alone and drops
                    // acumulatedDeck, while its nominal time keeps acumulatedDeck.
                    first.DetonatingTime = first.InholeDetonator.TimeInhole;
                }

                // Caso fanout
                if (first.Deck.Count > 0 && first.DecksAux.Count > 0)
                {
                    // A fanout borehole has both Deck and DecksAux filled; decks are visited front
                    // to back when the first deck's Ordem is 1 and back to front otherwise, and
                    // only indices below DecksAux.Count are given a time.
                    int initial = 0, finalize = 0, step = 0;

                    if (first.Deck.First().Ordem == 1)
                    {
                        initial = 0;
                        finalize = first.Deck.Count;
                        step = 1;
                    }
                    else
                    {
                        initial = first.Deck.Count - 1;
                        finalize = 0;
                        step = -1;
                    }

                    for (int i = initial; step == 1 ? i < finalize : i >= finalize; i += step)
                    {
                        if (i < first.DecksAux.Count)
                        {
                            // In forward order with a first deck of Mode 0, each deck is delayed
                            // by the previous deck's connector, or by the in-hole surface delay
                            // for deck 0, and that delay is added to the running total.
                            if (first.Deck.First().Ordem == 1 && first.Deck.First().Mode == 0)
                            {
                                first.Deck[i].detonatingTime = first.DetonatingTime + (i == 0 ? first.InholeDetonator.TimeSurface : first.Deck[i - 1].Connector.TimeSurface) + acumulatedDeck;
                                acumulatedDeck = acumulatedDeck + (i == 0 ? first.InholeDetonator.TimeSurface : first.Deck[i - 1].Connector.TimeSurface);
                                continue;
                            }
                            else
                            {
                                // 0 nominal com e sem ordem
                                // 2 espera
                                if (first.Deck[i].Mode == 0 || first.Deck[i].Mode == 2)
                                {
                                    // Mode 0 and 2 add the deck's connector delay to the running
                                    // total. Example, back to front with two Mode 0 decks,
                                    // TimeInhole 500 and connector 17: deck 1 gets 500 and the
                                    // total becomes 17, deck 0 gets 517 and the total becomes 34.
                                    first.Deck[i].detonatingTime = first.Deck[i].Detonator.TimeInhole +
                                        (first.Deck.First().Ordem == 1 ? first.Deck[i].Connector.TimeSurface : 0)
                                        + acumulatedDeck;
                                    acumulatedDeck = acumulatedDeck + first.Deck[i].Connector.TimeSurface;

                                    continue;
                                }
                                else if (first.Deck[i].Mode == 1) // num furando especial sem contar com o tempo de superficie 
                                {
                                    // Mode 1 decks use the running total but do not add to it.
                                    first.Deck[i].detonatingTime = first.Deck[i].Detonator.TimeInhole + acumulatedDeck;
                                    continue;
                                }
                            }
                        }
                    }

                    // Back-to-front fanouts shift the borehole's own times by the whole
                    // accumulated delay (34 in the example above) and then clear it, so the
                    // children start from the shifted nominal time instead.
                    if (first.Deck.First().Ordem == 0)
                    {
                        first.DetonatingTime = first.DetonatingTime + acumulatedDeck;
                        first.NominalDetonatingTime = first.NominalDetonatingTime + acumulatedDeck;
                        acumulatedDeck = 0;
                    }
                }
            }
            else if (first.Deck.Count > 0 && first.DecksAux.Count > 0)
            {
                // For a borehole already timed by its parent, del ends as the last deck index
                // below both Deck.Count and DecksAux.Count.
                int del = 0;

                for (int i = 0; i < first.Deck.Count; i++)
                {
                    if (i < first.DecksAux.Count)
                    {
                        del = i;
                    }
                }

                if (first.Deck.First().Ordem == 1)
                {
                    // In forward order the children are offset by how far that last deck fires
                    // after the borehole itself, for example deck 650 and borehole 600 give 50.
                    acumulatedDeck = first.Deck[del].detonatingTime - first.DetonatingTime;
                }
            }

            // Kept so that each child, after the first, starts from this borehole's own offset and
            // not from whatever an earlier sibling's fanout added.
            intialDeck = acumulatedDeck;

            for (int i = 0; i < graph.Edges.Count; i++)
            {
                // Each edge leaving this borehole gives a child; its position is remembered for
                // removal and the child for recursion.
                if (graph.Edges.ElementAt(i).FromVertex.Data == first)
                {
                    position.Add(i);
                    nextTwo.Add(graph.Edges.ElementAt(i).ToVertex.Data);
                    // Example: parent nominal 0, edge weight 42, child in-hole delay 500 and
                    // offset 0 give an actual time of 542 and a nominal time of 42.
                    graph.Edges.ElementAt(i).ToVertex.Data.DetonatingTime = first.NominalDetonatingTime + graph.Edges.ElementAt(i).Weight
                        + (graph.Edges.ElementAt(i).ToVertex.Data.InholeDetonator != null ? graph.Edges.ElementAt(i).ToVertex.Data.InholeDetonator.TimeInhole : 0) + acumulatedDeck;
                    graph.Edges.ElementAt(i).ToVertex.Data.NominalDetonatingTime = first.NominalDetonatingTime + graph.Edges.ElementAt(i).Weight + acumulatedDeck;

                    // Caso fanout
                    if (graph.Edges.ElementAt(i).ToVertex.Data.Deck.Count > 0)
                    {
                        int initial = 0, finalize = 0, step = 0;

                        // Same forward or backward deck order as for the root, checked on the
                        // child's first deck.
                        if (graph.Edges.ElementAt(i).ToVertex.Data.Deck.First().Ordem == 1)
                        {
                            initial = 0;
                            finalize = graph.Edges.ElementAt(i).ToVertex.Data.Deck.Count;
                            step = 1;
                        }
                        else
                        {
                            initial = graph.Edges.ElementAt(i).ToVertex.Data.Deck.Count - 1;
                            finalize = 0;
                            step = -1;
                        }

                        for (int j = initial; step == 1 ? j < finalize : j >= finalize; j += step)
                        {
                            if (j < graph.Edges.ElementAt(i).ToVertex.Data.DecksAux.Count)
                            {
                                    // 0 nominal sem ordem
                                    // 2 sequencial sem ordem
                                    if (graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Mode == 0 || graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Mode == 2)
                                    {
                                        // The deck's in-hole delay is added to the parent's
                                        // nominal time and the edge weight; in forward order the
                                        // deck's own connector delay is added as well.
                                        graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].detonatingTime = first.NominalDetonatingTime + graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Detonator.TimeInhole +
                                            (graph.Edges.ElementAt(i).ToVertex.Data.Deck.First().Ordem == 1 ? graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Connector.TimeSurface + graph.Edges.ElementAt(i).Weight :
                                                graph.Edges.ElementAt(i).Weight) + acumulatedDeck;

                                    acumulatedDeck = acumulatedDeck + graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Connector.TimeSurface;

                                        continue;
                                    }
                                    else if (graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Mode == 1) // num furando especial sem contar com o tempo de superficie 
                                    {
                                        // Mode 1 decks get no connector delay and leave the
                                        // running total unchanged.
                                        graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].detonatingTime = first.NominalDetonatingTime + graph.Edges.ElementAt(i).Weight + 
                                            graph.Edges.ElementAt(i).ToVertex.Data.Deck[j].Detonator.TimeInhole + acumulatedDeck;
                                        continue;
                                    }
                            }
                        }

                        // Back to front, the child's own times absorb the accumulated fanout delay
                        // and the total is cleared.
                        if (graph.Edges.ElementAt(i).ToVertex.Data.Deck.First().Ordem == 0)
                        {
                            graph.Edges.ElementAt(i).ToVertex.Data.DetonatingTime = graph.Edges.ElementAt(i).ToVertex.Data.DetonatingTime + acumulatedDeck;
                            graph.Edges.ElementAt(i).ToVertex.Data.NominalDetonatingTime = graph.Edges.ElementAt(i).ToVertex.Data.NominalDetonatingTime + acumulatedDeck;
                            acumulatedDeck = 0;
                        }
                    }
                    
                    if (graph.Edges.ElementAt(i).ToVertex.Data.Deck.Count > 0)
                    {
                        // Restores the offset before the next child: 0 after a back-to-front
                        // child, the saved starting offset after a forward child.
                        acumulatedDeck = (graph.Edges.ElementAt(i).ToVertex.Data.Deck.First().Ordem == 0) ? 0 : intialDeck;
                    }
                }
            }

            // Removes from the highest position down so that, with positions counted in the
            // collection's order, removing one edge does not shift the lower positions still
            // waiting.
            position = position.OrderByDescending(x => x).ToList();

            for (int i = 0; i < position.Count; i++)
            {
                graph.RemoveEdge(graph.Edges.ElementAt(position[i]));
            }

            for (int i = 0; i < nextTwo.Count; i++)
            {
                // Each child is entered with offset 0; because its time is no longer -1, it takes
                // the second branch, which recomputes the offset from its decks when it is a
                // forward fanout.
                orderGraph(graph, nextTwo[i], 0);
            }
        }
    }
}
