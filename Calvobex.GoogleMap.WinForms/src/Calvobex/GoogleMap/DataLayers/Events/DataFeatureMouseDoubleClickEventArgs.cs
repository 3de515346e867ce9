/*
 * Holds the event data for a double click on a data feature: the feature, its index, a PointF
 * position and a LatLng location. It matches the click arguments minus the mouse button. The
 * constructor stores every argument unchecked, and each property stays writable afterwards.
 */
namespace Calvobex.GoogleMap.DataLayers.Events
{
    using System;
    using System.Drawing;

    using Calvobex.GoogleMap.GeoData;

    public class DataFeatureMouseDoubleClickEventArgs : EventArgs
    {
        #region 构造方法

        public DataFeatureMouseDoubleClickEventArgs(DataFeature dataFeature, int dataFeatureIndex, PointF position, LatLng location)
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
