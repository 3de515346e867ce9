namespace Calvobex.GoogleMap.Directions
{
    /// <summary>
    /// Holds the encoded points string as received; it is not decoded into coordinates here.
    /// </summary>
    public class DirectionsPolyline
    {
        public DirectionsPolyline(string points)
        {
            this.Points = points;
        }

        /// <summary>
        /// Specifies an encoded points string representing a sequence of LatLngs.
        /// </summary>
        public string Points { get; set; }
    }
}
