/*
 * Holds general mouse event data for a data feature, with the same four values as the double-click
 * arguments: feature, index, PointF position and LatLng location. The constructor assigns each
 * argument to a public settable property with no validation.
 */
namespace Calvobex.GoogleMap.DataLayers.Events
{
    using System;
    using System.Drawing;

    using Calvobex.GoogleMap.GeoData;

    public class DataFeatureMouseEventArgs : EventArgs
    {
        #region 构造方法

        public DataFeatureMouseEventArgs(DataFeature dataFeature, int dataFeatureIndex, PointF position, LatLng location)
        {
            this.DataFeature = dataFeature;
            this.DataFeatureIndex = dataFeatureIndex;
            this.Position = position;
            this.Location = location;
        }

        #endregion

        #region 属性

        public DataFeature DataFeature { get; set; }
        public int DataFeatureIndex { get; set; }
        public PointF Position { get; set; }
        public LatLng Location { get; set; }

        #endregion
    }
}
