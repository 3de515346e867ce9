/*
 * Assigns electronic detonator times to boreholes by their planar distance from a chosen centre
 * point, scaled by Main.BrBurden, and reruns the work on a BackgroundWorker whenever the centre
 * moves. Either update overload starts the worker, or cancels a running one and sets
 * repeatCalculation so the completion handler starts a fresh run. DoWork picks the holes in the
 * same geometrical zone as the centre (or outside every zone), gives each hole an inhole detonator
 * and one deck detonator per DecksAux entry, then calls Main.updateExtraDetonatorsTime. Only a run
 * that finishes without a pending repeat calls FindDetonatingTimes.TryFindTimes.
 */
using DotSpatial.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class ElectronicCircle
    {
        #region Definnitions

        Main Main;

        private BackgroundWorker BackgroundWorkerCalculate;

        public bool showCenter = false;

        /// <summary>
        /// Set when an update arrives while the worker is busy; the completion handler reads it to
        /// start another run instead of finding detonating times.
        /// </summary>
        private bool repeatCalculation = false;

        private Vector3 center;

        public Vector3 Center
        {
            get
            {
                return center;
            }
            set
            {
                center = value;
            }
        }
        #endregion
        public ElectronicCircle(Main Main)
        {
            this.Main = Main;

            BackgroundWorkerCalculate = new BackgroundWorker();
            BackgroundWorkerCalculate.DoWork += new DoWorkEventHandler(BackgroundWorkerCalculate_DoWork);
            BackgroundWorkerCalculate.WorkerSupportsCancellation = true;
            BackgroundWorkerCalculate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerCalculate_RunWorkerCompleted);
        }

        /// <summary>
        /// Stores the new centre and turns on its display before scheduling a calculation, so
        /// DoWork reads this centre through the Center property.
        /// </summary>
        public void update(Vector3 center)
        {
            try
            {
                Center = center;
                showCenter = true;

                // RunWorkerAsync throws while the worker is busy, so the request is recorded in
                // repeatCalculation and the running pass is asked to stop.
                if (BackgroundWorkerCalculate.IsBusy)
                {
                    repeatCalculation = true;
                    BackgroundWorkerCalculate.CancelAsync();
                }
                else
                {
                    BackgroundWorkerCalculate.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Recalculates with the centre already stored, using the same busy and cancel handling as
        /// the overload above.
        /// </summary>
        public void update()
        {
            try
            {
                if (BackgroundWorkerCalculate.IsBusy)
                {
                    repeatCalculation = true;
                    BackgroundWorkerCalculate.CancelAsync();
                }
                else
                {
                    BackgroundWorkerCalculate.RunWorkerAsync();
                }
            }
            catch
            {

            }
        }

        private void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // First throws when no electronic detonator matches the selected name; the catch
                // below then ends the run without changing any hole.
                double price = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First().Price;
                Vector3 TransformedCenter = Center;

                // Z is dropped and written back, so the centre is stored flat and every distance
                // below is measured in the XY plane.
                TransformedCenter = new Vector3(TransformedCenter.X, TransformedCenter.Y, 0);
                Center = TransformedCenter;

                List<Borehole.Borehole> HolesRange = new List<Borehole.Borehole>();

                bool insideBound = false;

                // Every zone whose polygon holds the centre adds all of its holes.
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, TransformedCenter))
                    {
                        HolesRange.AddRange(Main.getTerrain().BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, x.Position)).ToList());
                        insideBound = true;
                    }
                }

                // With the centre outside all zones, every hole is taken first; the filter below
                // then removes the holes that lie inside any zone.
                if (!insideBound)
                {
                    HolesRange.AddRange(Main.getTerrain().BoreholesList);


                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        if (!Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, TransformedCenter))

                        {
                            HolesRange = HolesRange.Where(x => !Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, x.Position)).ToList();
                        }
                    }
                }


                // With no holes in range, no times change and updateExtraDetonatorsTime is
                // skipped, but the completion handler still runs TryFindTimes.
                if ((HolesRange.Count == 0))
                {
                    return;
                }

                Main.deckStructMainForm d = Main.getDeckOptions();

                double InterDeck = Main.getDeckOptions().deckElectronicInnerTime;

                foreach (var x in HolesRange)
                {
                    // Decks are associated before any timing, because the loop below builds one
                    // deck per entry in DecksAux.
                    deck.associateDecks(x, Main);

                    Vector3 r = new Vector3(x.Position.X, x.Position.Y, 0);
                    // Example: BrBurden 2 and a hole 10.4 units from the centre give d2 = 20.8,
                    // which becomes 21 after rounding.
                    double d2 = Main.BrBurden * Vector3.Distance(TransformedCenter, r);

                    // Cancellation is checked once per hole, so holes handled before the check
                    // keep their new times.
                    if (BackgroundWorkerCalculate.CancellationPending)
                        return;

                    x.InholeDetonator = new Detonator { Name = Main.getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = 0, Price = price };


                    x.Deck = new List<deck>();

                    for (int i = 0; i < x.DecksAux.Count; i++)
                    {

                        // Deck i fires at round(d2) + deckElectronicTime × (i + 1), clamped to 0
                        // if negative; with d2 = 21 and a deck time of 5, two decks get 26 and 31.
                        x.Deck.Add(new deck() { Connector = new Detonator()
                        { Name = Main.getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = (Math.Round(d2, 0) + (d.deckElectronicTime * (i + 1))) >= 0 ? Math.Round(d2, 0) + (d.deckElectronicTime * (i + 1)) : 0, Price = price }, Detonator = new Detonator { Name = Main.getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = (Math.Round(d2, 0) + (d.deckElectronicTime * (i + 1))) >= 0 ? Math.Round(d2, 0) + (d.deckElectronicTime * (i + 1)) : 0, Price = price }, Mode = 3, Ordem = 0, detonatingTime = (Math.Round(d2, 0) + (d.deckElectronicTime * (i + 1))) >= 0 ? Math.Round(d2, 0) + (d.deckElectronicTime * (i + 1)) : 0 });
                    }

                    x.InholeDetonator.TimeInhole = Math.Round(d2, 0);

                    x.DetonatingTime = Math.Round(d2, 0);

                    // The hole times above already used the unclamped d2, so this clamp affects
                    // only the negative-deck-time branch.
                    if (d2 < 0)
                    {
                        d2 = 0;
                    }
                    double interaux = 0;


                    // A negative deck time reverses the order: decks are walked from last to
                    // first, each taking d2 plus the offset so far, and the offset grows by
                    // |deckElectronicTime| per deck. With d2 = 21, two decks and -5, the last deck
                    // gets 21, the first 26, and the hole 31.
                    if (d.deckElectronicTime < 0)

                    {
                        for (int i = x.Deck.Count - 1; i >= 0; i--)
                        {
                            if (x.DecksAux.Count > i)
                            {
                                x.Deck[i].detonatingTime = Math.Round(d2 + interaux, 0);

                                x.Deck[i].Detonator.TimeInhole = x.Deck[i].detonatingTime;
                                interaux += interaux = Math.Abs(d.deckElectronicTime);
                            }
                        }

                        x.DetonatingTime = Math.Round(d2 + interaux, 0);
                        x.InholeDetonator.TimeInhole = Math.Round(x.DetonatingTime, 0);
                    }
                }

                Main.updateExtraDetonatorsTime();
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// A pending repeat restarts the worker with the latest centre; only a run with no pending
        /// repeat goes on to search detonating times.
        /// </summary>
        private void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (repeatCalculation)
            {
                repeatCalculation = false;
                BackgroundWorkerCalculate.RunWorkerAsync();

                return;
            }
            Main.FindDetonatingTimes.TryFindTimes();
        }


    }
}
