/*
 * Buckets the terrain's boreholes into an n-by-n grid of MouseBox cells so a position can be
 * matched to nearby boreholes without scanning every one. Update starts bgw1, which waits until
 * bgw2 is idle. When bgw1 completes it starts bgw2, which rebuilds MouseBoxList through
 * UpdateList. GetHoles and getIndex read the grid origin, cell size and n that the last rebuild
 * stored. GetHoles returns an empty list while a rebuild is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.Mouse_Class
{
    public class MouseBoxDivision
    {
        /// <summary>
        /// Grid origin and cell size written by UpdateList and read by getIndex; an empty borehole
        /// list leaves them as they were.
        /// </summary>
        private double deltaX, deltaY, minX, minY;
        /// <summary>
        /// Final grid side length of the last rebuild, used by GetHoles for bounds checks.
        /// </summary>
        private int n;
        private BackgroundWorker bgw1 = new BackgroundWorker(), bgw2 = new BackgroundWorker();

        /// <summary>
        /// Indexed as [X cell][Y cell], matching the order getIndex returns.
        /// </summary>
        public List<List<MouseBox>> MouseBoxList = new List<List<MouseBox>>();
        public MouseBoxDivision()
        {
            bgw1.RunWorkerCompleted += Bgw1_RunWorkerCompleted;
            bgw1.DoWork += Bgw1_DoWork;
            bgw2.RunWorkerCompleted += Bgw2_RunWorkerCompleted;
            bgw2.DoWork += Bgw2_DoWork;
        }

        private void Bgw2_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateList(30);
        }

        private void Bgw2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Holds bgw1 on its worker thread until bgw2 is idle, so its completion handler is the
        /// point where a new rebuild can start.
        /// </summary>
        private void Bgw1_DoWork(object sender, DoWorkEventArgs e)
        {
            while (bgw2.IsBusy) ;
        }

        /// <summary>
        /// If bgw2 is still busy at this point, no rebuild is started for this Update call.
        /// </summary>
        private void Bgw1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!bgw2.IsBusy)
            {
                bgw2.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Call this whenever the borehole list changes; a call made while bgw1 is already running
        /// is ignored.
        /// </summary>
        public void Update()
        {
            try
            {
                if (!bgw1.IsBusy)
                {
                    bgw1.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }

        private void UpdateList(int n)
        {
            this.n = n;
            // The field is replaced before it is filled, so readers during a rebuild would see a
            // partial grid; GetHoles checks bgw2.IsBusy for this reason.
            MouseBoxList = new List<List<MouseBox>>();
            Main main = Main.GetInstance(null);
            // With no boreholes, builds an n-by-n grid of empty cells and returns before the
            // origin and cell size are recomputed.
            if (main.getTerrain().BoreholesList.Count == 0)
            {
                for (int i = 0; i < n; i++)
                {
                    List<MouseBox> rows = new List<MouseBox>();
                    for (int j = 0; j < n; j++)
                    {
                        rows.Add(new MouseBox());
                    }
                    MouseBoxList.Add(rows);
                }
                return;
            }
            // Fewer than 100 boreholes use a coarser 10-by-10 grid.
            if (main.getTerrain().BoreholesList.Count < 100)
            {
                n = 10;
                this.n = n;
            }
            List<Borehole> boreholesList = main.getTerrain().BoreholesList;
            // The one-unit margin keeps every borehole strictly inside the bounds, so its cell
            // index is 0..n-1; e.g. X from 0 to 18 gives minX -1, maxX 19, deltaX 2 with n 10.
            double maxX = boreholesList.Max(x => x.Position.X) + 1;
            double maxY = boreholesList.Max(x => x.Position.Y) + 1;
            minX = boreholesList.Min(x => x.Position.X) - 1;
            minY = boreholesList.Min(x => x.Position.Y) - 1;
            deltaX = (maxX - minX) / n;
            deltaY = (maxY - minY) / n;
            // Only X is tested: e.g. X from 0 to 3 gives a range of 5, deltaX 5/30 < 1, so n
            // becomes 5 and deltaX 1; deltaY is then divided by the same n.
            if (deltaX < 1)
            {
                n = (int)Math.Round(Math.Ceiling((maxX - minX)), 0);
                this.n = n;
                deltaX = (maxX - minX) / n;
                deltaY = (maxY - minY) / n;
            }
            for (int i = 0; i < n; i++)
            {

                List<MouseBox> rows = new List<MouseBox>();
                for (int j = 0; j < n; j++)
                {
                    rows.Add(new MouseBox());
                }
                MouseBoxList.Add(rows);
            }
            // Each borehole goes into exactly one cell, chosen by getIndex from the values just
            // computed.
            boreholesList.ForEach(x =>
            {
                List<int> index = getIndex(x.Position);
                MouseBoxList[index[0]][index[1]].holesInside.Add(x);
            });
        }

        /// <summary>
        /// Returns the boreholes in the cell under the position, or, if that cell is empty, those
        /// in its eight neighbours.
        /// </summary>
        public List<Borehole> GetHoles(Microsoft.Xna.Framework.Vector3 position)
        {
            if (bgw2.IsBusy)
            {
                return new List<Borehole>();
            }
            else
            {
                List<int> index = getIndex(position);
                if (index.Count == 2)
                {
                    // A position outside the grid has no cell and yields no boreholes.
                    if (index[0] < 0 || index[0] >= n || index[1] < 0 || index[1] >= n)
                    {
                        return new List<Borehole>();
                    }
                    List<Borehole> holes = new List<Borehole>();
                    int k = 0;
                    holes.AddRange(MouseBoxList[index[0]][index[1]].holesInside);

                    int I = 0, J = 0;

                    // The loop body runs once at most, and only when the position's own cell is
                    // empty.
                    for (; holes.Count == 0 && k < 1; k++)
                    {
                        if (k == 0)
                        {
                            // Each neighbour index is clamped back onto the grid, so at an edge it
                            // can land on the position's own cell or on a cell already added.
                            I = index[0] - 1; J = index[1] - 1;
                            if (I < 0)
                            {
                                I++;
                            }
                            if (J < 0)
                            {
                                J++;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);

                            I = index[0]; J = index[1] - 1;
                            if (J < 0)
                            {
                                J++;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);

                            I = index[0] + 1; J = index[1] - 1;
                            if (I >= n)
                            {
                                I--;
                            }
                            if (J < 0)
                            {
                                J++;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);

                            //2

                            I = index[0] - 1; J = index[1];
                            if (I < 0)
                            {
                                I++;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);

                            I = index[0] + 1; J = index[1];
                            if (I >= n)
                            {
                                I--;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);
                            //3
                            I = index[0] - 1; J = index[1] + 1;
                            if (I < 0)
                            {
                                I++;
                            }
                            if (J >= n)
                            {
                                J--;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);

                            I = index[0]; J = index[1] + 1;
                            if (J >= n)
                            {
                                J--;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);

                            I = index[0] + 1; J = index[1] + 1;
                            if (I >= n)
                            {
                                I--;
                            }
                            if (J >= n)
                            {
                                J--;
                            }
                            holes.AddRange(MouseBoxList[I][J].holesInside);
                        }




                    }
                    return holes;
                }
                else
                {
                    return new List<Borehole>();
                }
            }
        }

        public List<int> getIndex(Microsoft.Xna.Framework.Vector3 position)
        {
            // Floors the offset from the origin in cell units: with minX -1, deltaX 2 and X 4.5,
            // (4.5+1)/2 = 2.75 gives column 2.
            int I = (int)Math.Floor((position.X - minX) / deltaX); int J = (int)Math.Floor((position.Y - minY) / deltaY);
            return new List<int>() { I, J };
        }


    }
}
