/*
 * Restores a saved blast design from Main.SaveFilesOpenFile into the shared state held by Main.
 * The terrain's boreholes, connections, charge rules and crest/toe lists are emptied first.
 * Detonators and explosives are instead merged into the global catalogs, and a clashing name gets
 * a numeric suffix. Each added entry's name change is recorded so that later boreholes, charge
 * rules and connections can be pointed at it. The order matters: charge rules before boreholes,
 * boreholes before connections, and geometric points before the lines that join them. The progress
 * bar runs from 0 to 90 across the stages, and any exception ends the load in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Expects Main.SaveFilesOpenFile to already hold the read file. Its lists are used without
        /// null checks, so a missing list throws and ends up in the catch block.
        /// </summary>
        private void load_1_0_4()
        {
            try
            {
                // Drawing is switched off while the lists are rebuilt. This method sets it back to
                // true only in the catch block.
                Main.canIBeDrawed = false;
                // Fresh lists replace the current design rather than adding to it.
                // Main.AllDetonators and Main.AllExplosives are not cleared here, so they keep
                // their entries and the file's entries are merged in.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Each record pairs a file name with the catalog name it was stored under. Entries
                // added without a clash are recorded too, with both names equal.
                List<replacedName> renamedDetonators = new List<replacedName>();
                List<replacedName> renamedExplosives = new List<replacedName>();

                // Detonators: add the ones that are not already known, renaming on name clash
                for (int detonatorIndex = 0; detonatorIndex < saveFile.Detonators.Count; detonatorIndex++)
                {
                    // Stage one fills 0 to 20: with 5 detonators, index 3 gives (int)(20*3/5.0) =
                    // 12. An empty list never enters the loop, so there is no division by zero.
                    Main.getProgressBarItem().Value = (int)(20d * detonatorIndex / saveFile.Detonators.Count);
                    Detonator detonator = saveFile.Detonators[detonatorIndex];

                    // An entry counts as already known only if all seven fields match. The same
                    // name with a different timing or colour is treated as a new detonator and
                    // renamed below.
                    bool alreadyKnown = Main.AllDetonators.Any(x =>
                        x.Name == detonator.Name &&
                        x.Color == detonator.Color &&
                        x.Length == detonator.Length &&
                        x.Scatter == detonator.Scatter &&
                        x.TimeInhole == detonator.TimeInhole &&
                        x.TimeSurface == detonator.TimeSurface &&
                        x.TypeDetonator == detonator.TypeDetonator);

                    if (!alreadyKnown)
                    {
                        int suffix = 2;
                        string originalName = detonator.Name;
                        // Each candidate is rebuilt from originalName, so suffixes don't stack:
                        // "A" becomes "A(2)", then "A(3)" if "A(2)" is also taken.
                        while (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                        {
                            detonator.Name = originalName + "(" + suffix.ToString() + ")";
                            suffix++;
                        }
                        renamedDetonators.Add(new replacedName { originalName = originalName, replaced = detonator.Name });
                        // The file's own Detonator instance goes into the catalog, carrying the
                        // possibly changed Name.
                        Main.AllDetonators.Add(detonator);
                    }
                }

                // Explosives: add the ones that are not already known, renaming on name clash
                for (int explosiveIndex = 0; explosiveIndex < saveFile.Explosives.Count; explosiveIndex++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20d * explosiveIndex / saveFile.Explosives.Count);
                    Explosives explosive = saveFile.Explosives[explosiveIndex];

                    // The four numeric fields match within 0.001, so a saved density of 1.2004
                    // still equals 1.2. Type and name must match exactly.
                    bool alreadyKnown = Main.AllExplosives.Any(x =>
                        Math.Abs(x.Density - explosive.Density) < 0.001 &&
                        Math.Abs(x.Length - explosive.Length) < 0.001 &&
                        Math.Abs(x.Weight - explosive.Weight) < 0.001 &&
                        Math.Abs(x.Width - explosive.Width) < 0.001 &&
                        x.TypeExplosive == explosive.TypeExplosive &&
                        x.ExplosiveName == explosive.ExplosiveName);

                    if (!alreadyKnown)
                    {
                        int suffix = 2;
                        string originalName = explosive.ExplosiveName;
                        while (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                        {
                            explosive.ExplosiveName = originalName + "(" + suffix.ToString() + ")";
                            suffix++;
                        }
                        renamedExplosives.Add(new replacedName { originalName = originalName, replaced = explosive.ExplosiveName });
                        Main.AllExplosives.Add(explosive);
                    }
                }

                // Charge rules: point them to the renamed explosives
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // The charge rule's Explosive object is renamed in place. When two records
                    // share an original name, First uses the earliest one.
                    Main.getProgressBarItem().Value = 40 + (int)(20d * i / saveFile.ChargeRules.Count);
                    string explosiveName = saveFile.ChargeRules[i].Explosive.ExplosiveName;
                    if (renamedExplosives.Any(x => x.originalName == explosiveName))
                    {
                        Explosives ruleExplosive = saveFile.ChargeRules[i].Explosive;
                        replacedName renamed = renamedExplosives.First(x => x.originalName == explosiveName);
                        ruleExplosive.ExplosiveName = renamed.replaced;
                    }
                }
                // The file's list itself becomes the global rule list. It must be set before the
                // borehole loop, whose charge calculation reads Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;

                // Boreholes
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20d * i / saveFile.Boreholes.Count);

                    // Only the five geometry values go through the config object; every other
                    // field is copied onto the new borehole afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    });
                    borehole.Label = saveFile.Boreholes[i].Label;
                    borehole.Comment = saveFile.Boreholes[i].Comment;
                    borehole.Position = saveFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBorehole = saveFile.Boreholes[i].First;
                    borehole.Number = saveFile.Boreholes[i].Number;
                    borehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    borehole.Type = saveFile.Boreholes[i].Type;
                    // Saved track points are turned into Vector3 values. calculateBoretrackShape
                    // must run after both BoretrackMeasure and BoretrackNumber are set.
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack
                        .Select(x => new Vector3(x.X, x.Y, x.Z))
                        .ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    borehole.calculateBoretrackShape();

                    // An empty name means the hole has no in-hole detonator, and InholeDetonator
                    // keeps whatever the constructor gave it.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved record's name is changed to the renamed catalog entry so the
                        // lookup below finds the detonator added from this file. If no catalog
                        // entry has the name, the hole is left without one and no error is raised.
                        if (renamedDetonators.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            boreholesFile savedBorehole = saveFile.Boreholes[i];
                            replacedName renamed = renamedDetonators.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            savedBorehole.DetonatorName = renamed.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The saved length is applied only after the hole is in the list. The charge
                    // cylinders are then built from its ChargeRuleCode against the rules loaded
                    // above.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(
                        Main.getTerrain().BoreholesList.Last().ChargeRuleCode,
                        Main.getTerrain().BoreholesList.Last(),
                        Main.AllChargeRules);
                }

                // Connections
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill 80 to 90, so the bar stops at 90 here.
                    Main.getProgressBarItem().Value = 80 + (int)(10d * i / saveFile.Connections.Count);

                    // The saved connection's detonator name is changed in place, the same way as
                    // for boreholes, before the catalog lookup.
                    if (renamedDetonators.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile savedConnection = saveFile.Connections[i];
                        replacedName renamed = renamedDetonators.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        savedConnection.DetonatorName = renamed.replaced;
                    }

                    // Both endpoints are found by borehole Number, and the detonator by name. If
                    // any of these has no match, First throws and the whole load drops into the
                    // catch. If several boreholes share a number, the first one is used.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(connection);
                    // update runs on the connection only after both boreholes and the detonator
                    // are assigned.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe
                for (int crestIndex = 0; crestIndex < saveFile.Crest.Count; crestIndex++)
                {
                    // Each crest point is stored twice at the same index: as a sphere marker of
                    // radius 0.1 in the crest colour, and as the raw position.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[crestIndex], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[crestIndex]);
                }
                for (int toeIndex = 0; toeIndex < saveFile.Toe.Count; toeIndex++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[toeIndex], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[toeIndex]);
                }

                // Bench backup and geometric elements
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                for (int pointIndex = 0; pointIndex < saveFile.GeometricPoints.Count; pointIndex++)
                {
                    Vector3 pointPosition = new Vector3(
                        saveFile.GeometricPoints[pointIndex].Position.X,
                        saveFile.GeometricPoints[pointIndex].Position.Y,
                        saveFile.GeometricPoints[pointIndex].Position.Z);
                    // Every point gets the same marker radius of 0.3 and a fixed colour; only the
                    // circle radius comes from the file.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(pointPosition, 0.3f, Main.getXNA(), new Color(178, 58, 0)));

                    DrawPoint lastPoint = Main.backupsForCutAndExpand.geometricalPoints.Last();
                    lastPoint.circleRadio = saveFile.GeometricPoints[pointIndex].CircleRadio;
                    // A radius below 0.1 counts as no circle, so both circle buffers are cleared
                    // before updateCircle runs.
                    if (lastPoint.circleRadio < 0.1f)
                    {
                        lastPoint.VertexBufferCircuference = null;
                        lastPoint.VertexBufferCircle = null;
                    }
                    lastPoint.updateCircle();
                }

                for (int lineIndex = 0; lineIndex < saveFile.GeometricLines.Count; lineIndex++)
                {
                    Vector3 start = new Vector3(
                        saveFile.GeometricLines[lineIndex].Position1.X,
                        saveFile.GeometricLines[lineIndex].Position1.Y,
                        saveFile.GeometricLines[lineIndex].Position1.Z);
                    Vector3 end = new Vector3(
                        saveFile.GeometricLines[lineIndex].Position2.X,
                        saveFile.GeometricLines[lineIndex].Position2.Y,
                        saveFile.GeometricLines[lineIndex].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[lineIndex].UseArrow;

                    // Lines store positions, not point references. Each end is matched to the
                    // first loaded point whose sphere lies within 0.15 of it, and the load throws
                    // if there is none.
                    DrawPoint startPoint = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, start) < 0.15f);
                    DrawPoint endPoint = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, end) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(startPoint, endPoint, Main, useArrow));
                }

                // RockProperties and BlastInformation are assigned only after afterOpenFile
                // returns.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
            }
            catch (Exception ex)
            {
                // Whatever was already replaced or merged before the exception stays in place.
                // Only drawing is switched back on before the error is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
