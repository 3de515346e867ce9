/*
 * Edits firing paths, which are ordered chains of directed links between boreholes. tryTouch turns
 * clicked boreholes into links and stages them in GhostConnections. updateConnectionsMouseUp
 * checks the staged batch, merges it into Connections and rebuilds each chain from its head. It
 * then gives every chain a letter label and a colour, and updateOrder numbers the boreholes along
 * each chain. tryCreateConnection rebuilds the path from a clicked borehole, tryDeleteConnection
 * cuts a chain at a clicked borehole, and prepareAll rebinds loaded links to the terrain's current
 * boreholes. These methods share the connections list and write OrderPath on the terrain's
 * boreholes.
 */
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class EditPath
    {
        /// <summary>
        /// Owner object that supplies the terrain's borehole list, the keyboard state and the
        /// configuration read below.
        /// </summary>
        private Main Main;

        /// <summary>
        /// Clicked boreholes waiting to form a link. After the first touch, tryTouch keeps this at
        /// one or two entries: the pair becomes a link and only its end is kept as the next start.
        /// </summary>
        private List<Borehole.Borehole> holes = new List<Borehole.Borehole>();
        public List<Borehole.Borehole> Holes { get => holes; set => holes = value; }

        /// <summary>
        /// Committed links. After a rebuild, each chain's links sit next to each other in walking
        /// order, and updateOrder and the labelling loops depend on that layout.
        /// </summary>
        private List<connectionPath> connections = new List<connectionPath>();
        public List<connectionPath> Connections { get => connections; set => connections = value; }

        /// <summary>
        /// Links staged during a drag. They are not part of the path until updateConnectionsMouseUp
        /// accepts them.
        /// </summary>
        private List<connectionPath> ghostConnections = new List<connectionPath>();
        public List<connectionPath> GhostConnections { get => ghostConnections; set => ghostConnections = value; }

        public EditPath(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Swaps each link's boreholes for the terrain's instances with the same GlobalId and drops
        /// links whose ends no longer exist. It then regroups the links into chains by PathLabel.
        /// </summary>
        public void prepareAll()
        {
            try
            {
                // Iterates backwards so RemoveAt does not shift an unvisited element into the
                // index just checked.
                for (int i = connections.Count - 1; i >= 0; i--)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.GlobalId == connections[i].b1.GlobalId) &&
                    Main.getTerrain().BoreholesList.Any(x => x.GlobalId == connections[i].b2.GlobalId))
                    {
                        // Points the link at the terrain's own objects, so OrderPath written later
                        // lands on the boreholes the terrain holds.
                        connections[i].b1 = Main.getTerrain().BoreholesList.First(x => x.GlobalId == connections[i].b1.GlobalId);
                        connections[i].b2 = Main.getTerrain().BoreholesList.First(x => x.GlobalId == connections[i].b2.GlobalId);
                    }
                    else
                    {
                        connections.RemoveAt(i);
                    }
                }

                //Formar os caminhos
                List<connectionPath> resultConnections = new List<connectionPath>();
                // The first link carrying each distinct label is treated as that chain's head, and
                // auxPrepareAll appends its successors.
                List<String> allLabels = connections.Select(x => x.PathLabel).Distinct().ToList();
                for (int i = 0; i < allLabels.Count; i++)
                {
                    resultConnections.Add(connections.First(x => x.PathLabel == allLabels[i]));
                    resultConnections = auxPrepareAll(connections.First(x => x.PathLabel == allLabels[i]), connections, resultConnections);
                }
                connections = resultConnections;
                updateOrder();
            }
            catch { }
        }

        /// <summary>
        /// Recursively finds in L a link whose b1 Number equals c's b2 Number, appends it to s,
        /// removes it from L and continues from it. With 1→2 and 2→3, starting from 1→2 it yields
        /// [1→2, 2→3].
        /// </summary>
        private List<connectionPath> auxPrepareAll(connectionPath c, List<connectionPath> L, List<connectionPath> s)
        {
            try
            {
                for (int i = 0; i < L.Count; i++)
                {
                    // Skips the current link so it is not matched to itself when its two ends
                    // share a Number.
                    if (L[i] == c)
                        continue;
                    if (L[i].b1.Number == c.b2.Number)
                    {
                        s.Add(L[i]);
                        // Removing the found link before recursing stops it from being picked
                        // again; the break ends this level because the recursion carries the chain
                        // on.
                        L.RemoveAt(i);
                        s = auxPrepareAll(s.Last(), L, s);
                        break;
                    }
                }
                return s;
            }
            catch { }
            return s;
        }
        /// <summary>
        /// Ignores touches while either Shift key is held, as well as Ghost boreholes and a repeat
        /// touch on the last borehole. Dragging over boreholes 5, 7, 9 stages 5→7 and then 7→9.
        /// </summary>
        public void tryTouch(Point e)
        {
            if (Main.getXNA().getKeyboardState().IsKeyDown(Keys.LeftShift) ||
                    Main.getXNA().getKeyboardState().IsKeyDown(Keys.RightShift))
                return;
            Borehole.Borehole borehole = Borehole.Borehole.verifyPointGetBorehole(e, Main);
            if (borehole != null && borehole.Type != Borehole.Borehole.typeOfBorehole.Ghost)
            {
                if (holes.Count == 0)
                {
                    holes.Add(borehole);
                }
                else if (holes.Last().Number != borehole.Number)
                {
                    holes.Add(borehole);
                }
            }
            // Example: holes is [5] and 7 is touched, giving [5,7]. This creates link 5→7 and
            // leaves holes as [7].
            if (holes.Count == 2)
            {
                // pathNumber 1 is provisional; updateConnectionsMouseUp renumbers every committed
                // link.
                connectionPath connection = new connectionPath { b1 = holes.First(), b2 = holes.Last(), pathNumber = 1 };
                holes = new List<Borehole.Borehole> { holes.Last() };
                tryAddConnection(connection);
            }
        }

        private void tryAddConnection(connectionPath connection)
        {
            try
            {
                // Count is never below zero, so every link is staged in GhostConnections and the
                // method returns; checking and merging happen in updateConnectionsMouseUp.
                if (connections.Count > -1)
                {
                    GhostConnections.Add(connection);
                    return;
                }
                Connections = Connections.Where(x => x.b2 != connection.b2).ToList();
                Connections.Add(connection);
                //Garantir que existe um ínicio dos caminhos
                List<connectionPath> firstNode = connections.Where(x =>
                !connections.Any(p => p != x && p.b2.Number == x.b1.Number)).ToList();
                List<connectionPath> newConnections = new List<connectionPath>();
                bool repeat = true;
                //Encontra os que estão no mesmo nó
                while (repeat)
                {
                    repeat = false;
                    for (int i = 0; i < firstNode.Count; i++)
                    {
                        if (firstNode.Any(x => x != firstNode[i] && x.b1.Number == firstNode[i].b1.Number))
                        {
                            repeat = true;
                            firstNode = firstNode.Where(x => x == firstNode[i] || x.b1.Number != firstNode[i].b1.Number).ToList();
                            break;
                        }
                    }
                }
                for (int i = 0; i < firstNode.Count; i++)
                {
                    newConnections.Add(firstNode[i]);
                    while (connections.Any(x => (x.b1) == newConnections.Last().b2))
                    {
                        newConnections.Add(connections.First(x => (x.b1) == newConnections.Last().b2));
                        connections.Remove(newConnections.Last());
                    }
                }
                Connections = newConnections;

                int caminho = 1;

                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].OrderPath = 0;
                }

                if (connections.Count == 1)
                {
                    connections[0].pathNumber = 1;
                    connections[0].color = getColor(caminho);
                    connections[0].PathLabel = "A";
                    updateOrder();
                }
                else
                {
                    for (int i = 0; i < connections.Count; i++)
                    {
                        connections[i].pathNumber = caminho;
                        connections[i].color = getColor(caminho);
                        connections[i].PathLabel = ((Char)(64 + caminho)).ToString();

                        updateOrder();

                        if (i < connections.Count - 1 && connections[i + 1].b1.Number != connections[i].b2.Number)
                        {
                            caminho++;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Commits the staged batch. Any of the three checks below discards the whole batch, not
        /// single links.
        /// </summary>
        public void updateConnectionsMouseUp()
        {
            try
            {
                if (GhostConnections.Count == 0)
                    return;

                // Rejects a batch containing a link and its reverse, such as 4→6 together with
                // 6→4, comparing boreholes by reference.
                if (ghostConnections.Any(x => ghostConnections.Any(p => p != x && x.b2 == p.b1 && p.b2 == x.b1)))
                {
                    ghostConnections = new List<connectionPath>();
                    return;
                }
                // Rejects the batch when a staged link starts at a borehole that more than one
                // staged link ends at.
                if (ghostConnections.Any(x => ghostConnections.Count(p => p.b2 == x.b1) > 1))
                {
                    ghostConnections = new List<connectionPath>();
                    return;
                }
                // Rejects the batch when every staged link starts where another ends, so it has no
                // head; 1→2, 2→3, 3→1 is one example.
                if (!ghostConnections.Any(x => ghostConnections.Count(p => p.b2 == x.b1) == 0))
                {
                    ghostConnections = new List<connectionPath>();
                    return;
                }

                // Committed links that end at the same borehole as a staged link are dropped, so
                // the staged link replaces them.
                Connections = Connections.Where(x => !ghostConnections.Any(p => p.b2 == x.b2)).ToList();
                // With a single path only, a bridging link is put in front of the batch when the
                // path's last end differs from the batch's first start. For example, a path ending
                // at 4 and a batch starting at 9 gain the link 4→9.
                if (!Main.getConfiguration().UseMultiplePathes && connections.Count > 0 && connections.Last().b2.Number != ghostConnections.First().b1.Number)
                {
                    connectionPath connection = new connectionPath
                    {
                        b1 = Connections.Last().b2,
                        b2 = ghostConnections.First().b1,
                        pathNumber = 1
                    };
                    List<connectionPath> toChange = new List<connectionPath>();
                    toChange.Add(connection);
                    toChange.AddRange(ghostConnections);
                    ghostConnections = toChange;
                }
                connections.AddRange(ghostConnections);
                ghostConnections = new List<connectionPath>();
                //Garantir que existe um ínicio dos caminhos
                List<connectionPath> firstNode = connections.Where(x =>
                !connections.Any(p => p != x && p.b2.Number == x.b1.Number)).ToList();
                List<connectionPath> newConnections = new List<connectionPath>();
                bool repeat = true;
                //Encontra os que estão no mesmo nó
                while (repeat)
                {
                    repeat = false;
                    for (int i = 0; i < firstNode.Count; i++)
                    {
                        if (firstNode.Any(x => x != firstNode[i] && x.b1.Number == firstNode[i].b1.Number))
                        {
                            repeat = true;
                            firstNode = firstNode.Where(x => x == firstNode[i] || x.b1.Number != firstNode[i].b1.Number).ToList();
                            break;
                        }
                    }
                }
                // Walks each kept head by following links whose b1 is the same object as the last
                // b2. Each followed link is removed from connections so it is not walked twice.
                // Links that no kept head reaches are not copied into the new list.
                for (int i = 0; i < firstNode.Count; i++)
                {
                    newConnections.Add(firstNode[i]);
                    while (connections.Any(x => (x.b1) == newConnections.Last().b2))
                    {
                        newConnections.Add(connections.First(x => (x.b1) == newConnections.Last().b2));
                        connections.Remove(newConnections.Last());
                    }
                }
                Connections = newConnections;

                int caminho = 1;

                // Clears OrderPath on every terrain borehole so that boreholes no longer on a path
                // are left at 0 after updateOrder.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].OrderPath = 0;
                }

                if (connections.Count == 1)
                {
                    connections[0].pathNumber = 1;
                    connections[0].color = getColor(caminho);
                    connections[0].PathLabel = "A";
                }
                else
                {
                    // Consecutive links share a path number while each one starts where the
                    // previous one ended; a break raises the counter. The label is the character
                    // at 64 plus the counter, so 1→2, 2→3, 7→8 get A, A, B.
                    for (int i = 0; i < connections.Count; i++)
                    {
                        connections[i].pathNumber = caminho;
                        connections[i].color = getColor(caminho);
                        connections[i].PathLabel = ((Char)(64 + caminho)).ToString();
                        if (i < connections.Count - 1 && connections[i + 1].b1.Number != connections[i].b2.Number)
                        {
                            caminho++;
                        }
                    }
                }
                updateOrder();
                Main.mountPathOrderString();
            }
            catch { }
        }

        /// <summary>
        /// Numbers the links of each label 1, 2, … in list order and writes OrderPath on their
        /// boreholes. For path A with 5→7 and 7→9, borehole 5 gets 1, borehole 7 gets 2 and
        /// borehole 9 gets 3. Because it follows list order, chains must already be contiguous and
        /// in walking order.
        /// </summary>
        public void updateOrder()
        {
            if (connections.Count == 0)
                return;
            List<String> paths = connections.Select(x => x.PathLabel).Distinct().ToList();

            for (int j = 0; j < paths.Count; j++)
            {
                List<connectionPath> allConnections = connections.Where(x => x.PathLabel == paths[j]).ToList();
                for (int i = 0; i < allConnections.Count; i++)
                {
                    allConnections[i].order = i + 1;
                    // A shared borehole is written twice, as b2 with i+2 and then as the next
                    // link's b1 with i+1, and both writes give the same value.
                    allConnections[i].b1.OrderPath = i + 1;
                    allConnections[i].b2.OrderPath = i + 2;
                }
            }
        }

        /// <summary>
        /// Finds the first link starting at the clicked borehole and removes it along with every
        /// link reachable after it. This cuts the chain from that borehole onward.
        /// </summary>
        public void tryDeleteConnection(Point e)
        {
            Borehole.Borehole borehole = Borehole.Borehole.verifyPointGetBorehole(e, Main);
            if (borehole != null && connections.Any(x => x.b1.Number == borehole.Number))
            {
                List<connectionPath> toDelete = new List<connectionPath>();
                toDelete.Add(connections.First(x => x.b1.Number == borehole.Number));
                deleteNode(toDelete.Last(), toDelete);
                connections = connections.Where(x => !toDelete.Any(p => p == x)).ToList();
            }
        }

        /// <summary>
        /// Follows links by reference from conn's end and adds each one to toDelete in place. Links
        /// already collected are skipped, so a loop ends the recursion. The caller reads toDelete
        /// directly.
        /// </summary>
        private List<connectionPath> deleteNode(connectionPath conn, List<connectionPath> toDelete)
        {
            if (connections.Any(x => !toDelete.Any(p => p == x) && x.b1 == conn.b2))
            {
                toDelete.Add(connections.First(x => !toDelete.Any(p => p == x) && x.b1 == conn.b2));
                toDelete = deleteNode(toDelete.Last(), toDelete);
            }
            return toDelete;
        }

        /// <summary>
        /// Returns true for any non-Ghost hit, even when nothing follows it. It keeps the links
        /// lying wholly below the clicked Number and any link ending at it, then chains every
        /// non-Ghost borehole numbered at or above it. For boreholes 1–5, clicking 3 keeps 1→2 and
        /// 2→3 and adds 3→4 and 4→5.
        /// </summary>
        public bool tryCreateConnection(Point e)
        {
            Borehole.Borehole borehole = Borehole.Borehole.verifyPointGetBorehole(e, Main);
            if (borehole != null)
            {
                if (borehole.Type != Borehole.Borehole.typeOfBorehole.Ghost)
                {
                    //Remove o redesenho
                    connections = connections.Where(x => (x.b1.Number < borehole.Number && x.b2.Number < borehole.Number) || x.b2.Number == borehole.Number).ToList();
                    //Verifica se tem mais livre e refaz as conexões
                    if (Main.getTerrain().BoreholesList.Any(x => x.Number >= borehole.Number && x.Type != Borehole.Borehole.typeOfBorehole.Ghost))
                    {
                        List<Borehole.Borehole> paraConectar = Main.getTerrain().BoreholesList.Where(x => x.Number >= borehole.Number && x.Type != Borehole.Borehole.typeOfBorehole.Ghost).ToList();
                        // Links are made in the terrain list's order, not sorted by Number, and
                        // keep pathNumber 0 until the labelling below.
                        for (int i = 0; i < paraConectar.Count - 1; i++)
                        {
                            connections.Add(new connectionPath { b1 = paraConectar[i], b2 = paraConectar[i + 1] });
                        }

                        //Garantir que existe um ínicio dos caminhos
                        List<connectionPath> firstNode = connections.Where(x =>
                        !connections.Any(p => p != x && p.b2.Number == x.b1.Number)).ToList();
                        List<connectionPath> newConnections = new List<connectionPath>();
                        bool repeat = true;
                        //Encontra os que estão no mesmo nó
                        while (repeat)
                        {
                            repeat = false;
                            for (int i = 0; i < firstNode.Count; i++)
                            {
                                if (firstNode.Any(x => x != firstNode[i] && x.b1.Number == firstNode[i].b1.Number))
                                {
                                    repeat = true;
                                    firstNode = firstNode.Where(x => x == firstNode[i] || x.b1.Number != firstNode[i].b1.Number).ToList();
                                    break;
                                }
                            }
                        }
                        for (int i = 0; i < firstNode.Count; i++)
                        {
                            newConnections.Add(firstNode[i]);
                            // Unlike the other rebuilds, this walk matches by Number and skips
                            // links already taken instead of removing them from the source list.
                            while (Connections.Any(x => !newConnections.Any(p => p == x) && (x.b1.Number == newConnections.Last().b2.Number)))
                            {
                                newConnections.Add(Connections.First(x => !newConnections.Any(p => p == x) && (x.b1.Number == newConnections.Last().b2.Number)));
                            }
                        }
                        Connections = newConnections;

                        int caminho = 1;

                        // Clears OrderPath on all terrain boreholes before renumbering, so
                        // boreholes left off every chain read 0.
                        for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                        {
                            Main.getTerrain().BoreholesList[i].OrderPath = 0;
                        }

                        if (connections.Count == 1)
                        {
                            connections[0].pathNumber = 1;
                            connections[0].color = getColor(caminho);
                            connections[0].PathLabel = "A";
                            updateOrder();
                        }
                        else
                        {
                            // Assigns path numbers, colours and letters as in
                            // updateConnectionsMouseUp; updateOrder runs after each link.
                            for (int i = 0; i < connections.Count; i++)
                            {
                                connections[i].pathNumber = caminho;
                                connections[i].color = getColor(caminho);
                                connections[i].PathLabel = ((Char)(64 + caminho)).ToString();

                                updateOrder();

                                if (i < connections.Count - 1 && connections[i + 1].b1.Number != connections[i].b2.Number)
                                {
                                    caminho++;
                                }
                            }
                        }
                    }
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Maps a path number to one of 20 fixed opaque colours, with the index wrapping around.
        /// Path 1 takes the second entry, path 20 the first and path 21 the second again.
        /// </summary>
        public Microsoft.Xna.Framework.Color getColor(int intColor)
        {
            List<Microsoft.Xna.Framework.Color> colors = new List<Microsoft.Xna.Framework.Color> {
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(230,25,75,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(60,180,75,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(255,255,25,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(0,130,200,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(245,130,48,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(145,30,180,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(70,240,240,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(240,50,230,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(210,245,60,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(250,190,190,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(0,128,128,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(230,190,255,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(170,110,40,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(255,250,200,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(128,0,0,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(170,255,195,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(128,128,0,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(0,0,128,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(0,0,0,255),
            Microsoft.Xna.Framework.Color.FromNonPremultiplied(255,255,255,255)
            };
            return colors[intColor % colors.Count];
        }
    }
}
