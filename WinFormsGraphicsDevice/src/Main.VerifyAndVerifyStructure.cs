/*
 * Runs two checks from ribbon buttons on the main form. The first flags visible boreholes whose
 * burden, spacing, length, stemming or subdrilling stand out from the rest. The second computes an
 * attenuation-law value for each stored structure and flags those where it exceeds the structure's
 * Ppv. Both handlers follow the same pattern: disable the button, close any open desktop alerts
 * and stop if any were open, run the check, report through DesktopAlert (warnings pass
 * resultOfSearchForMistakes as the callback), then re-enable the button. Borehole data come from
 * the static Terrain, structures and laws from DatabaseExtraction, and the value named mic from
 * Histogram.getMic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Terrain = WinFormsGraphicsDevice.Class.TerrainClass.Terrain;
using Color = System.Drawing.Color;

namespace WinFormsGraphicsDevice
{
    public partial class Main : RibbonForm
    {
        #region Variables
        #endregion

        #region Formulcap
        #region Formlucap main controls

        /// <summary>
        /// Runs five independent one-dimensional outlier checks over the visible boreholes and
        /// shows one alert per check, so up to five alerts can be open at once.
        /// </summary>
        private void buttonItemVerify_Click(object sender, EventArgs e)
        {
            // Disabled while the check runs so that a second click cannot start an overlapping
            // run.
            buttonItemVerify.Enabled = false;
            try
            {
                bool closed = false;
                // Iterates backwards because closing a form removes it from Application.OpenForms,
                // which would shift later indices in a forward loop.
                for (int f = Application.OpenForms.Count - 1; f >= 0; f--)
                {
                    if (Application.OpenForms[f].GetType() == typeof(DesktopAlertWindow))
                    {
                        ((DesktopAlertWindow)Application.OpenForms[f]).Close();
                        closed = true;
                    }
                }
                // A click while alerts are showing only dismisses them, so a second click works as
                // a toggle. The button is re-enabled here because returning from inside the try
                // skips the re-enable at the end of the method.
                if (closed) { buttonItemVerify.Enabled = true; return; }
                var _boreholes = Terrain.BoreholesList;
                // Clears the Selected flag on every borehole, including hidden ones, so only this
                // run's outliers end up selected.
                foreach (var borehole in _boreholes) { borehole.Selected = false; }
                // From here on, _boreholes holds only the visible boreholes. The indices returned
                // by detectOutliers1D are positions in this filtered list, because the value lists
                // are projected from it in the same order.
                _boreholes = Terrain.BoreholesList.Where(x => x.Visible == true).ToList();
                if (_boreholes.Count > 0)
                {
                    List<int> selected = new List<int>();
                    // Returns the indices of burden values judged outliers, using the arguments 2,
                    // 0.25 and 0.95 as given. An empty list means none were found.
                    selected = Mathes.detectOutliers1D(_boreholes.Select(x => (double)x.Burden).ToList(), 2, 0.25, 0.95);
                    if (selected.Count > 0)
                    {
                        string number = "";
                        for (int i = 0; i < selected.Count; i++)
                        {
                            // Selected flags build up across all five checks, so a borehole
                            // flagged by any one of them stays selected. The numbers are joined
                            // with ", ", for example indices [1, 4] on boreholes numbered 12 and
                            // 15 give "12, 15".
                            _boreholes[selected[i]].Selected = true;
                            if (i != selected.Count - 1) { number += _boreholes[selected[i]].Number + ", "; }
                            else { number += _boreholes[selected[i]].Number; }
                        }
                        var alertColor = eDesktopAlertColor.Yellow;
                        // A warning stays for 10000 ms and passes resultOfSearchForMistakes as the
                        // callback, along with the integer 1, 2, 3 or 4 given after the duration.
                        DesktopAlert.Show("Verify the burden of the borehole(s) " + number + "!", "\uF12A",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10000,
                            1, resultOfSearchForMistakes);
                    }
                    else
                    {
                        var alertColor = eDesktopAlertColor.Green;
                        // The all-clear alert uses a duration of 10 and no callback, so it
                        // vanishes almost at once and does nothing when clicked.
                        DesktopAlert.Show("The burden is apparently fine.", "\uF00C",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                            1, null);
                    }

                    // The same procedure is repeated for spacing. The earlier selected list is
                    // replaced, not merged.
                    selected = Mathes.detectOutliers1D(_boreholes.Select(x => (double)x.Spacing).ToList(), 2, 0.25, 0.95);
                    if (selected.Count > 0)
                    {
                        string number = "";
                        for (int i = 0; i < selected.Count; i++)
                        {
                            _boreholes[selected[i]].Selected = true;
                            if (i != selected.Count - 1) { number += _boreholes[selected[i]].Number + ", "; }
                            else { number += _boreholes[selected[i]].Number; }
                        }
                        var alertColor = eDesktopAlertColor.Yellow;
                        DesktopAlert.Show("Verify the spacing of the borehole(s) " + number + "!", "\uF12A",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10000,
                            2, resultOfSearchForMistakes);
                    }
                    else
                    {
                        var alertColor = eDesktopAlertColor.Green;
                        DesktopAlert.Show("The spacing is apparently fine.", "\uF00C",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                            2, null);
                    }

                    // Length is the only check that passes 0.5 instead of 0.25 as the third
                    // argument to detectOutliers1D.
                    selected = Mathes.detectOutliers1D(_boreholes.Select(x => (double)x.Length).ToList(), 2, 0.5, 0.95);
                    if (selected.Count > 0)
                    {
                        // outliersForVerification is overwritten by the length, stemming and
                        // subdrilling checks. After the run it holds the indices from the last of
                        // these three that found any outliers, and it is left untouched when none
                        // of them do.
                        outliersForVerification = selected;
                        string number = "";
                        for (int i = 0; i < selected.Count; i++)
                        {
                            _boreholes[selected[i]].Selected = true;
                            if (i != selected.Count - 1) { number += _boreholes[selected[i]].Number + ", "; }
                            else { number += _boreholes[selected[i]].Number; }
                        }
                        var alertColor = eDesktopAlertColor.Yellow;
                        DesktopAlert.Show("Verify the length of boreholes " + number + "!", "\uF12A",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10000,
                            3, resultOfSearchForMistakes);
                    }
                    else
                    {
                        var alertColor = eDesktopAlertColor.Green;
                        DesktopAlert.Show("The length of boreholes is apparently fine.", "\uF00C",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                            3, null);
                    }

                    // Stemming outliers are reported with the same integer 3 as the length check.
                    selected = Mathes.detectOutliers1D(_boreholes.Select(x => (double)x.Stemming).ToList(), 2, 0.25, 0.95);
                    if (selected.Count > 0)
                    {
                        outliersForVerification = selected;
                        string number = "";
                        for (int i = 0; i < selected.Count; i++)
                        {
                            _boreholes[selected[i]].Selected = true;
                            if (i != selected.Count - 1) { number += _boreholes[selected[i]].Number + ", "; }
                            else { number += _boreholes[selected[i]].Number; }
                        }
                        var alertColor = eDesktopAlertColor.Yellow;
                        DesktopAlert.Show("Verify the stemming of boreholes " + number + "!", "\uF12A",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10000,
                            3, resultOfSearchForMistakes);
                    }
                    else
                    {
                        var alertColor = eDesktopAlertColor.Green;
                        DesktopAlert.Show("The stemming of boreholes is apparently fine.", "\uF00C",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                            3, null);
                    }

                    // Subdrilling is the last check and also reports with the integer 3.
                    selected = Mathes.detectOutliers1D(_boreholes.Select(x => (double)x.Subdrilling).ToList(), 2, 0.25, 0.95);
                    if (selected.Count > 0)
                    {
                        outliersForVerification = selected;
                        string number = "";
                        for (int i = 0; i < selected.Count; i++)
                        {
                            _boreholes[selected[i]].Selected = true;
                            if (i != selected.Count - 1) { number += _boreholes[selected[i]].Number + ", "; }
                            else { number += _boreholes[selected[i]].Number; }
                        }
                        var alertColor = eDesktopAlertColor.Yellow;
                        DesktopAlert.Show("Verify the subdrilling of boreholes " + number + "!", "\uF12A",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10000,
                            3, resultOfSearchForMistakes);
                    }
                    else
                    {
                        var alertColor = eDesktopAlertColor.Green;
                        DesktopAlert.Show("The subdrilling of boreholes is apparently fine.", "\uF00C",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                            3, null);
                    }
                }
                else
                {
                    // Shown only when no borehole is visible, even if hidden boreholes exist.
                    ToastNotification.Show(this, "You don't have any borehole...", null, 3000, eToastGlowColor.None);
                }

            }
            catch { }
            // Also reached after any exception, since the empty catch discards the error and ends
            // the check without a message.
            buttonItemVerify.Enabled = true;
        }

        /// <summary>
        /// Finds stored structures whose computed attenuation-law value exceeds their own Ppv and
        /// reports them with a single alert.
        /// </summary>
        private void buttonItemVerifyStructure_Click(object sender, EventArgs e)
        {
            buttonItemVerifyStructure.Enabled = false;
            try
            {
                bool closed = false;
                for (int f = Application.OpenForms.Count - 1; f >= 0; f--)
                {
                    if (Application.OpenForms[f].GetType() == typeof(DesktopAlertWindow))
                    {
                        ((DesktopAlertWindow)Application.OpenForms[f]).Close();
                        closed = true;
                    }
                }
                // Same dismiss-only toggle as the borehole check, with an explicit re-enable
                // because the return bypasses the end of the method.
                if (closed) { buttonItemVerifyStructure.Enabled = true; return; }
                if (Terrain.BoreholesList.Count > 0)
                {
                    List<int> selected = new List<int>();
                    var structures = DatabaseExtraction.getAllStructures(this);
                    // First() throws when no law name matches the combo box text, ignoring case.
                    // The empty catch then ends the check silently.
                    var attenuationLaw = DatabaseExtraction.getAttenuationLaws(this).Where(x => x.Name.ToLower() == comboBoxItemAttenuationLaw.Text.ToLower()).First();
                    // Strips the " ms" suffix from the time-window text and parses it with
                    // DotComaSelection before passing the result to getMic.
                    var mic = Histogram.getMic(this, NumberComaDotChoose.DotComaSelection(TextBoxTimeWindow.Text.Replace(" ms", "")));

                    // When getMic returns no boreholes or a mic of zero or less, the all-clear
                    // alert is shown without checking any structure.
                    if (mic.boreholes.Count > 0)
                    {
                        if (mic.mic > 0)
                        {
                            Vector3 point = Mathes.getCenterOfPoints(mic.boreholes.Select(x => x.Position).ToList());
                            // More than two stored centre values are treated as coordinates that
                            // need the initial offset subtracted. Exactly two are used as they
                            // are.
                            if (Terrain.CenterOfBlast.Count > 2)
                            {
                                // Only the first two entries of CenterOfBlast are read.
                                point = new Vector3((float)(Terrain.CenterOfBlast[0] - Configuration.getInitialCoordinates()[0]), (float)(Terrain.CenterOfBlast[1] - Configuration.getInitialCoordinates()[1]), 0);
                            }
                            else if (Terrain.CenterOfBlast.Count == 2)
                            {
                                point = new Vector3((float)Terrain.CenterOfBlast[0], (float)Terrain.CenterOfBlast[1], 0);
                            }
                            else
                            {
                                // With fewer than two centre values, the point is the centre of
                                // the mic boreholes shifted by the initial coordinates plus
                                // CorrectionX and CorrectionY.
                                point = Mathes.getCenterOfPoints(mic.boreholes.Select(x => x.Position).ToList());
                                point += new Vector3((float)(Configuration.getInitialCoordinates()[0] + Configuration.CorrectionX),
                                                     (float)(Configuration.getInitialCoordinates()[1] + Configuration.CorrectionY), 0);
                            }
                            point = new Vector3(point.X, point.Y, 0);
                            // A structure is flagged when K · mic^Alpha · d^Beta > Ppv, where d is
                            // the plane distance from (X + Cx, Y + Cy) to the point. For example,
                            // K = 1000, mic = 8, Alpha = 0.5, Beta = −1.5 and d = 100 give 1000 ·
                            // 2.83 · 0.001 ≈ 2.83, so a structure with Ppv 2 is flagged.
                            var toxic = structures.Where(x => attenuationLaw.K * Math.Pow(mic.mic, attenuationLaw.Alpha) *
                            Math.Pow(Vector2.Distance(new Vector2((float)(x.X + x.Cx), (float)(x.Y + x.Cy)),
                            new Vector2(point.X, point.Y)), attenuationLaw.Beta) > x.Ppv).ToList();

                            if (toxic.Count > 0)
                            {
                                string x = "";
                                int cont = 0;
                                // Builds a comma list of flagged names. Blank names become
                                // "Structure n" with n = i + 1 and do not count toward the cap.
                                // After the third named structure, "....." is appended and the
                                // loop stops.
                                for (int i = 0; i < toxic.Count; i++)
                                {
                                    if (toxic[i].Name.Replace(" ", "") != "")
                                    {
                                        x = x + toxic[i].Name + ", ";
                                        cont = cont + 1;
                                    }
                                    else
                                    {
                                        // The i + 1 number is the structure's position among the
                                        // flagged structures, not among all stored structures.
                                        x = x + "Structure " + (i + 1).ToString() + ", ";
                                    }
                                    if (cont == 3)
                                    {
                                        x = x + ".....";
                                        break;
                                    }
                                }
                                // Removes the final two characters: the trailing ", ", or two of
                                // the five dots when the cap was hit. For example, "A, Structure
                                // 2, B, C, ....." becomes "A, Structure 2, B, C, ...".
                                x = x.Substring(0, x.Length - 2);
                                var alertColor = eDesktopAlertColor.Yellow;
                                // The alert text is fixed and does not include the list built
                                // above.
                                DesktopAlert.Show("Problems with any structure!", "\uF12A",
                                    eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10000,
                                    4, resultOfSearchForMistakes);
                            }
                            else
                            {
                                // Three separate branches lead to this same all-clear alert: no
                                // structure exceeds its limit, mic is zero or less, or getMic
                                // found no boreholes.
                                var alertColor = eDesktopAlertColor.Green;
                                DesktopAlert.Show("You don't have problem with near structure(s).", "\uF00C",
                                    eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                                    1, null);
                            }
                        }
                        else
                        {
                            var alertColor = eDesktopAlertColor.Green;
                            DesktopAlert.Show("You don't have problem with near structure(s).", "\uF00C",
                                eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                                1, null);
                        }
                    }
                    else
                    {
                        var alertColor = eDesktopAlertColor.Green;
                        DesktopAlert.Show("You don't have problem with near structure(s).", "\uF00C",
                            eSymbolSet.Awesome, Color.Empty, alertColor, eAlertPosition.TopRight, 10,
                            1, null);
                    }
                }
                else
                {
                    ToastNotification.Show(this, "You don't have any borehole...", null, 3000, eToastGlowColor.None);
                }

            }
            catch { }
            // Reached after success or after any exception caught by the empty catch, but not
            // after the dismiss-only early return.
            buttonItemVerifyStructure.Enabled = true;
        }
        #endregion 
        #endregion
    }
}
