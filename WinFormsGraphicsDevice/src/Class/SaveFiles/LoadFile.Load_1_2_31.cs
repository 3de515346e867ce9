/*
 * Rebuilds a saved blast design inside the shared Main object and its terrain, reading every
 * section from Main.SaveFilesOpenFile. Saved detonators and explosives are merged into the global
 * catalogs first, and any name clash is resolved by renaming. The replacedName lists then carry
 * those new names into the charge rules, boreholes and connections that refer to them. The order
 * of the steps matters: catalogs before rules and boreholes, boreholes before connections (matched
 * by Number), and geometric points before the lines and zones that are matched to them by
 * position. The progress bar moves from 0 to 20 for detonators, 20 to 40 for explosives, 40 to 60
 * for rules, 60 to 80 for boreholes and 80 to 90 for connections.
 */
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
    using Microsoft.Xna.Framework;
    using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
    using WinFormsGraphicsDevice.Class.General_Class;
    using Microsoft.Xna.Framework.Graphics;
    using System.Linq;
    using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
    using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
    using WinFormsGraphicsDevice.Class.Elements_Class;

    public partial class LoadFile
    {
        /// <summary>
        /// Loader for this save layout. It empties the terrain's boreholes, connections, charge
        /// rules and crest/toe lists, then rebuilds them from Main.SaveFilesOpenFile. Any exception
        /// ends the load where it happens and is shown to the user, and a partial design can remain.
        /// </summary>
        private void load_1_2_31()
        {
            try
            {
                // Drawing is switched off while the terrain lists below are swapped for empty
                // ones. The catch block switches it back on if loading fails part way.
                Main.canIBeDrawed = false;
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Every section restored below is read from this one object. Some of its records
                // are edited in place when names are remapped.
                saveFiles file = Main.SaveFilesOpenFile;

                // Each entry pairs a saved name with the name it ended up with in the global
                // catalog. Later sections use these pairs to remap references. Only items that
                // were actually added get an entry, so a name that matched an existing identical
                // item is left as it is.
                List<replacedName> detonatorList = new List<replacedName>();
                List<replacedName> explosivesList = new List<replacedName>();

                for (int i = 0; i < file.Detonators.Count; i++)
                {
                    // The 20.0 literal forces floating division before the cast. For example, i =
                    // 5 of 10 detonators gives (int)(100.0 / 10) = 10.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / file.Detonators.Count);
                    Detonator actualDetonator = file.Detonators[i];
                    // All listed properties are compared exactly. If an identical detonator
                    // already exists, the saved one is dropped and its name already resolves to
                    // the existing entry.
                    if (!Main.AllDetonators.Any(x => x.Name == actualDetonator.Name && x.Color == actualDetonator.Color && x.Length == actualDetonator.Length && x.Name == actualDetonator.Name && x.Scatter == actualDetonator.Scatter && x.TimeInhole == actualDetonator.TimeInhole && x.TimeSurface == actualDetonator.TimeSurface && x.TypeDetonator == actualDetonator.TypeDetonator))//If the saved detonator doesn't match any with the same properties, it is added
                    {
                        // The loop tries the original name, then "Name(2)", "Name(3)" and so on.
                        // For example, if "A" and "A(2)" are taken, the detonator becomes "A(3)".
                        // Each test uses the name most recently assigned.
                        bool nameRepeat = true;
                        int cont = 2;
                        string name = actualDetonator.Name;
                        while (nameRepeat)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == actualDetonator.Name))//If a detonator with the same name is added, it will add (i) at the end
                            {
                                actualDetonator.Name = name + '(' + cont + ')';
                                cont++;
                            }
                            else
                            {
                                nameRepeat = false;
                            }
                        }
                        // The pair is recorded even when no rename happened, in which case
                        // originalName equals replaced and the remap further down has no effect.
                        detonatorList.Add(new replacedName { originalName = name, replaced = actualDetonator.Name });
                        // The saved Detonator object itself goes into the catalog, so later
                        // lookups by name return this same instance.
                        Main.AllDetonators.Add(actualDetonator);
                    }
                }
                for (int i = 0; i < file.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / file.Explosives.Count);
                    Explosives actualExplosives = file.Explosives[i];

                    // Density, Length, Weight and Width match within 0.001, while type and name
                    // must be exactly equal. Anything outside these limits counts as a new
                    // explosive.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - actualExplosives.Density) < 0.001 && Math.Abs(x.Length - actualExplosives.Length) < 0.001 && Math.Abs(x.Weight - actualExplosives.Weight) < 0.001 && Math.Abs(x.Width - actualExplosives.Width) < 0.001 && x.TypeExplosive == actualExplosives.TypeExplosive && x.ExplosiveName == actualExplosives.ExplosiveName))//If the explosive isn't added
                    {
                        // The same clash rule as for detonators applies: suffixes (2), (3) and so
                        // on are tried until ExplosiveName is unused in AllExplosives.
                        bool nameRepeat = true;
                        int cont = 2;
                        string name = actualExplosives.ExplosiveName;
                        while (nameRepeat)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == actualExplosives.ExplosiveName))//If a explosive with the same name is added, it will add (i) at the end
                            {
                                actualExplosives.ExplosiveName = name + '(' + cont + ')';
                                cont++;
                            }
                            else
                            {
                                nameRepeat = false;
                            }
                        }
                        explosivesList.Add(new replacedName { originalName = name, replaced = actualExplosives.ExplosiveName });
                        Main.AllExplosives.Add(actualExplosives);
                    }
                }
                // This must run before the boreholes, because their charge cylinders are computed
                // from these rules and need the explosive names that now exist in the catalog.
                for (int i = 0; i < file.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / file.ChargeRules.Count);
                    if (explosivesList.Any(x => x.originalName == file.ChargeRules[i].Explosive.ExplosiveName))//If the name of the explosive is replaced
                    {
                        // The rule's own Explosive object is renamed in place, so the rule keeps
                        // its other properties and only the name changes.
                        Explosives explosive = file.ChargeRules[i].Explosive;
                        replacedName a = explosivesList.First(x => x.originalName == file.ChargeRules[i].Explosive.ExplosiveName);//Finds the info of the replaced name
                        explosive.ExplosiveName = a.replaced;//replaces the name
                    }
                }
                // The saved list itself replaces the empty list created at the start, with its
                // explosive names already remapped.
                Main.AllChargeRules = file.ChargeRules;

                for (int i = 0; i < file.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / file.Boreholes.Count);
                    // Geometry settings come in through DefaultBoreholeConfig. Every other
                    // property is assigned one by one from the saved record afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig { Angle = file.Boreholes[i].Angle, Azimuth = file.Boreholes[i].Azimuth, Diameter = file.Boreholes[i].Diameter, Stemming = file.Boreholes[i].Stemming, Subdrilling = file.Boreholes[i].Subdrilling }, true);
                    borehole.Label = file.Boreholes[i].Label;
                    borehole.Comment = file.Boreholes[i].Comment;
                    borehole.Position = file.Boreholes[i].Position;
                    // The charge and void lists are assigned as the saved list objects. Deck,
                    // DecksAux and ExtraDetonators below are instead rebuilt from each element's
                    // getCopy result.
                    borehole.CylindricalChargeList = file.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = file.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBoreholeLoad = file.Boreholes[i].First;
                    borehole.Number = file.Boreholes[i].Number;
                    borehole.LineNumber = file.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = (file.Boreholes[i].ChargeRule);
                    borehole.Type = file.Boreholes[i].Type;
                    // The saved boretrack points are converted into XNA Vector3 values, one per
                    // point, in the saved order.
                    borehole.BoretrackMeasure = file.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = file.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = file.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = file.Boreholes[i].WaterColumn;
                    borehole.PositionBurden = new Vector3(file.Boreholes[i].PositionBurden.X, file.Boreholes[i].PositionBurden.Y, file.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3(file.Boreholes[i].PositionSpacing.X, file.Boreholes[i].PositionSpacing.Y, file.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = file.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = file.Boreholes[i].UseSpacingPosition;
                    borehole.Crushing = file.Boreholes[i].Crushing;
                    borehole.Deck = file.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    borehole.DecksAux = file.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    borehole.ExtraDetonators = file.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    // This is called only after the boretrack measures, number and azimuth have
                    // been assigned, so it works from the loaded values.
                    borehole.calculateBoretrackShape();
                    // An empty DetonatorName means no in-hole detonator was saved, and
                    // InholeDetonator is not set here.
                    if (file.Boreholes[i].DetonatorName != "")
                    {
                        if (detonatorList.Any(x => x.originalName == file.Boreholes[i].DetonatorName))//If the name of the detonator was replaced
                        {
                            // The saved record's detonator name is changed to the name the
                            // detonator received when it was merged above, so the catalog lookup
                            // below can match it.
                            boreholesFile alt = file.Boreholes[i];
                            replacedName a = detonatorList.First(x => x.originalName == file.Boreholes[i].DetonatorName);//Find the info of the replacement
                            alt.DetonatorName = a.replaced;//replace the name
                        }
                        //To be sure that the borehole has a detonator
                        if (Main.AllDetonators.Any(x => x.Name == file.Boreholes[i].DetonatorName))
                        {
                            Detonator detonatorProperties = Main.AllDetonators.First(x => x.Name == file.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the catalog instance. Electronic holes
                            // get their own Detonator with the saved per-hole delay, so two holes
                            // using one catalog entry can fire at different times. For example, a
                            // saved DetonatingTime of 125 gives TimeInhole 125 and TimeSurface 0.
                            if (detonatorProperties.TypeDetonator != Detonator.typeOfDetonator.Electronic)//If the detonator isn't electronic
                            {
                                borehole.InholeDetonator = detonatorProperties;
                            }
                            else//If is electronic
                            {
                                borehole.InholeDetonator = new Detonator
                                {
                                    Name = detonatorProperties.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = file.Boreholes[i].DetonatingTime,
                                    Price = detonatorProperties.Price,
                                };
                                borehole.DetonatingTime = file.Boreholes[i].DetonatingTime;//Saves the detonating time in the borehole
                            }
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The length is applied after the borehole is added, through Last(), which is
                    // the borehole just added.
                    Main.getTerrain().BoreholesList.Last().updateLength(file.Boreholes[i].Lenght);//Updates the lenght, so it has an efect on the angle
                    // The cylinder is computed from the borehole's ChargeRuleCode against
                    // AllChargeRules, which by now holds the saved rules with remapped explosives.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);//Generates the cylinder with the charge
                }

                for (int i = 0; i < file.Connections.Count; i++)
                {
                    // Connections fill the progress range 80 to 90. The stages after this do not
                    // move the bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / file.Connections.Count);
                    if (detonatorList.Any(x => x.originalName == file.Connections[i].DetonatorName))//If the detonator name is changed
                    {
                        // The saved connection record is edited so the catalog lookup below uses
                        // the renamed detonator.
                        connectionFile conn = file.Connections[i];
                        replacedName a = detonatorList.First(x => x.originalName == file.Connections[i].DetonatorName);//Find the info of the replacement
                        conn.DetonatorName = a.replaced;//replace the name
                    }
                    // Both ends are found by borehole Number, so if two boreholes share a number
                    // the first loaded is used. First throws if a number or detonator name is
                    // missing, which sends control to the catch and skips every later section.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == file.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == file.Connections[i].Borehole2),
                        Main = this.Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == file.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(connection);
                    // update is called only after the connection's two boreholes and its detonator
                    // are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each saved point is stored twice: as a drawable sphere of radius 0.1 in the
                // crest colour, and as the raw vector. Both lists grow in the same index order.
                for (int i = 0; i < file.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(file.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));//Add the crest and toe again
                    Main.getTerrain().CrestAndToe.Crest.Add(file.Crest[i]);
                }
                // Toe points follow the same pattern as the crest points, using the toe colour.
                for (int i = 0; i < file.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(file.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(file.Toe[i]);
                }

                // A new backup object replaces the previous one. The point and line lists are
                // created here before they are filled below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                //Stored elements
                Main.backupsForCutAndExpand.benchAzimuth = file.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                // Azimuth, inclination and level are restored from the saved bench.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = file.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = file.BackupBench.benchLevel;

                #region Lines of boreholes off set
                // The offset backup is restored only when the section exists and has at least one
                // Borehole1 entry. Otherwise LineBoreholesOffSetBackup is left as it was.
                if (file.BoreholesOffSetToSave != null && file.BoreholesOffSetToSave.Borehole1 != null && file.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // The saved arrays are parallel and indexed by i, so BoreholeLineNumber,
                    // Borehole2, BoreholeStart and BoreholeNumber must have at least
                    // Borehole1.Count elements. If not, an index exception reaches the catch.
                    for (int i = 0; i < file.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = file.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(file.BoreholesOffSetToSave.Borehole1[i].X, file.BoreholesOffSetToSave.Borehole1[i].Y, file.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(file.BoreholesOffSetToSave.Borehole2[i].X, file.BoreholesOffSetToSave.Borehole2[i].Y, file.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(file.BoreholesOffSetToSave.BoreholeStart[i].X, file.BoreholesOffSetToSave.BoreholeStart[i].Y, file.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = file.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }
                    // Each saved pair OffSet1[i] and OffSet2[i] becomes one two-point list, so
                    // OffSet2 must be at least as long as OffSet1.
                    for (int i = 0; i < file.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(file.BoreholesOffSetToSave.OffSet1[i].X, file.BoreholesOffSetToSave.OffSet1[i].Y, file.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(file.BoreholesOffSetToSave.OffSet2[i].X, file.BoreholesOffSetToSave.OffSet2[i].Y, file.BoreholesOffSetToSave.OffSet2[i].Z) });
                    }
                }
                #endregion

                // Points are restored before lines and zones, because both of those find their
                // points by position in this list.
                for (int i = 0; i < file.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(file.GeometricPoints[i].Position.X, file.GeometricPoints[i].Position.Y, file.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = file.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1, for example 0.05, clears both circle vertex buffers
                    // before updateCircle is called.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                for (int i = 0; i < file.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(file.GeometricLines[i].Position1.X, file.GeometricLines[i].Position1.Y, file.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(file.GeometricLines[i].Position2.X, file.GeometricLines[i].Position2.Y, file.GeometricLines[i].Position2.Z);
                    bool useArrow = file.GeometricLines[i].UseArrow;
                    // Each endpoint is matched to the first stored point within 0.15 units. If no
                    // point is that close, First throws and the load stops in the catch.
                    DrawPoint firstPoint = (Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f));
                    DrawPoint secondPoint = (Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f));
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(firstPoint, secondPoint, Main, useArrow));
                }
                // This runs after the terrain, catalogs and backups are rebuilt but before rock
                // properties, blast information, fragmentation and blast centre are assigned.
                Main.afterOpenFile();
                Main.RockProperties = file.RockProperties;
                Main.BlastInformation = file.BlastInformation;
                Main.ListFragmentation = file.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = file.CenterBlast;
                #region Geometrical zone
                
                // Each saved zone vertex is compared with every stored point within 0.01 units,
                // and every point that close is added. A vertex can therefore add none, one or
                // several points, in the order the vertices were saved.
                for (int k = 0; k < file.GeometricalZone.Count; k++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int i = 0; i < file.GeometricalZone[k].Count; i++)//For each point
                    {
                        for (int j = 0; j < Main.backupsForCutAndExpand.geometricalPoints.Count; j++)//For each point stored in the backup points for Cut and expand
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[j].sphere.Position, new Vector3(file.GeometricalZone[k][i].X, file.GeometricalZone[k][i].Y, file.GeometricalZone[k][i].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[j]);//Add the point to the list of points
                            }
                        }
                    }
                    // The colour components are saved as a vector and truncated to int. For
                    // example, X = 200.7 gives r = 200. GeometricalZoneColor and
                    // GeometricalZoneLabel are indexed by k alongside GeometricalZone.
                    int r = (int)file.GeometricalZoneColor[k].X;
                    int g = (int)file.GeometricalZoneColor[k].Y;
                    int b = (int)file.GeometricalZoneColor[k].Z;
                    // The zone is given both the matched points' positions and the DrawPoint
                    // objects themselves.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, file.GeometricalZoneLabel[k], new Color(r, g, b)));//Add the zone
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Drawing is switched back on, so whatever was loaded before the failure stays
                // visible and usable.
                Main.canIBeDrawed = true;
                // Only the exception message is shown. No exception details are kept after this
                // point.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
