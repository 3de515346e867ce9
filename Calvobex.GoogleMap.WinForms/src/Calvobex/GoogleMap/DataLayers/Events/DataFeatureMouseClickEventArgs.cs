/*
 * Holds the event data for a mouse click on a data feature: the feature, its index, a PointF
 * position, a LatLng location and the button pressed. The constructor assigns each value
 * unchecked, so a null feature or a negative index passes straight through.
 */
namespace Calvobex.GoogleMap.DataLayers.Events
{
    using System;
    using System.Drawing;

    using Calvobex.GoogleMap.Events;
    using Calvobex.GoogleMap.GeoData;

    public class DataFeatureMouseClickEventArgs : EventArgs
    {
        #region 构造方法

        public DataFeatureMouseClickEventArgs(DataFeature dataFeature, int dataFeatureIndex, PointF position, LatLng location, MouseButtonOption button)
        {
            this.DataFeature = dataFeature;
            this.DataFeatureIndex = dataFeatureIndex;
            this.Position = position;
            this.Location = location;
            this.Button = button;
        }

        #endregion

        #region 属性

        public DataFeature DataFeature { get; set; }
        public int DataFeatureIndex { get; set; }
        public PointF Position { get; set; }
        public LatLng Location { get; set; }
        /// <summary>
        /// Of the mouse argument classes in this namespace, only this one records which button was
        /// used.
        /// </summary>
        public MouseButtonOption Button { get; set; }

        #endregion
    }
}
