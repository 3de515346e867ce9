/*
 * Recomputes electronic detonator timing for the decks and extra detonators of each borehole,
 * clears connections and timing from a polygon, the selected holes or all holes, and handles the
 * field that sets the renumbering start value. updateDecksAndExtraDetonators rebuilds every hole's
 * Deck list from the hole's detonating time and then calls updateExtraDetonatorsTime. That call
 * times extra detonators against those decks, refreshes the per-hole charge validity flags through
 * updateHolesDetonatingTimeWithoutCharge and rebuilds the terrain's ElectronicDifference. All of
 * them read and write the shared Terrain.BoreholesList and the deck options from getDeckOptions.
 * Most handlers swallow every exception, so a failing step leaves the holes partly updated without
 * any message.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using System.Data.SqlClient;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Database;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Diagnostics.Eventing.Reader;
using DevComponents.DotNetBar.Rendering;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using Microsoft.Xna.Framework.Graphics;
using System.Security.Cryptography;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using DevComponents.Editors;
using WinFormsGraphicsDevice.Controles;
using System.Runtime.InteropServices.ComTypes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Controles.ToolBox;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors.DateTimeAdv;
using System.Runtime.CompilerServices;
using DevComponents.DotNetBar.Schedule;
using System.Net.Http;
using Newtonsoft.Json;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Rebuilds the decks of holes whose in-hole detonator is electronic, starting from that
        /// detonator's TimeInhole instead of the hole's DetonatingTime. If no electronic detonator
        /// in the catalogue matches the selected name, First throws and the empty catch makes the
        /// whole call a no-op.
        /// </summary>
        public void updateDeckElectronicTime()
        {
            try
            {
                var getDeckElectronicConfigurations = getDeckOptions();
                // The unit price is looked up once and copied into every deck connector and
                // detonator created below.
                double electronicPrice = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == getSelectedElectronicDetonator()).First().Price;
                foreach (var hole in Terrain.BoreholesList)
                {
                    // Holes with no in-hole detonator, or a non-electronic one, keep their
                    // existing Deck list untouched.
                    if (hole.InholeDetonator != null && hole.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                    {
                        // The list is replaced, not edited, so one deck is created for each
                        // DecksAux entry and any earlier per-deck edits are lost. Example: in-hole
                        // 100, deck time 25, two DecksAux entries gives deck times 125 and 150;
                        // any negative sum is clamped to 0.
                        hole.Deck = new List<deck>();
                        for (int n_deck = 0; n_deck < hole.DecksAux.Count; n_deck++)
                        {
                            hole.Deck.Add(new deck
                            {
                                Connector = new Detonator() { Name = getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = hole.InholeDetonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) >= 0 ? hole.InholeDetonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) : 0, Price = electronicPrice },
                                Detonator = new Detonator() { Name = getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = hole.InholeDetonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) >= 0 ? hole.InholeDetonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) : 0, Price = electronicPrice },
                                Mode = 3,
                                Ordem = 0,
                                detonatingTime = hole.InholeDetonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) >= 0 ? hole.InholeDetonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) : 0,
                            });
                        }

                            // The reverse pass below starts from the in-hole time, clamped to 0 so
                            // a negative time does not shift the decks below zero.
                            double holeDetonatinTimeCount = hole.InholeDetonator.TimeInhole;
                            if (hole.InholeDetonator.TimeInhole < 0)
                                holeDetonatinTimeCount = 0;

                            double cumulativeDecks = 0;
                            {
                                // With a negative deck time the order is flipped: the last deck
                                // keeps the base time and each earlier deck fires later by the
                                // absolute deck time. The hole itself moves after all of them.
                                if (getDeckElectronicConfigurations.deckElectronicTime < 0)
                                {
                                    for (int n_deck1 = hole.Deck.Count - 1; n_deck1 >= 0; n_deck1--)
                                    {
                                        if (hole.DecksAux.Count > n_deck1)
                                        {
                                            // Example: base 100, deck time -25, two decks gives
                                            // Deck[1] = 100 and Deck[0] = 125, and the hole then
                                            // becomes 150. Math.Round with no mode rounds halves
                                            // to the nearest even number.
                                            hole.Deck[n_deck1].detonatingTime = Math.Round(holeDetonatinTimeCount + cumulativeDecks, 0);
                                            hole.Deck[n_deck1].Detonator.TimeInhole = hole.Deck[n_deck1].detonatingTime;
                                            // The compound assignment reads the old total before
                                            // the inner assignment, so the total grows by
                                            // |deckElectronicTime| on each deck.
                                            cumulativeDecks += cumulativeDecks = Math.Abs(getDeckElectronicConfigurations.deckElectronicTime);
                                        }
                                    }
                                    // The in-hole detonator's TimeInhole is overwritten here, so
                                    // calling the method again starts from the already shifted
                                    // time.
                                    hole.DetonatingTime = Math.Round(holeDetonatinTimeCount + cumulativeDecks, 0);
                                    hole.InholeDetonator.TimeInhole = Math.Round(hole.DetonatingTime, 0);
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
        /// Rebuilds decks for every hole from its DetonatingTime, then retimes the extra
        /// detonators. updateCumulative = false skips the reverse pass used for negative deck
        /// times, leaving the forward deck times from the first loop.
        /// </summary>
        public void updateDecksAndExtraDetonators(bool updateCumulative = true)
        {
            try
            {
                // With no holes, or when any hole that has an in-hole detonator uses a
                // non-electronic one, the method leaves every hole unchanged.
                if (Terrain.BoreholesList.Count == 0)
                    return;
                if (Terrain.BoreholesList.Any(x => x.InholeDetonator != null))
                {
                    if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                        return;

                }
                double electronicPrice = DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Detonator.typeOfDetonator.Electronic).Where(x => x.Name == getSelectedElectronicDetonator()).First().Price;
                var getDeckElectronicConfigurations = getDeckOptions();
                var getDeckElectronicInnerConfigurations = getDeckOptions().deckElectronicInnerTime;
                foreach (var hole in Terrain.BoreholesList)
                {
                    // associateDecks is called on each hole before its Deck list is rebuilt from
                    // hole.DecksAux.
                    deck.associateDecks(hole, this);

                    // A hole with negative DetonatingTime counts as untimed: its decks get -1 for
                    // surface, in-hole and detonating times instead of a computed value. A timed
                    // hole gets round(time) + deckTime * (n + 1), clamped to 0.
                    hole.Deck = new List<deck>();
                    for (int n_deck = 0; n_deck < hole.DecksAux.Count; n_deck++)
                    {
                        hole.Deck.Add(new deck
                        {
                            Connector = new Detonator() { Name = getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = hole.DetonatingTime >= 0 ? 0 : -1, TimeInhole = hole.DetonatingTime >= 0 ? Math.Round(hole.DetonatingTime, 0) + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) >= 0 ? Math.Round(hole.DetonatingTime, 0) + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) : 0 : -1, Price = electronicPrice },
                            Detonator = new Detonator() { Name = getSelectedElectronicDetonator(), TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = hole.DetonatingTime >= 0 ? 0 : -1, TimeInhole = hole.DetonatingTime >= 0 ? Math.Round(hole.DetonatingTime, 0) + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) >= 0 ? Math.Round(hole.DetonatingTime, 0) + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) : 0 : -1, Price = electronicPrice },
                            Mode = 3,
                            Ordem = 0,
                            detonatingTime = hole.DetonatingTime >= 0 ? Math.Round(hole.DetonatingTime, 0) + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) >= 0 ? Math.Round(hole.DetonatingTime, 0) + getDeckElectronicConfigurations.deckElectronicTime * (n_deck + 1) : 0 : -1,
                        });
                    }
                    double cumulativeDecks = 0;

                    {
                        // Same reverse pass as in updateDeckElectronicTime, but based on
                        // hole.DetonatingTime, with -1 kept for untimed holes.
                        if (updateCumulative)
                        {
                            if (getDeckElectronicConfigurations.deckElectronicTime < 0)
                            {
                                for (int n_deck1 = hole.Deck.Count - 1; n_deck1 >= 0; n_deck1--)
                                {
                                    if (hole.DecksAux.Count > n_deck1)
                                    {
                                        hole.Deck[n_deck1].detonatingTime = hole.DetonatingTime >= 0 ? Math.Round(hole.DetonatingTime + cumulativeDecks, 0) : -1;
                                        hole.Deck[n_deck1].Detonator.TimeInhole = hole.DetonatingTime >= 0 ? hole.Deck[n_deck1].detonatingTime : -1;
                                        cumulativeDecks += cumulativeDecks = Math.Abs(getDeckElectronicConfigurations.deckElectronicTime);
                                    }
                                }
                                hole.DetonatingTime = hole.DetonatingTime >= 0 ? Math.Round(hole.DetonatingTime + cumulativeDecks, 0) : -1;
                                // Holes without an in-hole detonator still have their
                                // DetonatingTime shifted; only the detonator update is skipped.
                                if (hole.InholeDetonator != null)
                                    hole.InholeDetonator.TimeInhole = hole.DetonatingTime >= 0 ? Math.Round(hole.DetonatingTime, 0) : -1;
                            }
                        }
                    }
                }
                // Extra detonator times depend on the deck times just written, so this call must
                // follow the deck rebuild.
                updateExtraDetonatorsTime();

            }
            catch
            {
            }
        }
        /// <summary>
        /// Picks the holes to process from the arrow polygon. With three or more arrow points and
        /// at least one hole, only the holes inside the polygon are returned, and the list may be
        /// empty. Exactly two points, or no holes at all, give an empty list. Zero or one point
        /// gives the live BoreholesList itself, not a copy, and so does any exception.
        /// </summary>
        private List<Borehole> getSelectedHolesOrAll()
        {
            try
            {
                if (Terrain.ArrowList.Count > 2 && Terrain.BoreholesList.Count > 0)
                {
                    if (Terrain.BoreholesList.Any(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)))
                        return Terrain.BoreholesList.Where(x => Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                    else
                        return new List<Borehole>();
                }
                else if (Terrain.ArrowList.Count > 1 || Terrain.BoreholesList.Count == 0)
                    return new List<Borehole>();

                return Terrain.BoreholesList;
            }
            catch
            {
                return Terrain.BoreholesList;
            }
        }
        /// <summary>
        /// Sets the in-hole time of each electronic extra detonator in the selected holes (or all
        /// holes) from the hole time or from its reference deck, plus the inner time offset,
        /// clamped to 0. A negative hole DetonatingTime gives -1.
        /// </summary>
        public void updateExtraDetonatorsTime()
        {
            try
            {
                var getDeckElectronicConfigurations = getDeckOptions();
                var holesToProcess = getSelectedHolesOrAll();
                for (int i = 0; i < holesToProcess.Count; i++)
                {
                    var hole = holesToProcess[i];
                    for (int n_extra = 0; n_extra < hole.ExtraDetonators.Count; n_extra++)
                    {
                        if (hole.ExtraDetonators[n_extra].detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            return;

                        ExtraDetonator extraDetonator = hole.ExtraDetonators[n_extra];

                        // Position -1 ties the extra detonator to the hole's own time. Example:
                        // hole 200, inner time 10 gives 210; hole 5, inner -20 gives 0.
                        if (extraDetonator.position == -1)
                        {
                            extraDetonator.detonator.TimeInhole = hole.DetonatingTime >= 0 ? hole.DetonatingTime + getDeckElectronicConfigurations.deckElectronicInnerTime >= 0 ? hole.DetonatingTime + getDeckElectronicConfigurations.deckElectronicInnerTime : 0 : -1;
                        }
                        else
                        {
                            // Positions count from the opposite end of DecksAux to the Deck list.
                            // Example: three DecksAux entries and position 0 map to Deck[2],
                            // position 2 to Deck[0].
                            int deck_recalcByReference = hole.DecksAux.Count - 1 - extraDetonator.position;
                            // A mapped index beyond the rebuilt Deck list leaves that extra
                            // detonator's time unchanged.
                            if (deck_recalcByReference < hole.Deck.Count)
                            {
                               
                                    extraDetonator.detonator.TimeInhole = hole.DetonatingTime >= 0 ? hole.Deck[deck_recalcByReference].Detonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicInnerTime >= 0 ? hole.Deck[deck_recalcByReference].Detonator.TimeInhole + getDeckElectronicConfigurations.deckElectronicInnerTime : 0 : -1;
                                
                            }
                        }
                    }

                }
                // Runs after the timing loop so the validity flags and the ElectronicDifference
                // rebuilt next reflect the new times.
                updateHolesDetonatingTimeWithoutCharge();
                getTerrain().ElectronicDifference = new ElectronicDifference(this);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Rebuilds IsValidDetonatorAndCharge for every hole, giving DecksAux.Count + 1 flags. The
        /// first flag is for the main charge and the rest are for the decks, taken from the last
        /// DecksAux entry back to the first.
        /// </summary>
        public void updateHolesDetonatingTimeWithoutCharge()
        {
            try
            {

                for (int n_hole = 0; n_hole < Terrain.BoreholesList.Count; n_hole++)
                {
                    var hole = Terrain.BoreholesList[n_hole];
                    hole.IsValidDetonatorAndCharge = new List<bool>();
                    // The main charge is what remains of the length without stemming and decks
                    // after subtracting all deck charges. Below 0.05 it is flagged invalid.
                    // Example: 6.00 - (3.00 + 2.97) = 0.03 gives false.
                    if (hole.getLengthWithoutStemmingWithoutDecks() - hole.DecksAux.Sum(x => x.lengthCharge) < 0.05)
                    {
                        hole.IsValidDetonatorAndCharge.Add(false);
                    }
                    else
                    {
                        hole.IsValidDetonatorAndCharge.Add(true);
                    }

                    for (int n_deck = 0; n_deck < hole.DecksAux.Count; n_deck++)
                    {
                        int n_decksAux = hole.DecksAux.Count - 1 - n_deck;
                        // A deck counts as valid only when its charge length is at least 0.1.
                        if (hole.DecksAux[n_decksAux].lengthCharge < 0.1)
                        {
                            hole.IsValidDetonatorAndCharge.Add(false);

                        }
                        else
                        {
                            hole.IsValidDetonatorAndCharge.Add(true);

                        }
                    }
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Removes detonators, decks, extra detonators and drag-flow links from the holes inside
        /// the arrow polygon, from the selected holes, or from every hole, checked in that order.
        /// The polygon branch needs SelectConnections status and more than two arrow points;
        /// otherwise the selection decides. Each branch asks for confirmation and saves an undo
        /// state before changing anything.
        /// </summary>
        private void buttonItemDeleteTimeElectronic_Click(object sender, EventArgs e)
        {
            try
            {
                if (Configuration.getStatus() == Class.General_Class.Configuration.StatusTerrain.SelectConnections && Terrain.ArrowList.Count > 2)
                {
                    if (MessageBox.Show("Delete all connections inside the polygon?", "Confirm", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        undoRedoClass.save();
                        // ListConnections is emptied completely in every branch, even when only
                        // some holes are cleared.
                        Terrain.ListConnections.Clear();


                        double selectionStart = Terrain.BoreholesList.Count;
                        double selectionN = 0;
                        for (int n_hole = 0; n_hole < Terrain.BoreholesList.Count; n_hole++)
                        {
                            // The value is set before the counter increments, so the bar peaks at
                            // 100 * (N - 1) / N and is reset to 0 after the loop.
                            getProgressBarItem().Value = (int)(100 * selectionN / selectionStart);
                            selectionN++;
                            if (Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(x => x.sphere.Position).ToList(), Terrain.BoreholesList[n_hole].Position))
                            {
                                var hole = Terrain.BoreholesList[n_hole];
                                // DetonatingTime -1 marks the hole as untimed, the value the
                                // timing methods above treat as having no time.
                                hole.DetonatingTime = -1;
                                hole.InholeDetonator = null;
                                hole.Deck = new List<deck>();
                                hole.ExtraDetonators = new List<ExtraDetonator>();

                                // Any drag-flow entry that starts or ends at this hole is dropped,
                                // in both the form's list and the DragConnection copy when one
                                // exists.
                                listAuxDragFlow = listAuxDragFlow.Where(x => x.from != hole.GlobalId && x.to != hole.GlobalId).ToList();
                                if (DragConnection != null)
                                    DragConnection.ListAuxDragFlow = DragConnection.ListAuxDragFlow.Where(x => x.from != hole.GlobalId && x.to != hole.GlobalId).ToList();
                            }

                        }
                        // Times are searched again because the remaining holes may have depended
                        // on the ones just cleared. The polygon is then discarded and dashed
                        // painting turned on.
                        FindDetonatingTimes.TryFindTimes();
                        Terrain.ArrowList.Clear();
                        Terrain.PaintDash = true;
                    }
                }
                else if (Terrain.BoreholesList.Any(x => x.Selected))
                {
                    if (MessageBox.Show("Delete connection on selected holes?", "Confirm", MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        undoRedoClass.save();
                        Terrain.ListConnections.Clear();

                        double selectionN = 0;
                        var getselectedList = Terrain.BoreholesList.Where(x => x.Selected).ToList();

                        double selectionStart = getselectedList.Count;
                        for (int n_hole = 0; n_hole < getselectedList.Count; n_hole++)
                        {
                            getProgressBarItem().Value = (int)(100 * selectionN / selectionStart);
                            selectionN++;
                            var hole = getselectedList[n_hole];
                            hole.DetonatingTime = -1;
                            hole.InholeDetonator = null;
                            hole.Deck = new List<deck>();
                            hole.ExtraDetonators = new List<ExtraDetonator>();
                            listAuxDragFlow = listAuxDragFlow.Where(x => x.from != hole.GlobalId && x.to != hole.GlobalId).ToList();
                            if (DragConnection != null)
                                DragConnection.ListAuxDragFlow = DragConnection.ListAuxDragFlow.Where(x => x.from != hole.GlobalId && x.to != hole.GlobalId).ToList();
                        }
                        // The all-holes branch below skips this search, since no timed hole
                        // remains after it.
                        FindDetonatingTimes.TryFindTimes();
                    }
                }
                else
                {
                    if (MessageBox.Show("Delete all connections?", "Confirm", MessageBoxButtons.YesNo,
                       MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        undoRedoClass.save();
                        // Every drag flow goes at once, instead of filtering per hole as in the
                        // two partial branches.
                        listAuxDragFlow = new List<auxDragFlow>();
                        double selectionStart = Terrain.BoreholesList.Count;
                        double selectionN = 0;
                        Terrain.ListConnections.Clear();
                        foreach (var hole in Terrain.BoreholesList)
                        {
                            getProgressBarItem().Value = (int)(100 * selectionN / selectionStart);
                            selectionN++;
                            hole.DetonatingTime = -1;
                            hole.InholeDetonator = null;
                            hole.Deck = new List<deck>();
                            hole.ExtraDetonators = new List<ExtraDetonator>();
                        }
                    }
                }

                // Isolines are rebuilt whichever branch ran, even when the user declined the
                // prompt.
                Isolines.prepareIsolinesDetonatingTime(this, IsolineInterval);

                getProgressBarItem().Value = 0;
            }
            catch
            {
                getProgressBarItem().Value = 0;
            }
            // Outside the try, so the ElectronicDifference is rebuilt even after an exception or a
            // declined prompt.
            getTerrain().ElectronicDifference = new ElectronicDifference(this);
        }

        /// <summary>
        /// Gives other components the panel that holds the print options.
        /// </summary>
        public Panel getPrintTabControl()
        {
            return panelPrintOptions;
        }
        /// <summary>
        /// Shows the print preview window as a modal dialog owned by this form; any error is
        /// ignored.
        /// </summary>
        private void buttonConfigurePrint_Click(object sender, EventArgs e)
        {
            try
            {
                PrintPreviewWindow.ShowDialog(this);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Index of the chosen preview option; a ComboBox reports -1 when nothing is selected.
        /// </summary>
        public int getPreviewSelected()
        {
            return comboBoxPreviewOption.SelectedIndex;
        }
        /// <summary>
        /// Opens a fixed web address through the shell; failures, such as no registered handler,
        /// are ignored.
        /// </summary>
        private void buttonItemTutorials_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("https://www.youtube.com/channel/YOUR_CHANNEL_ID");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Forwards the ruler state to each direct child of the graphics control whose exact type
        /// is ControlToolBox; subclasses fail the GetType comparison.
        /// </summary>
        public void setRuler(bool value)
        {
            for (int i = 0; i < xnaControl1.Controls.Count; i++)
            {
                if (xnaControl1.Controls[i].GetType() == typeof(ControlToolBox))
                {
                    ((ControlToolBox)xnaControl1.Controls[i]).setRuler(value);
                }
            }
        }

        /// <summary>
        /// Passes the clicked ribbon button to enableDesableButtons; the cast throws if the sender
        /// is not a ButtonItem.
        /// </summary>
        private void buttonItemRenumber_Click(object sender, EventArgs e)
        {
            var button = (DevComponents.DotNetBar.ButtonItem)sender;
            enableDesableButtons(button);
        }

        /// <summary>
        /// On Enter (key value 13) the text becomes the new RenumberStart if it parses and rounds
        /// into 1 to 999999; otherwise the previous value is written back.
        /// </summary>
        private void textBoxItemRenumber_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyValue == 13)
                {
                    double numParsed;
                    // double.TryParse only gates the input. The stored value comes from
                    // DotComaSelection, rounded, so "12.6" becomes 13.
                    if (double.TryParse(textBoxItemRenumber.Text, out numParsed))
                    {
                        numParsed = (int)Math.Round(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemRenumber.Text), 0);
                        // Out-of-range input, such as 0 or 1000000, is rejected by rewriting the
                        // old value and leaving RenumberStart as it was.
                        if (numParsed > 999999 || numParsed < 1)
                        {
                            textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
                            return;
                        }
                        RenumberStart = (int)numParsed;
                        textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
                    }
                    else
                    {
                        textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same validation when focus leaves the field, but the gate is int.TryParse, so a decimal
        /// such as "12.6" reverts here while Enter would accept it as 13.
        /// </summary>
        private void textBoxItemRenumber_LostFocus(object sender, EventArgs e)
        {
            try
            {
                int numParsed;
                if (int.TryParse(textBoxItemRenumber.Text, out numParsed))
                {
                    numParsed = (int)Math.Round(WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemRenumber.Text), 0);
                    if (numParsed > 999999 || numParsed < 1)
                    {
                        textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
                        return;
                    }
                    RenumberStart = numParsed;
                    textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
                }
                else
                {
                    textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the selection length to the full text length, counted from the current selection
        /// start.
        /// </summary>
        private void textBoxItemRenumber_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                textBoxItemRenumber.SelectionLength = textBoxItemRenumber.Text.Length;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Steps RenumberStart up by one, capped at 999999, and always rewrites the field so it
        /// shows the stored value.
        /// </summary>
        private void buttonItemRenumberUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (RenumberStart + 1 <= 999999)
                {
                    RenumberStart++;
                }
                textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Steps RenumberStart down by one, never below 1, and always rewrites the field.
        /// </summary>
        private void buttonItemRenumberDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (RenumberStart - 1 >= 1)
                {
                    RenumberStart--;
                }
                textBoxItemRenumber.Text = string.Format("{0:0}", RenumberStart);
            }
            catch
            {
            }
        }
       }
}
