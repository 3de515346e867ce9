/*
 * Lets the user link boreholes into firing chains for electronic detonators, then gives each hole
 * a detonator and a firing time along those chains. Links are auxDragFlow records (start hole,
 * target hole, delay, starter time) kept in listAuxDragFlow. They are added by dragging across
 * holes (MouseDownLeft then moveMouse) or by clicking two holes (mouseClick then updateByClick),
 * and removed with tryDeleteTime or Clear all. A hole that no link points into is a root: it fires
 * at its link's starter time, and each hole downstream fires at its predecessor's time plus the
 * link delay, computed by addTime from Apply or UpdateTimings. An accepted link replaces any
 * earlier link into the same hole, links that would close a loop are rejected by isCircular, and
 * on close the list is handed back to Main.
 */
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class ElectronicDragConnectionFlow : Form
    {
        /// <summary>
        /// Maps GlobalId to hole. MouseDownLeft fills it with the visible holes for hit testing,
        /// and the timing passes refill it with every terrain hole. Add throws on a repeated
        /// GlobalId.
        /// </summary>
        private Dictionary<string, Borehole> dictIdBorehole = new Dictionary<string, Borehole>();
        /// <summary>
        /// Screen position and radius of each visible hole, added in the same loop as
        /// dictIdBorehole. moveMouse pairs index i here with the i-th entry of
        /// dictIdBorehole.Values.
        /// </summary>
        private List<(Microsoft.Xna.Framework.Vector3, float)> ListHoleScreenPositionAndRadio = new List<(Microsoft.Xna.Framework.Vector3, float)>();

        /// <summary>
        /// Display flags set by the checkbox and radio handlers below; those handlers never set
        /// both to true.
        /// </summary>
        public bool showHoleNumber = false;
        public bool showHoleLabel= false;

        /// <summary>
        /// First hole selected in click mode; updateByClick links from it to b2Click.
        /// </summary>
        private Borehole b1Click;
        private Borehole b2Click;

        /// <summary>
        /// Every link drawn in this form. Several operations replace this list with a filtered copy
        /// instead of editing it, so a reference taken earlier does not see later removals.
        /// </summary>
        private List<auxDragFlow> listAuxDragFlow = new List<auxDragFlow>();
        public List<auxDragFlow> ListAuxDragFlow
        {
            get { return listAuxDragFlow; }
            set { listAuxDragFlow = value; }
        }

        /// <summary>
        /// GlobalId of the hole the next link starts from. The empty string means no start hole is
        /// chosen, and moveMouse does nothing in that state.
        /// </summary>
        private string selectedGlobalId = "";
        public string SelectedGlobalId
        {
            get { return selectedGlobalId; }
            set { selectedGlobalId = value; }
        }


        private Microsoft.Xna.Framework.Vector3 selectedPosition;
        public Microsoft.Xna.Framework.Vector3 SelectedPosition
        {
            get { return selectedPosition; }
            set { selectedPosition = value; }
        }

        private DevComponents.DotNetBar.Controls.CircularProgress circularProgress1;
        private Panel panel1;
        private Detonator det;

        private Main Main;

        /// <summary>
        /// Starts with an empty link list.
        /// </summary>
        public ElectronicDragConnectionFlow(Main Main)
        {
            this.Main = Main;
            InitializeComponent();
        }

        /// <summary>
        /// Keeps the given list object as the starting links; updatePosition in Load then rebinds
        /// them to the current holes.
        /// </summary>
        public ElectronicDragConnectionFlow(List<auxDragFlow> listAuxDragFlow, Main Main)
        {
            this.Main = Main;
            this.listAuxDragFlow = listAuxDragFlow;
            InitializeComponent();
        }

        private void ElectronicDragConnectionFlow_Load(object sender, EventArgs e)
        {
            try
            {
                // The lookup uses First, so if no electronic detonator has the selected name it
                // throws. The catch below swallows that, and none of the later Load steps run.
                var detonator = Class.Database.DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First();

                // Holes whose in-hole detonator is absent or not electronic are reset to no
                // detonator and time -1, so only electronic timings remain when the form opens.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    var borehole = Main.getTerrain().BoreholesList[i];

                    if (borehole.InholeDetonator?.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        borehole.InholeDetonator = null;
                        borehole.DetonatingTime = -1;
                    }
                }


                // Rebinds the stored links to the current holes before the unconnected count and
                // the colours are computed from them.
                updatePosition();
                updateNonConnected();

                // The Label display option is disabled when no hole has a non-empty label.
                if (!Main.getTerrain().BoreholesList.Any(x => x.Label != ""))
                {
                    radioButton2.Enabled = false;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Starts a drag: snapshots the visible holes and their screen positions, then takes the
        /// first hole within radius plus 10 pixels of the press as the start of the next link. When
        /// the press misses every hole, SelectedGlobalId keeps its previous value.
        /// </summary>
        public void MouseDownLeft(System.Drawing.Point e)
        {
            dictIdBorehole.Clear();
            ListHoleScreenPositionAndRadio.Clear();
            var visibleHoles = Main.VisibleHoles;
            for (int i = 0; i < Main.VisibleHoles.Count; i++)
            {
                var h = Main.VisibleHoles[i];
                dictIdBorehole.Add(h.GlobalId, h);
                ListHoleScreenPositionAndRadio.Add(h.GetScreenPosition());
            }

            visibleHoles = Main.VisibleHoles;

            for (int i = 0; i < ListHoleScreenPositionAndRadio.Count; i++)
            {
                var aux = ListHoleScreenPositionAndRadio[i];


                if (verifyDistance(e, aux.Item1, aux.Item2, 10) == true) //radio o radio +x, 10 é para adicionar tolerância
                {
                    var h = visibleHoles[i];

                    SelectedGlobalId = h.GlobalId;
                    SelectedPosition = h.Position;

                    break;
                }
            }
        }

        /// <summary>
        /// Click mode: when exactly one hole is selected it becomes b1Click. Once more holes are
        /// selected, a selected hole other than b1Click becomes b2Click and the link is made.
        /// Errors such as a missing b1Click are swallowed.
        /// </summary>
        public void mouseClick(System.Drawing.Point e)
        {
            try
            {
                if (Main.getTerrain().BoreholesList.Where(x => x.Selected).Count() == 1)
                {
                    b1Click = Main.getTerrain().BoreholesList.Where(x => x.Selected).First();
                }
                else if (Main.getTerrain().BoreholesList.Where(x => x.Selected).Count() > 1)
                {
                    // Excludes b1Click so the second hole is found even though both stay selected.
                    b2Click = Main.getTerrain().BoreholesList.Where(x => x.Selected && x.GlobalId != b1Click.GlobalId).First();
                    updateByClick();
                }

                updateNonConnected();

            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Adds one link from b1Click to b2Click under the same rules as moveMouse, then clears the
        /// start hole and every selection so the next click begins a new pair.
        /// </summary>
        private void updateByClick()
        {
            try
            {
                SelectedGlobalId = b1Click.GlobalId;
                SelectedPosition = b1Click.Position;

                var b2 = b2Click;

                auxDragFlow objAuxDrag = new auxDragFlow()
                {
                    detTime = -1,
                    from = selectedGlobalId,
                    fromPosition = Main.getTerrain().BoreholesList.Where(x => x.GlobalId == selectedGlobalId).First().Position,
                    interval = delay.Value,
                    starterTime = starter.Value,
                    to = b2.GlobalId,
                    toPosition = Main.getTerrain().BoreholesList.Where(x => x.GlobalId == b2.GlobalId).First().Position,
                    holeRadio = Main.getTerrain().BoreholesList.Where(x => x.GlobalId == selectedGlobalId).First().Diameter / 2
                };

                // A start hole with no incoming link makes this an initial link, and earlier
                // initial links from the same hole lose the flag, so only the newest one from that
                // root is flagged.
                if (isRoots(SelectedGlobalId))
                {
                    objAuxDrag.isInitial = true;

                    if (listAuxDragFlow.Any(x => x.from == objAuxDrag.from && x.isInitial))
                    {
                        var auxListFrom = listAuxDragFlow.Where(x => x.from == objAuxDrag.from && x.isInitial).ToList();
                        for (int i = 0; i < auxListFrom.Count; i++)
                        {
                            auxListFrom[i].isInitial = false;
                        }
                    }

                }
                else
                {
                    objAuxDrag.isInitial = false;
                }



                // With A→B and B→C present, a new C→A is rejected. Otherwise the target now has an
                // incoming link, so links leaving it stop being initial.
                if (!isCircular(objAuxDrag, ""))
                {
                    if (listAuxDragFlow.Any(x => x.from == objAuxDrag.to))
                    {
                        var auxListTo = listAuxDragFlow.Where(x => x.from == objAuxDrag.to).ToList();
                        for (int i = 0; i < auxListTo.Count; i++)
                        {
                            auxListTo[i].isInitial = false;
                        }
                    }


                    // Dropping every existing link into the target leaves the new link as that
                    // hole's only predecessor, which isCircular and the timing pass rely on.
                    listAuxDragFlow = listAuxDragFlow.Where(x => x.to != objAuxDrag.to).ToList();
                    listAuxDragFlow.Add(objAuxDrag);


                    SelectedGlobalId = b2.GlobalId; //Para o próximo segmento o beginning
                    SelectedPosition = b2.Position;
                }

                updateNonConnected();


                // Clearing the start hole and every Selected flag resets click mode. This also
                // runs when the link was rejected.
                SelectedGlobalId = "";
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    Main.getTerrain().BoreholesList[i].Selected = false;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Hit test in screen space on X and Y only. Example: radius 8 with tolerance 10 accepts
        /// points closer than 18 pixels, so a click at (100,100) hits a hole at (110,110), about
        /// 14.1 away.
        /// </summary>
        private bool verifyDistance(System.Drawing.Point e, Microsoft.Xna.Framework.Vector3 v, float radio, float tollerance)
        {
            if (Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(e.X,e.Y), new Microsoft.Xna.Framework.Vector2(v.X, v.Y)) < (radio+tollerance))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Each call with a point over a hole other than the current start links the start to that
        /// hole and moves the start there. A sweep over A, B, C therefore builds A→B and then B→C.
        /// </summary>
        public void moveMouse(System.Drawing.Point e)
        {
            try
            {
                // Holding either Shift key pauses linking; with no start hole there is nothing to
                // link from.
                if (Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.LeftShift) || Main.getXNA().getKeyboardState().IsKeyDown(Microsoft.Xna.Framework.Input.Keys.RightShift) || selectedGlobalId == "")
                {
                    return;
                }

                // Index i of ListHoleScreenPositionAndRadio is paired with the i-th value here;
                // both were filled by the last MouseDownLeft.
                var visibleHoles = dictIdBorehole.Values.ToList();

                for (int i = 0; i < ListHoleScreenPositionAndRadio.Count; i++)
                {
                    var aux = ListHoleScreenPositionAndRadio[i];

                    if (verifyDistance(e, aux.Item1, aux.Item2, 10) == true) //radio o radio +x, 10 é para adicionar tolerância
                    {
                        var h = visibleHoles[i];

                        if (SelectedGlobalId == "")
                        {
                            SelectedGlobalId = h.GlobalId;
                            SelectedPosition = h.Position;
                            break;
                        }
                        else if (SelectedGlobalId != h.GlobalId) // Diferente para não poder ligar furos do mesmo ID
                        {
                            // Delay and starter are read from the form inputs when the link is
                            // made; holeRadio is half the start hole's diameter.
                            auxDragFlow objAuxDrag = new auxDragFlow()
                            {
                                detTime = -1, //Este é importante depois para quando adicionar detonador colocar o detTime como -1 e depois calcular o abs
                                from = selectedGlobalId,
                                fromPosition = dictIdBorehole[selectedGlobalId].Position,
                                interval = delay.Value,
                                starterTime = starter.Value,
                                to = h.GlobalId,
                                toPosition = dictIdBorehole[h.GlobalId].Position,
                                holeRadio = dictIdBorehole[selectedGlobalId].Diameter / 2
                            };

                            // Same root and loop rules as updateByClick.
                            if (isRoots(SelectedGlobalId))
                            {
                                objAuxDrag.isInitial = true;

                                if (listAuxDragFlow.Any(x => x.from == objAuxDrag.from && x.isInitial))
                                {
                                    var auxListFrom = listAuxDragFlow.Where(x => x.from == objAuxDrag.from && x.isInitial).ToList();
                                    for (int j = 0; j < auxListFrom.Count; j++)
                                    {
                                        auxListFrom[j].isInitial = false;
                                    }
                                }

                            }
                            else
                            {
                                objAuxDrag.isInitial = false;
                            }


                            if (!isCircular(objAuxDrag, ""))
                            {
                                if (listAuxDragFlow.Any(x => x.from == objAuxDrag.to))
                                {
                                    var auxListTo = listAuxDragFlow.Where(x => x.from == objAuxDrag.to).ToList();
                                    for (int j = 0; j < auxListTo.Count; j++)
                                    {
                                        auxListTo[j].isInitial = false;
                                    }
                                }

                                listAuxDragFlow = listAuxDragFlow.Where(x => x.to != objAuxDrag.to).ToList();
                                listAuxDragFlow.Add(objAuxDrag);

                                SelectedGlobalId = h.GlobalId; //Para o próximo segmento o beginning
                                SelectedPosition = h.Position;
                            }
                            // Reaching a rejected loop, or the current start hole itself, ends the
                            // scan without changing anything.
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Removes links at the hole under the pointer: its outgoing links if it has any, otherwise
        /// its incoming link. setInitial then recomputes the roots, and with the checkbox on,
        /// unlinked holes lose their timing.
        /// </summary>
        public void tryDeleteTime(System.Drawing.Point e)
        {
            try
            {
                // Candidate holes come from the spatial division around the mouse;
                // verifyIntersection then tests each one against the click.
                List<Borehole> holes = Main.getXNA().MouseEvents.MouseBoxDivision.GetHoles(Main.getXNA().MouseEvents.MouseActualPositionV3);

                for (int i = 0; i < holes.Count; i++)
                {
                    var aux = holes[i];

                    if (aux.verifyIntersection(e) == true)
                    {
                        var h = aux;

                        if (listAuxDragFlow.Any(x => x.from == h.GlobalId))
                        {
                            listAuxDragFlow = listAuxDragFlow.Where(x => x.from != h.GlobalId).ToList();
                        }
                        else
                        {
                            listAuxDragFlow = listAuxDragFlow.Where(x => x.to != h.GlobalId).ToList();
                        }
                        setInitial();

                    }
                }
                deleteTimeNoConnected();
            }
            catch (Exception)
            { }

        }





        /// <summary>
        /// Recomputes isInitial after deletions: a link is initial when no link ends at its start
        /// hole. A link that becomes initial here takes the current starter value, while one that
        /// was already initial keeps its own.
        /// </summary>
        private void setInitial()
        {
            try
            {
                for (int i = 0; i < ListAuxDragFlow.Count; i++)
                {
                    var aux = ListAuxDragFlow[i];
                    if (!ListAuxDragFlow.Any(x => x.to == aux.from))
                    {
                        if (!aux.isInitial)
                        {
                            aux.starterTime = starter.Value;
                        }
                        aux.isInitial = true;
                    }
                    else
                    {
                        aux.isInitial = false;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Rebinds links to holes by position: each end is matched to a hole whose XY lies within
        /// 0.001 of the stored position, so a link survives its hole getting a new GlobalId if the
        /// hole keeps the same XY. Links with an end that matches no hole are then dropped, and
        /// positions and radius are refreshed from the holes.
        /// </summary>
        public void updatePosition()
        {
            try
            {
                for (int i = 0; i < listAuxDragFlow.Count; i++)
                {
                    var link = listAuxDragFlow[i];

                    var holeFrom = Main.getTerrain().BoreholesList.FirstOrDefault(x => Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(link.fromPosition.X,link.fromPosition.Y), new Microsoft.Xna.Framework.Vector2(x.Position.X, x.Position.Y)) < 0.001f);

                    if (holeFrom != null)
                    {
                        listAuxDragFlow[i].from = holeFrom.GlobalId;
                    }

                    var holeTo = Main.getTerrain().BoreholesList.FirstOrDefault(x => Microsoft.Xna.Framework.Vector2.Distance(new Microsoft.Xna.Framework.Vector2(link.toPosition.X, link.toPosition.Y), new Microsoft.Xna.Framework.Vector2(x.Position.X, x.Position.Y)) < 0.001f);

                    if (holeTo != null)
                    {
                        listAuxDragFlow[i].to = holeTo.GlobalId;
                    }
                }

                // The list is rebuilt only when some link names a hole that no longer exists.
                if (listAuxDragFlow.Any(x => Main.getTerrain().BoreholesList.Any(p => p.GlobalId == x.from) == false || Main.getTerrain().BoreholesList.Any(p => p.GlobalId == x.to) == false))
                {
                    listAuxDragFlow = listAuxDragFlow.Where(x => Main.getTerrain().BoreholesList.Any(p => p.GlobalId == x.from) == true && Main.getTerrain().BoreholesList.Any(p => p.GlobalId == x.to) == true).ToList();
                }

                // After the filter every link end names an existing hole, so First finds one here.
                for (int i = 0; i < listAuxDragFlow.Count; i++)
                {
                    var aux = listAuxDragFlow[i];
                    aux.fromPosition = Main.getTerrain().BoreholesList.Where(x => x.GlobalId == aux.from).First().Position;
                    aux.toPosition = Main.getTerrain().BoreholesList.Where(x => x.GlobalId == aux.to).First().Position;
                    aux.holeRadio = Main.getTerrain().BoreholesList.Where(x => x.GlobalId == aux.from).First().Diameter/2;

                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// A hole is a root when no link ends at it; with no links every hole is a root. Any
        /// exception counts as not a root.
        /// </summary>
        private bool isRoots(string gId)
        {
            try
            {
                if (listAuxDragFlow.Count == 0) { return true; }

                if (listAuxDragFlow.Any(x => x.to == gId)) { return false; }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            
        }


        /// <summary>
        /// Walks back from a.from along incoming links, carrying the new link's target in gId.
        /// Reaching a link that starts at that target means the new link would close a loop. Only
        /// the first incoming link is followed at each step. Example: with A→B and B→C, adding C→A
        /// sets gId to A, steps from B→C to A→B, finds the start A and returns true.
        /// </summary>
        private bool isCircular(auxDragFlow a, string gId)
        {
            try
            {
                if (gId == "") { gId = a.to; }

                if (listAuxDragFlow.Count == 0) { return false; }

                if (listAuxDragFlow.Any(x => x.to == a.from))
                {
                    var listAux = listAuxDragFlow.Where(x => x.to == a.from).ToList();
                    for (int i = 0; i < listAux.Count; i++)
                    {
                        if (listAux[i].from == gId) return true; //É circular

                        return isCircular(listAux[i], gId);
                    }
                }
                else
                {
                    return false; // Não é circular !!
                }
            }
            catch (Exception)
            {
                return true; //Caso contrário não pode aceitar pois vai dar erro. !!!!!
            }

            return true;
        }

        /// <summary>
        /// Hands the final links back to Main and returns the terrain to free camera mode.
        /// </summary>
        private void ElectronicDragConnectionFlow_FormClosed(object sender, FormClosedEventArgs e)
        {
            Main.ListAuxDragFlow = listAuxDragFlow;
            Main.getConfiguration().setStatusTerrain(Configuration.StatusTerrain.FreeCam);
        }

        /// <summary>
        /// Clears all links; with the checkbox on, every hole then loses its detonator and time.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            listAuxDragFlow = new List<auxDragFlow>();
            deleteTimeNoConnected();
        }

        /// <summary>
        /// Apply shows the progress spinner, hides the button and disables the panel, then computes
        /// the timings on a background worker. Bgw_RunWorkerCompleted restores the controls.
        /// </summary>
        private void buttonDetonatorDelete_Click(object sender, EventArgs e)
        {
            BackgroundWorker bgw = new BackgroundWorker();
            bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            bgw.DoWork += this.Bgw_DoWork;

            // First throws here if no electronic detonator matches the selected name, and this
            // handler has no catch.
            this.det = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First();

            circularProgress1.Visible = true;
            circularProgress1.IsRunning = true;
            buttonDetonatorDelete.Visible = false;
            panel1.Enabled = false;

            bgw.RunWorkerAsync();
        }

        /// <summary>
        /// Saves an undo state, then gives each root hole a copy of the detonator at its link's
        /// starter time and propagates times down each chain with addTime. A root hole with several
        /// outgoing links is set once for each of those links.
        /// </summary>
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            try { 
                Main.UndoRedoClass.save();
                // Roots are links whose start hole is the target of no link.
                var auxFrom = listAuxDragFlow.Where(x => listAuxDragFlow.Any(p => p.to == x.from) == false).ToList();

                Detonator det = Class.Database.DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First();


                // Refilled with every terrain hole, not only the visible ones, since links may
                // reach any hole.
                dictIdBorehole.Clear();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    var aux = Main.getTerrain().BoreholesList[i];
                    dictIdBorehole.Add(aux.GlobalId, aux);
                }

                // addTime removes each processed link from this copy, so the form's own list stays
                // intact and no link is processed twice.
                List<auxDragFlow> listAuxDrag = new List<auxDragFlow>(listAuxDragFlow);


                for (int i = 0; i < auxFrom.Count; i++)
                {
                    var holeFrom = dictIdBorehole[auxFrom[i].from];

                    holeFrom.InholeDetonator = det.getCopy();
                    holeFrom.DetonatingTime = auxFrom[i].starterTime;
                    holeFrom.InholeDetonator.TimeInhole = holeFrom.DetonatingTime;

                    auxFrom[i].timeFrom = (int)Math.Round(holeFrom.DetonatingTime, 0);

                    addTime(auxFrom[i], 0, dictIdBorehole, det, listAuxDrag);
                }
                Main.updateDecksAndExtraDetonators(true);
                // deleteTimeNoConnected reads checkBox1 and writes label4, so it is marshalled to
                // the UI thread with Invoke.
                this.Invoke(new MethodInvoker(deleteTimeNoConnected));
            }
            catch (Exception)
            {  }
        }

        /// <summary>
        /// Runs after DoWork returns, re-enabling the panel and showing the Apply button again.
        /// </summary>
        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            circularProgress1.Visible = false;
            circularProgress1.IsRunning = false;
            buttonDetonatorDelete.Visible=true;
            panel1.Enabled = true;
        }


        /// <summary>
        /// Sets the target hole's time to the start hole's time plus the link interval, giving the
        /// target a detonator copy only when it has none, then recurses into the links leaving the
        /// target. Example: starter 100 and delay 10 on A→B→C give A 100, B 110 and C 120. A depth
        /// above 10000 stops the walk.
        /// </summary>
        private void addTime(auxDragFlow a, int times, Dictionary<string, Borehole> dictIdBorehole, Detonator det, List<auxDragFlow> listAuxDrag)
        {
            try
            {
                if (times > 10000) { return; } //Não faz sentido furos ter tantos detonadores

                var holeTo = dictIdBorehole[a.to];
                if (holeTo.InholeDetonator == null)
                {
                    holeTo.InholeDetonator = det.getCopy();
                }

                holeTo.DetonatingTime = dictIdBorehole[a.from].DetonatingTime + a.interval;
                holeTo.InholeDetonator.TimeInhole = holeTo.DetonatingTime;

                // Math.Round without a mode rounds halves to even, so 112.5 is stored as 112.
                a.timeTo = (int)Math.Round(holeTo.DetonatingTime, 0);

                // Removing the link before recursing means a link reached again later is not found
                // and is not reprocessed.
                listAuxDrag.Remove(a);


                var listAux = listAuxDrag.Where(x => x.from == a.to).ToList();

                for (int i = 0; i < listAux.Count; i++)
                {
                    addTime(listAux[i], times + 1, dictIdBorehole, det, listAuxDrag);
                }
            }
            catch (Exception)
            {}
            
        }


        /// <summary>
        /// Counts the holes touched by no link, shows the count in label4 and recolours the chains.
        /// </summary>
        private void updateNonConnected()
        {
            label4.Text = String.Format("{0:0}", Main.getTerrain().BoreholesList.Where(x => listAuxDragFlow.Any(p => x.GlobalId == p.from || x.GlobalId == p.to) == false).ToList().Count);
            updateColor();
        }


        /// <summary>
        /// Gives each root and its downstream chain one colour: the first root is blue, later roots
        /// take generalFunctions.getColor with their index, and roots starting at the same hole
        /// share a colour. Example: roots A→B, A→C and D→E get blue, blue and getColor(2).
        /// </summary>
        private void updateColor()
        {
            try
            {
                if (listAuxDragFlow.Count == 0) { return; }


                List<auxDragFlow> roots = listAuxDragFlow.Where(x => listAuxDragFlow.Any(p => p.to == x.from) == false).ToList(); //Pega-se no roots, pq são eles que tem os detonadores. Todos os outros ferem a sincronização, dar o problemas no visual.

                List<Microsoft.Xna.Framework.Color> usedColors = new List<Microsoft.Xna.Framework.Color>(); //Assim permite-me fazer as ligações iguais na mesma cor

                List<string> usedFrom = new List<string>();

                for (int i = 0; i < roots.Count; i++)
                {
                    if (usedColors.Count == 0)
                    {
                        // usedColors is empty only when i is 0, so this branch always uses blue.
                        setColor(roots[i], i == 0 ? Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 0, 255, 255) : generalFunctions.getColor(i));
                        usedColors.Add(i == 0 ? Microsoft.Xna.Framework.Color.FromNonPremultiplied(0, 0, 255, 255) : generalFunctions.getColor(i));
                        usedFrom.Add(roots[i].from);
                    }
                    else if (usedFrom.Any(x => x == roots[i].from))
                    {
                        for (int j = 0; j < usedFrom.Count; j++)
                        {
                            if (usedFrom[j] == roots[i].from)
                            {
                                setColor(roots[i], usedColors[j]);
                            }
                        }
                    }
                    else
                    {
                        setColor(roots[i], generalFunctions.getColor(i));
                        usedColors.Add(generalFunctions.getColor(i));
                        usedFrom.Add(roots[i].from);
                    }

                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Writes the colour to this link and, recursively, to every link leaving its target.
        /// </summary>
        private void setColor(auxDragFlow root, Microsoft.Xna.Framework.Color rgb) //Independentemente do numero de ligações esta função tem a mesma cor. A primeira tem outra cor
        {
            try
            {
                root.r = rgb.R;
                root.g = rgb.G;
                root.b = rgb.B;
                if (listAuxDragFlow.Any(x => x.from == root.to))
                {
                    var aux = listAuxDragFlow.Where(x => x.from == root.to).ToList();
                    for (int i = 0; i < aux.Count; i++)
                    {
                        setColor(aux[i], rgb);
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// With the checkbox on, holes touched by no link lose their detonator and get time -1. The
        /// count is refreshed either way.
        /// </summary>
        private void deleteTimeNoConnected()
        {
            try { 
            if (checkBox1.Checked == true)
            {
                    List<Borehole> holeNoConnected= Main.getTerrain().BoreholesList.Where(x => listAuxDragFlow.Any(p => x.GlobalId == p.from || x.GlobalId == p.to) == false).ToList();

                for (int i = 0; i < holeNoConnected.Count; i++)
                {
                        holeNoConnected[i].DetonatingTime = -1;
                        holeNoConnected[i].InholeDetonator = null;
                }
            }
                updateNonConnected();
            }
            catch (Exception)
            {  }
        }
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonX2_Click(object sender, EventArgs e)
        {
            var form = new Controles.ImportAndExport.InstructionsUseLaser(10);
            form.ShowDialog(this);
        }

        /// <summary>
        /// While the checkbox is on, radioButton1 chooses number or label display; turning the
        /// checkbox off clears both flags.
        /// </summary>
        private void checkBoxShowHoleNumber_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxShowHoleNumber.Checked  == true)
            {
                if (radioButton1.Checked == true)
                {
                    showHoleNumber = true;
                    showHoleLabel = false;
                }
                else
                {
                    showHoleNumber = false;
                    showHoleLabel = true;
                }

                
            }
            else
            {
                showHoleNumber = false;
                showHoleLabel = false;
            }
        }

        /// <summary>
        /// Also fires when radioButton2 is chosen, since that unchecks radioButton1, and
        /// radioButton2 has no handler of its own. Setting Checked to true can raise the checkbox
        /// handler, which sets the same flags.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            checkBoxShowHoleNumber.Checked = true;

            if (checkBoxShowHoleNumber.Checked == true)
            {
                if (radioButton1.Checked == true)
                {
                    showHoleNumber = true;
                    showHoleLabel = false;
                }
                else
                {
                    showHoleNumber = false;
                    showHoleLabel = true;
                }


            }
            else
            {
                showHoleNumber = false;
                showHoleLabel = false;
            }
        }

        /// <summary>
        /// Same timing pass as Bgw_DoWork, but run on the caller's thread over Main.ListAuxDragFlow
        /// and without saving an undo state. The unconnected-hole cleanup afterwards checks this
        /// form's own list.
        /// </summary>
        public void UpdateTimings()
        {
            try
            {
                List<auxDragFlow> auxFrom = Main.ListAuxDragFlow.Where(x => Main.ListAuxDragFlow.Any(p => p.to == x.from) == false).ToList();

                Detonator det = Class.Database.DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == Main.getSelectedElectronicDetonator()).First();

                dictIdBorehole.Clear();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    var aux = Main.getTerrain().BoreholesList[i];
                    dictIdBorehole.Add(aux.GlobalId, aux);
                }

                List<auxDragFlow> listAuxDrag = new List<auxDragFlow>(Main.ListAuxDragFlow);


                for (int i = 0; i < auxFrom.Count; i++)
                {
                    var holeFrom = dictIdBorehole[auxFrom[i].from];

                    holeFrom.InholeDetonator = det.getCopy();
                    holeFrom.DetonatingTime = auxFrom[i].starterTime;
                    holeFrom.InholeDetonator.TimeInhole = holeFrom.DetonatingTime;

                    auxFrom[i].timeFrom = (int)Math.Round(holeFrom.DetonatingTime, 0);

                    addTime(auxFrom[i], 0, dictIdBorehole, det, listAuxDrag);
                }
                Main.updateDecksAndExtraDetonators(true);
                deleteTimeNoConnected();
            }
            catch (Exception)
            { }
        }

    }
}
