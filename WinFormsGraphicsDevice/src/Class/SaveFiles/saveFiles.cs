/*
 * Turns the blast design held by Main into one serializable object whose public properties hold
 * the saved state. The constructor reads the terrain triangulation, layers, boreholes,
 * connections, electronic timing, drawings, zones, hole offsets and configuration values from Main
 * and its terrain. It stores them as plain records: holes are referred to by Number, detonators by
 * Name, and vectors are split into X, Y and Z values. The charge rule, detonator and explosive
 * catalogues are cut down to the entries that the holes and connections use. Some values are
 * rebuilt or copied item by item, while others are assigned straight from Main's properties.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using GeometricElements = WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Serializers work from the members' names and types, so renaming, removing or retyping a
    /// field or property changes what gets written and read.
    /// </summary>
    [Serializable]
    public class saveFiles
    {
        /// <summary>
        /// Terrain vertex positions in the order getVertexs returns them. IndexTerrain is stored
        /// next to them from the same triangulation.
        /// </summary>
        public List<Vector3> ListVector3 { get => listVector3; set => listVector3 = value; }
        /// <summary>
        /// Holes are stored in the order of the terrain's BoreholesList, one boreholesFile per
        /// hole.
        /// </summary>
        public List<boreholesFile> Boreholes { get => boreholes; set => boreholes = value; }
        #region IredesForDrillina
        /// <summary>
        /// The plan and quality hole lists use the same record shape as Boreholes and start empty.
        /// </summary>
        public List<boreholesFile> boreholesIredesPlan { get; set; } = new List<boreholesFile>();
        public List<boreholesFile> boreholesIredesQual { get; set; } = new List<boreholesFile>();
        #endregion
        /// <summary>
        /// Holds only the detonators that the connections or in-hole detonators use, matched by
        /// Name, as the constructor gathers them.
        /// </summary>
        public List<Detonator> Detonators { get => detonators; set => detonators = value; }
        public List<Explosives> Explosives { get => explosives; set => explosives = value; }
        /// <summary>
        /// Holds only the rules whose Code is used by at least one hole in BoreholesList.
        /// </summary>
        public List<ChargeRule> ChargeRules { get => chargeRules; set => chargeRules = value; }
        public List<double> InitialValues { get => initialValues; set => initialValues = value; }
        /// <summary>
        /// Each connection refers to its two holes by Number and to its detonator by Name, not by
        /// reference.
        /// </summary>
        public List<connectionFile> Connections { get => connections; set => connections = value; }
        public List<Vector3> Crest { get => crest; set => crest = value; }
        public List<Vector3> Toe { get => toe; set => toe = value; }
        /// <summary>
        /// Holds the application's product version at the moment of saving; Now holds the local
        /// clock time at the same moment.
        /// </summary>
        public string Version { get => version; set => version = value; }
        public DateTime Now { get => now; set => now = value; }
        public General_Class.backupsForCutAndExpand BackupBench { get => backupBench; set => backupBench = value; }
        public General_Class.BlastInformation BlastInformation { get => blastInformation; set => blastInformation = value; }
        public RockProperties RockProperties { get => rockProperties; set => rockProperties = value; }
        public List<GeometricDrawsPoints> GeometricPoints { get => geometricPoints; set => geometricPoints = value; }
        public List<GeometricDrawLines> GeometricLines { get => geometricLines; set => geometricLines = value; }
        public List<Fragmentation> ListFragmentation { get => listFragmentation; set => listFragmentation = value; }
        public List<double> CenterBlast { get => centerBlast; set => centerBlast = value; }
        public boreholesOffSetToSave BoreholesOffSetToSave { get => boreholesOffSetToSave; set => boreholesOffSetToSave = value; }
        /// <summary>
        /// The outer index selects a zone. The label, colour and volume lists below hold that
        /// zone's values at the same index.
        /// </summary>
        public List<List<GeometricElements.DrawElements.DrawPoint.MyVector3>> GeometricalZone { get => geometricalZone; set => geometricalZone = value; }
        public List<string> GeometricalZoneLabel { get => geometricalZoneLabel; set => geometricalZoneLabel = value; }
        /// <summary>
        /// Zone colours are stored as vectors, with red in X, green in Y and blue in Z.
        /// </summary>
        public List<GeometricElements.DrawElements.DrawPoint.MyVector3> GeometricalZoneColor { get => geometricalZoneColor; set => geometricalZoneColor = value; }
        public List<rulerToSave> AllRules { get => allRules; set => allRules = value; }
        public List<General_Class.ExtraCosts> AllExtraCosts { get => allExtraCosts; set => allExtraCosts = value; }
        public List<editPathToSave> ElectronicPath { get => electronicPath; set => electronicPath = value; }
        public List<List<int>> IndexTerrain { get => indexTerrain; set => indexTerrain = value; }
        public double TheoreticalBurden { get => theoreticalBurden; set => theoreticalBurden = value; }
        public double TheoreticalSpacing { get => theoreticalSpacing; set => theoreticalSpacing = value; }
        public List<ExtraChargeData> ExtraChargeData { get => extraChargeData; set => extraChargeData = value; }
        public List<General_Class.LayerConfiguration> LayerConfiguration { get => layerConfiguration; set => layerConfiguration = value; }
        public List<List<Vector3>> LayerPoints { get => layerPoints; set => layerPoints = value; }
        public List<List<int>> LayerIndex { get => layerIndex; set => layerIndex = value; }
        public MapInformationAndStructures MapInformationAndStructures { get => mapInformationAndStructures; set => mapInformationAndStructures = value; }
        public Topograph.AzimuthReference AzimuthReference { get => azimuthReference; set => azimuthReference = value; }
        public List<bool> GeometricalZoneIsBlastVolume { get => geometricalZoneIsBlastVolume; set => geometricalZoneIsBlastVolume = value; }
        public List<double> GeometricalZoneBlastVolume { get => geometricalZoneBlastVolume; set => geometricalZoneBlastVolume = value; }
        public List<bool> GeometricalZoneIsBlastVolumeExcluded { get => geometricalZoneIsBlastVolumeExcluded; set => geometricalZoneIsBlastVolumeExcluded = value; }
        public List<double> GeometricalZoneBlastVolumeExcluded { get => geometricalZoneBlastVolumeExcluded; set => geometricalZoneBlastVolumeExcluded = value; }
        /// <summary>
        /// Holds the volume method as 0, 1 or 2, following the mapping in the constructor.
        /// </summary>
        public int VolumeCalculationMethod { get => volumeCalculationMethod; set => volumeCalculationMethod = value; }
        public bool VolumeCalculationUseBench { get => volumeCalculationUseBench; set => volumeCalculationUseBench = value; }
        public List<bool> GeometricalZoneIsBlastVolumeToe { get => geometricalZoneIsBlastVolumeToe; set => geometricalZoneIsBlastVolumeToe = value; }
        public List<double> GeometricalZoneBlastVolumeToe { get => geometricalZoneBlastVolumeToe; set => geometricalZoneBlastVolumeToe = value; }
        public double TheoreticalBenchHigh { get => theoreticalBenchHigh; set => theoreticalBenchHigh = value; }
        public List<polyLineAux> ElectronicPolyLinesTool { get => electronicPolyLinesTool; set => electronicPolyLinesTool = value; }
        /// <summary>
        /// Holds the inter-hole and inter-row electronic connections as pairs of hole Numbers with
        /// their two times.
        /// </summary>
        public holesAndElectronicSaveFile ElectronicTool { get => electronicTool; set => electronicTool = value; }
        public auxELectronicDragConnectSaveFile AuxELectronicDragConnectSaveFile { get => auxELectronicDragConnectSaveFile; set => auxELectronicDragConnectSaveFile = value; }
        public bool ShowCoordinatesInFeet { get => showCoordinatesInFeet; set => showCoordinatesInFeet = value; }
        public List<auxDragFlow> ListAuxDragFlow { get => listAuxDragFlow; set => listAuxDragFlow = value; }
        public List<auxDragFlow> ListAuxDragFlow2 { get => listAuxDragFlow2; set => listAuxDragFlow2 = value; }
        public bool UseVolumeInputed { get => useVolumeInputed; set => useVolumeInputed = value; }
        public double VolumeInputed { get => volumeInputed; set => volumeInputed = value; }
        public List<ExtraInitiationSystemData> ExtraInitiationSystemData { get => extraInitiationSystemData; set => extraInitiationSystemData = value; }
        public List<FloatingHole> FloatingHoles { get => floatingHoles; set => floatingHoles = value; }
        /// <summary>
        /// Holds an empty string when the object is built as a copy.
        /// </summary>
        public string JalberenId { get => jalberenId; set => jalberenId = value; }
        /// <summary>
        /// Most fields start as empty lists. rockProperties, electronicTool,
        /// auxELectronicDragConnectSaveFile and version start as null, and now starts at the
        /// default DateTime.
        /// </summary>
        private List<Vector3> listVector3 = new List<Vector3>();
        private List<List<int>> indexTerrain = new List<List<int>>();
        private List<boreholesFile> boreholes = new List<boreholesFile>();
        private List<Detonator> detonators = new List<Detonator>();
        private List<Explosives> explosives = new List<Explosives>();
        private List<ChargeRule> chargeRules = new List<ChargeRule>();
        private List<double> initialValues = new List<double>();
        private List<double> centerBlast = new List<double>();
        private List<connectionFile> connections = new List<connectionFile>();
        private List<Vector3> crest = new List<Vector3>();
        private List<Vector3> toe = new List<Vector3>();
        private string version;
        private DateTime now;
        private General_Class.backupsForCutAndExpand backupBench = new General_Class.backupsForCutAndExpand();
        private General_Class.BlastInformation blastInformation = new General_Class.BlastInformation();
        private RockProperties rockProperties;
        private List<GeometricDrawsPoints> geometricPoints = new List<GeometricDrawsPoints>();
        private List<GeometricDrawLines> geometricLines = new List<GeometricDrawLines>();
        private List<Fragmentation> listFragmentation = new List<Fragmentation>();
        /// <summary>
        /// Its inner lists are only replaced by the constructor when the terrain has offset
        /// vectors. Otherwise they stay as this object's own constructor leaves them.
        /// </summary>
        private boreholesOffSetToSave boreholesOffSetToSave = new boreholesOffSetToSave();
        private List<List<GeometricElements.DrawElements.DrawPoint.MyVector3>> geometricalZone = new List<List<GeometricElements.DrawElements.DrawPoint.MyVector3>>();
        private List<string> geometricalZoneLabel = new List<string>();
        private List<GeometricElements.DrawElements.DrawPoint.MyVector3> geometricalZoneColor = new List<GeometricElements.DrawElements.DrawPoint.MyVector3>();
        /// <summary>
        /// These six lists run parallel to GeometricalZone, with one flag and one volume per zone
        /// in each kind.
        /// </summary>
        private List<bool> geometricalZoneIsBlastVolume = new List<bool>(), geometricalZoneIsBlastVolumeExcluded = new List<bool>(), geometricalZoneIsBlastVolumeToe = new List<bool>();
        private List<double> geometricalZoneBlastVolume = new List<double>(), geometricalZoneBlastVolumeExcluded = new List<double>(), geometricalZoneBlastVolumeToe = new List<double>();
        private List<rulerToSave> allRules = new List<rulerToSave>();
        private List<General_Class.ExtraCosts> allExtraCosts = new List<General_Class.ExtraCosts>();
        private List<editPathToSave> electronicPath = new List<editPathToSave>();
        /// <summary>
        /// Defaults used until the constructor copies Main's theoretical burden, spacing and bench
        /// height.
        /// </summary>
        private double theoreticalBurden = 3, theoreticalSpacing = 3, theoreticalBenchHigh = 10;
        private List<ExtraChargeData> extraChargeData = new List<ExtraChargeData>();
        private List<ExtraInitiationSystemData> extraInitiationSystemData = new List<ExtraInitiationSystemData>();
        private List<General_Class.LayerConfiguration> layerConfiguration = new List<General_Class.LayerConfiguration>();
        private List<List<Vector3>> layerPoints = new List<List<Vector3>>();
        private List<List<int>> layerIndex = new List<List<int>>();
        private MapInformationAndStructures mapInformationAndStructures = new MapInformationAndStructures();
        private Topograph.AzimuthReference azimuthReference = new Topograph.AzimuthReference();
        private List<Elements_Class.GeometricElements.VerticalLine> VerticalLine = new List<Elements_Class.GeometricElements.VerticalLine>();
        private int volumeCalculationMethod;
        private bool volumeCalculationUseBench;
        private List<polyLineAux> electronicPolyLinesTool = new List<polyLineAux>();
        private holesAndElectronicSaveFile electronicTool;
        private auxELectronicDragConnectSaveFile auxELectronicDragConnectSaveFile;
        private bool showCoordinatesInFeet;
        private List<auxDragFlow> listAuxDragFlow = new List<auxDragFlow>();
        private List<auxDragFlow> listAuxDragFlow2 = new List<auxDragFlow>();
        private bool useVolumeInputed = false;
        private double volumeInputed = 0;
        private List<FloatingHole> floatingHoles = new List<FloatingHole>();
        private string jalberenId = "";
        /// <summary>
        /// Copies the current design out of Main. When isSavingCopy is true, each hole gets a fresh
        /// identifier from getGlobalId and the Jalberen id is blanked, so the copy does not share
        /// identity with the source project. Any exception is passed on to the caller, so a partly
        /// filled object is never returned.
        /// </summary>
        public saveFiles(Main Main, bool isSavingCopy = false)
        {
            try
            {
                #region ElectronicInitiation
                // These two lines create empty electronic state on Main itself, so saving has the
                // side effect of initializing it. Without them the Select calls below would throw
                // on null and the whole snapshot would fail.
                if(Main.ElectronicTool==null)Main.ElectronicTool=new ElectronicTool();
                if (Main.ListAuxELectronicDragConnect == null) Main.ListAuxELectronicDragConnect = new List<auxELectronicDragConnect>();
                // Each inter-hole and inter-row connection is reduced to the Number of its two
                // holes plus Time1 and Time2. Every b1 and b2 must be set, or the call throws and
                // the whole save fails. The saved record stays meaningful only while hole Numbers
                // identify holes.
                this.ElectronicTool = new holesAndElectronicSaveFile()
                {
                    connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronicSaveFileAux()
                    {
                        b1 = x.b1.Number,
                        b2 = x.b2.Number,
                        time1 = x.Time1,
                        time2 = x.Time2,
                    }).ToList(),
                    connectionInterRows = Main.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronicSaveFileAux()
                    {
                        b1 = x.b1.Number,
                        b2 = x.b2.Number,
                        time1 = x.Time1,
                        time2 = x.Time2,
                    }).ToList()
                };

                // Each drag-connect entry keeps only its two holes' Numbers and its interval, in
                // the same order as Main's list.
                this.AuxELectronicDragConnectSaveFile = new auxELectronicDragConnectSaveFile()
                {
                    listAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Select(x => new auxELectronicDragConnectSaveFileAux()
                    {
                        b1 = x.b1.Number,
                        b2 = x.b2.Number,
                        interval = x.interval,
                    }).ToList()
                };
                #endregion
                // Positions come from the vertex objects through getPosition. The index lists,
                // layer configuration and layer points and indices below are read from the same
                // getTriangulation call each time.
                this.ListVector3 = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList();
                this.IndexTerrain = Main.getTriangulation().getIndex();
                this.LayerConfiguration = Main.getTriangulation().LayerConfiguration;
                this.LayerPoints = Main.getTriangulation().pointsLayer;
                this.LayerIndex = Main.getTriangulation().indexLayer;
                // Writes the field directly; the AzimuthReference property reads the same field.
                this.azimuthReference = Main.getTerrain().AzimuthReference;
                // Maps the enum to a stable integer for the file: ByHoles is 0, ConvexHull is 1, and
                // any other method is 2. Adding a new volume method would also save as 2 unless
                // this mapping is extended.
                this.volumeCalculationMethod = Main.getConfiguration().VolumeMet==General_Class.Configuration.volumeMethod.ByHoles?0
                    : Main.getConfiguration().VolumeMet == General_Class.Configuration.volumeMethod.ConvexHull ? 1 : 2;
                // Configuration switches for volume calculation, including a user-entered
                // theoretical volume and whether it is used.
                this.VolumeCalculationUseBench = Main.getConfiguration().CalculateVolumeMethodUseBench;
                this.useVolumeInputed = Main.getConfiguration().UseVolumeTheoreticalyInputed;
                this.volumeInputed = Main.getConfiguration().VolumeTheoreticalyInputed;
                // As with the electronic lists above, creates an empty electronic polyline tool on
                // the terrain when none exists, so saving changes Main's state. Each line is then
                // stored through getCopy.
                if (Main.getTerrain().PolyLinesToolElectronic == null) { Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main); Main.getTerrain().PolyLinesToolElectronic.ListLines = new List<polyLineAux>(); }
                this.electronicPolyLinesTool = Main.getTerrain().PolyLinesToolElectronic.ListLines.Select(x => x.getCopy()).ToList();
                // Builds one record per hole. The in-hole detonator is saved by Name, or as ""
                // when there is none. Burden, spacing and boretrack vectors become myVector3
                // records, and decks and extra detonators are copied with getCopy. When
                // Drilling.Name is "", a Drilling is made from the diameter times 1000, rounded: a
                // Diameter of 0.1143 gives Diameter 114, Name "114" and Price 0. Any other
                // Drilling is kept as it is.
                this.Boreholes = Main.getTerrain().BoreholesList.Select(x =>
                   new boreholesFile()
                   {
                       StemType = x.StemType,
                       Angle = x.Angle,
                       Azimuth = x.Azimuth,
                       Burden = x.Burden,
                       Diameter = x.Diameter,
                       Lenght = x.Length,
                       Position = x.Position,
                       Spacing = x.Spacing,
                       Stemming = x.Stemming,
                       Subdrilling = x.Subdrilling,
                       ChargeRule = x.ChargeRuleCode,
                       DetonatorName = x.InholeDetonator != null ? x.InholeDetonator.Name : "",
                       First = x.FirstBorehole,
                       CylindricalCharge1 = x.CylindricalChargeList,
                       CylindricalVoid1 = x.CylindricalVoidList,
                       LineNumber = x.LineNumber,
                       Number = x.Number,
                       Type = x.Type,
                       Comment = x.Comment,
                       Label = x.Label,
                       Boretrack = x.BoretrackMeasure.Select(p => new boreholesFile.myVector3() { X = p.X, Y = p.Y, Z = p.Z }).ToList(),
                       BoretrackNumber = x.BoretrackNumber,
                       WaterColumn = x.WaterColumn,
                       PositionBurden = new boreholesFile.myVector3() { X = x.PositionBurden.X, Y = x.PositionBurden.Y, Z = x.PositionBurden.Z },
                       PositionSpacing = new boreholesFile.myVector3() { X = x.PositionSpacing.X, Y = x.PositionSpacing.Y, Z = x.PositionSpacing.Z },
                       UseBurdenPosition = x.UseBurdenVectorPosition,
                       UseSpacingPosition = x.UseSpacingVectorPostion,
                       DetonatingTime = x.DetonatingTime,
                       BoretrackAzimuth = x.BoretrackAzimuth,
                       Crushing = x.Crushing,
                       Deck = x.Deck.Select(p => p.getCopy()).ToList(),
                       DeckAux = x.DecksAux.Select(p => p.getCopy()).ToList(),
                       ExtraDetonators = x.ExtraDetonators.Select(p => p.getCopy()).ToList(),
                       Drilling = x.Drilling.Name == "" ? new TerrainClass.Drilling() { Diameter = (int)Math.Round(x.Diameter * 1000, 0), Name = string.Format("{0:0}", Math.Round(x.Diameter * 1000, 0)), Price = 0 } : x.Drilling,
                       GlobalId = isSavingCopy ? x.getGlobalId() : x.GlobalId,
                       InputedCharge = x.InputedCharge,
                       InputedChargeExplosive = x.InputedChargeExplosive,
                       CalculateBurden = x.CalculateBurden,
                       Label2 = x.Label2,
                       InputedChargeList = x.InputedChargeList,
                       DynamicPressureInfo = boreholesFile.getDynamicFromHole(x)
                   }).ToList();
                #region IredesForDrillina
                // The IREDES plan and quality lists repeat the borehole mapping above and add
                // Garvobex hole data. That data is rebuilt field by field when present and kept as
                // null otherwise. Any field added to the main mapping must be added to all three
                // blocks.
                this.boreholesIredesPlan = Main.IRedesControlViewModel.HolesPlan.Select(x =>
                   new boreholesFile()
                   {
                       GarvobexHoleData = x.GarvobexHoleData != null ? new WinFormsGraphicsDevice.MWD_api.Model.Hole
                       {
                           DrBitType = x.GarvobexHoleData.DrBitType,
                           DrillBitDia = x.GarvobexHoleData.DrillBitDia,
                           HoleId = x.GarvobexHoleData.HoleId,
                           HoleName = x.GarvobexHoleData.HoleName,
                           StartPoint = x.GarvobexHoleData.StartPoint,
                           EndPoint = x.GarvobexHoleData.EndPoint,
                           TypeOfHole = x.GarvobexHoleData.TypeOfHole,
                           MwdOn = x.GarvobexHoleData.MwdOn
                       } : null,
                       StemType = x.StemType,
                       Angle = x.Angle,
                       Azimuth = x.Azimuth,
                       Burden = x.Burden,
                       Diameter = x.Diameter,
                       Lenght = x.Length,
                       Position = x.Position,
                       Spacing = x.Spacing,
                       Stemming = x.Stemming,
                       Subdrilling = x.Subdrilling,
                       ChargeRule = x.ChargeRuleCode,
                       DetonatorName = x.InholeDetonator != null ? x.InholeDetonator.Name : "",
                       First = x.FirstBorehole,
                       CylindricalCharge1 = x.CylindricalChargeList,
                       CylindricalVoid1 = x.CylindricalVoidList,
                       LineNumber = x.LineNumber,
                       Number = x.Number,
                       Type = x.Type,
                       Comment = x.Comment,
                       Label = x.Label,
                       Boretrack = x.BoretrackMeasure.Select(p => new boreholesFile.myVector3() { X = p.X, Y = p.Y, Z = p.Z }).ToList(),
                       BoretrackNumber = x.BoretrackNumber,
                       WaterColumn = x.WaterColumn,
                       PositionBurden = new boreholesFile.myVector3() { X = x.PositionBurden.X, Y = x.PositionBurden.Y, Z = x.PositionBurden.Z },
                       PositionSpacing = new boreholesFile.myVector3() { X = x.PositionSpacing.X, Y = x.PositionSpacing.Y, Z = x.PositionSpacing.Z },
                       UseBurdenPosition = x.UseBurdenVectorPosition,
                       UseSpacingPosition = x.UseSpacingVectorPostion,
                       DetonatingTime = x.DetonatingTime,
                       BoretrackAzimuth = x.BoretrackAzimuth,
                       Crushing = x.Crushing,
                       Deck = x.Deck.Select(p => p.getCopy()).ToList(),
                       DeckAux = x.DecksAux.Select(p => p.getCopy()).ToList(),
                       ExtraDetonators = x.ExtraDetonators.Select(p => p.getCopy()).ToList(),
                       Drilling = x.Drilling.Name == "" ? new TerrainClass.Drilling() { Diameter = (int)Math.Round(x.Diameter * 1000, 0), Name = string.Format("{0:0}", Math.Round(x.Diameter * 1000, 0)), Price = 0 } : x.Drilling,
                       GlobalId = isSavingCopy ? x.getGlobalId() : x.GlobalId,
                       InputedCharge = x.InputedCharge,
                       InputedChargeExplosive = x.InputedChargeExplosive,
                       CalculateBurden = x.CalculateBurden,
                       Label2 = x.Label2,
                       InputedChargeList = x.InputedChargeList,
                       DynamicPressureInfo = boreholesFile.getDynamicFromHole(x),
                   }).ToList();

                // Repeats the plan mapping for HolesQuality. Each GarvobexHoleData is rebuilt from
                // eight fields only, so other members of Hole are left at their defaults in the
                // saved record.
                this.boreholesIredesQual = Main.IRedesControlViewModel.HolesQuality.Select(x =>
                   new boreholesFile()
                   {
                       GarvobexHoleData =  x.GarvobexHoleData != null ? new WinFormsGraphicsDevice.MWD_api.Model.Hole
                       {
                           DrBitType = x.GarvobexHoleData.DrBitType,
                           DrillBitDia = x.GarvobexHoleData.DrillBitDia,
                           HoleId = x.GarvobexHoleData.HoleId,
                           HoleName = x.GarvobexHoleData.HoleName,
                           StartPoint = x.GarvobexHoleData.StartPoint,
                           EndPoint = x.GarvobexHoleData.EndPoint,
                           TypeOfHole = x.GarvobexHoleData.TypeOfHole,
                           MwdOn = x.GarvobexHoleData.MwdOn
                       } : null ,
                       StemType = x.StemType,
                       Angle = x.Angle,
                       Azimuth = x.Azimuth,
                       Burden = x.Burden,
                       Diameter = x.Diameter,
                       Lenght = x.Length,
                       Position = x.Position,
                       Spacing = x.Spacing,
                       Stemming = x.Stemming,
                       Subdrilling = x.Subdrilling,
                       ChargeRule = x.ChargeRuleCode,
                       DetonatorName = x.InholeDetonator != null ? x.InholeDetonator.Name : "",
                       First = x.FirstBorehole,
                       CylindricalCharge1 = x.CylindricalChargeList,
                       CylindricalVoid1 = x.CylindricalVoidList,
                       LineNumber = x.LineNumber,
                       Number = x.Number,
                       Type = x.Type,
                       Comment = x.Comment,
                       Label = x.Label,
                       Boretrack = x.BoretrackMeasure.Select(p => new boreholesFile.myVector3() { X = p.X, Y = p.Y, Z = p.Z }).ToList(),
                       BoretrackNumber = x.BoretrackNumber,
                       WaterColumn = x.WaterColumn,
                       PositionBurden = new boreholesFile.myVector3() { X = x.PositionBurden.X, Y = x.PositionBurden.Y, Z = x.PositionBurden.Z },
                       PositionSpacing = new boreholesFile.myVector3() { X = x.PositionSpacing.X, Y = x.PositionSpacing.Y, Z = x.PositionSpacing.Z },
                       UseBurdenPosition = x.UseBurdenVectorPosition,
                       UseSpacingPosition = x.UseSpacingVectorPostion,
                       DetonatingTime = x.DetonatingTime,
                       BoretrackAzimuth = x.BoretrackAzimuth,
                       Crushing = x.Crushing,
                       Deck = x.Deck.Select(p => p.getCopy()).ToList(),
                       DeckAux = x.DecksAux.Select(p => p.getCopy()).ToList(),
                       ExtraDetonators = x.ExtraDetonators.Select(p => p.getCopy()).ToList(),
                       Drilling = x.Drilling.Name == "" ? new TerrainClass.Drilling() { Diameter = (int)Math.Round(x.Diameter * 1000, 0), Name = string.Format("{0:0}", Math.Round(x.Diameter * 1000, 0)), Price = 0 } : x.Drilling,
                       GlobalId = isSavingCopy ? x.getGlobalId() : x.GlobalId,
                       InputedCharge = x.InputedCharge,
                       InputedChargeExplosive = x.InputedChargeExplosive,
                       CalculateBurden = x.CalculateBurden,
                       Label2 = x.Label2,
                       InputedChargeList = x.InputedChargeList,
                       DynamicPressureInfo = boreholesFile.getDynamicFromHole(x),
                   }).ToList();
                #endregion
                // Replaces the field defaults of 3, 3 and 10 with Main's current theoretical
                // values.
                this.theoreticalBurden = Main.TheoreticalBurden;
                this.theoreticalSpacing = Main.TheoreticalSpacing;
                this.theoreticalBenchHigh = Main.TheoreticalBenchHigh;

                // Keeps a rule when any hole in BoreholesList uses its Code. For example, rules A,
                // B and C with holes using A and C save A and C. Holes that appear only in the
                // plan or quality lists are not checked.
                this.ChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();


                // First pass: takes the catalogue detonators whose Name matches a connection's
                // detonator or a hole's in-hole detonator. Holes without an in-hole detonator are
                // skipped.
                this.Detonators = Main.AllDetonators.Where(x => Main.getTerrain().ListConnections.Any(p => p.Detonator.Name == x.Name) ||
                Main.getTerrain().BoreholesList.Where(p => p.InholeDetonator != null).Any(p => p.InholeDetonator.Name == x.Name)).ToList();
               
                // Adds connection detonators whose Name is not yet in the list, so detonators
                // missing from AllDetonators are still saved. If three connections use an
                // uncatalogued detonator with one Name, it is added once, taken from the first
                // such connection.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++) {
                    if (!this.Detonators.Any(x => x.Name == Main.getTerrain().ListConnections[i].Detonator.Name)) {
                        this.Detonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }
                // Does the same for in-hole detonators, skipping holes that have none and keeping
                // one entry per Name.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++) {
                    if (Main.getTerrain().BoreholesList[i].InholeDetonator!=null && !this.Detonators.Any(x => x.Name == Main.getTerrain().BoreholesList[i].InholeDetonator.Name)) {
                        this.Detonators.Add(Main.getTerrain().BoreholesList[i].InholeDetonator);
                    }
                }

                // Starts with the catalogue explosives that share an ExplosiveName with a kept
                // rule's explosive.
                this.Explosives = Main.AllExplosives.Where(x => this.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName)).ToList();
                // For each hole whose code matches a rule, adds that rule's Explosive object when
                // its name is not yet listed. This saves explosives that are missing from
                // AllExplosives, with at most one entry per name. Holes whose code matches no rule
                // are skipped by the outer check.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++) {
                    if (Main.AllChargeRules.Any(x => x.Code == Main.getTerrain().BoreholesList[i].ChargeRuleCode)) {
                        foreach (ChargeRule cr in Main.AllChargeRules.Where(x => x.Code == Main.getTerrain().BoreholesList[i].ChargeRuleCode)) {
                            if (!this.Explosives.Any(x => x.ExplosiveName == cr.Explosive.ExplosiveName)) {
                                this.Explosives.Add(cr.Explosive);
                            }
                        }
                    }
                }

                // Holds the configuration's initial coordinates as returned by
                // getInitialCoordinates.
                this.InitialValues = Main.getConfiguration().getInitialCoordinates();
                // Needs each connection's Borehole1, Borehole2 and Detonator to be set, because
                // their Number and Name are read.
                this.Connections = Main.getTerrain().ListConnections.Select(x =>
                new connectionFile() { Borehole1 = x.Borehole1.Number, Borehole2 = x.Borehole2.Number, DetonatorName = x.Detonator.Name }).ToList();
                this.Crest = Main.getTerrain().CrestAndToe.Crest;
                this.Toe = Main.getTerrain().CrestAndToe.Toe;
                // Application.ProductVersion is already a string; ToString returns the same text.
                // The timestamp is written to the field behind Now.
                this.Version = System.Windows.Forms.Application.ProductVersion.ToString();
                this.now = System.DateTime.Now;
                // Collects the bench bottom colour, solid triangulation, azimuth, inclination and
                // level. It also collects the terrain's VerticalLine list as Main's property
                // returns it.
                this.BackupBench = new WinFormsGraphicsDevice.Class.General_Class.backupsForCutAndExpand
                {
                    benchColor = Main.getConfiguration().BenchBottomColor,
                    benchSolidTriangulation = Main.getConfiguration().BenchSolidTriangulation,
                    benchAzimuth = Main.getBenchBottom().Azimuth,
                    benchInclination = Main.getBenchBottom().Inclination,
                    benchLevel = Main.getBenchBottom().Level,
                    VerticalLine = Main.getTerrain().VerticalLine
                };
                // Blast information and rock properties are assigned as Main's properties return
                // them, without a per-item copy.
                this.blastInformation = Main.BlastInformation;
                this.rockProperties = Main.RockProperties;
                // Each drawn point keeps its circle radius and its sphere's centre, split into X,
                // Y and Z.
                this.geometricPoints = Main.getTerrain().GeometricalPoints.Select(x =>
                new GeometricDrawsPoints()
                {
                    CircleRadio = x.circleRadio,
                    Position = new GeometricDrawsPoints.myVector3() { X = x.sphere.Position.X, Y = x.sphere.Position.Y, Z = x.sphere.Position.Z }
                }).ToList();

                // Each line stores the positions of its two end points' spheres, not the points
                // themselves, so a point shared by several lines is written once per line.
                this.geometricLines = Main.getTerrain().GeometricalLines.Select(x =>
                new GeometricDrawLines()
                {
                    Position1 = new GeometricDrawLines.myVector3() { X = x.p1.sphere.Position.X, Y = x.p1.sphere.Position.Y, Z = x.p1.sphere.Position.Z },
                    Position2 = new GeometricDrawLines.myVector3() { X = x.p2.sphere.Position.X, Y = x.p2.sphere.Position.Y, Z = x.p2.sphere.Position.Z },
                    UseArrow = x.ArrowLine
                }).ToList();

                // Fragmentation and the blast centre are assigned as Main's properties return
                // them.
                this.listFragmentation = Main.ListFragmentation;
                this.centerBlast = Main.getTerrain().CenterOfBlast;



                // Offsets are saved only when vectorsAndNumber exists and has entries. Otherwise
                // the offset record keeps the state its own constructor gave.
                if (Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber != null && Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count > 0)
                {
                    // Fresh lists are made here so the two loops below fill them from empty.
                    this.boreholesOffSetToSave.Borehole1 = new List<boreholesOffSetToSave.myVector3>();
                    this.boreholesOffSetToSave.Borehole2 = new List<boreholesOffSetToSave.myVector3>();
                    this.boreholesOffSetToSave.BoreholeLineNumber = new List<int>();
                    this.boreholesOffSetToSave.BoreholeNumber = new List<int>();
                    this.boreholesOffSetToSave.BoreholeStart = new List<boreholesOffSetToSave.myVector3>();
                    this.boreholesOffSetToSave.OffSet1 = new List<boreholesOffSetToSave.myVector3>();
                    this.boreholesOffSetToSave.OffSet2 = new List<boreholesOffSetToSave.myVector3>();

                    // For each entry, v1, v2 and vStart are split into X, Y and Z, and the hole's
                    // line number and Number are stored. This gives five lists of the same length
                    // and order.
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count; i++)
                    {
                        this.boreholesOffSetToSave.Borehole1.Add(new boreholesOffSetToSave.myVector3() { X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.X, Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.Y, Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.Z });
                        this.boreholesOffSetToSave.Borehole2.Add(new boreholesOffSetToSave.myVector3() { X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.X, Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.Y, Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.Z });
                        this.boreholesOffSetToSave.BoreholeStart.Add(new boreholesOffSetToSave.myVector3() { X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.X, Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.Y, Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.Z });
                        this.boreholesOffSetToSave.BoreholeLineNumber.Add(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].boreholeLineNumber);
                        this.boreholesOffSetToSave.BoreholeNumber.Add(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].boreholeNumber);
                    }
                    // The count follows offSets, not vectorsAndNumber, and every offSets[i] must
                    // hold at least two points, [0] and [1].
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count; i++)
                    {
                        this.boreholesOffSetToSave.OffSet1.Add(new boreholesOffSetToSave.myVector3() {X=Main.getTerrain().LineBoreholesOffSet.offSets[i][0].X,Y= Main.getTerrain().LineBoreholesOffSet.offSets[i][0].Y, Z = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].Z });
                        this.boreholesOffSetToSave.OffSet2.Add(new boreholesOffSetToSave.myVector3() { X = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].X, Y = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].Y, Z = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].Z });
                    }
                }


                // The seven side lists are reset, but GeometricalZone is only appended to. That
                // works because a new object's field starts as an empty list.
                this.GeometricalZoneLabel = new List<string>();
                this.GeometricalZoneColor = new List<GeometricElements.DrawElements.DrawPoint.MyVector3>();
                this.GeometricalZoneIsBlastVolume = new List<bool>();
                this.GeometricalZoneIsBlastVolumeExcluded = new List<bool>();
                this.GeometricalZoneIsBlastVolumeToe = new List<bool>();
                this.GeometricalZoneBlastVolume = new List<double>();
                this.GeometricalZoneBlastVolumeExcluded = new List<double>();
                this.GeometricalZoneBlastVolumeToe = new List<double>();
                // Each zone adds exactly one entry to GeometricalZone and to each of the eight
                // side lists. With 3 zones, every list ends with 3 entries, and index i names the
                // same zone in all of them.
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    this.GeometricalZone.Add(new List<GeometricElements.DrawElements.DrawPoint.MyVector3>());
                    for (int j = 0; j < Main.getTerrain().GeometricalZone[i].points.Count; j++)
                    {
                        // Zone points are copied one by one into MyVector3 values in their
                        // original order.
                        this.GeometricalZone.Last().Add(new GeometricElements.DrawElements.DrawPoint.MyVector3() { X = Main.getTerrain().GeometricalZone[i].points[j].X, Y = Main.getTerrain().GeometricalZone[i].points[j].Y, Z = Main.getTerrain().GeometricalZone[i].points[j].Z });
                    }
                    this.GeometricalZoneLabel.Add(Main.getTerrain().GeometricalZone[i].label);
                    this.GeometricalZoneIsBlastVolume.Add(Main.getTerrain().GeometricalZone[i].IsBlastVolume);
                    this.GeometricalZoneIsBlastVolumeExcluded.Add(Main.getTerrain().GeometricalZone[i].IsBlastVolumeExcluded);
                    this.GeometricalZoneIsBlastVolumeToe.Add(Main.getTerrain().GeometricalZone[i].IsBlastVolumeToe);
                    this.GeometricalZoneBlastVolume.Add(Main.getTerrain().GeometricalZone[i].BlastVolume);
                    this.GeometricalZoneBlastVolumeExcluded.Add(Main.getTerrain().GeometricalZone[i].BlastVolumeExcluded);
                    this.GeometricalZoneBlastVolumeToe.Add(Main.getTerrain().GeometricalZone[i].BlastVolumeToe);

                    // Only the R, G and B channels are kept; alpha is not saved.
                    this.GeometricalZoneColor.Add(new GeometricElements.DrawElements.DrawPoint.MyVector3() { X = Main.getTerrain().GeometricalZone[i].mycolor.R, Y = Main.getTerrain().GeometricalZone[i].mycolor.G, Z = Main.getTerrain().GeometricalZone[i].mycolor.B });

                }

                // Rulers are converted by rulerToSave.toBeSaved from the terrain's RulerList.
                this.allRules = rulerToSave.toBeSaved(Main.getTerrain().RulerList);
                // Extra costs, extra charge data and extra initiation data are each copied item by
                // item with getCopy.
                this.allExtraCosts = Main.getTerrain().ExtraCosts.Select(x => x.getCopy()).ToList();
                // Each connection in Main's edit path is converted with editPathToSave.toFile,
                // keeping its order.
                this.electronicPath = Main.EditPath.Connections.Select(x => editPathToSave.toFile(x)).ToList();
                this.ExtraChargeData = Main.getTerrain().ExtraChargeData.Select(x => x.getCopy()).ToList();
                this.ExtraInitiationSystemData = Main.getTerrain().ExtraInitiationSystemData.Select(x => x.getCopy()).ToList();
                // Map information and structures are gathered from Main by
                // MapInformationAndStructures.getMapInformationAndStructures.
                this.mapInformationAndStructures = Elements_Class.MapInformationAndStructures.getMapInformationAndStructures(Main);

                // The private VerticalLine field gets per-item copies, while BackupBench above
                // holds the list as Main returned it.
                VerticalLine = Main.getTerrain().VerticalLine.Select(x => x.getCopy()).ToList();
                this.showCoordinatesInFeet = Main.getConfiguration().ShowCoordinatesInFeet;

                // Both drag-flow lists and the floating holes are assigned as Main and the terrain
                // return them.
                this.listAuxDragFlow = Main.ListAuxDragFlow;
                this.ListAuxDragFlow2 = Main.ListAuxDragFlow2;
                this.floatingHoles = Main.getTerrain().FloatingHoles;
                // A copy is saved with an empty Jalberen id so it is not linked to the source blast.
                this.jalberenId = isSavingCopy ? "" : Main.getConfiguration().JalberenBlastId;
            }
            catch (Exception)
            {
                // A bare throw passes the exception on with its original stack trace.
                throw;
            }
        }
    }
}
