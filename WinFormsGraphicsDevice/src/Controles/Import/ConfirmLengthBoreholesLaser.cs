namespace WinFormsGraphicsDevice.Controles.Import
{
    /// <summary>
    /// The same question as confirmLengthBoreholes, for holes read by the laser importer; the answer
    /// goes to ImportTerrainLaser's ResultOfTypeOfLenght.
    /// </summary>
    public class ConfirmLengthBoreholesLaser : confirmLengthBoreholes
    {
        public ConfirmLengthBoreholesLaser(Main Main, float benchBottom, ImportTerrainLaser ImportTerrainLaser, double offsetZ)
            : base(benchBottom, offsetZ, (toBenchBottom, value) => ImportTerrainLaser.ResultOfTypeOfLenght = new ImportTerrainLaser.resultOfTypeOfLenght
            { TypeOfLenght = toBenchBottom ? ImportTerrainLaser.typeOfLenght.benchBottom : ImportTerrainLaser.typeOfLenght.boreholeSize, valueOf = value })
        {
        }
    }
}
