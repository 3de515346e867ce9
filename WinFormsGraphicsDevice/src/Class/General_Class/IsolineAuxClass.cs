/*
 * Builds isolines of detonating time at fixed steps from the lowest to the highest time among
 * boreholes that have a non-negative time and are not Ghost, and appends each one to the terrain's
 * Isolines list. It then recalculates the two detonating-time colour maps. CalculateAll(interval)
 * does the building on a BackgroundWorker and recalculates the maps in the completion handler.
 * CalculateAll() does the same work synchronously, taking its interval from Main.GetInstance(). A
 * request that arrives while the worker is busy only sets repeat, and every exception is
 * swallowed.
 */
using Microsoft.Xna.Framework;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class IsolineAuxClass
    {
        /// <summary>
        /// The Main given to the constructor supplies the terrain, the graphics device and the Main
        /// argument handed to each isoline.
        /// </summary>
        private Main Main;
        private BackgroundWorker BackgroundWorker;
        /// <summary>
        /// Set when CalculateAll(interval) arrives during a run. Several such calls collapse into
        /// one rerun that uses the last interval given.
        /// </summary>
        private bool repeat;
        private double interval;
        public IsolineAuxClass(Main Main) { this.Main = Main; }
        public void CalculateAll(double interval)
        {
            try
            {

                this.interval = interval;

                // The worker is created and its handlers attached once, so later calls never add
                // duplicate handlers.
                if (BackgroundWorker == null)
                {
                    BackgroundWorker = new BackgroundWorker();
                    BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
                    BackgroundWorker.DoWork += BackgroundWorker_DoWork;
                }

                repeat = false;
                if (BackgroundWorker.IsBusy)
                {
                    repeat = true;
                }
                else
                {
                    BackgroundWorker.RunWorkerAsync();
                }
            }
            catch (Exception)
            {
            }
        }

        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                // Min and Max throw on an empty sequence. With no qualifying borehole the catch
                // ends the run with no isolines added, and the completion handler still runs.
                var minTime = Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Min(x => x.DetonatingTime);
                var maxTime = Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Max(x => x.DetonatingTime);


                // Example: with times from 0 to 100 and interval 25 the levels are 25, 50, 75 and
                // 100. With an interval of zero or less the level never passes maxTime, so the
                // 1000-pass cap ends the loop.
                for (int i = 0; minTime <= maxTime && i < 1000; i++)
                {
                    // A level of zero or less gets no isoline but still advances by interval.
                    if (minTime > 0)
                    {

                        Main.getTerrain().Isolines.Add(new Isolines());


                        // Times and positions come from the same filter in the same order, so
                        // index k in both lists describes one borehole. The last argument is true
                        // only for the level after which one more step passes maxTime, which is
                        // 100 in the example above.
                        Main.getTerrain().Isolines.Last().updateValuesIsolinesDetonatingTimeWithoutThread(minTime, Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.DetonatingTime).ToList(), Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Position).ToList(), maxTime, minTime, Main.getXNA().getDevice(), Main, (minTime + interval > maxTime));
                    }
                    minTime += interval;
                }

            }
            catch (Exception)
            {
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {

                // A run requested mid-calculation starts another build instead of recalculating
                // the maps now. The maps are recalculated only after the last queued run
                // completes.
                if (repeat)
                {
                    CalculateAll(interval);
                }
                else
                {
                    Main.getTerrain().MapColorsDetonatingTime.Calculate();
                    Main.getTerrain().MapColorsDetonatingTimeByIsoline.Calculate();
                }

            }
            catch (Exception)
            {
            }
        }
        public void CalculateAll()
        {
            try
            {

                // This overwrites the shared interval field, which a later repeat on the
                // background path would reuse.
                interval = WinFormsGraphicsDevice.Main.GetInstance().IsolineInterval;



                double minTime = Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Min(x => x.DetonatingTime);
                double maxTime = Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Max(x => x.DetonatingTime);


                // At most 500 levels are built, because the pass count is the length of the array
                // filled here.
                int maxIter = 500;
                int[] allIterations = new int[maxIter];

                for (int i = 0; i < maxIter; i++)
                {
                    allIterations[i] = i;
                }

                // The iteration index only bounds the loop; the levels run one after the other,
                // each taking minTime and advancing it by interval.
                foreach (int currentIteration in allIterations)
                {
                    if (minTime <= maxTime && currentIteration < maxIter)
                    {
                        if (minTime > 0)
                        {

                            Main.getTerrain().Isolines.Add(new Isolines());


                            Main.getTerrain().Isolines.Last().updateValuesIsolinesDetonatingTimeWithoutThread(minTime, Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.DetonatingTime).ToList(), Main.getTerrain().BoreholesList.Where(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost).Select(x => x.Position).ToList(), maxTime, minTime, Main.getXNA().getDevice(), Main, (minTime + interval > maxTime));
                        }
                        minTime += interval;
                        maxIter++;
                    }
                    else
                    {
                        // Stops once the time passes maxTime.
                        break;
                    }
                }
                // This runs after all levels have been appended to whatever Isolines already held,
                // since the list is not cleared here.
                Main.getTerrain().MapColorsDetonatingTime.Calculate();
                Main.getTerrain().MapColorsDetonatingTimeByIsoline.Calculate();
            }
            catch (Exception)
            {
            }
        }

    }
}
