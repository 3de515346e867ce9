/*
 * Builds a list of arrows between boreholes showing the delay between their detonating times, for
 * holes that have times set when at least one hole carries an electronic inhole detonator. Holes
 * are grouped by LineNumber; within each row they are chained from one end by repeated nearest
 * neighbour, and each neighbouring pair in the chain gets a grey arrow. One hole per row is then
 * chosen from the earliest-firing holes, and consecutive rows are joined by black arrows. The work
 * runs once, on a BackgroundWorker started by the constructor unless Main.HighPerformance is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class ElectronicDifference
    {
        #region Definitions

        Main Main;

        private BackgroundWorker BackgroundWorker;

        /// <summary>
        /// Each entry points from the earlier-firing hole (b1) to the later one (b2), and value
        /// holds their time difference. Equal times give value 0 with draw set.
        /// </summary>
        public List<auxElectronicDifferences> listArrow = new List<auxElectronicDifferences>();

        #endregion


        public ElectronicDifference(Main Main)
        {
            this.Main = Main;

            start();

        }

        /// <summary>
        /// Builds no worker and computes nothing, so the arrow list stays empty.
        /// </summary>
        public ElectronicDifference() 
        {
            listArrow = new List<auxElectronicDifferences>();
        }
        private void start()
        {
            try
            {
                // In high performance mode no worker starts, so listArrow keeps its empty initial
                // list.
                if (Main.HighPerformance == true)
                {
                    return;
                }

                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.DoWork += new DoWorkEventHandler(BackgroundWorker_DoWork);
                BackgroundWorker.RunWorkerAsync();
            }
            catch
            {

            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The list is replaced before it is filled, so the arrows are added to the new
                // list while the worker runs.
                listArrow = new List<auxElectronicDifferences>();

                // Rows keep the order in which their line numbers first appear in BoreholesList,
                // not numeric order. Holes with a negative time and line numbers of 0 or below are
                // left out.
                List<int> list = Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0).Select(x => x.LineNumber).Distinct().ToList();


                list = list.Where(x => x > 0).ToList();

                if (list.Count == 0)
                {
                    return;
                }

                List<List<Borehole.Borehole>> interRows = new List<List<Borehole.Borehole>>();
                // Without any inhole detonator, or without an electronic one among them, no arrows
                // are built.
                if (!Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                {
                    return;
                }

                if (!Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).ToList().Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))

                {

                    return;
                }

                for (int i = 0; i < list.Count; i++)
                {
                    int row = list[i];

                    List<Borehole.Borehole> holes = Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.LineNumber == row).ToList();
                    // Records every hole tied for the earliest time in this row; the row-joining
                    // step below narrows this to one hole.
                    interRows.Add(holes.Where(x => x.DetonatingTime == holes.Min(p => p.DetonatingTime)).ToList());

                    // The row's chain starts from an end hole, so that the nearest-neighbour walk
                    // runs along the row.
                    Borehole.Borehole candidate = getFirstElectronicDifference(holes);

                    List<Borehole.Borehole> noCandidates = holes.Where(x => x != candidate).ToList();

                    List<Borehole.Borehole> candidates = new List<Borehole.Borehole>() { candidate };

                    

                    List<Borehole.Borehole> orderedHoles = new List<Borehole.Borehole>();

                    // The result starts with the candidate and then follows the nearest-neighbour
                    // order. A row with a single hole gets an empty list and no grey arrows.
                    orderedHoles = orderToElectronicDifference(noCandidates, candidates);

                    for (int j = 0; j < orderedHoles.Count - 1; j++)
                    {
                        Borehole.Borehole b1 = orderedHoles[j];
                        Borehole.Borehole b2 = orderedHoles[j + 1];
                        try
                        {
                            // The pair is swapped when needed so that each arrow always runs from
                            // the earlier time to the later one.
                            if (b1.DetonatingTime > b2.DetonatingTime)
                            {
                                listArrow.Add(new auxElectronicDifferences() { b1 = b2, b2 = b1, color = Color.FromNonPremultiplied(160, 160, 160, 150), value = Math.Abs(b1.DetonatingTime - b2.DetonatingTime) });
                            }
                            else if (b1.DetonatingTime < b2.DetonatingTime)
                            {
                                listArrow.Add(new auxElectronicDifferences() { b1 = b1, b2 = b2, color = Color.FromNonPremultiplied(160, 160, 160, 150), value = Math.Abs(b1.DetonatingTime - b2.DetonatingTime) });
                            }
                            else
                            {
                                // Equal times still give an arrow, with value 0 and draw set.
                                listArrow.Add(new auxElectronicDifferences() { b1 = b2, b2 = b1, color = Color.FromNonPremultiplied(160, 160, 160, 150), value = 0, draw = true });
                            }
                        }
                        catch
                        {
                        }

                    }
                }


                // Rows are narrowed in increasing order, so interRows[i - 1] already holds a
                // single hole when row i is handled.
                if (interRows.Count > 1)
                {
                    for (int i = 0; i < interRows.Count; i++)
                    {
                        if (i == interRows.Count - 1)
                        {
                            // The last row keeps the earliest-firing hole nearest to the hole
                            // chosen for the previous row.
                            interRows[i] = new List<Borehole.Borehole>() { interRows[i].Select(x => new { x, distance = Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(interRows[i - 1].First().Position.X, interRows[i - 1].First().Position.Y)) }).OrderBy(x => x.distance).First().x };
                        }
                        else if (i == 0)
                        {
                            // The first row is compared with every earliest hole of the second
                            // row, because that row has not been narrowed yet; it keeps the hole
                            // with the smallest such distance.
                            interRows[i] = new List<Borehole.Borehole>() { interRows[i].Select(x => new { x, distance = interRows[i + 1].Select(p => Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(p.Position.X, p.Position.Y))).Min() }).OrderBy(x => x.distance).First().x };
                        }
                        else
                        {
                            // Middle rows, like the last one, keep the hole nearest to the hole
                            // chosen for the row before.
                            interRows[i] = new List<Borehole.Borehole>() { interRows[i].Select(x => new { x, distance = Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(interRows[i - 1].First().Position.X, interRows[i - 1].First().Position.Y)) }).OrderBy(x => x.distance).First().x };
                        }
                    }
                }

                // Links the holes chosen for consecutive rows with black arrows, using the same
                // direction rule as the grey row arrows.
                for (int a = 0; a < interRows.Count - 1; a++)
                {
                    try
                    {
                        Borehole.Borehole b1 = interRows[a].First();
                        Borehole.Borehole b2 = interRows[a + 1].First();
                        if (b1.DetonatingTime > b2.DetonatingTime)
                        {
                            listArrow.Add(new auxElectronicDifferences() { b1 = b2, b2 = b1, color = Color.FromNonPremultiplied(0, 0, 0, 150), value = Math.Abs(b1.DetonatingTime - b2.DetonatingTime) });
                        }
                        else if (b1.DetonatingTime < b2.DetonatingTime)
                        {
                            listArrow.Add(new auxElectronicDifferences() { b1 = b1, b2 = b2, color = Color.FromNonPremultiplied(0, 0, 0, 150), value = Math.Abs(b1.DetonatingTime - b2.DetonatingTime) });
                        }
                        else
                        {
                            listArrow.Add(new auxElectronicDifferences() { b1 = b2, b2 = b1, color = Color.FromNonPremultiplied(0, 0, 0, 150), value = 0, draw = true });
                        }
                    }
                    catch
                    {
                    }

                }
            }
            catch (Exception e1)
            {
            }
        }




        /// <summary>
        /// Returns the hole with the largest summed XY distance to all holes in the list, which
        /// lies at an end of a straight row. For holes at x = 0, 1 and 3 the sums are 4, 3 and 5,
        /// so the hole at 3 is chosen. With equal sums, the earlier hole in the list is kept.
        /// </summary>
        private Borehole.Borehole getFirstElectronicDifference(List<Borehole.Borehole> list)
        {


            Borehole.Borehole toReturn = list.First();
            double toReturnDistance = -1;


            for (int i = 0; i < list.Count; i++)
            {
                double distance = 0;
                for (int j = 0; j < list.Count; j++)
                {
                    distance += Vector2.Distance(new Vector2(list[i].Position.X, list[i].Position.Y), new Vector2(list[j].Position.X, list[j].Position.Y));
                }

                if (distance > toReturnDistance)
                {
                    toReturnDistance = distance;
                    toReturn = list[i];
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Moves the hole in full nearest to the last entry of add onto add, one hole per call, and
        /// recurses until full is empty. Recursion depth therefore equals the row size. Any
        /// exception returns an empty list, so the row gets no grey arrows.
        /// </summary>
        private List<Borehole.Borehole> orderToElectronicDifference(List<Borehole.Borehole> full, List<Borehole.Borehole> add)
        {
            try
            {


                if (full.Count == 0)
                {
                    return new List<Borehole.Borehole>();
                }
                Borehole.Borehole owner = add.Last();

                Borehole.Borehole candidate = full.Select(x => new { x, distance = Vector2.Distance(new Vector2(x.Position.X, x.Position.Y), new Vector2(owner.Position.X, owner.Position.Y)) }).OrderBy(x => x.distance).First().x;

                add.Add(candidate);

                full = full.Where(x => x != candidate).ToList();

                if (full.Count == 0)
                {
                    return add;
                }

                return orderToElectronicDifference(full, add);
            }
            catch
            {

            }

            return new List<Borehole.Borehole>();
        }
    }

} 
