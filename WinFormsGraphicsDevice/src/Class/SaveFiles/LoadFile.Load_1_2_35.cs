/*
 * Loads a project saved in the 1.2.35 format from Main.SaveFilesOpenFile into the running scene.
 * It empties the terrain's borehole, connection, charge rule and crest/toe lists, then merges the
 * file's detonators and explosives into the global catalogs, which are not cleared. An entry whose
 * name clashes with a different existing entry gets a "(n)" suffix. Each added entry is recorded
 * in a rename list, and charge rules, boreholes and connections look up their detonator or
 * explosive through these lists. Boreholes, connections, crest/toe markers, cut-and-expand
 * backups, offsets, geometric points, lines and zones are then rebuilt, moving the progress bar
 * through fixed bands. Any exception stops the load where it is and shows a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Line = WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        //----------------- Load file 1.2.35-----------
        private void load_1_2_35()
        {
            try
            {
                // Drawing is switched off while the scene lists are replaced. Within this method
                // only the catch block sets the flag back to true.
                Main.canIBeDrawed = false;

                // Fresh empty lists drop the previous project's boreholes, connections, rules and
                // crest/toe points. Main.AllDetonators and Main.AllExplosives are kept and merged
                // into below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles openFile = Main.SaveFilesOpenFile;

                // Each record pairs the name stored in the file with the name the entry finally
                // has in the catalog. A record is added for every entry appended to a catalog,
                // even when no rename was needed, so then originalName equals replaced.
                List<replacedName> replacdDetonatorName = new List<replacedName>();
                List<replacedName> replacdExplisiveName = new List<replacedName>();

                for (int i = 0; i < openFile.Detonators.Count;i++)
                {
                    // Detonators fill the 0–20 band of the progress bar. For example, i = 5 of 10
                    // detonators gives 20 * 5 / 10.0 = 10.
                    Main.getProgressBarItem().Value = (int)(20 * i / (double)openFile.Detonators.Count);
                    Detonator d = openFile.Detonators[i];
                    // Non-electronic detonators count as already present only when name, colour,
                    // length, scatter, both delay times and type all match. Electronic ones
                    // compare only name, length, scatter and type, because their firing time is
                    // stored per borehole.
                    if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // When an identical detonator already exists, nothing is added and no
                        // rename record is made. Boreholes and connections that use this name then
                        // resolve to the existing catalog entry.
                        if (!Main.AllDetonators.Any(x => x.Name == d.Name && x.Color == d.Color && x.Length == d.Length 
                        && x.Name == d.Name && x.Scatter == d.Scatter && x.TimeInhole == d.TimeInhole && x.TimeSurface == d.TimeSurface
                        && x.TypeDetonator == d.TypeDetonator))
                        {
                            bool changeName = true;
                            int nTime = 2;
                            string original_name = d.Name;
                            // Tries suffixes until a name is free. If "X" and "X(2)" are taken,
                            // the detonator becomes "X(3)". When the name is not taken at all, the
                            // loop ends on its first pass and the name is unchanged.
                            while (changeName)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == d.Name))
                                {
                                    d.Name = original_name + "(" + nTime + ")";
                                    nTime++;
                                }
                                else
                                {
                                    changeName = false;
                                }
                            }
                            replacdDetonatorName.Add(new replacedName { originalName = original_name, replaced = d.Name });
                            // The object read from the file is itself renamed and appended, so the
                            // catalog holds that same instance.
                            Main.AllDetonators.Add(d);
                        }
                    }
                    else
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == d.Name
                        && x.Length == d.Length && x.Scatter == d.Scatter
                         && x.TypeDetonator == d.TypeDetonator))
                        {

                            // Same suffix search as for non-electronic detonators.
                            bool changeName = true;
                            int nTime = 2;
                            string original_name = d.Name;
                            while (changeName)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == d.Name))
                                {
                                    d.Name = original_name + "(" + nTime + ")";
                                    nTime++;
                                }
                                else
                                {
                                    changeName = false;
                                }
                            }
                            replacdDetonatorName.Add(new replacedName { originalName = original_name, replaced = d.Name });
                            Main.AllDetonators.Add(d);
                        }
                            
                    }
                }

                for(int i=0;i<openFile.Explosives.Count;i++)
                {
                    // Explosives fill the 20–40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20+(int)(20 * i / (double)openFile.Explosives.Count);
                    Explosives exp = openFile.Explosives[i];
                    // Density, length, weight and width match within 0.001; type and name must be
                    // equal. A match means the existing explosive is reused and no record is made.
                    if (!Main.AllExplosives.Any(x => 
                        (Math.Abs(x.Density - exp.Density) < 0.001)
                        && (Math.Abs(x.Length - exp.Length) < 0.001)
                        && (Math.Abs(x.Weight - exp.Weight) < 0.001)
                        && (Math.Abs(x.Width - exp.Width) < 0.001)
                        && x.TypeExplosive == exp.TypeExplosive
                        &&x.ExplosiveName==exp.ExplosiveName))
                    {
                        bool changeName = true;
                        int nTime = 2;
                        string original_name = exp.ExplosiveName;
                        // A clash on name alone, with the other properties different, leads to the
                        // same "(2)", "(3)" suffix search as for detonators.
                        while (changeName)
                        {
                            if(Main.AllExplosives.Any(x => x.ExplosiveName==exp.ExplosiveName))
                            {
                                exp.ExplosiveName = original_name+ "(" + nTime + ")";
                                nTime++;
                            }
                            else
                            {
                                changeName = false;
                            }
                        }
                        replacdExplisiveName.Add(new replacedName { originalName = original_name, replaced = exp.ExplosiveName });
                        Main.AllExplosives.Add(exp);                      
                    }

                }
                for (int i = 0; i < openFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40–60 band of the progress bar.
                    Main.getProgressBarItem().Value = 40+(int)(20 * i / (double)openFile.ChargeRules.Count);
                    // Only rules whose explosive was added to the catalog have a record. The first
                    // record with that original name supplies the catalog name, and it is written
                    // into the rule's own explosive object.
                    if (replacdExplisiveName.Any(x => x.originalName == openFile.ChargeRules[i].Explosive.ExplosiveName))
                    {

                        Explosives exp = openFile.ChargeRules[i].Explosive;
                        replacedName name = replacdExplisiveName.First(x => x.originalName == openFile.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = name.replaced;

                    }

                }
                // The file's rule list replaces the empty list set earlier. It must be in place
                // before the borehole loop, which calculates each charge column from
                // Main.AllChargeRules.
                Main.AllChargeRules = openFile.ChargeRules;

                for (int i = 0; i < openFile.Boreholes.Count; i++)
                {
                    // Boreholes fill the 60–80 band of the progress bar.
                    Main.getProgressBarItem().Value = 60+(int)(20 * i / (double)openFile.Boreholes.Count);
                    // Geometry comes from a default config built from the saved angle, azimuth,
                    // diameter, stemming and subdrilling. The remaining saved fields are copied
                    // onto the new borehole afterwards.
                    Borehole b = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = openFile.Boreholes[i].Angle,
                        Azimuth = openFile.Boreholes[i].Azimuth,
                        Diameter = openFile.Boreholes[i].Diameter,
                        Stemming = openFile.Boreholes[i].Stemming,
                        Subdrilling = openFile.Boreholes[i].Subdrilling
                    }, true);
                    b.Label = openFile.Boreholes[i].Label;
                    b.Comment = openFile.Boreholes[i].Comment;
                    b.Position = openFile.Boreholes[i].Position;
                    b.CylindricalChargeList = openFile.Boreholes[i].CylindricalCharge1;
                    b.CylindricalVoidList = openFile.Boreholes[i].CylindricalVoid1;
                    b.FirstBoreholeLoad = openFile.Boreholes[i].First;
                    b.Number = openFile.Boreholes[i].Number;
                    b.LineNumber = openFile.Boreholes[i].LineNumber;
                    b.ChargeRuleCode = openFile.Boreholes[i].ChargeRule;
                    b.Type = openFile.Boreholes[i].Type;
                    // Saved boretrack points are turned into Vector3 values one by one.
                    b.BoretrackMeasure = openFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X,x.Y,x.Z)).ToList();
                    b.BoretrackNumber = openFile.Boreholes[i].BoretrackNumber;
                    b.BoretrackAzimuth = openFile.Boreholes[i].BoretrackAzimuth;
                    b.WaterColumn = openFile.Boreholes[i].WaterColumn;
                    b.PositionBurden = new Vector3(openFile.Boreholes[i].PositionBurden.X, openFile.Boreholes[i].PositionBurden.Y, openFile.Boreholes[i].PositionBurden.Z);
                    b.PositionSpacing = new Vector3(openFile.Boreholes[i].PositionSpacing.X, openFile.Boreholes[i].PositionSpacing.Y, openFile.Boreholes[i].PositionSpacing.Z);
                    b.UseBurdenVectorPosition = openFile.Boreholes[i].UseBurdenPosition;
                    b.UseSpacingVectorPostion = openFile.Boreholes[i].UseSpacingPosition;
                    b.Crushing = openFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are taken as getCopy() results
                    // rather than the file's own objects.
                    b.Deck = openFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    b.DecksAux = openFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    b.ExtraDetonators = openFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();

                    // Runs only after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth have
                    // been set, since these are assigned just above it.
                    b.calculateBoretrackShape();

                    

                    // An empty detonator name leaves the borehole without an in-hole detonator.
                    if (openFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved name is first mapped to its catalog name in the file record,
                        // so the catalog lookup that follows finds a renamed detonator.
                        if (replacdDetonatorName.Any(x => x.originalName == openFile.Boreholes[i].DetonatorName))
                        {

                            boreholesFile bfile = openFile.Boreholes[i];
                            replacedName name = replacdDetonatorName.First(x => x.originalName == openFile.Boreholes[i].DetonatorName);
                            bfile.DetonatorName = name.replaced;

                        }
                        if (Main.AllDetonators.Any(x => x.Name == openFile.Boreholes[i].DetonatorName))
                        {
                            Detonator d = Main.AllDetonators.First(x => x.Name == openFile.Boreholes[i].DetonatorName);

                            // Non-electronic holes share the catalog instance. Electronic holes
                            // get their own detonator whose in-hole time is the hole's saved
                            // DetonatingTime and whose surface time is 0, so the catalog entry's
                            // own timing values are never written here.
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = d;
                            }
                            else
                            {
                                b.InholeDetonator = new Detonator
                                {
                                    Name = d.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = openFile.Boreholes[i].DetonatingTime,
                                    Price = d.Price
                                };
                                b.DetonatingTime = openFile.Boreholes[i].DetonatingTime;
                            }

                        }
                    }


                    Main.getTerrain().BoreholesList.Add(b);
                    // The saved length is applied after the borehole is in the terrain list. The
                    // charge column is then calculated from its charge rule code against the
                    // loaded rules.
                    Main.getTerrain().BoreholesList.Last().updateLength(openFile.Boreholes[i].Lenght);

                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < openFile.Connections.Count; i++)
                {
                    // Connections fill the 80–90 band of the progress bar.
                    Main.getProgressBarItem().Value = 80+(int)(10 * i / (double)openFile.Connections.Count);

                    // Detonator names are remapped in the file record before the catalog lookup,
                    // in the same way as for boreholes.
                    if (replacdDetonatorName.Any(x => x.originalName == openFile.Connections[i].DetonatorName))
                    {

                        connectionFile cf = openFile.Connections[i];
                        replacedName name = replacdDetonatorName.First(x => x.originalName == openFile.Connections[i].DetonatorName);
                        cf.DetonatorName = name.replaced;

                    }

                    // Both ends are found by borehole Number and the detonator by catalog name. If
                    // no match exists, First throws and control passes to the catch block, with
                    // the connections built so far left in place.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == openFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == openFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == openFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(c);
                    // update() is called on each connection once it is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest
                for (int i = 0; i < openFile.Crest.Count; i++)
                {
                    // Each crest point gets a 0.1 radius sphere in the crest colour. The sphere
                    // list and the point list are filled in step, so index i refers to the same
                    // point in both.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(
                        new Sphere(openFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(openFile.Crest[i]);
                }

                //Toe
                for (int i = 0; i < openFile.Toe.Count; i++)
                {
                    // Toe points are handled like crest points, using the toe colour.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(
                        new Sphere(openFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(openFile.Toe[i]);
                }

                // A new backup object replaces the previous one. Its point and line lists start
                // empty, and the bench values are copied from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();


                Main.backupsForCutAndExpand.benchAzimuth = openFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = openFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = openFile.BackupBench.benchLevel;

                // Offsets are restored only when the file has at least one Borehole1 entry.
                // Otherwise Main.LineBoreholesOffSetBackup keeps whatever value it had before this
                // load.
                if(openFile.BoreholesOffSetToSave!=null && openFile.BoreholesOffSetToSave.Borehole1!=null && openFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // The saved offset data is a set of parallel lists indexed by i.
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
                    // every index of Borehole1.
                    for (int i=0;i< openFile.BoreholesOffSetToSave.Borehole1.Count;i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = openFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(openFile.BoreholesOffSetToSave.Borehole1[i].X, openFile.BoreholesOffSetToSave.Borehole1[i].Y, openFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(openFile.BoreholesOffSetToSave.Borehole2[i].X, openFile.BoreholesOffSetToSave.Borehole2[i].Y, openFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(openFile.BoreholesOffSetToSave.BoreholeStart[i].X, openFile.BoreholesOffSetToSave.BoreholeStart[i].Y, openFile.BoreholesOffSetToSave.BoreholeStart[i].Z),

                            boreholeNumber = openFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }

                    // Entry i of OffSet1 and entry i of OffSet2 together become one two-point list
                    // in offSets.
                    for (int i=0;i<openFile.BoreholesOffSetToSave.OffSet1.Count;i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new System.Collections.Generic.List<Vector3>
                        {
                            new Vector3(openFile.BoreholesOffSetToSave.OffSet1[i].X, openFile.BoreholesOffSetToSave.OffSet1[i].Y, openFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(openFile.BoreholesOffSetToSave.OffSet2[i].X, openFile.BoreholesOffSetToSave.OffSet2[i].Y, openFile.BoreholesOffSetToSave.OffSet2[i].Z)
                        });

                    }

                    


                }

                    // Geometric points are drawn at radius 0.3 in a fixed colour. The saved circle
                    // radius is applied to each point afterwards.
                    for (int i=0;i<openFile.GeometricPoints.Count;i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new DrawPoint(new Vector3(
                            openFile.GeometricPoints[i].Position.X,
                            openFile.GeometricPoints[i].Position.Y, 
                            openFile.GeometricPoints[i].Position.Z), 
                            0.3f, Main.getXNA(), new Color(178, 58, 0))
                        );

                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = openFile.GeometricPoints[i].CircleRadio;
                    // When the radius is below 0.1, both circle vertex buffers are set to null
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Lines store only coordinates. Each end is matched to the first loaded point
                // lying within 0.15 of it, which is why lines must be loaded after points. If no
                // point lies that close, First throws and control passes to the catch block.
                for(int i=0;i<openFile.GeometricLines.Count;i++)
                {
                    Vector3 v1 = new Vector3(
                        openFile.GeometricLines[i].Position1.X,
                        openFile.GeometricLines[i].Position1.Y,
                        openFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(
                        openFile.GeometricLines[i].Position2.X,
                        openFile.GeometricLines[i].Position2.Y,
                        openFile.GeometricLines[i].Position2.Z);

                    bool useArrow = openFile.GeometricLines[i].UseArrow;

                    DrawPoint dp = Main.backupsForCutAndExpand.geometricalPoints.First(
                            x => Vector3.Distance(x.sphere.Position, v1)<0.15f
                        );
                    DrawPoint dt = Main.backupsForCutAndExpand.geometricalPoints.First(
                            x => Vector3.Distance(x.sphere.Position, v2) < 0.15f
                        );

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(
                        dp,
                        dt,
                        Main,
                        useArrow)
                        );
                }
                // afterOpenFile is called before rock properties, blast information, fragmentation
                // and centre of blast are assigned from the file.
                Main.afterOpenFile();


                Main.RockProperties = openFile.RockProperties;
                Main.BlastInformation = openFile.BlastInformation;
                Main.ListFragmentation = openFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = openFile.CenterBlast;


                // Zone vertices are matched to geometric points within 0.01. A vertex near several
                // points adds each of them, and a vertex near none adds nothing.
                // GeometricalZoneColor and GeometricalZoneLabel are read at the same index as the
                // zone.
                for(int i=0;i<openFile.GeometricalZone.Count;i++)
                {
                    List<DrawPoint> geoZonePoints = new List<DrawPoint>();
                    for(int j=0;j<openFile.GeometricalZone[i].Count;j++)
                    {
                        for(int z=0;z<Main.backupsForCutAndExpand.geometricalPoints.Count;z++)
                        {
                            if(Vector3.Distance(
                                Main.backupsForCutAndExpand.geometricalPoints[z].sphere.Position,
                                new Vector3(
                                    openFile.GeometricalZone[i][j].X,
                                    openFile.GeometricalZone[i][j].Y,
                                    openFile.GeometricalZone[i][j].Z
                                    )
                                ) < 0.01f)
                            {
                                geoZonePoints.Add(Main.backupsForCutAndExpand.geometricalPoints[z]);
                            }
                        }
                    }

                    // Colour components are stored as a vector and truncated to int here. For
                    // example, 178.9 becomes 178.
                    int r = (int)openFile.GeometricalZoneColor[i].X;
                    int g = (int)openFile.GeometricalZoneColor[i].Y;
                    int b = (int)openFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(
                        new GeometricalZone(
                            geoZonePoints.Select(x => x.sphere.Position).ToList(), 
                            Main, 
                            geoZonePoints,
                            openFile.GeometricalZoneLabel[i],
                            new Color(r,g,b)));
                }

            }
            catch (Exception ex)
            {
                // Nothing loaded before the failure is rolled back. The drawing flag is turned
                // back on and ex.Message is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
