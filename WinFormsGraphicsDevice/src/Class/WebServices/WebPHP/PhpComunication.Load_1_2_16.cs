/*
 * Rebuilds the shared Main state and its terrain from a deserialized PHPMainClass project,
 * advancing the progress bar from 0 to 90 as it goes. Detonators and explosives are appended to
 * the existing catalogs, and replacedName records link each loaded name to the name it was stored
 * under. Charge rules, boreholes with their decks, connections, crest and toe, cut-and-expand
 * backups, offset lines, drawing points, lines and zones, rock data and blast data follow in that
 * order. Later steps look items up by earlier ones, so boreholes need the catalogs and rules,
 * connections need the boreholes, and lines and zones need the drawing points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        private void load_1_2_16(PHPMainClass MainPHP)
        {
			// Cleared first and not set back anywhere in this method.
			Main.canIBeDrawed = false;
			// Terrain lists and charge rules are replaced wholesale, while AllDetonators and
			// AllExplosives are kept and only appended to below.
			Main.getTerrain().BoreholesList = new List<Borehole>();
			Main.getTerrain().ListConnections = new List<Connection>();
			Main.AllChargeRules = new List<ChargeRule>();
			Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
			Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
			Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
			Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
			// Each entry pairs the name from the project with the name stored in the catalog;
			// charge rules, boreholes and connections consult these lists afterwards.
			List<replacedName> replaceNameDetonators = new List<replacedName>();
			List < replacedName > replaceNameExplosives = new List<replacedName>();
			for (int i = 0; i < MainPHP.detonators.Count; i++)
			{
				// Detonators fill 0–20 of the bar using integer division; with 5 detonators, i = 3
				// gives 60 / 5 = 12.
				Main.getProgressBarItem().Value = (20 * i) / MainPHP.detonators.Count;
				var det = MainPHP.detonators[i];
				// Only a detonator whose name is not yet in the catalog is recorded and added; one
				// with an existing name is skipped and the catalog entry stays as it is.
				if (!Main.AllDetonators.Any(x => x.Name == det.Name))
				{
					bool searching = true;
					int count = 2;
					string originalName = det.Name;
					while (searching)
					{
						if (Main.AllDetonators.Any(y => y.Name == det.Name))
						{
							det.Name = originalName + "(" + count.ToString() + ")";
							count++;
						}
						else
						{
							searching = false;
						}
					}
					replaceNameDetonators.Add(new replacedName { originalName = originalName ,replaced=det.Name });
					// Type text other than DualDelay, SurfaceConnector or InHoleDelay falls
					// through to Electronic.
					Main.AllDetonators.Add(new Detonator { Color = generalFunctions.stringToColorXNA(det.Color), Length = det.Length, Name = det.Name, Price = det.Price, Scatter = det.Scatter, TimeInhole = det.TimeInhole, TimeSurface = det.TimerSurface, TypeDetonator = det.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : det.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : det.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic });
				}
			}

			for (int i = 0; i < MainPHP.explosives.Count; i++)
			{
				// Explosives fill the 20–40 band.
				Main.getProgressBarItem().Value = 20 + (20 * i) / MainPHP.explosives.Count;
				var ex = MainPHP.explosives[i];
				// As with detonators, an explosive is recorded and added only when its name is not
				// already in the catalog.
				if (!Main.AllExplosives.Any(x => x.ExplosiveName == ex.Name))
				{
					bool searching = true;
					int count = 2;
					string originalName = ex.Name;
					while (searching)
					{
						if (Main.AllExplosives.Any(y => y.ExplosiveName == ex.Name))
						{
							ex.Name = originalName + "(" + count.ToString() + ")";
							count++;
						}
						else
						{
							searching = false;
						}
					}
					replaceNameExplosives.Add(new replacedName { originalName = originalName, replaced = ex.Name });
					// Type text other than bulk or cartridge becomes booster; the comparison is
					// case-sensitive.
					Main.AllExplosives.Add(new Explosives { Density=ex.Density, ExplosiveName = ex.Name, Length = ex.Length, Price = ex.Price, Rws = ex.Rws, TypeExplosive = ex.Type == "bulk" ? Explosives.typeOfExplosive.bulk : ex.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster, Weight = ex.Weight, Width = ex.Width, Crushing = ex.Crushing });
				}
			}

			for (int i = 0; i < MainPHP.chargeRules.Count; i++)
			{
				// Charge rules fill the 40–60 band.
				Main.getProgressBarItem().Value = 40 + (20 * i) / MainPHP.chargeRules.Count;
				// The explosive name is rewritten before the conversion below so the converted
				// rules carry the stored catalog name.
				if (replaceNameExplosives.Any(gg => gg.originalName == MainPHP.chargeRules[i].ExplosiveName))
				{
					MainPHP.chargeRules[i].ExplosiveName = replaceNameExplosives.First(gg => gg.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
				}
			}
			
			// Replaces the list that was emptied at the start.
			Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

			for (int i = 0; i < MainPHP.boreholes.Count; i++)
			{
				// Boreholes fill the 60–80 band.
				Main.getProgressBarItem().Value =60+ (20 * i) / MainPHP.boreholes.Count;
				// The default config takes An, Az, Di, St and Sd; the remaining fields are
				// assigned afterwards.
				Borehole br = new Borehole(new DefaultBoreholeConfig() { Angle = MainPHP.boreholes[i].An, Azimuth = MainPHP.boreholes[i].Az, Diameter = MainPHP.boreholes[i].Di, Stemming = MainPHP.boreholes[i].St, Subdrilling = MainPHP.boreholes[i].Sd });
				br.Label = MainPHP.boreholes[i].La;
				br.Comment = MainPHP.boreholes[i].Co;
				br.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
				// Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
				br.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
				// Uses the same filter and ordering as the charge list, so index k in both lists
				// comes from the same deck row.
				br.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList(); ;
				// Only the value 1 sets the flag; any other value leaves it false.
				br.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
				br.Number = MainPHP.boreholes[i].Nu;
				br.LineNumber = MainPHP.boreholes[i].RN;
				br.ChargeRuleCode = MainPHP.boreholes[i].CR;
				// Matching ignores case through ToLower; any other text yields Ghost.
				br.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
				List<PHPVector3> boreTrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
				// BD holds a JSON array of points converted to float vectors; an empty array gives
				// an empty list.
				br.BoretrackMeasure = boreTrackMeasure.Count == 0 ? new List<Vector3>() : boreTrackMeasure.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
				br.BoretrackNumber = MainPHP.boreholes[i].BN;
				br.BoretrackAzimuth = MainPHP.boreholes[i].BA;
				br.WaterColumn = MainPHP.boreholes[i].WC;
				br.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
				br.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
				br.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
				br.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
				br.Crushing = MainPHP.boreholes[i].CF;
				// Runs after every boretrack and position field above is assigned.
				br.calculateBoretrackShape();
				// An empty DN leaves the hole without an in-hole detonator.
				if (MainPHP.boreholes[i].DN != "")
				{
					if(replaceNameDetonators.Any(x=>x.originalName== MainPHP.boreholes[i].DN))
					{
						MainPHP.boreholes[i].DN = replaceNameDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
					}
					if(Main.AllDetonators.Any(x=>x.Name== MainPHP.boreholes[i].DN))
					{
						Detonator det =Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
						// Non-electronic holes share the catalog instance, while an electronic
						// hole gets its own Detonator copy whose TimeInhole is the hole's DT and
						// whose TimeSurface is 0, so per-hole timing never alters the catalog
						// entry.
						if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
						{
							br.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
						}
						else
						{
							br.InholeDetonator = new Detonator
							{
								Name = det.Name,
								TypeDetonator = Detonator.typeOfDetonator.Electronic,
								TimeSurface = 0,
								TimeInhole = MainPHP.boreholes[i].DT,
								Price=det.Price
							};
							br.DetonatingTime = MainPHP.boreholes[i].DT;
							
						}
					}
				}
				// The hole is added first, so the two following Last() calls refer to br; its
				// length is set from Le before the charge is calculated from the rule code and the
				// charge rules loaded above.
				Main.getTerrain().BoreholesList.Add(br);
				Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
				ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
			}
			for (int i = 0; i < MainPHP.connections.Count; i++)
			{
				// Connections fill 80–90, a band 10 wide rather than 20.
				Main.getProgressBarItem().Value = 80 + (10 * i) / MainPHP.connections.Count;
				// First throws InvalidOperationException when no borehole has number B1 or B2 or
				// no detonator has the name DN, so every referenced hole must be loaded above.
				Connection connection = new Connection(Main) { Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1), Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2), Main = Main, Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN) };
				if (replaceNameDetonators.Any(gg => gg.originalName == MainPHP.connections[i].DN))
				{
					MainPHP.connections[i].DN = replaceNameDetonators.First(gg => gg.originalName == MainPHP.connections[i].DN).replaced;
				}
				Main.getTerrain().ListConnections.Add(connection);
				// The connection is updated only after it has been added to the terrain list.
				Main.getTerrain().ListConnections.Last().update();
			}

			// Each crest point goes both into Crest and into a 0.1-radius sphere in SphereCrest,
			// so both lists keep the same index order; toe points are handled the same way below.
			List<PHPVector3> phpCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
			for (int i = 0; i < phpCrest.Count; i++)
			{
				Vector3 pt = new Vector3((float)phpCrest[i].X, (float)phpCrest[i].Y, (float)phpCrest[i].Z);
				Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(pt, 0.1f, Main.getXNA(),Main.getTerrain().CrestAndToe.CrestColor));
				Main.getTerrain().CrestAndToe.Crest.Add(pt);
			}
			List<PHPVector3> phpToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
			for (int i = 0; i < phpToe.Count; i++)
			{
				Vector3 pt = new Vector3((float)phpToe[i].X, (float)phpToe[i].Y, (float)phpToe[i].Z);
				Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(pt, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
				Main.getTerrain().CrestAndToe.Toe.Add(pt);
			}
			// A fresh backup object receives the bench values and the drawing points, lines and
			// zones rebuilt below.
			Main.backupsForCutAndExpand = new backupsForCutAndExpand();
			Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
			Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
			Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
			Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
			Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
			Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
			Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
			boreholesOffSetToSave boreholesOffsets = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
			// Offsets are restored only when the JSON yields an object whose Borehole1 list has
			// entries; BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
			// the same index i, so they must be at least as long.
			if (boreholesOffsets != null && boreholesOffsets.Borehole1 != null && boreholesOffsets.Borehole1.Count > 0)
			{
				Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
				Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
				for (int i = 0; i < boreholesOffsets.Borehole1.Count; i++)
				{
					Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber { boreholeLineNumber = boreholesOffsets.BoreholeLineNumber[i], v1 = new Vector3(boreholesOffsets.Borehole1[i].X, boreholesOffsets.Borehole1[i].Y, boreholesOffsets.Borehole1[i].Z), v2 = new Vector3(boreholesOffsets.Borehole2[i].X, boreholesOffsets.Borehole2[i].Y, boreholesOffsets.Borehole2[i].Z), vStart = new Vector3(boreholesOffsets.BoreholeStart[i].X, boreholesOffsets.BoreholeStart[i].Y, boreholesOffsets.BoreholeStart[i].Z), boreholeNumber = boreholesOffsets.BoreholeNumber[i] });
				}
				// OffSet1 and OffSet2 are read in parallel, and each pair becomes a two-element
				// list.
				for (int i = 0; i < boreholesOffsets.OffSet1.Count; i++)
				{
					Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(boreholesOffsets.OffSet1[i].X, boreholesOffsets.OffSet1[i].Y, boreholesOffsets.OffSet1[i].Z), new Vector3(boreholesOffsets.OffSet2[i].X, boreholesOffsets.OffSet2[i].Y, boreholesOffsets.OffSet2[i].Z) });
				}
			}
			List<GeometricDrawsPoints> geometricDrawPointsLoad = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
			for (int i = 0; i < geometricDrawPointsLoad.Count; i++)
			{
				// Each saved point becomes a DrawPoint of size 0.3 in colour (178, 58, 0).
				Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricDrawPointsLoad[i].Position.X, geometricDrawPointsLoad[i].Position.Y, geometricDrawPointsLoad[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
				Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricDrawPointsLoad[i].CircleRadio;
				// With a circle radius below 0.1, both circle vertex buffers are set to null
				// before updateCircle runs.
				if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
				{
					Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
					Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
				}
				Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
			}
			List<GeometricDrawLines> geometricDrawLinesLoad = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
			for (int i = 0; i < geometricDrawLinesLoad.Count; i++)
			{
				Vector3 v1 = new Vector3(geometricDrawLinesLoad[i].Position1.X, geometricDrawLinesLoad[i].Position1.Y, geometricDrawLinesLoad[i].Position1.Z);
				Vector3 v2 = new Vector3(geometricDrawLinesLoad[i].Position2.X, geometricDrawLinesLoad[i].Position2.Y, geometricDrawLinesLoad[i].Position2.Z);
				bool useArrow = geometricDrawLinesLoad[i].UseArrow;
				// Lines reattach to the points loaded above by position within 0.01; First throws
				// if no point is that close, so points must be loaded before lines.
				DrawPoint drawStart = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.01f);
				DrawPoint drawEnd = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.01f);
				Main.backupsForCutAndExpand.geometricalLines.Add(new Line(drawStart, drawEnd, Main, useArrow));
			}
			List<GeometricalZoneStructure> geometricalZoneLoad = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
			for (int i = 0; i < geometricalZoneLoad.Count; i++)
			{
				List<DrawPoint> zoneDrawPoints = new List<DrawPoint>();
				for (int j = 0; j < geometricalZoneLoad[i].points.Count; j++)
				{
					// Every loaded point within 0.01 of a zone point is added, so two coincident
					// draw points both enter the zone; a zone point with no match adds nothing.
					for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
					{
						if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZoneLoad[i].points[j].X, (float)geometricalZoneLoad[i].points[j].Y, (float)geometricalZoneLoad[i].points[j].Z)) < 0.01f)
						{
							zoneDrawPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
						}
					}
				}
				// The zone colour is taken from X, Y and Z cast to int.
				Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zoneDrawPoints.Select(x => x.sphere.Position).ToList(), Main, zoneDrawPoints, geometricalZoneLoad[i].label, new Color((int)geometricalZoneLoad[i].color.X, (int)geometricalZoneLoad[i].color.Y, (int)geometricalZoneLoad[i].color.Z)));
			}
			RockProperties rp = new RockProperties(Main) { Compressive = MainPHP.rockProperties.Compressive, Density = MainPHP.rockProperties.density, RockFactor = MainPHP.rockProperties.RockFator, RockName = MainPHP.rockProperties.RockName, Young = MainPHP.rockProperties.Young };
			// Convert.ToDateTime parses the stored date text and throws FormatException when the
			// text cannot be parsed as a date.
			BlastInformation blastInformation = new BlastInformation { Comments = MainPHP.blastInformation.Comments, Country = MainPHP.blastInformation.Country, Date = Convert.ToDateTime(MainPHP.blastInformation.Date), DbResponsible = MainPHP.blastInformation.DbResponsible, Location = MainPHP.blastInformation.Location, Shotfirer = MainPHP.blastInformation.Shotfirer, SiteName = MainPHP.blastInformation.SiteName };
			List< Fragmentation > listFragmentation= JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
			Main.RockProperties =rp;
			Main.BlastInformation =blastInformation;
			Main.ListFragmentation =listFragmentation;
			Main.eliminateListFragmentation = false;
			Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
			// The centre is kept only when both coordinates exceed 0.1; (0, 500) fails, so the
			// list is cleared and centre calculation for vibration is switched off.
			if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1) )
			{
				Main.getTerrain().CenterOfBlast.Clear();
				Main.MyVibrationOptions.calculateCenter = false;
			}
			// Runs last, once all boreholes and connections are in the terrain.
			LineBorehole.updateAll(Main);
		}
	}
}
