/*
 * Serializes a LatLng, a list of them or a list of such lists to text through JsonHelper for
 * internal use, and copies LatLng data. CopyFrom on a point overwrites its Lat and Lng in place,
 * and CopyTo builds a new point with the LatLng constructor. The list CopyFrom rebuilds the target
 * from CopyTo copies of each source element.
 */
namespace Calvobex.GoogleMap.GeoData.Extensions
{
    /// <summary>
    /// 經緯度實例延伸方法。
    /// </summary>
    public static class LatLngExtensions
    {
        #region 內部方法

        internal static string LatLngToText(this LatLng latLng)
        {
            string result = default;

            result = JsonHelper.Serialize<LatLng>(latLng);

            return result;
        }

        internal static string LatLngListToText(this System.Collections.Generic.List<LatLng> latLngs)
        {
            string result = default;

            result = JsonHelper.Serialize<System.Collections.Generic.List<LatLng>>(latLngs);

            return result;
        }

        internal static string LatLngListToText(this System.Collections.Generic.List<System.Collections.Generic.List<LatLng>> latLngListList)
        {
            string result = default;

            result = JsonHelper.Serialize<System.Collections.Generic.List<System.Collections.Generic.List<LatLng>>>(latLngListList);

            return result;
        }
        #endregion

        /// <summary>
        /// 複製另一個的內容。
        /// </summary>
        public static void CopyFrom(this LatLng latLng, LatLng other)
        {
            // A null source leaves the target's coordinates unchanged.
            if (other == default)
            {
                
            }
            else
            {
                latLng.Lat = other.Lat;
                latLng.Lng = other.Lng;
            }
        }

        /// <summary>
        /// 完全複製。
        /// </summary>
        public static LatLng CopyTo(this LatLng latLng)
        {
            LatLng result = default;

            result = new LatLng(latLng);

            return result;
        }

        /// <summary>
        /// 複製另一個的內容。
        /// </summary>
        public static void CopyFrom(this System.Collections.Generic.List<LatLng> latLngs, System.Collections.Generic.List<LatLng> other)
        {
            // With a null source the target list is left as it is, not cleared.
            if (other == default)
            {
                
            }
            else
            {
                var list = latLngs;

                // Clearing first makes the target an exact copy rather than an append. Passing the
                // same list as both arguments leaves it empty, since other.Count is then zero.
                list.Clear();

                var index = 0;

                while (index < other.Count)
                {
                    // Each element is added as a new LatLng, so later edits to the source points
                    // do not reach the target.
                    latLngs.Add(other[index].CopyTo());
                    index++;
                }
            }
        }
    }
}
