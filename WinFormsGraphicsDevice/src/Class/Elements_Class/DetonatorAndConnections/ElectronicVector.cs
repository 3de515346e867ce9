/*
 * Computes electronic detonator delay times for boreholes from a user-drawn arrow, working in plan
 * (XY) with PointsArrow[0] as tail and PointsArrow[1] as head. The arrow can be snapped onto a
 * hole, and its bearing can be set as the blast azimuth. update starts a two-worker chain. An
 * auxiliary worker waits for any running calculation to finish, then clears the terrain isolines
 * and launches the calculation worker. That worker picks the holes, times each hole and its decks,
 * and on completion hands off to FindDetonatingTimes.TryFindTimes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deck;

namespace WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections
{
    public class ElectronicVector
    {
        Main Main;
        BackgroundWorker BackgroundWorkerCalculate;
        BackgroundWorker BackgroundWorkerCalculateAux;
        bool repeatCalculation;
        /// <summary>
        /// Only the first two points are read. With fewer than two, the calculation throws on
        /// indexing and the exception is swallowed.
        /// </summary>
        private List<Vector3> pointsArrow = new List<Vector3>();
        public ElectronicVector(Main Main)
        {
            this.Main = Main;
        }

        public List<Vector3> PointsArrow { get => pointsArrow; set => pointsArrow = value; }

        /// <summary>
        /// While the whole vector is dragged: when its tail is over a hole on screen, the vector
        /// is moved so that the tail sits on that hole's collar, keeping its length and azimuth.
        /// </summary>
        public void tryMoveToHoles()
        {
            if (PointsArrow.Count < 2) return;
            Vector3 screen = Main.getXNA().getProjectedPointFromRealToScreen(PointsArrow[0]);
            Borehole.Borehole hole = Main.getTerrain().BoreholesList.FirstOrDefault(x => x.verifyIntersection(new System.Drawing.Point((int)screen.X, (int)screen.Y)));
            if (hole == null) return;
            Vector3 offset = PointsArrow[1] - PointsArrow[0];
            PointsArrow[0] = hole.Position;
            PointsArrow[1] = hole.Position + offset;
        }

        /// <summary>
        /// Sets the blast azimuth from the arrow's plan direction, measured from +Y; a negative X
        /// gives 360 minus the angle, so the result covers the full circle. Arrows shorter than
        /// 0.01 in plan leave the azimuth unchanged.
        /// </summary>
        public void updateAzimuth()
        {
            if (PointsArrow.Count > 1)
            {
                Vector3 point1 = new Vector3(PointsArrow[0].X, PointsArrow[0].Y, 0),
                        point2 = new Vector3(PointsArrow[1].X, PointsArrow[1].Y, 0);
                if (Vector3.Distance(point1, point2) > 0.01f)
                {
                    Vector3 v = point2 - point1;
                    double angle = Mathes.angleBetweenVectors(v, Vector3.UnitY);
                    if (v.X < 0)
                        angle = 360 - angle;
                    Main.setBrAzimuth(angle);
                }
            }
        }

        /// <summary>
        /// Creates both workers on the first call. A call made while the auxiliary worker is still
        /// waiting is dropped, so rapid calls collapse into one pending recalculation. The XNA
        /// control is disabled before the work is queued, and any exception here is swallowed.
        /// </summary>
        public void update()
        {
            try
            {
                if (BackgroundWorkerCalculate == null)
                {
                    BackgroundWorkerCalculate = new BackgroundWorker();
                    BackgroundWorkerCalculate.DoWork += BackgroundWorkerCalculate_DoWork;
                    BackgroundWorkerCalculate.WorkerSupportsCancellation = true;
                    BackgroundWorkerCalculate.RunWorkerCompleted += BackgroundWorkerCalculate_RunWorkerCompleted;

                    BackgroundWorkerCalculateAux = new BackgroundWorker();
                    BackgroundWorkerCalculateAux.RunWorkerCompleted += BackgroundWorkerCalculateAux_RunWorkerCompleted;
                    BackgroundWorkerCalculateAux.DoWork += BackgroundWorkerCalculateAux_DoWork;
                }
                if (!BackgroundWorkerCalculateAux.IsBusy)
                {
                    Main.GetInstance(null).getXNA().Enabled = false;
                    BackgroundWorkerCalculateAux.RunWorkerAsync();
                }
            }
            catch { }
        }

        private void BackgroundWorkerCalculateAux_DoWork(object sender, DoWorkEventArgs e)
        {
            // Spins until the calculation worker is idle, because RunWorkerAsync on a busy
            // BackgroundWorker throws.
            do { } while (BackgroundWorkerCalculate.IsBusy == true) ;
        }

        private void BackgroundWorkerCalculateAux_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs only after that wait, so the calculation worker is free to start; old isolines
            // are cleared before new times are computed.
            Main.GetInstance(null).getTerrain().Isolines.Clear();
            BackgroundWorkerCalculate.RunWorkerAsync();
        }

        private void BackgroundWorkerCalculate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Every detonator created below gets this price. If no electronic detonator
                // matches the selected name, First throws and the catch ends the run before any
                // hole is touched.
                double price = (double)DatabaseExtraction.getDetonators().First(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic && x.Name == Main.getSelectedElectronicDetonator()).Price;

                // Both ends are flattened to Z=0 so that all distances are in plan; v is the unit
                // direction from tail to head.
                Vector3 point1 = PointsArrow[0], point2 = PointsArrow[1];
                point1 = new Vector3(point1.X, point1.Y, 0);
                point2 = new Vector3(point2.X, point2.Y, 0);

                Vector3 v = point2 - point1;
                v.Normalize();

                List<Borehole.Borehole> bores = new List<Borehole.Borehole>();

                // Holes are limited to the zones containing the tail, and a hole lying in two such
                // zones is added once per zone. If the tail is in no zone, every hole is used.
                bool startInsideZone = false;
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    if (Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, point1))
                    {
                        bores.AddRange(Main.getTerrain().BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, x.Position)).ToList());
                        startInsideZone = true;
                    }
                }
                if (!startInsideZone)
                {
                    bores.AddRange(Main.getTerrain().BoreholesList);
                    for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                    {
                        if (Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, point1))
                        {
                            bores = bores.Where(x => !Mathes.VerifyIfPointIsInsidePolygon(Main.getTerrain().GeometricalZone[i].points, x.Position)).ToList();
                        }
                    }
                }

                if (bores.Count == 0)
                    return;

                var deckMainForm = Main.getDeckOptions();
                float firstElectronicTime = Main.getDeckOptions().deckElectronicInnerTime;

                foreach (var a in bores)
                {
                    Borehole.deck.associateDecks(a, Main);
                    // Cancellation is checked once per hole, so holes already processed keep their
                    // new times.
                    if (BackgroundWorkerCalculate.CancellationPending == true)
                        return;
                    a.InholeDetonator = new Detonator() { Name = Main.getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = 0, Price = price };
                    Vector3 p = new Vector3(a.Position.X, a.Position.Y, 0);

                    // px is the hole's foot on the arrow line. mi slides back from px along the
                    // arrow by ai = offset / tan(BrAngle/2), with BrAngle in degrees. Example:
                    // tail (0,0), head (0,10), hole (2,-3), BrAngle 90 give px (0,-3), ai 2 and mi
                    // (0,-5).
                    Vector3 px = Mathes.projectionPointInLine(p, point1, point2);
                    float ai = Vector3.Distance(px, p) / (float)Math.Tan((Main.BrAngle / 2) / 180 * Math.PI);
                    Vector3 mi = px - v * ai;       //desobstrução
                    float td = 0;

                    // If mi lies on the segment or beyond the head, it adds no delay. Only an mi
                    // behind the tail adds its distance to the tail times BrBurden; in the example
                    // mi is 5 behind, so td = 5*BrBurden.
                    if (Vector3.Distance(mi, point2) < Vector3.Distance(mi, point1) || Math.Abs(Vector3.Distance(point1, point2) - Vector3.Distance(mi, point1) - Vector3.Distance(mi, point2)) < 0.001)
                    {
                        td = 0;
                    }
                    else
                    {
                        td = Vector3.Distance(mi, point1) * (float)Main.BrBurden;        //Tempo de desobstrução em ms
                    }
                    // Adds the distance from mi to the hole times BrSpacing. With both factors set
                    // to 10, the example gives 50 + 28.28, which rounds to 78.
                    td += Vector3.Distance(mi, p) * (float)Main.BrSpacing;
                    a.Deck = new List<deck>();
                    // Deck i fires deckElectronicTime*(i+1) after the rounded hole time, clamped
                    // to 0. With td 78 and a step of 5, three decks get 83, 88 and 93.
                    for (int i = 0; i < a.DecksAux.Count; i++)
                    {
                        a.Deck.Add(new deck()
                        {
                            Connector = new Detonator() { Name = Main.getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = Math.Round(td, 0) + deckMainForm.deckElectronicTime * (i + 1) >= 0 ? Math.Round(td, 0) + deckMainForm.deckElectronicTime * (i + 1) : 0, Price = price },
                            Detonator = new Detonator() { Name = Main.getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = Math.Round(td, 0) + deckMainForm.deckElectronicTime * (i + 1) >= 0 ? Math.Round(td, 0) + deckMainForm.deckElectronicTime * (i + 1) : 0, Price = price },
                            Mode = 3,
                            Ordem = 0,
                            detonatingTime = Math.Round(td, 0) + deckMainForm.deckElectronicTime * (i + 1) >= 0 ? Math.Round(td, 0) + deckMainForm.deckElectronicTime * (i + 1) : 0,
                        });
                    }
                    // The hole's own time is clamped at 0, just like the deck times.
                    if (td >= 0)
                    {
                        a.InholeDetonator.TimeInhole = Math.Round(td, 0);
                        a.DetonatingTime = Math.Round(td, 0);
                    }
                    else
                    {
                        a.InholeDetonator.TimeInhole = 0;
                        a.DetonatingTime = 0;
                    }

                    if (td < 0)
                        td = 0;

                    double valorBotao = 0;
                    // A negative step reverses the order: timing climbs by |step| from the last
                    // deck toward the first, and the hole fires last. With td 78, step -5 and
                    // three decks, decks 2, 1 and 0 get 78, 83 and 88, and the hole gets 93.
                    if (deckMainForm.deckElectronicTime < 0)
                    {
                        for (int i = a.Deck.Count - 1; i >= 0; i--)
                        {
                            if (a.DecksAux.Count > i)
                            {
                                a.Deck[i].detonatingTime = Math.Round(td + valorBotao, 0);

                                a.Deck[i].Detonator.TimeInhole = a.Deck[i].detonatingTime;
                                valorBotao += Math.Abs(deckMainForm.deckElectronicTime);

                            }
                        }
                        a.DetonatingTime = Math.Round(td + valorBotao, 0);
                        a.InholeDetonator.TimeInhole = Math.Round(a.DetonatingTime, 0);
                    }
                    // Runs after every hole, once that hole's times are set.
                    Main.updateExtraDetonatorsTime();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs even when DoWork returned early or swallowed an exception, so TryFindTimes follows
        /// every calculation run.
        /// </summary>
        private void BackgroundWorkerCalculate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.FindDetonatingTimes.TryFindTimes();
        }
    }
}
