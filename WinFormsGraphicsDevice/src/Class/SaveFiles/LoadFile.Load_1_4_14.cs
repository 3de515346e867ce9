/*
 * Rebuilds the blast design held in Main from the parsed save file in Main.SaveFilesOpenFile:
 * detonator and explosive libraries, charge rules, boreholes, connections, crest and toe points,
 * cut-and-expand backups, geometric points, lines and zones, rulers and extra costs. Library items
 * from the file are merged into Main's lists. An item that conflicts with an existing one is
 * renamed with a "(n)" suffix, and the rename is logged so that later steps that refer to items by
 * name can be redirected. Order matters: charge rules must be in place before borehole charges are
 * computed, boreholes before connections and rulers, and geometric points before the lines and
 * zones that find them by position. Any exception stops the load part-way and is reported in a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
		/// <summary>
		/// Loads the file's data into the current Main and terrain, replacing the boreholes,
		/// connections, charge rules and crest and toe points. Detonators and explosives are added
		/// to the existing libraries rather than replacing them.
		/// </summary>
		private void load_1_4_14()
		{
			try
			{
				// Drawing is switched off while the terrain lists are rebuilt. The catch block
				// below switches it back on if loading fails.
				Main.canIBeDrawed = false;
				// The terrain collections are replaced with fresh empty lists, so nothing from the
				// previous design survives. The library lists AllDetonators and AllExplosives are
				// not cleared.
				Main.getTerrain().BoreholesList = new List<Borehole>();
				Main.getTerrain().ListConnections = new List<Connection>();
				Main.AllChargeRules = new List<ChargeRule>();
				Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
				Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
				Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
				Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
				saveFiles file = Main.SaveFilesOpenFile;
				// These lists map each library name read from the file to the name it ended up
				// with in Main. Boreholes, charge rules and connections use them to find the right
				// library item by name.
				List<replacedName> replacedDetonators = new List<replacedName>();
				List<replacedName> replacedExplosives = new List<replacedName>();
				Main.TheoreticalBurden = file.TheoreticalBurden;
				Main.TheoreticalSpacing = file.TheoreticalSpacing;
				Main.MapInformationAndStructures = file.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = file.AzimuthReference;
				// The first 20% of the progress bar covers the detonators. For example, with 10
				// detonators, item 5 sets the bar to 10.
				for (int i = 0; i < file.Detonators.Count; i++)
				{
					Main.getProgressBarItem().Value = (int)(20.0 * i / file.Detonators.Count);
					Detonator det = file.Detonators[i];
					// Non-electronic detonators count as already present only if every timing and
					// display field matches. Electronic ones are compared on name, length, scatter
					// and type only, because their timing is set per hole further below.
					if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
					{
						if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
						{
                            // Suffix search: if "A" is taken, the code tries "A(2)", then "A(3)",
                            // and so on, always building from the original name rather than
                            // stacking suffixes. The loop ends at the first free name.
                            bool searching = true;
							int suffix = 2;
							string name = det.Name;
							while (searching)
							{
								if (Main.AllDetonators.Any(x => x.Name == det.Name))
								{
									det.Name = name + "(" + suffix + ")";
									suffix++;
								}
								else
								{
									searching = false;
								}
							}
							// A mapping is logged even when no suffix was needed, in which case
							// originalName equals replaced. This keeps later lookups uniform.
							replacedDetonators.Add(new replacedName
							{
								originalName = name,
								replaced = det.Name
							});
							Main.AllDetonators.Add(det);
						}
					}
					else if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator))
					{
						// This is the same renaming scheme as above, applied to electronic
						// detonators that have no exact match.
						bool searching = true;
						int suffix = 2;
						string name = det.Name;
						while (searching)
						{
							if (Main.AllDetonators.Any(x => x.Name == det.Name))
							{
								det.Name = name + "(" + suffix + ")";
								suffix++;
							}
							else
							{
								searching = false;
							}
						}
						replacedDetonators.Add(new replacedName
						{
							originalName = name,
							replaced = det.Name
						});
						Main.AllDetonators.Add(det);
					}
				}
				// New explosives are staged in this list instead of going straight into the
				// library, so that unused ones can be filtered out before they are added.
				List<Explosives> newExplosives = new List<Explosives>();
				for (int j = 0; j < file.Explosives.Count; j++)
				{
					Main.getProgressBarItem().Value = 20 + (int)(20.0 * j / file.Explosives.Count);
					Explosives exp = file.Explosives[j];
					// Explosives are matched with a tolerance of 0.001 on density, length, weight
					// and width, plus an exact match on type and name. Any explosive from the file
					// that has no match goes through the rename search.
					if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
					{
						bool searching = true;
						int suffix = 2;
						string explosiveName = exp.ExplosiveName;
						while (searching)
						{
							if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
							{
								exp.ExplosiveName = explosiveName + "(" + suffix + ")";
								suffix++;
							}
							else
							{
								searching = false;
							}
						}
						replacedExplosives.Add(new replacedName
						{
							originalName = explosiveName,
							replaced = exp.ExplosiveName
						});
						newExplosives.Add(exp);
					}
				}
				// Only staged explosives that are actually used are kept. An explosive counts as
				// used if a charge rule names it (either directly or, after a rename, through its
				// original name) or if a borehole with InputedCharge above zero names it.
				newExplosives = (from x in newExplosives
					where file.ChargeRules.Any((ChargeRule p) => p.Explosive.ExplosiveName == x.ExplosiveName || replacedExplosives.Any((replacedName r) => r.replaced == x.ExplosiveName && r.originalName == p.Explosive.ExplosiveName)) || file.Boreholes.Any((boreholesFile p) => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0.0)
					select x).ToList();
                // The filtered explosives are added only after the whole file list has been
                // scanned. Until then, the suffix search checks names against the library alone.
                Main.AllExplosives.AddRange(newExplosives);
				// The range from 40 to 60% of the progress bar covers the charge rules.
				for (int k = 0; k < file.ChargeRules.Count; k++)
				{
					Main.getProgressBarItem().Value = 40 + (int)(20.0 * k / file.ChargeRules.Count);
					if (replacedExplosives.Any(x => x.originalName == file.ChargeRules[k].Explosive.ExplosiveName))
					{
						// Each charge rule whose explosive name was logged is pointed at that
						// explosive's final library name. If there was no rename, the entry maps
						// the name to itself.
						file.ChargeRules[k].Explosive.ExplosiveName = replacedExplosives.First(x => x.originalName == file.ChargeRules[k].Explosive.ExplosiveName).replaced;
					}
				}
				// Charge rules must be assigned here, before the borehole loop, because
				// calculateChargeCylinder below reads Main.AllChargeRules.
				Main.AllChargeRules = file.ChargeRules;
				for (int l = 0; l < file.Boreholes.Count; l++)
				{
					Main.getProgressBarItem().Value = 60 + (int)(20.0 * l / file.Boreholes.Count);
					if (file.Boreholes[l].InputedChargeExplosive.ExplosiveName != "")
					{
						// The inputed charge explosive is checked against the library by name and,
						// if it differs in its data, gets the first free "(n)" suffix; every later
						// hole in the file sharing the old name is renamed too, so later holes find it
						// by name instead of adding it again.
						if (!Main.AllExplosives.Any(x => x.ExplosiveName == file.Boreholes[l].InputedChargeExplosive.ExplosiveName))
						{
							// An inputed explosive whose name is new to the library is added as it
							// stands, without going through the tolerance comparison used earlier.
							Main.AllExplosives.Add(file.Boreholes[l].InputedChargeExplosive);
						}
						else if (!Explosives.compareTwoExplosives(file.Boreholes[l].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == file.Boreholes[l].InputedChargeExplosive.ExplosiveName)))
						{
                            string expName = file.Boreholes[l].InputedChargeExplosive.ExplosiveName;
							int backupNumber = 2;
							while (Main.AllExplosives.Any(x => x.ExplosiveName == expName + "(" + backupNumber + ")"))
							{
								backupNumber++;
							}
                            string newName = expName + "(" + backupNumber + ")";
                            string oldName = file.Boreholes[l].InputedChargeExplosive.ExplosiveName;
							for (int m = l; m < file.Boreholes.Count; m++)
							{
								if (file.Boreholes[m].InputedChargeExplosive.ExplosiveName == oldName)
								{
									file.Boreholes[m].InputedChargeExplosive.ExplosiveName = newName;
								}
							}
							Main.AllExplosives.Add(file.Boreholes[l].InputedChargeExplosive);
						}
					}
					// Each hole is rebuilt from a default config that holds its geometry, and its
					// remaining saved fields are then copied onto it.
					Borehole b = new Borehole(new DefaultBoreholeConfig
					{
						Angle = file.Boreholes[l].Angle,
						Azimuth = file.Boreholes[l].Azimuth,
						Diameter = file.Boreholes[l].Diameter,
						Stemming = file.Boreholes[l].Stemming,
						Subdrilling = file.Boreholes[l].Subdrilling
					}, true);
					b.Label = file.Boreholes[l].Label;
					b.Comment = file.Boreholes[l].Comment;
					b.Position = file.Boreholes[l].Position;
					b.CylindricalChargeList = file.Boreholes[l].CylindricalCharge1;
					b.CylindricalVoidList = file.Boreholes[l].CylindricalVoid1;
					b.FirstBoreholeLoad = file.Boreholes[l].First;
					b.Number = file.Boreholes[l].Number;
					b.LineNumber = file.Boreholes[l].LineNumber;
					b.ChargeRuleCode = file.Boreholes[l].ChargeRule;
					b.Type = file.Boreholes[l].Type;
					// Boretrack points are rebuilt as new Vector3 values from their X, Y and Z
					// components.
					b.BoretrackMeasure = (from x in file.Boreholes[l].Boretrack
					select new Vector3(x.X, x.Y, x.Z)).ToList();
					b.BoretrackNumber = file.Boreholes[l].BoretrackNumber;
					b.BoretrackAzimuth = file.Boreholes[l].BoretrackAzimuth;
					b.WaterColumn = file.Boreholes[l].WaterColumn;
					b.PositionBurden = new Vector3(file.Boreholes[l].PositionBurden.X, file.Boreholes[l].PositionBurden.Y, file.Boreholes[l].PositionBurden.Z);
					b.PositionSpacing = new Vector3(file.Boreholes[l].PositionSpacing.X, file.Boreholes[l].PositionSpacing.Y, file.Boreholes[l].PositionSpacing.Z);
					b.UseBurdenVectorPosition = file.Boreholes[l].UseBurdenPosition;
					b.UseSpacingVectorPostion = file.Boreholes[l].UseSpacingPosition;
					b.Crushing = file.Boreholes[l].Crushing;
					// Decks, auxiliary decks and extra detonators are taken through getCopy, so
					// the hole gets its own instances instead of the file's.
					b.Deck = (from x in file.Boreholes[l].Deck
					select x.getCopy()).ToList();
					b.DecksAux = (from x in file.Boreholes[l].DeckAux
					select x.getCopy()).ToList();
					b.ExtraDetonators = (from x in file.Boreholes[l].ExtraDetonators
					select x.getCopy()).ToList();
					b.GlobalId = file.Boreholes[l].GlobalId;
					b.InputedCharge = file.Boreholes[l].InputedCharge;
					// If the saved name is empty, or is not found in the library, the hole falls
					// back to the first library explosive not named "DECK". If no such explosive
					// exists, First throws and the load stops in the catch block.
					b.InputedChargeExplosive = ((file.Boreholes[l].InputedChargeExplosive.ExplosiveName == "") ? Main.AllExplosives.Where((Explosives x) => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any((Explosives x) => x.ExplosiveName == file.Boreholes[l].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First((Explosives x) => x.ExplosiveName == file.Boreholes[l].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where((Explosives x) => x.ExplosiveName != "DECK").First()));
					b.Drilling = file.Boreholes[l].Drilling;
					b.CalculateBurden = file.Boreholes[l].CalculateBurden;
					// A drilling with no name is rebuilt from the hole diameter. For example, a
					// Diameter of 0.089 gives 89 after scaling by 1000 and rounding, which becomes
					// both the name "89" and the integer diameter, with a price of zero.
					if (b.Drilling.Name == "")
					{
						b.Drilling = new Drilling
						{
							Name = $"{Math.Round(b.Diameter * 1000f, 0):0}",
							Diameter = (int)Math.Round(b.Diameter * 1000f, 0),
							Price = 0.0
						};
					}
					// The boretrack shape is computed only after the boretrack points and the
					// drilling have been set.
					b.calculateBoretrackShape();
					// The detonator name is first redirected through the rename log and then
					// looked up in the library. If nothing matches, the hole keeps the detonator
					// the Borehole constructor gave it.
					if (file.Boreholes[l].DetonatorName != "")
					{
						if (replacedDetonators.Any(x => x.originalName == file.Boreholes[l].DetonatorName))
						{
							file.Boreholes[l].DetonatorName = replacedDetonators.First(x => x.originalName == file.Boreholes[l].DetonatorName).replaced;
						}
						if (Main.AllDetonators.Any(x => x.Name == file.Boreholes[l].DetonatorName))
						{
							Detonator detonator = Main.AllDetonators.First(x => x.Name == file.Boreholes[l].DetonatorName);
							// A non-electronic detonator is shared with the library entry. An
							// electronic one gets its own instance carrying this hole's saved
							// firing time as TimeInhole, with TimeSurface set to zero.
							if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
							{
								b.InholeDetonator = detonator;
							}
							else
							{
								b.InholeDetonator = new Detonator
								{
									Name = detonator.Name,
									TypeDetonator = Detonator.typeOfDetonator.Electronic,
									TimeSurface = 0.0,
									TimeInhole = file.Boreholes[l].DetonatingTime,
									Price = detonator.Price
								};
								b.DetonatingTime = file.Boreholes[l].DetonatingTime;
							}
						}
					}
					// The length update and the charge calculation both run after the hole is
					// added, on the hole just appended to the list.
					Main.getTerrain().BoreholesList.Add(b);
					Main.getTerrain().BoreholesList.Last().updateLength(file.Boreholes[l].Lenght);
					// The charge cylinder is worked out from the hole's charge rule code against
					// the rules that were loaded above.
					ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
				}
				// The range from 80 to 90% of the progress bar covers the connections.
				for (int n = 0; n < file.Connections.Count; n++)
				{
					Main.getProgressBarItem().Value = 80 + (int)(10.0 * n / file.Connections.Count);
					// The connection's detonator name is redirected through the rename log the
					// same way as a borehole's.
					if (replacedDetonators.Any(x => x.originalName == file.Connections[n].DetonatorName))
					{
						file.Connections[n].DetonatorName = replacedDetonators.First(x => x.originalName == file.Connections[n].DetonatorName).replaced;
					}
					// Both boreholes are found by their Number, and the detonator by its name,
					// using First. A connection that refers to a missing hole or detonator throws
					// and stops the load.
					Connection connection = new Connection(Main)
					{
						Borehole1 = Main.getTerrain().BoreholesList.First((Borehole x) => x.Number == file.Connections[n].Borehole1),
						Borehole2 = Main.getTerrain().BoreholesList.First((Borehole x) => x.Number == file.Connections[n].Borehole2),
						Main = Main,
						Detonator = Main.AllDetonators.First((Detonator x) => x.Name == file.Connections[n].DetonatorName)
					};
					Main.getTerrain().ListConnections.Add(connection);
					Main.getTerrain().ListConnections.Last().update();
				}
				// Each crest point is stored twice: as a 0.1-radius sphere in the crest colour for
				// drawing, and as a raw Vector3. The toe loop below does the same with the toe
				// colour.
				for (int crestIndex = 0; crestIndex < file.Crest.Count; crestIndex++)
				{
					Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(file.Crest[crestIndex], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
					Main.getTerrain().CrestAndToe.Crest.Add(file.Crest[crestIndex]);
				}
				for (int toeIndex = 0; toeIndex < file.Toe.Count; toeIndex++)
				{
					Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(file.Toe[toeIndex], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
					Main.getTerrain().CrestAndToe.Toe.Add(file.Toe[toeIndex]);
				}
                // The cut-and-expand backup is replaced with a new object whose point and line
                // lists start empty. They are filled later from the file's geometric data.
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
				Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
				Main.backupsForCutAndExpand.benchAzimuth = file.BackupBench.benchAzimuth;
				// The bench colour comes from the current configuration, not from the file.
				Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
				Main.backupsForCutAndExpand.benchInclination = file.BackupBench.benchInclination;
				Main.backupsForCutAndExpand.benchLevel = file.BackupBench.benchLevel;
				Main.backupsForCutAndExpand.connectionPath = file.ElectronicPath;
				Main.backupsForCutAndExpand.ExtraChargeData = file.ExtraChargeData;
				Main.backupsForCutAndExpand.layerConfiguration = file.LayerConfiguration;
				Main.backupsForCutAndExpand.layerIndex = file.LayerIndex;
				Main.backupsForCutAndExpand.layerPoints = file.LayerPoints;
				Main.backupsForCutAndExpand.VerticalLine = file.BackupBench.VerticalLine;
				// The offset backup is rebuilt only when the file holds at least one Borehole1
				// entry. Otherwise Main.LineBoreholesOffSetBackup is left unchanged.
				if (file.BoreholesOffSetToSave != null && file.BoreholesOffSetToSave.Borehole1 != null && file.BoreholesOffSetToSave.Borehole1.Count > 0)
				{
					Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
					Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
					// BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and BoreholeNumber
					// are parallel lists read at the same index, so each must have at least as
					// many entries as Borehole1.
					for (int offSetIndex = 0; offSetIndex < file.BoreholesOffSetToSave.Borehole1.Count; offSetIndex++)
					{
						List<LineBoreholesOffSet.VectorsAndBoreholesNumber> vectorsAndNumber = Main.LineBoreholesOffSetBackup.vectorsAndNumber;
						LineBoreholesOffSet.VectorsAndBoreholesNumber item = default(LineBoreholesOffSet.VectorsAndBoreholesNumber);
						item.boreholeLineNumber = file.BoreholesOffSetToSave.BoreholeLineNumber[offSetIndex];
						item.v1 = new Vector3(file.BoreholesOffSetToSave.Borehole1[offSetIndex].X, file.BoreholesOffSetToSave.Borehole1[offSetIndex].Y, file.BoreholesOffSetToSave.Borehole1[offSetIndex].Z);
						item.v2 = new Vector3(file.BoreholesOffSetToSave.Borehole2[offSetIndex].X, file.BoreholesOffSetToSave.Borehole2[offSetIndex].Y, file.BoreholesOffSetToSave.Borehole2[offSetIndex].Z);
						item.vStart = new Vector3(file.BoreholesOffSetToSave.BoreholeStart[offSetIndex].X, file.BoreholesOffSetToSave.BoreholeStart[offSetIndex].Y, file.BoreholesOffSetToSave.BoreholeStart[offSetIndex].Z);
						item.boreholeNumber = file.BoreholesOffSetToSave.BoreholeNumber[offSetIndex];
						vectorsAndNumber.Add(item);
					}
					// Each offset pair becomes a two-item list holding OffSet1 and OffSet2 at the
					// same index.
					for (int pairIndex = 0; pairIndex < file.BoreholesOffSetToSave.OffSet1.Count; pairIndex++)
					{
						List<List<Vector3>> offSets = Main.LineBoreholesOffSetBackup.offSets;
						List<Vector3> offSetPair = new List<Vector3>();
						offSetPair.Add(new Vector3(file.BoreholesOffSetToSave.OffSet1[pairIndex].X, file.BoreholesOffSetToSave.OffSet1[pairIndex].Y, file.BoreholesOffSetToSave.OffSet1[pairIndex].Z));
						offSetPair.Add(new Vector3(file.BoreholesOffSetToSave.OffSet2[pairIndex].X, file.BoreholesOffSetToSave.OffSet2[pairIndex].Y, file.BoreholesOffSetToSave.OffSet2[pairIndex].Z));
						offSets.Add(offSetPair);
					}
				}
				// Each geometric point is drawn as a 0.3 DrawPoint in a fixed colour, and its
				// saved circle radius is then applied.
				for (int pointIndex = 0; pointIndex < file.GeometricPoints.Count; pointIndex++)
				{
					Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(file.GeometricPoints[pointIndex].Position.X, file.GeometricPoints[pointIndex].Position.Y, file.GeometricPoints[pointIndex].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
					Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = file.GeometricPoints[pointIndex].CircleRadio;
					// When the radius is below 0.1, the circle vertex buffers are cleared before
					// updateCircle runs.
					if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
					{
						Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
						Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
					}
					Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
				}
				// Lines do not store point references. Each end is matched to the first geometric
				// point within 0.15 of the saved position, so the points must be loaded first. If
				// no point is close enough, First throws.
				for (int lineIndex = 0; lineIndex < file.GeometricLines.Count; lineIndex++)
				{
					Vector3 position = new Vector3(file.GeometricLines[lineIndex].Position1.X, file.GeometricLines[lineIndex].Position1.Y, file.GeometricLines[lineIndex].Position1.Z);
					Vector3 position2 = new Vector3(file.GeometricLines[lineIndex].Position2.X, file.GeometricLines[lineIndex].Position2.Y, file.GeometricLines[lineIndex].Position2.Z);
					bool useArrow = file.GeometricLines[lineIndex].UseArrow;
					DrawPoint point1 = Main.backupsForCutAndExpand.geometricalPoints.First((DrawPoint x) => Vector3.Distance(x.sphere.Position, position) < 0.15f);
					DrawPoint point2 = Main.backupsForCutAndExpand.geometricalPoints.First((DrawPoint x) => Vector3.Distance(x.sphere.Position, position2) < 0.15f);
					Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1, point2, Main, useArrow));
				}
				// afterOpenFile runs after boreholes, connections and geometry are in place, and
				// before rock properties, blast information, fragmentation, blast centre and zones
				// are assigned.
				Main.afterOpenFile();
				Main.RockProperties = file.RockProperties;
				Main.BlastInformation = file.BlastInformation;
				Main.ListFragmentation = file.ListFragmentation;
				Main.eliminateListFragmentation = false;
				Main.getTerrain().CenterOfBlast = file.CenterBlast;
				// A zone is rebuilt by matching each of its saved positions to geometric points
				// within 0.01. Every point inside that distance is added, so one saved position
				// can add several points or none at all.
				for (int zoneIndex = 0; zoneIndex < file.GeometricalZone.Count; zoneIndex++)
				{
					List<DrawPoint> zonePoints = new List<DrawPoint>();
					for (int zonePointIndex = 0; zonePointIndex < file.GeometricalZone[zoneIndex].Count; zonePointIndex++)
					{
						for (int geometricPointIndex = 0; geometricPointIndex < Main.backupsForCutAndExpand.geometricalPoints.Count; geometricPointIndex++)
						{
							if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[geometricPointIndex].sphere.Position, new Vector3(file.GeometricalZone[zoneIndex][zonePointIndex].X, file.GeometricalZone[zoneIndex][zonePointIndex].Y, file.GeometricalZone[zoneIndex][zonePointIndex].Z)) < 0.01f)
							{
								zonePoints.Add(Main.backupsForCutAndExpand.geometricalPoints[geometricPointIndex]);
							}
						}
					}
					// The zone colour is stored as a Vector3 whose components are truncated to
					// integer red, green and blue values.
					int r = (int)file.GeometricalZoneColor[zoneIndex].X;
					int g = (int)file.GeometricalZoneColor[zoneIndex].Y;
					int blue = (int)file.GeometricalZoneColor[zoneIndex].Z;
					// Label, blast volumes and volume flags come from parallel lists indexed by
					// zoneIndex, so each must have an entry for every zone.
					Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zonePoints.Select((DrawPoint x) => x.sphere.Position).ToList(), Main, zonePoints, file.GeometricalZoneLabel[zoneIndex], new Color(r, g, blue))
					{
						BlastVolume = file.GeometricalZoneBlastVolume[zoneIndex],
						BlastVolumeToe = file.GeometricalZoneBlastVolumeToe[zoneIndex],
						BlastVolumeExcluded = file.GeometricalZoneBlastVolumeExcluded[zoneIndex],
						IsBlastVolume = file.GeometricalZoneIsBlastVolume[zoneIndex],
						IsBlastVolumeToe = file.GeometricalZoneIsBlastVolumeToe[zoneIndex],
						IsBlastVolumeExcluded = file.GeometricalZoneIsBlastVolumeExcluded[zoneIndex]
					});
				}
				// Rulers are resolved against the borehole list just built, so they must be loaded
				// after the boreholes.
				Main.getTerrain().RulerList = rulerToSave.toBeLoaded(file.AllRules, Main.getTerrain().BoreholesList);
				Main.getTerrain().ExtraCosts = (from x in file.AllExtraCosts
				select x.getCopy()).ToList();
				// The stored method is compared with the configured one as an integer, where 0 is
				// By Holes, 1 is Convex Hull and any other value is Manual Polygon. The dialog
				// appears only when the two differ. Answering Yes updates the configuration, saves
				// it to the database and applies it through Main.
				if (file.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet && MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + ((file.VolumeCalculationMethod == 0) ? "By Holes" : ((file.VolumeCalculationMethod == 1) ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Main.getConfiguration().VolumeMet = ((file.VolumeCalculationMethod == 0) ? Configuration.volumeMethod.ByHoles : ((file.VolumeCalculationMethod == 1) ? Configuration.volumeMethod.ConvexHull : Configuration.volumeMethod.ManualPolygon));
					DatabaseUpdate.updateConfiguration("VolumeMet", file.VolumeCalculationMethod, "", 0f);
					Main.setVolumeMethod(file.VolumeCalculationMethod);
				}
				// This check reads VolumeMet after the possible change above. It asks about the
				// bench bottom only when the method is not the enum's zero value and the file's
				// bench setting differs from the current one.
				if (Main.getConfiguration().VolumeMet != 0 && file.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench && MessageBox.Show(file.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					Main.getConfiguration().CalculateVolumeMethodUseBench = file.VolumeCalculationUseBench;
					DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", file.VolumeCalculationUseBench ? 1 : 0, "", 0f);
					Main.setUseBenchForVolume(file.VolumeCalculationUseBench);
				}
			}
			catch (Exception ex)
			{
				// Drawing is switched back on so the screen keeps working. Whatever was loaded
				// before the exception stays in Main.
				Main.canIBeDrawed = true;
				System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
