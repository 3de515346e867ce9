using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;


namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Each combo change creates a fresh worker while an earlier one may still be running, so
        /// this lock makes the DoWork bodies run one after another instead of editing
        /// Terrain.ListConnections at the same time.
        /// </summary>
        private readonly object changeDetonatorsLock = new object();

        /// <summary>
        /// Rebuilds all three detonator lists from AllDetonators according to the current modes. A
        /// Cord detonator can land in both lists at once (surface mode Cord and in-hole mode Cord).
        /// DualDelay goes to list 1 only in Dual mode, InHoleDelay to list 2 only in Inhole mode,
        /// and SurfaceConnector to list 1 only in Surface mode. Electronic detonators are always
        /// listed, whatever the modes. Any exception is swallowed, which can leave the lists partly
        /// filled.
        /// </summary>
        public void fillDetonators()
        {
            try
            {
                comboBoxItemDetonator1.Items.Clear();
                comboBoxItemDetonator2.Items.Clear();
                comboBoxItemElectronics.Items.Clear();

                // Items are added in AllDetonators order, so that order decides which detonator
                // becomes the default selection below.
                List<Detonator> list = AllDetonators;
                for (int i = 0; i < list.Count; i++)
                {

                    switch (list[i].TypeDetonator)
                    {
                        case Detonator.typeOfDetonator.Cord:
                            if (this.dualOrSurface == DualOrSurface.Cord)
                            {
                                this.comboBoxItemDetonator1.Items.Add(list[i].Name);
                            }
                            if (this.inholeOrNone == InholeOrNone.Cord)
                            {
                                this.comboBoxItemDetonator2.Items.Add(list[i].Name);
                            }
                            break;
                        case Detonator.typeOfDetonator.DualDelay:
                            switch (dualOrSurface)
                            {
                                case DualOrSurface.Surface:
                                    break;
                                case DualOrSurface.Dual:
                                    this.comboBoxItemDetonator1.Items.Add(list[i].Name);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case Detonator.typeOfDetonator.InHoleDelay:
                            switch (this.inholeOrNone)
                            {
                                case InholeOrNone.None:
                                    break;
                                case InholeOrNone.Inhole:
                                    this.comboBoxItemDetonator2.Items.Add(list[i].Name);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case Detonator.typeOfDetonator.SurfaceConnector:
                            switch (this.dualOrSurface)
                            {
                                case DualOrSurface.Cord:
                                    break;
                                case DualOrSurface.Dual:
                                    break;
                                case DualOrSurface.Surface:
                                    this.comboBoxItemDetonator1.Items.Add(list[i].Name);
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case Detonator.typeOfDetonator.Electronic:
                            this.comboBoxItemElectronics.Items.Add(list[i].Name);
                            break;
                        default:
                            break;
                    }
                }
                // Each non-empty list gets its first entry selected. For example, if list 1
                // received [A, B], A becomes the selected surface detonator; an empty list keeps
                // no selection.
                if (comboBoxItemDetonator1.Items.Count > 0)
                {
                    comboBoxItemDetonator1.SelectedItem = comboBoxItemDetonator1.Items[0];
                }
                if (comboBoxItemDetonator2.Items.Count > 0)
                {
                    comboBoxItemDetonator2.SelectedItem = comboBoxItemDetonator2.Items[0];
                }
                if (comboBoxItemElectronics.Items.Count > 0)
                {
                    comboBoxItemElectronics.SelectedItem = comboBoxItemElectronics.Items[0];
                }
            }
            catch { }
        }
        /// <summary>
        /// Shared handler for the surface-side menu items, told apart by Name. The drop-down button
        /// first takes on the clicked item's image, text and symbol. Surface forces the in-hole
        /// side to Inhole and Dual forces it to None, each also updating the in-hole button's look.
        /// Cord keeps the current in-hole mode and only re-enables combo 2. Any other name changes
        /// only the button's look. The lists are then refilled so they match the new pair of modes.
        /// </summary>
        private void buttonItemSurfaceDet_Click(object sender, EventArgs e)
        {
            try
            {
                ButtonItem clickeditem = (ButtonItem)sender;

                this.buttonItemDualOrSurface.Image = clickeditem.Image;
                this.buttonItemDualOrSurface.Text = clickeditem.Text;
                this.buttonItemDualOrSurface.SymbolColor = clickeditem.SymbolColor;
                this.buttonItemDualOrSurface.Symbol = clickeditem.Symbol;

                switch (clickeditem.Name)
                {
                    // Surface mode is always paired with Inhole here, and combo 2 is enabled for
                    // choosing the in-hole detonator.
                    case "buttonItemSurfaceDet":
                        dualOrSurface = DualOrSurface.Surface;

                        this.buttonItemInholeOrNone.Image = this.buttonItemInholeDet.Image;
                        this.buttonItemInholeOrNone.Symbol = this.buttonItemInholeDet.Symbol;
                        this.buttonItemInholeOrNone.SymbolColor = this.buttonItemInholeDet.SymbolColor;
                        this.buttonItemInholeOrNone.Text = this.buttonItemInholeDet.Text;
                        inholeOrNone = InholeOrNone.Inhole;
                        comboBoxItemDetonator2.Enabled = true;
                        break;
                    // Dual mode is always paired with None, and combo 2 is disabled because no
                    // separate in-hole detonator is picked.
                    case "buttonItemDualDet":
                        dualOrSurface = DualOrSurface.Dual;
                        this.buttonItemInholeOrNone.Image = this.buttonItemNoneDet.Image;
                        this.buttonItemInholeOrNone.Symbol = this.buttonItemNoneDet.Symbol;
                        this.buttonItemInholeOrNone.SymbolColor = this.buttonItemNoneDet.SymbolColor;
                        this.buttonItemInholeOrNone.Text = this.buttonItemNoneDet.Text;
                        this.comboBoxItemDetonator2.Enabled = false;
                        inholeOrNone = InholeOrNone.None;
                        break;
                    case "buttonItemCordDet":
                        dualOrSurface = DualOrSurface.Cord;
                        this.comboBoxItemDetonator2.Enabled = true;
                        break;
                    default:
                        break;
                }
                fillDetonators();
            }
            catch { }
        }

        /// <summary>
        /// Mirror of the surface handler for the in-hole menu items. Inhole forces surface mode to
        /// Surface. None only disables combo 2 and keeps the surface mode. Cord moves a Dual
        /// surface mode to Surface and leaves Surface or Cord as they are, so Dual is never kept
        /// together with an in-hole Cord.
        /// </summary>
        private void buttonItemNoneDet_Click(object sender, EventArgs e)
        {
            try
            {
                ButtonItem clickeditem = ((ButtonItem)sender);

                this.buttonItemInholeOrNone.Image = clickeditem.Image;
                this.buttonItemInholeOrNone.Text = clickeditem.Text;
                this.buttonItemInholeOrNone.SymbolColor = clickeditem.SymbolColor;
                this.buttonItemInholeOrNone.Symbol = clickeditem.Symbol;
                switch (clickeditem.Name)
                {
                    case "buttonItemInholeDet":
                        inholeOrNone = InholeOrNone.Inhole;
                        this.buttonItemDualOrSurface.Image = this.buttonItemSurfaceDet.Image;
                        this.buttonItemDualOrSurface.Symbol = this.buttonItemSurfaceDet.Symbol;
                        this.buttonItemDualOrSurface.SymbolColor = this.buttonItemSurfaceDet.SymbolColor;
                        this.buttonItemDualOrSurface.Text = this.buttonItemSurfaceDet.Text;
                        comboBoxItemDetonator2.Enabled = true;
                        dualOrSurface = DualOrSurface.Surface;
                        break;
                    case "buttonItemNoneDet":
                        inholeOrNone = InholeOrNone.None;
                        comboBoxItemDetonator2.Enabled = false;
                        break;
                    case "buttonItemCordInhole":
                        inholeOrNone = InholeOrNone.Cord;
                        if (dualOrSurface == DualOrSurface.Dual)
                        {
                            this.buttonItemDualOrSurface.Image = this.buttonItemSurfaceDet.Image;
                            this.buttonItemDualOrSurface.Symbol = this.buttonItemSurfaceDet.Symbol;
                            this.buttonItemDualOrSurface.SymbolColor = this.buttonItemSurfaceDet.SymbolColor;
                            this.buttonItemDualOrSurface.Text = this.buttonItemSurfaceDet.Text;
                            comboBoxItemDetonator2.Enabled = true;
                            dualOrSurface = DualOrSurface.Surface;
                        }
                        break;
                    default:
                        break;
                }
                fillDetonators();
            }
            catch { }
        }

        /// <summary>
        /// Returns the field itself rather than a copy, so callers see the later Clear and Add
        /// calls made by the combo handlers.
        /// </summary>
        public List<Detonator> getSelecterDetonators()
        {
            return listDetonatorsSeletected;
        }

        /// <summary>
        /// Like the other connection buttons, it only hands the clicked item to
        /// enableDesableButtons.
        /// </summary>
        private void buttonItemAddConnector_Click(object sender, EventArgs e)
        {
            ButtonItem clickedItem = (ButtonItem)sender;
            enableDesableButtons(clickedItem);
        }

        /// <summary>
        /// Records the new surface detonator, rebuilds listDetonatorsSeletected as [surface] or
        /// [surface, in-hole], and starts a background reassignment. First throws when no detonator
        /// has the selected name, and ToString throws when nothing is selected. In both cases the
        /// empty catch ends the handler before any worker is started.
        /// </summary>
        private void comboBoxItemDetonator1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                listDetonatorsSeletected.Clear();

                // The worker reads this field, so it must be set before RunWorkerAsync below.
                this.SelectedSurfaceDetonator = this.AllDetonators.First(x => x.Name == comboBoxItemDetonator1.SelectedItem.ToString());

                List<Detonator> list = AllDetonators;
                if (comboBoxItemDetonator1.Items.Count > 0)
                {
                    listDetonatorsSeletected.Add(list.First(x => x.Name == comboBoxItemDetonator1.SelectedItem.ToString()));

                }
                // Last() cannot fail here because the surface entry was just added. An in-hole
                // entry is added only when the in-hole mode is not None, combo 2 has a selection
                // and the surface detonator is not a Cord. For example, a Cord surface detonator
                // leaves the list with one entry.
                if (inholeOrNone != InholeOrNone.None && comboBoxItemDetonator2.SelectedItem != null && comboBoxItemDetonator2.Items.Count > 0 && listDetonatorsSeletected.Last().TypeDetonator != Detonator.typeOfDetonator.Cord)
                {
                    this.listDetonatorsSeletected.Add(list.First(x => x.Name == comboBoxItemDetonator2.SelectedItem.ToString()));
                }
                // Stores the name on the UI thread. DoWork looks up the in-hole detonator by this
                // stored string instead of reading the control.
                if (comboBoxItemDetonator2.SelectedItem != null)
                {
                    this.combobox2Text = comboBoxItemDetonator2.SelectedItem.ToString();
                }
                // The field keeps only the latest worker, and handlers are wired onto each new
                // instance. Earlier workers may still be running, which is why DoWork takes
                // changeDetonatorsLock.
                this.BackgroundWorkerChangeDetonators = new System.ComponentModel.BackgroundWorker();
                this.BackgroundWorkerChangeDetonators.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerChangeDetonators_DoWork);
                this.BackgroundWorkerChangeDetonators.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerChangeDetonators_RunWorkerCompleted);
                this.BackgroundWorkerChangeDetonators.WorkerReportsProgress = true;
                this.BackgroundWorkerChangeDetonators.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerChangeDetonators_ProgressChanged);
                BackgroundWorkerChangeDetonators.RunWorkerAsync();
            }
            catch { }
        }

        /// <summary>
        /// Runs after each worker ends. It resets the progress bar and recomputes detonating times
        /// only when the run set Result to true. It then clears comboboxDetonatorsChange whatever
        /// the outcome.
        /// </summary>
        private void BackgroundWorkerChangeDetonators_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                getProgressBarItem().Value = 0;
                if (e.Result is bool && (bool)e.Result)
                {
                    FindDetonatingTimes.TryFindTimes();
                }
                comboboxDetonatorsChange = false;
            }
            catch { }

        }

        /// <summary>
        /// Works only in the SelectConnections status and with more than two arrows, which is the
        /// fewest that form a polygon. The undo snapshot is saved before the loop, even if no
        /// connection ends up inside. Connections are visited from last to first, and each one
        /// whose midpoint falls inside the polygon gets the new surface detonator and in-hole
        /// detonators. An exception in the middle of the loop stops it, leaving the earlier
        /// connections changed and Result possibly already true.
        /// </summary>
        private void BackgroundWorkerChangeDetonators_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // This flag is written on the worker thread; RunWorkerCompleted reads the run's own
                // result, which stays unset when a run touches nothing, so no recompute follows.
                comboboxDetonatorsChange = false;
                // Without braces the lock covers only the following if statement, which is the
                // whole body of work.
                lock (changeDetonatorsLock)
                if (Configuration.getStatus() == Configuration.StatusTerrain.SelectConnections && Terrain.ArrowList.Count > 2)
                {
                    double ini = 0;
                    double fim = Terrain.ListConnections.Count;
                    UndoRedoClass.save();
                    for (int i = Terrain.ListConnections.Count - 1; i >= 0; i--)
                    {
                        ((System.ComponentModel.BackgroundWorker)sender).ReportProgress((int)(100.0 * ini / fim));
                        ini++;

                        // The test point is the midpoint of the connection's two boreholes,
                        // checked against the polygon built from each arrow's sphere position.
                        if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.ListConnections[i].Borehole1.Position / 2f + Terrain.ListConnections[i].Borehole2.Position / 2f))
                        {
                            Terrain.ListConnections[i].Detonator = this.SelectedSurfaceDetonator;
                            // In Inhole mode both boreholes get the detonator named combobox2Text.
                            // If no detonator has that name, First throws and the loop stops at
                            // this point.
                            if (this.inholeOrNone == InholeOrNone.Inhole)
                            {
                                Terrain.ListConnections[i].Borehole1.InholeDetonator = AllDetonators.First(x => x.Name == combobox2Text);
                                Terrain.ListConnections[i].Borehole2.InholeDetonator = AllDetonators.First(x => x.Name == combobox2Text);
                            }
                            else if (dualOrSurface == DualOrSurface.Dual)
                            {
                                // In Dual mode the surface detonator also serves as the in-hole
                                // detonator of both holes.
                                Terrain.ListConnections[i].Borehole1.InholeDetonator = this.SelectedSurfaceDetonator;
                                Terrain.ListConnections[i].Borehole2.InholeDetonator = this.SelectedSurfaceDetonator;
                            }
                            else
                            {
                                // The None and in-hole Cord cases clear the in-hole detonators of
                                // both holes.
                                Terrain.ListConnections[i].Borehole1.InholeDetonator = null;
                                Terrain.ListConnections[i].Borehole2.InholeDetonator = null;
                            }
                            // Both boreholes are updated before the connection, after their
                            // in-hole detonators have changed.
                            Terrain.ListConnections[i].Borehole1.update();
                            Terrain.ListConnections[i].Borehole2.update();
                            Terrain.ListConnections[i].update();
                            comboboxDetonatorsChange = true;
                            e.Result = true;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same rebuild and worker start as the combo 1 handler, except that
        /// SelectedSurfaceDetonator is not reassigned. The worker therefore keeps using the surface
        /// detonator chosen earlier and takes the new in-hole choice through combobox2Text.
        /// </summary>
        private void comboBoxItemDetonator2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                List<Detonator> list = AllDetonators;
                listDetonatorsSeletected.Clear();
                if (comboBoxItemDetonator1.Items.Count > 0)
                {
                    this.listDetonatorsSeletected.Add(list.First(x => x.Name == this.comboBoxItemDetonator1.SelectedItem.ToString()));
                }
                if (inholeOrNone != InholeOrNone.None && comboBoxItemDetonator2.Items.Count > 0 && listDetonatorsSeletected.Last().TypeDetonator != Detonator.typeOfDetonator.Cord)
                {
                    this.listDetonatorsSeletected.Add(list.First(x => x.Name == this.comboBoxItemDetonator2.SelectedItem.ToString()));
                }
                if (comboBoxItemDetonator2.SelectedItem != null)
                {
                    this.combobox2Text = comboBoxItemDetonator2.SelectedItem.ToString();
                }

                this.BackgroundWorkerChangeDetonators = new System.ComponentModel.BackgroundWorker();
                this.BackgroundWorkerChangeDetonators.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorkerChangeDetonators_DoWork);
                this.BackgroundWorkerChangeDetonators.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerChangeDetonators_RunWorkerCompleted);
                this.BackgroundWorkerChangeDetonators.WorkerReportsProgress = true;
                this.BackgroundWorkerChangeDetonators.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerChangeDetonators_ProgressChanged);
                BackgroundWorkerChangeDetonators.RunWorkerAsync();
            }
            catch { }
        }

        /// <summary>
        /// Values above 100 are ignored, so the bar is set only to values in the range DoWork
        /// reports.
        /// </summary>
        private void BackgroundWorkerChangeDetonators_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage <= 100)
            {
                getProgressBarItem().Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Hands the clicked item to enableDesableButtons, the same as the other connection
        /// buttons.
        /// </summary>
        private void buttonItemLineConnection_Click(object sender, EventArgs e)
        {
            ButtonItem clickedItem = (ButtonItem)sender;
            enableDesableButtons(clickedItem);
        }

        /// <summary>
        /// Hands the clicked item to enableDesableButtons, the same as the other connection
        /// buttons.
        /// </summary>
        private void buttonItemInitiationHole_Click(object sender, EventArgs e)
        {
            ButtonItem clickedItem = (ButtonItem)sender;
            enableDesableButtons(clickedItem);
        }


        private void buttonItemPlay_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicks that arrive while the components are still being set up are ignored.
                if (this.startingInitializationComponentes) { return; }

                // The first checked speed box wins; with none of boxes 1 to 6 checked, the speed
                // is -20.
                if (this.checkBoxVelocity1.Checked)
                {
                    Configuration.SimulationVelocity = 30;
                }
                else if (this.checkBoxVelocity2.Checked)
                {
                    Configuration.SimulationVelocity = 10;
                }
                else if (this.checkBoxVelocity3.Checked)
                {
                    Configuration.SimulationVelocity = 5;
                }
                else if (this.checkBoxVelocity4.Checked)
                {
                    Configuration.SimulationVelocity = 1;
                }
                else if (this.checkBoxVelocity5.Checked)
                {
                    Configuration.SimulationVelocity = -4;
                }
                else if (this.checkBoxVelocity6.Checked)
                {
                    Configuration.SimulationVelocity = -10;
                }
                else
                {
                    Configuration.SimulationVelocity = -20;
                }


                // Returns without a message when no non-ghost borehole has a non-negative
                // detonating time. The next check shows a toast when such holes exist but none of
                // them has an in-hole detonator.
                if (!Terrain.BoreholesList.Any(x => x.DetonatingTime >= 0 && x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    return;
                }

                if (!Terrain.BoreholesList.Any(x => x.DetonatingTime >= 0 && x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    ToastNotification.Show(this, "You don't have detonators inside your holes...", null, 3000, DevComponents.DotNetBar.eToastGlowColor.None);
                    return;
                }
                buttonItemShowDecks.Checked = false;
                // A negative clock means no run is under way, so a new explosion list is built.
                if (Terrain.SimulationReloj < 0)
                {
                    boreholesToSimulateExplosion = new List<Borehole>();

                    foreach (Borehole item in Terrain.BoreholesList.Where(x => x.DetonatingTime >= 0).ToList())
                    {

                        if (item.DetonatingTime >= 0 && item.Type != Borehole.typeOfBorehole.Ghost)
                        {
                            // Entry 0 of IsValidDetonatorAndCharge covers the hole itself, and
                            // entry i + 1 covers deck i.
                            if (item.IsValidDetonatorAndCharge.First())
                            {
                                boreholesToSimulateExplosion.Add(item);
                            }

                            // Unit vector from the collar toward the toe, used to place each deck
                            // along the hole's axis.
                            Vector3 direction = item.getToePosition() - item.Position;
                            direction.Normalize();
                            for (int i = 0; i < item.Deck.Count; i++)
                            {
                                if (i < item.DecksAux.Count)
                                {
                                    if (item.IsValidDetonatorAndCharge[i + 1])
                                    {
                                        boreholesToSimulateExplosion.Add(new Borehole
                                        {
                                            Position = item.Position + direction * (float)(item.DecksAux[item.DecksAux.Count - 1 - i].position + item.DecksAux[item.DecksAux.Count - 1 - i].length),
                                            DetonatingTime = item.Deck[i].detonatingTime,
                                            IsTempUsedForDeck = true,
                                            DeckPosition = i,
                                            NominalDetonatingTime = item.Deck[i].detonatingTime - item.Deck[i].Detonator.TimeInhole,
                                            TotalDecksHoleMother = item.DecksAux.Count,
                                            Spacing = item.Spacing
                                        });
                                    }
                                }
                            }
                        }
                    }

                    // Set when any listed borehole has an electronic in-hole detonator. It then
                    // turns on the nominal-time handling and the filter applied below.
                    bool Min9msTime = false;
                    if (boreholesToSimulateExplosion.Any(x => x.InholeDetonator != null))
                    {
                        if (boreholesToSimulateExplosion.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            Min9msTime = true;
                        }
                    }
                    // Electronic holes use their detonating time as their nominal time. When
                    // Min9msTime is set, holes with no in-hole detonator and Number 0 do the same.
                    // Every listed borehole gets a fresh Explosion.
                    foreach (Borehole item in boreholesToSimulateExplosion)
                    {
                        if (item.InholeDetonator != null)
                        {
                            if (item.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                item.NominalDetonatingTime = item.DetonatingTime;
                            }
                        }
                        else if (Min9msTime && item.Number == 0)
                        {
                            item.NominalDetonatingTime = item.DetonatingTime;
                        }
                        item.Explosion = new Explosion();
                    }


                    if (boreholesToSimulateExplosion.Count > 0)
                    {
                        boreholesToSimulateExplosion = boreholesToSimulateExplosion.Where(x => x.DetonatingTime >= 0).ToList();
                    }
                    if (Min9msTime)
                    {
                        // With electronic detonators present, entries whose nominal time is
                        // negative are dropped.
                        boreholesToSimulateExplosion = boreholesToSimulateExplosion.Where(x => x.NominalDetonatingTime >= 0).ToList();
                    }
                    // With an empty list the Min call below throws and the catch ends the handler,
                    // so the clock stays at -1 and no run starts.
                    if (boreholesToSimulateExplosion.Count == 0)
                    {
                        Terrain.SimulationReloj = -1;
                    }
                    // The clock starts at the smallest nominal time and the run ends 25 after the
                    // latest detonating time. For example, detonating times from 0 to 200 give a
                    // MaxTimeSimulation of 225.
                    Terrain.MinDetonatingTime = boreholesToSimulateExplosion.Min(x => x.DetonatingTime);
                    Terrain.MaxNominalTime = boreholesToSimulateExplosion.Max(x => x.NominalDetonatingTime);
                    Terrain.MaxTimeSimulation = boreholesToSimulateExplosion.Max(x => x.DetonatingTime + 25);
                    Terrain.SimulationReloj = boreholesToSimulateExplosion.Min(x => x.NominalDetonatingTime);

                    Terrain.SimulationPaused = false;
                }
                else
                {
                    Terrain.SimulationPaused = !Terrain.SimulationPaused;
                    LabelItem label = this.getLabelInfo();

                    // Text is appended on every toggle, whichever pause state results.
                    label.Text = label.Text + "   PAUSE";
                }
            }
            catch { }
        }
    }
}
