/*
 * Converts pixel points to latitude/longitude and back through the map bridge given at
 * construction. Each method first calls the bridge's EnsureReady and then awaits the bridge's
 * conversion call.
 */
using Calvobex.GoogleMap.GeoData;
using System.Drawing;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Math
{
    public class MathService
    {
        private readonly MapBridge map;

        internal MathService(MapBridge bridge) => map = bridge;

        /// <summary>
        /// 将位置转换为经纬度
        /// </summary>
        /// <param name="point">转换像素坐标</param>
        /// <returns>经纬度坐标</returns>
        public async Task<LatLng> ToLatLng(Point point)
        {
            map.Bridge.EnsureReady();
            // The point is handed over as separate X and Y values.
            return await map.Dispatch(point.X, point.Y);
        }

        /// <summary>
        /// 将位置转换到屏幕坐标
        /// </summary>
        /// <param name="location">需要转换的位置</param>
        /// <returns>像素坐标</returns>
        public async Task<Point> ToScreenLocation(LatLng location)
        {
            map.Bridge.EnsureReady();
            return await map.LatLngToPixel(location.Lat, location.Lng);
        }
    }
}
