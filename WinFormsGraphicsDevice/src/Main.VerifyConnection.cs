/*
 * Checks the borehole and detonator layout from a ribbon button. A first click checks the
 * terrain's boreholes and connections and shows one desktop alert for each problem, or a green
 * alert when a check passes. A second click while any alert is still open only closes those
 * alerts. Every borehole is deselected first, and then only the offending boreholes get Selected
 * set. Ghost boreholes are left out of the connection checks, and boreholes are matched to
 * connections by Number. When any non-ghost borehole has an electronic in-hole detonator, a
 * path-based check against editPath runs and the handler returns early; otherwise it checks
 * EditPath labels, Terrain.ListConnections coverage, in-hole detonator lengths and connector
 * lengths in turn.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using Microsoft.Xna.Framework;
using System.Linq;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        /// <summary>
        /// Every exit has to re-enable the button itself: the two early returns do it before
        /// returning, and the normal and exception paths both reach the last line, since there is
        /// no finally block.
        /// </summary>
        private void buttonItemVerifyConnection_Click(object sender, EventArgs e)
        {
            buttonItemVerifyConnection.Enabled = false;
            try
            {
                bool closedAnyAlert = false;
                // Walks Application.OpenForms backwards because closing a form removes it from
                // that collection, and a forward walk would skip the form after each closed one.
                // The exact type comparison means subclasses of DesktopAlertWindow are not closed.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    if (Application.OpenForms[i].GetType() == typeof(DesktopAlertWindow))
                    {
                        ((DesktopAlertWindow)Application.OpenForms[i]).Close();
                        closedAnyAlert = true;
                    }
                }

                // Works as a toggle: if alerts were open, the click only dismisses them, and the
                // user must click again to rerun the checks.
                if (closedAnyAlert)
                {
                    buttonItemVerifyConnection.Enabled = true;
                    return;
                }

                List<Borehole> BL = Terrain.BoreholesList;

                // Clears the selection on every borehole, ghosts included, so that after the
                // checks only the boreholes named by alerts are selected.
                foreach (var p in BL)
                {
                    p.Selected = false;
                }

                // This charge check runs over all boreholes, ghosts included. A borehole is
                // flagged when its DetonatingTime is zero or more and its
                // IsValidDetonatorAndCharge has any false entry.
                if (BL.Any(x => x.DetonatingTime >= 0 && x.IsValidDetonatorAndCharge.Any(p => !p)))
                {
                    List<Borehole> BL2 = BL.Where(x => x.DetonatingTime >= 0 && x.IsValidDetonatorAndCharge.Any(p => !p)).ToList();
                    string BLString = "";
                    // Lists at most seven numbers. After appending the entry at index 6 or later,
                    // if more entries remain, it adds " ..." and stops. With 10 flagged holes, the
                    // text ends with the seventh number, its comma and " ..."; with exactly 7, no
                    // ellipsis is added. Selection happens before the break, so only the listed
                    // holes are selected.
                    for (int l = 0; l < BL2.Count; l++)
                    {
                        BL2[l].Selected = true;

                        if (l != BL2.Count - 1) BLString += BL2[l].Number.ToString() + ", ";
                        else BLString += BL2[l].Number.ToString();

                        if (l > 5 && l < BL2.Count - 1) { BLString += " ..."; break; }
                    }
                    eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                    eAlertPosition Anchor = eAlertPosition.TopLeft;

                    // Passes resultOfSearchForMistakes and 3, where every connection alert below
                    // passes resultOfSearchForMistakesConnections and 100. This alert does not
                    // stop the run; the connection checks still follow.
                    DesktopAlert.Show("Verify the stemming/deck size of boreholes " + BLString + "!", "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 3, resultOfSearchForMistakes);
                }

                // From here on BL holds only non-ghost boreholes, while the queries below apply
                // the same Ghost filter to Terrain.BoreholesList directly.
                BL = BL.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                // Electronic route: taken when at least one non-ghost borehole has an electronic
                // in-hole detonator. It ends the handler, so none of the later path,
                // connection-coverage or length checks run.
                if (Terrain.BoreholesList.Any(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost))
                {
                    if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                    {
                        // When electronic and other detonator types are mixed among non-ghost
                        // boreholes, only this alert is shown at this step, and holes with no
                        // detonator are not listed.
                        if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost).Any(x => x.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                        {
                            eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show(Translation.getTranslation("You don't have connections!"), "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                        }
                        else if (Terrain.BoreholesList.Any(x => x.InholeDetonator == null && x.Type != Borehole.typeOfBorehole.Ghost))
                        {
                            string helpMessage = "";
                            // Lists up to ten numbers: at index 9 it appends "..." and stops. Both
                            // the text and the selection therefore cover only the first ten holes.
                            List<Borehole> BL3 = Terrain.BoreholesList.Where(x => x.InholeDetonator == null && x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                            for (int l = 0; l < BL3.Count; l++)
                            {
                                BL3[l].Selected = true;

                                if (l == BL3.Count - 1) helpMessage += BL3[l].Number.ToString();
                                else
                                    helpMessage += BL3[l].Number.ToString() + ", ";

                                if (l == 9) { helpMessage += "..."; break; }
                            }

                            eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show("Verify the detonators of the borehole(s) " + helpMessage + "!", "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                        }
                        else
                        {
                            eDesktopAlertColor Color = eDesktopAlertColor.Green;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            // Success alerts pass 10 for the same argument where the warning
                            // alerts pass 10 * 1000.
                            DesktopAlert.Show("The connections are apparently fine.", "\uF00C", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10, 100, resultOfSearchForMistakesConnections);
                        }

                        // Runs whichever alert was shown above. A non-ghost borehole counts as
                        // being without a path when its Number matches neither b1 nor b2 of any
                        // editPath connection.
                        List<Borehole> BL2 = BL.Where(x => !editPath.Connections.Any(p => p.b1.Number == x.Number || p.b2.Number == x.Number)).ToList(); // Without path

                        if (BL2.Count > 0)
                        {
                            var BLstring = "";
                            // Unlike the other lists, this loop never breaks. Every hole in BL2 is
                            // selected, while the text stops growing after index 9, where "..." is
                            // appended. With 15 holes, all 15 are selected and ten numbers are
                            // shown.
                            for (int l = 0; l < BL2.Count; l++)
                            {
                                BL2[l].Selected = true;
                                if (l <= 9)
                                {
                                    if (l == BL2.Count - 1) BLstring += BL2[l].Number.ToString();
                                    else BLstring += BL2[l].Number.ToString() + ", ";
                                    if (l == 9) BLstring += "...";
                                }
                            }

                            eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show("Verify the PATH of the borehole(s) " + BLstring + "!", "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                        }
                        // This return skips the shared re-enable at the end of the method, so it
                        // re-enables the button here.
                        buttonItemVerifyConnection.Enabled = true;
                        return;
                    }
                }

                // Non-electronic route. BL is empty when there are no boreholes or all of them are
                // ghosts, and that case goes to the toast.
                if (BL.Count > 0)
                {
                    List<int> holes = new List<int>();
                    List<string> paths = new List<string>();
                    // Each EditPath connection adds an entry for each endpoint that has no in-hole
                    // detonator, a negative DetonatingTime, or any deck with a negative
                    // detonatingTime. holes and paths grow in step, so a connection with both ends
                    // flagged adds its label twice.
                    for (int l = 0; l < EditPath.Connections.Count; l++)
                    {
                        connectionPath p = EditPath.Connections[l];
                        if (p.b1.InholeDetonator == null)
                        {
                            holes.Add(p.b1.Number);
                            paths.Add(p.PathLabel);
                        }
                        else
                            if (p.b1.DetonatingTime < 0 || p.b1.Deck.Any(x => x.detonatingTime < 0))
                        {
                            holes.Add(p.b1.Number);
                            paths.Add(p.PathLabel);
                        }

                        if (p.b2.InholeDetonator == null) { holes.Add(p.b2.Number); paths.Add(p.PathLabel); }
                        else if (p.b2.DetonatingTime < 0 || p.b2.Deck.Any(x => x.detonatingTime < 0))
                        {
                            holes.Add(p.b2.Number);
                            paths.Add(p.PathLabel);
                        }
                    }

                    if (holes.Count > 0)
                    {

                        string tail = "";
                        // The cut-off of ten counts endpoint entries, not distinct paths. The
                        // message lists the distinct path labels joined by "-", followed by "..."
                        // when more than ten entries were gathered. For example, 12 entries on
                        // labels A and B give "A-B...".
                        if (holes.Count > 10) { tail = "..."; holes = holes.Take(10).ToList(); }
                        paths = paths.Distinct().ToList();

                        string DrawingMessage = Translation.getTranslation("Holes without detonator inside paths.")
                        + "\n" + Translation.getTranslation("Holes number:") + " " +
                        string.Join("-", paths.Select(x => x.ToString()).ToList()) + tail;

                        eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                        eAlertPosition Anchor = eAlertPosition.TopLeft;

                        DesktopAlert.Show(DrawingMessage, "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                    }

                    // With no Terrain connections at all, coverage is not checked and only this
                    // alert is shown for this step.
                    if (Terrain.ListConnections.Count == 0)
                    {
                        eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                        eAlertPosition Anchor = eAlertPosition.TopLeft;

                        DesktopAlert.Show(Translation.getTranslation("You don't have connections!"), "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                    }
                    else
                    {
                        string helpMessage = "";
                        List<Borehole> BL2;
                        // A non-ghost borehole is uncovered when its Number is on neither end of
                        // any Terrain connection.
                        if (Terrain.BoreholesList.Any(x => !Terrain.ListConnections.Any(p => p.Borehole1.Number == x.Number || p.Borehole2.Number == x.Number) && x.Type != Borehole.typeOfBorehole.Ghost))
                        {
                            BL2 = Terrain.BoreholesList.Where(x => !Terrain.ListConnections.Any(p => p.Borehole1.Number == x.Number || p.Borehole2.Number == x.Number) && x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                            if (Terrain.BoreholesList.Any(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost))
                            {
                                if (Terrain.BoreholesList.Where(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                                {
                                    BL2 = Terrain.BoreholesList.Where(x => x.InholeDetonator == null && x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                                    BL2.AddRange(Terrain.BoreholesList.Where(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost).Where(x => x.DetonatingTime < 0).ToList());
                                }
                            }
                            // The text shows up to ten numbers, with "..." after the tenth, while
                            // the next loop selects every hole in BL2.
                            for (int l = 0; l < BL2.Count; l++)
                            {
                                if (l == BL2.Count - 1) helpMessage += BL2[l].Number.ToString();
                                else helpMessage += BL2[l].Number.ToString() + ", ";

                                if (l == 9) { helpMessage += "..."; break; }
                            }
                            for (int l = 0; l < BL2.Count; l++)
                            {
                                BL2[l].Selected = true;
                            }
                        }
                        else BL2 = new List<Borehole>();

                        // The else branch above leaves BL2 empty when every non-ghost borehole is
                        // on some connection, and that case gives the green alert.
                        if (BL2.Count == 0)
                        {
                            eDesktopAlertColor Color = eDesktopAlertColor.Green;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show("The connections are apparently fine.", "\uF00C", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10, 100, resultOfSearchForMistakesConnections);
                        }
                        else
                        {
                            eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show("Verify the connections of the borehole(s) " + helpMessage + "!", "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                        }
                    }

                    // This detonator-length check covers non-ghost boreholes that have an in-hole
                    // detonator. It runs only if at least one of them is not electronic.
                    BL = Terrain.BoreholesList.Where(x => x.InholeDetonator != null && x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                    if (BL.Count() > 0)
                    {
                        if (BL.Any(x => x.InholeDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic))
                        {
                            // A hole is flagged when its in-hole detonator is shorter than the
                            // borehole's Length. For example, a 12 detonator in a 15 hole is
                            // flagged, and equal lengths pass.
                            BL = BL.Where(x => x.InholeDetonator.Length < x.Length).ToList();
                            if (BL.Count() > 0)
                            {
                                string helpMessage = "";
                                // Lists up to ten numbers, with "..." after the tenth, and the
                                // loop after it selects every flagged hole.
                                for (int l = 0; l < BL.Count(); l++)
                                {
                                    if (l == BL.Count() - 1) helpMessage += BL[l].Number.ToString();
                                    else helpMessage += BL[l].Number.ToString() + ", ";

                                    if (l == 9) { helpMessage += "..."; break; }
                                }

                                for (int l = 0; l < BL.Count(); l++)
                                {
                                    BL[l].Selected = true;
                                }

                                eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                                eAlertPosition Anchor = eAlertPosition.TopLeft;

                                DesktopAlert.Show("Verify the length of the detonators of the borehole(s) " + helpMessage + "!", "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                            }
                            else
                            {
                                eDesktopAlertColor Color = eDesktopAlertColor.Green;
                                eAlertPosition Anchor = eAlertPosition.TopLeft;

                                DesktopAlert.Show("The length of the detonators is apparently fine.", "\uF00C", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10, 100, resultOfSearchForMistakesConnections);
                            }
                        }
                    }

                    // Con starts as the Terrain list itself, but Where(...).ToList() builds a new
                    // list, so the filtering leaves Terrain.ListConnections unchanged.
                    List<Connection> Con = Terrain.ListConnections;

                    if (Con.Count() > 0) // Maior que o Detonator Configurado
                    {
                        // A connection is flagged when the straight-line distance between its two
                        // borehole positions is greater than its Detonator.Length. Holes at
                        // (0,0,0) and (3,4,0) are 5 apart, so a connector of length 4 is flagged
                        // and one of length 5 passes.
                        Con = Con.Where(x => Vector3.Distance(x.Borehole1.Position, x.Borehole2.Position) > x.Detonator.Length).ToList();
                        if (Con.Count == 0)
                        {
                            eDesktopAlertColor Color = eDesktopAlertColor.Green;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show("The length of the connectors is apparently fine.", "\uF00C", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10, 100, resultOfSearchForMistakesConnections);
                        }
                        else
                        {
                            string helpMessage = "";
                            // Lists pairs as "n1/n2". At index 7 it appends that pair and "...",
                            // then stops before the selection lines. So when there are more than
                            // seven pairs, eight are named but only the boreholes of the first
                            // seven are selected.
                            for (int l = 0; l < Con.Count(); l++)
                            {
                                if (l == Con.Count() - 1) helpMessage += Con[l].Borehole1.Number.ToString() + "/" + Con[l].Borehole2.Number.ToString();
                                else helpMessage += Con[l].Borehole1.Number.ToString() + "/" + Con[l].Borehole2.Number.ToString() + ", ";

                                if (l == 7) { helpMessage += "..."; break; }

                                Con[l].Borehole1.Selected = true;
                                Con[l].Borehole2.Selected = true;
                            }

                            eDesktopAlertColor Color = eDesktopAlertColor.Accent;
                            eAlertPosition Anchor = eAlertPosition.TopLeft;

                            DesktopAlert.Show("Verify the length of the connections between the borehole(s) " + helpMessage + "!", "\uF12A", eSymbolSet.Default, System.Drawing.Color.Empty, Color, Anchor, 10 * 1000, 100, resultOfSearchForMistakesConnections);
                        }
                    }
                }
                else
                {
                    // Reached when there are no non-ghost boreholes. The toast is shown over this
                    // form.
                    ToastNotification.Show(this, "You don't have any borehole...",
                               null, 3000, eToastGlowColor.None);
                }
            }
            catch
            {
            }
            // The empty catch swallows any exception thrown by the checks, and the button is
            // re-enabled here for both that path and the normal one. Alerts shown before an
            // exception stay open.
            buttonItemVerifyConnection.Enabled = true;
        }
    }
}
