/*
 * Passes a data-layer mouse-up message from the page to the map's DataLayer as separate arguments.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Newtonsoft.Json;
using System.Windows;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// 用于javascript调用C#代码事件处理类
    /// </summary>
    public partial class WebpageCallback
    {
        /// <summary>
        /// 处理矢量图层鼠标事件
        /// </summary>
        /// <param name="p0">事件传递数据</param>

        /// <summary>
        /// 触发矢量图层要素鼠标抬起事件
        /// </summary>
        /// <param name="dObj"></param>
        private void RaiseDataLayerFeatureMouseUpEvent(dynamic dObj)
        {
            {
                // The feature and elements values are forwarded still dynamic. The numbers go as x
                // and y, then latitude, then longitude. Each must convert to double or the cast
                // throws before OnMouseFeatureUp is called.
                this.map.DataLayerService.DataLayer.OnMouseFeatureUp(
                    dObj.feature, (string)dObj.layerName, dObj.elements,
                    (double)dObj.x, (double)dObj.y, (double)dObj.latitude, (double)dObj.longitude);
            }
        }
    }
}
