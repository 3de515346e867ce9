/*
 * Loads the already-deserialized save file held in Main.SaveFilesOpenFile into the running
 * application, replacing the current terrain, connections, charge rules and crest/toe. Detonators
 * and explosives from the file are merged into the shared libraries: a file entry that differs
 * from every library entry is added, renamed with a "(n)" suffix if its name is already taken, and
 * each such rename is recorded so that charge rules, boreholes and connections can be pointed at
 * the new name. Boreholes are read next, because the electronic links, drag connects, connections
 * and rulers that follow look holes up by Number. Geometric points, lines and zones are then
 * rebuilt into Main.backupsForCutAndExpand, and the user is asked whether to adopt settings where
 * the file's configuration differs from the current one. Any exception aborts the rest of the load
 * and is reported in a message box.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.MWD_api;
using WinFormsGraphicsDevice.MWD_api.Model;
using WinFormsGraphicsDevice.Controles;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
	public partial class LoadFile
	{
		/// <summary>
		/// The order of steps matters: the library merge must come before ReadBoreHoles and the
		/// connection loop, which resolve detonators by name, and boreholes must exist before any
		/// step that resolves a hole by Number. The progress bar moves through 0–20 for detonators,
		/// 20–40 for explosives, 40–60 for charge rules and 80–90 for connections.
		/// </summary>
		private void load_1_5_74()
		{
			try
			{
				// Drawing is switched off while the lists are being replaced. Within this method,
				// only the catch block at the end switches it back on.
				this.Main.canIBeDrawed = false;
				// Fresh empty lists are assigned, so nothing from the previously open design
				// survives alongside the loaded one.
				this.Main.getTerrain().BoreholesList = new List<Borehole>();
				this.Main.getTerrain().ListConnections = new List<Connection>();
				this.Main.AllChargeRules = new List<ChargeRule>();
				this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
				this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
				this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
				this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
				saveFiles saveFile = this.Main.SaveFilesOpenFile;
				if (this.Main.ElectronicTool == null)
				{
					this.Main.ElectronicTool = new ElectronicTool();
				}
				this.Main.ElectronicTool.setMain(this.Main);
				// Each entry maps a name as stored in the file (originalName) to the name it has
				// in the library after merging (replaced). An entry is added for every file item
				// added to a library, even when no suffix was needed and both names are equal.
				List<LoadFile.replacedName> detonatorNames = new List<LoadFile.replacedName>();
				List<LoadFile.replacedName> explosiveNames = new List<LoadFile.replacedName>();
				this.Main.TheoreticalBurden = saveFile.TheoreticalBurden;
				this.Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
				this.Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
				this.Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
				this.Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
				for (int j = 0; j < saveFile.Detonators.Count; j++)
				{
					// Fills 0–19 of the bar. For example, j = 5 of 10 detonators gives 20.0 * 5 /
					// 10 = 10.
					this.Main.getProgressBarItem().Value = (int)(20.0 * j / saveFile.Detonators.Count);
					Detonator detonator = saveFile.Detonators[j];
					// Non-electronic detonators count as the same only if name, color, length,
					// scatter, in-hole time, surface time and type all match. Electronic ones are
					// compared only by name, length, scatter and type.
					if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
					{
						// When an equal detonator is already in the library, the file's detonator
						// is not added and no rename is recorded, so later name lookups find the
						// existing library entry.
						if (!this.Main.AllDetonators.Any((Detonator x) => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
						{
							bool searching = true;
							int suffix = 2;
							string baseName = detonator.Name;
							// Tries base names with suffixes 2, 3, ... until a free name is found.
							// For example, if "D" and "D(2)" are both in the library, the
							// detonator becomes "D(3)". The rename is written onto the saved
							// detonator object itself.
							while (searching)
							{
								if (this.Main.AllDetonators.Any((Detonator x) => x.Name == detonator.Name))
								{
									detonator.Name = baseName + "(" + suffix.ToString() + ")";
									suffix++;
								}
								else
								{
									searching = false;
								}
							}
							detonatorNames.Add(new LoadFile.replacedName
							{
								originalName = baseName,
								replaced = detonator.Name
							});
							this.Main.AllDetonators.Add(detonator);
						}
					}
					else
					{
						// The electronic branch uses the same renaming loop, but with the looser
						// equality test described above.
						if (!this.Main.AllDetonators.Any((Detonator x) => x.Name == detonator.Name && x.Length == detonator.Length && x.Scatter == detonator.Scatter && x.TypeDetonator == detonator.TypeDetonator))
						{
							bool searching = true;
							int suffix = 2;
							string baseName = detonator.Name;
							while (searching)
							{
								if (this.Main.AllDetonators.Any((Detonator x) => x.Name == detonator.Name))
								{
									detonator.Name = baseName + "(" + suffix.ToString() + ")";
									suffix++;
								}
								else
								{
									searching = false;
								}
							}
							detonatorNames.Add(new LoadFile.replacedName
							{
								originalName = baseName,
								replaced = detonator.Name
							});
							this.Main.AllDetonators.Add(detonator);
						}
					}
				}
				// New explosives are gathered here first, so the filter below can drop unused ones
				// before anything reaches AllExplosives.
				List<Explosives> newExplosives = new List<Explosives>();
				for (int k = 0; k < saveFile.Explosives.Count; k++)
				{
					// Fills 20–39 of the bar.
					this.Main.getProgressBarItem().Value = 20 + (int)(20.0 * k / saveFile.Explosives.Count);
					Explosives explosives = saveFile.Explosives[k];
					// Numeric fields are compared with a tolerance of 0.001. For example, a
					// density of 1.2 in the file matches 1.2004 in the library, so no new entry is
					// made.
					if (!this.Main.AllExplosives.Any((Explosives x) => Math.Abs(x.Density - explosives.Density) < 0.001 && Math.Abs(x.Length - explosives.Length) < 0.001 && Math.Abs(x.Weight - explosives.Weight) < 0.001 && Math.Abs(x.Width - explosives.Width) < 0.001 && x.TypeExplosive == explosives.TypeExplosive && x.ExplosiveName == explosives.ExplosiveName))
					{
						bool searching = true;
						int suffix = 2;
						string explosiveName = explosives.ExplosiveName;
						while (searching)
						{
							// A new name is checked only against names already in AllExplosives,
							// not against other explosives collected in newExplosives.
							if (this.Main.AllExplosives.Any((Explosives x) => x.ExplosiveName == explosives.ExplosiveName))
							{
								explosives.ExplosiveName = explosiveName + "(" + suffix.ToString() + ")";
								suffix++;
							}
							else
							{
								searching = false;
							}
						}
						// The rename is recorded before filtering, so explosiveNames can also hold
						// entries for explosives that the filter later drops.
						explosiveNames.Add(new LoadFile.replacedName
						{
							originalName = explosiveName,
							replaced = explosives.ExplosiveName
						});
						newExplosives.Add(explosives);
					}
				}
				// An explosive is kept only if a charge rule uses it or a hole carries a positive
				// inputed charge of it. The filter compares against the renamed name; charge rules,
				// which still hold the old name, are also matched through the rename list.
				newExplosives = (from x in newExplosives
						 where saveFile.ChargeRules.Any((ChargeRule p) => p.Explosive.ExplosiveName == x.ExplosiveName || explosiveNames.Any((LoadFile.replacedName r) => r.replaced == x.ExplosiveName && r.originalName == p.Explosive.ExplosiveName)) || saveFile.Boreholes.Any((boreholesFile p) => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0.0)
						 select x).ToList<Explosives>();
				this.Main.AllExplosives.AddRange(newExplosives);
				// Points every charge rule whose explosive was renamed at the new library name.
				// For example, if the library already held a different "E", the file's "E" became
				// "E(2)", and a rule using "E" now names "E(2)".
				for (int i = 0; i < saveFile.ChargeRules.Count; i++)
				{
					// Fills 40–59 of the bar.
					this.Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
					if (explosiveNames.Any((LoadFile.replacedName x) => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
					{
						Explosives explosive = saveFile.ChargeRules[i].Explosive;
						// If several renames share the same original name, the first recorded one
						// wins.
						LoadFile.replacedName replacement = explosiveNames.First((LoadFile.replacedName x) => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
						explosive.ExplosiveName = replacement.replaced;
					}
				}
				this.Main.AllChargeRules = saveFile.ChargeRules;
				// Three passes read the main holes and the two extra sets, each tagged with its
				// PlanOrQual value. All three receive detonatorNames, so they can follow detonator
				// renames.
				ReadBoreHoles(saveFile.Boreholes, detonatorNames, PlanOrQual.None);
				ReadBoreHoles(saveFile.boreholesIredesPlan, detonatorNames, PlanOrQual.Plan);
				ReadBoreHoles(saveFile.boreholesIredesQual, detonatorNames, PlanOrQual.Qual);
				// Saved electronic links are restored only when at least one loaded hole has an
				// electronic in-hole detonator. Otherwise the saved links are ignored.
				if (this.Main.getTerrain().BoreholesList.Count > 0)
				{
					if (this.Main.getTerrain().BoreholesList.Any((Borehole x) => x.InholeDetonator != null))
					{
						if (this.Main.getTerrain().BoreholesList.Where((Borehole x) => x.InholeDetonator != null).Any((Borehole x) => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
						{
							this.Main.ElectronicTool = new ElectronicTool(this.Main);
							this.Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
							// Each saved link's hole numbers are resolved to loaded boreholes,
							// taking the first match. A number with no matching hole yields null.
							this.Main.ElectronicTool.connectionInterHoles = (from x in saveFile.ElectronicTool.connectionInterHoles
																			 select new holesAndElectronic(true)
																			 {
																				 loadingFile = true,
																				 b1 = (this.Main.getTerrain().BoreholesList.Any((Borehole p) => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First((Borehole p) => p.Number == x.b1) : null),
																				 b2 = (this.Main.getTerrain().BoreholesList.Any((Borehole p) => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First((Borehole p) => p.Number == x.b2) : null),
																				 Time1 = x.time1,
																				 Time2 = x.time2
																			 }).ToList<holesAndElectronic>();
							// Links with an unresolved end are dropped. The Count == 0 branch
							// simply gives a new empty list.
							this.Main.ElectronicTool.connectionInterHoles = ((this.Main.ElectronicTool.connectionInterHoles.Count == 0) ? new List<holesAndElectronic>() : (from x in this.Main.ElectronicTool.connectionInterHoles
																																						  where x.b1 != null && x.b2 != null
																																						  select x).ToList<holesAndElectronic>());
							this.Main.ElectronicTool.connectionInterRows = (from x in saveFile.ElectronicTool.connectionInterRows
																			select new holesAndElectronic(true)
																			{
																				loadingFile = true,
																				b1 = (this.Main.getTerrain().BoreholesList.Any((Borehole p) => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First((Borehole p) => p.Number == x.b1) : null),
																				b2 = (this.Main.getTerrain().BoreholesList.Any((Borehole p) => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First((Borehole p) => p.Number == x.b2) : null),
																				Time1 = x.time1,
																				Time2 = x.time2
																			}).ToList<holesAndElectronic>();
							this.Main.ElectronicTool.connectionInterRows = ((this.Main.ElectronicTool.connectionInterRows.Count == 0) ? new List<holesAndElectronic>() : (from x in this.Main.ElectronicTool.connectionInterRows
																																							where x.b1 != null && x.b2 != null
																																							select x).ToList<holesAndElectronic>());
						}
					}
				}
				// Drag connects are restored whatever detonator types are present, using the same
				// lookup by number and the same dropping of links with a missing end.
				this.Main.ListAuxELectronicDragConnect = (from x in saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect
														  select new auxELectronicDragConnect
														  {
															  b1 = (this.Main.getTerrain().BoreholesList.Any((Borehole p) => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First((Borehole p) => p.Number == x.b1) : null),
															  b2 = (this.Main.getTerrain().BoreholesList.Any((Borehole p) => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First((Borehole p) => p.Number == x.b2) : null),
															  interval = x.interval
														  }).ToList<auxELectronicDragConnect>();
				this.Main.ListAuxELectronicDragConnect = ((this.Main.ListAuxELectronicDragConnect.Count == 0) ? new List<auxELectronicDragConnect>() : (from x in this.Main.ListAuxELectronicDragConnect
																																		 where x.b1 != null && x.b2 != null
																																		 select x).ToList<auxELectronicDragConnect>());
				for (int l = 0; l < saveFile.Connections.Count; l++)
				{
					// Fills 80–89 of the bar.
					this.Main.getProgressBarItem().Value = 80 + (int)(10.0 * l / saveFile.Connections.Count);
					// This rewrites the saved connection's name before the detonator is looked
					// up, so a renamed detonator is found by its new library name.
					if (detonatorNames.Any((LoadFile.replacedName x) => x.originalName == saveFile.Connections[l].DetonatorName))
					{
						connectionFile savedConnection = saveFile.Connections[l];
						LoadFile.replacedName replacement = detonatorNames.First((LoadFile.replacedName x) => x.originalName == saveFile.Connections[l].DetonatorName);
						savedConnection.DetonatorName = replacement.replaced;
					}
					// First throws if a hole number or detonator name is not found. That aborts
					// the whole remaining load through the outer catch.
					Connection connection = new Connection(this.Main)
					{
						Borehole1 = this.Main.getTerrain().BoreholesList.First((Borehole x) => x.Number == saveFile.Connections[l].Borehole1),
						Borehole2 = this.Main.getTerrain().BoreholesList.First((Borehole x) => x.Number == saveFile.Connections[l].Borehole2),
						Main = this.Main,
						Detonator = this.Main.AllDetonators.First((Detonator x) => x.Name == saveFile.Connections[l].DetonatorName)
					};
					this.Main.getTerrain().ListConnections.Add(connection);
					// update is called only after the connection has been added to the terrain
					// list.
					this.Main.getTerrain().ListConnections.Last<Connection>().update();
				}
				// Each crest point is stored both as a raw vector and as a 0.1 sphere in the crest
				// color, so the two lists stay index-aligned. Toe points below follow the same
				// pattern.
				for (int m = 0; m < saveFile.Crest.Count; m++)
				{
					this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[m], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
					this.Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[m]);
				}
				for (int n = 0; n < saveFile.Toe.Count; n++)
				{
					this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[n], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
					this.Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[n]);
				}
				// The backup object is replaced, and its point and line lists start empty; they
				// are filled from the file further down.
				this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
				this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
				this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
				this.Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
				// The bench color comes from the current configuration, not from the file.
				this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
				this.Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
				this.Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
				this.Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
				this.Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
				this.Main.backupsForCutAndExpand.ExtraInitiationSystemData = saveFile.ExtraInitiationSystemData;
				this.Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
				this.Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
				this.Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
				this.Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;
				if (this.Main.backupsForCutAndExpand.electronicPolyTool == null)
				{
					this.Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
				}
				this.Main.backupsForCutAndExpand.electronicPolyTool = (from x in saveFile.ElectronicPolyLinesTool
																	   select x.getCopy()).ToList<polyLineAux>();
				// The offset backup is rebuilt only when the file holds at least one Borehole1
				// entry. BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are
				// indexed in step with Borehole1, so any of them being shorter throws and ends up
				// in the outer catch.
				if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
				{
					this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
					this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
					for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
					{
						List<LineBoreholesOffSet.VectorsAndBoreholesNumber> offSetVectors = this.Main.LineBoreholesOffSetBackup.vectorsAndNumber;
						LineBoreholesOffSet.VectorsAndBoreholesNumber vectorsAndBoreholesNumber = default(LineBoreholesOffSet.VectorsAndBoreholesNumber);
						vectorsAndBoreholesNumber.boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i];
						vectorsAndBoreholesNumber.v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z);
						vectorsAndBoreholesNumber.v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z);
						vectorsAndBoreholesNumber.vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z);
						vectorsAndBoreholesNumber.boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i];
						offSetVectors.Add(vectorsAndBoreholesNumber);
					}
					// Each offset pair is built from OffSet1[i] and OffSet2[i], so OffSet2 must be
					// at least as long as OffSet1.
					for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
					{
						this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
						{
							new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
							new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
						});
					}
				}
				// Points with CircleRadio below 0.1 are plain points and are deduplicated by exact
				// position. Circle points are kept unchanged, duplicates included. For example,
				// three plain points at (1,2,3) plus one at (4,5,6) become two points.
				List<GeometricDrawsPoints> pointsWithoutCircle = (from x in saveFile.GeometricPoints
													where x.CircleRadio < 0.1
													select x).ToList<GeometricDrawsPoints>();
				List<GeometricDrawsPoints> pointsWithCircle = (from x in saveFile.GeometricPoints
													where x.CircleRadio >= 0.1
													select x).ToList<GeometricDrawsPoints>();
				List<Vector3> uniquePositions = (from x in pointsWithoutCircle
									   select new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList<Vector3>();
				uniquePositions = (from x in uniquePositions
						 select x).Distinct<Vector3>().ToList<Vector3>();
				// The list is rebuilt with circle points first and the deduplicated plain points
				// after them, each with a radius of 0.
				saveFile.GeometricPoints = new List<GeometricDrawsPoints>(pointsWithCircle);
				if (uniquePositions.Count > 0)
				{
					saveFile.GeometricPoints.AddRange((from x in uniquePositions
													   select new GeometricDrawsPoints
													   {
														   CircleRadio = 0f,
														   Position = new GeometricDrawsPoints.myVector3
														   {
															   X = x.X,
															   Y = x.Y,
															   Z = x.Z
														   }
													   }).ToList<GeometricDrawsPoints>());
				}
				// Above 1000 points the user is asked first. Answering No drops the lines as well,
				// because lines are attached to points.
				if (saveFile.GeometricPoints.Count > 1000 && MessageBox.Show("A total of " + saveFile.GeometricPoints.Count.ToString() + " spheres will be imported.\nThis operation can slow down the process. Do you want to import the spheres?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					saveFile.GeometricPoints = new List<GeometricDrawsPoints>();
					saveFile.GeometricLines = new List<GeometricDrawLines>();
				}
				for (int o = 0; o < saveFile.GeometricPoints.Count; o++)
				{
					// Every point becomes a 0.3-sized sphere in a fixed color, carrying its saved
					// circle radius.
					this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[o].Position.X, saveFile.GeometricPoints[o].Position.Y, saveFile.GeometricPoints[o].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
					this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().circleRadio = saveFile.GeometricPoints[o].CircleRadio;
					// Plain points have their circle vertex buffers cleared before updateCircle
					// runs.
					if (this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().circleRadio < 0.1f)
					{
						this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().VertexBufferCircuference = null;
						this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().VertexBufferCircle = null;
					}
					this.Main.backupsForCutAndExpand.geometricalPoints.Last<DrawPoint>().updateCircle();
				}
				// Errors while rebuilding lines are swallowed, so the load continues, possibly
				// with only some of the lines.
				try
				{
					// Above 100 lines the user is asked before any are imported.
					if (saveFile.GeometricLines.Count > 100 && MessageBox.Show("A total of " + saveFile.GeometricLines.Count.ToString() + " lines will be imported.\nThis operation can slow down the process. Do you want to import the lines?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						saveFile.GeometricLines = new List<GeometricDrawLines>();
					}
					for (int p = 0; p < saveFile.GeometricLines.Count; p++)
					{
						Vector3 position1 = new Vector3(saveFile.GeometricLines[p].Position1.X, saveFile.GeometricLines[p].Position1.Y, saveFile.GeometricLines[p].Position1.Z);
						Vector3 position2 = new Vector3(saveFile.GeometricLines[p].Position2.X, saveFile.GeometricLines[p].Position2.Y, saveFile.GeometricLines[p].Position2.Z);
						bool useArrow = saveFile.GeometricLines[p].UseArrow;
						// Each end of a line is attached to the first point within 0.15 of it. If
						// either end has no nearby point, the line is skipped.
						if (this.Main.backupsForCutAndExpand.geometricalPoints.Any((DrawPoint x) => Vector3.Distance(x.sphere.Position, position1) < 0.15f) && this.Main.backupsForCutAndExpand.geometricalPoints.Any((DrawPoint x) => Vector3.Distance(x.sphere.Position, position2) < 0.15f))
						{
							DrawPoint sphere1 = this.Main.backupsForCutAndExpand.geometricalPoints.First((DrawPoint x) => Vector3.Distance(x.sphere.Position, position1) < 0.15f);
							DrawPoint sphere2 = this.Main.backupsForCutAndExpand.geometricalPoints.First((DrawPoint x) => Vector3.Distance(x.sphere.Position, position2) < 0.15f);
							this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(sphere1, sphere2, this.Main, useArrow));
						}
					}
				}
				catch (Exception)
				{
				}
				// afterOpenFile runs after terrain and geometry are in place, but before rock
				// properties, blast information, zones and settings are assigned.
				this.Main.afterOpenFile();
				this.Main.RockProperties = saveFile.RockProperties;
				this.Main.BlastInformation = saveFile.BlastInformation;
				this.Main.ListFragmentation = saveFile.ListFragmentation;
				this.Main.eliminateListFragmentation = false;
				this.Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
				for (int zoneIdx = 0; zoneIdx < saveFile.GeometricalZone.Count; zoneIdx++)
				{
					// Repeated vertices within a zone are removed using DrawPoint.MyVector3
					// equality.
					saveFile.GeometricalZone[zoneIdx] = saveFile.GeometricalZone[zoneIdx].Distinct<DrawPoint.MyVector3>().ToList<DrawPoint.MyVector3>();
				}
				for (int q = 0; q < saveFile.GeometricalZone.Count; q++)
				{
					List<DrawPoint.MyVector3> zone = saveFile.GeometricalZone[q];
					bool validZone = true;
					// Zones with more than 100 vertices keep their first vertex plus every vertex
					// more than 0.01 away from it. If fewer than 3 remain, the zone is skipped.
					// For example, 150 vertices all within 0.005 of the first leave only 1, so
					// that zone is dropped. Zones of 100 vertices or fewer are not filtered.
					if (zone.Count > 100)
					{
						List<DrawPoint.MyVector3> farPoints = new List<DrawPoint.MyVector3>();
						farPoints = (from x in (from x in zone
												select new
												{
													x = x,
													distance = Math.Pow(Math.Pow((double)(x.X - zone.First<DrawPoint.MyVector3>().X), 2.0) + Math.Pow((double)(x.Y - zone.First<DrawPoint.MyVector3>().Y), 2.0) + Math.Pow((double)(x.Z - zone.First<DrawPoint.MyVector3>().Z), 2.0), 0.5)
												})
									 where x.distance > 0.01
									 select x.x).ToList<DrawPoint.MyVector3>();
						List<DrawPoint.MyVector3> filteredZone = new List<DrawPoint.MyVector3>();
						filteredZone.Add(zone.First<DrawPoint.MyVector3>());
						filteredZone.AddRange(farPoints);
						if (filteredZone.Count < 3)
						{
							validZone = false;
						}
						else
						{
							saveFile.GeometricalZone[q] = filteredZone;
						}
					}
					if (validZone)
					{
						List<DrawPoint> zonePoints = new List<DrawPoint>();
						for (int vertex = 0; vertex < saveFile.GeometricalZone[q].Count; vertex++)
						{
							for (int r = 0; r < this.Main.backupsForCutAndExpand.geometricalPoints.Count; r++)
							{
								if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[r].sphere.Position, new Vector3(saveFile.GeometricalZone[q][vertex].X, saveFile.GeometricalZone[q][vertex].Y, saveFile.GeometricalZone[q][vertex].Z)) < 0.01f)
								{
									zonePoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[r]);
								}
							}
						}
						// Color components are truncated from floats to ints. The color, label and
						// volume lists are indexed by q in step with GeometricalZone, so a shorter
						// list throws into the outer catch.
						int red = (int)saveFile.GeometricalZoneColor[q].X;
						int green = (int)saveFile.GeometricalZoneColor[q].Y;
						int blue = (int)saveFile.GeometricalZoneColor[q].Z;
						// The zone outline is taken from the matched points' positions, not from
						// the saved vertex coordinates.
						this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zonePoints.Select((DrawPoint x) => x.sphere.Position).ToList<Vector3>(), this.Main, saveFile.GeometricalZoneLabel[q], new Color(red, green, blue), true, zonePoints)
						{
							BlastVolume = saveFile.GeometricalZoneBlastVolume[q],
							BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[q],
							BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[q],
							IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[q],
							IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[q],
							IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[q]
						});
					}
				}
				// PolyLinesToolElectronic is created only if the terrain has none.
				if (this.Main.getTerrain().PolyLinesToolElectronic == null)
				{
					this.Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(this.Main);
				}
				// Rulers are resolved against the boreholes loaded above.
				this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, this.Main.getTerrain().BoreholesList);
				this.Main.getTerrain().ExtraCosts = (from x in saveFile.AllExtraCosts
													 select x.getCopy()).ToList<ExtraCosts>();
				// The saved method code is read as 0 "By Holes", 1 "Convex Hull", and any other
				// value "Manual Polygon". Accepting the file's method updates the in-memory
				// configuration, the database and Main.
				if (saveFile.VolumeCalculationMethod != (int)this.Main.getConfiguration().VolumeMet && MessageBox.Show(string.Concat(new string[]
				{
					"You are using the method: ",
					this.Main.getConfiguration().VolumeMet.ToString(),
					" to calculate the volume of the blast. The file was saved using the method: ",
					(saveFile.VolumeCalculationMethod == 0) ? "By Holes" : ((saveFile.VolumeCalculationMethod == 1) ? "Convex Hull" : "Manual Polygon"),
					".\nDo you want to change your actual method?"
				}), "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.Main.getConfiguration().VolumeMet = ((saveFile.VolumeCalculationMethod == 0) ? Configuration.volumeMethod.ByHoles : ((saveFile.VolumeCalculationMethod == 1) ? Configuration.volumeMethod.ConvexHull : Configuration.volumeMethod.ManualPolygon));
					DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "", 0f);
					this.Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
				}
				// Asked only when the method now in effect, possibly just changed above, is not
				// ByHoles, and the bench setting differs from the file's.
				if (this.Main.getConfiguration().VolumeMet != Configuration.volumeMethod.ByHoles && saveFile.VolumeCalculationUseBench != this.Main.getConfiguration().CalculateVolumeMethodUseBench && MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					this.Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
					DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0, "", 0f);
					this.Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
				}
				// Accepting updates the database first and then the in-memory configuration.
				if (saveFile.ShowCoordinatesInFeet != this.Main.getConfiguration().ShowCoordinatesInFeet && MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet ? 1 : 0, "", 0f);
					this.Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
				}
				// The inputted-volume settings are taken from the file without asking the user.
				this.Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
				this.Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;
				this.Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
				this.Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
				this.Main.getTerrain().FloatingHoles = saveFile.FloatingHoles;
				// Each floating hole is attached to Main after the list is assigned.
				this.Main.getTerrain().FloatingHoles.ForEach(delegate (FloatingHole x)
				{
					x.mountIt(this.Main);
				});
				this.Main.getConfiguration().JalberenBlastId = saveFile.JalberenId;
				// The id is requested only when the file stored an empty one and at least one
				// loaded hole has a non-empty GlobalId. The first such hole's GlobalId is used.
				if (this.Main.getConfiguration().JalberenBlastId == "" && this.Main.getTerrain().BoreholesList.Any((Borehole x) => x.GlobalId != ""))
				{
					this.Main.WebServices.getJalberenIdByHoleGlobalId(this.Main.getTerrain().BoreholesList.First((Borehole x) => x.GlobalId != "").GlobalId, false);
				}
			}
			catch (Exception ex)
			{
				// Drawing is re-enabled, but lists already replaced or partly filled above stay as
				// they are, so the design may be only partially loaded.
				this.Main.canIBeDrawed = true;
				System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
