/*
 * Restores a drawing from the save file held in Main.SaveFilesOpenFile into the live Main state.
 * Boreholes, connections, charge rules and crest and toe points are replaced, while the file's
 * detonators and explosives are merged into the existing catalogs. Detonators and explosives are
 * handled first because a clashing name is renamed, and the old-to-new names are kept in two lists
 * that charge rules, boreholes and connections then use to fix their name references. Boreholes
 * need the charge rules and detonators, connections need the boreholes, and geometric lines need
 * the geometric points, so the steps must keep this order.
 */
using WinFormsGraphicsDevice.Class.Elements_Class;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using System.Linq;
using WinFormsGraphicsDevice.Class.General_Class;
using DevComponents.DotNetBar.Rendering;
using System;
using System.IO.Compression;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
	public partial class LoadFile
	{
		/// <summary>
		/// Any failure in a step, such as a First lookup that finds no match, goes to the catch
		/// below, so the load can stop partway through.
		/// </summary>
		private void load_1_0_9()
		{
			try
			{
				// Drawing is switched off while the terrain lists are rebuilt; within this method
				// only the catch turns it back on.
				Main.canIBeDrawed = false;
				// These collections are replaced rather than merged, unlike the detonator and
				// explosive catalogs further down.
				Main.getTerrain().BoreholesList = new List<Borehole>();
				Main.getTerrain().ListConnections = new List<Connection>();
				Main.AllChargeRules = new List<ChargeRule>();
				Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
				Main.getTerrain().CrestAndToe.Crest= new List<Vector3>();
				Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
				Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

				var saveFile = Main.SaveFilesOpenFile;

				// Each entry maps a name from the file to the name it was stored under. An entry
				// is added for every newly added item, even when the name did not change (for
				// example A -> A).
				List<replacedName> replacedNamesD = new List<replacedName>();
				List<replacedName> replacedNamesE = new List<replacedName>();
				for (int i = 0; i < saveFile.Detonators.Count; i++)
				{
					// Detonators fill 0 to 20 of the bar: with 10 detonators, i = 5 gives 20 * 5 /
					// 10 = 10.
					Main.getProgressBarItem().Value = (int)((20.0 * i) / (saveFile.Detonators.Count));
					var detonator = saveFile.Detonators[i];

					// A detonator that matches an existing one on every listed field is skipped
					// and gets no mapping, so references to its name resolve to the existing
					// detonator with that name.
					if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface&& x.TypeDetonator == detonator.TypeDetonator))
					{
						bool exist = true;
						int count = 2;
						var originalName = detonator.Name;
						// Suffixes count up from 2 until the name is free: if A and A(2) already
						// exist, the file's A becomes A(3). The file's own detonator object is
						// renamed in place and then added.
						while (exist) { 
							if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
							{
								detonator.Name = originalName+ "(" + count+")";
								count++;
							}
							else
							{
								exist = false;
							}
						}

						

							replacedNamesD.Add(new replacedName { originalName = originalName, replaced = detonator.Name });
						Main.AllDetonators.Add(detonator);
					}
				}

				for (int i = 0; i < saveFile.Explosives.Count; i++)
				{
					// Explosives fill 20 to 40 of the bar, charge rules 40 to 60 and boreholes 60
					// to 80, using the same formula.
					Main.getProgressBarItem().Value = 20 + (int)((20.0 * i) / (saveFile.Explosives.Count));
					var explosive = saveFile.Explosives[i];
					// Explosives count as equal when density, length, weight and width are each
					// within 0.001 and the type and name are equal. Only unmatched explosives are
					// renamed and added.
					if (!Main.AllExplosives.Any(x=>Math.Abs(x.Density - explosive.Density) <0.001 && Math.Abs(x.Length - explosive.Length) < 0.001 && Math.Abs(x.Weight - explosive.Weight) < 0.001 && Math.Abs(x.Width - explosive.Width) < 0.001 && x.TypeExplosive == explosive.TypeExplosive && x.ExplosiveName == explosive.ExplosiveName)) {
						bool exist = true;
						int count = 2;
						var originalName = explosive.ExplosiveName;
						while (exist)
						{
							if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
							{
								explosive.ExplosiveName = originalName + "("+count+")";
								count++;
							}
							else
							{
									exist = false;
							}
						}

						
						
							replacedNamesE.Add(new replacedName { originalName = originalName, replaced = explosive.ExplosiveName });



						Main.AllExplosives.Add(explosive);
					}
				}



				for (int i = 0; i < saveFile.ChargeRules.Count; i++)
				{
					Main.getProgressBarItem().Value = 40 + (int)((20.0 * i) / (saveFile.ChargeRules.Count));

					{
						// Only the explosive name inside each charge rule is rewritten. If the
						// file has two explosives with the same original name, First picks the
						// earlier mapping.
						if (replacedNamesE.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
						{
							var explosiveAux = saveFile.ChargeRules[i].Explosive;
							var replacedName = replacedNamesE.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
							explosiveAux.ExplosiveName = replacedName.replaced;
						}
					}
				}
				// The file's charge-rule list replaces the empty list created above, and it must
				// be in place before the boreholes compute their charges.
				Main.AllChargeRules = saveFile.ChargeRules;
				
				
				for (int i = 0; i < saveFile.Boreholes.Count; i++)
				{
					Main.getProgressBarItem().Value = 60 + (int)((20.0 * i) / (saveFile.Boreholes.Count));

					// Only angle, azimuth, diameter, stemming and subdrilling go through the
					// config; every other field is copied onto the new borehole after
					// construction.
					var v = new Borehole(new DefaultBoreholeConfig()
					{
						Angle = saveFile.Boreholes[i].Angle,
						Azimuth = saveFile.Boreholes[i].Azimuth,
						Diameter = saveFile.Boreholes[i].Diameter,
						Stemming = saveFile.Boreholes[i].Stemming,
						Subdrilling = saveFile.Boreholes[i].Subdrilling
					});
					v.Label = saveFile.Boreholes[i].Label;
					v.Comment = saveFile.Boreholes[i].Comment;
					v.Position = saveFile.Boreholes[i].Position;
					v.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
					v.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
					v.FirstBorehole = saveFile.Boreholes[i].First;
					v.Number = saveFile.Boreholes[i].Number;
					v.LineNumber = saveFile.Boreholes[i].LineNumber;
					v.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
					v.Type = saveFile.Boreholes[i].Type;
					v.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
					v.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
					v.WaterColumn = saveFile.Boreholes[i].WaterColumn;
					v.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
					v.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
					v.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
					v.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
					v.calculateBoretrackShape();
					// An empty detonator name skips the lookup. A name that matches no detonator
					// also leaves InholeDetonator as the constructor set it.
					if (saveFile.Boreholes[i].DetonatorName != "")
					{
						// The new name is written back into the file's borehole record, so the
						// lookup below finds the renamed detonator.
						if (replacedNamesD.Any(x=>x.originalName == saveFile.Boreholes[i].DetonatorName)) {
							var boreholeAux = saveFile.Boreholes[i];
							var replacedName = replacedNamesD.First(x=>x.originalName == saveFile.Boreholes[i].DetonatorName);
							boreholeAux.DetonatorName = replacedName.replaced;
						}

						if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
						{
							v.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
						}
					}
					Main.getTerrain().BoreholesList.Add(v);


					// The saved length is applied once the borehole is in the list. The charge is
					// then computed from the borehole's rule code against AllChargeRules, which is
					// why the charge rules are loaded first.
					Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
					ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

				}

				


				for (int i = 0; i < saveFile.Connections.Count; i++)
				{

					// Connections fill 80 to 90 of the bar; the steps after them do not move it
					// here.
					Main.getProgressBarItem().Value = 80 + (int)((10.0 * i) / (saveFile.Connections.Count));

					// The same rename is applied to the connection record before its detonator is
					// looked up below.
					if (replacedNamesD.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
					{
						var connectionAux = saveFile.Connections[i];
						var replacedName = replacedNamesD.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
						connectionAux.DetonatorName = replacedName.replaced;
					}
					// Both boreholes are found by Number and the detonator by name with First,
					// which throws if nothing matches, and that exception ends the load in the
					// catch. If two boreholes share a Number, the earlier one is used.
					var v = new Connection(Main)
					{
						Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
						Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
						Main = Main,
						Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)

					};
					Main.getTerrain().ListConnections.Add(v);

					// update runs on each connection only after its boreholes and detonator are
					// set.
					Main.getTerrain().ListConnections.Last().update();
				}



				for (int i = 0; i < saveFile.Crest.Count; i++)
				{
					// Each crest point is kept twice at the same index: as a sphere of radius 0.1
					// in the crest color and as the plain vector.
					Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
					Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
				}

				for (int i = 0; i < saveFile.Toe.Count; i++)
				{
					// Toe points follow the same pattern, using the toe color.
					Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
					Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
				}
				// The cut-and-expand backup is rebuilt from scratch, and its bench color comes
				// from the current configuration rather than from the file.
				Main.backupsForCutAndExpand = new backupsForCutAndExpand();
				Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
				Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
				Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
				Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
				Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
				Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;


				// Offset data is optional and is read only when the record exists and Borehole1
				// has entries. The other lists are read at the same index i, so each needs at
				// least as many entries as Borehole1.
				if (saveFile.BoreholesOffSetToSave != null) {
					if (saveFile.BoreholesOffSetToSave.Borehole1 !=null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0) { 
						Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
						Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
						for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
						{
							Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
							{
								boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
								v1 = new Vector3((saveFile.BoreholesOffSetToSave.Borehole1[i].X), (saveFile.BoreholesOffSetToSave.Borehole1[i].Y), (saveFile.BoreholesOffSetToSave.Borehole1[i].Z)),
								v2 = new Vector3((saveFile.BoreholesOffSetToSave.Borehole2[i].X), (saveFile.BoreholesOffSetToSave.Borehole2[i].Y), (saveFile.BoreholesOffSetToSave.Borehole2[i].Z)),
								vStart = new Vector3((saveFile.BoreholesOffSetToSave.BoreholeStart[i].X), (saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y), (saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z)),
								boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]

							});
						}
						for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
						{
							// Each offset entry pairs OffSet1[i] with OffSet2[i], so OffSet2 needs
							// at least as many items as OffSet1.
							Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3((saveFile.BoreholesOffSetToSave.OffSet1[i].X), (saveFile.BoreholesOffSetToSave.OffSet1[i].Y), (saveFile.BoreholesOffSetToSave.OffSet1[i].Z)),
						new Vector3((saveFile.BoreholesOffSetToSave.OffSet2[i].X), (saveFile.BoreholesOffSetToSave.OffSet2[i].Y), (saveFile.BoreholesOffSetToSave.OffSet2[i].Z))});

						}

					} }
				

				for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
				{
					// Points are created with size 0.3 and a fixed color, and circleRadio is then
					// copied from the file.
					Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
					Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
					// A radius under 0.1, such as 0, drops both circle vertex buffers before
					// updateCircle runs.
					if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
					{
						Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
						Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;

					}
					Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
				}

				for (int i = 0; i < saveFile.GeometricLines.Count; i++)
				{
					Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
					Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
					bool useArrow = saveFile.GeometricLines[i].UseArrow;
					// Line ends are matched to already loaded points within 0.15 of the saved
					// position. The first point in list order wins and no match throws, so points
					// must be loaded before lines.
					var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
					var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
					Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main,useArrow));
				}


				// When this runs, RockProperties, BlastInformation, ListFragmentation and
				// CenterOfBlast still hold their values from before this load, because they are
				// assigned only afterwards.
				Main.afterOpenFile();

				Main.RockProperties = saveFile.RockProperties;
				Main.BlastInformation = saveFile.BlastInformation;
				Main.ListFragmentation = saveFile.ListFragmentation;
				Main.eliminateListFragmentation = false;

				Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
			}
			catch (Exception ex)
			{
				// Any exception stops the remaining steps. Whatever was already replaced stays in
				// place, drawing is switched back on and the error is shown to the user.
				Main.canIBeDrawed = true;
				System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}
	}
}
