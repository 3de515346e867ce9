namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// One sample of the PPV / allowed-charge grid drawn on the map: its UTM position, its
    /// position before the triangulation shifted it, its latitude and longitude, and the value.
    /// </summary>
    public struct positionAndPPV
    {
        public double X;
        public double Y;
        public double Xoriginal;
        public double Yoriginal;
        public double Latitude;
        public double Longitude;
        public double PPV;
    }
}
