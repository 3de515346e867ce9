namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Column indexes of BoreholeInfo's explosive grid (Nr, Explosive, Qty, unit, Metric).
    /// </summary>
    public enum ExplosiveTableInfos
    {
        QTY = 2,
        unit = 3,
        metric = 4
    }
}
