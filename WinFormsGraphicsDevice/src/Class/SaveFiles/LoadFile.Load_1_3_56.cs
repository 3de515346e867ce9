using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using System.Windows.Forms.DataVisualization.Charting;
using Calvobex.GoogleMap.WinForms;
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Class that load files
    /// </summary>
    public partial class LoadFile
    {
        /// <summary>
        /// First version of load files, an easy version
        /// </summary>
        private void load_1_3_56()
        {
            /// To dont draw the terrain while it is changing
            try
            {
                // Drawing is switched off first so the view never renders lists that are half
                // replaced below. Drawing is turned back on in the catch block.
                Main.canIBeDrawed = false;
                /// initialiting the elements of the class to load
                Main.getTerrain().BoreholesList = new List<Borehole>();
                // New lists make the load replace the current boreholes, connections and charge
                // rules instead of adding to them.
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                // Crest and toe keep a sphere list and a point list side by side. Both are reset
                // together so their indices stay paired.
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();
                /// Loading the save file
                saveFiles aux = Main.SaveFilesOpenFile;
                // These lists map each name from the file to the name it was given here.
                // Boreholes, charge rules and connections still carry the file's names and are
                // looked up through these lists.
                List<replacedName> originalDetonatorName = new List<replacedName>();
                List<replacedName> originalExplosiveName = new List<replacedName>();
                /// Load the file into the variables

                Main.TheoreticalBurden = aux.TheoreticalBurden;
                Main.TheoreticalSpacing = aux.TheoreticalSpacing;
                Main.MapInformationAndStructures = aux.MapInformationAndStructures;
                /// change the name of every single detonator if needed
                for (var i = 0; i < aux.Detonators.Count; i++)
                {
                    /// update the progressbar
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / aux.Detonators.Count);
                    // This is the object from the save file itself. Renaming it changes the file
                    // data, and this same instance is what gets added to AllDetonators.
                    var det = aux.Detonators[i];
                    /// if the detonator is not electronic
                    if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        /// if there is a detonator with the same properties it will use that detonator instead
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name
                       && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                        {
                            ///The name is different, so it has to change the detonator name 
                            bool exists = true;
                            /// a previous name is required
                            string previousName = det.Name;
                            // The suffix starts at 2. If "A" is taken the name becomes "A(2)", and
                            // if that is also taken it becomes "A(3)".
                            int cont = 2;
                            // The first pass checks the unchanged name. When it is free, the name
                            // stays as it is, but a mapping from the name to itself is still
                            // recorded.
                            while (exists)
                            {
                                /// checks if there is any detonator with the same name
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    /// updates the detonator name with the number after it
                                    det.Name = previousName + "(" + cont.ToString() + ")";
                                    cont++;
                                }
                                else
                                {
                                    /// breaks the loop
                                    exists = false;
                                }
                            }
                            /// saves the new replace for the detonators
                            originalDetonatorName.Add(new replacedName { originalName = previousName, replaced = det.Name });
                            /// adds the new detonator
                            Main.AllDetonators.Add(det);
                        }
                    }
                    /// if the detonator is electronic
                    else
                    {
                        /// if there is a detonator with the same properties it will use that detonator instead
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length
                       && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator))
                        {
                            /// The name is different, so it has to change the detonator name 
                            bool exists = true;
                            /// a previous name is required
                            string previousName = det.Name;
                            // The same suffix rule applies here. A clash with "E" gives "E(2)",
                            // then "E(3)".
                            int cont = 2;
                            while (exists)
                            {
                                /// checks if there is any detonator with the same name
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    /// updates the detonator name with the number after it
                                    det.Name = previousName + "(" + cont.ToString() + ")";
                                    cont++;
                                }
                                else
                                {
                                    /// breaks the loop
                                    exists = false;
                                }
                            }
                            /// saves the new replace for the detonators
                            originalDetonatorName.Add(new replacedName { originalName = previousName, replaced = det.Name });
                            /// adds the new detonator
                            Main.AllDetonators.Add(det);
                        }
                    }
                }
                /// Load all the explosives that are in the save file
                List<Explosives> aux2 = new List<Explosives>();
                // Explosives are staged in aux2 and only added after unused ones are filtered out.
                for (var i = 0; i < aux.Explosives.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(20 + 20 * (double)i / aux.Explosives.Count);

                    Explosives exp = aux.Explosives[i];
                    /// if there is any explosive that has the same properties it will use that explosive instead
                    if (!Main.AllExplosives.Any(x =>
                    Math.Abs(x.Density - exp.Density) < 0.001 &&
                    Math.Abs(x.Length - exp.Length) < 0.001 &&
                    Math.Abs(x.Weight - exp.Weight) < 0.001 &&
                    Math.Abs(x.Width - exp.Width) < 0.001 &&
                    x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        /// The name is different, so it has to change the explosive name 
                        bool exists = true;
                        /// a previous name is required
                        string previousName = exp.ExplosiveName;
                        int cont = 2;
                        while (exists)
                        {
                            /// checks if there is any explosive with the same name
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                /// updates the explosive name with the number after it
                                exp.ExplosiveName = previousName + "(" + cont.ToString() + ")";
                                cont++;
                            }
                            else
                            {
                                /// breaks the loop
                                exists = false;
                            }
                        }
                        /// saves the new replace for the explosives
                        originalExplosiveName.Add(new replacedName { originalName = previousName, replaced = exp.ExplosiveName });
                        /// adds the new explosive
                        aux2.Add(exp);
                    }
                }
                /// removes all the unnecessary explosive
                aux2 = aux2.Where((x, i) => aux.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == originalExplosiveName[i].originalName) || aux.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                /// Loads the explosives
                Main.AllExplosives.AddRange(aux2);
                /// changes the explosive name of the charge rules if it was replaced
                for (var i = 0; i < aux.ChargeRules.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(40 + 20 * (double)i / aux.ChargeRules.Count);

                    /// changes the explosive in the explosive name of the charge rule
                    if (originalExplosiveName.Any(x => x.originalName == aux.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        // The explosive inside the rule is edited in place, so the rule list
                        // assigned to AllChargeRules carries the new name.
                        var auxw = aux.ChargeRules[i].Explosive;
                        var aux44 = originalExplosiveName.First(x => x.originalName == aux.ChargeRules[i].Explosive.ExplosiveName);
                        auxw.ExplosiveName = aux44.replaced;
                    }
                }

                /// loads all the charge Rules
                Main.AllChargeRules = aux.ChargeRules;
                /// loads all the boreholes and their data to the table
                for (var i = 0; i < aux.Boreholes.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(60 + 20 * (double)i / aux.Boreholes.Count);

                    /// if the inputed explosive is not currently used in the properties, it will add it
                    if (aux.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // The manually entered explosive of a borehole is added when no explosive
                        // with its name exists yet.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == aux.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(aux.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(aux.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == aux.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            /// if the explosive had the same name but different properties, it will change the name
                            string backupExpName = aux.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // This finds the first free suffix, starting at 2. If "X" and "X(2)"
                            // exist, the new name is "X(3)".
                            int backupNumber = 2; ;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                            {
                                backupNumber++;
                            }
                            string changeName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string oldName = aux.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            /// change this and all the later boreholes.
                            for (var j = i; j < aux.Boreholes.Count; j++)
                            {
                                if (aux.Boreholes[j].InputedChargeExplosive.ExplosiveName == oldName)
                                {
                                    aux.Boreholes[j].InputedChargeExplosive.ExplosiveName = changeName;
                                }
                            }
                            Main.AllExplosives.Add(aux.Boreholes[i].InputedChargeExplosive);
                        }
                    }
                    /// loads the borehole with the data
                    Borehole added11 = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = aux.Boreholes[i].Angle,
                        Azimuth = aux.Boreholes[i].Azimuth,
                        Diameter = aux.Boreholes[i].Diameter,
                        Stemming = aux.Boreholes[i].Stemming,
                        Subdrilling = aux.Boreholes[i].Subdrilling
                    }, true);
                    added11.Label = aux.Boreholes[i].Label;
                    added11.Comment = aux.Boreholes[i].Comment;
                    added11.Position = aux.Boreholes[i].Position;
                    added11.CylindricalChargeList = aux.Boreholes[i].CylindricalCharge1;
                    added11.CylindricalVoidList = aux.Boreholes[i].CylindricalVoid1;
                    added11.FirstBoreholeLoad = aux.Boreholes[i].First;
                    added11.Number = aux.Boreholes[i].Number;
                    added11.LineNumber = aux.Boreholes[i].LineNumber;
                    added11.ChargeRuleCode = aux.Boreholes[i].ChargeRule;
                    added11.Type = aux.Boreholes[i].Type;
                    added11.BoretrackMeasure = aux.Boreholes[i].Boretrack.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
                    added11.BoretrackNumber = aux.Boreholes[i].BoretrackNumber;
                    added11.BoretrackAzimuth = aux.Boreholes[i].BoretrackAzimuth;
                    added11.WaterColumn = aux.Boreholes[i].WaterColumn;
                    added11.PositionBurden = new Microsoft.Xna.Framework.Vector3(aux.Boreholes[i].PositionBurden.X, aux.Boreholes[i].PositionBurden.Y, aux.Boreholes[i].PositionBurden.Z);
                    added11.PositionSpacing = new Microsoft.Xna.Framework.Vector3(aux.Boreholes[i].PositionSpacing.X, aux.Boreholes[i].PositionSpacing.Y, aux.Boreholes[i].PositionSpacing.Z);
                    added11.UseBurdenVectorPosition = aux.Boreholes[i].UseBurdenPosition;
                    added11.UseSpacingVectorPostion = aux.Boreholes[i].UseSpacingPosition;
                    added11.Crushing = aux.Boreholes[i].Crushing;
                    added11.Deck = aux.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    added11.DecksAux = aux.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    added11.ExtraDetonators = aux.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    added11.GlobalId = aux.Boreholes[i].GlobalId;
                    added11.InputedCharge = aux.Boreholes[i].InputedCharge;
                    // An empty name, or a name still not found, falls back to the first explosive
                    // that is not "DECK". This requires at least one such explosive, otherwise
                    // First throws.
                    added11.InputedChargeExplosive = aux.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any(x => x.ExplosiveName == aux.Boreholes[i].InputedChargeExplosive.ExplosiveName)) ? Main.AllExplosives.First(x => x.ExplosiveName == aux.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    added11.Drilling = aux.Boreholes[i].Drilling;
                    added11.CalculateBurden = aux.Boreholes[i].CalculateBurden;
                    // A drilling with no name is rebuilt from the diameter in millimetres. For
                    // example, a diameter of 0.115 gives the name "115" and a diameter of 115,
                    // priced 0.
                    if (added11.Drilling.Name == "")
                    {
                        added11.Drilling = new Drilling()
                        {
                            Name = string.Format("{0:0}", Math.Round(added11.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(added11.Diameter * 1000, 0),
                            Price = 0
                        };
                    }
                    // The boretrack shape is computed here, after BoretrackMeasure, number and
                    // azimuth are set, because it depends on them.
                    added11.calculateBoretrackShape();

                    if (aux.Boreholes[i].DetonatorName != "")
                    {
                        /// changes the name of the boreholes detonator name to the changed name
                        if (originalDetonatorName.Any(x => x.originalName == aux.Boreholes[i].DetonatorName))
                        {
                            // The file's borehole entry is renamed so the lookup below finds the
                            // detonator under its new name.
                            var atre = aux.Boreholes[i];
                            var aux44 = originalDetonatorName.First(x => x.originalName == aux.Boreholes[i].DetonatorName);
                            atre.DetonatorName = aux44.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == aux.Boreholes[i].DetonatorName))
                        {
                            Detonator aux33 = Main.AllDetonators.First(x => x.Name == aux.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the single detonator instance.
                            // Electronic boreholes each get their own copy, holding that
                            // borehole's in-hole time and a surface time of 0.
                            if (aux33.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                /// if the detonator is not electronic
                                added11.InholeDetonator = aux33;
                            }
                            else
                            {
                                /// if the detonator is electronic
                                var bux = new Detonator()
                                {
                                    Name = aux33.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = aux.Boreholes[i].DetonatingTime,
                                    Price = aux33.Price
                                };
                                added11.InholeDetonator = bux;
                                added11.DetonatingTime = aux.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(added11);

                    // The length is applied after the borehole is in the list. The charge is
                    // computed last, against AllChargeRules, which was already replaced above.
                    Main.getTerrain().BoreholesList.Last().updateLength(aux.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                /// Connections
                for (var i = 0; i < aux.Connections.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(80 + 10 * (double)i / aux.Connections.Count);
                    // The file's connection entry takes the new detonator name first, so the
                    // lookup below finds the renamed detonator.
                    if (originalDetonatorName.Any(x => x.originalName == aux.Connections[i].DetonatorName))
                    {
                        var asd = aux.Connections[i];
                        var aux44 = originalDetonatorName.First(x => x.originalName == aux.Connections[i].DetonatorName);
                        asd.DetonatorName = aux44.replaced;
                    }
                    // First throws unless both borehole numbers and the detonator name exist among
                    // the loaded data.
                    Connection add3 = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == aux.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == aux.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == aux.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(add3);
                    // update() runs after the connection is in the list, using its two boreholes
                    // and its detonator.
                    Main.getTerrain().ListConnections.Last().update();
                }

            /// Adding crest and toe
            for (int i = 0; i < aux.Crest.Count; i++)
            {
                // Each crest and toe point also gets a drawable sphere of radius 0.1 in the
                // configured colour.
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(aux.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(aux.Crest[i]);
            }
            for (int i = 0; i < aux.Toe.Count; i++)
            {
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(aux.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(aux.Toe[i]);
            }

            /// information of the side bench and connection
            Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            Main.backupsForCutAndExpand.benchAzimuth = aux.BackupBench.benchAzimuth;
            Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
            Main.backupsForCutAndExpand.benchInclination = aux.BackupBench.benchInclination;
            Main.backupsForCutAndExpand.benchLevel = aux.BackupBench.benchLevel;
            Main.backupsForCutAndExpand.connectionPath = aux.ElectronicPath;
            Main.backupsForCutAndExpand.ExtraChargeData = aux.ExtraChargeData;
            Main.backupsForCutAndExpand.layerConfiguration = aux.LayerConfiguration;
            Main.backupsForCutAndExpand.layerIndex = aux.LayerIndex;
            Main.backupsForCutAndExpand.layerPoints = aux.LayerPoints;

            // The offset backup is rebuilt only when the file holds at least one Borehole1 entry.
            // The other offset lists are read at the same index, so they must be at least as long.
            if (aux.BoreholesOffSetToSave != null && aux.BoreholesOffSetToSave.Borehole1 != null && aux.BoreholesOffSetToSave.Borehole1.Count > 0)
            {
                Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                for (var i = 0; i < aux.BoreholesOffSetToSave.Borehole1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                    {
                        boreholeLineNumber = aux.BoreholesOffSetToSave.BoreholeLineNumber[i],
                        v1 = new Microsoft.Xna.Framework.Vector3(aux.BoreholesOffSetToSave.Borehole1[i].X, aux.BoreholesOffSetToSave.Borehole1[i].Y, aux.BoreholesOffSetToSave.Borehole1[i].Z),
                        v2 = new Microsoft.Xna.Framework.Vector3(aux.BoreholesOffSetToSave.Borehole2[i].X, aux.BoreholesOffSetToSave.Borehole2[i].Y, aux.BoreholesOffSetToSave.Borehole2[i].Z),
                        vStart = new Microsoft.Xna.Framework.Vector3(aux.BoreholesOffSetToSave.BoreholeStart[i].X, aux.BoreholesOffSetToSave.BoreholeStart[i].Y, aux.BoreholesOffSetToSave.BoreholeStart[i].Z),
                        boreholeNumber = aux.BoreholesOffSetToSave.BoreholeNumber[i],
                    });
                }
                // Each offset is stored as a pair of points, OffSet1 and OffSet2, taken at the
                // same index.
                for (int i = 0; i < aux.BoreholesOffSetToSave.OffSet1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>{
                            new Microsoft.Xna.Framework.Vector3(aux.BoreholesOffSetToSave.OffSet1[i].X,aux.BoreholesOffSetToSave.OffSet1[i].Y,aux.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Microsoft.Xna.Framework.Vector3(aux.BoreholesOffSetToSave.OffSet2[i].X, aux.BoreholesOffSetToSave.OffSet2[i].Y, aux.BoreholesOffSetToSave.OffSet2[i].Z),
                    });
                }
            }

            /// geometrical points
            for (int i = 0; i < aux.GeometricPoints.Count; i++)
            {
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(aux.GeometricPoints[i].Position.X, aux.GeometricPoints[i].Position.Y, aux.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = aux.GeometricPoints[i].CircleRadio;
                // A radius below 0.1 is treated as no circle, so its vertex buffers are cleared
                // before updateCircle runs.
                if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }
            /// geometrical lines
            for (int i = 0; i < aux.GeometricLines.Count; i++)
            {
                Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(aux.GeometricLines[i].Position1.X, aux.GeometricLines[i].Position1.Y, aux.GeometricLines[i].Position1.Z);
                Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(aux.GeometricLines[i].Position2.X, aux.GeometricLines[i].Position2.Y, aux.GeometricLines[i].Position2.Z);
                bool useArrow = aux.GeometricLines[i].UseArrow;
                // An end attaches to the first point within 0.15 of it. First throws when no point
                // is that close.
                var dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                var dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, Main, useArrow));
            }
            // afterOpenFile runs before the rock, blast and fragmentation data below are assigned.
            Main.afterOpenFile();
            Main.RockProperties = aux.RockProperties;
            Main.BlastInformation = aux.BlastInformation;
            Main.ListFragmentation = aux.ListFragmentation;
            Main.eliminateListFragmentation = false;
            Main.getTerrain().CenterOfBlast = aux.CenterBlast;

            /// load geometrical zones
            for (int i = 0; i < aux.GeometricalZone.Count; i++)
            {
                List<DrawPoint> aux34 = new List<DrawPoint>();
                // Zone corners are matched to loaded points within 0.01. A corner with no match is
                // skipped, and every point within range is added.
                for (int j = 0; j < aux.GeometricalZone[i].Count; j++)
                {
                    for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                    {
                        if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)aux.GeometricalZone[i][j].X, (float)aux.GeometricalZone[i][j].Y, (float)aux.GeometricalZone[i][j].Z)) < 0.01f)
                        {
                            aux34.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                        }
                    }

                }
                // The colour components are truncated to int. For example, 178.9 becomes 178.
                int colorR = (int)aux.GeometricalZoneColor[i].X;
                int colorG = (int)aux.GeometricalZoneColor[i].Y;
                int colorB = (int)aux.GeometricalZoneColor[i].Z;
                Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(aux34.Select(x => x.sphere.Position).ToList(), Main, aux34, aux.GeometricalZoneLabel[i], new Microsoft.Xna.Framework.Color(colorR, colorG, colorB)));
            }
            /// Loads the rules
            Main.getTerrain().RulerList = rulerToSave.toBeLoaded(aux.AllRules, Main.getTerrain().BoreholesList);
            /// Load extra costs
            Main.getTerrain().ExtraCosts = aux.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Any failure ends the load with whatever was restored up to that point. Drawing
                // is then switched back on.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
