/*
 * Rebuilds the timing grid of the borehole info form, with one row per detonator slot: the hole or
 * first deck, each further deck, then each extra detonator. Each row holds a combo box of
 * detonator names, filtered by deck mode and by the detonator types already used on the terrain's
 * holes. When no hole is selected, one is built from the form's numeric inputs and takes its
 * in-hole detonator and decks from the form's boreholes list. After the rows are filled, rows are
 * hidden according to the selected hole's validity flags, detonating times are searched again and
 * the timing panel is repainted.
 */
#pragma warning disable CA1416

using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    public partial class BoreholeInfo : Form
    {
        /// <summary>
        /// Fills dataGridViewTiming from BoreholeSelected and may assign BoreholeSelected first, so
        /// later code on this form sees the built hole.
        /// </summary>
        private void prepareDatagridViewTiming()
        {

            // Any exception is caught and discarded, so a failure part way leaves whatever rows
            // were already added and skips the time search and repaint.
            try
            {
                // Clears earlier rows so each call rebuilds the grid instead of appending to it.
                dataGridViewTiming.Rows.Clear();

                // Starting list of non-electronic types; the terrain check below replaces it on
                // every path.
                List<Detonator> dets = Main.AllDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector || x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();


                if (BoreholeSelected == null)
                {


                    // Builds a production hole at the origin: burden, spacing, stemming and
                    // subdrilling are divided by meter2feet, while angle, azimuth and diameter are
                    // passed as entered.
                    BoreholeSelected = new Borehole(new Microsoft.Xna.Framework.Vector3(0, 0, 0),
                        typeOfBorehole.Production, new DefaultBoreholeConfig()
                        {
                            Angle = (float)numericInclination.Value,
                            Azimuth = (float)numericazimuth.Value,
                            Burden = (float)numericCrestBurden.Value / (float)meter2feet,
                            Spacing = (float)numericCrestSpacing.Value / (float)meter2feet,
                            Diameter = (float)numericDiameter.Value,
                            Stemming = (float)numericStemming.Value / (float)meter2feet,
                            Subdrilling = (float)numericSubdrilling.Value / (float)meter2feet
                        });

                    // Length is set after construction and uses the same division by meter2feet.
                    BoreholeSelected.updateLength((float)numericLength.Value / (float)meter2feet);

                    // Charge rule 0 is set before prepareCharge so the charge is prepared with
                    // that rule.
                    BoreholeSelected.ChargeRuleCode = 0;
                    prepareCharge();


                    if (boreholes.Any(x => x.InholeDetonator != null))
                    {
                        // select detonator

                        List<Borehole> holesWithInhole = boreholes.Where(x => x.InholeDetonator != null).ToList();

                        // A detonator is adopted only when every hole that has one uses the same
                        // name; holes named "A" and "B" give a distinct count of 2, so the built
                        // hole gets none.
                        if (holesWithInhole.Select(x => x.InholeDetonator.Name).Distinct().Count() == 1)
                        {
                            // Takes the catalogue instance from Main.AllDetonators with that name
                            // rather than the hole's own object; First throws if the catalogue has
                            // no such name, which ends in the catch.
                            BoreholeSelected.InholeDetonator = Main.AllDetonators.First(x => x.Name == holesWithInhole.First().InholeDetonator.Name);
                        }
                        else
                        {
                            BoreholeSelected.InholeDetonator = null;
                        }

                    }

                    // Copies decks from the hole with the most auxiliary decks: each comparison
                    // uses the count already copied, so counts 2, 3, 3 copy from index 1, and
                    // later ties do not replace it.
                    if (boreholes.Any(x => x.DecksAux.Count > 0))
                    {
                        for (int i = 0; i < boreholes.Count; i++)
                        {
                            // Writes to the property BoreholeSelected, which holds the hole built
                            // above.
                            if (boreholes[i].DecksAux.Count > BoreholeSelected.DecksAux.Count)
                            {
                                // Copies are made with getCopy, so editing these decks does not
                                // reach the source hole's lists.
                                BoreholeSelected.Deck = boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                                BoreholeSelected.DecksAux = boreholes[i].DecksAux.Select(x => x.getCopy()).ToList();
                            }
                        }
                    }
                }

                if (BoreholeSelected.InholeDetonator != null)
                {
                    if (BoreholeSelected.InholeDetonator.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                        dets = Main.AllDetonators.Where(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic).ToList();
                }

                // With no in-hole detonator on any terrain hole, all four types are offered,
                // electronic included.
                if (!Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                {
                    dets = Main.AllDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector || x.TypeDetonator == Detonator.typeOfDetonator.Cord || x.TypeDetonator == Detonator.typeOfDetonator.Electronic).ToList();
                }
                else
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        // Once any terrain hole uses an electronic in-hole detonator, only
                        // electronic detonators are offered; otherwise the three non-electronic
                        // types are.
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            dets = Main.AllDetonators.Where(x => x.TypeDetonator == WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic).ToList();
                        }
                        else dets = Main.AllDetonators.Where(x => x.TypeDetonator == Detonator.typeOfDetonator.InHoleDelay || x.TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector || x.TypeDetonator == Detonator.typeOfDetonator.Cord).ToList();

                    }
                }

                dataGridViewTiming.Rows.Add();

                // The first row is labelled "Deck 1" when auxiliary decks exist and "Hole"
                // otherwise.
                if (BoreholeSelected.DecksAux.Count > 0)
                {
                    dataGridViewTiming[0, dataGridViewTiming.Rows.Count - 1].Value = "Deck 1";
                }
                else
                {
                    dataGridViewTiming[0, dataGridViewTiming.Rows.Count - 1].Value = "Hole";
                }

                DataGridViewComboBoxCell combo_box = new DataGridViewComboBoxCell();

                // The empty item lets this cell show no detonator, and it matches the "" value set
                // below when the hole has none.
                combo_box.Items.Add("");

                // Puts the current in-hole detonator into dets even when its type was filtered
                // out, so it is listed in this row and in the later rows.
                if (BoreholeSelected.InholeDetonator != null && !dets.Any(x => x.Name == BoreholeSelected.InholeDetonator.Name))
                {
                    dets.Add(BoreholeSelected.InholeDetonator);
                }

                for (int j = 0; j < dets.Count; ++j)
                {
                    // With no decks, or with either deck list empty, every name is listed;
                    // otherwise the first deck's Mode filters the names.
                    if ((BoreholeSelected.DecksAux.Count == 0) || (BoreholeSelected.Deck.Count == 0))
                    {
                        combo_box.Items.Add(dets[j].Name);
                    }
                    else if ((BoreholeSelected.DecksAux.Count > 0) || (BoreholeSelected.Deck.Count > 0))
                    {
                        // Mode 0 lists surface connectors, modes 1 and 2 list in-hole delays, mode
                        // 3 lists all, and any other mode lists nothing.
                        switch (BoreholeSelected.Deck.First().Mode)
                        {
                            case 0:
                                if (dets[j].TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector)
                                {
                                    combo_box.Items.Add(dets[j].Name);
                                }
                                break;
                            case 1:
                            case 2:
                                if (dets[j].TypeDetonator == Detonator.typeOfDetonator.InHoleDelay)
                                {
                                    combo_box.Items.Add(dets[j].Name);
                                }
                                break;
                            case 3:
                                combo_box.Items.Add(dets[j].Name);
                                break;
                        }

                    }
                }

                // Adds the in-hole detonator's name when the mode filter left it out, so the value
                // being set is one of the cell's items.
                if (BoreholeSelected.InholeDetonator != null)
                {
                    bool existInItems = false;

                    for (int c = 0; c < combo_box.Items.Count; c++)
                    {
                        if (combo_box.Items[c] != null && (combo_box.Items[c].ToString() == BoreholeSelected.InholeDetonator.Name))
                        {
                            existInItems = true; break;
                        }
                    }
                    if (!existInItems)
                    {
                        combo_box.Items.Add(BoreholeSelected.InholeDetonator.Name);
                    }

                    combo_box.Value = BoreholeSelected.InholeDetonator.Name;
                }
                else
                {
                    combo_box.Value = "";
                }

                // Replaces the whole cell in column 1 of the newest row with the prepared combo
                // box.
                dataGridViewTiming[1, dataGridViewTiming.Rows.Count - 1] = combo_box;


                // Each further deck row uses Deck[i] and is labelled "Deck " plus i + 2; rows stop
                // at Deck.Count, so 3 auxiliary decks with 2 decks give rows "Deck 2" and "Deck
                // 3".
                for (int i = 0; i < BoreholeSelected.DecksAux.Count; ++i)
                {
                    if (BoreholeSelected.Deck.Count > i)
                    {
                        dataGridViewTiming.Rows.Add();

                        dataGridViewTiming[0, dataGridViewTiming.Rows.Count - 1].Value = "Deck " + (i + 2);

                        DataGridViewComboBoxCell combo_boxx = new DataGridViewComboBoxCell();
                        // The deck's detonator joins the shared dets list, so it is also offered
                        // in the later deck and extra rows.
                        if (!dets.Any(x => x.Name == BoreholeSelected.Deck[i].Detonator.Name))
                        {
                            dets.Add(BoreholeSelected.Deck[i].Detonator);
                        }

                        for (int j = 0; j < dets.Count; ++j)
                        {
                            // Same mode filter as the first row, but with no empty item, since a
                            // deck row always has a detonator value.
                            switch (BoreholeSelected.Deck[i].Mode)
                            {
                                case 0:
                                    if (dets[j].TypeDetonator == Detonator.typeOfDetonator.SurfaceConnector)
                                    {
                                        combo_boxx.Items.Add(dets[j].Name);
                                    }
                                    break;
                                case 1:
                                case 2:
                                    if (dets[j].TypeDetonator == Detonator.typeOfDetonator.InHoleDelay)
                                    {
                                        combo_boxx.Items.Add(dets[j].Name);
                                    }
                                    break;
                                case 3:
                                    combo_boxx.Items.Add(dets[j].Name);
                                    break;
                            }
                        }

                        // As in the first row, the chosen name is added if the filter dropped it,
                        // so the value set below is among the items.
                        bool existInItems = false;

                        for (int c = 0; c < combo_boxx.Items.Count; c++)
                        {
                            if (combo_boxx.Items[c] != null && (combo_boxx.Items[c].ToString() == BoreholeSelected.Deck[i].Detonator.Name))
                            {
                                existInItems = true; break;
                            }
                        }
                        if (!existInItems)
                        {
                            combo_boxx.Items.Add(BoreholeSelected.Deck[i].Detonator.Name);
                        }

                        combo_boxx.Value = BoreholeSelected.Deck[i].Detonator.Name;

                        dataGridViewTiming[1, dataGridViewTiming.Rows.Count - 1] = combo_boxx;

                    }
                }


                List<ExtraDetonator> extras = new List<ExtraDetonator>();

                // With one hole on the form, its own extra detonators are listed; otherwise the
                // form's extraDetonators list is used.
                if (boreholes.Count == 1)
                {
                    extras.AddRange(BoreholeSelected.ExtraDetonators);
                }
                else
                {
                    extras.AddRange(extraDetonators);
                }

                for (int i = 0; i < extras.Count; ++i)
                {
                    dataGridViewTiming.Rows.Add();
                    // Extra rows are numbered from 1 in list order, after every deck row.
                    dataGridViewTiming[0, dataGridViewTiming.Rows.Count - 1].Value = "Extra " + (i + 1);
                    DataGridViewComboBoxCell combo_box_extras = new DataGridViewComboBoxCell();

                    if (!dets.Any(x => x.Name == extras[i].detonator.Name))
                    {
                        dets.Add(extras[i].detonator);
                    }

                    // Extra rows list every detonator in dets without any mode filter.
                    for (int j = 0; j < dets.Count; ++j)
                    {
                        combo_box_extras.Items.Add(dets[j].Name);
                    }

                    // This check can only fail when dets has no detonator with that name, which
                    // the step above already prevents by adding it.
                    bool existInItems = false;
                    for (int c = 0; c < combo_box_extras.Items.Count; c++)
                    {
                        if (combo_box_extras.Items[c]!=null && (combo_box_extras.Items[c].ToString() == extras[i].detonator.Name))
                        {
                            existInItems = true;break;
                        }
                    }
                    if (!existInItems)
                    {
                        combo_box_extras.Items.Add(extras[i].detonator.Name);
                    }

                    combo_box_extras.Value = extras[i].detonator.Name;


                    dataGridViewTiming[1, dataGridViewTiming.Rows.Count - 1] = combo_box_extras;
                }

                // The label column is made read-only so only the detonator column can be edited.
                dataGridViewTiming.Columns[0].ReadOnly = true;

                // The i-th validity flag shows or hides the i-th grid row, counting from the first
                // row, so the flags follow the row order built above.
                for (int i = 0; i < BoreholeSelected.IsValidDetonatorAndCharge.Count; i++)
                {
                    dataGridViewTiming.Rows[i].Visible = BoreholeSelected.IsValidDetonatorAndCharge[i];
                }
                // Times are searched again only after the grid has been rebuilt.
                Main.FindDetonatingTimes.TryFindTimes();

                // Repaints the timing panel so it shows the refreshed data.
                panelTiming.Refresh();
            }
            catch(Exception)
            {

            }
        }
    }
}
