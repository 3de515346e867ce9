/*
 * Unpacks page objects for marker and shape events and hands their values to the map's
 * FeatureLayerCollection: marker data raises a mouse click, shape data a double click.
 */
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        #region Private Method

        /// <summary>
        /// Each typed local converts its dynamic member when assigned, so a missing or
        /// unconvertible member throws before RaiseMouseClick runs.
        /// </summary>
        private void ApplyMarkerFeatures(dynamic o)
        {
            var flCollection = this.map.FeatureLayerCollection;
            string data = o.data;
            int index = o.index;
            double lon = o.lon;
            double lat = o.lat;
            double data_titlelon = o.data_titlelon;
            double data_titlelat = o.data_titlelat;
            int carId = o.CarId;

            flCollection.RaiseMouseClick(data, index, lon, lat, data_titlelon, data_titlelat, carId);
        }

        /// <summary>
        /// Same pattern as the marker form, with end coordinates in place of the title coordinates
        /// and no car id.
        /// </summary>
        private void ApplyShapeFeatures(dynamic o)
        {
            var flCollection = this.map.FeatureLayerCollection;
            string data = o.data;
            int index = o.index;
            double lon = o.lon;
            double lat = o.lat;
            double endlon = o.endlon;
            double endlat = o.endlat;

            flCollection.RaiseDoubleClick(data, index, lon, lat, endlon, endlat);
        }        

        #endregion               

    }
}
