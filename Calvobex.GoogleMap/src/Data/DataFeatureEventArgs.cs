/*
 * Holds the details of an event on a data feature: the feature itself, an X and Y pair and a
 * latitude and longitude pair. All five values come in through the constructor and can still be
 * changed through the internal setters.
 */
namespace Calvobex.GoogleMap.Data
{
    using Calvobex.GoogleMap.JavaScript;

    internal class DataFeatureEventArgs
    {
        private DataFeature feature;
        private double x;
        private double y;
        private double latitude;
        private double longitude;

        /// <summary>
        /// The lat and lng parameters are stored as Latitude and Longitude with no range check, so
        /// any double, NaN included, is kept as given.
        /// </summary>
        internal DataFeatureEventArgs(DataFeature feature, double x, double y, double lat, double lng)
        {
            this.Feature = feature;
            this.X = x;
            this.Y = y;
            this.Latitude = lat;
            this.Longitude = lng;
        }

        /// <summary>
        /// Nothing here checks for null, so Feature may be null.
        /// </summary>
        internal DataFeature Feature
        {
            get { return this.feature; }
            set
            {
                this.feature = value;
            }
        }

        internal double X
        {
            get { return this.x; }
            set
            {
                x = value;
            }
        }

        internal double Y
        {
            get { return this.y; }
            set
            {
                y = value;
            }
        }

        internal double Latitude
        {
            get { return this.latitude; }
            set
            {
                latitude = value;
            }
        }

        internal double Longitude
        {
            get { return this.longitude; }
            set
            {
                longitude = value;
            }
        }
    }
}
