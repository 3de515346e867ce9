namespace WinFormsGraphicsDevice.Class.TalroFen
{
    /// <summary>
    /// Shared constants named by the cloud loaders.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// Distance (m) under which two points read back from the server are the same point, as
        /// the other loaders match drawn points (0.01 m).
        /// </summary>
        public const float EPSILON = 0.01f;
    }
}
