/*
 * Runs a verification pass over the boreholes in Terrain.BoreholesList and reports each problem
 * found as a red desktop alert in the top-right corner. The work runs in three stages, each in its
 * own try block so that one failing stage does not stop the later ones. The first stage finds
 * statistical outliers in burden, spacing, hole length, stemming and subdrilling. The second flags
 * structures that lie at least as far away as a distance computed from the histogram's mic value
 * and the selected attenuation law. The third checks stemming and deck sizes, then detonators,
 * paths and connections. The stages share the boreholes' Selected flags and a local success flag,
 * which produces a green alert only if no stage raised one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Controles;
using Exception = System.Exception;

#nullable disable

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// This Class is the main part of the Software.
    /// </summary>
    public partial class Main : RibbonForm
    {
        // Checks all boreholes and detects problems in function of the outliers of the data that refers to burden, spacing, hole length, stemming, decking and connections/detonators.
        private void buttonItemVerifyAll_Click(object sender, EventArgs e)
        {
            // Any exception that escapes the three stage-level catches is also swallowed here, so
            // a click never surfaces an error dialog.
            try {
                // Every branch that shows a red alert sets this to false; it stays true only if
                // all stages finish without reporting anything.
                bool haveNoProblems = true;

                //Resetando a busca de problemas
                try {
                    // Loops backwards because closing a form removes it from
                    // Application.OpenForms, which would shift later indexes during a forward
                    // loop. This clears alerts left over from a previous run.
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                        if (Application.OpenForms[i].GetType() == typeof(DesktopAlertWindow))
                            Application.OpenForms[i].Close();

                    // This is assigned the same list object as Terrain.BoreholesList, not a copy,
                    // so setting Selected here changes the terrain's own holes.
                    List<Borehole> listOfSearch;

                    listOfSearch = Terrain.BoreholesList;
                    // Clears every selection first, so that after this stage only holes flagged in
                    // the current run are selected.
                    foreach (Borehole b1 in listOfSearch) {
                        b1.Selected = false;
                    }

                    // The five checks below search every hole: listOfSearch is still Terrain.BoreholesList.
                    if (listOfSearch.Count > 0) {
                        // The empty list is replaced by each detectOutliers1D result; l is reused
                        // for all five checks.
                        List<int> l = new List<int>();

                        // detectOutliers1D returns positions within the list passed in. Select
                        // keeps the order of listOfSearch, so l[j] indexes the same hole in
                        // listOfSearch. For example, a result of [0, 4] selects the first and
                        // fifth holes.
                        l = Mathes.detectOutliers1D(listOfSearch.Select(hole => { return (double)hole.Burden; }).ToList(), 2, 0.25, 0.95);

                        if (l.Count > 0) {
                            string text = "";

                            // Builds the hole numbers joined by ", " with no separator after the
                            // last one. For holes numbered 3, 7 and 12 the text is "3, 7, 12".
                            // Every outlier is selected and listed, with no cap on the count.
                            for (int j = 0; j < l.Count; j++) {
                                listOfSearch[l[j]].Selected = true;
                                if (j != l.Count - 1)
                                    text += listOfSearch[l[j]].Number.ToString() + ", ";
                                else
                                    text += listOfSearch[l[j]].Number.ToString();
                            }

                            // The number after the duration is passed to DesktopAlert.Show as the
                            // alert id, together with the resultOfSearchForMistakes callback. The
                            // burden alert uses 1.
                            DesktopAlert.Show("Verify the burden of the borehole(s) " + text + "!",
                                "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 1, resultOfSearchForMistakes); //10000ms = 10s

                            // Any outlier in a single property is enough to mark the run as having
                            // problems.
                            haveNoProblems = false;
                        }

                        // Spacing uses the same outlier arguments as burden and alert id 2.
                        l = Mathes.detectOutliers1D(listOfSearch.Select(hole => { return (double)hole.Spacing; }).ToList(), 2, 0.25, 0.95);

                        if (l.Count > 0) {
                            string text = "";

                            for (int j = 0; j < l.Count; j++) {
                                listOfSearch[l[j]].Selected = true;
                                if (j != l.Count - 1)
                                    text += listOfSearch[l[j]].Number.ToString() + ", ";
                                else
                                    text += listOfSearch[l[j]].Number.ToString();
                            }

                            DesktopAlert.Show("Verify the spacing of the borehole(s) " + text + "!",
                                "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 2, resultOfSearchForMistakes); //10000ms = 10s

                            haveNoProblems = false;
                        }

                        // HoleLengthParameter goes in without a cast. Unlike the other checks, the
                        // third argument is 0.5 rather than 0.25.
                        l = Mathes.detectOutliers1D(listOfSearch.Select(hole => { return hole.HoleLengthParameter; }).ToList(), 2, 0.5, 0.95);

                        if (l.Count > 0) {
                            // outliersForVerification is overwritten by each of the length,
                            // stemming and subdrilling checks that finds outliers. After this
                            // stage it holds the index list from the last of those that fired.
                            outliersForVerification = l;
                            string text = "";

                            for (int j = 0; j < l.Count; j++) {
                                listOfSearch[l[j]].Selected = true;
                                if (j != l.Count - 1)
                                    text += listOfSearch[l[j]].Number.ToString() + ", ";
                                else
                                    text += listOfSearch[l[j]].Number.ToString();
                            }

                            // The length, stemming and subdrilling alerts all pass alert id 3.
                            DesktopAlert.Show("Verify the length of boreholes " + text + "!",
                                "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 3, resultOfSearchForMistakes); //10000ms = 10s

                            haveNoProblems = false;
                        }

                        // Stemming is cast to double and checked with the same arguments as burden
                        // and spacing.
                        l = Mathes.detectOutliers1D(listOfSearch.Select(hole => { return (double)hole.Stemming; }).ToList(), 2, 0.25, 0.95);

                        if (l.Count > 0) {
                            // This replaces any index list stored by the length check.
                            outliersForVerification = l;
                            string text = "";

                            for (int j = 0; j < l.Count; j++) {
                                listOfSearch[l[j]].Selected = true;
                                if (j != l.Count - 1)
                                    text += listOfSearch[l[j]].Number.ToString() + ", ";
                                else
                                    text += listOfSearch[l[j]].Number.ToString();
                            }

                            DesktopAlert.Show("Verify the stemming of boreholes " + text + "!",
                                "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 3, resultOfSearchForMistakes); //10000ms = 10s

                            haveNoProblems = false;
                        }

                        // SubdrillingParameter is passed without a cast and uses the same
                        // arguments as stemming.
                        l = Mathes.detectOutliers1D(listOfSearch.Select(hole => { return hole.SubdrillingParameter; }).ToList(), 2, 0.25, 0.95);

                        if (l.Count > 0) {
                            // When subdrilling has outliers, this list is the one left in
                            // outliersForVerification.
                            outliersForVerification = l;
                            string text = "";

                            for (int j = 0; j < l.Count; j++) {
                                listOfSearch[l[j]].Selected = true;
                                if (j != l.Count - 1)
                                    text += listOfSearch[l[j]].Number.ToString() + ", ";
                                else
                                    text += listOfSearch[l[j]].Number.ToString();
                            }

                            DesktopAlert.Show("Verify the subdrilling of boreholes " + text + "!",
                                "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 3, resultOfSearchForMistakes); //10000ms = 10s

                            haveNoProblems = false;
                        }
                    }
                } catch {
                }

                // Structure stage. An exception anywhere in it, including the lambda below,
                // abandons the whole stage without an alert.
                try {
                    if (Terrain.BoreholesList.Count > 0) {
                        // First with a predicate throws when no attenuation law is marked
                        // Selected. That skips this stage through the catch below.
                        List<Structure> structuresList = DatabaseExtraction.getAllStructures(this);
                        var attenuationLaw = DatabaseExtraction.getAttenuationLaws(this).First(law => law.Selected);
                        Vector3 centeredPoint;
                        // The time window text is stripped of its " ms" suffix before parsing, so
                        // "8 ms" becomes "8". getMic returns the boreholes and the mic value used
                        // below.
                        var mic = Histogram.getMic(this, NumberComaDotChoose.DotComaSelection(TextBoxTimeWindow.Text.Replace(" ms", "")));

                        // The stage runs only when the histogram found boreholes and a positive
                        // mic.
                        if (mic.boreholes.Count > 0 && mic.mic > 0) {
                            centeredPoint = Mathes.getCenterOfPoints(mic.boreholes.Select(hole => { return hole.Position; }).ToList());
                            // Picks the reference point from Terrain.CenterOfBlast. With more than
                            // two values, the first two are shifted by subtracting the initial
                            // coordinates. With exactly two, they are used unchanged. Otherwise,
                            // the centre of the mic holes is shifted by adding the initial
                            // coordinates plus CorrectionX and CorrectionY.
                            if (Terrain.CenterOfBlast.Count > 2)
                                centeredPoint = new Vector3((float)(Terrain.CenterOfBlast[0] - Configuration.getInitialCoordinates()[0]), (float)(Terrain.CenterOfBlast[1] - Configuration.getInitialCoordinates()[1]), 0); else if (Terrain.CenterOfBlast.Count == 2)
                                centeredPoint = new Vector3((float)Terrain.CenterOfBlast[0], (float)Terrain.CenterOfBlast[1], 0);
                            else {
                                centeredPoint = Mathes.getCenterOfPoints(mic.boreholes.Select(hole => { return hole.Position; }).ToList());
                                centeredPoint += new Vector3((float)(Configuration.getInitialCoordinates()[0] + Configuration.CorrectionX), (float)(Configuration.getInitialCoordinates()[1] + Configuration.CorrectionY), 0);
                            }

                            // Z is forced to zero so every distance below is measured in the
                            // horizontal plane.
                            centeredPoint = new Vector3(centeredPoint.X, centeredPoint.Y, 0);
                            // Keeps each structure whose distance from the reference point is at
                            // least the distance computed for it. Types other than circle and
                            // polyline always return false.
                            var structures = structuresList.Where(structs => {
                                float radius = 0;
                                List<float> dists = new List<float>();
                                List<Vector3> points = new List<Vector3>();
                                Vector3 point;
                                Vector3 point2;

                                if (structs is CircleStructure) {
                                    var circle = (CircleStructure)structs;

                                    radius = circle.Radius;

                                    // The radius is passed as text with a zero pressure argument
                                    // and false as the last flag. The positive result is then fed
                                    // back as the pressure argument of the second call.
                                    double pressure = Reports.calculatingDistance(radius.ToString(), 1000, 0.95, 100000, 5500, 5800, 2000, 9400, 0, attenuationLaw.Index, false);

                                    if (pressure > 0) {
                                        double distance = Reports.calculatingDistance(mic.mic.ToString(), 1000, 0.95, 100000, 5500, 5800, 2000, 9400, pressure, attenuationLaw.Index, true);
                                        // The 0.001 tolerance keeps a structure that sits at the
                                        // computed distance up to rounding. For example, a
                                        // computed distance of 250.0004 against a separation of
                                        // 250 gives 249.9994 <= 250, so the structure is kept.
                                        if (distance - 0.001 <= Vector3.Distance(circle.Position, centeredPoint)) {
                                            return true;
                                        }
                                    }
                                } else if (structs is PolyLineStructure) {
                                    var polyLine = (PolyLineStructure)structs;

                                    points = polyLine.Points;

                                    // radius is still 0 here because only circles assign it.
                                    double pressure = Reports.calculatingDistance(radius.ToString(), 1000, 0.95, 100000, 5500, 5800, 2000, 9400, 0, attenuationLaw.Index, false);

                                    if (pressure > 0) {
                                        double distance = Reports.calculatingDistance(mic.mic.ToString(), 1000, 0.95, 100000, 5500, 5800, 2000, 9400, pressure, attenuationLaw.Index, true);
                                        // Measures the distance from the reference point to each
                                        // consecutive segment of the polyline. A polyline with n
                                        // points gives n-1 distances.
                                        for (int i = 0; i < points.Count - 1; i++) {
                                            point = points[i];
                                            point2 = points[i + 1];
                                            dists.Add(Mathes.distancia_Ponto_Segmento(centeredPoint, point, point2));
                                        }
                                        // The nearest segment decides. With fewer than two points,
                                        // dists is empty and Min throws, which ends the structure
                                        // stage in the catch below.
                                        if (distance - 0.001 <= dists.Min()) {
                                            return true;
                                        }
                                    }
                                }

                                return false;
                            }).ToList();

                            // Builds a name list in which named structures stop the loop after
                            // three. Unnamed ones are labelled "Structure " plus their one-based
                            // position and do not count toward the limit.
                            if (structures.Count > 0) {
                                string text = "";
                                int aux = 0;
                                for (int j = 0; j < structures.Count; j++) {
                                    if (structures[j].Name.Replace(" ", "") != "") {
                                        text += structures[j].Name + ", ";
                                        aux++;
                                    } else
                                        text += "Structure " + (j + 1) + ", ";

                                    if (aux == 3) {
                                        text += ".....";
                                        break;
                                    }
                                }
                                // Removes the last two characters. For a plain list that is the
                                // trailing ", ". After the cap it shortens "....." so that "A, B,
                                // C, ....." becomes "A, B, C, ...".
                                text = text.Substring(0, text.Length - 2);

                                // Structure problems use alert id 4. The message is fixed and does
                                // not include the built text.
                                DesktopAlert.Show("Problems with any structure!",
                                    "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 4, resultOfSearchForMistakes); //10000ms = 10s

                                haveNoProblems = false;
                            }
                        }
                    }
                } catch {
                }

                //Busca de buracos com tampão ou short deck menor que o desejável
                try {
                    // Third stage. bur starts as the same list object as Terrain.BoreholesList.
                    List<Borehole> bur = Terrain.BoreholesList;

                    // The outliers selected above are put aside and selected again after the
                    // read-back below, which must hold only the stemming/deck holes.
                    List<Borehole> outliers = bur.Where(b => b.Selected).ToList();
                    // Clears all selections so the read-back at the Where on Selected picks up
                    // only holes flagged by the stemming/deck check.
                    foreach (Borehole b2 in bur) {
                        b2.Selected = false;
                    }

                    // A hole fails when its stemming is below 1, or when any of its decks is
                    // shorter than that deck's own ShortDeckValue.
                    if (bur.Any(bhl => {
                        return bhl.Stemming < 1 || bhl.Deck.Any(dck => { return (dck.Length < dck.ShortDeckValue); });
                    })) {
                        List<Borehole> boreholes = bur.Where(bhl => {
                            return bhl.Stemming < 1 || bhl.Deck.Any(dck => { return (dck.Length < dck.ShortDeckValue); });
                        }).ToList();

                        string text = "";
                        // Shows at most seven numbers. At j = 6, if more holes follow, " ..." is
                        // appended and the loop ends. Because of that break, holes after the
                        // seventh are not selected.
                        for (int j = 0; j < boreholes.Count; j++) {
                            boreholes[j].Selected = true;
                            if (j != boreholes.Count - 1)
                                text += boreholes[j].Number.ToString() + ", ";
                            else
                                text += boreholes[j].Number.ToString();

                            // The j < boreholes.Count - 1 test means a list of exactly seven holes
                            // ends normally, without " ...".
                            if (j > 5 && j < boreholes.Count - 1) {
                                text += " ...";
                                break;
                            }
                        }

                        DesktopAlert.Show("Verify the stemming/deck size of boreholes " + text + "!",
                            "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 3, resultOfSearchForMistakes); //10000ms = 10s

                        haveNoProblems = false;
                    }

                    // bur now holds only the stemming/deck problem holes. It is used as the source
                    // list for the PATH check and as the gate for the connection block. The
                    // earlier outliers are then re-selected.
                    bur = Terrain.BoreholesList.Where(b => { return b.Selected; }).ToList();
                    outliers.ForEach(b => b.Selected = true);
                    // This becomes false when any connected hole has detonator Model 0. That
                    // blocks the whole path and connection block further down.
                    bool allBoreholesAreConnected = true;

                    if (Terrain.BoreholesList.Any(bhl => { return bhl.IsConnected; })) {
                        if (Terrain.BoreholesList.Where(bhl => bhl.IsConnected).Any(bhl => bhl.InholeDetonator.Model == 0)) {
                            allBoreholesAreConnected = false;
                            // If any connected hole's detonator is inactive, a general "no
                            // connections" alert is shown. Otherwise, connected holes with active
                            // detonators are listed. The alerts in this stage use id 100 and the
                            // resultOfSearchForMistakesConnections callback.
                            if (Terrain.BoreholesList.Where(bhl => bhl.IsConnected).Any(bhl => !bhl.InholeDetonator.Active)) {
                                DesktopAlert.Show(Translation.getTranslation("You don't have connections!"),
                                        "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections); //10000ms = 10s

                                haveNoProblems = false;
                            } else if (Terrain.BoreholesList.Any(bhl => bhl.IsConnected && bhl.InholeDetonator.Active)) {
                                string text = "";
                                List<Borehole> boreholes = Terrain.BoreholesList.Where(bhl => bhl.IsConnected && bhl.InholeDetonator.Active).ToList();
                                for (int j = 0; j < boreholes.Count; j++) {
                                    boreholes[j].Selected = true;
                                    if (j == boreholes.Count - 1)
                                        text += boreholes[j].Number.ToString();
                                    else
                                        text += boreholes[j].Number.ToString() + ", ";

                                    // The list stops after ten numbers with "...". The break also
                                    // leaves holes past the tenth unselected.
                                    if (j == 9) {
                                        text += "...";
                                        break;
                                    }
                                }

                                DesktopAlert.Show("Verify the detonators of the borehole(s) " + text + "!",
                                    "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections); //10000ms = 10s

                                haveNoProblems = false;
                            }

                            // Draws only from the stemming/deck problem holes in bur, keeping the
                            // connected ones whose detonator Model is 1.
                            List<Borehole> holes = bur.Where(bhl => bhl.IsConnected && bhl.InholeDetonator.Model == 1).ToList();

                            if (holes.Count > 0) {
                                string text = "";
                                for (int j = 0; j < holes.Count; j++) {
                                    holes[j].Selected = true;
                                    // Unlike the other lists, this loop does not break. Every
                                    // matching hole is selected, while the text holds only the
                                    // first ten numbers and "...".
                                    if (j <= 9) {
                                        if (j == holes.Count - 1)
                                            text += holes[j].Number.ToString();
                                        else
                                            text += holes[j].Number.ToString() + ", ";

                                        if (j == 9)
                                            text += "...";
                                    }
                                }

                                DesktopAlert.Show("Verify the PATH of the borehole(s) " + text + "!",
                                    "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections); //10000ms = 10s

                                haveNoProblems = false;
                            }
                        }
                    }

                    // Runs only when the stemming/deck check found holes and no connected hole has
                    // a Model 0 detonator.
                    if (bur.Count > 0 & allBoreholesAreConnected) {
                        List<int> results = new List<int>();
                        List<string> listOfPath = new List<string>();

                        // Checks both ends of every path connection. An end with no detonator, a
                        // negative DetonatingTime or any negative deck length adds its number and
                        // the path label. A single connection can therefore add two entries.
                        for (int i = 0; i < EditPath.Connections.Count; i++) {
                            connectionPath cp = EditPath.Connections[i];
                            if (cp.b1.InholeDetonator == null) {
                                results.Add(cp.b1.Number); listOfPath.Add(cp.PathLabel);
                            } else if (cp.b1.DetonatingTime < 0 || cp.b1.Deck.Any(d => { return d.Length < 0; })) {
                                results.Add(cp.b1.Number); listOfPath.Add(cp.PathLabel);
                            }

                            if (cp.b2.InholeDetonator == null) {
                                results.Add(cp.b2.Number); listOfPath.Add(cp.PathLabel);
                            } else if (cp.b2.DetonatingTime < 0 || cp.b2.Deck.Any(d => { return d.Length < 0; })) {
                                results.Add(cp.b2.Number); listOfPath.Add(cp.PathLabel);
                            }
                        }

                        if (results.Count > 0) {
                            string st = "";
                            // With more than ten failing ends, "..." is appended to the message.
                            // The numbers themselves are capped at ten but not shown.
                            if (results.Count > 10) {
                                st = "...";
                                results = results.Take(10).ToList();
                            }

                            // Duplicate labels are removed so a path with several failing ends
                            // appears once. For example, ["P1", "P1", "P2"] becomes "P1-P2" after
                            // the join.
                            listOfPath = listOfPath.Distinct().ToList();

                            var mounting_strings = Translation.getTranslation("Holes without detonator inside paths.") + "\n" + Translation.getTranslation("Holes number:") + " " + String.Join("-", listOfPath.Select(label => { return label; }).ToList()) + st;

                            DesktopAlert.Show(mounting_strings,
                            "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections); //10000ms = 10s

                            haveNoProblems = false;
                        }

                        // An empty Terrain.ListConnections produces only the "no connections"
                        // alert, and the per-hole unconnected list is skipped.
                        if (Terrain.ListConnections.Count == 0) {
                            DesktopAlert.Show(Translation.getTranslation("You don't have connections!"),
                                    "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections); //10000ms = 10s

                            haveNoProblems = false;
                        } else {
                            string text = "";
                            // By default this lists unconnected holes. If any unconnected ghost
                            // hole exists and there is at least one non-ghost hole, the list
                            // becomes every non-ghost hole plus the ghost holes that are neither
                            // connected nor decked.
                            List<Borehole> boreholes = Terrain.BoreholesList.Where(bhl => { return !bhl.IsConnected; }).ToList();
                            if (Terrain.BoreholesList.Any(bhl => { return !bhl.IsConnected && bhl.IsGhost; })) {
                                if (Terrain.BoreholesList.Any(bhl => { return !bhl.IsGhost; })) {
                                    boreholes = Terrain.BoreholesList.Where(bhl => { return !bhl.IsGhost; }).ToList();
                                    boreholes.AddRange(Terrain.BoreholesList.Where(bhl => { return bhl.IsGhost; }).Where(bhl => { return !bhl.IsConnected && !bhl.Decked; }).ToList());
                                }
                            }

                            // The text is capped at ten numbers, but the following loop selects
                            // every hole in the list.
                            for (int j = 0; j < boreholes.Count; j++) {
                                if (j == boreholes.Count - 1)
                                    text += boreholes[j].Number.ToString();
                                else
                                    text += boreholes[j].Number.ToString() + ", ";

                                if (j == 9) {
                                    text += "...";
                                    break;
                                }
                            }

                            for (int j = 0; j < boreholes.Count; j++) {
                                boreholes[j].Selected = true;
                            }

                            if (boreholes.Count != 0) {
                                //10000ms = 10s
                                DesktopAlert.Show("Verify the connections of the borehole(s) " + text + "!",
                                    "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections);

                                haveNoProblems = false;
                            }
                        }

                        //Não podem ter comprimento de detonador zero.
                        List<Borehole> connectedBoreholes = Terrain.BoreholesList.Where(bhl => { return bhl.IsConnected; }).ToList();
                        // Flags connected holes with a non-empty WavePath that holds an exact 0
                        // value. Holes with an empty WavePath are never reported here.
                        if (connectedBoreholes.Count() > 0) {
                            if (connectedBoreholes.Any(bhl => bhl.IsConnected && bhl.WavePath.Length != 0 && bhl.WavePath.Any(p => { return p == 0f; }))) {
                                connectedBoreholes = connectedBoreholes.Where(bhl => bhl.IsConnected && bhl.WavePath.Length != 0 && bhl.WavePath.Any((float p) => p == 0f)).ToList();
                                if (connectedBoreholes.Count() > 0) {
                                    string text = "";

                                    for (int j = 0; j < connectedBoreholes.Count(); j++) {
                                        if (j == connectedBoreholes.Count() - 1)
                                            text += connectedBoreholes[j].Number.ToString();
                                        else
                                            text += connectedBoreholes[j].Number.ToString() + ", ";

                                        if (j == 9) {
                                            text += "...";
                                            break;
                                        }
                                    }

                                    // Every flagged hole is selected, even those left out of the
                                    // ten-number text.
                                    for (int j = 0; j < connectedBoreholes.Count(); j++)
                                        connectedBoreholes[j].Selected = true;

                                    //10000ms = 10s
                                    DesktopAlert.Show("Verify the length of the detonators of the borehole(s) " + text + "!",
                                        "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections);

                                    haveNoProblems = false;
                                }
                            }
                        }

                        //Agora verificando se tem problemas com as conexões, verificando as conexões que tem tamanho zero.
                        List<Connection> ListConnections = Terrain.ListConnections;
                        // Only connections whose ManualConnectionLength equals exactly 0.0 are
                        // reported.
                        if (ListConnections.Count() > 0) {
                            ListConnections = ListConnections.Where(con => { return con.ManualConnectionLength == 0.0; }).ToList();
                            if (ListConnections.Count != 0) {
                                string text = "";

                                // Each entry is written as the pair of hole numbers, for example
                                // "12/13".
                                for (int j = 0; j < ListConnections.Count(); j++) {
                                    if (j == ListConnections.Count() - 1)
                                        text += ListConnections[j].Borehole1.Number.ToString() + "/" + ListConnections[j].Borehole2.Number.ToString();
                                    else
                                        text += ListConnections[j].Borehole1.Number.ToString() + "/" + ListConnections[j].Borehole2.Number.ToString() + ", ";

                                    // The break comes before the selection lines. So up to eight
                                    // pairs are shown, and the holes of the eighth and later
                                    // connections are not selected.
                                    if (j == 7) {
                                        text += "...";
                                        break;
                                    }

                                    ListConnections[j].Borehole1.Selected = true;
                                    ListConnections[j].Borehole2.Selected = true;
                                }

                                //10000ms = 10s
                                DesktopAlert.Show("Verify the length of the connections between the borehole(s) " + text + "!",
                                    "\uf12a", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Red, eAlertPosition.TopRight, 10000, 100, resultOfSearchForMistakesConnections);

                                haveNoProblems = false;
                            }
                        }
                    }
                } catch {
                }

                // Shown only when no stage cleared the flag. A stage that threw before reaching an
                // alert leaves the flag true, so this can appear after a stage was abandoned. It
                // uses duration 10, id 1 and no callback.
                if (haveNoProblems) {
                    DesktopAlert.Show("apparently no problems were found.",
                        "\uf00c", eSymbolSet.Awesome, System.Drawing.Color.Empty, eDesktopAlertColor.Green, eAlertPosition.TopRight, 10, 1, null);
                }
            }
            catch (Exception) { }
        }
    }
}
