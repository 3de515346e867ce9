/*
 * Handles the deck-timing controls on the main form. Text boxes, step buttons and direction
 * toggles keep two intervals, shown with a " ms" suffix, inside fixed ranges. getDeckOptions
 * bundles those intervals, the deck detonator and connector lists, and the checked buttons into a
 * deckStructMainForm. updateDeckTime uses that bundle to rebuild each chosen borehole's deck list
 * as electronic decks spaced by the signed interval, moving the hole time when decks run from the
 * bottom. Deck detonator and connector choices can be saved to and reloaded from the database
 * under the "deckConfig" name.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice
{
    public partial class Main : DevComponents.DotNetBar.RibbonForm
    {
        /// <summary>
        /// Builds the deck options from the form's current state. If any borehole has an electronic
        /// in-hole detonator, mode is forced to Electronic. Otherwise mode comes from the checked
        /// buttons: Delay gives Pyrotechnical, Inhole gives InHolePyrotechnical, and 2 is used when
        /// neither is checked. Both branches compute order and both intervals the same way.
        /// </summary>
        public deckStructMainForm getDeckOptions()
        {
            //HOLE ELECTRONIC OPTIONS
            if (Terrain.BoreholesList.Any(x => x.InholeDetonator != null))
            {
                // Boreholes without an in-hole detonator are filtered out first, so reading
                // TypeDetonator never touches a missing detonator.
                if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null).ToList().Any(x => x.InholeDetonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic))
                {
                    // The interval's sign carries the deck direction. With an interval of 25,
                    // "from collar" checked gives +25, otherwise -25. updateDeckTime relies on
                    // this sign to choose its bottom-up pass.
                    return new deckStructMainForm()
                    {
                        connectors = DecksConnectors,
                        detonators = decksDetonators,
                        mode = (int)MyButton.buttonStatusBlock.Electronic,
                        order = buttonItemDeckBottom.Checked ? (int)MyButton.orderDeck.up : (int)MyButton.orderDeck.down,
                        deckElectronicTime = DeckElectronicInterval * (buttonItemDeckFromCollarElectronic.Checked == true ? 1 : -1),
                        deckElectronicInnerTime = deckElectronicInnerInterval,
                    };
                }
            }

            //NORMAL DECKS OPTIONS
            return new deckStructMainForm()
            {
                connectors = DecksConnectors,
                detonators = decksDetonators,
                mode = buttonItemDeckDelay.Checked == true ? (int)MyButton.buttonStatusBlock.Pyrotechnical
                : buttonItemDeckInhole.Checked == true ? (int)MyButton.buttonStatusBlock.InHolePyrotechnical
                : 2,
                order = buttonItemDeckBottom.Checked ? (int)MyButton.orderDeck.up : (int)MyButton.orderDeck.down,
                deckElectronicTime = DeckElectronicInterval * (buttonItemDeckFromCollarElectronic.Checked == true ? 1 : -1),
                deckElectronicInnerTime = deckElectronicInnerInterval,
            };
        }

        /// <summary>
        /// Commits the typed outer deck interval. The value is only checked and stored when Enter
        /// is pressed, but the PolyLinesTool refresh at the end runs on every key press.
        /// </summary>
        private void textBoxItemDeckElectronic_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Key value 13 is the Enter key.
                if (e.KeyValue == 13)
                {

                    // TryParse only decides whether the text is numeric. The stored value comes
                    // from DotComaSelection on the same stripped text.
                    if (double.TryParse(textBoxItemDeckElectronic.Text.Replace(" ms", ""), out double v))
                    {
                        v = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemDeckElectronic.Text.Replace(" ms", ""));

                        // Values outside 0 to 10000 are rejected, and the box is restored to the
                        // last accepted interval.
                        if (v > 10000 || v < 0)
                        {
                            textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";
                            return;
                        }
                        // The cast truncates, so an entry of 12.7 is stored as 12 and shown as "12
                        // ms".
                        DeckElectronicInterval = (int)v;
                        textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";
                    }
                    else
                        textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";
                }

                // While the terrain is in the PolyLinesTool state, times for all boreholes are
                // recomputed from the new interval. This refresh is repeated after most interval
                // and direction changes below.
                if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                    Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);
            }
            catch
            {

            }
        }

        //FUNÇÃO QUE EDITA OS TEMPOS DO DECK ELETRONICO
        public void updateDeckTime()
        {

            try
            {
                // Looks up the price of the selected detonator name among the database's
                // electronic detonators. A null result means no electronic detonator has that
                // name.
                double? priceElectronicComponents = Class.Database.DatabaseExtraction.getDetonators().Where(x => x.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic).FirstOrDefault(x => x.Name == getSelectedElectronicDetonator())?.Price;

                // Without a matching electronic detonator, the method returns before any borehole
                // is touched.
                if (priceElectronicComponents == null)
                    return;

                List<Class.Elements_Class.Borehole.Borehole> BHSelected = new List<Class.Elements_Class.Borehole.Borehole>();
                // Only boreholes that have auxiliary deck entries and a non-negative detonating
                // time are candidates.
                BHSelected = Terrain.BoreholesList.Where(x => x.DecksAux.Count > 0 && x.DetonatingTime >= 0).ToList();

                // In SelectConnections mode with more than two arrows, the arrow sphere positions
                // form a polygon, and only candidates whose position lies inside it are kept.
                // Otherwise explicitly selected boreholes take priority, and if none are selected,
                // every candidate is processed.
                if (Configuration.getStatus() == Class.General_Class.Configuration.StatusTerrain.SelectConnections && Terrain.ArrowList.Count > 2)
                    BHSelected = BHSelected.Where(x => Class.MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(Terrain.ArrowList.Select(p => p.sphere.Position).ToList(), x.Position)).ToList();
                else if (BHSelected.Any(x => x.Selected == true))
                    BHSelected = BHSelected.Where(x => x.Selected == true).ToList();

                if (BHSelected.Count == 0)
                    return;

                // The options are read once, so every borehole in this pass uses the same signed
                // interval.
                deckStructMainForm deckTimeOptions = getDeckOptions();

                foreach (Class.Elements_Class.Borehole.Borehole b in BHSelected)
                {

                    if (!buttonItemDeckFromCollarElectronic.Checked && b.Deck.Count > 0)
                    {
                        // From the bottom, the hole time first drops back to the earliest existing
                        // deck time. A hole with no decks keeps its current time.
                        b.InholeDetonator.TimeInhole = b.Deck.Min(x => x.detonatingTime);
                        b.DetonatingTime = b.InholeDetonator.TimeInhole;
                    }



                    // associateDecks runs while the previous Deck list is still attached, before
                    // that list is replaced with a fresh one.
                    Class.Elements_Class.Borehole.deck.associateDecks(b, this);
                    b.Deck = new List<Class.Elements_Class.Borehole.deck>();

                    // One electronic deck is created per DecksAux entry, at hole time plus the
                    // signed interval times (i+1), with negative results clamped to 0. For hole
                    // time 100, interval +25 and three entries, the times are 125, 150 and 175.
                    // With -25 they start as 75, 50 and 25 before the pass below rewrites them.
                    for (int i = 0; i < b.DecksAux.Count; i++)
                    {
                        b.Deck.Add(new Class.Elements_Class.Borehole.deck()
                        {
                            Connector = new Class.Elements_Class.DetonatorAndConnections.Detonator()
                            {
                                Name = getSelectedElectronicDetonator(),
                                TypeDetonator = Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = b.DetonatingTime + (deckTimeOptions.deckElectronicTime * (i + 1)) >= 0 ? b.DetonatingTime + (deckTimeOptions.deckElectronicTime * (i + 1)) : 0,
                                Price = priceElectronicComponents.GetValueOrDefault()
                            },

                            Detonator = new Class.Elements_Class.DetonatorAndConnections.Detonator()
                            {

                                Name = getSelectedElectronicDetonator(),
                                TypeDetonator = Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = b.DetonatingTime + (deckTimeOptions.deckElectronicTime * (i + 1)) >= 0 ? b.DetonatingTime + (deckTimeOptions.deckElectronicTime * (i + 1)) : 0,
                                Price = priceElectronicComponents.GetValueOrDefault()
                            },

                            Mode = (int)MyButton.buttonStatusBlock.Electronic,
                            Ordem = (int)MyButton.orderDeck.up,
                            detonatingTime = b.DetonatingTime + (deckTimeOptions.deckElectronicTime * (i + 1)) >= 0 ? b.DetonatingTime + (deckTimeOptions.deckElectronicTime * (i + 1)) : 0
                        });

                    }

                    // n accumulates the offset applied during the bottom-up pass.
                    double n = 0;

                    // This pass runs only for a negative interval. An interval of 0 leaves every
                    // deck at the hole time.
                    if (deckTimeOptions.deckElectronicTime < 0)
                    {

                        // Walks the decks from last to first, so the last deck receives the hole
                        // time and each earlier deck fires one interval later. Only
                        // Detonator.TimeInhole is rewritten here; Connector.TimeInhole keeps the
                        // value from the first loop.
                        for (int i = b.Deck.Count - 1; i >= 0; i--)
                        {

                            if (b.DecksAux.Count > i)
                            {

                                b.Deck[i].detonatingTime = Math.Round(b.DetonatingTime + n);
                                b.Deck[i].Detonator.TimeInhole = b.Deck[i].detonatingTime;
                                // The inner assignment yields the absolute interval, which is
                                // added to the value n held before it, so n grows by one interval
                                // per deck. With hole time 100, interval -25 and three decks, the
                                // decks get 150, 125 and 100, and n ends at 75.
                                n += n = Math.Abs(deckTimeOptions.deckElectronicTime);
                            }


                        }

                        // The hole is then moved past all its decks. In that example its time and
                        // its in-hole detonator time both become 175.
                        b.DetonatingTime = Math.Round(b.DetonatingTime + n);
                        b.InholeDetonator.TimeInhole = Math.Round(b.DetonatingTime);
                    }



                    // Runs once per processed borehole, after its decks have been rebuilt.
                    updateExtraDetonatorsTime();


                }

            }
            catch (Exception)
            {

            }



        }

        /// <summary>
        /// Same validation as the Enter path of the KeyDown handler, applied whenever the box loses
        /// focus. The PolyLinesTool refresh runs even when the entry is rejected as non-numeric,
        /// but not when it is out of range, because of the early return.
        /// </summary>
        private void textBoxItemDeckElectronic_LostFocus(object sender, EventArgs e)
        {
            try
            {
                if (double.TryParse(textBoxItemDeckElectronic.Text.Replace(" ms", ""), out double v))
                {
                    v = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemDeckElectronic.Text.Replace(" ms", ""));

                    if (v > 10000 || v < 0)
                    {
                        textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";
                        return;
                    }
                    DeckElectronicInterval = (int)v;
                    textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";
                }
                else
                    textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";

                if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                    Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Sets the outer interval directly, with no 0 to 10000 check. The field and text are only
        /// updated when the text box exists.
        /// </summary>
        public void updateDeckInterval(int interval)
        {

            try
            {
                if (textBoxItemDeckElectronic != null)
                {
                    DeckElectronicInterval = interval;
                    textBoxItemDeckElectronic.Text = DeckElectronicInterval.ToString() + " ms";
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Strips the " ms" suffix on click so the bare number is edited, then sets the selection
        /// length to the text length.
        /// </summary>
        private void textBoxItemDeckElectronic_MouseDown(object sender, MouseEventArgs e)
        {

            try
            {
                textBoxItemDeckElectronic.Text = textBoxItemDeckElectronic.Text.ToString().Replace(" ms", "");
                textBoxItemDeckElectronic.SelectionLength = textBoxItemDeckElectronic.Text.Length;
            }
            catch
            {

            }

        }

        /// <summary>
        /// Steps the outer interval down by one, never below 0.
        /// </summary>
        private void buttonItemDeckElectronicDown_Click(object sender, EventArgs e)
        {

            try
            {
                if ((DeckElectronicInterval - 1) >= 0)
                {

                    // The prefix decrement updates the field before it is formatted, so the box
                    // shows the new value.
                    textBoxItemDeckElectronic.Text = (--DeckElectronicInterval).ToString() + " ms";

                    if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                        Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

                }

            }
            catch
            {

            }

        }

        /// <summary>
        /// Steps the outer interval up by one, never above 10000, the same ceiling the text entry
        /// enforces.
        /// </summary>
        private void buttonItemDeckElectronicUp_Click(object sender, EventArgs e)
        {

            try
            {
                if ((DeckElectronicInterval + 1) <= 10000)
                {
                    textBoxItemDeckElectronic.Text = (++DeckElectronicInterval).ToString() + " ms";

                    if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                        Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

                }


            }
            catch
            {

            }

        }

        /// <summary>
        /// The clicked ButtonItem itself is passed on, so enableDesableButtons can tell which
        /// connect button fired.
        /// </summary>
        private void buttonItemConnectDecks_Click(object sender, EventArgs e)
        {
            var btn = (ButtonItem)sender;

            enableDesableButtons(btn);
        }

        /// <summary>
        /// Persists the current deck detonator and connector lists. If both lists are empty,
        /// nothing is written and a toast explains why.
        /// </summary>
        private void buttonItemSaveDeckConfig_Click(object sender, EventArgs e)
        {
            try
            {

                if (decksDetonators.Count == 0 && DecksConnectors.Count == 0)
                {
                    ToastNotification.Show(this, "You don't have a configuration selected...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                Class.Database.DatabaseUpdate.updateDeckConfiguration(decksDetonators, DecksConnectors);

                ToastNotification.Show(this, "Configuration saved...", null, 3000, eToastGlowColor.Blue);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Restores the deck detonator and connector lists from the saved "deckConfig" rows in the
        /// database.
        /// </summary>
        private void buttonItemLoadDeckConfig_Click(object sender, EventArgs e)
        {

            try
            {


                List<Class.Database.DatabaseDefaultConfiguration> config = Class.Database.DatabaseExtraction.getAllConfigurations();

                // If no row carries the "deckConfig" name, the current lists stay unchanged.
                if (!config.Any(x => x.configName == "deckConfig"))
                {
                    ToastNotification.Show(this, "You don't have a configuration saved...", null, 3000, eToastGlowColor.Blue);
                    return;
                }

                config = config.Where(x => x.configName == "deckConfig").ToList();

                // Every saved name must match a detonator in AllDetonators. If even one is
                // missing, the whole saved configuration is deleted and nothing is loaded, so a
                // later save starts fresh.
                if (config.Any(x => !AllDetonators.Any(p => p.Name == x.stringValue)))
                {
                    ToastNotification.Show(this, "You have a invalid detonator inside your configuration, create a new...", null, 3000, eToastGlowColor.Blue);
                    Class.Database.DatabaseUpdate.deleteDeckConfiguration();
                    return;
                }

                // Both lists are replaced only after validation passes, so a rejected
                // configuration never leaves them half-filled.
                DecksDetonators = new List<Class.Elements_Class.DetonatorAndConnections.Detonator>();
                DecksConnectors = new List<Class.Elements_Class.DetonatorAndConnections.Detonator>();

                for (int i = 0; i < config.Count; i++)
                {

                    // intValue 0 marks a deck detonator and any other value marks a connector.
                    // When AllDetonators holds several entries with the same name, First takes the
                    // earliest one.
                    if (config[i].intValue == 0)
                        DecksDetonators.Add(AllDetonators.First(x => x.Name == config[i].stringValue));
                    else
                        DecksConnectors.Add(AllDetonators.First(x => x.Name == config[i].stringValue));

                }

                // Both combo refresh calls run after both lists are fully rebuilt.
                mountComboboxDecksDetonatorsAndSurface(0);
                mountComboboxDecksDetonatorsAndSurface(1);
            }
            catch
            {

            }


        }

        /// <summary>
        /// The two direction buttons are kept mutually exclusive. Only the collar button's Checked
        /// state is read by getDeckOptions, where it decides the sign of the interval.
        /// </summary>
        private void buttonItemDeckFromBottomElectronic_Click(object sender, EventArgs e)
        {
            try
            {
                buttonItemDeckFromBottomElectronic.Checked = true;
                buttonItemDeckFromCollarElectronic.Checked = false;
                buttonItemSortDeckElectronic.Image = Properties.Resources.downToUp;

                if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                    Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

            }
            catch
            {

            }
        }

        /// <summary>
        /// Mirror of the bottom handler. It checks the collar button, which makes the deck interval
        /// positive in getDeckOptions.
        /// </summary>
        private void buttonItemDeckFromCollarElectronic_Click(object sender, EventArgs e)
        {

            try
            {
                buttonItemDeckFromBottomElectronic.Checked = false;
                buttonItemDeckFromCollarElectronic.Checked = true;
                buttonItemSortDeckElectronic.Image = Properties.Resources.upToDown;

                if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                    Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

            }
            catch
            {

            }

        }

        /// <summary>
        /// Commits the typed inner deck interval. Unlike the outer interval, it may be negative and
        /// is limited to -20000 to 20000. As in the outer handler, only Enter validates the entry,
        /// but every key press triggers the PolyLinesTool refresh.
        /// </summary>
        private void textBoxItemInnerDeckElectronic_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                if (e.KeyValue == 13)
                {

                    if (double.TryParse(textBoxItemInnerDeckElectronic.Text.Replace(" ms", ""), out double v))
                    {
                        v = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemInnerDeckElectronic.Text.Replace(" ms", ""));

                        if (v > 20000 || v < -20000)
                        {
                            textBoxItemInnerDeckElectronic.Text = DeckElectronicInnerInterval.ToString() + " ms";
                            return;
                        }
                        // The cast truncates toward zero, so -12.7 is stored as -12.
                        DeckElectronicInnerInterval = (int)v;
                        textBoxItemInnerDeckElectronic.Text = DeckElectronicInnerInterval.ToString() + " ms";
                    }
                    else
                        textBoxItemInnerDeckElectronic.Text = DeckElectronicInnerInterval.ToString() + " ms";
                }

                if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                    Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Focus-loss version of the inner interval entry, with the same -20000 to 20000 range.
        /// </summary>
        private void textBoxItemInnerDeckElectronic_LostFocus(object sender, EventArgs e)
        {

            try
            {
                if (double.TryParse(textBoxItemInnerDeckElectronic.Text.Replace(" ms", ""), out double v))
                {
                    v = Class.MathematicalAndLogicalClass.NumberComaDotChoose.DotComaSelection(textBoxItemInnerDeckElectronic.Text.Replace(" ms", ""));

                    if (v > 20000 || v < -20000)
                    {
                        textBoxItemInnerDeckElectronic.Text = DeckElectronicInnerInterval.ToString() + " ms";
                        return;
                    }
                    DeckElectronicInnerInterval = (int)v;
                    textBoxItemInnerDeckElectronic.Text = DeckElectronicInnerInterval.ToString() + " ms";
                }
                else
                    textBoxItemInnerDeckElectronic.Text = DeckElectronicInnerInterval.ToString() + " ms";

                if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                    Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);
            }
            catch
            {

            }

        }

        /// <summary>
        /// Strips the unit so the bare number is edited. Unlike the outer interval's handler, this
        /// one has no try/catch.
        /// </summary>
        private void textBoxItemInnerDeckElectronic_MouseDown(object sender, MouseEventArgs e)
        {
            textBoxItemInnerDeckElectronic.Text = textBoxItemInnerDeckElectronic.Text.ToString().Replace(" ms", "");
            textBoxItemInnerDeckElectronic.SelectionLength = textBoxItemInnerDeckElectronic.Text.Length;

        }

        /// <summary>
        /// Steps the inner interval up by one, never above 20000.
        /// </summary>
        private void buttonItemInnerDeckElectronicUp_Click(object sender, EventArgs e)
        {
            try
            {
                if ((DeckElectronicInnerInterval + 1) <= 20000)
                {
                    textBoxItemInnerDeckElectronic.Text = (++DeckElectronicInnerInterval).ToString() + " ms";

                    if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                        Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

                }


            }
            catch
            {

            }
        }

        /// <summary>
        /// Steps the inner interval down by one, never below -20000, so negative inner offsets can
        /// be reached with the buttons as well.
        /// </summary>
        private void buttonItemInnerDeckElectronicDown_Click(object sender, EventArgs e)
        {

            try
            {

                if ((DeckElectronicInnerInterval - 1) >= -20000)
                {

                    textBoxItemInnerDeckElectronic.Text = (--DeckElectronicInnerInterval).ToString() + " ms";

                    if (getConfiguration().getStatus() == Class.General_Class.Configuration.StatusTerrain.PolyLinesTool)
                        Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic.updateTimes(Terrain.BoreholesList, this);

                }

            }
            catch
            {

            }


        }
    }
}
