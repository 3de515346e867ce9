namespace DALDARA.EBR.Localization
{
    /// <summary>
    /// The application edition the localization table resolves its texts for; AppTypeWithName
    /// gives each one its names.
    /// </summary>
    public enum AppType
    {
        EBR,
        EDet,
        Profiler
    }
}
