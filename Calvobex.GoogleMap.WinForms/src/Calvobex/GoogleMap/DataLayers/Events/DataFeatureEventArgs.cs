/*
 * Carries one DataFeature as event data, and the property stays settable, so a handler can replace
 * the feature after construction.
 */
namespace Calvobex.GoogleMap.DataLayers.Events
{
    using System;

    public class DataFeatureEventArgs : EventArgs
    {
        #region 构造方法

        public DataFeatureEventArgs(DataFeature dataFeature)
        {
            this.DataFeature = dataFeature;
        }

        #endregion

        #region 属性

        public DataFeature DataFeature { get; set; }

        #endregion
    }
}
