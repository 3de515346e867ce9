/*
 * Copies latitude-longitude bounds. CopyFrom overwrites an existing bounds in place by passing
 * each corner to the LatLng CopyFrom extension. CopyTo returns a new instance built from the
 * source by the LatLngBounds constructor.
 */
namespace Calvobex.GoogleMap.GeoData.Extensions
{
    /// <summary>
    /// 經緯度界線實例延伸方法。
    /// </summary>
    public static class LatLngBoundsExtensions
    {
        /// <summary>
        /// 複製另一個的內容。
        /// </summary>
        public static void CopyFrom(this LatLngBounds latLngBounds, LatLngBounds other)
        {
            // A null source is ignored, so the target keeps its current corners.
            if (other == default)
            {
                
            }
            else
            {
                // Values are written into the target's existing corner objects, so its SwLatLng
                // and NeLatLng must already be non-null.
                latLngBounds.SwLatLng.CopyFrom(other.SwLatLng);
                latLngBounds.NeLatLng.CopyFrom(other.NeLatLng);
            }
        }

        /// <summary>
        /// 完全複製。
        /// </summary>
        public static LatLngBounds CopyTo(this LatLngBounds latLngBounds)
        {
            LatLngBounds result = default;

            result = new LatLngBounds(latLngBounds);

            return result;
        }
    }
}
