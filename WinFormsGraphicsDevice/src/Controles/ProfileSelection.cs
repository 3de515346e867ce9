namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// The views of BoreholeInfo's 3D preview, stored as the "profileSelection" configuration
    /// (1 to 4, the order of its view buttons).
    /// </summary>
    public static class ProfileSelection
    {
        public const int Plane = 1;
        public const int LongSection = 2;
        public const int CrossSection = 3;
        public const int Profile = 4;
    }
}
