/*
 * Merges a saved project into the running application. The file's detonators and explosives are
 * added to the existing libraries, and entries whose names collide are renamed. Boreholes,
 * connections, crest and toe, and the cut-and-expand backup geometry are then rebuilt from the
 * file's records. The steps run in a fixed order because later ones look up what earlier ones
 * produced: recorded renames are applied to charge rules, boreholes and connections, connections
 * find boreholes by Number, and lines and zones find geometric points by position. The progress
 * bar advances stage by stage, and any exception stops the rest of the load and is shown in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;

namespace WinFormsGraphicsDevice.Class.SaveFiles {
    public partial class LoadFile {



        /// <summary>
        /// Reads everything from Main.SaveFilesOpenFile, which must already hold the parsed file,
        /// and writes the result into Main and its terrain. Renamed detonator and explosive names
        /// are written back into the file's own records along the way.
        /// </summary>
        private void load_1_2_16() {
            try
            {
                // Drawing is switched off while the terrain lists are swapped out; the catch block
                // switches it back on if loading fails.
                this.Main.canIBeDrawed = false;
                // Borehole, connection, charge rule and crest/toe lists are replaced with empty
                // ones, so earlier terrain content is dropped. The detonator and explosive
                // libraries are not cleared; the file's entries are merged into them.
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                this.Main.AllChargeRules = new List<ChargeRule>();//Inicializa y limpia las reglas de carga del programa
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles SaveFile = Main.SaveFilesOpenFile;

                // Each entry maps a name as written in the file to the name it received in the
                // library. An entry is added for every detonator or explosive appended below, even
                // when the name did not change.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();

                for (int i = 0; i < SaveFile.Detonators.Count; i++) {
                    // Detonators fill 0–20 of the bar. With 10 detonators, i = 5 gives 20 * 0.5 =
                    // 10. An empty list never enters the loop, so the division never sees a zero
                    // count.
                    this.Main.getProgressBarItem().Value = (int)(20 * (i / (double)SaveFile.Detonators.Count));

                    Detonator detonator = SaveFile.Detonators[i];
                    // A detonator identical in all these fields to a library entry is skipped and
                    // gets no rename entry, so later lookups by its name resolve to the existing
                    // library copy.
                    if (!this.Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name && 
                                            x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator)) {

                        bool test = true;
                        int suffix = 2;
                        string oldName = detonator.Name;
                        // Appends an increasing suffix until the name is unused. For example, "A"
                        // taken gives "A(2)"; if "A(2)" is also taken, it gives "A(3)". Each
                        // attempt is built from oldName, so suffixes never stack. If the name is
                        // already free, the loop ends at once and the name is kept.
                        while (test) {
                            if(this.Main.AllDetonators.Any( x => x.Name == detonator.Name)) {
                                detonator.Name = oldName + "(" + suffix.ToString() + ")";
                                suffix++;
                            } else {
                                test = false;
                            }
                        }


                        replacedDetonators.Add(new replacedName {
                            originalName = oldName,
                            replaced = detonator.Name
                        });
                        this.Main.AllDetonators.Add(detonator);
                        
                    }
                }

                for (int i = 0; i < SaveFile.Explosives.Count; i++) {
                    // Explosives fill 20–40 of the bar, using the same formula as the detonators.
                    this.Main.getProgressBarItem().Value = 20 + (int)(20 * (i / (double)SaveFile.Explosives.Count));
                    Explosives explosive = SaveFile.Explosives[i];
                    // Density, length, weight and width count as equal within 0.001, while type
                    // and name must match exactly. Only explosives with no such match are renamed
                    // and added.
                    if (!this.Main.AllExplosives.Any(x => Math.Abs(x.Density - explosive.Density) < 0.001 && Math.Abs(x.Length - explosive.Length) < 0.001 && Math.Abs(x.Weight - explosive.Weight) < 0.001 &&
                                        Math.Abs(x.Width - explosive.Width) < 0.001 && x.TypeExplosive == explosive.TypeExplosive && x.ExplosiveName == explosive.ExplosiveName)) {

                        bool test = true;
                        int suffix = 2;
                        string oldName = explosive.ExplosiveName;
                        while (test) {
                            if (this.Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName)) {
                                explosive.ExplosiveName = oldName + "(" + suffix.ToString() + ")";
                                suffix++;
                            } else {
                                test = false;
                            }
                        }

                        replacedExplosives.Add(new replacedName {
                            originalName = oldName,
                            replaced = explosive.ExplosiveName
                        });
                        this.Main.AllExplosives.Add(explosive);

                    }
                }

                // Charge rules fill 40–60 of the bar. Any rule whose explosive was appended to the
                // library gets that explosive's library name, looked up by the name it had in the
                // file.
                for(int i = 0; i < SaveFile.ChargeRules.Count; i++) {
                    this.Main.getProgressBarItem().Value = 40 + (int)(20 * (i / (double)SaveFile.ChargeRules.Count));
                    if (replacedExplosives.Any(x => x.originalName == SaveFile.ChargeRules[i].Explosive.ExplosiveName)) {
                        Explosives exp = SaveFile.ChargeRules[i].Explosive;
                        replacedName replaced1 = replacedExplosives.First(x => x.originalName == SaveFile.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = replaced1.replaced;
                    }
                }

                // The rules must be in place before the borehole loop, because
                // calculateChargeCylinder below resolves each borehole's ChargeRuleCode against
                // AllChargeRules.
                this.Main.AllChargeRules = SaveFile.ChargeRules;
                for(int i = 0; i < SaveFile.Boreholes.Count; i++) {
                    // Boreholes fill 60–80 of the bar.
                    this.Main.getProgressBarItem().Value = 60 + (int)(20 * (i / (double)SaveFile.Boreholes.Count));

                    // The geometric settings go through the constructor config; every other saved
                    // field is copied onto the new object afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig {
                        Angle = SaveFile.Boreholes[i].Angle,
                        Azimuth = SaveFile.Boreholes[i].Azimuth,
                        Diameter = SaveFile.Boreholes[i].Diameter,
                        Stemming = SaveFile.Boreholes[i].Stemming,
                        Subdrilling = SaveFile.Boreholes[i].Subdrilling
                    });
                    borehole.Label = SaveFile.Boreholes[i].Label;
                    borehole.Comment = SaveFile.Boreholes[i].Comment;
                    borehole.Position = SaveFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = SaveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = SaveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBorehole = SaveFile.Boreholes[i].First;
                    borehole.Number = SaveFile.Boreholes[i].Number;
                    borehole.LineNumber = SaveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = SaveFile.Boreholes[i].ChargeRule;
                    borehole.Type = SaveFile.Boreholes[i].Type;
                    borehole.BoretrackMeasure = SaveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = SaveFile.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = SaveFile.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = SaveFile.Boreholes[i].WaterColumn;
                    borehole.PositionBurden = new Vector3(SaveFile.Boreholes[i].PositionBurden.X, SaveFile.Boreholes[i].PositionBurden.Y, SaveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3(SaveFile.Boreholes[i].PositionSpacing.X, SaveFile.Boreholes[i].PositionSpacing.Y, SaveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = SaveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = SaveFile.Boreholes[i].UseSpacingPosition;
                    borehole.Crushing = SaveFile.Boreholes[i].Crushing;
                    // Runs after the boretrack measures, number and azimuth have been assigned,
                    // since the shape is computed from them.
                    borehole.calculateBoretrackShape();

                    // An empty detonator name leaves the borehole without an in-hole detonator.
                    if (SaveFile.Boreholes[i].DetonatorName != "") {

                        // The rename is written into the file record so the library lookup below
                        // uses the new name.
                        if (replacedDetonators.Any(x => x.originalName == SaveFile.Boreholes[i].DetonatorName)) {
                            boreholesFile save = SaveFile.Boreholes[i];
                            replacedName replaced = replacedDetonators.First(x => x.originalName == SaveFile.Boreholes[i].DetonatorName);
                            save.DetonatorName = replaced.replaced;
                        }

                        // If no library detonator has this name, InholeDetonator stays unset and
                        // the borehole is still added.
                        if (this.Main.AllDetonators.Any(x => x.Name == SaveFile.Boreholes[i].DetonatorName)) {
                            Detonator d = this.Main.AllDetonators.First(x => x.Name == SaveFile.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the library detonator instance.
                            // Electronic ones each get their own copy: its in-hole time is the
                            // borehole's saved DetonatingTime and its surface time is zero, so
                            // per-hole timings stay independent.
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic) {
                                borehole.InholeDetonator = d;
                            } else {
                                borehole.InholeDetonator = new Detonator {
                                    Name = d.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = SaveFile.Boreholes[i].DetonatingTime,
                                    Price = d.Price
                                };
                                borehole.DetonatingTime = SaveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                        
                    }

                    this.Main.getTerrain().BoreholesList.Add(borehole);
                    // The length is applied after the borehole is in the terrain list, and the
                    // charge cylinder is recalculated from it using the rule code copied above.
                    this.Main.getTerrain().BoreholesList.Last().updateLength(SaveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }
                for(int i = 0; i < SaveFile.Connections.Count; i++) {
                    // Connections fill 80–90 of the bar.
                    this.Main.getProgressBarItem().Value = 80 + (int)(10 * (i / (double)SaveFile.Connections.Count));
                    // A renamed detonator is looked up below by its new library name.
                    if (replacedDetonators.Any(x => x.originalName == SaveFile.Connections[i].DetonatorName)) {
                        connectionFile save = SaveFile.Connections[i];
                        replacedName replaced = replacedDetonators.First(x => x.originalName == SaveFile.Connections[i].DetonatorName);
                        save.DetonatorName = replaced.replaced;
                    }

                    // Both boreholes are found by Number and the detonator by name. First throws
                    // if any of them is absent, and the catch then ends the whole load at this
                    // point.
                    Connection connection = new Connection(this.Main) {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(x => x.Number == SaveFile.Connections[i].Borehole1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(x => x.Number == SaveFile.Connections[i].Borehole2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(x => x.Name == SaveFile.Connections[i].DetonatorName)
                    };

                    this.Main.getTerrain().ListConnections.Add(connection);
                    this.Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest and toe point is stored twice: as a raw vector and as a 0.1-radius
                // sphere drawn in the crest or toe colour.
                for(int i = 0; i < SaveFile.Crest.Count; i++) {
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(SaveFile.Crest[i], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(SaveFile.Crest[i]);
                }
                for (int i = 0; i < SaveFile.Toe.Count; i++) {
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(SaveFile.Toe[i], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(SaveFile.Toe[i]);
                }

                // A fresh backup object replaces any earlier one, so previous cut-and-expand
                // geometry is discarded.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                this.Main.backupsForCutAndExpand.benchAzimuth = SaveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file; the
                // other bench values come from the saved backup.
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = SaveFile.BackupBench.benchInclination;
                this.Main.backupsForCutAndExpand.benchLevel = SaveFile.BackupBench.benchLevel;


                // The offset backup is rebuilt only when the file holds at least one entry.
                // Otherwise Main.LineBoreholesOffSetBackup keeps whatever it held before.
                if (SaveFile.BoreholesOffSetToSave != null && SaveFile.BoreholesOffSetToSave.Borehole1 != null && SaveFile.BoreholesOffSetToSave.Borehole1.Count > 0) {
                    this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                    

                    // Borehole1, Borehole2, BoreholeStart, BoreholeLineNumber and BoreholeNumber
                    // are parallel lists read at the same index, so each must be at least as long
                    // as Borehole1.
                    for(int i = 0; i < SaveFile.BoreholesOffSetToSave.Borehole1.Count; i++) {
                        List<LineBoreholesOffSet.VectorsAndBoreholesNumber> vectorsAndNumber = this.Main.LineBoreholesOffSetBackup.vectorsAndNumber;
                        LineBoreholesOffSet.VectorsAndBoreholesNumber andBoreholesNumber = new LineBoreholesOffSet.VectorsAndBoreholesNumber();
                        andBoreholesNumber.boreholeLineNumber = SaveFile.BoreholesOffSetToSave.BoreholeLineNumber[i];
                        andBoreholesNumber.v1 = new Vector3(SaveFile.BoreholesOffSetToSave.Borehole1[i].X, SaveFile.BoreholesOffSetToSave.Borehole1[i].Y, SaveFile.BoreholesOffSetToSave.Borehole1[i].Z);
                        andBoreholesNumber.v2 = new Vector3(SaveFile.BoreholesOffSetToSave.Borehole2[i].X, SaveFile.BoreholesOffSetToSave.Borehole2[i].Y, SaveFile.BoreholesOffSetToSave.Borehole2[i].Z);
                        andBoreholesNumber.vStart = new Vector3(SaveFile.BoreholesOffSetToSave.BoreholeStart[i].X, SaveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, SaveFile.BoreholesOffSetToSave.BoreholeStart[i].Z);
                        andBoreholesNumber.boreholeNumber = SaveFile.BoreholesOffSetToSave.BoreholeNumber[i];
                        vectorsAndNumber.Add(andBoreholesNumber);
                    }

                    // OffSet1[i] and OffSet2[i] are paired into one two-element list per index.
                    for(int i = 0; i < SaveFile.BoreholesOffSetToSave.OffSet1.Count; i++) {
                        List<List<Vector3>> offSets = this.Main.LineBoreholesOffSetBackup.offSets;
                        List<Vector3> vector3List = new List<Vector3>();
                        vector3List.Add(new Vector3(SaveFile.BoreholesOffSetToSave.OffSet1[i].X, SaveFile.BoreholesOffSetToSave.OffSet1[i].Y, SaveFile.BoreholesOffSetToSave.OffSet1[i].Z));
                        vector3List.Add(new Vector3(SaveFile.BoreholesOffSetToSave.OffSet2[i].X, SaveFile.BoreholesOffSetToSave.OffSet2[i].Y, SaveFile.BoreholesOffSetToSave.OffSet2[i].Z));
                        offSets.Add(vector3List);
                    }
                }

                for (int i = 0; i < SaveFile.GeometricPoints.Count; i++) {
                    // Each saved point becomes a 0.3-radius DrawPoint in a fixed colour, with its
                    // circle radius restored from the file.
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(SaveFile.GeometricPoints[i].Position.X, SaveFile.GeometricPoints[i].Position.Y, SaveFile.GeometricPoints[i].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = SaveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f) {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < SaveFile.GeometricLines.Count; i++) {
                    Vector3 v1 = new Vector3(SaveFile.GeometricLines[i].Position1.X, SaveFile.GeometricLines[i].Position1.Y, SaveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(SaveFile.GeometricLines[i].Position2.X, SaveFile.GeometricLines[i].Position2.Y, SaveFile.GeometricLines[i].Position2.Z);
                    bool arrow = SaveFile.GeometricLines[i].UseArrow;
                    // Line endpoints are matched to the points rebuilt above by position within
                    // 0.15. First throws if no point lies that close, which aborts the load.
                    DrawPoint point1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint point2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1, point2, this.Main, arrow));
                }

                // Called once boreholes, connections and backup geometry exist, but before rock
                // properties, blast information, fragmentation and zones are assigned.
                this.Main.afterOpenFile();


                this.Main.RockProperties = SaveFile.RockProperties;
                this.Main.BlastInformation = SaveFile.BlastInformation;
                this.Main.ListFragmentation = SaveFile.ListFragmentation;
                this.Main.eliminateListFragmentation = false;
                this.Main.getTerrain().CenterOfBlast = SaveFile.CenterBlast;

                // Each zone vertex collects every backup point within 0.01 of it. A vertex with no
                // nearby point adds nothing, and one near several points adds them all.
                for (int i = 0; i < SaveFile.GeometricalZone.Count; i++) {
                    List<DrawPoint> pointList = new List<DrawPoint>();
                    for (int j = 0; j < SaveFile.GeometricalZone[i].Count; j++) {
                        for (int k = 0; k < this.Main.backupsForCutAndExpand.geometricalPoints.Count; k++) {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(SaveFile.GeometricalZone[i][j].X, SaveFile.GeometricalZone[i][j].Y, SaveFile.GeometricalZone[i][j].Z)) < 0.01f) {
                                pointList.Add(this.Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // Colour components and labels are read from lists parallel to GeometricalZone
                    // at the same index, and are truncated to integers.
                    int r = (int)SaveFile.GeometricalZoneColor[i].X;
                    int g = (int)SaveFile.GeometricalZoneColor[i].Y;
                    int b = (int)SaveFile.GeometricalZoneColor[i].Z;
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pointList.Select(x => x.sphere.Position).ToList(), Main, pointList, SaveFile.GeometricalZoneLabel[i], new Color(r, g, b)));
                }

                
            }
            catch (Exception ex)
            {
                this.Main.canIBeDrawed = true;
                // Only the exception message is shown. Anything loaded before the failure stays in
                // place.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }



        }
    }
}
